/*
 * Offers a property grid an exclusive drop-down with the two timer states, RUNNING and STOPPED,
 * and allows no other text.
 */
using System;
using System.ComponentModel;

namespace ProAction
{
    public class TimerStateConverter : StringConverter
    {
        private TimerStateConverter()
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return (true);
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // A new collection is built on each call. The two strings are the only values the grid
            // will accept.
            return (new StandardValuesCollection(new String[] { "RUNNING", "STOPPED" }));
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning true blocks free text that is not in the list.
            return (true);
        }
    }

}
