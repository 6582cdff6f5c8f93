/*
 * Event data holding slot, table and field integers, set once in the constructor and exposed
 * through read-only properties.
 */
using System;

namespace JalroRen {
    public class DBSortEventArgs : EventArgs {
        private int slot, table, field;
        
        public DBSortEventArgs(int slot, int table, int field) {
            this.slot = slot;
            this.table = table;
            this.field = field;
        }

        public int Slot {
            get { return slot; }
        }

        public int Table {
            get { return table; }
        }

        public int Field {
            get { return field; }
        }
    }
}
