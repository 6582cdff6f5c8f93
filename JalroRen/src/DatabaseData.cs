using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ProAction;

namespace JalroRen
{
    /// <summary>
    /// Static store for the simulated database: the schema list, the row data of up to eight
    /// tables, and the current table, record and slot.
    /// </summary>
    internal class DatabaseData
    {
        #region Data members

        // Copy of the Schema list found in the Action Editor in ProAction.
        static private List<DatabaseSchema> schemaList;

        // DataGridViewRow data for the various database tables used by the project.
        static DataGridViewRow[] schema1Rows;
        static DataGridViewRow[] schema2Rows;
        static DataGridViewRow[] schema3Rows;
        static DataGridViewRow[] schema4Rows;
        static DataGridViewRow[] schema5Rows;
        static DataGridViewRow[] schema6Rows;
        static DataGridViewRow[] schema7Rows;
        static DataGridViewRow[] schema8Rows;
        
        /// <summary>
        /// -1 means no index seen yet.
        /// </summary>
        static int oldIndex = -1;

        // The current slot number passed to the Simulator from ProAction.
        static int currentSlot = -1;

        // Variables to keep track of the current table and record index.
        static int currentTable = -1;
        static int currentRecord = -1;

        // An array to keep track of the current record in each of the Simulator's eight tables.
        static int[] currentTrackedIndex = new int[8] { -1, -1, -1, -1, -1, -1, -1, -1 };

        #endregion // data members

        #region properties

        /// <summary>
        /// Get or set the copy of the Schema list found in the Action Editor in ProAction.
        /// </summary>
        static public List<DatabaseSchema> SchemaList
        {
            get { return schemaList; }
            set
            {
                // A new schema list makes any earlier table, record and slot positions
                // meaningless, so they go back to -1; the per-table tracked indexes are kept.
                schemaList = value;
                
                // Initialize table and record numbers.
                currentTable = currentRecord = currentSlot = oldIndex = -1;
            }
        }

        #endregion // properties

        #region methods
        /// <summary>
        /// Needs SchemaList set to a non-null list first; the truck table goes in at position 0 and
        /// moves every existing table down by one.
        /// </summary>
        static public void GenerateTrucksTable()
        {
            DatabaseSchema trucksTable = new DatabaseSchema();

            // Define the database table itself.
            trucksTable.Index = 1;
            trucksTable.Name = "Truck";
            trucksTable.Rows = 1000;
            trucksTable.Size = 50000;
            trucksTable.Location = "On-Board Memory";

            // Define its field list.
            trucksTable.FieldList = new List<DatabaseField>();

            // Define each field.
            trucksTable.FieldList.Add(new DatabaseField(1, "ID", "string", 16));
            trucksTable.FieldList.Add(new DatabaseField(2, "Pri_Wgt", "double", 8));
            trucksTable.FieldList.Add(new DatabaseField(3, "Sec_Wgt", "double", 8));
            trucksTable.FieldList.Add(new DatabaseField(4, "Ter_Wgt", "double", 8));
            trucksTable.FieldList.Add(new DatabaseField(5, "TimeDate", "datetime", 8));
            trucksTable.FieldList.Add(new DatabaseField(6, "Scale", "byte", 1));
            trucksTable.FieldList.Add(new DatabaseField(7, "Keyed", "byte", 1));

            // Finally, add this table to the schema list.
            schemaList.Insert(0, trucksTable);
        }

        /// <summary>
        /// Update/Get tmp var used to determine if index changed.
        /// </summary>
        static public int OldIndex
        {
            get { return oldIndex; }
            set { oldIndex = value; }
        }

        // Get the DataGridViewRow data for the supplied table index.
        static public DataGridViewRow[] GetDatabaseRowData( int databaseIndex )
        {
            DataGridViewRow[] rowData;

            // Table indexes run from 0 to 7; any other index gives null, the same as a table with
            // no rows loaded.
            switch ( databaseIndex )
            {
                case 0:         rowData = schema1Rows;               break;
                case 1:         rowData = schema2Rows;               break;
                case 2:         rowData = schema3Rows;               break;
                case 3:         rowData = schema4Rows;               break;
                case 4:         rowData = schema5Rows;               break;
                case 5:         rowData = schema6Rows;               break;
                case 6:         rowData = schema7Rows;               break;
                case 7:         rowData = schema8Rows;               break;
                default:        rowData = null;                      break;
            } // switch

            return rowData;
        }

        static public void ClearAllRowData()
        {
            for ( int i = 0; i < 8; i++ )
                ClearDatabaseRowData( i );
        }

        // Clear the DataGridViewRow data for the supplied table index.
        static public void ClearDatabaseRowData( int databaseIndex )
        {
            // Indexes outside 0 to 7 are ignored without error.
            switch ( databaseIndex )
            {
                case 0:         schema1Rows = null;                 break;
                case 1:         schema2Rows = null;                 break;
                case 2:         schema3Rows = null;                 break;
                case 3:         schema4Rows = null;                 break;
                case 4:         schema5Rows = null;                 break;
                case 5:         schema6Rows = null;                 break;
                case 6:         schema7Rows = null;                 break;
                case 7:         schema8Rows = null;                 break;
            } // switch
        }

        // Set the DataGridViewRow data for the supplied table index.
        static public void SetDatabaseRowData( DataGridViewRow[] rowData, int databaseIndex )
        {
            // The array is stored by reference, so later changes to its rows show up here;
            // out-of-range indexes are ignored.
            switch ( databaseIndex )
            {
                case 0:         schema1Rows = rowData;               break;
                case 1:         schema2Rows = rowData;               break;
                case 2:         schema3Rows = rowData;               break;
                case 3:         schema4Rows = rowData;               break;
                case 4:         schema5Rows = rowData;               break;
                case 5:         schema6Rows = rowData;               break;
                case 6:         schema7Rows = rowData;               break;
                case 7:         schema8Rows = rowData;               break;
            } // switch
        }

        static public int CurrentSlot
        {
            get { return currentSlot; }
            set { currentSlot = value; }
        }

        // Set and Get the current table member variable.
        static public int CurrentTable
        {
            get { return currentTable; }
            set 
            {
                // Only a real change of table resets the record, so setting the same table again
                // keeps the current record.
                if (currentTable != value)
                {
                    currentTable = value;

                    // Changing tables resets the record back to one.
                    currentRecord = 1;
                }
            }
        }

        // Set and Get the current record member variable.
        static public int CurrentRecord
        {
            get { return currentRecord; }
            set 
            { 
                // CurrentTable, 1-based like every caller's table number, must already be 1 to 8;
                // while it is still -1 this line throws IndexOutOfRangeException.
                currentRecord = value;

                // Updating the record also updates the current tracked index.
                currentTrackedIndex[currentTable - 1] = value;
            }
        }

        // Returns the current tracked index for a given table.
        static public int GetCurrentTrackedIndex( int table )
        {
            // Verify the table number is valid.
            if ( table < 1 || table > 8 )
                return -1;

            // Return the tracked index to the record.
            return currentTrackedIndex[table - 1];
        }
        #endregion // methods
    }
}
