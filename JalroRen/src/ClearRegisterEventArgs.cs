/*
 * Carries the number of the user entry register that a clear action targets; the constructor fixes
 * it and the property only reads it.
 */
using System;
using System.Windows.Forms;

namespace JalroRen
{
    public class ClearRegisterEventArgs : EventArgs
    {
        // Number of user entry register to be cleared
        private int registerNumber;

        public ClearRegisterEventArgs(int registerNumber)
        {
            this.registerNumber = registerNumber;
        }

        public int RegisterNumber
        {
            get { return registerNumber; }
        }
    }

}
