/*
 * Defines an action that stops one numbered timer. It stores the timer number and the inherited
 * comment, serializes both, and emits TSTOP followed by the number.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;

namespace ProAction
{
    [Serializable]
    public class StopTimerActionEntity : EntityBase, System.Runtime.Serialization.ISerializable
    {
        private int timerNumber;

        public StopTimerActionEntity()
        {
            // Assigns through the property so the default is validated, then clears the dirty flag
            // the setter raised.
            TimerNumber = 1;
            dirty = false;
        }

        /// <summary>
        /// The setter checks the number, so an out-of-range timerNumber throws ApplicationException
        /// during construction.
        /// </summary>
        public StopTimerActionEntity(int timerNumber, string comment)
            : base(comment)
        {
            TimerNumber = timerNumber;
            dirty = false;
        }

        [Description("The timer number to stop.")]
        public int TimerNumber
        {
            get
            {
                return (timerNumber);
            }
            set
            {
                // The code accepts 1 through 256 inclusive and rejects everything else.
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

            // Uses the keys TimerNumber and Comment, which the deserialization constructor
            // expects.
            info.AddValue("TimerNumber", TimerNumber);
            info.AddValue("Comment", Comment);
            dirty = false;
        }

        protected StopTimerActionEntity(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            // Restoring through the setter means a stored number outside the accepted range throws
            // ApplicationException while loading.
            TimerNumber = (int)info.GetValue("TimerNumber", typeof(int));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        public override string ToString()
        {
            return ("Stop Timer, Timer Number: " + TimerNumber.ToString(CultureInfo.InvariantCulture) + "\r\n     Comment: " + Comment);
        }

        public override string GetSerialCommand()
        {
            // Uses invariant formatting; timer 4 gives TSTOP,4.
            return ("TSTOP," + TimerNumber.ToString(CultureInfo.InvariantCulture));
        }

        public override string Name
        {
            get
            {
                return "Stop Timer";
            }
        }
    }
}
