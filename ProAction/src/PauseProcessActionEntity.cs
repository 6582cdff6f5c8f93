/*
 * Pause-process entity whose only stored state is the comment inherited from EntityBase. Binary
 * serialization writes and reads that one value under the key Comment, and both directions leave
 * the entity marked clean.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ProAction
{
	/// <summary>
	/// Action with no settings besides its comment. It always sends the fixed text "PAUSE".
	/// </summary>
	[Serializable()]
	public class PauseProcessActionEntity : EntityBase 
	{
		#region Constructors
		public PauseProcessActionEntity():base() {}
		
		public PauseProcessActionEntity(string comment):base(comment){}
		#endregion
		
		#region Serialization
		protected PauseProcessActionEntity(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			Comment = (string)info.GetValue("Comment", typeof(string));
			
			// Cleared so that an entity just read from a stream counts as unchanged.
			dirty = false;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");

			info.AddValue("Comment", Comment);
			
			// Saving counts as storing the current state, so the entity is no longer dirty
			// afterwards.
			dirty = false;
		}
		#endregion
		
		#region Interface
		#region ConfigurationDLL
		public override string ToString()
		{
			return "Pause Process\r\n     Comment: " + Comment;
		}
		
		public override string GetSerialCommand()
		{
			return "PAUSE"; 
		}		

		public override string Name
		{
			get { return "Pause Process";	}
		}
		#endregion
		#endregion
	}
}
