/*
 * Immutable event data carrying one scale number, set in the constructor and exposed through a
 * read-only property.
 */
using System;
using ProAction;

namespace JalroRen
{
	public class ClearAccumulatorEventArgs : EventArgs
	{
		private int scaleNumber;

		public ClearAccumulatorEventArgs( int scaleNumber )
		{
			this.scaleNumber = scaleNumber;
		}

		public int ScaleNumber
		{
			get
			{
				return scaleNumber;
			}
		}
	}
}
