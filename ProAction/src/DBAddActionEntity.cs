/*
 * Represents a "DB Add" macro step that addresses a database by slot and index and produces a
 * command such as "DB_ADD,SLOT0,2" plus a two-line display entry. Slot, Index and the comment are
 * persisted through ISerializable by key. Each constructor clears the dirty flag after its setters
 * have raised it. Neither setter checks its range.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProAction
{
	/// <summary>
	/// Summary description for DBAddActionEntity.
	/// </summary>
	[Serializable()]
	public class DBAddActionEntity : ProAction.EntityBase, ISerializable
	{
		#region Data Members
		private int slot;
		private int index;
		#endregion

		public DBAddActionEntity() : base() 
		{
			this.Slot = 0;
			// This assigns the field directly and skips the setter; the dirty reset below covers
			// the Slot setter either way.
			this.index = 2;

			this.dirty = false; 
		}

		public DBAddActionEntity(int slot, int index, string comment) : base(comment) 
		{ 
			this.Slot = slot;
			this.Index = index;

			this.dirty = false; 
		}

		protected DBAddActionEntity(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			this.Slot = (int) info.GetValue("Slot", typeof(int));
			// The keys "Slot", "Index" and "Comment" must stay in step with GetObjectData, or
			// saved macros stop loading.
			this.Index = (int) info.GetValue("Index", typeof(int));
			this.Comment = (string) info.GetValue("Comment", typeof(string));

			this.dirty = false;
		}

		#region Properties
		[Description("The slot for the database.")]
		public int Slot
		{
			get { return this.slot; }
			set
			{
				this.slot = value;
				this.dirty = true;
			}
		}

		[Description("The index for the database. (1 - N)")]
		public int Index
		{
			get { return this.index; }
			set
			{
				this.index = value;
				this.dirty = true;
			}
		}

		public override String Name
		{
			get { return "DB Add"; }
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

			info.AddValue("Slot", this.Slot);
			info.AddValue("Index", this.Index);
			info.AddValue("Comment", this.Comment);

			// Writing the state out counts as saving it, so the entity is marked unmodified.
			this.dirty = false;
		}

		public override string ToString()
		{
			string strReturn = "DB Add" + ", Slot: " + this.Slot.ToString(CultureInfo.InvariantCulture) +
				", Database Index: " + this.Index.ToString(CultureInfo.InvariantCulture) +
				"\r\n" + "     Comment: " + this.Comment;

			return strReturn;
		}

		public override String GetSerialCommand()
		{
			// Both numbers are formatted with the invariant culture, so the digits do not depend
			// on locale; the defaults give "DB_ADD,SLOT0,2".
			return "DB_ADD,SLOT" + this.Slot.ToString(CultureInfo.InvariantCulture) +
				"," + this.Index.ToString(CultureInfo.InvariantCulture);
		}

		#endregion
	}
}
