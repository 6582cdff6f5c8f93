/*
 * Represents a macro step that prints an auxiliary format by number, sending "PRINT,<format>" and
 * showing a two-line entry. The format and the comment are persisted through ISerializable, and
 * the constructors leave the entity marked unmodified. No range is enforced on the format number.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProAction
{
	[Serializable()]
	public class PrintActionEntity : ProAction.EntityBase, ISerializable
	{
		#region Constructors
		public PrintActionEntity() : base() 
		{ 
			this.format = 1;

			this.dirty = false;
		}	

		public PrintActionEntity(int format, String comment) :  base(comment)
		{ 
			// Writes the field directly; the dirty reset below would cover the setter either way.
			this.format = format;

			this.dirty = false;
		}

		protected PrintActionEntity(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Reads back the "Format" key written by GetObjectData through the setter, which marks
			// the entity dirty until the reset below.
			this.Format = (int)info.GetValue("Format", typeof(int));
			this.Comment = (String)info.GetValue("Comment", typeof(String));

			this.dirty = false;
		}
		#endregion

		#region Properties
		[Description("The auxiliary format number to print.")]
		public int Format
		{
			get { return this.format; }
			set 
			{ 
				this.format = value;
				this.dirty = true;
			}
		}

		public override String Name
		{
			get { return "Print"; }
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

			info.AddValue("Format", this.Format);
			info.AddValue("Comment", this.Comment);

			this.dirty = false;
		}
		

		public override string ToString()
		{
			string strReturn = "Print, Format: " + this.Format.ToString(CultureInfo.InvariantCulture) +
				"\r\n" + "     Comment: " + this.Comment;

			return strReturn;
		}

		public override String GetSerialCommand()
		{
			// Format 1 yields "PRINT,1"; the invariant culture keeps the digits independent of
			// locale.
			return "PRINT," + this.Format.ToString(CultureInfo.InvariantCulture);
		}
		#endregion

		#region Data Members
		private int format;
		#endregion
	}
}
