/*
 * Describes a register-compare condition: a register number, a target value and a trip word,
 * rendered as display text or as a comma-separated serial command. RegisterTripConverter gives the
 * property grid a drop-down of three trip words for the Trip property, which names it in its
 * TypeConverterAttribute. All three property setters set the dirty flag. The constructors and the
 * deserialization constructor clear that flag after they assign, and GetObjectData clears it after
 * it writes the four named values that the deserialization constructor reads back in the same key
 * names.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Globalization;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace ProAction
{
	/// <summary>
	/// The RegisterTripConverter is used for the property grid.
	/// This converter displays a drop down list for the 'Trip' type field.
	/// </summary>
	public class RegisterTripConverter : StringConverter
	{
		private RegisterTripConverter()
		{
		}
		/// <summary>
		/// Returning true tells the property grid to show the list from GetStandardValues as a
		/// drop-down.
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// These three words are the only choices the grid offers, and the Trip text goes
			// unchanged into the serial command.
			string[] values =  new string[] {"HIGHER", "LOWER", "EQUAL"};
			return new TypeConverter.StandardValuesCollection(values);		
		}

		/// <summary>
		/// Returning true makes the list exclusive, so the grid does not accept typed text outside
		/// these values.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}

	/// <summary>
	/// This class represents a Register Compare Condition.	
	/// </summary>
	[Serializable()]
	public class RegisterCompareConditionEntity : EntityBase, ISerializable
	{
		#region Declarations
		private int registerNumber;
		private int targetValue;
		private string trip;
		#endregion

		#region Constructors

		public RegisterCompareConditionEntity()
		{
			RegisterNumber = 1;
			TargetValue = 0;
			// This writes the field directly; going through the Trip setter would only also set
			// dirty, which the next line clears anyway.
			trip = "HIGHER";
			dirty = false;
		}

		public RegisterCompareConditionEntity(int registerNumber,
											  int targetValue, 
											  string trip,
											  string comment)
			:base(comment)
		{
			RegisterNumber = registerNumber;
			TargetValue = targetValue;
			// The Trip setter stores whatever string it is given. The converter's list limits only
			// what the property grid offers.
			Trip = trip;
			dirty = false;
		}

		#endregion

		#region Serialization/Deserialization

		//Deserialization constructor
		protected RegisterCompareConditionEntity(SerializationInfo info, StreamingContext context)
		{
			if (info == null) throw new ArgumentNullException("info");

			RegisterNumber = (int)info.GetValue("RegisterNumber", typeof(int));
			TargetValue = (int)info.GetValue("TargetValue", typeof(int));
			// Trip is read as a string under the same key GetObjectData writes, with no mapping to
			// the converter's list.
			Trip = (string)info.GetValue("Trip", typeof(string));
			Comment = (string)info.GetValue("Comment", typeof(string));

			dirty = false;
		}

		#endregion

		#region Properties

		[Description("The register number to use when comparing the value.")]
		public int RegisterNumber
		{
			get{
				return registerNumber;
			}
			set{
				// The value is stored without a range check, unlike the timer and field numbers in
				// the other actions.
				registerNumber = value;
				dirty = true;
			}
		}
		
		[Description("The value used to compare to the register value.")]
		public int TargetValue
		{
			get{
				return targetValue;
			}
			set{
				targetValue = value;
				dirty = true;
			}
		}

		[TypeConverterAttribute(typeof(RegisterTripConverter)),
		 Description("The trip type.")]
		public string Trip
		{
			get{
				return trip;
			}
			set{
				trip = value;
				dirty = true;
			}
		}

		#endregion

		#region ISerializable Members

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null) throw new ArgumentNullException("info");

			info.AddValue("RegisterNumber", RegisterNumber);
			info.AddValue("TargetValue", TargetValue);
			info.AddValue("Trip", Trip);
			info.AddValue("Comment", Comment);

			dirty = false;
		}

		#endregion
 
		#region Helper Methods

		public override string ToString() { 
			// The comment goes on a second line, indented by five spaces after a carriage return
			// and line feed.
			return "Register Compare" + ", Register Number: " + RegisterNumber.ToString(CultureInfo.InvariantCulture) +
			       ", Target Value: " + TargetValue.ToString(CultureInfo.InvariantCulture) +
				   ", Trip: " + Trip + "\r\n     Comment: " + Comment;
		}

		public override string GetSerialCommand()
		{
			// Numbers use the invariant culture, so RegisterNumber 4, TargetValue -10 and Trip
			// LOWER give "REGISTER,4,-10,LOWER".
			return "REGISTER," + RegisterNumber.ToString(CultureInfo.InvariantCulture) + "," +
				   TargetValue.ToString(CultureInfo.InvariantCulture) + "," + Trip;
		}

		#endregion
		
		public override string Name
		{
			get
			{
				return "Register Compare";
			}
		}


	}
}
