/*
 * A comment-only condition that is serialized through ISerializable under the single key
 * "Comment". The serialization constructor reads that same key back, so the two methods must keep
 * the name in step for saved data to load. ToString adds the comment on an indented line, while
 * GetSerialCommand leaves it out.
 */
using System;

namespace ProAction
{
    /// <summary>
    /// A condition that is met while a database record is selected. It has no settings apart
    /// from the comment, and its command is "DB_RECORD".
    /// </summary>
    [Serializable]
    public class DBRecordConditionEntity : EntityBase, System.Runtime.Serialization.ISerializable
    {
        public DBRecordConditionEntity() : base()
        {
        }

        public DBRecordConditionEntity(string comment)
            : base(comment)
        {
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            info.AddValue("Comment", Comment);
            dirty = false;
        }

        protected DBRecordConditionEntity(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            Comment = (string)info.GetValue("Comment", typeof(string));
            // dirty is cleared last, after Comment has been assigned, so a freshly loaded entity
            // counts as unchanged.
            dirty = false;
        }

        public override string ToString()
        {
            return ("DB Record\r\n     Comment: " + Comment);
        }

        public override string GetSerialCommand()
        {
            return ("DB_RECORD");
        }

        public override string Name
        {
            get
            {
                return "DB Record";
            }
        }
    }

}
