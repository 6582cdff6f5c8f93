/*
 * Models an action that pairs a condition number with a compare type such as WEIGHT or TOD. It is
 * sent as USER_SETCMP and saved with its comment. The setters mark the entity dirty, and the
 * constructors and GetObjectData clear the flag.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace ProAction
{
    /// <summary>
    /// Reads and sets a user variable as the compare value.
    /// </summary>
    [Serializable]
    public class UserSetCompareActionEntity : EntityBase, ISerializable
    {
        private int conditionNumber;
        private string compareType;


        public UserSetCompareActionEntity()
        {
            ConditionNumber = 1;
            // The compare type is assigned to the field directly, so no setter runs. The outcome
            // is the same because dirty is cleared on the next line.
            compareType = "WEIGHT";
            dirty = false;
        }

        public UserSetCompareActionEntity(int condition, string compareType, string comment)
            : base(comment)
        {
            ConditionNumber = condition;
            CompareType = compareType;
            dirty = false;
        }

        protected UserSetCompareActionEntity(SerializationInfo info, StreamingContext context)
        {
            if(info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // The condition number is stored under the key Condition, not ConditionNumber,
            // matching GetObjectData.
            ConditionNumber = (int)info.GetValue("Condition", typeof(int));
            CompareType = (string)info.GetValue("CompareType", typeof(string));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        /// <summary>
        /// No range check is made, so any integer is stored and sent.
        /// </summary>
        [Description("The condition number.")]
        public int ConditionNumber
        {
            get
            {
                return conditionNumber;
            }
            set
            {
                conditionNumber = value;
                dirty = true;
            }
        }

        /// <summary>
        /// DBCompareTypeConverter gives the grid an exclusive list of WEIGHT, BANDVAL, PREACT,
        /// REGISTER, TOD and DURATION, though the setter itself accepts any string.
        /// </summary>
        [TypeConverter(typeof(DBCompareTypeConverter))]
        [Description("The type of compare to perform.")]
        public string CompareType
        {
            get
            {
                return compareType;
            }
            set
            {
                compareType = value;
                dirty = true;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// The key Condition here must match the one read back in the protected constructor.
			info.AddValue("Condition", ConditionNumber);
            info.AddValue("CompareType", CompareType);
            info.AddValue("Comment", Comment);
            dirty = false;
        }

        public override string ToString()
        {
            return "User Set Compare, Condition: " + ConditionNumber.ToString(CultureInfo.InvariantCulture) + ", Compare Type: " + CompareType + "\r\n     Comment: " + Comment;
        }

        public override string GetSerialCommand()
        {
                // Condition 2 with type TOD gives USER_SETCMP,2,TOD. The type is sent as stored,
                // with no upper-casing.
                return "USER_SETCMP,"+ConditionNumber.ToString(CultureInfo.InvariantCulture)+","+CompareType;
        }

        public override string Name
        {
            get
            {
                return "User Set Compare";
            }
        }
    }
}
