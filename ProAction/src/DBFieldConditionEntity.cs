/*
 * Describes a database-field condition that holds one field number in the range 1–20, persists it
 * through ISerializable and turns it into a serial command such as "DB_FIELD,7". Constructors
 * assign through the validating property and then clear the inherited dirty flag, so a freshly
 * built or loaded object counts as unchanged.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;

namespace ProAction
{
	[Serializable]
	public class DBFieldConditionEntity : EntityBase, ISerializable
	{
		private Int32 fieldNumber;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public DBFieldConditionEntity() : base() 
		{
            this.FieldNumber = 1;

			// Set Dirty to False.
			base.dirty = false;
		}

		public DBFieldConditionEntity(Int32 fieldNumber, String comment) : base(comment)
		{
            this.FieldNumber = fieldNumber;

			// Set Dirty to False.
			base.dirty = false;
		}

		protected DBFieldConditionEntity(SerializationInfo info, StreamingContext context)
		{
			// Check Info.
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Get Commands.
			this.FieldNumber = (Int32)info.GetValue("FieldNumber", typeof(Int32));
			this.Comment = (String)info.GetValue("Comment", typeof(String));

			// Set Dirty to False.
			base.dirty = false;
		}

		#region Properties
        /// <summary>
        /// Values outside 1–20 throw ApplicationException and leave the stored number and the dirty
        /// flag untouched; a valid assignment marks the entity dirty.
        /// </summary>
        [Description("The field number to look at. (1 - 20)")]
        public Int32 FieldNumber
		{
			get
			{
                return this.fieldNumber;
			}
			set
			{
                if (value < 1 || value > 20)
                {
                    throw new ApplicationException("The Field Number must be 1 - 20.");
                }

                this.fieldNumber = value;
				base.dirty = true;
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
            info.AddValue("FieldNumber", this.FieldNumber);
			info.AddValue("Comment", this.Comment);

			// Set dirty.
			base.dirty = false;
		}

		#endregion

		#region Overridden from EntityBase

		public override string ToString()
		{
            return "DB Field, " +
                "Field Number: " + this.FieldNumber.ToString(CultureInfo.InvariantCulture) +
				", \r\n     Comment: " + this.Comment;
		}

		public override string GetSerialCommand()
		{
			// Invariant culture keeps the number free of locale-specific formatting.
			return "DB_FIELD," + this.FieldNumber.ToString(CultureInfo.InvariantCulture);
		}

		public override String Name
		{
			get
			{
				return "DB Field";
			}
		}
		#endregion
	}
}
