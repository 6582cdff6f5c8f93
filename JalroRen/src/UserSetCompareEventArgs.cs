using System;
using System.Windows.Forms;

namespace JalroRen
{
    /// <summary>
    /// Carries the compare condition and the kind of compare value that the action sets.
    /// </summary>
    public class UserSetCompareEventArgs : EventArgs
    {
        // Compare condition number
        private int conditionNumber;

        // One of "WEIGHT", "BANDVAL", "PREACT", "REGISTER", "TOD", "DURATION"
        private string compareType;

        public UserSetCompareEventArgs(int conditionNumber, string compareType)
        {
            this.conditionNumber = conditionNumber;
            this.compareType = compareType;
        }

        public int ConditionNumber
        {
            get { return conditionNumber; }
        }

        public string CompareType
        {
            get { return compareType; }
        }
    }

}
