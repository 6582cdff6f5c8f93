/*
 * Drives the simulated indicator's front panel and the database-table editor on the main form.
 * Clicks on the indicator picture are hit-tested against fixed rectangles and routed to key
 * handlers, which append to the shared UserEntryTools input buffer. Typing into the prompt box
 * either builds a plain numeric entry or, in prompted mode, parses and saves a typed user value
 * when Enter is pressed. The table list and the grid stay in step with DatabaseData:
 * DatabaseData.OldIndex names the table the grid shows, and rows are stored back before a switch
 * and on every add or remove. Import and export move pipe-delimited lines between files and the
 * grid, and AddEvent writes timestamped log lines, passing them to the UI thread when needed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Globalization;
using ProAction;

namespace JalroRen
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Appends one keypad digit to the shared input buffer, then lets InputKeyPress refresh the
        /// display; from idle it first enters non-prompted mode, so a digit pressed from rest
        /// starts a new entry, e.g. buffer "12" plus key '3' gives "123".
        /// </summary>
        private void NumericKeyPress(char character)
        {
            //If we are not in some sort of input mode, we need to set up the input mode for normal; that is
            //when we don't show any prompt, but are showing the last data movement instead
            if (!UserEntryTools.InNonPromptedInputMode && 
                !UserEntryTools.InPromptedInputMode)
            {
                UserEntryTools.InNonPromptedInputMode = true;    
            }
            UserEntryTools.UserInput = UserEntryTools.UserInput + character;
            InputKeyPress();
        }
        /// <summary>
        /// Adds a decimal point at most once: on a buffer such as "1.5" a second press changes
        /// nothing and also skips InputKeyPress, so the display is not refreshed.
        /// </summary>
        private void DecimalKeyPress()
        {
            if (!UserEntryTools.InNonPromptedInputMode &&
                !UserEntryTools.InPromptedInputMode)
            {
                UserEntryTools.InNonPromptedInputMode = true;
            }
            if (!UserEntryTools.UserInput.Contains("."))
            {
                UserEntryTools.UserInput += ".";
                InputKeyPress();        
            }
        }
        /// <summary>
        /// In non-prompted mode the buffer is emptied; in prompted mode it is reset to the prompt
        /// text plus a space, using the database prompt when one is set and the generic label
        /// otherwise; outside both modes only InputKeyPress runs.
        /// </summary>
        private void ClearKeyPress()
        {
            //If we are in Non Prompted Input Mode, just blank the screen
            if (UserEntryTools.InNonPromptedInputMode)
            {
                UserEntryTools.UserInput = string.Empty;
            }
                //If we are in Prompted Mode, show the prompt
            else if (UserEntryTools.InPromptedInputMode)
            {
                // The prompt box is filled before the buffer is reset below, so its text comes
                // from the input state as it stood when the key was pressed.
                ShowPrompt();
                if (UserEntryTools.LastDBPrompt.Length > 0)
                {
                    // The trailing space matches the prefix that promptTextBox_KeyPress strips on
                    // Enter (the database prompt plus one space), so both places must build it the
                    // same way.
                    UserEntryTools.UserInput = UserEntryTools.LastDBPrompt + " ";
                }
                else
                {
                    UserEntryTools.UserInput = "Enter user data: ";
                }
            }
            InputKeyPress();
        }

        /// <summary>
        /// Returns at once when reportEvents is false; otherwise builds one log line of local date,
        /// time and description, ending in CRLF, and appends it on the UI thread.
        /// </summary>
        private void AddEvent(string eventDescription)
        {
            if (!reportEvents)
            {
                return;
            }
            string timeString, todayString, logLine;
            // One reading of the clock, so every part comes from the same instant.
            DateTime now = DateTime.Now;
            // Each part is zero-padded to a fixed width, e.g. 9:05:03 with 7 ms gives
            // "09:05:03.007", so log lines stay aligned.
            timeString = string.Format("{0:00}:{1:00}:{2:00}.{3:000}", now.Hour, now.Minute, now.Second, now.Millisecond);
            todayString = string.Format("{0} {1}", now.ToShortDateString(), timeString);

            logLine = todayString + ":   " + eventDescription + "\r\n";
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has appended the line,
                // which keeps log lines from different threads in call order.
                this.Invoke(new DisplayEventDelegate(AddEventUI), new object[] { logLine });
            }
            else
            {
                AddEventUI(logLine);
            }
        }
        /// <summary>
        /// Runs only on the UI thread, reached directly or through Invoke; it appends the line and
        /// then scrolls the box to the caret.
        /// </summary>
        private void AddEventUI(string eventText)
        {
            mitezaEventsRichTextBox.AppendText(eventText);
            mitezaEventsRichTextBox.ScrollToCaret();  
        }

        /// <summary>
        /// Puts the prompt and the current input into the prompt box and parks the caret at the
        /// end. Without a database prompt, any "Enter user data: " already in the buffer is removed
        /// before the label is added once. This keeps the label from doubling after ClearKeyPress
        /// has put it into the buffer.
        /// </summary>
        private void ShowPrompt()
        {
            //If we are in, or just entering prompted mode, show the appropriate text
            if (UserEntryTools.LastDBPrompt.Length > 0)
            {
                promptTextBox.Text = UserEntryTools.PromptAndInput;
            }
            else
            {
                promptTextBox.Text = "Enter user data: " + UserEntryTools.UserInput.Replace("Enter user data: ", string.Empty);
            }

            //This is odd - if I combine the two calls below into a single one (i.e. set focus and select) the 
            //select call doesn't work.  You'd think you could combine these all into the same function call, but no go
            promptTextBox.Focus();
            // A start of 5000 lies past the end of any ordinary prompt text; TextBox clamps a
            // start beyond the text length to that length, so the caret lands at the end with
            // nothing selected.
            promptTextBox.Select(5000, 0);
        }

        /// <summary>
        /// Leaves both entry modes and empties the database prompt, the prompt box and the input
        /// buffer in one step, then restores the user key labels, so the next keystroke starts from
        /// idle.
        /// </summary>
        private void ClosePrompt()
        {
            //Clear out the prompts
            UserEntryTools.InPromptedInputMode = UserEntryTools.InNonPromptedInputMode = false;
            UserEntryTools.LastDBPrompt = promptTextBox.Text = UserEntryTools.UserInput = String.Empty;

            //Restore the user keys
            InitializeUserKeys();
        }

        /// <summary>
        /// From idle, a digit or '.' starts non-prompted entry. In prompted mode, Enter takes the
        /// box text minus its prompt prefix, parses it by PromptedValueType, and logs, saves and
        /// selects it in the user value list; printable ASCII is appended and backspace trims. In
        /// the other modes, only digits, '.' and backspace reach the buffer, and other printable
        /// keys are marked handled so the box drops them.
        /// </summary>
        private void promptTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            //This is how we decide how and what to handle data entry into the prompt
            //If we are in a standard input mode, i.e. just typing numbers directly to put into a 
            //weight field, then we do that.  Once we detect that we're entering in numbers, or any 
            //non-keyboard character, we transition into Non-Prompted Mode
            if (!UserEntryTools.InNonPromptedInputMode && 
                !UserEntryTools.InPromptedInputMode)
            {
                //If the entered value is a number or a decimal, we need to go into the Non Prompted mode
                if (char.IsNumber(e.KeyChar) || ('.' == e.KeyChar))
                {
                    // The buffer is emptied so that leftovers from an earlier state are dropped;
                    // the digit itself is appended further down in this same call, by the
                    // non-prompted branch.
                    UserEntryTools.UserInput = string.Empty;
                    UserEntryTools.InNonPromptedInputMode = true;
                    // Relabels the user keys for numeric entry; the fourth key gets no label.
                    SetUserKeyText("Print", "Tare", "Cancel", "");
                }
            }

            //If we are in a prompted input mode where we enter user data - the secured
            //onboard data - then respected prompted based behavior
            if (UserEntryTools.InPromptedInputMode)
            {
                if (e.KeyChar == '\r')
                {
                    //Extract the prompt value so we can process it
                    string entry;
                    // The prefix removed must be the one ClearKeyPress and ShowPrompt put in
                    // front. Replace drops every occurrence, so the same text typed inside the
                    // value is removed as well; e.g. prompt "ID:" and box text "ID: 42" give "42".
                    if (UserEntryTools.LastDBPrompt.Length > 0)
                    {
                        entry = promptTextBox.Text.Replace(UserEntryTools.LastDBPrompt + " ", string.Empty);
                    }
                    else
                    {
                        entry = promptTextBox.Text.Replace("Enter user data: ", string.Empty);
                    }

                    // Each case validates before it stores anything; the list row selected after a
                    // save is fixed per type: INTEGER 0, REAL 1, STRING 2, DATETIME 3.
                    switch (UserEntryTools.PromptedValueType)
                    {
                        case "INTEGER":
                            try
                            {
                                // NumberStyles.Integer allows surrounding whitespace and a leading
                                // sign but no group separators, and signs follow the current
                                // culture, so " -12 " gives -12 while "1,000" fails.
                                UserEntryTools.UserInteger = int.Parse(entry, NumberStyles.Integer, CultureInfo.CurrentCulture);
                                AddEvent("Saved User INTEGER: " + entry);
                                UserEntryTools.UpdateUserValues(this.userValueListBox);
                                userValueListBox.SelectedIndex = 0;
                            }
                            catch (Exception)
                            {
                                // On a bad value the error is shown, the prompt is redrawn and the
                                // method returns before ClosePrompt, so prompted mode stays active
                                // for another try.
                                MessageBox.Show(this, "Invalid INTEGER Value.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ShowPrompt();
                                return;
                            }
                            break;
                        case "REAL":
                            try
                            {
                                // NumberStyles.Float allows a sign, a decimal point and an
                                // exponent but no group separator; the decimal separator follows
                                // the current culture, so "2,5" parses only where the comma is the
                                // decimal mark.
                                UserEntryTools.UserReal = float.Parse(entry, NumberStyles.Float, CultureInfo.CurrentCulture);
                                AddEvent("Saved User REAL: " + entry);
                                UserEntryTools.UpdateUserValues(this.userValueListBox);
                                userValueListBox.SelectedIndex = 1;
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(this, "Invalid REAL Value.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ShowPrompt();
                                return;
                            }
                            break;
                        case "STRING":
                            // A STRING entry needs no check: any text, empty included, is saved as
                            // typed.
                            UserEntryTools.UserString = entry;
                            AddEvent("Saved User STRING: " + entry);
                            UserEntryTools.UpdateUserValues(this.userValueListBox);
                            userValueListBox.SelectedIndex = 2;
                            break;
                        case "DATETIME":
                            try
                            {
                                // The parsed DateTime is thrown away; parsing only validates the
                                // entry, and the typed text itself is what UserDateTime keeps.
                                DateTime.Parse(entry, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal);
                                UserEntryTools.UserDateTime = entry;
                                AddEvent("Saved User DATETIME: " + entry);
                                UserEntryTools.UpdateUserValues(this.userValueListBox);
                                userValueListBox.SelectedIndex = 3;
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(this, "Invalid DATETIME Value.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ShowPrompt();
                                return;
                            }
                            break;
                        default:
                            // An unknown type string throws out of the key handler with prompted
                            // mode still set.
                            throw new ApplicationException("Invalid Prompt Value Type: " + UserEntryTools.PromptedValueType);
                    }

                    //Clear the prompt and return to the standard mode
                    ClosePrompt();
                    InitializeUserKeys();
                }
                else if (e.KeyChar >= ' ' && e.KeyChar <= '~')
                {
                    // Only printable ASCII, from space to tilde, goes into the buffer; other
                    // control keys besides Enter and backspace leave it unchanged.
                    UserEntryTools.UserInput += e.KeyChar;
                }
                else if (e.KeyChar == 8) //Backspace
                {
                    // When the buffer ends up empty after trimming, including when it held a
                    // single character, the key is marked handled and the text box keeps its text.
                    ProcessUserInputBackSpace();
                    if (UserEntryTools.UserInput.Length == 0)
                    {
                        e.Handled = true;
                    }
                }

            }
            else
            {
                if (e.KeyChar == 8) //Backspace
                {
                    // Backspace trims the buffer but is not marked handled, so the text box also
                    // erases its last character.
                    ProcessUserInputBackSpace();
                }
                if (e.KeyChar >= '0' && e.KeyChar <= '9')
                {
                    UserEntryTools.UserInput += e.KeyChar;
                }
                else if (e.KeyChar == '.')
                {
                    // A typed '.' is appended without the one-point check that DecimalKeyPress
                    // makes.
                    UserEntryTools.UserInput += e.KeyChar;
                }
                else if (e.KeyChar >= ' ' && e.KeyChar <= '~')
                {
                    // Letters and other printable keys are swallowed, so both the box and the
                    // buffer hold only digits and points.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Drops the last character of the buffer, e.g. "12.5" becomes "12."; an empty buffer is
        /// returned early, because Remove(-1) would throw.
        /// </summary>
        private void ProcessUserInputBackSpace()
        {
            int length = UserEntryTools.UserInput.Length;
            if (length == 0)
            {
                return;
            }

            UserEntryTools.UserInput = UserEntryTools.UserInput.Remove(length - 1);
        }

        /// <summary>
        /// Saves the grid into the table it was showing, rebuilds the columns for the newly
        /// selected table and loads that table's stored rows. An OldIndex of -1 means no table has
        /// been shown yet, so the first selection stores nothing; selecting the same index again
        /// also skips the store.
        /// </summary>
        private void databaseTableListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //If there is a data grid to store back before changing, do that first
            if (DatabaseData.OldIndex != databaseTableListBox.SelectedIndex &&
                DatabaseData.OldIndex != -1)
            {
                StoreData();
            }

            //Update the data grid and load the new table data, then update the old index. While
            //the grid is rebuilt OldIndex is -1, so the rows cleared on the way empty no table.
            DatabaseData.OldIndex = -1;
            UpdateDataGrid();
            LoadData();
            // Set last, so that later grid events store into the table now on screen.
            DatabaseData.OldIndex = databaseTableListBox.SelectedIndex;
        }
        /// <summary>
        /// Build out the rows added to the appropriate DatabaseData table.  
        /// </summary>
        /// <param name="rowArray">The rows to store</param>
        private void StoreRows(ref DataGridViewRow[] rowArray)
        {
            //If we have the blank row at the bottom, always store one less row then the gridview
            rowArray = new DataGridViewRow[dataGridView.Rows.Count - 1];
            // The last grid row is the new-row placeholder, so all but it are copied; e.g. three
            // filled rows plus the blank line give an array of 3 holding the grid's own row
            // objects.
            for (int i = 0; i < dataGridView.Rows.Count - 1; i++)
            {
                rowArray[i] = dataGridView.Rows[i];
            }
        }
        /// <summary>
        /// Store off the rows to the selected array - typically called before switching to a new array
        /// </summary>
        private void StoreData()
        {
            //No data to store: the table is empty, so its stored rows go too
            if (dataGridView.Rows.Count <= 1)
            {
                // A grid holding only the placeholder, or no rows, has no records, so the table's
                // stored rows are cleared instead of saving an empty array.
                DatabaseData.ClearDatabaseRowData(DatabaseData.OldIndex);
                return;
            }

            //Store the rows
            DataGridViewRow[] rows = null;
            // StoreRows replaces the null array through the ref parameter.
            StoreRows(ref rows);
            // Rows go under OldIndex, the table the grid was showing, because by the time a
            // selection change calls this the list already points at the new table.
            DatabaseData.SetDatabaseRowData(rows, DatabaseData.OldIndex);
            dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        /// <summary>
        /// Loads the data from previously stored into the grid box
        /// </summary>
        private void LoadData()
        {
            //If we don't have data we can just load it up
            dataGridView.Rows.Clear();

            //Get the row data
            int index = databaseTableListBox.SelectedIndex;
            // Reads the stored rows of the newly selected table; null means nothing is stored, and
            // the cleared grid is left with no rows.
            DataGridViewRow[] rows = DatabaseData.GetDatabaseRowData(index);

            if (rows != null)
            {
                // AddRange fires RowsAdded, which calls StoreData again; the stored copy already
                // holds these rows.
                dataGridView.Rows.AddRange(rows);
            }
        }
        /// <summary>
        /// Rebuilds the grid with one column per field of the selected table's schema, in schema
        /// order, using the field name as both column name and header. SchemaList is indexed by
        /// list box position, so the list and the schemas must stay in the same order.
        /// </summary>
        private void UpdateDataGrid()
        {
            // Clearing the columns also clears every row, so this must run before LoadData and
            // after StoreData. The rows are cleared first: under Mono, clearing the columns of a
            // grid that holds rows loses the new-row placeholder, and the next row added takes
            // its place.
            dataGridView.Rows.Clear();
            dataGridView.Columns.Clear();

            DatabaseSchema schema = DatabaseData.SchemaList[databaseTableListBox.SelectedIndex];
            foreach (DatabaseField field in schema.FieldList)
            {
                dataGridView.Columns.Add(field.Name, field.Name);
            }
        }

        /// <summary>
        /// Each added row, whether typed, imported or loaded, writes the whole grid back to
        /// DatabaseData and refreshes the count label, so the stored table follows the grid without
        /// an explicit save.
        /// </summary>
        private void dataGridView_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            StoreData();
            UpdateDataRecordCount();
        }

        /// <summary>
        /// Removals store the grid the same way, so deleting rows in the grid also updates the
        /// stored table.
        /// </summary>
        private void dataGridView_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
        {
            StoreData();
            UpdateDataRecordCount();
        }

        /// <summary>
        /// Counts records as grid rows minus the new-row placeholder, e.g. 4 rows give "Table Data
        /// (3 Records)"; a grid with no rows reports 0 rather than -1.
        /// </summary>
        private void UpdateDataRecordCount()
        {
            int recCount = 0;
            if (dataGridView.Rows.Count > 0)
            {
                recCount = dataGridView.Rows.Count - 1;    
            }
            databaseDataLabel.Text = string.Format("Table Data ({0} Records)", recCount.ToString());
        }

        private void indicatorPictureBox_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Counts all four edges as inside, unlike Rectangle.Contains, which leaves out the right
        /// and bottom edges. For example, the zero key (30, 84, 58, 32) accepts X from 30 to 88 and
        /// Y from 84 to 116.
        /// </summary>
        private bool MouseClickInRectangle(Point clickPoint, Rectangle rect)
        {
            if (clickPoint.X >= rect.X && 
                clickPoint.X <= rect.X + rect.Width &&
                clickPoint.Y >= rect.Y &&
                clickPoint.Y <= rect.Y + rect.Height
                )
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Draws an 8 by 8 red dot centred on the click straight onto the picture box, outside the
        /// Paint cycle, and starts clickTimer; the dot stays until the tick repaints the box. The
        /// Graphics and the brush are disposed after drawing.
        /// </summary>
        private void ShowClick(Point location)
        {
            Graphics graphics = indicatorPictureBox.CreateGraphics();
            SolidBrush brush = new SolidBrush(Color.Red);
            Rectangle rect = new Rectangle(location.X - 4, location.Y - 4, 8, 8);
            graphics.FillEllipse(brush, rect);
            clickTimer.Start();
            graphics.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Stopping the timer makes each click give exactly one tick; Invalidate forces a repaint,
        /// which wipes the dot.
        /// </summary>
        private void clickTimer_Tick(object sender, EventArgs e)
        {
            clickTimer.Stop();
            indicatorPictureBox.Invalidate();
        }

        /// <summary>
        /// Hit-tests the click against fixed pixel rectangles of the pictured front panel; the
        /// first match flashes a dot and calls its key handler, and a click outside all of them
        /// does nothing. The coordinates are in picture box pixels, so they must move with the
        /// panel image.
        /// </summary>
        private void indicatorPictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            // The three left keys share X 30 and the three right keys X 448, stacked at Y 84, 132
            // and 178; the four function keys form one row at Y 112.
            Rectangle zeroRectangle             = new Rectangle(30, 84, 58, 32);
            Rectangle grossNetRectangle         = new Rectangle(30, 132, 58, 32);
            Rectangle menuRectangle             = new Rectangle(30, 178, 58, 32);
            Rectangle tareRectangle             = new Rectangle(448, 84, 58, 32);
            Rectangle unitsRectangle            = new Rectangle(448, 132, 58, 32);
            Rectangle printRectangle            = new Rectangle(448, 178, 58, 32);
            Rectangle f1Rectangle               = new Rectangle(145, 112, 58, 35);
            Rectangle f2Rectangle               = new Rectangle(208, 112, 58, 35);
            Rectangle f3Rectangle               = new Rectangle(268, 112, 58, 35);
            Rectangle f4Rectangle               = new Rectangle(330, 112, 58, 35);
            // The keypad has two rows: the top row at Y 166 is 1 to 5 then CLR, and the bottom row
            // at Y 196 is 6 to 9, 0, then the decimal point.
            Rectangle num1Rectangle             = new Rectangle(115, 166, 43, 23);
            Rectangle num2Rectangle             = new Rectangle(168, 166, 43, 23);
            Rectangle num3Rectangle             = new Rectangle(221, 166, 43, 23);
            Rectangle num4Rectangle             = new Rectangle(273, 166, 43, 23);
            Rectangle num5Rectangle             = new Rectangle(325, 166, 43, 23);
            Rectangle clrRectangle              = new Rectangle(378, 166, 43, 23);
            Rectangle num6Rectangle             = new Rectangle(116, 196, 43, 23);
            Rectangle num7Rectangle             = new Rectangle(168, 196, 43, 23);
            Rectangle num8Rectangle             = new Rectangle(221, 196, 43, 23);
            Rectangle num9Rectangle             = new Rectangle(273, 196, 43, 23);
            Rectangle num0Rectangle             = new Rectangle(325, 196, 43, 23);
            Rectangle decimalRectangle          = new Rectangle(378, 196, 43, 23);

            if (MouseClickInRectangle(e.Location, zeroRectangle))
            {
                ShowClick(e.Location);
                ZeroButtonPress();
                return;
            }
            if (MouseClickInRectangle(e.Location, grossNetRectangle))
            {
                ShowClick(e.Location);
                GrossNetButtonPress();
                return;
            }
            if (MouseClickInRectangle(e.Location, menuRectangle))
            {
                ShowClick(e.Location);
                MenuButtonPress();
                return;
            }
            if (MouseClickInRectangle(e.Location, tareRectangle))
            {
                ShowClick(e.Location);
                TareButtonPress();
                return;
            }
            if (MouseClickInRectangle(e.Location, unitsRectangle))
            {
                ShowClick(e.Location);
                UnitsButtonPress();
                return;
            }
            if (MouseClickInRectangle(e.Location, printRectangle))
            {
                ShowClick(e.Location);
                PrintEnterButtonPress();
                return;
            }
            if (MouseClickInRectangle(e.Location, f1Rectangle))
            {
                ShowClick(e.Location);
                F1KeyPress();
                return;
            }
            if (MouseClickInRectangle(e.Location, f2Rectangle))
            {
                ShowClick(e.Location);
                F2KeyPress();
                return;
            }
            if (MouseClickInRectangle(e.Location, f3Rectangle))
            {
                ShowClick(e.Location);
                F3KeyPress();
                return;
            }
            if (MouseClickInRectangle(e.Location, f4Rectangle))
            {
                ShowClick(e.Location);
                F4KeyPress();
                return;
            }
            if (MouseClickInRectangle(e.Location, num1Rectangle))
            {
                ShowClick(e.Location);
                NumericKeyPress('1');
                return;
            }
            if (MouseClickInRectangle(e.Location, num2Rectangle))
            {
                ShowClick(e.Location);
                NumericKeyPress('2');
                return;
            }
            if (MouseClickInRectangle(e.Location, num3Rectangle))
            {
                ShowClick(e.Location);
                NumericKeyPress('3');
                return;
            }
            if (MouseClickInRectangle(e.Location, num4Rectangle))
            {
                ShowClick(e.Location);
                NumericKeyPress('4');
                return;
            }
            if (MouseClickInRectangle(e.Location, num5Rectangle))
            {
                ShowClick(e.Location);
                NumericKeyPress('5');
                return;
            }
            if (MouseClickInRectangle(e.Location, num6Rectangle))
            {
                ShowClick(e.Location);
                NumericKeyPress('6');
                return;
            }
            if (MouseClickInRectangle(e.Location, num7Rectangle))
            {
                ShowClick(e.Location);
                NumericKeyPress('7');
                return;
            }
            if (MouseClickInRectangle(e.Location, num8Rectangle))
            {
                ShowClick(e.Location);
                NumericKeyPress('8');
                return;
            }
            if (MouseClickInRectangle(e.Location, num9Rectangle))
            {
                ShowClick(e.Location);
                NumericKeyPress('9');
                return;
            }
            if (MouseClickInRectangle(e.Location, num0Rectangle))
            {
                ShowClick(e.Location);
                NumericKeyPress('0');
                return;
            }
            if (MouseClickInRectangle(e.Location, decimalRectangle))
            {
                ShowClick(e.Location);
                DecimalKeyPress();
                return;
            }
            // CLR is tested last although it sits in the top row; none of the rectangles overlap,
            // so the order of the tests never changes which key is chosen.
            if (MouseClickInRectangle(e.Location, clrRectangle))
            {
                ShowClick(e.Location);
                ClearKeyPress();
                return;
            }
        }

        /// <summary>
        /// Imports into the selected table only when the user confirms a file, then refreshes the
        /// record label; the using block disposes the dialog.
        /// </summary>
        private void importButton_Click(object sender, System.EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.RestoreDirectory = true;
                dlg.Title = "Data Import";
                dlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ImportDatabaseFile(dlg);
                    UpdateDataRecordCount();
                }
            }
        }
        /// <summary>
        /// Replaces the selected table's contents with the file's lines, each split on '|' into
        /// cells in column order, e.g. "A|12|x" fills three cells with "A", "12" and "x".
        /// </summary>
        private void ImportDatabaseFile(OpenFileDialog dlg)
        {
            char[] delims = { '|' };

            //Clear the existing file first
            DatabaseData.ClearDatabaseRowData(databaseTableListBox.SelectedIndex);
            // Both the stored rows and the grid are emptied before the file is read, so if
            // ProcessImport throws, the table has already been cleared.
            dataGridView.Rows.Clear();

            //Process the imported file
            List<string> data = Import.ProcessImport(dlg.FileName);
            foreach (string read in data)
            {
                string[] fields = read.Split(delims);
                // Each added row fires RowsAdded, which stores the whole grid back to the table,
                // so the stored copy grows row by row during the import.
                dataGridView.Rows.Add(fields);
            }
        }
        /// <summary>
        /// Writes the grid's rows to the chosen file only on OK; the dialog asks before overwriting
        /// an existing file.
        /// </summary>
        private void exportButton_Click(object sender, System.EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.OverwritePrompt = true;
                dlg.RestoreDirectory = true;
                dlg.Title = "Data Export";
                dlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    List<string> exportData = GetDataRowsForExport();
                    Export.ProcessExport(dlg.FileName, exportData);
                }
            }
        }
        /// <summary>
        /// Builds one '|'-joined line per grid row, the reverse of the import split, writing empty
        /// text for null cells; e.g. cells "A", null and "3" give "A||3". Every grid row is read,
        /// the new-row placeholder included, and lines that Export.IsEmptyRow flags are left out.
        /// </summary>
        private List<string> GetDataRowsForExport()
        {
            List<string> rows = new List<string>();
            StringBuilder builder = new StringBuilder();
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Setting Length to 0 lets one builder be reused for every row.
                builder.Length = 0;
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    if (row.Cells[i].Value != null)
                    {
                        builder.Append(row.Cells[i].Value.ToString());    
                    }
                    else
                    {
                        builder.Append("");
                    }

                    // Separators go only between cells, so n columns give n-1 pipes and no
                    // trailing one.
                    if (i + 1 != dataGridView.Columns.Count)
                    {
                        builder.Append("|");
                    }
                }
                string rowString = builder.ToString();
                if (!Export.IsEmptyRow(rowString))
                {
                    rows.Add(rowString);
                }
            }
            return rows;
        }

        #region Delegates
        /// <summary>
        /// DisplayEventDelegate matches AddEventUI and carries AddEvent's log line through Invoke;
        /// each of the other delegate types takes either a single event-args value or no argument.
        /// </summary>
        private delegate void ActivateStepDelegate(ActivateStepEventArgs e);
        private delegate void AddToAccumulatorDelegate(AccumulateScaleEventArgs e);
        private delegate void ClearAccumulatorDelegate(ClearAccumulatorEventArgs e);
        private delegate void ClearRegisterDelegate(ClearRegisterEventArgs e);
        private delegate void ClearRegistersDelegate();
        private delegate void ClearTareDelegate(ClearTareEventArgs e);
        private delegate void DBSetCompareDelegate(DBSetCompareEventArgs e);
        private delegate void DBSortDelegate(DBSortEventArgs e);
        private delegate void DBWriteDelegate(DBWriteEventArgs e);
        private delegate void DeactivateStepDelegate(DeactivateStepEventArgs e);
        private delegate void DecrementRegisterDelegate(DecrementRegisterEventArgs e);
        private delegate void DigitalOutputEventDelegate(DigitalOutputEventArgs e);
        private delegate void DisplayEventDelegate(string eventText);
        private delegate void GetCapturedValueDelegate(GetCapturedValueEventArgs e);
        private delegate void GetDatabaseRecordDelegate(GetDatabaseRecordEventArgs e);
        private delegate void GetTimerDelegate(GetTimerEventArgs e);
        private delegate void IncrementRegisterDelegate(IncrementRegisterEventArgs e);
        private delegate void PauseEventDelegate();
        private delegate void PrintEventDelegate(PrintEventArgs e);
        private delegate void ReadFromRegisterDelegate(ReadFromRegisterEventArgs e);
        private delegate void ResetEventDelegate();
        private delegate void RestoreEventDelegate();
        private delegate void RunActionListDelegate(RunActionListEventArgs e);
        private delegate void SetNumericPrintTextDelegate(SetNumericPrintTextEventArgs e);
        private delegate void SetPrintTextDelegate(SetPrintTextEventArgs e);
        private delegate void SetTareDelegate(SetTareEventArgs e);
        private delegate void SetTimerDelegate(SetTimerEventArgs e);
        private delegate void StartTimerDelegate(StartTimerEventArgs e);
        private delegate void StopTimerDelegate(StopTimerEventArgs e);
        private delegate void TareScaleDelegate(TareScaleEventArgs e);
        private delegate void UserAddDelegate(UserAddEventArgs e);
        private delegate void UserClearDelegate(UserClearEventArgs e);
        private delegate void UserGetDelegate(UserGetEventArgs e);
        private delegate void UserSubtractDelegate(UserSubtractEventArgs e);
        private delegate void WriteToRegisterDelegate(WriteToRegisterEventArgs e);
        #endregion
    }
}
