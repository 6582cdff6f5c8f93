using System;

namespace JalroRen {
    /// <summary>
    /// Reports which one-based step ran which action list.
    /// </summary>
    public class RunActionListEventArgs : EventArgs {
        private int stepNumber;
        private string state;

        public RunActionListEventArgs(int stepNumber, string state) {
            this.stepNumber = stepNumber;
            // One of "True", "False" or "Pause" as raised by MITEZAKernel.
            this.state = state;
        }

        public int StepNumber {
            get { return stepNumber; }
        }

        public string State {
            get { return state; }
        }
    }
}
