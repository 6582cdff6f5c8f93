/*
 * Carries a timer number and a duration to event handlers; both are fixed at construction and
 * read-only afterwards.
 */
using System;

namespace JalroRen {
	public class StartTimerEventArgs : EventArgs {
		private int timerNumber;
		private int duration;

		public StartTimerEventArgs(int timerNumber, int duration) {
			this.timerNumber = timerNumber;
			this.duration = duration;
		}

		public int TimerNumber {
			get { return timerNumber; }
		}

		public int Duration {
			get { return duration; }
		}
	}
}
