using System;
using System.ComponentModel;

namespace ProAction
{
	/// <summary>
	/// Type converter that allows selection of the database record move type.
	/// </summary>
	public class GetDBRecordSearchTypeConverter : StringConverter
	{
		private GetDBRecordSearchTypeConverter() { }

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			string[] values= new string[] { "FIRST", "NEXT", "LAST", "PREVIOUS", "CURRENT" };
			return new TypeConverter.StandardValuesCollection( values );
		}

		/// <summary>
		/// Exclusive values restrict the grid to a drop-down of FIRST, NEXT, LAST, PREVIOUS and CURRENT only.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
