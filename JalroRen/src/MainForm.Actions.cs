/*
 * Runs scripted user-arithmetic, compare and database actions on the main form and logs each
 * through AddEvent. The action_*Event handlers marshal the call onto the UI thread when needed,
 * then call a worker method. Most workers read or change rows through DatabaseData, using its
 * CurrentSlot, CurrentTable and CurrentRecord, and refresh userValueListBox from UserEntryTools.
 * DBAdd, DBPrompt and DBSearch set that current position, while DBRead, DBCapture, DBCopy,
 * DBDelete, DBClearField and the DATABASE arithmetic sources use it. Table, record and field
 * numbers are 1-based and are reduced by one before indexing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using ProAction;

namespace JalroRen
{
	partial class MainForm
	{
		//
		// User functions:
		//
		private void UserSubtract (UserSubtractEventArgs e)
		{
			// Subtracts an operand from UserInteger when e.DataType is "INTEGER" and from UserReal
			// for any other type. The "a - b = c" line is logged before the stored value changes.
			// The early error returns below skip the closing UpdateUserValues refresh.
			AddEvent("User Subtract, Type " + e.DataType);
			
			// "DATABASE" takes the operand from the current record's field. Any other source uses
			// e.Value.
			if(e.Source == "DATABASE")
			{
				// The indexing below needs CurrentRecord from 1 to rows.Length; only a null array
				// or a null row is reported as an error here.
				DataGridViewRow[] rows =
					DatabaseData.GetDatabaseRowData(DatabaseData.CurrentTable - 1);
				
				if(rows == null)
				{
					AddEvent("\tERROR: Invalid Row Data");
					return;
				}
				
				DataGridViewRow row =
					rows[DatabaseData.CurrentRecord - 1];
				
				if(row == null)
				{
					AddEvent("\tERROR: Invalid Row Data");
					return;
				}
				
				// e.Field is 1-based, so a value equal to Cells.Count still passes and addresses
				// the last cell; e.g. with 4 cells, Field 4 reads Cells[3] and Field 5 is
				// rejected.
				if(e.Field > row.Cells.Count)
				{
					AddEvent("\tERROR: Invalid Table Column");
					return;
				}

				if(e.DataType == "INTEGER")
				{
					int value = 0;
					// A cell that does not parse as an int leaves UserInteger unchanged and logs
					// no result, but the list is still refreshed at the end.
					if(int.TryParse(row.Cells[e.Field - 1].Value.ToString(), out value))
					{
						string difference =
							string.Format("{0} - {1} = {2}",
								UserEntryTools.UserInteger, value, UserEntryTools.UserInteger - value);
						AddEvent("\t" + difference);

						UserEntryTools.UserInteger -= value;
						// Entry 0 of userValueListBox shows the integer value and entry 1 the real
						// value, so the changed one is selected before UpdateUserValues redraws
						// the list.
						userValueListBox.SelectedIndex = 0;
					}
				}
				else
				{
					float value = 0;
					// float.TryParse uses the current culture, so the decimal separator in the
					// cell must match it for the value to be applied.
					if(float.TryParse(row.Cells[e.Field - 1].Value.ToString(), out value))
					{
						string difference =
							string.Format("{0} - {1} = {2}",
								UserEntryTools.UserReal, value, UserEntryTools.UserReal - value);
						AddEvent("\t" + difference);

						UserEntryTools.UserReal -= value;
						userValueListBox.SelectedIndex = 1;
					}
				}
			}
			else if(e.DataType == "INTEGER")
			{
				string difference =
					string.Format("{0} - {1} = {2}",
						UserEntryTools.UserInteger, e.Value, UserEntryTools.UserInteger - e.Value);
				AddEvent("\t" + difference);

				// The operand is cast to int before it is applied to UserInteger, which drops any
				// fractional part.
				UserEntryTools.UserInteger -= (int)e.Value;
				userValueListBox.SelectedIndex = 0;
			}
			else // floating point
			{
				string difference =
					string.Format("{0} - {1} = {2}",
						UserEntryTools.UserReal, e.Value, UserEntryTools.UserReal - e.Value);
				AddEvent("\t" + difference);

				UserEntryTools.UserReal -= e.Value;
				userValueListBox.SelectedIndex = 1;
			}
			// Reached after every branch that did not return early, including a database cell that
			// failed to parse.
			UserEntryTools.UpdateUserValues(userValueListBox);
		}
		
		//
		// Handles the User Multiply action.
		//
		private delegate void UserMultiplyDelegate(UserMultiplyEventArgs e);
		/// <summary>
		/// Runs UserMultiply on the form's UI thread: when the event is raised on another thread,
		/// Invoke marshals the call and blocks until it finishes, and the return keeps it from also
		/// running on the raising thread.
		/// </summary>
		private void action_UserMultiplyEvent(object sender, UserMultiplyEventArgs e)
		{
			if(InvokeRequired == true)
			{
				Invoke(new UserMultiplyDelegate(UserMultiply), new object[] { e });
				return;
			}
			
			UserMultiply(e);
		}
		
		/// <summary>
		/// Follows the same path as UserSubtract but multiplies. Int multiplication is unchecked
		/// unless the project enables overflow checking, so a product past int.MaxValue wraps
		/// instead of throwing.
		/// </summary>
		private void UserMultiply (UserMultiplyEventArgs e)
		{
			AddEvent("User Multiply, Type " + e.DataType);
			
			if(e.Source == "DATABASE")
			{
				DataGridViewRow[] rows =
					DatabaseData.GetDatabaseRowData(DatabaseData.CurrentTable - 1);
				
				if(rows == null)
				{
					AddEvent("\tERROR: Invalid Row Data");
					return;
				}
				
				DataGridViewRow row =
					rows[DatabaseData.CurrentRecord - 1];
				
				if(row == null)
				{
					AddEvent("\tERROR: Invalid Row Data");
					return;
				}
				
				if(e.Field > row.Cells.Count)
				{
					AddEvent("\tERROR: Invalid Table Column");
					return;
				}
				
				if(e.DataType == "INTEGER")
				{
					int value = 0;
					if(int.TryParse(row.Cells[e.Field - 1].Value.ToString(), out value))
					{
						string product =
							string.Format("{0} * {1} = {2}",
								UserEntryTools.UserInteger, value, UserEntryTools.UserInteger * value);
						AddEvent("\t" + product);
						
						UserEntryTools.UserInteger *= value;
						userValueListBox.SelectedIndex = 0;
					}
				}
				else // floating point
				{
					float value = 0;
					if(float.TryParse(row.Cells[e.Field - 1].Value.ToString(), out value))
					{
						string product =
							string.Format("{0} * {1} = {2}",
								UserEntryTools.UserReal, value, UserEntryTools.UserReal * value);
						AddEvent("\t" + product);
						
						UserEntryTools.UserReal *= value;
						userValueListBox.SelectedIndex = 1;
					}
				}
			}
			else if(e.DataType == "INTEGER")
			{
				string product =
					string.Format("{0} * {1} = {2}",
						UserEntryTools.UserInteger, e.Value, UserEntryTools.UserInteger * e.Value);
				AddEvent("\t" + product);

				UserEntryTools.UserInteger *= (int)e.Value;
				userValueListBox.SelectedIndex = 0;
			}
			else // floating point
			{
				string product =
					string.Format("{0} * {1} = {2}",
						UserEntryTools.UserReal, e.Value, UserEntryTools.UserReal * e.Value);
				AddEvent("\t" + product);

				UserEntryTools.UserReal *= e.Value;
				userValueListBox.SelectedIndex = 1;
			}
			UserEntryTools.UpdateUserValues(userValueListBox);
		}

		//
		// Handles the User Divide action.
		//
		private delegate void UserDivideDelegate(UserDivideEventArgs e);
		private void action_UserDivideEvent(object sender, UserDivideEventArgs e)
		{
			if(InvokeRequired == true)
			{
				Invoke(new UserDivideDelegate(UserDivide), new object[] { e });
				return;
			}
			
			UserDivide(e);
		}
		
		/// <summary>
		/// Follows the same path as UserSubtract but divides. Integer division truncates toward
		/// zero, e.g. 7 / 2 stores 3 and -7 / 2 stores -3. Float division by zero follows IEEE
		/// rules and gives infinity or NaN rather than throwing.
		/// </summary>
		private void UserDivide(UserDivideEventArgs e)
		{
			AddEvent("User Divide, Type " + e.DataType);
			
			if(e.Source == "DATABASE")
			{
				DataGridViewRow[] rows =
					DatabaseData.GetDatabaseRowData(DatabaseData.CurrentTable - 1);
				
				if(rows == null)
				{
					AddEvent("\tERROR: Invalid Row Data");
					return;
				}
				
				DataGridViewRow row =
					rows[DatabaseData.CurrentRecord - 1];
				
				if(row == null)
				{
					AddEvent("\tERROR: Invalid Row Data");
					return;
				}
				
				if(e.Field > row.Cells.Count)
				{
					AddEvent("\tERROR: Invalid Table Column");
					return;
				}
				
				if(e.DataType == "INTEGER")
				{
					int value = 0;
					// A cell of zero, like one that does not parse, leaves the user value unchanged.
					if(int.TryParse(row.Cells[e.Field - 1].Value.ToString(), out value) && value != 0)
					{
						string quotient =
							string.Format("{0} / {1} = {2}",
								UserEntryTools.UserInteger, value, UserEntryTools.UserInteger / value);
						AddEvent("\t" + quotient);
						
						UserEntryTools.UserInteger /= value;
						userValueListBox.SelectedIndex = 0;
					}
				}
				else // floating point
				{
					float value = 0;
					if(float.TryParse(row.Cells[e.Field - 1].Value.ToString(), out value))
					{
						string quotient =
							string.Format("{0} / {1} = {2}",
								UserEntryTools.UserReal, value, UserEntryTools.UserReal / value);
						AddEvent("\t" + quotient);
						
						UserEntryTools.UserReal /= value;
						userValueListBox.SelectedIndex = 1;
					}
				}
			}
			else if(e.DataType == "INTEGER")
			{
				// An integer divisor of zero leaves the user value unchanged.
				if((int)e.Value == 0)
				{
					// Returning here also skips the closing UpdateUserValues call.
					AddEvent("\tERROR: Divide by zero");
					return;
				}
				string quotient =
					string.Format("{0} / {1} = {2}",
						UserEntryTools.UserInteger, e.Value, UserEntryTools.UserInteger / e.Value);
				AddEvent("\t" + quotient);

				UserEntryTools.UserInteger /= (int)e.Value;
				userValueListBox.SelectedIndex = 0;
			}
			else // floating point
			{
				string quotient =
					string.Format("{0} / {1} = {2}",
						UserEntryTools.UserReal, e.Value, UserEntryTools.UserReal / e.Value);
				AddEvent("\t" + quotient);

				UserEntryTools.UserReal /= e.Value;
				userValueListBox.SelectedIndex = 1;
			}
			UserEntryTools.UpdateUserValues(userValueListBox);
		}

		//
		// Handles the User Get Compare action.
		//
		private delegate void UserGetCompareDelegate(UserGetCompareEventArgs e);
		private void action_UserGetCompareEvent(object sender, UserGetCompareEventArgs e)
		{
			if(InvokeRequired == true)
			{
				Invoke(new UserGetCompareDelegate(UserGetCompare), new object[] { e });
				return;
			}
			
			UserGetCompare(e);
		}
		
		private void UserGetCompare(UserGetCompareEventArgs e)
		{
			// The compare type "INVALID CONDITION NUMBER" marks a rejected condition, which is
			// only logged; a valid condition is logged with its type and the user value list is
			// refreshed.
			if(e.CompareType == "INVALID CONDITION NUMBER")
			{
				AddEvent("User Get Compare, Condition = " + e.ConditionNumber.ToString());
				AddEvent("\tERROR: Invalid Condition Number.");
			}
			else
			{
				AddEvent("User Get Compare, Condition = " + e.ConditionNumber.ToString() + ", Type " + e.CompareType);
				UserEntryTools.UpdateUserValues(userValueListBox);
			}
		}

		//
		// Handles the User Set Compare action.
		//
		private delegate void UserSetCompareDelegate(UserSetCompareEventArgs e);
		private void action_UserSetCompareEvent(object sender, UserSetCompareEventArgs e)
		{
			if(InvokeRequired == true)
			{
				Invoke(new UserSetCompareDelegate(UserSetCompare), new object[] { e });
				return;
			}
			
			UserSetCompare(e);
		}
		
		private void UserSetCompare(UserSetCompareEventArgs e)
		{
			if(e.CompareType == "INVALID CONDITION NUMBER")
			{
				AddEvent("User Set Compare, Condition = " + e.ConditionNumber.ToString());
				AddEvent("\tERROR: Invalid Condition Number.");
				return;
			}
			
			AddEvent("User Set Compare, Condition " + e.ConditionNumber.ToString() + ", Type " + e.CompareType);
			UserEntryTools.UpdateUserValues(userValueListBox);
			
			// The list has already been refreshed at this point; a condition number of -1 or an
			// empty compare type is only logged, and only a valid condition reaches
			// UpdateToolTips.
			if(e.ConditionNumber == -1 || e.CompareType.Length == 0)
			{
				AddEvent("\tERROR: Invalid Condition!");
			}
			else
			{
				UpdateToolTips();
			}
		}
		
		/// <summary>
		/// Moves the table list and grid selection to DatabaseData's current table and record. A
		/// negative record, such as the -1 that DBDelete sets, leaves the grid selection as it is.
		/// A record of 0 or past the last row makes the Rows indexer throw after every row was
		/// already deselected, and the empty catch swallows this.
		/// </summary>
		private void SelectCurrentDataGridRow()
		{
			// Update the current slot:
			try
			{
				// The list box is assigned only when its index differs from the 0-based form of
				// CurrentTable.
				if(databaseTableListBox.SelectedIndex != DatabaseData.CurrentTable - 1)
				{
					databaseTableListBox.SelectedIndex = DatabaseData.CurrentTable - 1;
				}
				
				// Sets the selected record in the Data Grid View:
				if(DatabaseData.CurrentRecord >= 0)
				{
					// deselect all rows:
					foreach(DataGridViewRow tmpRow in dataGridView.Rows)
					{
						tmpRow.Selected = false;
					}
					
					// select the row corresponding the the current record:
					dataGridView.Rows[DatabaseData.CurrentRecord - 1].Selected = true;
				}
			}
			catch
			{
				// The current record may exceed the number of rows.
				// Exceptions are ignored.
			}
		}

		/// <summary>
		/// Logs a fixed error line, followed by the given position values. Negative values are
		/// omitted, and callers pass -1 for one that does not apply, as DBDelete does for the
		/// field. The record line shares the table's test.
		/// </summary>
		private void LogDatabaseAccessError(int slot, int table, int record, int field)
		{
			AddEvent("\tDatabase Access Error: Database Table or Data Rows Unavailable.");
			
			if(slot >= 0)	AddEvent("\tSlot: " + slot.ToString());
			if(table >= 0)	AddEvent("\tTable: " + table.ToString());
			if(table >= 0)	AddEvent("\tRecord: " + record.ToString());
			if(field >= 0)	AddEvent("\tField: " + field.ToString());
		}

		//
		// Handles the DB Add action.
		//
		private delegate void DBAddDelegate(DBAddEventArgs e);
		private void action_DBAddEvent(object sender, DBAddEventArgs e)
		{
			if(InvokeRequired == true)
			{
				Invoke(new DBAddDelegate(DBAdd), new object[] { e });
				return;
			}
			
			DBAdd(e);
		}
		
		private void DBAdd(DBAddEventArgs e)
		{
			AddEvent("DB Add: Slot " + e.Slot.ToString() +
			         ", Index = " + e.Index.ToString());
			
			// e.Index is a 1-based table number and is accepted when it is at most the number of
			// tables; e.g. with 3 tables, Index 3 selects list entry 2.
			if(databaseTableListBox.Items.Count >= e.Index)
			{
				databaseTableListBox.SelectedIndex = e.Index - 1;
				// Appends an empty row to the table the grid shows after the selection change
				// above.
				dataGridView.Rows.Add();
				
				StoreData();
				UpdateDataRecordCount();
				
				DatabaseData.CurrentSlot = e.Slot;
				DatabaseData.CurrentTable = e.Index;
				// The 1-based record Rows.Count - 1 names the second-to-last grid row, which is
				// the added row when the grid keeps a trailing new-row entry; e.g. 4 grid rows
				// after the add give record 3.
				DatabaseData.CurrentRecord = dataGridView.Rows.Count - 1;
			}
			
			// Also runs when the index was rejected, and then re-selects the unchanged current
			// table and record.
			SelectCurrentDataGridRow();
		}

		//
		// Handles the DB Capture action.
		//
		private delegate void DBCaptureDelegate(DBCaptureEventArgs e);
		private void action_DBCaptureEvent(object sender, DBCaptureEventArgs e)
		{
			if(InvokeRequired == true)
			{
				Invoke(new DBCaptureDelegate(DBCapture), new object[] { e });
				return;
			}
			
			DBCapture(e);
		}
		
		/// <summary>
		/// Writes a captured value as text into field e.Field of the current record, and StoreData
		/// runs afterwards. e.CaptureType chooses the value source. An unrecognised type writes
		/// nothing, but StoreData still runs.
		/// </summary>
		private void DBCapture(DBCaptureEventArgs e)
		{
			AddEvent("DB Capture...");
			AddEvent("\tTable = " + DatabaseData.CurrentTable.ToString() + ", Record = " + DatabaseData.CurrentRecord.ToString());
			
			DataGridViewRow[] rows =
				DatabaseData.GetDatabaseRowData(DatabaseData.CurrentTable - 1);
			if(rows == null)
			{
				AddEvent("\tERROR: Invalid Row Data");
				return;
			}
			
			DataGridViewRow row = null;
			// may throw IndexOutOfRangeException:
			try
			{
				// Here an out-of-range record is caught and reported like a missing row instead of
				// throwing.
				row = rows[DatabaseData.CurrentRecord - 1];
			}
			catch
			{
				AddEvent("\tERROR: Invalid Row Data");
				return;
			}
			
			if(e.Field > row.Cells.Count)
			{
				AddEvent("\tERROR: Invalid Table Column");
				return;
			}
			
			switch(e.CaptureType)
			{
				case "LIVEWEIGHT":
					AddEvent("\tCapture LIVEWEIGHT " + e.Scale);
					// The value always comes from scale1NumericUpDown; e.Scale appears only in the
					// log line.
					row.Cells[e.Field - 1].Value = scale1NumericUpDown.Value.ToString();
					break;
				
				case "TRIPWEIGHT":
					AddEvent("\tCapture TRIPWEIGHT ");
					row.Cells[e.Field - 1].Value = LastExecutedTripValue.Value.ToString();
					break;
				
				case "MOTION":
					AddEvent("\tCapture MOTION " + e.Scale);
					row.Cells[e.Field - 1].Value = ScaleInfo.Motion ? "MOTION" : "STANDSTILL";
					break;
				
				case "REGISTER":
					AddEvent("\tCapture REGISTER " + e.ResourceID.ToString());
					row.Cells[e.Field - 1].Value =
						RegisterTools.GetRegisterValue(e.ResourceID);
					break;
				
				case "TIMEDATE":
				case "DATETIME":
					AddEvent("\tCapture TIMEDATE");
					// Uses the current culture's short date and short time formats, joined by a
					// single space.
					row.Cells[e.Field - 1].Value =
						DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
					break;
				
				case "DIGIN":
					AddEvent("\tCapture DIGIN " + e.Bit.ToString());
					row.Cells[e.Field - 1].Value =
						DigitalIOManager.IsRelayOn(e.Bit)
						? "ON"
						: "OFF";
					break;
				
				case "TIMER":
					AddEvent("\tCapture TIMER " + e.ResourceID.ToString());
					row.Cells[e.Field - 1].Value =
						TimerManager.IsTimerRunning(e.ResourceID)
						? "RUNNING"
						: "STOPPED";
					break;
				
				case "STEPSTATE":
					AddEvent("\tCapture STEPSTATE " + e.ResourceID.ToString());
					row.Cells[e.Field - 1].Value =
						IsStepEnabled(e.ResourceID)
						? "ENABLED"
						: "DISABLED";
					break;
			}
			
			StoreData();
		}
		
		/// <summary>
		/// stepNumber is a 1-based position in stepList: 3 returns the third step's Enabled flag,
		/// while 0, a negative number or one past the end returns false.
		/// </summary>
		private bool IsStepEnabled(int stepNumber)
		{
			int count = 1;
			foreach(StepEntity step in stepList)
			{
				if(count == stepNumber)
				{
					return step.Enabled;
				}
				count++;
			}
			return false;
		}

		//
		// Handles the DB Clear Field action.
		//
		private delegate void DBClearFieldDelegate(DBClearFieldEventArgs e);
		private void action_DBClearFieldEvent(object sender, DBClearFieldEventArgs e)
		{
			if(InvokeRequired == true)
			{
				Invoke(new DBClearFieldDelegate(DBClearField), new object[] { e });
				return;
			}
			
			DBClearField(e);
		}
		
		private void DBClearField(DBClearFieldEventArgs e)
		{
			AddEvent("DB Clear Field");
			AddEvent("\tSlot: " + (DatabaseData.CurrentSlot + 1).ToString()
			         + ", Table: " + DatabaseData.CurrentTable.ToString()
			         + ", Field " + e.Field.ToString());
			
			DataGridViewRow[] rows =
				DatabaseData.GetDatabaseRowData(DatabaseData.CurrentTable - 1);
			if(rows == null)
			{
				AddEvent("\tERROR: Invalid Row Data");
				return;
			}
			
			DataGridViewRow row = rows[DatabaseData.CurrentRecord - 1];
			if(row == null)
			{
				AddEvent("\tERROR: Invalid Row Data");
				return;
			}
			
			// The cell is set to an empty string rather than null, so later ToString calls on its
			// value succeed. e.Field is not range-checked here, so it must run from 1 to the cell
			// count.
			row.Cells[e.Field - 1].Value = string.Empty;
		}

		//
		// Handles the DB Copy action.
		//
		private delegate void DBCopyDelegate(EventArgs e);
		private void action_DBCopyEvent(object sender, EventArgs e)
		{
			if(InvokeRequired == true)
			{
				Invoke(new DBCopyDelegate(DBCopy), new object[] { e });
				return;
			}
			DBCopy(e);
		}

		private void DBCopy(EventArgs e)
		{
			AddEvent("DB Copy");
			AddEvent("\tTable = " + DatabaseData.CurrentTable.ToString() + ", Record = " + DatabaseData.CurrentRecord.ToString());
			
			DataGridViewRow[] rows =
				DatabaseData.GetDatabaseRowData(DatabaseData.CurrentTable - 1);
			
			if(rows == null)
			{
				AddEvent("\tERROR: Invalid Row Data");
				return;
			}
			
			DataGridViewRow row = rows[DatabaseData.CurrentRecord - 1];
						
			if(row == null)
			{
				AddEvent("\tERROR: Invalid Row Data");
				return;
			}
			
			// AddCopy returns the 0-based index of the new grid row, and adding 1 makes it the
			// current record; e.g. a row appended at index 5 makes record 6 current, so later
			// actions work on the copy.
			DatabaseData.CurrentRecord = dataGridView.Rows.AddCopy(DatabaseData.CurrentRecord - 1) + 1;

			// Values come from the stored row fetched above and are written in cell order, so the
			// new grid row needs at least as many cells as the source row.
			int fieldCount = 0;
			foreach(DataGridViewCell cell in row.Cells)
			{
				dataGridView
					.Rows[DatabaseData.CurrentRecord - 1]
					.Cells[fieldCount++]
					.Value = cell.Value;
			}
			
			StoreData();
			UpdateDataRecordCount();
		}

		//
		// Handles the DB Delete action.
		//
		private delegate void DBDeleteDelegate(EventArgs e);
		private void action_DBDeleteEvent(object sender, EventArgs e)
		{
			if(InvokeRequired == true)
			{
				Invoke(new DBDeleteDelegate(DBDelete), new object[] { e });
				return;
			}
			DBDelete(e);
		}

		private void DBDelete(EventArgs e)
		{
			AddEvent("DB Delete");
			AddEvent("\tTable = " + DatabaseData.CurrentTable.ToString() + ", Record = " + DatabaseData.CurrentRecord.ToString());
			
			DataGridViewRow[] rows =
				DatabaseData.GetDatabaseRowData(DatabaseData.CurrentTable - 1);
			
			if(rows == null)
			{
				LogDatabaseAccessError(DatabaseData.CurrentSlot, DatabaseData.CurrentTable, DatabaseData.CurrentRecord, -1);
				return;
			}
			
			try
			{
				dataGridView.Rows.RemoveAt(DatabaseData.CurrentRecord - 1);
				
				// One remaining grid row or none counts as empty. In that case the grid is cleared
				// and the stored row data for DatabaseData.OldIndex is dropped before the pending
				// edit is committed.
				if(dataGridView.Rows.Count <= 1)
				{
					dataGridView.Rows.Clear();
					DatabaseData.ClearDatabaseRowData(DatabaseData.OldIndex);
					dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
				
				// set to dummy record:
				DatabaseData.CurrentRecord = -1;
				
				StoreData();
				UpdateDataRecordCount();
			}
			catch(Exception ex)
			{
				// A failure, such as a record number outside the grid, is only logged, and
				// StoreData and UpdateDataRecordCount are then skipped.
				AddEvent("\tError: " + ex.Message);
			}
			
			// select first record:
			if(dataGridView.Rows.Count > 1)
			{
				// Record 1 becomes current whenever more than one grid row remains, even after a
				// failed removal; otherwise a successful delete leaves CurrentRecord at -1.
				DatabaseData.CurrentRecord = 1;
				SelectCurrentDataGridRow();
			}
		}

		//
		// Handles the DB Prompt action.
		//
		private delegate void DBPromptDelegate(DBPromptEventArgs e);
		private void action_DBPromptEvent(object sender, DBPromptEventArgs e)
		{
			if(InvokeRequired == true)
			{
				Invoke(new DBPromptDelegate(DBPrompt), new object[] { e });
				return;
			}
			DBPrompt(e);
		}

		private void DBPrompt(DBPromptEventArgs e)
		{
			AddEvent("DB Prompt");
			AddEvent("\tTable = " + e.Index.ToString() + ", Field = " + e.Field.ToString());
			// The slot and table are taken from the event before the rows are fetched, so they
			// stay changed even when the read below fails.
			DatabaseData.CurrentSlot = e.Slot;
			DatabaseData.CurrentTable = e.Index;
			
			DataGridViewRow[] rows =
				DatabaseData.GetDatabaseRowData(DatabaseData.CurrentTable - 1);
			
			if(rows == null)
			{
				LogDatabaseAccessError(DatabaseData.CurrentSlot, DatabaseData.CurrentTable, DatabaseData.CurrentRecord, e.Field);
				return;
			}
			
			try
			{
				// A record or field out of range, or a null cell value, is reported through
				// LogDatabaseAccessError instead of escaping. In that case promptTextBox and
				// LastDBPrompt keep their earlier text.
				promptTextBox.Text = rows[DatabaseData.CurrentRecord - 1].Cells[e.Field - 1].Value.ToString();
				UserEntryTools.LastDBPrompt = promptTextBox.Text;
			}
			catch(Exception)
			{
				LogDatabaseAccessError(DatabaseData.CurrentSlot, DatabaseData.CurrentTable, DatabaseData.CurrentRecord, e.Field);
				return;
			}
			
			SelectCurrentDataGridRow();
		}

		//
		// Handles the DB Read action.
		//
		private delegate void DBReadDelegate(DBReadEventArgs e);
		private void action_DBReadEvent(object sender, DBReadEventArgs e)
		{
			if(InvokeRequired == true)
			{
				Invoke(new DBReadDelegate(DBRead), new object[] { e });
				return;
			}
			
			DBRead(e);
		}

		private void DBRead(DBReadEventArgs e)
		{
			AddEvent("DB Read");
			AddEvent("\tTable = " + DatabaseData.CurrentTable.ToString() + ", Field = " + e.Field.ToString());
			
			DataGridViewRow[] rows =
				DatabaseData.GetDatabaseRowData(DatabaseData.CurrentTable - 1);
			
			// The record range is checked before any indexing here: CurrentRecord must be from 1
			// to rows.Length.
			if(rows == null || DatabaseData.CurrentRecord < 1 || DatabaseData.CurrentRecord > rows.Length)
			{
				LogDatabaseAccessError(DatabaseData.CurrentSlot, DatabaseData.CurrentTable, DatabaseData.CurrentRecord, e.Field);
				return;
			}
			
			SelectCurrentDataGridRow();
			
			if(e.Field > rows[DatabaseData.CurrentRecord - 1].Cells.Count)
			{
				AddEvent("\tERROR: Invalid Table Column");
				return;
			}
			
			// The schema's field type, not the cell content, decides which user value is loaded.
			// ToUpper here uses the current culture. A type other than the four cases below loads
			// nothing, but the list is still refreshed.
			string fieldType = GetFieldType(e.Field).ToUpper();
			
			int intvalue;
			float fltvalue;
			switch(fieldType)
			{
				case "INTEGER":
					// A cell that does not parse leaves UserInteger at its previous value; the
					// REAL case below treats UserReal the same way.
					if(int.TryParse(rows[DatabaseData.CurrentRecord - 1].Cells[e.Field - 1].Value.ToString(), out intvalue))
					{
						UserEntryTools.UserInteger = intvalue;
					}
					break;
				
				case "STRING":
					// The cast needs the cell value to be a string or null.
					UserEntryTools.UserString = (string)rows[DatabaseData.CurrentRecord - 1].Cells[e.Field - 1].Value;
					break;
				
				case "TIMEDATE":
				case "DATETIME":
					// user strings are used for time and date
					UserEntryTools.UserDateTime = (string)rows[DatabaseData.CurrentRecord - 1].Cells[e.Field - 1].Value;
					break;
					
				case "REAL":
					if(float.TryParse(rows[DatabaseData.CurrentRecord - 1].Cells[e.Field - 1].Value.ToString(), out fltvalue))
					{
						UserEntryTools.UserReal = fltvalue;
					}
					break;
			}
			
			UserEntryTools.UpdateUserValues(userValueListBox);
		}

		private string GetFieldType(int field)
		{
			// Reads the field's declared type from the current table's schema; both numbers are
			// 1-based, e.g. table 2, field 3 reads SchemaList[1].FieldList[2].
			return DatabaseData.SchemaList[DatabaseData.CurrentTable - 1].FieldList[field - 1].DataType;
		}

		//
		// Handles the DB Search action.
		//
		private delegate void DBSearchDelegate(DBSearchEventArgs e);
		private void action_DBSearchEvent(object sender, DBSearchEventArgs e)
		{
			if(InvokeRequired == true)
			{
				Invoke(new DBSearchDelegate(DBSearch), new object[] { e });
				return;
			}
			
			DBSearch(e);
		}

		private void DBSearch(DBSearchEventArgs e)
		{
			AddEvent("DB Search: Search Type = " + e.SearchType);
			AddEvent("\tTable = " + e.Table.ToString());
			// Rows are fetched for e.Table before the current slot and table change, so a missing
			// table leaves the current position as it was.
			DataGridViewRow[] rows = DatabaseData.GetDatabaseRowData(e.Table - 1);
			
			if(rows == null)
			{
				LogDatabaseAccessError(e.Slot, e.Table, DatabaseData.CurrentRecord, e.Field);
				return;
			}
			
			DatabaseData.CurrentSlot = e.Slot;
			DatabaseData.CurrentTable = e.Table;
			
			switch(e.SearchType)
			{
				// FIRST and LAST first move to record 1 or to the last record, because the search
				// helpers start at the current record. NEXT and PREVIOUS start from the current
				// record itself, so a match on it returns it again.
				case "FIRST":
					DatabaseData.CurrentRecord = 1;
					DatabaseData.CurrentRecord = SearchForward(rows, e.Field, e.SearchType);
					break;
				
				case "NEXT":
					DatabaseData.CurrentRecord = SearchForward(rows, e.Field, e.SearchType);
					break;
				
				case "LAST":
					DatabaseData.CurrentRecord = rows.Length;
					DatabaseData.CurrentRecord = SearchBackward(rows, e.Field, e.SearchType);
					break;
				
				case "PREVIOUS":
					DatabaseData.CurrentRecord = SearchBackward(rows, e.Field, e.SearchType);
					break;
			}
			
			// The helpers return -1 when nothing matches, which falls back to record 1; e.g. LAST
			// with no match ends on the first record. An unknown search type leaves CurrentRecord
			// as it was before this clamp.
			if(DatabaseData.CurrentRecord < 1)
			{
				DatabaseData.CurrentRecord = 1;
			}
			
			SelectCurrentDataGridRow();
		}

		/// <summary>
		/// Scans from the current record to the end and returns the 1-based number of the first row
		/// whose field equals the user value for the field's schema type. It returns -1 for no
		/// match, for a type outside the four cases, or for any exception. A cell that will not
		/// parse throws, so a single non-numeric cell ends the whole search instead of being
		/// skipped.
		/// </summary>
		private int SearchForward(DataGridViewRow[] rows, int column, string searchType)
		{
			if(rows == null)
			{
				return -1;
			}
			
			try
			{
				switch(GetFieldType(column).ToUpper(CultureInfo.InvariantCulture))
				{
					case "INTEGER":
						AddEvent("\tINTEGER = " + UserEntryTools.UserInteger.ToString());
						
						// e.g. CurrentRecord 3 with 5 rows checks indexes 2, 3 and 4, and a match
						// at index 3 returns 4.
						for(int count = DatabaseData.CurrentRecord - 1; count < rows.Length; count++)
						{
							if(int.Parse(rows[count].Cells[column - 1].Value.ToString()) == UserEntryTools.UserInteger)
							{
								return count + 1;
							}
						}
						break;
					
					case "STRING":
						AddEvent("\tSTRING = " + UserEntryTools.UserString);
						
						for(int count = DatabaseData.CurrentRecord - 1; count < rows.Length; count++)
						{
							// String == compares content ordinally, and a null cell matches only a
							// null user string.
							if((string)rows[count].Cells[column - 1].Value == UserEntryTools.UserString)
							{
								return count + 1;
							}
						}
						break;
					
					case "TIMEDATE":
					case "DATETIME":
						AddEvent("\tTIMEDATE = " + UserEntryTools.UserDateTime);
						
						for(int count = DatabaseData.CurrentRecord - 1; count < rows.Length; count++)
						{
							if((string)rows[count].Cells[column - 1].Value == UserEntryTools.UserDateTime)
							{
								return count + 1;
							}
						}
						break;
					
					case "REAL":
						AddEvent("\tREAL = " + UserEntryTools.UserReal.ToString());
						
						for(int count = DatabaseData.CurrentRecord - 1; count < rows.Length; count++)
						{
							// Both sides are floats and must be exactly equal to match.
							if(float.Parse(rows[count].Cells[column - 1].Value.ToString()) == UserEntryTools.UserReal)
							{
								return count + 1;
							}
						}
						break;
				}
			}
			catch(Exception)
			{
				AddEvent("\tSearch Not Successful - Selecting first record.");
				return -1;
			}
			
			AddEvent("\tSearch Not Successful - Selecting first record.");
			return -1;
		}

		/// <summary>
		/// Mirrors SearchForward, walking from the current record down to the first and returning
		/// the 1-based number of the nearest match, or -1. A CurrentRecord above rows.Length makes
		/// the first index throw, which is caught and also gives -1.
		/// </summary>
		private int SearchBackward(DataGridViewRow[] rows, int column, string searchType)
		{
			if(rows == null)
			{
				return -1;
			}
			
			try
			{
				switch(GetFieldType(column).ToUpper(CultureInfo.InvariantCulture))
				{
					case "INTEGER":
						AddEvent("\tINTEGER = " + UserEntryTools.UserInteger.ToString());
						
						// e.g. LAST on 5 rows starts at index 4, and a match at index 1 returns
						// record 2.
						for(int count = DatabaseData.CurrentRecord - 1; count >= 0; count--)
						{
							if(int.Parse(rows[count].Cells[column - 1].Value.ToString()) == UserEntryTools.UserInteger)
							{
								return count + 1;
							}
						}
						break;
					
					case "STRING":
						AddEvent("\tSTRING = " + UserEntryTools.UserString);
						
						for(int count = DatabaseData.CurrentRecord - 1; count >= 0; count--)
						{
							if((string)rows[count].Cells[column - 1].Value == UserEntryTools.UserString)
							{
								return count + 1;
							}
						}
						break;
					
					case "TIMEDATE":
					case "DATETIME":
						AddEvent("\tTIMEDATE = " + UserEntryTools.UserDateTime);
						
						for(int count = DatabaseData.CurrentRecord - 1; count >= 0; count--)
						{
							if((string)rows[count].Cells[column - 1].Value == UserEntryTools.UserDateTime)
							{
								return count + 1;
							}
						}
						break;
					
					case "REAL":
						AddEvent("\tINTEGER = " + UserEntryTools.UserReal.ToString());
						
						for(int count = DatabaseData.CurrentRecord - 1; count >= 0; count--)
						{
							if(float.Parse(rows[count].Cells[column - 1].Value.ToString()) == UserEntryTools.UserReal)
							{
								return count + 1;
							}
						}
						break;
				}
			}
			catch(Exception)
			{
				AddEvent("\tSearch Not Successful - Selecting first record.");
				return -1;
			}
			
			AddEvent("\tSearch Not Successful - Selecting first record.");
			return -1;
		}
	}
}
