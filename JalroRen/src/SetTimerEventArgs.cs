/*
 * Event data carrying a timer number, fixed in the constructor and read-only afterwards.
 */
using System;

namespace JalroRen {
    public class SetTimerEventArgs : EventArgs {
        private int timerNumber;
        public SetTimerEventArgs(int timerNumber) {
            this.timerNumber = timerNumber;
        }

        public int TimerNumber {
            get { return timerNumber; }
        }
    }
}
