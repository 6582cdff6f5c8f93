/*
 * Carries the number of the scale whose value an accumulate action targets; the constructor sets
 * it once and the property only reads it.
 */
using System;
using System.Windows.Forms;

namespace JalroRen
{
    public  class AccumulateScaleEventArgs : EventArgs
    {
        // Scale whose value is to be accumulated
        private int scaleNumber;

        public AccumulateScaleEventArgs(int scaleNumber)
        {
            this.scaleNumber = scaleNumber;
        }

        public int ScaleNumber
        {
            get { return scaleNumber; }
        }
    }

}
