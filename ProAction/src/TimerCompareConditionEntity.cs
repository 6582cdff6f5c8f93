/*
 * Stores a condition that compares one timer against a target state, defaulting to timer 1 and
 * "RUNNING". GetSerialCommand emits "TIMER,<number>,<STATE>" with the state upper-cased, so timer
 * 3 with "running" gives "TIMER,3,RUNNING". The timer number has no range check, and the state
 * choices come from TimerStateConverter. Both values and the comment are persisted through
 * ISerializable under keys the serialization constructor reads back by the same names, and every
 * constructor ends with the dirty flag cleared.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;

namespace ProAction
{
	[Serializable]
	public class TimerCompareConditionEntity : EntityBase, ISerializable
	{
		private Int32 timerNumber;
		private String targetState;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public TimerCompareConditionEntity() : base() 
		{
			this.TimerNumber = 1;
			this.TargetState = "RUNNING";

			// Set Dirty to False.
			base.dirty = false;
		}

		/// <summary>
		/// Both setters mark the entity dirty, so the flag is reset only after both values are in
		/// place.
		/// </summary>
		public TimerCompareConditionEntity(Int32 timerNumber, String targetState, String comment) : base(comment)
		{
			this.TimerNumber = timerNumber;
            this.TargetState = targetState;

			// Set Dirty to False.
			base.dirty = false;
		}

		protected TimerCompareConditionEntity(SerializationInfo info, StreamingContext context)
		{
			// Check Info.
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Get Commands.
			this.TimerNumber = (Int32)info.GetValue("TimerNumber", typeof(Int32));
            this.TargetState = (String)info.GetValue("TargetState", typeof(String));
			this.Comment = (String)info.GetValue("Comment", typeof(String));

			// Set Dirty to False.
			base.dirty = false;
		}

		#region Properties
        [Description("The timer number to compare.")]
        public Int32 TimerNumber
		{
			get
			{
				return this.timerNumber;
			}
			// Any integer is accepted here, including zero and negatives.
			set
			{
				this.timerNumber = value;
				base.dirty = true;
			}
		}

        [Description("The state that is used in the comparison."),
        TypeConverter(typeof(TimerStateConverter))]
        public String TargetState
		{
			get
			{
				return this.targetState;
			}
			set
			{
				this.targetState = value;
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
			info.AddValue("TimerNumber", this.TimerNumber);
            info.AddValue("TargetState", this.TargetState);
			info.AddValue("Comment", this.Comment);

			// Set dirty.
			base.dirty = false;
		}

		#endregion

		#region Overridden from EntityBase

		public override string ToString()
		{
            return "Timer Compare, " +
                "Timer Number: " + this.TimerNumber.ToString(CultureInfo.InvariantCulture) +
				", Target State: " + this.TargetState +
				"\r\n     Comment: " + this.Comment;
		}

		public override string GetSerialCommand()
		{
			// Invariant upper-casing means a lowercase TargetState still yields the upper-case
			// token.
			return "TIMER," +
                 this.TimerNumber.ToString(CultureInfo.InvariantCulture) + "," +
                 this.TargetState.ToUpper(CultureInfo.InvariantCulture);
		}


		public override String Name
		{
			get
			{
				return "Timer Compare";
			}
		}
		#endregion
	}
}
