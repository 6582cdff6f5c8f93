using System;
using System.Windows.Forms;

namespace JalroRen
{
    /// <summary>
    /// Describes which captured input to read; Slot and Bit apply to DIGIN captures, Scale to
    /// weight ones.
    /// </summary>
    public class GetCapturedValueEventArgs : EventArgs
    {
        // "LIVEWEIGHT", "TRIPWEIGHT", "MOTION", "REGISTER", "TIMEDATE", "DIGIN", "TIMER" or "STEPSTATE"
        private string captureType;

        // The scale source, "SCALE1"
        private string scale;

        private int index;

        // Digital input slot number
        private int slot;

        // Bit number (1 to 16) within the stored word
        private int bit;

        public GetCapturedValueEventArgs(string captureType, string scale, 
            int index, int slot, int bit)
        {
            this.captureType = captureType;
            this.scale = scale;
            this.index = index;
            this.slot = slot;
            this.bit = bit;
        }

        public string CaptureType
        {
            get { return captureType; }
        }

        public string Scale
        {
            get { return scale; }
        }

        public int Index
        {
            get { return index; }
        }

        public int Slot
        {
            get { return slot; }
        }

        public int Bit
        {
            get { return bit; }
        }
    }
}
