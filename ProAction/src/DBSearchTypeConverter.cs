using System;
using System.ComponentModel;

namespace ProAction
{
	/// <summary>
	/// Type converter that allows selection of the database search type.
	/// </summary>
	public class DBSearchTypeConverter : StringConverter
	{
		private DBSearchTypeConverter() { }

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			string[] values= new string[] { "FIRST", "NEXT", "LAST", "PREVIOUS" };
			return new TypeConverter.StandardValuesCollection( values );
		}

		/// <summary>
		/// Exclusive values restrict the grid to a drop-down of FIRST, NEXT, LAST and PREVIOUS only.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
