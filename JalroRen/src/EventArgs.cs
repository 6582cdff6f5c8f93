/*
 * Three event-argument types carry values from whoever raises an event to its handlers. Each one
 * fills its private fields once in the constructor and exposes them only through get-only
 * properties, so handlers can read the values but cannot change them.
 */
using System;

namespace JalroRen
{
    /// <summary>
    /// An immutable carrier for a multiply request; all values are fixed in the constructor.
    /// </summary>
    public class UserMultiplyEventArgs : System.EventArgs
    {
        private string dataType;
        private int field;
        private string source;
        private float value;

        public UserMultiplyEventArgs(string dataType, int field, string source, float value)
        {
            // The parameters have the same names as the fields, so the this. prefix is needed;
            // without it each line would assign a parameter to itself and leave the field at its
            // default.
            this.dataType = dataType;
            this.field = field;
            this.source = source;
            this.value = value;
        }
        public string DataType
        {
            get { return dataType; }
        }
        public int Field
        {
            get { return field; }
        }
        public string Source
        {
            get { return source; }
        }
        public float Value
        {
            get { return value; }
        }
    }
    /// <summary>
    /// Carries only a register number, which is stored without any range check.
    /// </summary>
    public class ReadFromRegisterEventArgs : System.EventArgs
    {
        private int registerNumber;

        public ReadFromRegisterEventArgs(int registerNumber)
        {
            this.registerNumber = registerNumber;
        }
        public int RegisterNumber
        {
            get { return registerNumber; }
        }
    }
    /// <summary>
    /// Carries the slot, table index and move type of a Get Database Record action.
    /// </summary>
    public class GetDatabaseRecordEventArgs : System.EventArgs
    {
        private int slot;
        private int index;
        private string moveType;

        /// <summary>
        /// Slot and index are stored as given, so negative values and a null moveType reach
        /// handlers unchanged.
        /// </summary>
        public GetDatabaseRecordEventArgs(int slot, int index, string moveType)
        {
            this.slot = slot;
            this.index = index;
            this.moveType = moveType;
        }
        public int Slot
        {
            get { return slot; }
        }
        public int Index
        {
            get { return index; }
        }
        public string MoveType
        {
            get { return moveType; }
        }
    }
}
