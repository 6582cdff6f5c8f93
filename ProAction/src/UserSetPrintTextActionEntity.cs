/*
 * Configures an action that writes a user print-text tag. It holds a tag index and a value type
 * and emits "USER_SETTAG,<tag>,<type>"; the defaults give "USER_SETTAG,1,INTEGER". The Tag setter
 * rejects values outside its range, while ValueType is free text with choices from
 * EntryTypeConverter. Both values and the comment are persisted under the keys "Tag", "Type" and
 * "Comment".
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;


namespace ProAction
{
	[Serializable]
	public class UserSetPrintTextActionEntity : EntityBase, ISerializable
	{
		private Int32 tag;
		private String valueType;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public UserSetPrintTextActionEntity(): base() 
		{
			// The default tag is set on the field directly, bypassing the Tag range check.
			tag = 1;
            ValueType = "INTEGER";

			// Set Dirty to False.
			dirty = false;
		}

		public UserSetPrintTextActionEntity(Int32 tag, String captureType, String comment) : base(comment)
		{
			this.Tag = tag;
			this.ValueType = captureType;

			// Set Dirty to False.
			dirty = false;
		}

		protected UserSetPrintTextActionEntity(SerializationInfo info, StreamingContext context)
		{
			// Check Info.
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Get Commands.
			this.Tag = (Int32)info.GetValue("Tag", typeof(Int32));
			// ValueType is read from the key "Type", the same key GetObjectData writes.
			this.ValueType = (String)info.GetValue("Type", typeof(String));
			this.Comment = (String)info.GetValue("Comment", typeof(String));

			// Set Dirty to False.
			dirty = false;
		}

		#region Properties
        [Description("The tag index of the user string to write.")]
		public Int32 Tag
		{
			get
			{
				return tag;
			}
			set
			{
                // Accepts 0 through 16 inclusive; anything else throws ApplicationException before
                // the field or the dirty flag changes.
                if (value < 0 || value > 16)
                {
                    throw new ApplicationException("Invalid Tag. Must be 1 - 99.");
                }

				tag = value;
				dirty = true;
			}
		}

		[Description("The type of user entry value."),
		TypeConverter(typeof(EntryTypeConverter))]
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
			info.AddValue("Tag", Tag);
			info.AddValue("Type", ValueType);
			info.AddValue("Comment", Comment);

			// Set dirty.
			dirty = false;
		}

		#endregion

		#region Overridden from EntityBase

		public override string ToString()
		{
            return "User Set Print Text, " +
                "Tag: " + Tag.ToString(CultureInfo.InvariantCulture) +
				", Type: " + ValueType +
				"\r\n     Comment: " + Comment;
		}

		public override string GetSerialCommand()
		{
			return "USER_SETTAG," +
				Tag + "," +
				ValueType;
		}

		public override String Name
		{
			get
			{
                return "User Set Print Text";
			}
		}
		#endregion
	}
}
