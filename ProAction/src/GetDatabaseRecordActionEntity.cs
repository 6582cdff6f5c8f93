/*
 * Represents a step that fetches a database record, given a slot, an index and a move type string.
 * The serial command joins them as "DB_GET,SLOT<slot>,<index>,<move type>", so the defaults of
 * slot 0, index 2 and "FIRST" give "DB_GET,SLOT0,2,FIRST". None of the three values is range
 * checked here, and the move type choices in the property grid come from
 * GetDBRecordSearchTypeConverter. Each value and the comment are serialized under keys matching
 * the property names, and constructors and GetObjectData leave the dirty flag false.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;

namespace ProAction
{
	[Serializable]
	public class GetDatabaseRecordActionEntity : EntityBase, ISerializable
	{
		private Int32 slot;
		private Int32 index;
		private String moveType;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public GetDatabaseRecordActionEntity() : base() 
		{
			this.Slot = 0;
			this.Index = 2;
			// The default move type is written to the field directly, skipping the setter; dirty
			// is reset just below either way.
			this.moveType = "FIRST";

			// Set Dirty to False.
			base.dirty = false;
		}

		public GetDatabaseRecordActionEntity(Int32 slot, Int32 index, String searchType, String comment) : base(comment)
		{
			this.Slot = slot;
			this.Index = index;
			// The searchType argument is the value stored as MoveType.
			this.MoveType = searchType;

			// Set Dirty to False.
			base.dirty = false;
		}

		protected GetDatabaseRecordActionEntity(SerializationInfo info, StreamingContext context)
		{
			// Check Info.
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Get Commands.
			this.Slot = (Int32)info.GetValue("Slot", typeof(Int32));
            this.Index = (Int32)info.GetValue("Index", typeof(Int32));
			this.MoveType = (String)info.GetValue("MoveType", typeof(String));
			this.Comment = (String)info.GetValue("Comment", typeof(String));

			// Set Dirty to False.
			base.dirty = false;
		}

		#region Properties
        [Description("The slot for the database.")]
		public Int32 Slot
		{
			get
			{
				return this.slot;
			}
			set
			{
				this.slot = value;
				base.dirty = true;
			}
		}

        [Description("The index for the database.")]
        public Int32 Index
        {
            get
            {
                return this.index;
            }
            set
            {
                this.index = value;
                base.dirty = true;
            }
        }

        [Description("The type of move to perform."),
        TypeConverter(typeof(GetDBRecordSearchTypeConverter))]
		public String MoveType
		{
			get
			{
				return this.moveType;
			}
			set
			{
				this.moveType = value;
				base.dirty = true;
			}
		}

		#endregion

		#region Serialization

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Check Info.
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Add Values
			info.AddValue("Slot", this.Slot);
            info.AddValue("Index", this.Index);
			info.AddValue("MoveType", this.MoveType);
			info.AddValue("Comment", this.Comment);

			// Set dirty.
			base.dirty = false;
		}

		#endregion

		#region Overridden from EntityBase

		public override string ToString()
		{
            return "Get Database Record, " +
                "Slot: "  + this.Slot.ToString(CultureInfo.InvariantCulture) +
				", Index: " + this.Index.ToString(CultureInfo.InvariantCulture) +
				", MoveType: " + this.MoveType +
				"\r\n     Comment: " + this.Comment;
		}

		public override string GetSerialCommand()
		{
			// MoveType is appended exactly as stored, without the upper-casing that SetTare and
			// TimerCompare apply.
			return "DB_GET," + "SLOT" + this.Slot.ToString(CultureInfo.InvariantCulture) +
				"," + this.Index.ToString(CultureInfo.InvariantCulture) +
				"," + this.MoveType;
		}

		public override String Name
		{
			get
			{
				return "Get Database Record";
			}
		}
		#endregion
	}
}
