/*
 * Mutable per-timer record of an active flag, remaining time, a flag for whether a duration was
 * set, and that duration, all starting false or zero.
 */
namespace JalroRen {
    class TimerData {
        private bool isActive;
        private int timeRemaining;
        private bool durationWasSet;
        private int setTimerActionDuration;

        public TimerData() {
            isActive = false;
            timeRemaining = 0;
            durationWasSet = false;
            setTimerActionDuration = 0;
        }

        public bool IsActive {
            get { return isActive; }
            set { isActive = value; }
        }

        public int TimeRemaining {
            get { return timeRemaining; }
            set {
                // Negative values clamp to zero, so setting -5 stores 0; the other properties
                // store any value unchanged.
                if (value < 0) value = 0;
                timeRemaining = value;
            }
        }

        public bool DurationWasSet {
            get { return durationWasSet; }
            set { durationWasSet = value; }
        }

        public int SetTimerActionDuration {
            get { return setTimerActionDuration; }
            set { setTimerActionDuration = value; }
        }
    }
}
