/*
 * Limits a string property in a property grid to a fixed drop-down of "INTEGER" and "REAL"; the
 * standard values are exclusive, so free text is not offered.
 */
using System.ComponentModel;

namespace ProAction
{
	/// <summary>
	/// Summary description for MathValueTypeConverter.
	/// </summary>
	public class MathValueTypeConverter : StringConverter
	{
		private MathValueTypeConverter()
		{
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			string[] values = {"INTEGER", "REAL"};
			return new StandardValuesCollection(values);
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
