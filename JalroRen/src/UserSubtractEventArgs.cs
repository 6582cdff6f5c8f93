using System;
using System.Windows.Forms;

namespace JalroRen
{
    /// <summary>
    /// Carries one subtract action; Value only matters when Source is not "DATABASE".
    /// </summary>
    public class UserSubtractEventArgs : EventArgs
    {
        // DataType of the parameter to subtract
        private string dataType;

        // Field in which the parameter is stored
        private int field;

        // Source of the parameter ("IMMEDIATE" or "DATABASE")
        private string source;

        // Value to subtract, in case the source is not "DATABASE"
        private float value;

        public UserSubtractEventArgs(string dataType, int field, string source, float value)
        {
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
}
