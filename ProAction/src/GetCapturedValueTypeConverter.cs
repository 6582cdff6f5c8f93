/*
 * Supplies a fixed list of eight capture kinds as the choices for a string property in a property
 * grid.
 */
using System;
using System.ComponentModel;

namespace ProAction
{
	/// <summary>
	/// Type converter that allows selection of data to capture.
	/// </summary>
	public class GetCapturedValueTypeConverter : StringConverter
	{
		private GetCapturedValueTypeConverter() { }

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			string[] values= new string[] { "LIVEWEIGHT", "TRIPWEIGHT", "MOTION", "REGISTER", "TIMEDATE", "DIGIN", "TIMER", "STEPSTATE" };
			return new TypeConverter.StandardValuesCollection( values );
		}

		/// <summary>
		/// Returning true makes the list exclusive, so the grid offers only these eight values and
		/// free text cannot be typed.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
