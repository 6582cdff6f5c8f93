/*
 * Represents a macro step that clears the tare on one scale. It keeps the scale name and builds a
 * "CLRTAR,<scale>" command for the device, plus a two-line text entry for display. The scale name
 * and the base comment round-trip through ISerializable under the keys "ScaleNumber" and
 * "Comment". Every constructor ends by clearing the dirty flag that the property setters raise.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProAction
{
	/// <summary>
	/// Summary description for ClearTareActionEntity.
	/// </summary>
	[Serializable]
	public class ClearTareActionEntity : ProAction.EntityBase, ISerializable
	{
		#region Constructors
		public ClearTareActionEntity() : base() 
		{ 
			this.ScaleNumber = "SCALE1";

			// The ScaleNumber setter above marks the entity dirty, so the flag is reset here and a
			// freshly built entity starts unmodified.
			this.dirty = false;
		}	

		public ClearTareActionEntity(String scaleNumber, String comment) :  base(comment)
		{ 
			this.ScaleNumber = scaleNumber;

			this.dirty = false;
		}	

		protected ClearTareActionEntity(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// These keys must match the ones written by GetObjectData; a missing key makes
			// GetValue throw SerializationException.
			this.ScaleNumber = (String)info.GetValue("ScaleNumber", typeof(String));
			this.Comment = (String)info.GetValue("Comment", typeof(String));

			this.dirty = false;
		}	
		#endregion

		#region Properties
		[Description("The scale number whose tare weight is to be cleared."), TypeConverter(typeof(ScaleNumberConverter))]
		public String ScaleNumber
		{
			get { return this.scaleNumber; }
			set 
			{ 
				this.scaleNumber = value;
				this.dirty = true;
			}
		}

		public override String Name
		{
			get { return "Clear Tare"; }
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

			info.AddValue("ScaleNumber", this.ScaleNumber);
			info.AddValue("Comment", this.Comment);

			this.dirty = false;
		}

		public override string ToString()
		{
			String macroEntry = "Clear Tare, Scale Number: " + this.ScaleNumber + "\r\n" +
													"     Comment: " + this.Comment;

			return macroEntry;
		}

		public override String GetSerialCommand()
		{
			// Upper-casing uses the invariant culture, so "scale1" becomes "CLRTAR,SCALE1"
			// whatever the machine's locale; a null ScaleNumber throws here.
			return "CLRTAR," + this.ScaleNumber.ToUpper(CultureInfo.InvariantCulture);
		}
		#endregion

		#region Data Members
		private string scaleNumber;	// String.
		#endregion

	}
}
