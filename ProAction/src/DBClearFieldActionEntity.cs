/*
 * Describes an action that clears one database field, limits the field number to 1–20, and emits
 * "DB_CLRFIELD,<n>". Construction and deserialization both assign through the Field setter, so an
 * out-of-range number throws ApplicationException on those paths too. Each path then clears dirty.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;

namespace ProAction
{
	[Serializable()]
	public class DBClearFieldActionEntity:EntityBase, ISerializable 
	{
		#region Properties
		private int field;

		/// <summary>
		/// The range check runs before the assignment, so a rejected value leaves both field and
		/// dirty unchanged.
		/// </summary>
		[DescriptionAttribute("The database field number. (1 - 20)")]
		public int Field{  get{  return field; }  set{  if(value < 1 || value > 20) throw new ApplicationException("The Field Number must be 1 - 20."); field = value;  dirty = true; }  }
		#endregion
		
		#region Constructors
		public DBClearFieldActionEntity():base() 
		{
			// The default goes through the setter, so it is checked like any other value; dirty is
			// reset on the next line.
			Field = 1;
			dirty = false;			
		}
		
		public DBClearFieldActionEntity(int field, string comment):base(comment)
		{
			Field = field;
			
			dirty = false;
		}
		#endregion
		
		#region Serialization
		protected DBClearFieldActionEntity(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			Field = (int)info.GetValue("Field", typeof(int));
			Comment = (string)info.GetValue("Comment", typeof(string));
			
			dirty = false;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");

			info.AddValue("Field", Field);
			info.AddValue("Comment", Comment);
			
			dirty = false;
		}
		#endregion
		
		#region Interface
		#region ConfigurationDLL
		public override string ToString()
		{
			return "DB Clear Field, Field: " + Field.ToString( CultureInfo.InvariantCulture ) + "\r\n     Comment: " + Comment;
		}
		
		public override string GetSerialCommand()
		{
			// Field 7 yields "DB_CLRFIELD,7".
			return "DB_CLRFIELD," + Field.ToString( CultureInfo.InvariantCulture ); 
		}		

		public override string Name
		{
			get { return "DB Clear Field";	}
		}
		#endregion
		#endregion
	}
}
