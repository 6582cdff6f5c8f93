/*
 * Holds a plain record for one column of a database table: its position, name, type name and
 * length. Custom serialization stores the four public fields under keys that match their names,
 * and DatabaseSchema reads the fields to build its serial command.
 */
using System;

namespace ProAction
{
    [Serializable]
    public class DatabaseField : System.Runtime.Serialization.ISerializable
    {
        public int Index;
        public string Name;
        /// <summary>
        /// DatabaseSchema compares this with exact lower-case names such as integer or string. Any
        /// other spelling gets no type code in the command.
        /// </summary>
        public string DataType;
        /// <summary>
        /// The schema command uses this only for string fields; every other type sends a fixed
        /// size.
        /// </summary>
        public int Length;

        public DatabaseField()
        {

        }

        public DatabaseField(int index, string name, string dataType, int length)
        {
            Index = index;
            Name = name;
            DataType = dataType;
            Length = length;
        }

        // This constructor is needed for deserialization.
        protected DatabaseField(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            // Each key must match the one written by GetObjectData, or GetValue throws a
            // SerializationException.
            Index = (int)info.GetValue("Index", typeof(int));
            Name = (string)info.GetValue("Name", typeof(string));
            DataType = (string)info.GetValue("DataType", typeof(string));
            Length = (int)info.GetValue("Length", typeof(int));
        }

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            // The key names written here are the contract with the deserialization constructor
            // above.
            info.AddValue("Index", Index);
            info.AddValue("Name", Name);
            info.AddValue("DataType", DataType);
            info.AddValue("Length", Length);
        }

    }
}
