using System;
using System.ComponentModel;

namespace ProAction
{
	/// <summary>
	/// Type converter that allows selection of the source of a user math operand.
	/// </summary>
	public class MathSourceTypeConverter : StringConverter
	{
		private MathSourceTypeConverter() { }

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			string[] values= new string[] { "IMMEDIATE", "DATABASE" };
			return new TypeConverter.StandardValuesCollection( values );
		}

		/// <summary>
		/// Exclusive values restrict the grid to a drop-down of IMMEDIATE and DATABASE only.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
