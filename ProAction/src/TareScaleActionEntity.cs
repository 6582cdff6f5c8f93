/*
 * Models an action that tares one scale, named by a string such as SCALE1, and sends it as a TARE
 * command. The scale name and the comment are saved together. The setter marks the entity dirty,
 * and the constructors and GetObjectData clear the flag.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace ProAction
{
    /// <summary>
    /// Represents a TARE - SCALE action.
    /// Serializable and Provides a serialization constructor. Augments the Dirty flag in the base class.
    /// </summary>
    [Serializable]
    public class TareScaleActionEntity : EntityBase, ISerializable
    {

        private string scaleNumber;


        public TareScaleActionEntity()
        {
            // The default goes through the setter, which sets dirty, so the flag is cleared on the
            // next line.
            ScaleNumber = "SCALE1";
            dirty = false;
        }

        public TareScaleActionEntity(string scaleNumber, string comment)
            : base(comment)
        {
            ScaleNumber = scaleNumber;
            dirty = false;
        }

        protected TareScaleActionEntity(SerializationInfo info, StreamingContext context)
        {
            if(info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // Neither setter depends on the other, so the order of these reads does not matter.
            ScaleNumber = (string)info.GetValue("ScaleNumber", typeof(string));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        /// <summary>
        /// The setter stores any string without checking it against the values the editor offers.
        /// </summary>
        [TypeConverter(typeof(ScaleNumberConverter))]
        [Description("The scale number to tare.")]
        public string ScaleNumber
        {
            get
            {
                return scaleNumber;
            }
            set
            {
                scaleNumber = value;
                dirty = true;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			info.AddValue("ScaleNumber", ScaleNumber);
            info.AddValue("Comment", Comment);
            dirty = false;
        }

        public override string ToString()
        {
            return "Tare Scale, Scale Number: " + ScaleNumber + "\r\n     Comment: " + Comment;
        }

        public override string GetSerialCommand()
        {
            // The name is upper-cased with the invariant culture, so scale1 and SCALE1 both send
            // TARE,SCALE1.
            return "TARE," + ScaleNumber.ToUpper(CultureInfo.InvariantCulture);
        }

        public override string Name
        {
            get
            {
                return "Tare Scale";
            }
        }
    }
}
