using System;
using System.Windows.Forms;

namespace JalroRen
{
    /// <summary>
    /// Carries the compare condition (1 to 8) and the operator text that the condition uses.
    /// </summary>
    public class UserSetCompareEventArgs : EventArgs
    {
        // User entry compare condition number (1 to 8)
        private int conditionNumber;

        // One of "<", "<=", "=", "~", ">=", ">", "~=", "<>"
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
