/*
 * Offers the four measurement modes GROSS, NET, ROC and ACCUM as the only choices for a string
 * property in a property grid.
 */
using System;
using System.ComponentModel;

namespace ProAction
{
	/// <summary>
	/// Type converter that allows selection of measurement mode.
	/// </summary>
	public class ModeConverter : StringConverter
	{
		private ModeConverter() { }

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			string[] values= new string[] { "GROSS", "NET", "ROC", "ACCUM" };
			return new TypeConverter.StandardValuesCollection( values );
		}

		/// <summary>
		/// True makes the list exclusive, so the grid shows a drop-down and does not accept
		/// free-text entry.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
