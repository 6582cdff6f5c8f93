using System.Windows.Forms;

namespace JalroRen
{
    /// <summary>
    /// This class maintains a number that increments by one each time the
    /// number retrieval function is called. It is thread-safe.
    /// </summary>
    internal static class ConsecutiveNumber
    {
        #region member variables

        /// <summary>
        /// One lock guards every read and write of number.
        /// </summary>
        private static object numberLock = new object();
        /// <summary>
        /// Numbers start at 1 and never go below 1.
        /// </summary>
        private static int number = 1;

        #endregion member variables

        #region methods

        /// <summary>
        /// Reset the consecutive number so it starts back at one.
        /// </summary>
        public static void ResetConsecutiveNumber()
        {
            lock (numberLock)
            {
                number = 1;
            } // lock
        } // ResetConsecutiveNumber

        /// <summary>
        /// Sets the consecutive number to a number supplied by the simulator.
        /// </summary>
        /// <param name="newNumber"></param>
        public static void SetConsecutiveNumber(int newNumber)
        {
            // Zero and negative values are ignored, which keeps the at-least-one rule.
            if (newNumber >= 1)
            {
                lock (numberLock)
                {
                    number = newNumber;
                } // lock
            }
        } // SetConsecutiveNumber


        /// <summary>
        /// Get the number and increment it by one.
        /// </summary>
        /// <returns>An incrementing consecutive number.</returns>
        public static int GetConsecutiveNumberWithIncrement()
        {
            // The read and the increment are one step under the lock, so no two callers get the
            // same number.
            lock (numberLock)
            {
                int tempNumber = GetCurrentConsecutiveNumber();
                IncrementNumberWithRollover();

                return tempNumber;
            } // lock
        } // GetConsecutiveNumberWithIncrement

        /// <summary>
        /// Increment the number up by one (and roll over to one if number is bigger than a
        /// 32bit integer).
        /// </summary>
        private static void IncrementNumberWithRollover()
        {
            lock (numberLock)
            {
                // Past int.MaxValue the increment wraps to int.MinValue, which the check below
                // turns back into 1.
                number++;

                if (number < 1)
                    number = 1;
            } // lock
        } // IncrementNumberWithRollover

        /// <summary>
        /// Get current consecutive number but do not change it.
        /// </summary>
        /// <returns>The number.</returns>
        public static int GetCurrentConsecutiveNumber()
        {
            int tempNumber;

            lock (numberLock)
            {
                tempNumber = number;
            } // lock

            return tempNumber;
        } // GetCurrentConsecutiveNumber

        #endregion methods

    } // class ConsecutiveNumber


}
