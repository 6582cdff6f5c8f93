/*
 * Print-text action with four settings: tag, value type, width and precision. They become
 * comma-separated fields after USER_SETNUMTAG, in that order. Each property setter marks the
 * entity dirty, and only Tag checks its range. ValueType offers the choices of EntryTypeConverter
 * in a property grid but accepts any string from code. Every constructor ends by clearing dirty,
 * and GetObjectData and the protected constructor must agree on the same five keys.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;


namespace ProAction
{
	/// <summary>
	/// Step that writes the user integer or real value into a tag, right-aligned in Width
	/// characters, with Precision decimals for a real. ValueType is stored under the
	/// key "Type".
	/// </summary>
	[Serializable]
	public class UserSetNumericPrintTextActionEntity : EntityBase, ISerializable
	{
		private Int32 tag;
		private String valueType;
		private Int32 width;
		private Int32 precision;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public UserSetNumericPrintTextActionEntity(): base() 
		{
			// Tag, width and precision are written to the fields directly, skipping the setters,
			// while ValueType goes through its setter. The defaults are tag 1, INTEGER, width 8
			// and precision 2.
			tag = 1;
            ValueType = "INTEGER";
			width = 8;
			precision = 2;

			// Set Dirty to False.
			dirty = false;
		}

		/// <summary>
		/// The captureType argument becomes ValueType. All four values pass through the setters, so
		/// a tag outside 0..16 throws before construction finishes.
		/// </summary>
		public UserSetNumericPrintTextActionEntity(Int32 tag, String captureType, Int32 width, Int32 precision, String comment) : base(comment)
		{
			this.Tag = tag;
			this.ValueType = captureType;
			this.Width = width;
			this.Precision = precision;

			// Set Dirty to False.
			dirty = false;
		}

		protected UserSetNumericPrintTextActionEntity(SerializationInfo info, StreamingContext context)
		{
			// Check Info.
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Get Commands.
			this.Tag = (Int32)info.GetValue("Tag", typeof(Int32));
			// This key must stay the same as the one GetObjectData writes, or reading older data
			// fails.
			this.ValueType = (String)info.GetValue("Type", typeof(String));
			this.Width = (Int32)info.GetValue("Width", typeof(Int32));
			this.Precision = (Int32)info.GetValue("Precision", typeof(Int32));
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
                // Accepts 0 through 16 inclusive. For example, 17 or -1 throws
                // ApplicationException and keeps the old tag.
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
				// A null or unlisted string is stored as given and later appears verbatim in the
				// command.
				valueType = value;
				dirty = true;
			}
		}

		[Description("The number of characters that the value fills.")]
		public Int32 Width
		{
			get
			{
				return width;
			}
			set
			{
				// Any int is accepted, including zero or a negative value, and it is sent
				// unchanged.
				width = value;
				dirty = true;
			}
		}

		[Description("The number of decimals of a REAL value.")]
		public Int32 Precision
		{
			get
			{
				return precision;
			}
			set
			{
				// This is likewise unchecked and is sent even when ValueType is INTEGER.
				precision = value;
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
			// Writes the same keys, in the same order of meaning, that the protected constructor
			// reads.
			info.AddValue("Type", ValueType);
			info.AddValue("Width", Width);
			info.AddValue("Precision", Precision);
			info.AddValue("Comment", Comment);

			// Set dirty.
			dirty = false;
		}

		#endregion

		#region Overridden from EntityBase

		public override string ToString()
		{
            // The fields appear in the same order as in the serial command, followed by the
            // comment on its own indented line.
            return "User Set Numeric Print Text, " +
                "Tag: " + Tag.ToString(CultureInfo.InvariantCulture) +
				", Type: " + ValueType +
				", Width: " + Width.ToString(CultureInfo.InvariantCulture) +
				", Precision: " + Precision.ToString(CultureInfo.InvariantCulture) +
				"\r\n     Comment: " + Comment;
		}

		public override string GetSerialCommand()
		{
			// Example: 3, "REAL", 8 and 2 give "USER_SETNUMTAG,3,REAL,8,2".
			return "USER_SETNUMTAG," +
				Tag + "," +
				ValueType + "," +
				Width.ToString(CultureInfo.InvariantCulture) + "," +
				Precision.ToString(CultureInfo.InvariantCulture);
		}

		public override String Name
		{
			get
			{
                return "User Set Numeric Print Text";
			}
		}
		#endregion
	}
}
