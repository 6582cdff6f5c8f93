/*
 * Holds one database-capture macro step: a field number, a capture type and the argument that type
 * needs, which is a scale, a resource index, or a slot and bit. Setters range-check Field (1 - 20)
 * and Slot (0 - 14) and set the dirty flag. Every constructor, including the deserializing one,
 * passes values through these setters and then clears dirty, so a new or loaded object starts
 * clean. GetObjectData and the serialization constructor share seven keys. GetSerialCommand builds
 * the device command, and ToString builds a two-line listing.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProAction
{
	/// <summary>
	/// Summary description for DBCaptureActionEntity.
	/// </summary>
	[Serializable()]
	public class DBCaptureActionEntity : ProAction.EntityBase, ISerializable
	{
		#region Constructors
		/// <summary>
		/// Every default goes through its setter, so Field 1 and Slot 1 must stay inside the
		/// checked ranges.
		/// </summary>
		public DBCaptureActionEntity() : base() 
		{ 
			this.Field = 1;
			this.CaptureType = "LIVEWEIGHT";
			this.Scale = "SCALE1";
			this.ResourceIndex = 1;
			this.Slot = 1;
			this.Bit = 1;

			this.dirty = false;
		}	

		/// <summary>
		/// Field is set first, so an out-of-range field throws before the slot is checked, and the
		/// exception leaves the object half-built.
		/// </summary>
		public DBCaptureActionEntity(int field, String captureType, String scale, int index, int slot, int bit, String comment) :  base(comment)
		{ 
			this.Field = field;
			this.CaptureType = captureType;
			this.Scale = scale;
			this.ResourceIndex = index;
			this.Slot = slot;
			this.Bit = bit;

			this.dirty = false;
		}	

		protected DBCaptureActionEntity(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Loading goes through the setters, so a stored Field or Slot outside its range makes
			// deserialization throw, and a stored "WEIGHT" type comes back as "TRIPWEIGHT".
			this.Field = (int)info.GetValue("Field", typeof(int));
			this.CaptureType = (String)info.GetValue("CaptureType", typeof(String));
			this.Scale = (String)info.GetValue("Scale", typeof(String));
			// The key "Index" holds ResourceIndex; it must match GetObjectData.
			this.ResourceIndex = (int)info.GetValue("Index", typeof(int));
			this.Slot = (int)info.GetValue("Slot", typeof(int));
			this.Bit = (int)info.GetValue("Bit", typeof(int));
			this.Comment = (String)info.GetValue("Comment", typeof(String));

			// This must stay last because each setter call above sets dirty.
			this.dirty = false;
		}	
		#endregion

		#region Properties
		[Description("The database field number. (1 - 20)")]
		public int Field
		{
			get { return this.field; }
			set 
			{
				// Inclusive range 1 - 20; values outside it throw and keep the old field.
				if (value < 1 || value > 20)
				{
					throw new System.ApplicationException("The Field Number must be 1 - 20.");
				}
				else
				{
					this.field = value; 
					this.dirty = true;
				}
			}
		}

		[TypeConverter(typeof(DBCaptureTypeConverter)), Description("The type of capture to perform.")]
		public String CaptureType
		{
			get { return this.captureType; }
			set 
			{ 
				this.captureType = value;
				// Unlike the capture-value action, this assigns the field directly, so the setter
				// does not run again.
				if (this.captureType == "WEIGHT")
					this.captureType = "TRIPWEIGHT";
				this.dirty = true;
			}
		}

		[Description("The scale whose weight to capture."), TypeConverter(typeof(ScaleNumberConverter))]
		public String Scale
		{
			get { return this.scale; }
			set 
			{ 
				this.scale = value;
				this.dirty = true;
			}
		}

		[Description("The condition number to use for the compare.")]
		public int ResourceIndex
		{
			get { return this.resourceIndex; }
			set 
			{ 
				// No range check is made here, so any int, including 0 or a negative number, is
				// stored and later sent.
				this.resourceIndex = value;
				this.dirty = true;
			}
		}

		[Description("The slot number that contains the relay. (0 - 14)")]
		public int Slot
		{
			get { return this.slot; }
			set 
			{ 
				// The range is inclusive; a rejected value throws and leaves both the old slot and
				// the dirty flag unchanged.
				if (value < 0 || value > 14)
				{
					throw new System.ApplicationException("Invalid Slot Number. Must be 0 - 14.");
				}
				else
				{
					this.slot = value; 
					this.dirty = true;
				}
			}
		}

		[Description("The bit number for the relay.")]
		public int Bit
		{
			get { return this.bit; }
			set 
			{ 
				// Bit has no range check, unlike Slot; for example, 0 is sent as "BIT0".
				this.bit = value; 
				this.dirty = true;
			}
		}

		public override String Name
		{
			get { return "DB Capture"; }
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

			info.AddValue("Field", this.Field);
			info.AddValue("CaptureType", this.CaptureType);
			info.AddValue("Scale", this.Scale);
			info.AddValue("Index", this.ResourceIndex);
			info.AddValue("Slot", this.Slot);
			info.AddValue("Bit", this.Bit);
			info.AddValue("Comment", this.Comment);

			// Saving counts as the point where the object becomes clean, so dirty is cleared after
			// every key is written.
			this.dirty = false;
		}

		public override string ToString()
		{
			// Every value is listed whatever the capture type, unlike GetSerialCommand, which
			// sends only the argument the type uses.
			string strReturn = "DB Capture" + ", Field: " + 
				this.Field.ToString(CultureInfo.InvariantCulture);
			strReturn += ", Capture Type: " + this.CaptureType;
			strReturn += ", Scale: " + this.Scale;
			strReturn += ", Index: " + this.ResourceIndex.ToString(CultureInfo.InvariantCulture);
			strReturn += ", Slot: " + this.Slot.ToString(CultureInfo.InvariantCulture);
			strReturn += ", Bit: " + this.Bit.ToString(CultureInfo.InvariantCulture);
			strReturn += "\r\n     Comment: " + this.Comment;

			return strReturn;
		}

		/// <summary>
		/// The third argument depends on the type: the scale name, the resource index, or
		/// SLOTn,BITm. For example, field 2 with DIGIN, slot 1 and bit 4 gives
		/// "DB_CAPTURE,2,DIGIN,SLOT1,BIT4". An unlisted type ends with a bare trailing
		/// comma.
		/// </summary>
		public override String GetSerialCommand()
		{
			string strReturn = string.Empty;
				
			strReturn += "DB_CAPTURE," + this.Field.ToString(CultureInfo.InvariantCulture);
			strReturn += "," + this.CaptureType;
			// The separator is added before the type is tested, so it is present even when no
			// branch appends an argument.
			strReturn += ",";


			// The tests are exact and case-sensitive, so "liveweight" matches no branch. The scale
			// is sent as stored, not upper-cased; for example, field 1 with TRIPWEIGHT and SCALE1
			// gives "DB_CAPTURE,1,TRIPWEIGHT,SCALE1".
			if (this.CaptureType == "LIVEWEIGHT" || this.CaptureType == "TRIPWEIGHT" || this.CaptureType == "MOTION")
			{
				strReturn += this.Scale;
			}
			else
			{
				// For example, field 5 with REGISTER and resource index 3 gives
				// "DB_CAPTURE,5,REGISTER,3".
				if (this.CaptureType == "REGISTER" || this.CaptureType == "TIMER" || this.CaptureType == "STEPSTATE")
				{
					strReturn += this.ResourceIndex.ToString(CultureInfo.InvariantCulture);
				}
				else
				{
					if (this.CaptureType == "DIGIN")
					{
						strReturn += "SLOT" + this.Slot.ToString(CultureInfo.InvariantCulture) +
							",BIT" + this.Bit.ToString(CultureInfo.InvariantCulture);
					}
				}
			}

			return strReturn;

		}
		#endregion

		#region Data Members
		private int field;
		private string captureType;
		private string scale;
		private int resourceIndex;
		private int slot;
		private int bit;
		#endregion
	}
}
