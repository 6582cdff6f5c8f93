using System;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace ProAction
{
    /// <summary>
    /// Abstract base class for conditions and actions.
    /// Defines the comment field.
    /// Serializable and Provides a serialization constructor. Derived classes must also be Serializable.
    /// </summary>
    [Serializable]
    public abstract class EntityBase
    {
        /// <summary>
        /// Limited to 70 characters by the Comment setter, so every entity's comment stays within
        /// that length.
        /// </summary>
        private string comment;

        // Not serialized.
        [NonSerialized]
        public bool dirty = false;    // indicates the entity has changed.

        /// <summary>
        /// Assigns through the property so the empty default passes the same length check as user
        /// input.
        /// </summary>
        protected EntityBase()
        {
            Comment = "";
        }

        protected EntityBase(string comment)
        {
            Comment = comment;
        }

		// Restores the comment from the serialization stream.
		protected EntityBase(SerializationInfo info, StreamingContext context)
        {
            // The serialization constructor reads "Comment". GetObjectData must write that same
            // key, or reopening a file throws.
            if(info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // Restore the object state with the data from the serialization stream.
            Comment = (string) info.GetValue("Comment", typeof(string));
        }


        [Description("An optional comment describing the condition or action purpose.")]
        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                // Comments cannot be longer than 70 characters.
                // We limit the entry so the user sees how long a comment can be.
                if(value.Length > 70)
                {
                    throw new ApplicationException("Comments may not be longer than 70 characters.");
                }
                comment = value;
                dirty = true;
            }
        }

        // Needed for ISerializable, cannot inherit attribute for Interface implementation.
        // Needed by derived classes to Serialize their members.
        // Also Needed for To Save/Reopen the file
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Use the AddValue method to specify serialized values.
            info.AddValue("Comment", Comment);
            // Saving writes through this method, so a successful write counts as the entity being
            // clean again.
            dirty = false;
        }

        // Override this method so it prints out the comment
        public override string ToString()
        {
            return Comment;
        }

        /// <summary>
        /// Entities without a controller command return an empty string. StepEntity adds its own
        /// overload that takes a step number.
        /// </summary>
        public virtual string GetSerialCommand()
        {
            return "";
        }

        public virtual string Name
        {
            get
            {
                return "Entity Base";
            }
        }
    }
}
