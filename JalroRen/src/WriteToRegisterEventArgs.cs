/*
 * Event data carrying a register number, fixed at construction and exposed read-only to handlers.
 */
using System;

namespace JalroRen {
    public class WriteToRegisterEventArgs : EventArgs {
        private int registerNumber;
        public WriteToRegisterEventArgs(int registerNumber) {
            this.registerNumber = registerNumber;
        }

        public int RegisterNumber {
            get { return registerNumber; }
        }
    }
}
