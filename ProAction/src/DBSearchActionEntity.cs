/*
 * Models a database search action with a slot, an index, a field and a search type, which is sent
 * as one DB_SEARCH command. Each property setter marks the entity dirty, so each constructor
 * assigns its values first and clears dirty last. GetObjectData writes the four values and the
 * comment under fixed keys, and the protected constructor reads them back. Those key names must
 * match on both sides for saved files to load.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace ProAction
{
    /// <summary>
    /// Gets a record from the database for Process Verification.
    /// </summary>
    [Serializable]
    public class DBSearchActionEntity : EntityBase, ISerializable
    {
        private int slot;
        private int index;
        private int field;
        private string searchType;


        /// <summary>
        /// Defaults are slot 0, index 2, field 1 and search type FIRST. The Field setter accepts 1
        /// because it lies inside its 1 to 20 range.
        /// </summary>
        public DBSearchActionEntity()
        {
            Slot = 0;
            Index = 2;
            Field = 1;
            searchType = "FIRST";
            dirty = false;
        }

        public DBSearchActionEntity(int slot, int index, int field, string searchType, string comment)
            : base(comment)
        {
            Slot = slot;
            Index = index;
            Field = field;
            SearchType = searchType;
            dirty = false;
        }

        /// <summary>
        /// Values pass through the property setters, so a file holding a field outside 1 to 20, or
        /// a comment over 70 characters, throws ApplicationException while loading.
        /// </summary>
        protected DBSearchActionEntity(SerializationInfo info, StreamingContext context)
        {
            if(info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            Slot = (int)info.GetValue("Slot", typeof(int));
            Index = (int)info.GetValue("Index", typeof(int));
            Field = (int)info.GetValue("Field", typeof(int));
            SearchType = (string)info.GetValue("SearchType", typeof(string));
            Comment = (string)info.GetValue("Comment", typeof(string));
            dirty = false;
        }

        [Description("The slot for the database.")]
        public int Slot
        {
            get
            {
                return slot;
            }
            set
            {
                slot = value;
                dirty = true;
            }
        }

        [Description("The index for the database.")]
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
                dirty = true;
            }
        }

        [Description("The field number. (1 - 20)")]
        public int Field
        {
            get
            {
                return field;
            }
            set
            {
                // Both bounds are inclusive, so 0 and 21 are refused. The constructors and
                // deserialization all go through this check.
                if ((value < 1) || (value > 20))
                {
                    throw new ApplicationException("The Field Number must be 1 - 20.");
                }
                field = value;
                dirty = true;
            }
        }

        [Description("The type of search to perform.")]
        [TypeConverter(typeof(DBSearchTypeConverter))]
        public string SearchType
        {
            get
            {
                return searchType;
            }
            set
            {
                searchType = value;
                dirty = true;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			if(info == null)
			{
				throw new System.ArgumentNullException("info");
			}

			// Keys here must match those read in the protected constructor. Clearing dirty
			// afterwards makes saving count as committing the changes.
			info.AddValue("Slot", Slot);
            info.AddValue("Index", Index);
            info.AddValue("Field", Field);
            info.AddValue("SearchType", SearchType);
            info.AddValue("Comment", Comment);
            dirty = false;
        }

        public override string ToString()
        {
            return "DB Search, Slot: " + Slot.ToString(CultureInfo.InvariantCulture) + ", Index: " + Index.ToString(CultureInfo.InvariantCulture) +
                              ", Field: " + Field.ToString(CultureInfo.InvariantCulture) + ", Search Type: " + SearchType + "\r\n     Comment: " + Comment;
        }

        public override string GetSerialCommand()
        {
            // The slot number follows SLOT with no comma, while the other values are comma
            // separated. The defaults give DB_SEARCH,SLOT0,2,1,FIRST. Numbers use the invariant
            // culture, and the search type is sent as stored, not upper-cased.
            return "DB_SEARCH,SLOT" + Slot.ToString(CultureInfo.InvariantCulture) + "," +
                                    Index.ToString(CultureInfo.InvariantCulture) + "," +
                                    Field.ToString(CultureInfo.InvariantCulture) + "," +
                                    SearchType;
        }

        public override string Name
        {
            get
            {
                return "DB Search";
            }
        }
    }
}
