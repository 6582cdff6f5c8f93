/*
 * Immutable event data carrying one timer number, set at construction and exposed read-only.
 */
using System;
using ProAction;

namespace JalroRen
{
	public class StopTimerEventArgs : EventArgs
	{
		private int timerNumber;

		public StopTimerEventArgs( int timerNumber )
		{
			this.timerNumber = timerNumber;
		}

		public int TimerNumber
		{
			get
			{
				return timerNumber;
			}
		}
	}
}
