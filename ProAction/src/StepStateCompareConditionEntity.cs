/*
 * Models a condition that compares another step's state with a target state. It is sent as a STEP
 * command and saved with its comment. The setters mark the entity dirty, and the constructors and
 * GetObjectData clear the flag once values are in place.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace ProAction
{
    /// <summary>
    /// Represents a Step State Compare condition.
    /// Serializable and Provides a serialization constructor. Augments the Dirty flag in the base class.
    /// </summary>
    [Serializable]
    public class StepStateCompareConditionEntity : EntityBase, ISerializable
    {
        private int stepNumber;
        private string targetState;


        public StepStateCompareConditionEntity()
        {
            StepNumber = 1;
            TargetState = "ACTIVE";
            dirty = false;
        }

        /// <summary>
        /// The base constructor has already applied the comment and its length check before these
        /// setters run.
        /// </summary>
        public StepStateCompareConditionEntity(int stepNumber, string targetState, string comment)
            : base(comment)
        {
            StepNumber = stepNumber;
            TargetState = targetState;
            dirty = false;
        }

        protected StepStateCompareConditionEntity(SerializationInfo info, StreamingContext context)
        {
            if(info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // These keys must match those written by GetObjectData. The comment goes through its
            // 70-character check here as well.
            StepNumber = (int)info.GetValue("StepNumber", typeof(int));
            TargetState = (string)info.GetValue("TargetState", typeof(string));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        /// <summary>
        /// The setter does no range check, so any integer is stored and sent.
        /// </summary>
        [Description("The step number whose state to compare.")]
        public int StepNumber
        {
            get
            {
                return stepNumber;
            }
            set
            {
                stepNumber = value;
                dirty = true;
            }
        }

        /// <summary>
        /// The property grid edits this value through StepStateConverter, while the setter itself
        /// accepts any string.
        /// </summary>
        [TypeConverter(typeof(StepStateConverter))]
        [Description("The state to compare.")]
        public string TargetState
        {
            get
            {
                return targetState;
            }
            set
            {
                targetState = value;
                dirty = true;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			info.AddValue("StepNumber", StepNumber);
            info.AddValue("TargetState", TargetState);
            info.AddValue("Comment", Comment);
            dirty = false;
        }

        public override string ToString()
        {
            // The step number here is formatted with the current culture, whereas the serial
            // command uses the invariant culture.
            return "Step State Compare, Step Number: " + StepNumber.ToString() +
                                      ", Target State: " + TargetState +
                                      "\r\n     Comment: " + Comment;
        }

        public override string GetSerialCommand()
        {
            // Step 4 with target state active gives STEP,4,ACTIVE, because the state is
            // upper-cased with the invariant culture before sending.
            return 
                "STEP," +
                StepNumber.ToString(CultureInfo.InvariantCulture) + "," +
                TargetState.ToUpper(CultureInfo.InvariantCulture);
        }

        public override string Name
        {
            get
            {
                return "Step State Compare";
            }
        }
    }
}
