/*
 * Describes a "DB Copy" action that carries only its comment and sends the fixed command DB_COPY.
 * Serialization saves and restores just the comment. Each constructor and GetObjectData clear the
 * dirty flag, so a new, loaded or just-saved entity counts as unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace ProAction
{
    /// <summary>
    /// Copies the user set data to the system set data.
    /// </summary>
    [Serializable]
    public class DBCopyActionEntity : EntityBase, ISerializable
    {

        public DBCopyActionEntity()
        {
            dirty = false;
        }

        public DBCopyActionEntity(string comment)
            : base(comment)
        {
            dirty = false;
        }

        /// <summary>
        /// The comment is restored through its property, so a stored comment over 70 characters
        /// makes loading throw instead of completing.
        /// </summary>
        protected DBCopyActionEntity(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            info.AddValue("Comment", Comment);
            dirty = false;
        }

        public override string ToString()
        {
            return "DB Copy" + "\r\n     Comment: " + Comment;
        }

        /// <summary>
        /// Carries no parameters, so the command is the same for every instance.
        /// </summary>
        public override string GetSerialCommand()
        {
            return "DB_COPY";
        }

        public override string Name
        {
            get
            {
                return "DB Copy";
            }
        }

    }
}
