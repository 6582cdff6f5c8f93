/*
 * Represents the parameterless "Event" macro step, which sends the fixed command "EVENT" and
 * stores only its comment. Its GetObjectData writes the comment and then clears the dirty flag.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace ProAction
{
	/// <summary>
	/// A event macro sends the event to IW per Row.
	/// </summary>
	[Serializable]
	public class EventActionEntity : ProAction.EntityBase
	{
		#region Constructors
		public EventActionEntity() : base() 
		{ 

		}	

		public EventActionEntity(String comment) :  base(comment)
		{ 

		}	

		#endregion

		#region Properties
		public override String Name
		{
			get { return "Event"; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Writes only the comment, then marks the entity unmodified.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null) throw new System.ArgumentNullException("info");

			info.AddValue("Comment", this.Comment);

			this.dirty = false;
		}

		public override string ToString()
		{
			return "Event" + "\r\n" + "     Comment: " + this.Comment;
		}

		public override String GetSerialCommand()
		{
			return "EVENT";
		}
		#endregion


	}
}
