/*
 * Models a database write action that names one field from 1 to 20. It is sent as a DB_WRITE
 * command and saved with its comment. The setter marks the entity dirty, and the constructors and
 * GetObjectData reset the flag once values are in place.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace ProAction
{
    /// <summary>
    /// Writes user set data record to DB.
    /// </summary>
    [Serializable]
    public class DBWriteActionEntity : EntityBase, ISerializable
    {
        private int field;


        public DBWriteActionEntity()
        {
            // Goes through the setter, so the default also passes the range check. Dirty is reset
            // on the next line.
            Field = 1;
            dirty = false;
        }

        public DBWriteActionEntity(int field, string comment)
            : base(comment)
        {
            Field = field;
            dirty = false;
        }

        protected DBWriteActionEntity(SerializationInfo info, StreamingContext context)
        {
            if(info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // A saved field outside 1 to 20 throws ApplicationException here and stops the load.
            Field = (int)info.GetValue("Field", typeof(int));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        [Description("The field number to write to. (1 - 20)")]
        public int Field
        {
            get
            {
                return field;
            }
            set
            {
                // Both bounds are inclusive, so 1 and 20 are accepted, while 0 or 21 are refused
                // before the field changes.
                if ((value < 1) || (value > 20))
                {
                    throw new ApplicationException("The Field Number must be 1 - 20.");
                }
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

			info.AddValue("Field", Field);
            info.AddValue("Comment", Comment);
            dirty = false;
        }

        public override string ToString()
        {
            return "DB Write, Field: " + Field.ToString(CultureInfo.InvariantCulture) + "\r\n     Comment: " + Comment;
        }

        public override string GetSerialCommand()
        {
            // Field 7 produces DB_WRITE,7, formatted with the invariant culture.
            return "DB_WRITE," + Field.ToString(CultureInfo.InvariantCulture);
        }

        public override string Name
        {
            get
            {
                return "DB Write";
            }
        }
    }
}
