/*
 * Keeps a running weight total, a count of changes and the time of the last change in static
 * fields, and shows the total in a ListBox row. LoadEmptyAccumulators must run first, because it
 * creates the single row that the update methods overwrite and it zeroes the state. The print code
 * reads these values back.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace JalroRen {
    static class AccumulatorTools {
        private static float scale1Accumulator;
        private static int accumulatorValueCount;
        private static DateTime lastAccumulation;
        private static Object updateLock;

        static AccumulatorTools() {
            updateLock = new Object();
        }

        public static void LoadEmptyAccumulators(ListBox lb) {
            lb.Items.Clear();
            lb.Items.Add("[Scale 1]: 0");
            lb.SelectedIndex = 0;

            scale1Accumulator = 0;
            accumulatorValueCount = 0;
            // DateTime.MinValue marks that nothing has been accumulated yet, and the last-time and
            // last-date getters then format that value.
            lastAccumulation = DateTime.MinValue;
        }

        public static float GetAccumulatorWeight() {
            return scale1Accumulator;
        }

        private static void AddToAccumulator(float value) {
            scale1Accumulator += value;
            accumulatorValueCount++;
            lastAccumulation = DateTime.Now;
        }

        private static void SubtractFromAccumulator(float value) {
            scale1Accumulator -= value;
            accumulatorValueCount++;
            lastAccumulation = DateTime.Now;
        }

        public static void AddToAccumulator(ListBox lb, int scaleNumber, float value) {
            AddToAccumulator(value);
            UpdateAccumulator(lb, scaleNumber, scale1Accumulator);
        }

        public static void SubtractFromAccumulator(ListBox lb, int scaleNumber, float value) {
            SubtractFromAccumulator(value);
            UpdateAccumulator(lb, scaleNumber, scale1Accumulator);
        }

        /// <summary>
        /// scaleNumber is 1-based, so scale 1 writes row 0, the only row LoadEmptyAccumulators
        /// creates; a value of 12.5 shows as "[Scale 1]: 12.5" in the current culture.
        /// </summary>
        public static void UpdateAccumulator(ListBox lb, int scaleNumber, float value) {
            lock (updateLock) {
                lb.Items[scaleNumber - 1] = String.Format(CultureInfo.CurrentCulture, "[Scale {0}]: {1}", scaleNumber, value);
                lb.SelectedIndex = scaleNumber - 1;
                scale1Accumulator = value;
            }
        }

        public static int GetAccumulatorValueCount() {
            return accumulatorValueCount;
        }

        public static float GetAccumulatorAverage() {
            // With a zero count this is float division by zero: a zero total gives NaN and any
            // other total gives an infinity.
            return scale1Accumulator / accumulatorValueCount;
        }

        public static String LastAccumulationTime() {
            return lastAccumulation.ToShortTimeString();
        }

        public static String LastAccumulationDate() {
            return lastAccumulation.ToShortDateString();
        }
    }
}
