/*
 * Defines an action that writes to one numbered register. It holds the register number, limited to
 * 1–256, and the inherited comment, serializes both, and emits REG_WRITE followed by the number.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace ProAction
{
    [Serializable]
    public class WriteToRegisterActionEntity : EntityBase, System.Runtime.Serialization.ISerializable
    {
        private int registerNumber;

        public WriteToRegisterActionEntity()
        {
            // Routes the default through the property so it is validated, then clears the dirty
            // flag the setter set.
            RegisterNumber = 1;
            dirty = false;
        }

        /// <summary>
        /// An out-of-range register number throws ApplicationException from the setter here.
        /// </summary>
        public WriteToRegisterActionEntity(int registerNumber, string comment)
            : base(comment)
        {
            RegisterNumber = registerNumber;
            dirty = false;
        }

        [Description("The register number to write to. The value is taken from the Integer User Value.")]
        public int RegisterNumber
        {
            get
            {
                return (registerNumber);
            }
            set
            {
                // The limits are inclusive: 1 and 256 pass, while 0 and 257 throw.
                if (value < 1 || value > 256)
                {
                    throw new System.ApplicationException("Invalid Register Number. Must be 1 - 256");
                }

                registerNumber = value;
                dirty = true;
            }
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");
            
            // Writes the keys that the protected constructor below reads back by name.
            info.AddValue("RegisterNumber", RegisterNumber);
            info.AddValue("Comment", Comment);
            dirty = false;
        }

        protected WriteToRegisterActionEntity(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            // Goes through the setter, so a stored number outside 1–256 makes deserialization
            // throw ApplicationException.
            RegisterNumber = (int)info.GetValue("RegisterNumber", typeof(int));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        public override string ToString()
        {
            return ("Write To Register, Register Number: " + RegisterNumber.ToString(CultureInfo.InvariantCulture) + "\r\n     Comment: " + Comment);
        }

        public override string GetSerialCommand()
        {
            // Uses invariant formatting; register 20 produces REG_WRITE,20.
            return ("REG_WRITE," + RegisterNumber.ToString(CultureInfo.InvariantCulture));
        }

        public override string Name
        {
            get
            {
                return "Write To Register";
            }
        }
    }
}
