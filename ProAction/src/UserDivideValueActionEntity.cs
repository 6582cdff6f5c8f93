/*
 * Describes a divide action whose operand comes either from an immediate Value or from a database
 * column given by Field, depending on Source. GetSerialCommand sends only the operand that Source
 * selects. All four settings are kept and serialized, so switching Source loses nothing. The
 * setters only mark dirty and none of them validates; each constructor clears dirty after
 * assigning.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;

namespace ProAction
{
	[Serializable()]
	public class UserDivideValueActionEntity:EntityBase, ISerializable 
	{
		#region Properties
		private string dataType;
		private string source;
		private float value;
		private int field;

		[DescriptionAttribute("The type of data to divide.")]
		[TypeConverterAttribute(typeof(MathValueTypeConverter))]
		public string DataType{  get{  return dataType; }  set{  dataType = value; dirty = true; }  }

		[DescriptionAttribute("The source of data to divide.")]
		[TypeConverterAttribute(typeof(MathSourceTypeConverter))]
		public string Source{  get{  return source; }  set{  source = value; dirty = true; }  }

		[DescriptionAttribute("For the IMMEDIATE source, this is the data to divide.")]
		public float Value{  get{  return value; }  set{  this.value = value; dirty = true; }  }

		/// <summary>
		/// Field has no range check here, unlike the 1–20 field numbers of the DB actions.
		/// </summary>
		[DescriptionAttribute("For the DATABASE source, this is the column index for the field containing the value to divide.")]
		public int Field{  get{  return field; }  set{  field = value; dirty = true; }  }
		#endregion
		
		#region Constructors
		public UserDivideValueActionEntity():base() 
		{
			// The backing fields are written directly, which leaves Value at 0 and never raises
			// dirty before it is cleared.
			dataType = "INTEGER";
			source = "IMMEDIATE";
			this.field = 1;
			
			dirty = false;			
		}
		
		public UserDivideValueActionEntity(string dataType, string source, float value, int field, string comment):base(comment)
		{
			DataType = dataType;
			Source = source;
			Value = value;
			Field = field;
			
			dirty = false;
		}
		#endregion
		
		#region Serialization
		protected UserDivideValueActionEntity(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			DataType = (string)info.GetValue("DataType", typeof(string));
			Source = (string)info.GetValue("Source", typeof(string));
			// Value is stored as a float, so it comes back from the round trip unchanged.
			Value = (float)info.GetValue("Value", typeof(float));
			Field = (int)info.GetValue("Field", typeof(int));
			Comment = (string)info.GetValue("Comment", typeof(string));
			
			dirty = false;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");

			info.AddValue("DataType", DataType);
			info.AddValue("Source", Source);
			info.AddValue("Value", Value);
			info.AddValue("Field", Field);
			info.AddValue("Comment", Comment);
			
			dirty = false;
		}
		#endregion
		
		#region Interface
		#region ConfigurationDLL
		public override string ToString()
		{
			// Both Value and Field are listed whatever Source is set to, so the text can show an
			// operand the command will not send.
			return "User Divide Value, Data Type: " + DataType + ", Source: " + Source + ", Value: " + Value.ToString(CultureInfo.InvariantCulture) + ", Field: " + Field.ToString(CultureInfo.InvariantCulture) + "\r\n     Comment: " + Comment;
		}
		
		public override string GetSerialCommand()
		{
			// The match is exact and case-sensitive, and only "IMMEDIATE" sends Value: INTEGER,
			// IMMEDIATE, 2.5 gives "DIVIDE_VALUE,INTEGER,IMMEDIATE,2.5". Any other Source, such as
			// DATABASE with Field 3, gives "DIVIDE_VALUE,INTEGER,DATABASE,3".
			if(Source == "IMMEDIATE") return "DIVIDE_VALUE," + DataType + "," + Source + "," + Value.ToString(CultureInfo.InvariantCulture);
			else return "DIVIDE_VALUE," + DataType + "," + Source + "," + Field.ToString(CultureInfo.InvariantCulture);
		}		

		public override string Name
		{
			get { return "User Divide Value";	}
		}
		#endregion
		#endregion
	}
}
