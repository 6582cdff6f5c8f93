/*
 * Represents a parameterless "DB Delete" macro step. Only the comment is stored and serialized,
 * and the command sent is the fixed text "DB_DELETE". The constructors clear the dirty flag, so
 * new or loaded instances start unmodified.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace ProAction
{
	/// <summary>
	/// Summary description for DBDeleteActionEntity.
	/// </summary>
	[Serializable()]
	public class DBDeleteActionEntity : ProAction.EntityBase, ISerializable
	{
		public DBDeleteActionEntity() : base() { this.dirty = false; }

		public DBDeleteActionEntity(string comment) : base(comment) { this.dirty = false; }

		protected DBDeleteActionEntity(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			this.Comment = (string) info.GetValue("Comment", typeof(string));

			this.dirty = false;
		}	


		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null) throw new System.ArgumentNullException("info");

			info.AddValue("Comment", this.Comment);

			// Clears the dirty flag once the comment has been written out.
			this.dirty = false;
		}

		public override string ToString()
		{
			string strReturn = "DB Delete" + "\r\n" + "     Comment: " + this.Comment;

			return strReturn;
		}

		public override String GetSerialCommand()
		{
			return "DB_DELETE";
		}

		public override String Name
		{
			get { return "DB Delete"; }
		}

	}
}
