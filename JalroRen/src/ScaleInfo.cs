using System;
using System.Collections.Generic;

namespace JalroRen
{
    /// <summary>
    /// Process-wide scale state shared by all callers, with no locking.
    /// </summary>
    public static class ScaleInfo
    {
        private static Mode mode;
        private static float currentWeight;
        private static float tareWeight;
        private static bool motion;
        private static Units currentUnits;
        private static Queue<float> weightHistoryQueue;

        static ScaleInfo()
        {
            ScaleInfo.mode = Mode.GrossMode;
            ScaleInfo.currentUnits = Units.lb;
            ScaleInfo.weightHistoryQueue = new Queue<float>();
        }

        public static Mode CurrentMode
        {
            get { return  ScaleInfo.mode; }
            set { ScaleInfo.mode  = value; }
        }
        public static Units CurrentUnits
        {
            get { return ScaleInfo.currentUnits; }
            set { ScaleInfo.currentUnits = value; }
        }
        public static string UnitsString
        {
            get { return (ScaleInfo.CurrentUnits == Units.lb ? "lb" : "kg"); }
        }
        public static float CurrentWeight
        {
            get { return ScaleInfo.currentWeight; }
            set 
            {
                //Mimic our secret motion algorithm
                ScaleInfo.weightHistoryQueue.Enqueue(value);
                // The queue is capped at 9 entries; motion is only re-evaluated once 10 samples
                // have arrived, so the first 9 writes leave Motion false.
                if (ScaleInfo.weightHistoryQueue.Count >= 10)
                {
                    ScaleInfo.weightHistoryQueue.Dequeue();
                    ScaleInfo.Motion = CheckForMotion();
                } 
                
                //Set our value
                ScaleInfo.currentWeight = value;
            }
        }
        public static float GrossWeight
        {
            get 
            { 
                //If we are in gross mode, return the current weight.  Otherwise return our gross value
                if (ScaleInfo.mode == Mode.GrossMode)
                {
                    return ScaleInfo.currentWeight;
                }
                else
                {
                    // Outside gross mode, currentWeight is treated as net, so the tare is added
                    // back to give gross.
                    return ScaleInfo.currentWeight + ScaleInfo.tareWeight;
                }
            }
        }
        public static float TareWeight
        {
            get { return ScaleInfo.tareWeight; }
            set { ScaleInfo.tareWeight = value; }
        }
        public static float NetWeight
        {
            get 
            { 
                //Return the net value based on our current mode
                return ScaleInfo.GrossWeight - ScaleInfo.tareWeight; 
            }
        }
        public static bool Motion
        {
            get { return ScaleInfo.motion; }
            set { ScaleInfo.motion = value; }
        }
        private static bool CheckForMotion()
        {
            //MITEZA implements a secret "less than 0.1" detection algorithm.  We'll mimic that here.
            //We simply compare the queued series of weights, and if one is > 0.1, or < -0.1 different
            //then report motion is true
            float primeValue;
            float[] values;

            values = ScaleInfo.weightHistoryQueue.ToArray();
            // Every sample is compared to the oldest one; a spread above 0.1 in either direction
            // counts as motion, for example 5.0 then 5.15.
            primeValue = values[0];
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] < primeValue - 0.1 || values[i] > primeValue + 0.1)
                {
                    return true;
                }    
            }
            return false;
        }
        public static float GetRateOfChange()
        { 
            // The history holds up to 9 samples after a write; with none there is no change.
            if(weightHistoryQueue.Count == 0)
            {
                return 0F;
            }
            float[] currentValues = weightHistoryQueue.ToArray();
            // The result is the oldest sample minus the newest, halved, so a rising weight gives a
            // negative value.
            float diff = currentValues[0] - currentValues[currentValues.Length - 1];
            return diff / 2F;
        }
    }
}
