/*
 * Event data carrying one integer field value, fixed at construction and exposed read-only.
 */
using System;

namespace JalroRen {
    public class DBReadEventArgs : EventArgs {
        private int field;
        public DBReadEventArgs(int field) {
            this.field = field;
        }

        public int Field {
            get { return field; }
        }
    }
}
