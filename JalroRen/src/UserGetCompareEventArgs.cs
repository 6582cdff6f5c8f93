/*
 * Event data holding a condition number and a compare type string, both set in the constructor and
 * exposed through read-only properties.
 */
using System;

namespace JalroRen {
    public class UserGetCompareEventArgs : EventArgs {
        private int conditionNumber;
        private string compareType;
        public UserGetCompareEventArgs(int conditionNumber, string compareType) {
            this.conditionNumber = conditionNumber;
            this.compareType = compareType;
        }

        public int ConditionNumber {
            get { return conditionNumber; }
        }

        public string CompareType {
            get { return compareType; }
        }
    }
}
