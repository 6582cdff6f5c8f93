/*
 * Supplies a fixed choice list of "MOTION" and "STANDSTILL" for string properties that name it as
 * their TypeConverter. Because the list is marked exclusive, a property grid offers only these two
 * values.
 */
using System.ComponentModel;

namespace ProAction
{
    public class MotionTripConverter : StringConverter
    {
        private MotionTripConverter()
            : base()
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(new string[] { "MOTION", "STANDSTILL" });
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
