using System.ComponentModel;

namespace ProAction
{
    public class RelayStateConverter : StringConverter
    {
        /// <summary>
        /// The property grid creates the converter by reflection through the TypeConverter
        /// attribute, so the constructor does not need to be public.
        /// </summary>
        private RelayStateConverter()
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
            string[] values = { "ON", "OFF" };
            return new TypeConverter.StandardValuesCollection(values);
        }

        // Indicates the list of standard values is an exclusive list.
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive means the property grid offers only "ON" or "OFF". Values set in code are
            // not checked against the list.
            return true;
        }

    }
}
