/*
 * Defines a condition that compares the current time with a stored time of day for a given number
 * of seconds. The time is held as a DateTime but exposed and serialized as a 12-hour string with
 * AM or PM. Setting that string normalises a short A or P suffix and then parses it with the
 * current UI culture. The serial command uses the same 12-hour form with a one-letter suffix,
 * followed by the duration written as hours, minutes and seconds.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace ProAction
{
    [Serializable]
    public class TimeOfDayCompareConditionEntity : EntityBase, System.Runtime.Serialization.ISerializable
    {
        private DateTime targetTime;
        private int duration;

        public TimeOfDayCompareConditionEntity()
        {
            // Goes through the string setter, so the default is parsed with the current UI
            // culture; a 24-hour time needs no AM/PM designator, which some cultures lack.
            TargetTime = "12:00:00";
            Duration = 5;
            dirty = false;
        }

        public TimeOfDayCompareConditionEntity(DateTime targetTime, int duration, string comment)
            : base(comment)
        {
            // A 24-hour time with no designator, whatever the culture's own designators hold.
            TargetTime = targetTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
            // Duration has no range check, so any integer, including zero or a negative value, is
            // stored.
            Duration = duration;
            dirty = false;
        }

        [Description("The time of day to compare the current time to.")]
        public string TargetTime
        {
            get
            {
                // Converts from 24-hour to 12-hour form: 14:05 shows as 02:05 PM, 00:30 as 12:30
                // AM, and 12:15 stays 12:15 PM. Seconds are dropped.
                int hour = targetTime.Hour;

                if (hour > 12)
                    hour -= 12;
                else if (hour == 0)
                    hour = 12;

                return (string.Format("{0:00}:{1:00} {2}", hour, targetTime.Minute, (targetTime.Hour < 12 ? "AM" : "PM")));
            }
            set
            {
                try
                {
                    // A null value throws here and is reported as the ApplicationException below.
                    string s = value.ToUpper(CultureInfo.InvariantCulture);
                    
                    // Expands a lone suffix, so 2:05P becomes 2:05PM. Replace changes every A or P
                    // in the string, not only the suffix.
                    if(s.Contains("A") && !s.Contains("AM"))
                        s = s.Replace("A", "AM");
                    else if(s.Contains("P") && !s.Contains("PM"))
                        s = s.Replace("P", "PM");

                    // Only the hour and minute are used later. Any date part of the parsed
                    // DateTime plays no role.
                    targetTime = Convert.ToDateTime(s, CultureInfo.CurrentUICulture);

                    dirty = true;
                }
                catch (Exception)
                {
                    // Every parse failure, including null input, is reported as this one
                    // exception, and the original error is not kept.
                    throw new System.ApplicationException("Invalid time string.");
                }
            }
        }

        [Description("The duration, in seconds, to consider the time of day to be true.")]
        public int Duration
        {
            get
            {
                return (duration);
            }
            set
            {
                duration = value;
                dirty = true;
            }
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            // Stores the 12-hour display string instead of the DateTime, so seconds are lost and
            // loading depends on the setter parsing that string again.
            info.AddValue("TargetTime", TargetTime);
            info.AddValue("Duration", Duration);
            info.AddValue("Comment", Comment);
            dirty = false;
        }

        protected TimeOfDayCompareConditionEntity(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            // Parses the stored string with the current UI culture through the setter. A string
            // that cannot be parsed throws ApplicationException.
            TargetTime = (string)info.GetValue("TargetTime", typeof(string));
            Duration = (int)info.GetValue("Duration", typeof(int));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        public override string ToString()
        {
            return ("Time of Day Compare, Target Time: " + TargetTime
                    + ", Duration: " + Duration.ToString(CultureInfo.InvariantCulture) + "\r\n     Comment: " + Comment);
        }

        public override string GetSerialCommand()
        {
            // Uses the same 12-hour conversion as the TargetTime getter, but with a one-letter
            // suffix and no space; 14:05 becomes 02:05P.
            int hour = targetTime.Hour;

            if (hour > 12)
                hour -= 12;
            else if (hour == 0)
                hour = 12;

            string tod = string.Format("{0:00}:{1:00}{2}", hour, targetTime.Minute, (targetTime.Hour < 12 ? "A" : "P"));

            int hrs, mins, secs;
            // Splits the duration in seconds into the hours, minutes and seconds printed below as
            // two-digit parts.
            Utilities.SecondsToHMS(Duration, out hrs, out mins, out secs);

            string duration = string.Format("{0:00}:{1:00}:{2:00}", hrs, mins, secs);

            // The command takes the form TOD,hh:mmA or P,hh:mm:ss.
            return ("TOD," + tod + "," + duration);
        }

        public override string Name
        {
            get
            {
                return "Time of Day Compare";
            }
        }
    }
}
