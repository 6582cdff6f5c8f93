using System;
using System.Windows.Forms;

namespace JalroRen
{
    /// <summary>
    /// Carries the number of the scale being tared.
    /// </summary>
    public class TareScaleEventArgs : EventArgs
    {
        // Scale being tared
        private int scaleNumber;

        public TareScaleEventArgs(int scaleNumber)
        {
            this.scaleNumber = scaleNumber;
        }

        public int ScaleNumber
        {
            get { return scaleNumber; }
        }
    }
}
