/*
 * Defines a condition with no settings that always evaluates true. Its only state is the inherited
 * comment, which is saved and restored through custom serialization, and it always emits the fixed
 * serial command TRUE.
 */
using System;

namespace ProAction
{
    [Serializable]
    public class AlwaysTrueConditionEntity : EntityBase, System.Runtime.Serialization.ISerializable
    {
        public AlwaysTrueConditionEntity() : base()
        {
        }

        public AlwaysTrueConditionEntity(string comment)
            : base(comment)
        {
        }

        /// <summary>
        /// Stores the comment alone, under the key Comment, and then marks the object clean.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            info.AddValue("Comment", Comment);
            dirty = false;
        }

        /// <summary>
        /// Rebuilds the condition from the Comment entry written by GetObjectData. A missing key
        /// makes GetValue throw.
        /// </summary>
        protected AlwaysTrueConditionEntity(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            Comment = (string)info.GetValue("Comment", typeof(string));
            // Resetting the flag after the assignment leaves a loaded condition unmodified.
            dirty = false;
        }

        public override string ToString()
        {
            return ("Always True\r\n     Comment: " + Comment);
        }

        public override string GetSerialCommand()
        {
            return ("TRUE");
        }

        public override string Name
        {
            get
            {
                return "Always True";
            }
        }
    }

}
