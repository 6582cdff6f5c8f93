/*
 * Models an action that shows a numbered prompt. It is sent as PROMPT followed by the number and
 * saved together with its comment. Setting the number marks the entity dirty, and the constructors
 * and GetObjectData clear the flag once values are set or written out.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace ProAction
{
    /// <summary>
    /// Represents a Display Prompt action.
    /// Serializable and Provides a serialization constructor. Augments the Dirty flag in the base class.
    /// </summary>
    [Serializable]
    public class DisplayPromptActionEntity : EntityBase, ISerializable
    {
        private int promptNumber;


        public DisplayPromptActionEntity()
        {
            PromptNumber = 1;
            dirty = false;
        }

        /// <summary>
        /// Unlike the field numbers of the database actions, the prompt number has no range check,
        /// so zero or negative values are stored and sent as given.
        /// </summary>
        public DisplayPromptActionEntity(int promptNumber, string comment)
            : base(comment)
        {
            PromptNumber = promptNumber;
            dirty = false;
        }

        protected DisplayPromptActionEntity(SerializationInfo info, StreamingContext context)
        {
            if(info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // The key PromptNumber must match the one written in GetObjectData for saved files to
            // load.
            PromptNumber = (int)info.GetValue("PromptNumber", typeof(int));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        [Description("The prompt number used to prompt the user for input.")]
        public int PromptNumber
        {
            get
            {
                return promptNumber;
            }
            set
            {
                promptNumber = value;
                dirty = true;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			info.AddValue("PromptNumber", PromptNumber);
            info.AddValue("Comment", Comment);
            dirty = false;
        }

        public override string ToString()
        {
            return "Display Prompt, Prompt Number: " + PromptNumber.ToString(CultureInfo.InvariantCulture) + "\r\n     Comment: " + Comment;
        }

        public override string GetSerialCommand()
        {
            // Prompt number 3 gives PROMPT,3. The invariant culture keeps the digits free of
            // locale formatting.
            return "PROMPT," + PromptNumber.ToString(CultureInfo.InvariantCulture);
        }

        public override string Name
        {
            get
            {
                return "Display Prompt";
            }
        }
    }
}
