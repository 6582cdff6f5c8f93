/*
 * Holds one soft key's label and user key number. Marking it as a system key, through the
 * constructor or the SystemKey setter, replaces the label with "System Key" and the number with
 * -1, a value the UserKeyNumber setter itself would not accept.
 */
using System;

namespace JalroRen
{
    internal class SoftKey
    {
        private string text;
        private int userKeyNumber;
        private bool systemKey;

        public SoftKey()
        {
            text = "";
            userKeyNumber = 1;
            systemKey = false;
        }

        public SoftKey(string text, int userKeyNumber, bool systemKey)
        {
            this.text = text;
            this.userKeyNumber = userKeyNumber;
            this.systemKey = systemKey;
            if (systemKey)
            {
                this.text = "System Key";
                this.userKeyNumber = -1;
            }
        }

        public String Text
        {
            get { return text; }
            set { text = value; }
        }

        public Int32 UserKeyNumber
        {
            get { return userKeyNumber; }
            set
            {
                // Any value outside 1 to 10 is stored as 1, so both 0 and 11 become 1.
                if (value < 1 || value > 10)
                {
                    value = 1;
                }
                userKeyNumber = value;
            }
        }

        public bool SystemKey
        {
            get { return systemKey; }
            set
            {
                systemKey = value;
                // Setting false leaves the current label and number as they were.
                if (systemKey)
                {
                    text = "System Key";
                    userKeyNumber = -1;
                }
            }
        }
    }
}
