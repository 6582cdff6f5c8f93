/*
 * Models a database-read action that names one field, 1 to 20, and emits it as a serial command
 * like "DB_READ,3". The property setter validates the value and sets the inherited dirty flag.
 * Constructors reset that flag after assigning, and ISerializable stores the field under "Field"
 * together with the comment.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Globalization;
using System.Windows.Forms;

namespace ProAction
{
	[Serializable]
	public class DBReadActionEntity : EntityBase, ISerializable
	{
        private Int32 field;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public DBReadActionEntity() : base() 
		{
            // Goes through the Field setter, so even the default is range checked; dirty is
            // cleared afterwards.
            this.Field = 1;

			// Set Dirty to False.
			this.dirty = false;
		}

        public DBReadActionEntity(Int32 field, String comment) : base(comment)
		{
            this.Field = field;

			// Set Dirty to False.
			this.dirty = false;
		}

        protected DBReadActionEntity(SerializationInfo info, StreamingContext context)
		{
			// Check Info.
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Get Commands.
            this.Field = (Int32)info.GetValue("Field", typeof(Int32));
			this.Comment = (String)info.GetValue("Comment", typeof(String));

			// Set Dirty to False.
			this.dirty = false;
		}

		#region Properties
        [Description("The field number to read from. (1 - 20)")]
        public Int32 Field
		{
			get
			{
                return this.field;
			}
			set
			{
                if (value < 1 || value > 20)
                {
                    throw new ApplicationException("The Field Number must be 1 - 20.");
                }

                this.field = value;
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
            info.AddValue("Field", this.Field);
			info.AddValue("Comment", this.Comment);

			// Set dirty.
			this.dirty = false;
		}

		#endregion

		#region Overridden from EntityBase

		public override string ToString()
		{
            return "DB Read, " +
                "Field: " + this.Field.ToString(CultureInfo.InvariantCulture) +
				"\r\n     Comment: " + this.Comment;
		}

		public override string GetSerialCommand()
		{
            return "DB_READ," + this.Field.ToString(CultureInfo.InvariantCulture);
		}

		public override String Name
		{
			get
			{
				return "DB Read";
			}
		}

		#endregion
	}
}
