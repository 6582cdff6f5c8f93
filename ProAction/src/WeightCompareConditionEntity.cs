/*
 * Defines a condition that compares a scale's weight against a set value. It stores the source,
 * the weight mode, the comparison type, a band width, and a preact mode and value, all editable in
 * a property grid through their converters. None of the setters validate anything; each one only
 * marks the object dirty. The serial command includes the band value for INBAND and OUTBAND trips,
 * and the preact mode and value for every other trip.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace ProAction
{
    [Serializable]
    public class WeightCompareConditionEntity : EntityBase, System.Runtime.Serialization.ISerializable
    {
        private string source;
        private float weightValue;
        private string mode;
        private string trip;
        private float bandValue;
        private string preactMode;
        private float preactValue;

        public WeightCompareConditionEntity()
        {
            // The defaults go through the setters, which set the dirty flag, so it is cleared at
            // the end.
            Source = "SCALE1";
            WeightValue = 0.0f;
            Mode = "GROSS";
            Trip = "HIGHER";
            BandValue = 0.0f;
            PreactMode = "OFF";
            PreactValue = 0.0f;
            dirty = false;
        }

        /// <summary>
        /// Values are stored as given, with no checks. A null string is only noticed later, when
        /// GetSerialCommand calls ToUpper on it.
        /// </summary>
        public WeightCompareConditionEntity(string source, float weightValue, string mode, string trip, float bandValue, string preactMode, float preactValue, string comment)
            : base(comment)
        {
            Source = source;
            WeightValue = weightValue;
            Mode = mode;
            Trip = trip;
            BandValue = bandValue;
            PreactMode = preactMode;
            PreactValue = preactValue;
            dirty = false;
        }

        /// <summary>
        /// ScaleNumberConverter limits the drop-down to SCALE1.
        /// </summary>
        [TypeConverter(typeof(ScaleNumberConverter))]
        [Description("The source to get the weight from.")]
        public string Source
        {
            get
            {
                return (source);
            }
            set
            {
                source = value;
                dirty = true;
            }
        }

        [Description("The value to compare against the source weight.")]
        public float WeightValue
        {
            get
            {
                return (weightValue);
            }
            set
            {
                weightValue = value;
                dirty = true;
            }
        }

        /// <summary>
        /// The choices come from ModeConverter. The value is uppercased when the serial command is
        /// built.
        /// </summary>
        [TypeConverter(typeof(ModeConverter))]
        [Description("The mode used when getting the source weight.")]
        public string Mode
        {
            get
            {
                return (mode);
            }
            set
            {
                mode = value;
                dirty = true;
            }
        }

        /// <summary>
        /// Its value decides which branch GetSerialCommand takes. Only the exact strings INBAND and
        /// OUTBAND select the band form.
        /// </summary>
        [TypeConverter(typeof(TripConverter))]
        [Description("A comparison of the weight to the weight value.")]
        public string Trip
        {
            get
            {
                return (trip);
            }
            set
            {
                trip = value;
                dirty = true;
            }
        }

        /// <summary>
        /// Sent only when Trip is exactly INBAND or OUTBAND. It is ignored for other trips.
        /// </summary>
        [Description("If the Trip parameter is Inband or Outband, this value is used to set the band value.")]
        public float BandValue
        {
            get
            {
                return (bandValue);
            }
            set
            {
                bandValue = value;
                dirty = true;
            }
        }

        /// <summary>
        /// Sent together with PreactValue only when Trip is neither INBAND nor OUTBAND.
        /// </summary>
        [TypeConverter(typeof(PreactModeConverter))]
        [Description("If the Trip parameter is set to Less Than or Greater Than, this action allows a digital output action associated with a step to shut off before the condition is actually satisfied to allow for material in suspension.")]
        public string PreactMode
        {
            get
            {
                return (preactMode);
            }
            set
            {
                preactMode = value;
                dirty = true;
            }
        }

        /// <summary>
        /// Used only in the non-band form of the serial command.
        /// </summary>
        [Description("The preact value used for weight comparison conditions with preact set to on.")]
        public float PreactValue
        {
            get
            {
                return (preactValue);
            }
            set
            {
                preactValue = value;
                dirty = true;
            }
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            // Each property is written under its own name. The deserialization constructor must
            // read the same keys with the same types, float or string.
            info.AddValue("Source", Source);
            info.AddValue("WeightValue", WeightValue);
            info.AddValue("Mode", Mode);
            info.AddValue("Trip", Trip);
            info.AddValue("BandValue", BandValue);
            info.AddValue("PreactMode", PreactMode);
            info.AddValue("PreactValue", PreactValue);
            info.AddValue("Comment", Comment);
            dirty = false;
        }

        protected WeightCompareConditionEntity(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            // The setters do no validation, so stored values are restored as they are, and the
            // dirty flag they set is cleared at the end.
            Source = (string)info.GetValue("Source", typeof(string));
            WeightValue = (float)info.GetValue("WeightValue", typeof(float));
            Mode = (string)info.GetValue("Mode", typeof(string));
            Trip = (string)info.GetValue("Trip", typeof(string));
            BandValue = (float)info.GetValue("BandValue", typeof(float));
            PreactMode = (string)info.GetValue("PreactMode", typeof(string));
            PreactValue = (float)info.GetValue("PreactValue", typeof(float));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        public override string ToString()
        {
            // The comment is appended on the same line here, unlike the other entities' two-line
            // display.
            return ("Weight Compare, Source: " + Source + ", Value: " + WeightValue.ToString(CultureInfo.InvariantCulture) + ", Mode: "
                    + Mode + ", Trip: " + Trip + ", Band Value: " + BandValue.ToString(CultureInfo.InvariantCulture) + ", Preact Mode: "
                    + PreactMode + ", Preact Value: " + PreactValue.ToString(CultureInfo.InvariantCulture) + ", Comment: " + Comment);
        }
        
        public override string GetSerialCommand()
        {
            // The comparison is case-sensitive, so a lower-case inband goes to the preact branch,
            // even though the output then uppercases it.
            if (Trip == "INBAND" || Trip == "OUTBAND")
            {
                // Band form: Source SCALE1, Mode GROSS, WeightValue 100, Trip INBAND and BandValue
                // 2.5 give WEIGHT,SCALE1,GROSS,100,INBAND,2.5.
                return ("WEIGHT," + Source.ToUpper(CultureInfo.InvariantCulture) + "," + Mode.ToUpper(CultureInfo.InvariantCulture) + "," + WeightValue.ToString(CultureInfo.InvariantCulture) + "," + Trip.ToUpper(CultureInfo.InvariantCulture) + "," + BandValue.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Preact form: the defaults give WEIGHT,SCALE1,GROSS,0,HIGHER,OFF,0. Invariant
                // formatting keeps the decimal point as a dot.
                return ("WEIGHT," + Source.ToUpper(CultureInfo.InvariantCulture) + "," + Mode.ToUpper(CultureInfo.InvariantCulture) + "," + WeightValue.ToString(CultureInfo.InvariantCulture) + "," + Trip.ToUpper(CultureInfo.InvariantCulture) + "," + PreactMode.ToUpper(CultureInfo.InvariantCulture) + "," + PreactValue.ToString(CultureInfo.InvariantCulture));
            }
        }
       
        public override string Name
        {
            get
            {
                return "Weight Compare";
            }
        }
    }

}
