/*
 * Describes a multiply action whose operand is either the immediate Value or the database column
 * named by Field, depending on Source. GetSerialCommand sends only the operand that Source
 * selects. All four settings are kept and serialized, so changing Source loses nothing. None of
 * the setters validates, and each constructor clears dirty once its assignments are done.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;

namespace ProAction
{
	[Serializable()]
	public class UserMultiplyValueActionEntity:EntityBase, ISerializable 
	{
		#region Properties
		private string dataType;
		private string source;
		private float value;
		private int field;
		
		[Description("The type of data to multiply.")]
		[TypeConverterAttribute(typeof(MathValueTypeConverter))]
		public string DataType{  get{  return dataType; }  set{  dataType = value; dirty = true; }  }
		
		[Description("The source of data to multiply.")]
		[TypeConverterAttribute(typeof(MathSourceTypeConverter))]
		public string Source{  get{  return source; }  set{  source = value; dirty = true; }  }

		[Description("For the IMMEDIATE source, this is the data to multiply.")]
		public float Value{  get{  return value; }  set{  this.value = value; dirty = true; }  }
		
		/// <summary>
		/// There is no range check, so any int, including 0 or a negative number, is accepted.
		/// </summary>
		[Description("For the DATABASE source, this is the column index for the field containing the value to multiply.")]
		public int Field{  get{  return field; }  set{  field = value; dirty = true; }  }
		#endregion
		
		#region Constructors
		public UserMultiplyValueActionEntity():base() 
		{
			// The backing fields are set directly, so Value stays 0 and dirty is not raised before
			// it is cleared.
			dataType = "INTEGER";
			source = "IMMEDIATE";
			this.field = 1;
			
			dirty = false;			
		}
		
		public UserMultiplyValueActionEntity(string dataType, string source, float value, int field, string comment):base(comment)
		{
			DataType = dataType;
			Source = source;
			Value = value;
			Field = field;
			
			dirty = false;
		}
		#endregion
		
		#region Serialization
		protected UserMultiplyValueActionEntity(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			DataType = (string)info.GetValue("DataType", typeof(string));
			Source = (string)info.GetValue("Source", typeof(string));
			// The float written by GetObjectData is read back as a float, so the value round-trips
			// unchanged.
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
			// Value and Field are both printed whatever Source is, so the text may include an
			// operand the command leaves out.
			return "User Multiply Value, Data Type: " + DataType + ", Source: " + Source + ", Value: " + Value.ToString(CultureInfo.InvariantCulture) + ", Field: " + Field.ToString(CultureInfo.InvariantCulture) + "\r\n     Comment: " + Comment;
		}
		
		public override string GetSerialCommand()
		{
			// The comparison is case-sensitive, and only the exact text "IMMEDIATE" sends Value:
			// FLOAT, IMMEDIATE, 1.5 gives "MULTIPLY_VALUE,FLOAT,IMMEDIATE,1.5". Any other Source,
			// such as DATABASE with Field 4, gives "MULTIPLY_VALUE,FLOAT,DATABASE,4".
			if(Source == "IMMEDIATE") return "MULTIPLY_VALUE," + DataType + "," + Source + "," + Value.ToString(CultureInfo.InvariantCulture);
			else return "MULTIPLY_VALUE," + DataType + "," + Source + "," + Field.ToString(CultureInfo.InvariantCulture);
		}		

		public override string Name
		{
			get { return "User Multiply Value";	}
		}
		#endregion
		#endregion
	}
}
