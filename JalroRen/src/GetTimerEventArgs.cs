/*
 * Event data carrying a timer number, set once by the constructor and exposed read-only to
 * handlers.
 */
using System;

namespace JalroRen {
    public class GetTimerEventArgs : EventArgs {
        private int timerNumber;
        public GetTimerEventArgs(int timerNumber) {
            this.timerNumber = timerNumber;
        }

        public int TimerNumber {
            get { return timerNumber; }
        }
    }
}
