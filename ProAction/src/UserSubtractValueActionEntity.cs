/*
 * Models an action that subtracts a value, either given directly or read from a database field,
 * and sends it as a SUBTRACT_VALUE command. The source decides whether Value or Field goes into
 * the command, while all four settings and the comment are saved either way. The setters mark the
 * entity dirty, and the constructors and GetObjectData clear the flag.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace ProAction
{
    /// <summary>
    /// Represents a User Subtract Value action.
    /// Serializable and Provides a serialization constructor. Augments the Dirty flag in the base class.
    /// </summary>
    [Serializable]
    public class UserSubtractValueActionEntity : EntityBase, ISerializable
    {
        private string dataType;
        private string source;
        private float value;
        private int field;


        /// <summary>
        /// Defaults are set on the fields directly, bypassing the setters, and value keeps the
        /// float default of 0.
        /// </summary>
        public UserSubtractValueActionEntity()
        {
            dataType = "INTEGER";
            source = "IMMEDIATE";
            field = 1;
            dirty = false;
        }

        /// <summary>
        /// Arguments go through the setters, which would leave the entity dirty; the last line
        /// undoes that.
        /// </summary>
        public UserSubtractValueActionEntity(string dataType, string source, float value, int field, string comment)
            :base(comment)
        {
            DataType = dataType;
            Source = source;
            Value = value;
            Field = field;
            dirty = false;
        }

        protected UserSubtractValueActionEntity(SerializationInfo info, StreamingContext context)
        {
            if(info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // These keys must pair with those in GetObjectData, with Value read as a float and
            // Field as an int.
            DataType = (string)info.GetValue("DataType", typeof(string));
            Source = (string)info.GetValue("Source", typeof(string));
            Value = (float)info.GetValue("Value", typeof(float));
            Field = (int)info.GetValue("Field", typeof(int));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        [System.ComponentModel.TypeConverter(typeof(MathValueTypeConverter))]
        [System.ComponentModel.Description("The type of data to subtract.")]
        public string DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
                dirty = true;
            }
        }

        [System.ComponentModel.TypeConverter(typeof(MathSourceTypeConverter))]
        [System.ComponentModel.Description("The source of data to subtract.")]
        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
                dirty = true;
            }
        }

        /// <summary>
        /// Kept and saved even when the source is not IMMEDIATE, in which case it is left out of
        /// the command.
        /// </summary>
        [System.ComponentModel.Description("For the IMMEDIATE source, this is the data to subtract.")]
        public float Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
                dirty = true;
            }
        }

        /// <summary>
        /// Unlike the Field of the database actions, this one has no 1 to 20 check, so any integer
        /// is stored.
        /// </summary>
        [System.ComponentModel.Description("For the DATABASE source, this is the column index for the field containing the value to subtract.")]
        public int Field
        {
            get
            {
                return field;
            }
            set
            {
                field = value;
                dirty = true;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if(info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            info.AddValue("DataType", DataType);
            info.AddValue("Source", Source);
            info.AddValue("Value", Value);
            info.AddValue("Field", Field);
            info.AddValue("Comment", Comment);
            dirty = false;
        }

        /// <summary>
        /// Shows both Value and Field whatever the source, although only one of them is sent.
        /// </summary>
        public override string ToString()
        {
            return "User Subtract Value, Data Type: " + DataType + ", Source: " + Source + ", Value: " + Value.ToString(CultureInfo.InvariantCulture) + ", Field: " + Field.ToString(CultureInfo.InvariantCulture) + "\r\n     Comment: " + Comment;
        }

        public override string GetSerialCommand()
        {
            // Compared case-sensitively with IMMEDIATE, so any other source, including immediate
            // in lower case, sends Field instead. For INTEGER, IMMEDIATE and 2.5 the command is
            // SUBTRACT_VALUE,INTEGER,IMMEDIATE,2.5; for source DATABASE with field 3 it is
            // SUBTRACT_VALUE,INTEGER,DATABASE,3.
            if (Source == "IMMEDIATE")
            {
                // The invariant culture keeps a dot as the decimal separator whatever the
                // machine's locale.
                return "SUBTRACT_VALUE," + DataType + "," + Source + "," + Value.ToString(CultureInfo.InvariantCulture);
            }
            else            // Fields
            {
                return "SUBTRACT_VALUE," + DataType + "," + Source + "," + Field.ToString(CultureInfo.InvariantCulture);
            }
        }
 
      public override string Name
        {
            get
            {
                return "User Subtract Value";
            }
        }
    }
}
