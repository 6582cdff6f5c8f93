/*
 * Holds a tag number and a value type string fixed at construction; unlike the sibling event data
 * classes it does not derive from EventArgs.
 */
using System;

namespace JalroRen {
    public class SetPrintTextEventArgs {
        private int tag;
        private string valueType;

        public SetPrintTextEventArgs(int tag, string valueType) {
            this.tag = tag;
            this.valueType = valueType;
        }

        public int Tag {
            get { return tag; }
        }

        public string ValueType {
            get { return valueType; }
        }
    }
}
