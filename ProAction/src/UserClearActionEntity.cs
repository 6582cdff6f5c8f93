/*
 * Describes an action that clears a user entry value of a given type, defaulting to "INTEGER", and
 * renders it as "USER_CLEAR,<type>". The type string is sent exactly as stored, with no
 * upper-casing or validation here. ClearEntryTypeConverter supplies the choices in the property
 * grid. Serialization keeps the type and the comment, and constructors and GetObjectData leave the
 * dirty flag false.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace ProAction
{
	[Serializable]
	public class UserClearActionEntity : EntityBase, ISerializable
	{
		private String valueType;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public UserClearActionEntity(): base() 
		{
            this.ValueType = "INTEGER";

			// Set Dirty to False.
			dirty = false;
		}

		public UserClearActionEntity(String captureType, String comment) : base(comment)
		{
            this.ValueType = captureType;

			// Set Dirty to False.
			dirty = false;
		}

		protected UserClearActionEntity(SerializationInfo info, StreamingContext context)
		{
			// Check Info.
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Get Commands.
			this.ValueType = (String)info.GetValue("CaptureType", typeof(String));
			this.Comment = (String)info.GetValue("Comment", typeof(String));

			// Set Dirty to False.
			dirty = false;
		}

		#region Properties
        [Description("The type of user entry value to clear."),
        TypeConverter(typeof(ClearEntryTypeConverter))]
        public String ValueType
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

		#region Serialization

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Check Info.
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Add Values
			info.AddValue("CaptureType", ValueType);
			info.AddValue("Comment", Comment);

			// Set dirty.
			dirty = false;
		}

		#endregion

		#region Overridden from EntityBase

		public override string ToString()
		{
            return "User Clear, " +
				"Capture Type: "  + ValueType +
				"\r\n     Comment: " + Comment;
		}

		public override string GetSerialCommand()
		{
			// Produces for example "USER_CLEAR,INTEGER" with the default type.
			return "USER_CLEAR," + ValueType;
		}

		public override String Name
		{
			get
			{
				return "User Clear";
			}
		}
		#endregion
	}
}
