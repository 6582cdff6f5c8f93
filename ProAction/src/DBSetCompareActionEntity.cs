/*
 * Holds the settings of a "DB Set Compare" action and turns them into one comma-separated serial
 * command. The settings are a field number from 1 to 20, a condition number and a compare type.
 * Each property setter sets the inherited dirty flag. The constructors, deserialization and
 * GetObjectData clear it again. The serialization constructor and GetObjectData must use the same
 * four keys, so renaming a key in one needs the same change in the other.
 */
using System;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace ProAction {
    [Serializable]
    public class DBSetCompareActionEntity : EntityBase, ISerializable {
        private int field;

        private int conditionNumber;

        private string compareType;

        public DBSetCompareActionEntity() {
            Field = 1;
            ConditionNumber = 1;
            // Writes the backing field directly, so the default "WEIGHT" skips the setter.
            compareType = "WEIGHT";
            dirty = false;
        }

        public DBSetCompareActionEntity(int field, int condition, string compareType, string comment)
            : base(comment) {
            Field = field;
            ConditionNumber = condition;
            CompareType = compareType;
            // Cleared last because each setter called above has just set dirty to true.
            dirty = false;
        }

        protected DBSetCompareActionEntity(SerializationInfo info, StreamingContext context) {
            if (info == null) {
                throw new System.ArgumentNullException("info");
            }

            // Goes through the validating setter, so a stored field outside 1–20 throws
            // ApplicationException while deserializing.
            Field = (int)info.GetValue("Field", typeof(int));
            ConditionNumber = (int)info.GetValue("Condition", typeof(int));
            CompareType = (string)info.GetValue("CompareType", typeof(string));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        [System.ComponentModel.Description("The field number. (1  - 20)")]
        public int Field
        {
            get
            {
                return field;
            }

            set
            {
                // Both bounds are inclusive: 1 and 20 pass, 0 and 21 throw, and the stored value
                // stays unchanged.
                if ((value < 1) || (value > 20)) {
                    throw new ApplicationException("The Field Number must be 1 - 20.");
                }

                field = value;
                dirty = true;
            }
        }

        [System.ComponentModel.Description("The condition number.")]
        public int ConditionNumber
        {
            get
            {
                return conditionNumber;
            }

            set
            {
                // Unlike Field, any int is accepted here, including zero and negatives.
                conditionNumber = value;
                dirty = true;
            }
        }

        [System.ComponentModel.Description("The type of compare to perform.")]
        [System.ComponentModel.TypeConverter(typeof(DBCompareTypeConverter))]
        public string CompareType
        {
            get
            {
                return compareType;
            }

            set
            {
                compareType = value;
                dirty = true;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            if (info == null) {
                throw new System.ArgumentNullException("info");
            }

            info.AddValue("Field", Field);
            info.AddValue("Condition", ConditionNumber);
            info.AddValue("CompareType", CompareType);
            info.AddValue("Comment", Comment);
            // Writing the values out counts as a save, so the entity is no longer marked as
            // changed.
            dirty = false;
        }

        public override string ToString()
        {
            return "DB Set Compare, Field " + Field.ToString(CultureInfo.InvariantCulture)
                                            + ", Condition: "
                                            + ConditionNumber.ToString(CultureInfo.InvariantCulture)
                                            + ", Compare Type: " + CompareType
                                            + "\r\n     Comment: " + Comment;
        }

        public override string GetSerialCommand()
        {
            // For Field 3, Condition 2 and CompareType "WEIGHT" this gives "DB_SETCMP,3,2,WEIGHT".
            // The invariant culture keeps the digits the same in every locale. A null CompareType
            // adds nothing after the last comma.
            return "DB_SETCMP,"
                   + Field.ToString(CultureInfo.InvariantCulture) + ","
                   + ConditionNumber.ToString(CultureInfo.InvariantCulture) + "," + CompareType;
        }

        public override string Name
        {
            get
            {
                return "DB Set Compare";
            }
        }
    }
}
