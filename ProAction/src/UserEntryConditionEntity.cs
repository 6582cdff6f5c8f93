/*
 * Condition entity that stores nothing but the inherited comment, written and read under the key
 * Comment. Saving and deserializing both leave it marked clean, while its two public constructors
 * leave dirty as the base constructors set it.
 */
using System;

namespace ProAction
{
    /// <summary>
    /// A condition that is met while a user entry value is available. It has no settings apart
    /// from the comment, and its command is "USER_ENTRY".
    /// </summary>
    [Serializable]
    public class UserEntryConditionEntity : EntityBase, System.Runtime.Serialization.ISerializable
    {
        public UserEntryConditionEntity() : base()
        {
        }

        public UserEntryConditionEntity(string comment)
            : base(comment)
        {
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            info.AddValue("Comment", Comment);
            // Saving counts as storing the current state, so dirty is cleared.
            dirty = false;
        }

        protected UserEntryConditionEntity(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            Comment = (string)info.GetValue("Comment", typeof(string));
            // Cleared so that a condition just read from a stream counts as unchanged.
            dirty = false;
        }

        public override string ToString()
        {
            // This uses the same two-line layout as the other entities, with the comment on a CR
            // LF line indented five spaces.
            return ("User Entry\r\n     Comment: " + Comment);
        }

        public override string GetSerialCommand()
        {
            return ("USER_ENTRY");
        }

        public override string Name
        {
            get
            {
                return "User Entry";
            }
        }
    }

}
