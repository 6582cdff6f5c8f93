using System;
using System.ComponentModel;

namespace ProAction
{
	/// <summary>
	/// Type converter that allows selection of the preact mode.
	/// </summary>
	public class PreactModeConverter : StringConverter
	{
		private PreactModeConverter() { }

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			string[] values= new string[] { "OFF", "ON", "FLOW" };
			return new TypeConverter.StandardValuesCollection( values );
		}

		/// <summary>
		/// Exclusive values restrict the grid to a drop-down of OFF, ON and FLOW only.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
