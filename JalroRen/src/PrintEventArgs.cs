/*
 * Carries a print format number as event data; the number is set in the constructor and read only
 * through FormatNumber.
 */
using System;

namespace JalroRen
{
    /// <summary>
    /// Summary description for PrintEventArgs.
    /// </summary>
    public class PrintEventArgs : System.EventArgs
    {
        private int formatNumber;

        public PrintEventArgs(int formatNumber)
        {
            this.formatNumber = formatNumber;
        }

        public int FormatNumber
        {
            get { return formatNumber; }
        }
    }
}
