/*
 * Start-timer entity with a timer number and a duration in milliseconds, both written into its
 * command and into the binary stream under TimerNumber and Duration, next to Comment. Only the
 * timer number is range-checked, while Duration takes any int. Every constructor assigns through
 * the setters, which mark the entity dirty, and then clears the flag.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;

namespace ProAction
{
    /// <summary>
    /// An action that starts a timer for a duration in milliseconds. Its command is
    /// "TSTART,&lt;n&gt;,&lt;duration&gt;".
    /// </summary>
    [Serializable]
    public class StartTimerActionEntity : EntityBase, System.Runtime.Serialization.ISerializable
    {
        private int timerNumber;
        private int duration;

        public StartTimerActionEntity()
        {
            TimerNumber = 1;
            Duration = 1000;
            // The defaults are timer 1 and 1000 ms, and dirty is reset after the setters raised
            // it.
            dirty = false;
        }

        public StartTimerActionEntity(int timerNumber, int duration, string comment)
            : base(comment)
        {
            TimerNumber = timerNumber;
            Duration = duration;
            dirty = false;
        }

        [Description("The timer number to start.")]
        public int TimerNumber
        {
            get
            {
                return (timerNumber);
            }
            set
            {
                // Accepts 1 through 256 inclusive. Anything else throws ApplicationException and
                // keeps the old number.
                if (value < 1 || value > 256)
                {
                    throw new System.ApplicationException("Invalid Timer Number. Must be 1 - 32");
                }

                timerNumber = value;
                dirty = true;
            }
        }

        [Description("The time, in milliseconds, that the timer runs.")]
        public int Duration
        {
            get
            {
                return (duration);
            }
            set
            {
                // There is no check here: zero or a negative value is stored and sent as given, so
                // -5 on timer 1 gives TSTART,1,-5.
                duration = value;
                dirty = true;
            }
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            info.AddValue("TimerNumber", TimerNumber);
            info.AddValue("Duration", Duration);
            info.AddValue("Comment", Comment);
            // Saving clears dirty. The three keys must match the ones read by the protected
            // constructor.
            dirty = false;
        }

        protected StartTimerActionEntity(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            // SerializationInfo looks values up by key, so read order is free. A timer number
            // outside 1..256 still throws here.
            TimerNumber = (int)info.GetValue("TimerNumber", typeof(int));
            Duration = (int)info.GetValue("Duration", typeof(int));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        public override string ToString()
        {
            return ("Start Timer, Timer Number: " + TimerNumber.ToString(CultureInfo.InvariantCulture) + ", Duration: " + Duration.ToString(CultureInfo.InvariantCulture) + "\r\n     Comment: " + Comment);
        }

        public override string GetSerialCommand()
        {
            // For example, timer 3 for 2500 ms gives TSTART,3,2500.
            return ("TSTART," + TimerNumber.ToString(CultureInfo.InvariantCulture) + "," + Duration.ToString(CultureInfo.InvariantCulture));
        }

        public override string Name
        {
            get
            {
                return "Start Timer";
            }
        }
    }
}
