/*
 * Describes one database table: its index, name, row count, size, storage location and column
 * list. It turns that description into the two text commands that define the table and its alias.
 * The location string is mapped to a slot number used in both commands, and the field list
 * supplies one type entry per column. The table can be serialized with its whole field list.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ProAction
{
    [Serializable]
    public class DatabaseSchema : System.Runtime.Serialization.ISerializable
    {
        private int index;
        private string name;
        private int rows;
        private int size;
        private string location;
        private List<DatabaseField> fieldList;

        public DatabaseSchema()
        {
            // Writes the backing fields directly instead of using the Name setter, so the empty
            // default name is not rejected by the 1–8 length rule.
            name = "";
            location = "";
            // Starts with an empty list so that ToString and GetSerialCommand can iterate without
            // a null check.
            fieldList = new List<DatabaseField>();
        }

        public DatabaseSchema(int index, string name, int rows, int size, string location, List<DatabaseField> fields)
        {
            Index = index;
            Name = name;
            Rows = rows;
            Size = size;
            Location = location;
            // Keeps the caller's list reference rather than a copy, so later changes the caller
            // makes to that list show up in this schema.
            fieldList = fields;
        }

        // This constructor is needed for deserialization.
        protected DatabaseSchema(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            Index = (int)info.GetValue("Index", typeof(int));
            // Goes through the Name setter, so a stored name shorter than 1 or longer than 8
            // characters makes deserialization throw ApplicationException.
            Name = (string)info.GetValue("Name", typeof(string));
            Rows = (int)info.GetValue("Rows", typeof(int));
            Size = (int)info.GetValue("Size", typeof(int));
            Location = (string)info.GetValue("Location", typeof(string));
            // The nested DatabaseField objects are rebuilt by their own deserialization
            // constructor.
            FieldList = (List<DatabaseField>)info.GetValue("FieldList", typeof(List<DatabaseField>));
        }

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            info.AddValue("Index", Index);
            info.AddValue("Name", Name);
            info.AddValue("Rows", Rows);
            info.AddValue("Size", Size);
            info.AddValue("Location", Location);
            info.AddValue("FieldList", FieldList);
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public string Name
        {
            get { return name; }
            set
            {
                // Length is checked inclusively: 1 and 8 characters pass, while an empty name or
                // one of 9 characters throws. A null value throws NullReferenceException before
                // the check.
                if ((value.Length < 1) || (value.Length > 8))
                    throw new System.ApplicationException("Invalid Field Name length. Must be 1 - 8 characters.");
                name = value;
            }
        }

        public int Rows
        {
            get { return rows; }
            set { rows = value; }
        }

        public int Size
        {
            get { return size; }
            set { size = value; }
        }
        
        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        public int SlotNumber
        {
            get
            {
                // Only these three exact strings are recognised. Any other location, including an
                // empty one, falls back to slot 0, the same as on-board memory.
                switch (Location)
                {
                    case "On-Board Memory":
                        return 0;
                    case "Slot 1 Memory Card":
                        return 1;
                    case "Slot 2 Memory Card":
                        return 2;
                    default:
                        return 0;
                }
            }
        }

        public List<DatabaseField> FieldList
        {
            get { return fieldList; }
            set { fieldList = value; }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Produces a header line and then one line per field, ending with a blank line. This
            // text is for display and is not the serial command.
            sb.Append("INDEX: " + Index.ToString() + ", ");
            sb.Append("Table: " + Name + ", ");
            sb.Append("Rows: " + Rows.ToString() + ", ");
            sb.Append("Size: " + Size.ToString() + ", ");
            sb.Append("Location: " + Location + "\r\n\r\n");

            foreach (DatabaseField d in FieldList)
            {
                sb.Append("Field Index: " + d.Index.ToString() + ", ");
                sb.Append("Field Name: " + d.Name + ", ");
                sb.Append("Data Type: " + d.DataType + ", ");
                sb.Append("Length: " + d.Length.ToString());
                sb.Append("\r\n");
            }
            sb.Append("\r\n");

            return sb.ToString();
        }

        public string GetSerialCommand()
        {
            // Resolves the slot once, because both the schema line and the alias line need it.
            int slot = this.SlotNumber;

            StringBuilder sb = new StringBuilder();
            int i = this.Index;

            // For example, index 2 with location Slot 1 Memory Card and 100 rows gives
            // DB.SCHEMA.2#1=100,0.
            sb.Append("DB.SCHEMA." + i.ToString() + "#" + slot.ToString() + "=");
            // Reads the backing field directly; it holds the same value the Rows property returns.
            sb.Append(rows.ToString() + ",0");

            foreach (DatabaseField field in this.FieldList)
            {
                // Each field adds its name followed by a type code and a size. For example, an
                // integer ID adds ,ID,3,4 and a string NAME of length 10 adds ,NAME,7,10.
                sb.Append("," + field.Name.ToString() + ",");
                
                // The comparisons are case-sensitive. A DataType that matches none of these
                // branches leaves just ,Name, with no code or size after it.
                if (field.DataType == "integer")
                {
                    sb.Append("3,4");
                }
                else if (field.DataType == "real")
                {
                    sb.Append("4,4");
                }
                else if (field.DataType == "string")
                {
                    // String is the only type whose size comes from the field's Length; every
                    // other type has a fixed size.
                    sb.Append("7," + field.Length.ToString());
                }
                else if (field.DataType == "datetime")
                {
                    // Datetime and double both send code 8 with size 8.
                    sb.Append("8,8");
                }
                else if (field.DataType == "double")
                {
                    sb.Append("8,8");
                }
                else if (field.DataType == "short")
                {
                    sb.Append("2,2");
                }
                else if (field.DataType == "byte")
                {
                    sb.Append("1,1");
                }
            }

            // Each command ends with a carriage return, so the result holds two commands: the
            // schema, then the alias that names the table.
            sb.Append("\r");
            sb.Append("DB.ALIAS." + i.ToString() + "#" + slot.ToString() + "=" + this.Name + "\r");

            return sb.ToString();
        }
    }
}
