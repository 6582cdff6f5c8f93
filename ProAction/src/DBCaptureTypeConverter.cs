/*
 * Gives a property grid a fixed drop-down of eight capture source names. Because the list is
 * exclusive, no other text can be typed in.
 */
using System;
using System.ComponentModel;

namespace ProAction
{
    public class DBCaptureTypeConverter : StringConverter
    {
        private DBCaptureTypeConverter()
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return (true);
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Builds a new collection on every call. The order of this array is the order shown in
            // the drop-down, and a name added here becomes selectable at once.
            return (new StandardValuesCollection(new String[] { "LIVEWEIGHT", "TRIPWEIGHT", 
                                                                "MOTION", "REGISTER", "TIMEDATE", 
                                                                "DIGIN", "TIMER", "STEPSTATE"}));
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // True restricts input to the listed values only; false would also allow free text.
            return (true);
        }
    }
}
