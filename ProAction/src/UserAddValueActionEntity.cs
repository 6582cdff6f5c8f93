/*
 * Represents a macro step that adds a value to the per-row database, where Source decides whether
 * the operand is the literal Value or the column given by Field. DataType and Source are strings
 * picked from converter lists and stored as given. Value and Field are both kept and serialized
 * whatever the source, so switching the source loses neither. Constructors and deserialization
 * clear the dirty flag the setters raise, and GetObjectData clears it after writing.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProAction
{
	/// <summary>
	/// A user macro adds a user defined value to the per row IW database.
	/// </summary>
	[Serializable()]
	public class UserAddValueActionEntity : ProAction.EntityBase, ISerializable
	{
		#region Constructors
		public UserAddValueActionEntity() : base() 
		{ 
			this.dataType = "INTEGER";
			// The defaults describe an immediate integer add, with Value left at 0 and Field at 1.
			this.source = "IMMEDIATE";
			this.field = 1;

			this.dirty = false;
		}	

		public UserAddValueActionEntity(String dataType, String source, float value, int field,  String comment) :  base(comment)
		{ 
			this.DataType = dataType;
			this.Source = source;
			this.Value = value;
			this.Field = field;

			this.dirty = false;
		}	

		protected UserAddValueActionEntity(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			this.DataType = (String)info.GetValue("DataType", typeof(String));
			this.Source = (String)info.GetValue("Source", typeof(String));
			// Each key read here must match the one written by GetObjectData; a missing key throws
			// SerializationException.
			this.Value = (float)info.GetValue("Value", typeof(float));
			this.Field = (int)info.GetValue("Field", typeof(int));
			this.Comment = (String)info.GetValue("Comment", typeof(String));

			this.dirty = false;
		}	
		#endregion

		#region Properties
		[TypeConverter(typeof(MathValueTypeConverter)), Description("The type of data to add.")]
		public String DataType
		{
			get { return this.dataType; }
			set 
			{ 
				this.dataType = value;
				this.dirty = true;
			}
		}


		[TypeConverter(typeof(MathSourceTypeConverter)), Description("The source of data to add.")]
		public String Source
		{
			get { return this.source; }
			set 
			{ 
				this.source = value; 
				this.dirty = true;
			}
		}

		[Description("For the IMMEDIATE source, this is the data to add.")]
		public float Value
		{
			get { return this.value; }
			set 
			{ 
				this.value = value; 
				this.dirty = true;
			}
		}

		[Description("For the DATABASE source, this is the column index for the field containing the value to add.")]
		public int Field
		{
			get { return this.field; }
			set 
			{ 
				this.field = value; 
				this.dirty = true;
			}
		}

		public override String Name
		{
			get { return "User Add Value"; }
		}

		#endregion

		#region Methods
		/// <summary>
		/// This is used during serialization to capture the object data.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null) throw new System.ArgumentNullException("info");

			info.AddValue("DataType", this.DataType);
			info.AddValue("Source", this.Source);
			info.AddValue("Value", this.Value);
			info.AddValue("Field", this.Field);
			info.AddValue("Comment", this.Comment);

			this.dirty = false;
		}

		public override string ToString()
		{
			string macroEntry = "User Add Value, Data Type: " + this.DataType + ", Source: " + 
													this.Source + ", Value: " +
													this.Value.ToString(CultureInfo.InvariantCulture) +
													", Field: " + this.Field.ToString(CultureInfo.InvariantCulture) +
													"\r\n" + "     Comment: " + this.Comment;

			return macroEntry;
		}

		public override String GetSerialCommand()
		{
			// Only the exact, case-sensitive text "IMMEDIATE" sends the literal value; any other
			// source sends the field index. For example, "REAL", "IMMEDIATE" and 2.5 yield
			// "ADD_VALUE,REAL,IMMEDIATE,2.5", while "INTEGER", "DATABASE" and field 3 yield
			// "ADD_VALUE,INTEGER,DATABASE,3". The invariant culture keeps the decimal separator as
			// a period.
			if (this.Source == "IMMEDIATE")
				return "ADD_VALUE," + this.DataType + "," + this.Source + "," + this.Value.ToString(CultureInfo.InvariantCulture);
			else
				return "ADD_VALUE," + this.DataType + "," + this.Source + "," + this.Field.ToString(CultureInfo.InvariantCulture);
		}
		#endregion

		#region Data Members
		private string dataType;	// String.
		private string source;	// String.
		private float		value;		// Value.
		private	int			field;		// Field.
		#endregion
	}
}
