/*
 * Defines two separate immutable event data types that each carry only a step number set at
 * construction, so handlers can be typed to one or the other.
 */
using System;
using ProAction;

namespace JalroRen
{
	public class StepEventArgs : EventArgs
	{
		private int stepNumber;

		public StepEventArgs( int stepNumber )
		{
			this.stepNumber = stepNumber;
		}

		public int StepNumber
		{
			get
			{
				return stepNumber;
			}
		}
	}

	public class DeactivateStepEventArgs : EventArgs
	{
		private int stepNumber;

		public DeactivateStepEventArgs( int stepNumber )
		{
			this.stepNumber = stepNumber;
		}

		public int StepNumber
		{
			get
			{
				return stepNumber;
			}
		}
	}
}
