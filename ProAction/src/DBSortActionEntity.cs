/*
 * Describes a database sort action over a slot, an index and a field, rendered as
 * "DB_SORT,SLOT<slot>,<index>,<field>". Only Field is range-checked (1–20); Slot and Index accept
 * any int. The constructors, including the deserialization one, assign through the setters and
 * then clear dirty. GetObjectData writes the four keys that the protected constructor reads back.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;

namespace ProAction
{
	[Serializable()]
	public class DBSortActionEntity:EntityBase, ISerializable 
	{
		#region Properties
		private int slot;
		private int index;
		private int field;

		[DescriptionAttribute("The slot for the database.")]
		public int Slot{  get{  return slot; }  set{  slot = value;  dirty = true; }  }

		[DescriptionAttribute("The database index.")]
		public int Index{  get{  return index; }  set{  index = value;  dirty = true; }  }

		[DescriptionAttribute("The field number. (1 - 20)")]
		public int Field{  get{  return field; }  set{  if(value < 1 || value > 20) throw new ApplicationException("The Field Number must be 1 - 20."); field = value;  dirty = true; }  }
		#endregion
		
		#region Constructors
		public DBSortActionEntity():base() 
		{
			// The defaults are slot 0, index 2 and field 1; the field default passes the 1–20
			// check.
			Slot = 0;
			Index = 2;
			Field = 1;
			
			dirty = false;			
		}
		
		public DBSortActionEntity(int slot, int index, int field, string comment):base(comment)
		{
			Slot = slot;
			Index = index;
			Field = field;
			
			dirty = false;
		}
		#endregion
		
		#region Serialization
		protected DBSortActionEntity(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			// Values are looked up by key name, not position. A stored Field outside 1–20 throws
			// ApplicationException during deserialization.
			Slot = (int)info.GetValue("Slot", typeof(int));
			Index = (int)info.GetValue("Index", typeof(int));
			Field = (int)info.GetValue("Field", typeof(int));
			Comment = (string)info.GetValue("Comment", typeof(string));
			
			dirty = false;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");

			info.AddValue("Slot", Slot);
			info.AddValue("Index", Index);
			info.AddValue("Field", Field);
			info.AddValue("Comment", Comment);
			
			dirty = false;
		}
		#endregion
		
		#region Interface
		#region ConfigurationDLL
		public override string ToString()
		{
			return "DB Sort, Slot: " + Slot.ToString( CultureInfo.InvariantCulture ) + ", Index: " + Index.ToString( CultureInfo.InvariantCulture ) + ", Field: " + Field.ToString( CultureInfo.InvariantCulture ) + "\r\n     Comment: " + Comment;
		}
		
		public override string GetSerialCommand()
		{
			// "SLOT" is joined to the slot number with no comma; slot 0, index 2, field 1 gives
			// "DB_SORT,SLOT0,2,1".
			return "DB_SORT,SLOT" + Slot.ToString( CultureInfo.InvariantCulture ) + "," + Index.ToString( CultureInfo.InvariantCulture ) + "," + Field.ToString( CultureInfo.InvariantCulture ); 
		}		

		public override string Name
		{
			get { return "DB Sort";	}
		}
		#endregion
		#endregion
	}
}
