/*
 * Holds a tare action for one scale, named by a string that defaults to "SCALE1". GetSerialCommand
 * upper-cases that string, so "scale2" becomes "SETTARE,SCALE2". The value is not checked here;
 * ScaleNumberConverter supplies the choices in the property grid. Serialization saves the scale
 * and the comment under "ScaleNumber" and "Comment", and constructing or saving leaves the dirty
 * flag false.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;

namespace ProAction
{
	[Serializable]
	public class SetTareActionEntity : EntityBase, ISerializable
	{
		private String scaleNumber;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public SetTareActionEntity() : base() 
		{
			this.ScaleNumber = "SCALE1";

			// Set Dirty to False.
			base.dirty = false;
		}

		public SetTareActionEntity(String scaleNumber, String comment) : base(comment)
		{
            this.ScaleNumber = scaleNumber;

			// Set Dirty to False.
			base.dirty = false;
		}

		protected SetTareActionEntity(SerializationInfo info, StreamingContext context)
		{
			// Check Info.
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Get Commands.
			this.ScaleNumber = (String)info.GetValue("ScaleNumber", typeof(String));
			this.Comment = (String)info.GetValue("Comment", typeof(String));

			// Set Dirty to False.
			base.dirty = false;
		}

		#region Properties
        [Description("The scale number to tare."),
        TypeConverter(typeof(ScaleNumberConverter))]
        public String ScaleNumber
        {
            get
            {
                return this.scaleNumber;
            }
            // Any string is accepted; the assignment only marks the entity dirty.
            set
            {
                this.scaleNumber = value;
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
			info.AddValue("ScaleNumber", this.ScaleNumber);
			info.AddValue("Comment", this.Comment);

			// Set dirty.
			base.dirty = false;
		}

		#endregion

		#region Overridden from EntityBase

		public override string ToString()
		{
            return "Set Tare, " +
                "Scale Number: " + this.ScaleNumber +
				"\r\n     Comment: " + this.Comment;
		}

		public override string GetSerialCommand()
		{
			// Upper-casing with invariant culture makes the command text independent of the
			// current culture.
			return "SETTARE," + this.ScaleNumber.ToUpper(CultureInfo.InvariantCulture);
		}


		public override String Name
		{
			get
			{
				return "Set Tare";
			}
		}
		#endregion
	}
}
