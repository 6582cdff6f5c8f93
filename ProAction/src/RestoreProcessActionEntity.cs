/*
 * Describes a parameterless restore action whose only state is Comment, rendered as the fixed
 * command "RESTORE". The protected constructor and GetObjectData round-trip only the Comment key,
 * and both clear dirty.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ProAction
{
	[Serializable()]
	public class RestoreProcessActionEntity : EntityBase 
	{
		#region Constructors
		public RestoreProcessActionEntity():base() {}
		
		public RestoreProcessActionEntity(string comment):base(comment){}
		#endregion
		
		#region Serialization
		/// <summary>
		/// There are no fields besides Comment, so the parameterless base constructor runs
		/// implicitly and only Comment is restored here.
		/// </summary>
		protected RestoreProcessActionEntity(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			Comment = (string)info.GetValue("Comment", typeof(string));
			
			dirty = false;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");

			info.AddValue("Comment", Comment);
			
			dirty = false;
		}
		#endregion
		
		#region Interface
		#region ConfigurationDLL
		public override string ToString()
		{
			return "Restore Process\r\n     Comment: " + Comment;
		}
		
		public override string GetSerialCommand()
		{
			return "RESTORE"; 
		}		

		public override string Name
		{
			get { return "Restore Process";	}
		}
		#endregion
		#endregion
	}
}
