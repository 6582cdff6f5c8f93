/*
 * Handles the action engine's database, captured-value and print-text events, the editors opened
 * by double-clicking the register, accumulator, user-value and print-value lists, and the soft
 * keys and front-panel buttons. Each engine event handler marshals onto the UI thread and then
 * works on shared state. DatabaseData holds the current slot, table and record, UserEntryTools
 * holds the user values and the input modes, and fKeyIndex holds the soft-key page. DBSort and
 * GetDatabaseRecord must position the current record before DBWrite can use it. GetCapturedValue
 * fills the user values that SetPrintText, SetNumericPrintText and DBWrite later read. Most
 * buttons do one thing on the scale and something else while an input prompt is active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ProAction;
using System.Globalization;

namespace JalroRen {
    public partial class MainForm : Form {

        /// <summary>
        /// When raised off the UI thread, Control.Invoke runs DBSetCompare on the UI thread and
        /// blocks until it returns, and the early return stops it from running twice. The other
        /// action_ handlers below follow the same pattern.
        /// </summary>
        private void action_DBSetCompareEvent(object sender, DBSetCompareEventArgs e) {
            if (InvokeRequired) {
                this.Invoke(new DBSetCompareDelegate(DBSetCompare), new object[] { e });
                return;
            }

            DBSetCompare(e);
        }

        /// <summary>
        /// Only logs the compare and refreshes tool tips. No comparison is made here.
        /// </summary>
        private void DBSetCompare(DBSetCompareEventArgs e) {
            AddEvent("DB Set Compare, Condition " + e.ConditionNumber.ToString() + ", Type " + e.CompareType + ", Field = " + e.Field.ToString());
            UpdateToolTips();
        }

        private void action_DBSortEvent(object sender, DBSortEventArgs e) {
            if (InvokeRequired) {
                this.Invoke(new DBSortDelegate(DBSort), new object[] { e });
                return;
            }

            DBSort(e);
        }

        /// <summary>
        /// Moves the current position to the sorted table and resets it to record 1 before anything
        /// is checked. If the table turns out to have no rows, that new position stays in place.
        /// </summary>
        private void DBSort(DBSortEventArgs e) {
            AddEvent("DB Sort, Slot " + e.Slot.ToString() + ", Table " + e.Table.ToString() + ", Field = " + e.Field.ToString());
            DatabaseData.CurrentSlot = e.Slot;
            DatabaseData.CurrentTable = e.Table;
            DatabaseData.CurrentRecord = 1;

            // Table numbers are 1-based and GetDatabaseRowData takes a 0-based index, so table 3
            // reads index 2.
            DataGridViewRow[] rows = DatabaseData.GetDatabaseRowData(DatabaseData.CurrentTable-1);
            if (rows == null) {
                LogDatabaseAccessError(DatabaseData.CurrentSlot, DatabaseData.CurrentTable, DatabaseData.CurrentRecord, e.Field);
                return;
            }

            // Selects the table in the list box, which is 0-based, before sorting the grid.
            databaseTableListBox.SelectedIndex = e.Table - 1;

            try {
                // Field is a 1-based column number, so field 2 sorts Columns[1]. Any exception
                // from the sort, such as a field past the last column, is discarded so that
                // StoreData still runs.
                dataGridView.Sort(this.dataGridView.Columns[e.Field - 1], System.ComponentModel.ListSortDirection.Ascending);
            } catch (Exception) {
                // Swallow it.
            }
            StoreData();
        }

        private void action_DBWriteEvent(object sender, DBWriteEventArgs e) {
            if (InvokeRequired) {
                this.Invoke(new DBWriteDelegate(DBWrite), new object[] { e });
                return;
            }

            DBWrite(e);
        }

        /// <summary>
        /// Writes the user value whose type matches the field into the current record. The record
        /// must already have been positioned by DBSort or GetDatabaseRecord. A CurrentRecord of -1
        /// means no record is positioned, and the write is refused.
        /// </summary>
        private void DBWrite(DBWriteEventArgs e) {
            AddEvent("DB Write");
            AddEvent("\tField = " + e.Field.ToString());

            DataGridViewRow[] rows = DatabaseData.GetDatabaseRowData(DatabaseData.CurrentTable-1);
            if (rows == null || DatabaseData.CurrentRecord == -1) {
                LogDatabaseAccessError(DatabaseData.CurrentSlot, DatabaseData.CurrentTable, DatabaseData.CurrentRecord, e.Field);
                return;
            }

            // CurrentRecord is 1-based, so record 1 is rows[0].
            DataGridViewRow currentRow = rows[DatabaseData.CurrentRecord - 1];
            if (currentRow == null) {
                LogDatabaseAccessError(DatabaseData.CurrentSlot, DatabaseData.CurrentTable, DatabaseData.CurrentRecord, e.Field);
                return;
            }

            try {
                // The field type is compared in upper case, and both TIMEDATE and DATETIME take
                // the date-time string. An unrecognised type leaves the cell unchanged but still
                // calls StoreData. Any exception is logged as an access error instead of
                // propagating.
                String fieldType = GetFieldType(e.Field).ToUpper();
                if (fieldType == "INTEGER") {
                    rows[DatabaseData.CurrentRecord - 1].Cells[e.Field - 1].Value = UserEntryTools.UserInteger;
                } else if (fieldType == "REAL") {
                    rows[DatabaseData.CurrentRecord - 1].Cells[e.Field - 1].Value = UserEntryTools.UserReal;
                } else if (fieldType == "STRING") {
                    rows[DatabaseData.CurrentRecord - 1].Cells[e.Field - 1].Value = UserEntryTools.UserString;
                } else if (fieldType == "TIMEDATE" || fieldType == "DATETIME") {
                    rows[DatabaseData.CurrentRecord - 1].Cells[e.Field - 1].Value = UserEntryTools.UserDateTime;
                }

                StoreData();
            } catch (Exception) {
                LogDatabaseAccessError(DatabaseData.CurrentSlot, DatabaseData.CurrentTable, DatabaseData.CurrentRecord, e.Field);
            }

            // Reached after both a successful write and a caught exception, so the grid selection
            // is refreshed either way.
            SelectCurrentDataGridRow();
        }

        private void action_GetDatabaseRecordEvent(object sender, GetDatabaseRecordEventArgs e) {
            if (InvokeRequired) {
                this.Invoke(new GetDatabaseRecordDelegate(GetDatabaseRecord), new object[] { e });
                return;
            }

            GetDatabaseRecord(e);
        }

        /// <summary>
        /// Index is the 1-based table number, as in DBSort. MoveType selects the record. An
        /// unrecognised MoveType only changes the list box selection.
        /// </summary>
        private void GetDatabaseRecord(GetDatabaseRecordEventArgs e) {
            AddEvent("Get Database Record");
            AddEvent("\tSlot " + e.Slot.ToString() + ", Index " + e.Index.ToString() + ", Type = " + e.MoveType);

            int slot = e.Slot;
            int index = e.Index;

            DataGridViewRow[] rows = DatabaseData.GetDatabaseRowData(index-1);
            if (rows == null) {
                LogDatabaseAccessError(slot, index, DatabaseData.CurrentRecord, -1);
                return;
            }

            int recordCount = rows.Length;
            databaseTableListBox.SelectedIndex = index - 1;

            switch (e.MoveType) {
                case "FIRST":
                    DatabaseData.CurrentSlot = e.Slot;
                    DatabaseData.CurrentTable = e.Index;
                    DatabaseData.CurrentRecord = 1;
                    break;
                case "LAST":
                    DatabaseData.CurrentSlot = e.Slot;
                    DatabaseData.CurrentTable = e.Index;
                    // On an empty table LAST sets CurrentRecord to 0.
                    DatabaseData.CurrentRecord = recordCount;
                    break;
                case "NEXT":
                    // NEXT advances only while records remain. With 5 records and record 5
                    // current, nothing changes, and slot and table also keep their old values.
                    if (recordCount > DatabaseData.CurrentRecord) {
                        DatabaseData.CurrentSlot = e.Slot;
                        DatabaseData.CurrentTable = e.Index;
                        DatabaseData.CurrentRecord += 1;
                    }
                    break;
                case "PREVIOUS":
                    // PREVIOUS stops at record 1, and slot and table are likewise left alone at
                    // that edge.
                    if (DatabaseData.CurrentRecord > 1) {
                        DatabaseData.CurrentSlot = e.Slot;
                        DatabaseData.CurrentTable = e.Index;
                        DatabaseData.CurrentRecord -= 1;
                    }
                    break;
                case "CURRENT":
                    DatabaseData.CurrentSlot = e.Slot;
                    DatabaseData.CurrentTable = e.Index;
                    // CURRENT restores the tracked record for this table. With no tracked record
                    // (-1) and at least one row it falls back to record 1. With an empty table the
                    // -1 is stored, which makes a later DBWrite log an error.
                    if (DatabaseData.GetCurrentTrackedIndex(e.Index) == -1 && recordCount > 0) {
                        DatabaseData.CurrentRecord = 1;
                    } else {
                        DatabaseData.CurrentRecord = DatabaseData.GetCurrentTrackedIndex(e.Index);
                    }
                    
                    break;
            }
        }

        private void action_GetCapturedValueEvent(object sender, GetCapturedValueEventArgs e) {
            if (InvokeRequired) {
                this.Invoke(new GetCapturedValueDelegate(GetCapturedValue), new object[] { e });
                return;
            }

            GetCapturedValue(e);
        }

        #region action_GetCapturedValueEvent Methods
        /// <summary>
        /// Copies one captured value into the user value of the matching type and then refreshes
        /// the user-value list. An unrecognised CaptureType logs only the first line and still
        /// refreshes the list.
        /// </summary>
        private void GetCapturedValue(GetCapturedValueEventArgs e) {
            AddEvent("Get Captured Value: " + e.CaptureType);
            if (e.CaptureType == "LIVEWEIGHT") {
                AddEvent("\tGet Captured Value: " + e.CaptureType + ", Scale: " + e.Scale.ToString());
                // LIVEWEIGHT always reads the scale1 control, whatever e.Scale holds.
                UserEntryTools.UserReal = (float)scale1NumericUpDown.Value;
            } else if (e.CaptureType == "TRIPWEIGHT") {
                AddEvent("\tGet Captured Value: " + e.CaptureType);
                UserEntryTools.UserReal = LastExecutedTripValue.Value;
            } else if (e.CaptureType == "MOTION") {
                AddEvent("\tGet Captured Value: " + e.CaptureType + ", Scale: " + e.Scale.ToString());
                UserEntryTools.UserInteger = ScaleInfo.Motion ? 1 : 0;
            } else if (e.CaptureType == "REGISTER") {
                AddEvent("\tGet Captured Value: " + e.CaptureType + ", Regsiter Number: " + e.Index.ToString());
                // Registers 1 to 128 fill UserInteger, truncated by the cast, so 12.7 becomes 12.
                // Higher registers fill UserReal. The register editor below uses the same 128
                // split.
                if (e.Index <= 128) {
                    UserEntryTools.UserInteger = (int)RegisterTools.GetRegisterValue(e.Index);
                } else {
                    UserEntryTools.UserReal = RegisterTools.GetRegisterValue(e.Index);
                }
            } else if (e.CaptureType == "TIMEDATE" || e.CaptureType == "DATETIME") {
                AddEvent("\tGet Captured Value: " + e.CaptureType);
                DateTime now = DateTime.Now;
                // The date and time are both formatted in the current culture's short patterns.
                UserEntryTools.UserDateTime = now.ToShortDateString() + " " + now.ToShortTimeString();
            } else if (e.CaptureType == "DIGIN") {
                AddEvent("\tGet Captured Value: " + e.CaptureType + ", Digital Input Slot: " + e.Slot.ToString() + ", Digital Input: " + e.Bit.ToString());
                // Slot and Bit name the input as ConditionEngine numbers it: a slot above zero
                // moves the bit up by 8.
                UserEntryTools.UserInteger = DigitalIOManager.IsRelayOn(e.Bit + (e.Slot > 0 ? DigitalIOManager.MaxLEDs / 4 : 0)) ? 1 : 0;
            } else if (e.CaptureType == "TIMER") {
                AddEvent("\tGet Captured Value: " + e.CaptureType + ", Timer Number: " + e.Index.ToString());
                UserEntryTools.UserInteger = TimerManager.IsTimerRunning(e.Index) ? 1 : 0;
            } else if (e.CaptureType == "STEPSTATE" ) {
                AddEvent("\tGet Captured Value: " + e.CaptureType + ", Step Number: " + e.Index.ToString());
                // Step numbers are 1-based, so step 1 is stepList[0].
                UserEntryTools.UserInteger = stepList[e.Index - 1].Enabled ? 1 : 0;
            }

            UserEntryTools.UpdateUserValues(userValueListBox);
        }
        #endregion

        private void action_SetPrintTextEvent(object sender, SetPrintTextEventArgs e) {
            if (InvokeRequired) {
                this.Invoke(new SetPrintTextDelegate(SetPrintText), new object[] { e });
                return;
            }

            SetPrintText(e);
        }

        /// <summary>
        /// Copies the user value of the named type into print value Tag. INTEGER and REAL use the
        /// default culture-sensitive ToString. An unrecognised type only logs.
        /// </summary>
        private void SetPrintText(SetPrintTextEventArgs e) {
            AddEvent("Set Print Text: Tag = " + e.Tag.ToString() + ", Value Type = " + e.ValueType);

            if (e.ValueType == "INTEGER") {
                UserPrintValueTools.SetUserPrintValue(userPrintValueListBox, e.Tag, UserEntryTools.UserInteger.ToString());
            } else if (e.ValueType == "REAL") {
                UserPrintValueTools.SetUserPrintValue(userPrintValueListBox, e.Tag, UserEntryTools.UserReal.ToString());
            } else if (e.ValueType == "STRING") {
                UserPrintValueTools.SetUserPrintValue(userPrintValueListBox, e.Tag, UserEntryTools.UserString);
            } else if (e.ValueType == "TIMEDATE" || e.ValueType == "DATETIME") {
                UserPrintValueTools.SetUserPrintValue(userPrintValueListBox, e.Tag, UserEntryTools.UserDateTime);
            }
        }

        private void action_SetNumericPrintTextEvent(object sender, SetNumericPrintTextEventArgs e) {
            if (InvokeRequired) {
                this.Invoke(new SetNumericPrintTextDelegate(SetNumericPrintText), new object[] { e });
                return;
            }

            SetNumericPrintText(e);
        }

        /// <summary>
        /// Like SetPrintText but width-padded. INTEGER logs no precision. Any type other than
        /// INTEGER or REAL is logged, but no print value is set.
        /// </summary>
        private void SetNumericPrintText(SetNumericPrintTextEventArgs e) {
            if (e.ValueType == "INTEGER") {
                AddEvent("Set Numeric Print Text: Tag = " + e.Tag.ToString() + ", Value Type = " + e.ValueType + ", Width = " + e.Width.ToString());
            } else {
                AddEvent("Set Numeric Print Text: Tag = " + e.Tag.ToString() + ", Value Type = " + e.ValueType + ", Width = " + e.Width.ToString() + ", Precision = " + e.Precision.ToString());
            }
            
            string value = string.Empty;
            if (e.ValueType == "INTEGER") {
                value = GetFormattedUserInteger(e.Width);
                UserPrintValueTools.SetUserPrintValue(userPrintValueListBox, e.Tag, value);
            } else if (e.ValueType == "REAL") {
                value = GetFormattedUserReal(e.Width, e.Precision);
                UserPrintValueTools.SetUserPrintValue(userPrintValueListBox, e.Tag, value);
            }
        }

        /// <summary>
        /// Left-pads with spaces up to width. A longer value is returned unchanged, and a minus
        /// sign counts toward the length, so 42 at width 5 gives "   42".
        /// </summary>
        private string GetFormattedUserInteger(int width) {
            string result = UserEntryTools.UserInteger.ToString();
            if (result.Length < width) {
                for (int i = result.Length; i < width; i++) {
                    result = " " + result;
                }
            }

            return result;
        }

        /// <summary>
        /// Formats to six integer and six decimal digits, rounds to precision, strips leading
        /// zeros, then pads. Example: 3.14159, precision 2, width 8 gives "000003.141590", then
        /// "000003.140000", then "000003.14", then "3.14", then "    3.14".
        /// </summary>
        private string GetFormattedUserReal(int width, int precision) {
            string result = UserEntryTools.UserReal.ToString("000000.000000");
            result = AdjustPrecision(result, precision);
            result = RemovePrecedingZeroes(result);
            result = AdjustWidth(result, width);
            return result;
        }

        private string AdjustPrecision(string value, int precision) {
            // Parses with the same current culture that the format used, so the decimal separator
            // round-trips.
            double dTemp = Double.Parse(value);
            dTemp = Math.Round(dTemp, precision);
            value = dTemp.ToString("000000.000000");
            // Precision 0 or less keeps only the six integer digits after rounding, so 2.6 becomes
            // "000003" and later "3". A zero value becomes "000000", which trims to an empty
            // string and leaves only the padding spaces.
            if (precision <= 0) {
                return value.Substring(0, 6);   // strip the decimal point, no decimal numbers.
            }
            // The offsets rely on the format's layout: six integer digits, one separator and six
            // decimals, 13 characters in all. Precision 2 cuts 4 decimals, keeping the first 9
            // characters. Precision 6 or more keeps all 13.
            int zeroes = 6 - precision;
            if (zeroes > 0) {
                value = value.Substring(0, 13 - zeroes);
            }
            

            return value;
        }

        private string RemovePrecedingZeroes(string value) {
            // Removes every leading zero, including the one before the separator, so 0.5 at
            // precision 1 becomes ".5".
            return value.TrimStart('0');
        }

        private string AdjustWidth(string value, int width) {
            // Same space padding as GetFormattedUserInteger, and a value already at or past width
            // is returned as is.
            for (int i = value.Length; i < width; i++) {
                value = " " + value;
            }

            return value;
        }

        /// <summary>
        /// Only logs the step number and state.
        /// </summary>
        private void mitezaEngine_RunActionListEvent(object sender, RunActionListEventArgs e) {
            AddEvent("Run Action List: Step Number = " + e.StepNumber.ToString() + ", State = " + e.State);
        }

        /// <summary>
        /// Reads the register number from characters 1 to 3 of the item text and the current value
        /// from character 7 onward. Items must keep that layout or Substring and Int32.Parse throw.
        /// The edit is applied only when the dialog returns OK.
        /// </summary>
        private void registerListBox_DoubleClick(object sender, EventArgs e) {
            if (registerListBox.SelectedItems.Count == 1) {
                String selectedRegister = registerListBox.SelectedItems[0].ToString();
                String registerNumberText = selectedRegister.Substring(1, 3);
                int registerNumber = Int32.Parse(registerNumberText);
                String registerValueText = selectedRegister.Substring(7);

                using (PromptForValueForm pfvf = new PromptForValueForm("Register " + registerNumber.ToString() + " Value", registerValueText)) {
                    if (pfvf.ShowDialog() == DialogResult.OK) {
                        if (registerNumber <= 128) {
                            RegisterTools.UpdateRegisterValue(registerListBox, registerNumber, pfvf.IValue);
                        } else {
                            RegisterTools.UpdateRegisterValue(registerListBox, registerNumber, pfvf.FValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The scale number is the single character at position 7 and the value starts at position
        /// 11. The new value is always written as a float.
        /// </summary>
        private void accumulatorListBox_DoubleClick(object sender, EventArgs e) {
            if (accumulatorListBox.SelectedItems.Count == 1) {
                String selectedAccumulator = accumulatorListBox.SelectedItems[0].ToString();
                String scaleText = selectedAccumulator.Substring(7, 1);
                int scale = Int32.Parse(scaleText);
                String accumulatorValueText = selectedAccumulator.Substring(11);

                using (PromptForValueForm pfvf = new PromptForValueForm("Scale " + scaleText + " Accumulator", accumulatorValueText)) {
                    if (pfvf.ShowDialog() == DialogResult.OK) {
                        AccumulatorTools.UpdateAccumulator(accumulatorListBox, scale, pfvf.FValue);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a user-value list label to a type name. The checks run in order, so the first
        /// matching label wins. Date-time items return "DATE TIME" and unrecognised text returns an
        /// empty string. Both fall into the final else of userValueListBox_DoubleClick, which
        /// treats them as dates.
        /// </summary>
        private string GetValueTypeFromItemText(string itemText) {
            if (itemText.Contains("Integer:")) {
                return "INTEGER";
            } else if (itemText.Contains("Real:")) {
                return "REAL";
            } else if (itemText.Contains("String:")) {
                return "STRING";
            } else if (itemText.Contains("Date Time:")) {
                return "DATE TIME";
            }

            return String.Empty;
        }

        /// <summary>
        /// The dialog is seeded with the trimmed text between the first and second colon of the
        /// item, taken as its current value.
        /// </summary>
        private void userValueListBox_DoubleClick(object sender, EventArgs e) {
            if (userValueListBox.SelectedItems.Count == 1) {
                String selectedUserValue = userValueListBox.SelectedItems[0].ToString();
                String valueType = GetValueTypeFromItemText(selectedUserValue);
                String[] userValueArray = selectedUserValue.Split(':');
                userValueArray[1] = userValueArray[1].Trim();

                using (PromptForValueForm pfvf = new PromptForValueForm("User " + valueType + " Value", userValueArray[1])) {
                    try {
                        if (pfvf.ShowDialog() == DialogResult.OK) {
                            if (valueType == "INTEGER") {
                                UserEntryTools.UserInteger = pfvf.IValue;
                            } else if (valueType == "REAL") {
                                UserEntryTools.UserReal = pfvf.FValue;
                            } else if (valueType == "STRING") {
                                UserEntryTools.UserString = pfvf.SValue;
                            } else {
                                DateTime dtTemp;
                                // An unparseable date leaves UserDateTime unchanged. The list is
                                // still refreshed below.
                                if (!DateTime.TryParse(pfvf.SValue, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out dtTemp)) {
                                    MessageBox.Show(this, "Invalid Date Time Format.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                } else {
                                    UserEntryTools.UserDateTime = dtTemp.ToShortDateString() + " " + dtTemp.ToShortTimeString();
                                }
                            }
                        }

                        // Runs whether the dialog was confirmed or cancelled, so the list always
                        // reflects the current user values.
                        UserEntryTools.UpdateUserValues(userValueListBox);
                    } finally {
                        pfvf.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// The print value number comes from characters 1 and 2. The value starts at character 6,
        /// and text shorter than 6 characters throws, which is caught and gives an empty starting
        /// value.
        /// </summary>
        private void userPrintValueListBox_DoubleClick(object sender, EventArgs e) {
            if (userPrintValueListBox.SelectedItems.Count == 1) {
                String selectedUserValue = userPrintValueListBox.SelectedItems[0].ToString();
                String userValueNumberText = selectedUserValue.Substring(1, 2);
                int userValueNumber = Int32.Parse(userValueNumberText);
                string result;
                try {
                    result = selectedUserValue.Substring(6);
                } catch (Exception) {
                    result = string.Empty;
                }

                using (PromptForValueForm pfvf = new PromptForValueForm("User Print Value " + userValueNumber.ToString(), result)) {
                    if (pfvf.ShowDialog() == DialogResult.OK) {
                        UserPrintValueTools.SetUserPrintValue(userPrintValueListBox, userValueNumber, pfvf.SValue);
                    }
                }
            }
        }

        /// <summary>
        /// Seeds the dialog with the current consecutive number. An entry of 0 is stored as 1, and
        /// the button caption is updated to the stored number.
        /// </summary>
        private void consecutiveNumberButton_Click(object sender, EventArgs e) {
            using (PromptForValueForm pfvf = new PromptForValueForm("Consecutive Number", ConsecutiveNumber.GetCurrentConsecutiveNumber().ToString())) {
                try {
                    if (pfvf.ShowDialog() == DialogResult.OK) {
                        int newNumber = pfvf.IValue == 0 ? 1 : pfvf.IValue;
                        ConsecutiveNumber.SetConsecutiveNumber(newNumber);
                        consecutiveNumberButton.Text = "Consecutive Number: " + newNumber.ToString();
                    }
                } finally {
                    pfvf.Dispose();
                }
            }
        }

        /// <summary>
        /// Turns an on-screen soft key position from 1 to 4 into a user key number by adding the
        /// page offset fKeyIndex. Key 2 on the page with fKeyIndex 3 reads keys[4]. Both branches
        /// compute the same index.
        /// </summary>
        private int GetUserKeyNumber(int softKeyNumber) {
            softKeyNumber--;    // we are projecting the softkey to an array, so if we come in as 1, it will fail, the index needs to be 0.
            SoftKey[] keys = GetUserKeyArray();
            if (fKeyIndex == 0) {
                return keys[softKeyNumber].UserKeyNumber;
            } else {
                return keys[softKeyNumber + fKeyIndex].UserKeyNumber;
            }
        }

        /// <summary>
        /// In non-prompted input the typed text is an auxiliary format number, checked against 1 to
        /// MAX_AUXILIARY_FORMAT, and unparseable text becomes 0 and fails that check. F3KeyPress
        /// then takes its non-prompted branch and calls ClosePrompt before the format is printed.
        /// In prompted input F1 closes the prompt. Otherwise it presses the first visible user key.
        /// </summary>
        private void F1KeyPress() {
            if (UserEntryTools.InNonPromptedInputMode) {
                int formatNumber;
                if (!Int32.TryParse(UserEntryTools.UserInput, out formatNumber)) {
                    formatNumber = 0;
                    // Force an error
                }
                if (formatNumber < 1 || formatNumber > OptionSettings.MAX_AUXILIARY_FORMAT) {
                    MessageBox.Show(this, "Invalid Auxiliary Print Format: Must be 1 - 20.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // This is here because we are not sitting through a full cycle.
                F3KeyPress();

                printOutputRichTextBox.AppendText("----- Auxiliary Format " + formatNumber.ToString() + " -----" + "\n");
                printOutputRichTextBox.AppendText(Printing.ProcessPrintFormat(optionSettings.GetAuxiliaryFormat(formatNumber), optionSettings));
                printOutputRichTextBox.ScrollToCaret();
                // The caption is re-read from ConsecutiveNumber after printing rather than
                // incremented here.
                consecutiveNumberButton.Text = "Consecutive Number: " + ConsecutiveNumber.GetCurrentConsecutiveNumber().ToString();
                return;
            } else if (UserEntryTools.InPromptedInputMode) {
                ClosePrompt();
                return;
            } else {
                SoftKey[] keys = GetUserKeyArray();
                int userKeyNumber = GetUserKeyNumber(1);
                // User key numbers are 1-based. A key flagged SystemKey is ignored and not logged.
                if (keys[userKeyNumber - 1].SystemKey) {
                    return;
                }
                SoftKeyTools.PressKey(userKeyNumber);
                AddEvent("User Key Number " + userKeyNumber.ToString() + " Pressed");
            }
        }

        /// <summary>
        /// In non-prompted input the typed text is a tare. It is rejected if unparseable, if too
        /// large, or if zero or negative. Example: weight 50 and a control Minimum of -10 allow a
        /// tare up to 60.
        /// </summary>
        private void F2KeyPress() {
            if (UserEntryTools.InNonPromptedInputMode) {
                float tare;
                if (!float.TryParse(UserEntryTools.UserInput, out tare)) {
                    MessageBox.Show(this, "Invalid Tare Weight.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Reject a tare larger than the weight on the scale above its lowest allowed
                // value, because subtracting it below would push the up-down control below its
                // Minimum.
                if (tare > (ScaleInfo.CurrentWeight - (float)scale1NumericUpDown.Minimum)) {
                    MessageBox.Show(this, "Invalid Tare: Too much weight.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (tare < 0.0000001) {
                    MessageBox.Show(this, "Invalid Tare Weight.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Records the tare, switches to net and subtracts the tare from the displayed
                // weight. F3KeyPress then closes the prompt.
                grossNetLabel.Text = "N";
                ScaleInfo.TareWeight = tare;
                ScaleInfo.CurrentMode = Mode.NetMode;

                scale1NumericUpDown.Value -= (decimal)tare;
                // This is here because we are not sitting through a full cycle.
                F3KeyPress();
            } else {
                // Outside non-prompted input, including prompted input, F2 presses its user key
                // only when the key has a label.
                if (f2TextBox.Text.Length == 0) {
                    return;
                }
                SoftKey[] keys = GetUserKeyArray();
                int userKeyNumber = GetUserKeyNumber(2);
                if (keys[userKeyNumber - 1].SystemKey) {
                    return;
                }

                SoftKeyTools.PressKey(userKeyNumber);
                AddEvent("User Key Number " + userKeyNumber.ToString() + " Pressed");
            }
        }

        /// <summary>
        /// Closes the prompt in non-prompted input. Otherwise it presses the third visible user key
        /// when that key has a label.
        /// </summary>
        private void F3KeyPress() {
            if (UserEntryTools.InNonPromptedInputMode) {
                ClosePrompt();
                return;
            }
            if (f3TextBox.Text.Length == 0) {
                return;
            }

            SoftKey[] keys = GetUserKeyArray();
            int userKeyNumber = GetUserKeyNumber(3);
            if (keys[userKeyNumber - 1].SystemKey) {
                return;
            }

            SoftKeyTools.PressKey(userKeyNumber);
            AddEvent("User Key Number " + userKeyNumber.ToString() + " Pressed");
        }

        /// <summary>
        /// Ignored during non-prompted input. A "MORE =&gt;" label pages the menu instead of
        /// pressing a key. The page also advances after a real key press unless that press left the
        /// form in prompted input.
        /// </summary>
        private void F4KeyPress() {
            if (!UserEntryTools.InNonPromptedInputMode) {
                if (f4TextBox.Text != "MORE =>") {
                    SoftKey[] keys = GetUserKeyArray();
                    int userKeyNumber = GetUserKeyNumber(4);
                    if (keys[userKeyNumber - 1].SystemKey) {
                        return;
                    }

                    SoftKeyTools.PressKey(userKeyNumber);
                    AddEvent("User Key Number " + userKeyNumber.ToString() + " Pressed");
                } else {
                    AddEvent("Display the Next Menu via MORE");
                }

                if (!UserEntryTools.InPromptedInputMode) {
                    ShowNextFKeyMenu();
                }
            }
        }

        /// <summary>
        /// Cycles fKeyIndex through 0, 3, 6 and 9, showing three keys plus "MORE =&gt;", and covers
        /// keys[0] to keys[9]. From 0 with more than 3 keys it shows keys 3 to 5 and moves to 3.
        /// From 6 with at least 9 it shows key 9 and moves to 9. Otherwise it shows the first page
        /// and sets 9, so adding 3 gives 12, which wraps to 0.
        /// </summary>
        private void ShowNextFKeyMenu() {
            SoftKey[] keys = GetUserKeyArray();

            if (fKeyIndex == 0 && GetMaxUserKeyIndex() > 3) {
                SetUserKeyText(keys[3].Text, keys[4].Text, keys[5].Text, "MORE =>");
            } else if (fKeyIndex == 3 && GetMaxUserKeyIndex() >= 6) {
                SetUserKeyText(keys[6].Text, keys[7].Text, keys[8].Text, "MORE =>");
            } else if (fKeyIndex == 6 && GetMaxUserKeyIndex() >= 9) {
                SetUserKeyText(keys[9].Text, "", "", "MORE =>");
            } else {
                if (GetMaxUserKeyIndex() > 3) {
                    SetUserKeyText(keys[0].Text, keys[1].Text, keys[2].Text, "MORE =>");
                } else {
                    // With at most 3 as the highest user key index there is no paging, and keys[3]
                    // takes the fourth slot.
                    SetUserKeyText(keys[0].Text, keys[1].Text, keys[2].Text, keys[3].Text);
                }

                fKeyIndex = 9;
            }

            fKeyIndex += 3;
            if (fKeyIndex >= 12) {
                fKeyIndex = 0;
            }
        }

        /// <summary>
        /// On the scale this zeroes the weight. During input it increments the last typed digit and
        /// wraps 9 to 0, so "19" becomes "10". An empty prompt or a non-digit last character does
        /// nothing.
        /// </summary>
        private void ZeroButtonPress() {
            if (!UserEntryTools.InNonPromptedInputMode && !UserEntryTools.InPromptedInputMode) {
                scale1NumericUpDown.Value = 0;
                AddEvent("Manual Scale Zero");
            } else {
                if (String.IsNullOrEmpty(promptTextBox.Text)) {
                    return;
                }
                string digit = promptTextBox.Text.Substring(promptTextBox.Text.Length - 1);
                int myDigit;
                if (!int.TryParse(digit, out myDigit)) {
                    return;
                }
                myDigit++;
                if (myDigit >= 10) {
                    myDigit = 0;
                }
                
                promptTextBox.Text = promptTextBox.Text.Remove(promptTextBox.Text.Length - 1);
                promptTextBox.Text += myDigit.ToString();
                // The large SelectionStart moves the caret to the end of the text. The typed text
                // is then copied back to UserInput, which InputKeyPress reads.
                promptTextBox.SelectionStart = 5000;
                UserEntryTools.UserInput = promptTextBox.Text;
            }
        }

        /// <summary>
        /// From gross, the mode changes to net only when a nonzero tare is set, and the tare is
        /// subtracted. From net, the tare is added back. During input it decrements the last digit
        /// and wraps 0 to 9.
        /// </summary>
        private void GrossNetButtonPress() {
            if (!UserEntryTools.InNonPromptedInputMode && !UserEntryTools.InPromptedInputMode) {
                if (ScaleInfo.CurrentMode == Mode.GrossMode) {
                    if ((Math.Abs(ScaleInfo.TareWeight) > 0.0000001)) {
                        ScaleInfo.CurrentMode = Mode.NetMode;
                        grossNetLabel.Text = "N";
                        scale1NumericUpDown.Value -= (decimal)ScaleInfo.TareWeight;
                    }
                } else {
                    ScaleInfo.CurrentMode = Mode.GrossMode;
                    grossNetLabel.Text = "G";
                    scale1NumericUpDown.Value += (decimal)ScaleInfo.TareWeight;
                }
            } else {
                if (String.IsNullOrEmpty(promptTextBox.Text)) {
                    return;
                }
                string digit = promptTextBox.Text.Substring(promptTextBox.Text.Length - 1);
                int myDigit;
                if (!int.TryParse(digit, out myDigit)) {
                    return;
                }
                if (myDigit == 0) {
                    myDigit = 9;
                }
                else {
                    myDigit--;
                }
                
                promptTextBox.Text = promptTextBox.Text.Remove(promptTextBox.Text.Length - 1);
                promptTextBox.Text += myDigit.ToString();
                promptTextBox.SelectionStart = 5000;
                UserEntryTools.UserInput = promptTextBox.Text;
            }
        }

        private void MenuButtonPress() {
            toolsOptionsToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// If the gross weight is zero or below and a tare is set, the tare is cleared and gross is
        /// shown, returning before "Manual Tare" is logged. Otherwise the gross weight becomes the
        /// tare and the net display reads 0. During input the button deletes the last typed
        /// character.
        /// </summary>
        private void TareButtonPress() {

            if (!UserEntryTools.InNonPromptedInputMode && !UserEntryTools.InPromptedInputMode) {
                if (ScaleInfo.GrossWeight <= 0 && Math.Abs(ScaleInfo.TareWeight) > 0.0000001) {
                    scale1NumericUpDown.Value = (decimal)ScaleInfo.GrossWeight;
                    ScaleInfo.TareWeight = 0;
                    ScaleInfo.CurrentMode = Mode.GrossMode;
                    grossNetLabel.Text = "G";
                    return;
                } else {
                    ScaleInfo.TareWeight = ScaleInfo.GrossWeight;
                    scale1NumericUpDown.Value = 0;
                    ScaleInfo.CurrentMode = Mode.NetMode;
                    grossNetLabel.Text = "N";
                }
                AddEvent("Manual Tare");
            } else {
                if (!string.IsNullOrEmpty(promptTextBox.Text)) {
                    promptTextBox.Text = promptTextBox.Text.Substring(0, promptTextBox.Text.Length - 1);
                    promptTextBox.SelectionStart = 5000;
                    UserEntryTools.UserInput = promptTextBox.Text;
                }
            }
        }

        /// <summary>
        /// Converts the tare and displayed weight by 2.2, so 11 lb becomes 5 kg and back. The units
        /// label decides the direction. During input the button appends a "0".
        /// </summary>
        private void UnitsButtonPress() {
            if (!UserEntryTools.InNonPromptedInputMode && !UserEntryTools.InPromptedInputMode) {
                if (unitsLabel.Text == "lb") {
                    ScaleInfo.TareWeight = ScaleInfo.TareWeight / 2.2f;
                    scale1NumericUpDown.Value /= 2.2M;
                    ScaleInfo.CurrentUnits = Units.kg;
                    unitsLabel.Text = "kg";
                } else {
                    ScaleInfo.TareWeight = ScaleInfo.TareWeight * 2.2f;
                    scale1NumericUpDown.Value *= 2.2M;
                    ScaleInfo.CurrentUnits = Units.lb;
                    unitsLabel.Text = "lb";
                }
                AddEvent("Units Changed");
            } else {
                promptTextBox.Text += "0";
                promptTextBox.SelectionStart = 5000;
                UserEntryTools.UserInput = promptTextBox.Text;
            }
        }

        /// <summary>
        /// Outside prompted input, including non-prompted input, it prints the gross or net format
        /// for the current mode. During prompted input it sends an Enter key press to the prompt
        /// box handler.
        /// </summary>
        private void PrintEnterButtonPress() {
            AddEvent("Print/Enter Key Pressed");
            if (!UserEntryTools.InPromptedInputMode) {
                if (ScaleInfo.CurrentMode == Mode.GrossMode) {
                    printOutputRichTextBox.AppendText("\n----- Gross Format -----\n");
                    printOutputRichTextBox.AppendText(Printing.ProcessPrintFormat(optionSettings.GrossFormat, optionSettings));
                } else {
                    printOutputRichTextBox.AppendText("\n----- Net Format -----\n");
                    printOutputRichTextBox.AppendText(Printing.ProcessPrintFormat(optionSettings.NetFormat, optionSettings));
                }

                printOutputRichTextBox.ScrollToCaret();
                consecutiveNumberButton.Text = "Consecutive Number: " + ConsecutiveNumber.GetCurrentConsecutiveNumber().ToString();
            } else {
                promptTextBox_KeyPress(this, new KeyPressEventArgs(Convert.ToChar(Keys.Enter)));
            }
        }

        /// <summary>
        /// In non-prompted input the soft keys are relabelled to match F1 (print an auxiliary
        /// format), F2 (tare) and F3 (close the prompt). The prompt box is loaded from UserInput
        /// with the caret at the end.
        /// </summary>
        private void InputKeyPress() {
            if (UserEntryTools.InNonPromptedInputMode) {
                SetUserKeyText("Print", "Tare", "Cancel", "");
            }
            promptTextBox.Text = UserEntryTools.UserInput;
            promptTextBox.Focus();
            promptTextBox.Select(5000, 0);
        }
    }
}
