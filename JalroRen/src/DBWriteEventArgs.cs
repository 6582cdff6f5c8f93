/*
 * Event data carrying one integer field value, set in the constructor and read-only afterwards.
 */
using System;

namespace JalroRen {
    public class DBWriteEventArgs : EventArgs {
        private int field;
        public DBWriteEventArgs(int field) {
            this.field = field;
        }

        public int Field {
            get { return field; }
        }
    }
}
