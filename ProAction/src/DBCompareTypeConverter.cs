using System.ComponentModel;

namespace ProAction
{
    public class DBCompareTypeConverter : StringConverter
    {
        private DBCompareTypeConverter()
        {
        }

        // Indicates this converter provides a list of standard values.
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        // Returns the list of standard values.
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // These are the compare types offered for UserSetCompareActionEntity.CompareType. A
            // new type added here is sent to the controller exactly as written.
            string[] values = { "WEIGHT", "BANDVAL", "PREACT", "REGISTER", "TOD", "DURATION" };
            return new TypeConverter.StandardValuesCollection(values);
        }

        // Indicates the list of standard values is an exclusive list.
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // This limits only what the user can pick in the grid. The CompareType setter itself
            // accepts any string.
            return true;
        }

    }
}
