/*
 * Defines a condition with no settings that always evaluates false. It carries only the inherited
 * comment, saves and restores that comment through custom serialization, and always emits the
 * fixed serial command FALSE.
 */
using System;

namespace ProAction
{
    [Serializable]
    public class AlwaysFalseConditionEntity : EntityBase, System.Runtime.Serialization.ISerializable
    {
        public AlwaysFalseConditionEntity()
            : base()
        {
        }

        public AlwaysFalseConditionEntity(string comment)
            : base(comment)
        {
        }

        /// <summary>
        /// Writes only the comment, under the key Comment, and then clears the dirty flag now that
        /// the state has been written out.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            info.AddValue("Comment", Comment);
            dirty = false;
        }

        /// <summary>
        /// Reads back the single Comment entry that GetObjectData wrote. The key must match
        /// exactly, or GetValue throws.
        /// </summary>
        protected AlwaysFalseConditionEntity(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            Comment = (string)info.GetValue("Comment", typeof(string));
            // Clearing the flag here means a freshly loaded condition starts out unmodified.
            dirty = false;
        }

        public override string ToString()
        {
            return ("Always False\r\n     Comment: " + Comment);
        }

        public override string GetSerialCommand()
        {
            return ("FALSE");
        }

        public override string Name
        {
            get
            {
                return "Always False";
            }
        }
    }

}
