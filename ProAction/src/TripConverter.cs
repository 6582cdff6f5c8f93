/*
 * Limits a string property in a property grid to the trip types LOWER, HIGHER, INBAND and OUTBAND.
 */
using System;
using System.ComponentModel;

namespace ProAction
{
	/// <summary>
	/// Type converter that allows selection of trip value type.
	/// </summary>
	public class TripConverter : StringConverter
	{
		private TripConverter() { }

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			string[] values= new string[] { "LOWER", "HIGHER", "INBAND", "OUTBAND"  };
			return new TypeConverter.StandardValuesCollection( values );
		}

		/// <summary>
		/// The list is exclusive: the editor allows picking only these four values, not typing
		/// others.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
