/*
 * Defines an action that reads one numbered register. It holds a register number limited to 1–256
 * and the inherited comment, serializes both, and emits REG_READ followed by the number.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace ProAction
{
    [Serializable]
    public class ReadFromRegisterActionEntity : EntityBase, System.Runtime.Serialization.ISerializable
    {
        private int registerNumber;

        public ReadFromRegisterActionEntity()
        {
            // Uses the property so the default passes the range check. The dirty flag set by the
            // setter is then cleared.
            RegisterNumber = 1;
            dirty = false;
        }

        /// <summary>
        /// Because the setter validates, a number outside 1–256 throws ApplicationException here.
        /// </summary>
        public ReadFromRegisterActionEntity(int registerNumber, string comment)
            : base(comment)
        {
            RegisterNumber = registerNumber;
            dirty = false;
        }

        [Description("The register number to read from. The value is put into the Integer User Value.")]
        public int RegisterNumber
        {
            get
            {
                return (registerNumber);
            }
            set
            {
                // The check is inclusive: 1 through 256 are valid, and anything else throws.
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

            // Writes the keys RegisterNumber and Comment, which the protected constructor reads
            // back by the same names.
            info.AddValue("RegisterNumber", RegisterNumber);
            info.AddValue("Comment", Comment);
            dirty = false;
        }

        protected ReadFromRegisterActionEntity(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            // Passes through the setter, so a stored value outside 1–256 makes deserialization
            // throw ApplicationException.
            RegisterNumber = (int)info.GetValue("RegisterNumber", typeof(int));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        public override string ToString()
        {
            return ("Read From Register, Register Number: " + RegisterNumber.ToString(CultureInfo.InvariantCulture) + "\r\n     Comment: " + Comment);
        }

        public override string GetSerialCommand()
        {
            // Uses invariant formatting; register 3 yields REG_READ,3.
            return ("REG_READ," + RegisterNumber.ToString(CultureInfo.InvariantCulture));
        }

        public override string Name
        {
            get
            {
                return "Read From Register";
            }
        }
    }
}
