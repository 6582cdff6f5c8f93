/*
 * Represents a macro step that asks the device to capture a value, with CaptureType choosing which
 * other fields go into the "USER_CAPTURE" command. Weights add the scale; registers, timers and
 * step states add ResourceIndex; DIGIN adds slot and bit. All five settings and the comment
 * round-trip through ISerializable, and reading them back goes through the setters, so an
 * out-of-range Bit and the "WEIGHT" alias are handled on load too. The constructors clear the
 * dirty flag their setters raise. An unrecognised capture type is only rejected when the command
 * is built.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProAction
{
	/// <summary>
	/// A macro action that captures a value such as a weight, register, timer or digital input.
	/// </summary>
	[Serializable(), ]
	public class GetCapturedValueActionEntity : ProAction.EntityBase, System.Runtime.Serialization.ISerializable
	{
		#region Constructors
		public GetCapturedValueActionEntity() : base() 
		{ 
			// Fields are set directly here, and slot keeps its default of 0, so a new entity
			// describes a live-weight capture on SCALE1.
			this.captureType = "LIVEWEIGHT";
			this.scaleSource = "SCALE1";
			this.resourceIndex = 1;
			this.bit = 1;

			this.dirty = false;
		}	

		public GetCapturedValueActionEntity(String captureType, String scaleSource, int resourceIndex, int slot, int bit, String comment) :  base(comment)
		{ 
			// Bit is validated by its setter, so a value outside 1 - 32 makes construction throw
			// ApplicationException.
			this.CaptureType = captureType;
			this.ScaleSource = scaleSource;
			this.ResourceIndex = resourceIndex;
			this.Slot = slot;
			this.Bit = bit;

			this.dirty = false;
		}	

		protected GetCapturedValueActionEntity(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			this.CaptureType = (String)info.GetValue("CaptureType", typeof(String));
			this.ScaleSource = (String)info.GetValue("ScaleSource", typeof(String));
			this.ResourceIndex = (int)info.GetValue("ResourceIndex", typeof(int));
			this.Slot = (int)info.GetValue("Slot", typeof(int));
			this.Bit = (int)info.GetValue("Bit", typeof(int));
			this.Comment = (String)info.GetValue("Comment", typeof(String));

			this.dirty = false;
		}	
		#endregion

		#region Properties
		[TypeConverter(typeof(GetCapturedValueTypeConverter)), Description("The type of value to capture.")]
		public String CaptureType
		{
			get { return this.captureType; }
			set 
			{ 
				this.captureType = value;
				// "WEIGHT" is treated as an alias: the nested set stores "TRIPWEIGHT" instead.
				// That second pass does not match again, so the recursion stops after one level.
				if (this.captureType == "WEIGHT")
					this.CaptureType = "TRIPWEIGHT";
				this.dirty = true;
			}
		}

		[Description("The scale to use when capturing the weight."), TypeConverter(typeof(ScaleNumberConverter))]
		public String ScaleSource
		{
			get { return this.scaleSource; }
			set 
			{ 
				this.scaleSource = value;
				this.dirty = true;
			}
		}

		[Description("The index of the resource to capture.")]
		public int ResourceIndex
		{
			get { return this.resourceIndex; }
			set 
			{ 
				this.resourceIndex = value;
				this.dirty = true;
			}
		}

		[Description("The slot for captuing Digital I/O.\r\nThe slot must contain at least one bit configured as a digial input.")]
		public int Slot
		{
			get { return this.slot; }
			set 
			{
				this.slot = value;
				this.dirty = true;
			}
		}

		[Description("The digital input bit to capture. (1 - 32)")]
		public int Bit
		{
			get { return this.bit; }
			set 
			{
				// Only bits 1 through 32 are accepted; for example, 0 or 33 throws and keeps the
				// previous bit.
				if (value >= 1 && value <= 32)
				{
					this.bit = value;
					this.dirty = true;
				}
				else
				{
					throw new System.ApplicationException("Invalid Digital I/O Bit.");
				}
				
			}
		}

		public override String Name
		{
			get { return "Get Captured Value"; }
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

			info.AddValue("CaptureType", this.CaptureType);
			info.AddValue("ScaleSource", this.ScaleSource);
			info.AddValue("ResourceIndex", this.ResourceIndex);
			info.AddValue("Slot", this.Slot);
			info.AddValue("Bit", this.Bit);
			info.AddValue("Comment", this.Comment);

			this.dirty = false;
		}

		public override string ToString()
		{
			string macroEntry = "Get Captured Value, Capture Type: " + this.CaptureType + ", Scale Source: " + 
												this.ScaleSource + ", Resource Index: " +
												this.ResourceIndex.ToString(CultureInfo.InvariantCulture) +
												", Slot: " + this.Slot.ToString(CultureInfo.InvariantCulture) +
												", Bit: " + this.Bit.ToString(CultureInfo.InvariantCulture) + "\r\n" +
												"     Comment: " + this.Comment;

			return macroEntry;
		}

		public override String GetSerialCommand()
		{
			// Each branch picks the operands for its capture type. For example, "REGISTER" with
			// index 4 yields "USER_CAPTURE,REGISTER,4", and "DIGIN" with slot 2 and bit 7 yields
			// "USER_CAPTURE,DIGIN,2,7". The comparisons are exact and case-sensitive, so any other
			// value, including a lower-case one, throws ApplicationException.
			if (this.CaptureType == "LIVEWEIGHT")
				return "USER_CAPTURE," + this.CaptureType + "," + this.ScaleSource;
			else if (this.CaptureType == "TRIPWEIGHT")
				return "USER_CAPTURE," + this.CaptureType + "," + this.ScaleSource;
			else if (this.CaptureType == "MOTION" || this.CaptureType == "TIMEDATE")
				return "USER_CAPTURE," + this.CaptureType;
			else if (this.CaptureType == "REGISTER" || this.CaptureType == "TIMER" || this.CaptureType == "STEPSTATE")
				return "USER_CAPTURE," + this.CaptureType + "," + this.resourceIndex.ToString(CultureInfo.InvariantCulture);
			else if (this.CaptureType == "DIGIN")
				return "USER_CAPTURE," + this.CaptureType + "," + this.slot.ToString(CultureInfo.InvariantCulture) +
																				"," + this.Bit.ToString(CultureInfo.InvariantCulture);
			else
				throw new System.ApplicationException("Invalid Capture Type");
		}
		#endregion

		#region Data Members
		private string captureType;	// String.
		private string scaleSource;	// String.
		private	int resourceIndex;		// Integer.
		private	int slot;							// Integer.
		private int bit;							// Integer.
		#endregion
	}
}
