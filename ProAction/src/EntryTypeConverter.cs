using System;
using System.ComponentModel;

namespace ProAction
{
	/// <summary>
	/// Type converter that allows selection of the user entry type.
	/// </summary>
	public class EntryTypeConverter : StringConverter
	{
		private EntryTypeConverter() { }

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			string[] values= new string[] { "INTEGER", "REAL", "STRING", "DATETIME" };
			return new TypeConverter.StandardValuesCollection( values );
		}

		/// <summary>
		/// Exclusive values restrict the grid to a drop-down of INTEGER, REAL, STRING and DATETIME only.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
