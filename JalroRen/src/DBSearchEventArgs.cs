/*
 * Event data holding slot, table and field integers plus a search type string, all set once in the
 * constructor and exposed through read-only properties for event handlers.
 */
using System;

namespace JalroRen {
    public class DBSearchEventArgs : EventArgs {
        private int slot, table, field;
        private string searchType;

        public DBSearchEventArgs(int slot, int table, int field, string searchType) {
            this.slot = slot;
            this.table = table;
            this.field = field;
            this.searchType = searchType;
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

        public string SearchType {
            get { return searchType; }
        }
    }
}
