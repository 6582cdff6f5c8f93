/*
 * Set-timer entity holding one timer number, which follows SETTIMER and a comma in its command.
 * Every constructor, the deserializing one included, assigns through the range-checked TimerNumber
 * setter. As a result, a bad value throws wherever it comes from, and each constructor then clears
 * the dirty flag that the setter raised.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;

namespace ProAction
{
    /// <summary>
    /// An action that sets a timer's duration from the user integer value. Its command is "SETTIMER,&lt;n&gt;".
    /// </summary>
    [Serializable]
    public class SetTimerActionEntity : EntityBase, System.Runtime.Serialization.ISerializable
    {
        private int timerNumber;

        public SetTimerActionEntity()
        {
            TimerNumber = 1;
            // The setter has just marked the entity dirty, so the flag is reset: a new entity with
            // the default timer 1 counts as unchanged.
            dirty = false;
        }

        public SetTimerActionEntity(int timerNumber, string comment)
            : base(comment)
        {
            TimerNumber = timerNumber;
            dirty = false;
        }

        [Description("The timer number to set.")]
        public int TimerNumber
        {
            get
            {
                return (timerNumber);
            }
            set
            {
                // Accepts 1 through 256 inclusive. A value such as 0 or 257 throws
                // ApplicationException and keeps the old value.
                if (value < 1 || value > 256)
                {
                    throw new System.ApplicationException("Invalid Timer Number. Must be 1 - 32");
                }

                timerNumber = value;
                dirty = true;
            }
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            info.AddValue("TimerNumber", TimerNumber);
            info.AddValue("Comment", Comment);
            // The keys TimerNumber and Comment must match the ones read by the protected
            // constructor below.
            dirty = false;
        }

        protected SetTimerActionEntity(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            // This goes through the checked setter, so a stored number outside 1..256 makes
            // deserialization throw.
            TimerNumber = (int)info.GetValue("TimerNumber", typeof(int));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        public override string ToString()
        {
            return ("Set Timer, Timer Number: " + TimerNumber.ToString(CultureInfo.InvariantCulture) + "\r\n     Comment: " + Comment);
        }

        public override string GetSerialCommand()
        {
            // Invariant culture fixes the digit format; for example, timer 12 gives SETTIMER,12.
            return ("SETTIMER," + TimerNumber.ToString(CultureInfo.InvariantCulture));
        }

        public override string Name
        {
            get
            {
                return "Set Timer";
            }
        }
    }
}
