/*
 * Holds up to 99 user print strings addressed by one-based index, 1 to 99, and stored at index
 * minus one. Writes out of range are ignored, reads out of range return an empty string, and slots
 * never set return null.
 */
using System;

namespace JalroRen
{
    class UserPrintValues
    {
        public const int MaxUserPrintValue = 99;

        private string[] values = new string[MaxUserPrintValue];

        public void SetValue(int index, string value)
        {
            //Range checking
            if (index < 1 || index > UserPrintValues.MaxUserPrintValue)
            {
                return;
            }

            //Set our one based value - to zero based index
            values[index - 1] = value;
        }
        public string GetValue(int index)
        {
            //Range checking
            if (index < 1 || index > UserPrintValues.MaxUserPrintValue)
            {
                return string.Empty;
            }
            return values[index - 1];
        }

    }
}
