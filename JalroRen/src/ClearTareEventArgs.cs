/*
 * Carries the number of the scale whose tare a clear action removes; the constructor fixes it and
 * the property only reads it.
 */
using System;
using System.Windows.Forms;

namespace JalroRen
{
    public class ClearTareEventArgs : EventArgs
    {
        // Scale whose tare is to be cleared
        private int scaleNumber;

        public ClearTareEventArgs(int scaleNumber)
        {
            this.scaleNumber = scaleNumber;
        }

        public int ScaleNumber
        {
            get { return scaleNumber; }
        }
    }

}
