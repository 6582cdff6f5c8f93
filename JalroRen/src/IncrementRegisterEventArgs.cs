/*
 * Event data carrying a register number, set once by the constructor and exposed read-only to
 * event handlers.
 */
using System;

namespace JalroRen {
    public class IncrementRegisterEventArgs : EventArgs {
        private int registerNumber;
        public IncrementRegisterEventArgs(int registerNumber) {
            this.registerNumber = registerNumber;
        }

        public int RegisterNumber {
            get { return registerNumber; }
        }
    }
}
