/*
 * Describes an action that asks the user for an entry of the type held in ValueType, which is
 * chosen through EntryTypeConverter, and renders it as "USER_GET,<type>". The constructors set
 * ValueType through its setter and then clear dirty.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;

namespace ProAction
{
	[Serializable()]
	public class UserGetEntryActionEntity:EntityBase, ISerializable 
	{
		#region Properties
		private string valueType;
		
		[Description("The type of user entry value to get.")]
		[TypeConverter(typeof(EntryTypeConverter))]
		public string ValueType
		{  
			get
			{  
				return valueType; 
			}  
			set
			{  
				valueType = value; 
				dirty = true; 
			}  
		}
		#endregion
		
		#region Constructors
		public UserGetEntryActionEntity():base() 
		{
			ValueType = "INTEGER";
			
			dirty = false;			
		}
		
		/// <summary>
		/// captureType is the entry type; it is stored in ValueType.
		/// </summary>
		public UserGetEntryActionEntity(string captureType, string comment):base(comment)
		{
			ValueType = captureType;
			
			dirty = false;
		}
		#endregion
		
		#region Serialization
		protected UserGetEntryActionEntity(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			// The serialized key is "CaptureType", not "ValueType". This constructor and
			// GetObjectData must keep using the same name, or stored objects stop loading.
			ValueType = (string)info.GetValue("CaptureType", typeof(string));
			Comment = (string)info.GetValue("Comment", typeof(string));
			
			dirty = false;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");

			info.AddValue("CaptureType", ValueType);
			info.AddValue("Comment", Comment);
			
			dirty = false;
		}
		#endregion
		
		#region Interface
		#region ConfigurationDLL
		public override string ToString()
		{
			return "User Get, Capture Type: " + valueType + "\r\n     Comment: " + Comment;
		}
		
		public override string GetSerialCommand()
		{
			// The backing field is read directly and its case is left unchanged; the default gives
			// "USER_GET,INTEGER".
			return "USER_GET," + valueType; 
		}		

		public override string Name
		{
			get { return "User Get";	}
		}
		#endregion
		#endregion
	}
}
