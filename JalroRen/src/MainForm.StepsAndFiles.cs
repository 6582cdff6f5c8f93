/*
 * Builds and drives the simulator's main window: it sets up the LED relay panel, weight display,
 * soft keys and timers, and it loads, saves and closes four kinds of file. A .MITEZASim file
 * replaces optionSettings, while a Revolution .rev file is imported into it; a PCEE file fills
 * stepList and the step list views; a DBE file fills DatabaseData and the table list. Whenever
 * optionSettings changes, InitializeScaleProperties, InitializeUserKeys and InitializeRelayNames
 * must run again so the controls match it. configurationFilename, optionSettings, stepList,
 * ledArray and reportEvents are shared by all these handlers, and ledArray must exist before relay
 * names are applied.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using ProAction;

namespace JalroRen
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            // The designer controls must exist before the list boxes are loaded and the LED
            // controls are gathered below.
            InitializeComponent();

            // An empty name means the settings have never been saved; the Save handler uses this
            // to fall through to Save As.
            configurationFilename = String.Empty;

            // The parameterless OptionSettings is the default configuration, the same one
            // CloseMITEZASim returns to.
            optionSettings = new OptionSettings();
            RegisterTools.LoadEmptyRegisters(registerListBox);
            AccumulatorTools.LoadEmptyAccumulators(accumulatorListBox);
            UserEntryTools.LoadEmptyUserValues(userValueListBox);
            UserPrintValueTools.LoadEmptyValues(userPrintValueListBox);

            // Must run before InitializeRelayNames, which is called from MainForm_Load and indexes
            // ledArray.
            SetupLEDs();

            reportEvents = true;

            // The view menu starts unchecked; FormClosing stores "Indicator" only when it is
            // checked, otherwise "Full".
            indicatorViewToolStripMenuItem.Checked = false;

            mainStatusStrip.SizingGrip = false;
        }

        /// <summary>
        /// Putting the LEDUserControls in this array makes it easier to manipulate with code.
        /// </summary>
        private void SetupLEDs()
        {
            // Index i holds ledUserControl(i+1), so array slot 0 is relay 1; InitializeRelayNames
            // and the state-change handler both rely on this one-based relay numbering.
            ledArray = new LEDUserControl[DigitalIOManager.MaxLEDs];

            ledArray[0] = ledUserControl1;
            ledArray[1] = ledUserControl2;
            ledArray[2] = ledUserControl3;
            ledArray[3] = ledUserControl4;
            ledArray[4] = ledUserControl5;
            ledArray[5] = ledUserControl6;
            ledArray[6] = ledUserControl7;
            ledArray[7] = ledUserControl8;
            ledArray[8] = ledUserControl9;
            ledArray[9] = ledUserControl10;
            ledArray[10] = ledUserControl11;
            ledArray[11] = ledUserControl12;
            ledArray[12] = ledUserControl13;
            ledArray[13] = ledUserControl14;
            ledArray[14] = ledUserControl15;
            ledArray[15] = ledUserControl16;
            ledArray[16] = ledUserControl17;
            ledArray[17] = ledUserControl18;
            ledArray[18] = ledUserControl19;
            ledArray[19] = ledUserControl20;
            ledArray[20] = ledUserControl21;
            ledArray[21] = ledUserControl22;
            ledArray[22] = ledUserControl23;
            ledArray[23] = ledUserControl24;
            ledArray[24] = ledUserControl25;
            ledArray[25] = ledUserControl26;
            ledArray[26] = ledUserControl27;
            ledArray[27] = ledUserControl28;
            ledArray[28] = ledUserControl29;
            ledArray[29] = ledUserControl30;
            ledArray[30] = ledUserControl31;
            ledArray[31] = ledUserControl32;

            // Every LED shares one handler, which works out the relay number from the sending
            // control's name.
            for (int i = 0; i < DigitalIOManager.MaxLEDs; i++)
            {
                ledArray[i].StateChangedEvent += ledUserControl_StateChangedEvent;
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The three Initialize calls read optionSettings, which at this point still holds the
            // defaults from the constructor.
            InitializeScaleProperties();
            InitializeUserKeys();
            InitializeRelayNames();

            // Every 200 ms the weight entered in the scale box is copied into ScaleInfo and the
            // standstill and center-of-zero indicators are refreshed.
            updateWeightTimer = new Timer();
            updateWeightTimer.Interval = 200;
            updateWeightTimer.Tick += updateWeightTimer_Tick;
            updateWeightTimer.Start();

            // Drives TimerManager at its own tick period, independent of the weight timer.
            timerTickTimer = new Timer();
            timerTickTimer.Interval = TimerManager.TimerTickPeriod;
            timerTickTimer.Tick += timerTickTimer_Tick;
            timerTickTimer.Start();

            // The click timer is created and wired here but not started in this method.
            clickTimer = new Timer();
            clickTimer.Interval = 150;
            clickTimer.Tick += clickTimer_Tick;

            // No PCEE program is loaded yet, so start and stop stay disabled until OpenPCEEFile
            // enables start.
            mitezaProgramStartToolStripMenuItem.Enabled = false;
            mitezaProgramStopToolStripMenuItem.Enabled = false;
            startMITEZAToolStripButton.Enabled = false;
            stopMITEZAToolStripButton.Enabled = false;

            // because the standard property editor gives me the Web tab
            programActivityTabPage.BackColor = Color.FromArgb(22, 39, 50);

            // Sets the button's starting caption to consecutive number 1.
            consecutiveNumberButton.Text = "Consecutive Number: 1";

            // restore the user's preferences
            AppSettings appSettings = new AppSettings();
            // Only the exact string "Indicator" switches the view; any other stored value leaves
            // the full view.
            if (appSettings.ViewMode == "Indicator")
            {
                indicatorViewToolStripMenuItem.PerformClick();
            }
            
            // when starting the program with arguments, there will only be 1 file argument
            if (Program.openFileName.Length > 0)
            {
                // Any command-line file is opened as a .MITEZASim configuration, whatever its
                // extension.
                OpenMITEZASimFile(Program.openFileName);
            }
        }

        /// <summary>
        /// Save the user's preferences
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If the user cancels the save prompt, or cancels the Save As dialog it may lead to,
            // closing is cancelled and nothing below runs, so the timer and settings stay as they
            // are.
            if (optionSettings.IsDirty)
            {
                if (!HandleDirtyFileOnClose())
                {
                    e.Cancel = true;
                    return;
                }
            }

            // The weight timer is stopped and disposed before the engine is stopped.
            updateWeightTimer.Stop();
            updateWeightTimer.Dispose();

            // The engine and its steps are only torn down when an engine was created.
            if (mitezaEngine != null)
            {
                StopMITEZAEngine();
                stepList.Clear();
            }

            AppSettings appSettings = new AppSettings();

            // Only the view mode is persisted here; the configuration itself is saved through
            // HandleDirtyFileOnClose.
            appSettings.ViewMode = indicatorViewToolStripMenuItem.Checked ? "Indicator" : "Full";

            appSettings.Write();
        }

        /// <summary>
        /// Copies weight limits, step size and decimal places from optionSettings into the scale
        /// entry box and resets its value to zero.
        /// </summary>
        private void InitializeScaleProperties()
        {
            scale1NumericUpDown.Minimum = (decimal)optionSettings.MinimumWeight;
            scale1NumericUpDown.Maximum = (decimal)optionSettings.MaximumWeight;
            scale1NumericUpDown.Increment = (decimal)optionSettings.CountBy;

            int decimalPlaces = GetDecimalsFromDecimalFormat(optionSettings.DecimalFormat);
            // GetDecimalsFromDecimalFormat returns a negative count for formats that end in zeros,
            // such as -2 for "8888800"; the box cannot show negative places, so these are clamped
            // to 0.
            scale1NumericUpDown.DecimalPlaces = (decimalPlaces <= 0) ? 0 : decimalPlaces;

            // Starts every load at zero, so the weight timer then publishes 0 to ScaleInfo.
            scale1NumericUpDown.Value = 0.0M;
        }

        /// <summary>
        /// Only four user key boxes exist on screen, so at most four texts are shown at once.
        /// </summary>
        private void SetUserKeyText(string userKey1Text, string userKey2Text, string userKey3Text, string userKey4Text)
        {
            f1TextBox.Text = userKey1Text;
            f2TextBox.Text = userKey2Text;
            f3TextBox.Text = userKey3Text;
            f4TextBox.Text = userKey4Text;
        }

        /// <summary>
        /// Any soft key with a text value of string.empty is an empty soft key.
        /// The soft key text can be either "MITEZA" or "SYSTEM". Either one is a system key.
        /// </summary>
        private SoftKey[] GetUserKeyArray()
        {
            // Builds a fresh array of ten keys from optionSettings on each call, so it always
            // reflects the current settings object.
            SoftKey[] softKeys = new SoftKey[10];

            softKeys[0] = new SoftKey(optionSettings.SoftKey1Text, optionSettings.SoftKey1UserKeyNumber, optionSettings.IsSystemSoftKey1);
            softKeys[1] = new SoftKey(optionSettings.SoftKey2Text, optionSettings.SoftKey2UserKeyNumber, optionSettings.IsSystemSoftKey2);
            softKeys[2] = new SoftKey(optionSettings.SoftKey3Text, optionSettings.SoftKey3UserKeyNumber, optionSettings.IsSystemSoftKey3);
            softKeys[3] = new SoftKey(optionSettings.SoftKey4Text, optionSettings.SoftKey4UserKeyNumber, optionSettings.IsSystemSoftKey4);
            softKeys[4] = new SoftKey(optionSettings.SoftKey5Text, optionSettings.SoftKey5UserKeyNumber, optionSettings.IsSystemSoftKey5);
            softKeys[5] = new SoftKey(optionSettings.SoftKey6Text, optionSettings.SoftKey6UserKeyNumber, optionSettings.IsSystemSoftKey6);
            softKeys[6] = new SoftKey(optionSettings.SoftKey7Text, optionSettings.SoftKey7UserKeyNumber, optionSettings.IsSystemSoftKey7);
            softKeys[7] = new SoftKey(optionSettings.SoftKey8Text, optionSettings.SoftKey8UserKeyNumber, optionSettings.IsSystemSoftKey8);
            softKeys[8] = new SoftKey(optionSettings.SoftKey9Text, optionSettings.SoftKey9UserKeyNumber, optionSettings.IsSystemSoftKey9);
            softKeys[9] = new SoftKey(optionSettings.SoftKey10Text, optionSettings.SoftKey10UserKeyNumber, optionSettings.IsSystemSoftKey10);

            return softKeys;
        }

        /// <summary>
        /// Returns the zero-based index of the last soft key with non-empty text. For example, with
        /// text on keys 1, 2 and 6 it returns 5. With no text at all it returns 0, the same as when
        /// only key 1 has text.
        /// </summary>
        private int GetMaxUserKeyIndex()
        {
            int index = 0;

            SoftKey[] softKeyArray = GetUserKeyArray();

            // Scans all ten keys without stopping early, so the last non-empty one wins even if
            // there are gaps before it.
            for (int i = 0; i <= 9; i++)
            {
                if (softKeyArray[i].Text.Length > 0)
                {
                    index = i;
                }
            }

            return index;
        }

        private void InitializeUserKeys()
        {
            SoftKey[] userKeyArray = GetUserKeyArray();

            // An index of 3 or less means every defined key fits in the four boxes.
            if (GetMaxUserKeyIndex() <= 3)
            {
                SetUserKeyText(userKeyArray[0].Text,
                    userKeyArray[1].Text,
                    userKeyArray[2].Text,
                    userKeyArray[3].Text);
            }
            else
            {
                // More than four keys are defined, so the fourth box becomes a "MORE =>" entry and
                // shows only the first three texts.
                SetUserKeyText(userKeyArray[0].Text,
                    userKeyArray[1].Text,
                    userKeyArray[2].Text,
                    "MORE =>");
            }

            // Resets the key paging position to the first bank each time the key texts are
            // reloaded.
            fKeyIndex = 0;
        }
        
        private void InitializeRelayNames()
        {
            for (int i = 0; i < DigitalIOManager.MaxLEDs; i++)
            {
                // Relay names are numbered from 1, so slot 0 gets relay 1's name.
                ledArray[i].RelayName = optionSettings.GetRelayName(i + 1);
            }
        }
        
        /// <summary>
        /// Should never get here because all decimal formats have either a decimal point or a set of zeroes.
        /// But, just in case.
        /// </summary>
        private int GetDecimalsFromDecimalFormat(String format)
        {
            // Counts the digits after the point, assuming a format of eight characters: "8888.888"
            // has its point at index 4 and gives 7 - 4 = 3, and "88.88888" gives 5.
            if (format.Contains("."))
            {
                return 7 - format.IndexOf('.');
            }

            // "8888880" has one zero and gives -1; "8888800" gives -2. A format such as "8888888",
            // with neither a point nor a zero, falls through to 0.
            if (format.Contains("0"))
            {
                // decimals are negative when no decimal point is used in the format
                return -CountZeros(format);
            }

            // get here only if the decimal format is invalid
            return 0;
        }

        private int CountZeros(String format)
        {
            int count = 0;

            foreach(char c in format)
            {
                if (c == '0') count++;
            }

            return count;
        }

        private void updateWeightTimer_Tick(object sender, EventArgs e)
        {
            // Copies the box value into the shared scale state on every tick, so ScaleInfo follows
            // the user's entry within 200 ms.
            ScaleInfo.CurrentWeight = (float) scale1NumericUpDown.Value;

            bool shouldBeVisible = !ScaleInfo.Motion;

            // Each visibility is assigned only when it differs, so nothing is changed on ticks
            // where the state is the same.
            if (standstillUserControl.Visible != shouldBeVisible)
            {
                standstillUserControl.Visible = shouldBeVisible;
            }

            // Center of zero needs both no motion and a weight within plus or minus 1.5, bounds
            // included; for example, 1.5 shows it and 1.6 hides it.
            shouldBeVisible = (!ScaleInfo.Motion && (ScaleInfo.CurrentWeight >= -1.5) && (ScaleInfo.CurrentWeight <= 1.5));

            if (centerOfZeroLabel.Visible != shouldBeVisible)
            {
                centerOfZeroLabel.Visible = shouldBeVisible;
            }
        }
        
        /// <summary>
        /// Every tick is forwarded to TimerManager, which does its timing work at
        /// TimerManager.TimerTickPeriod.
        /// </summary>
        private void timerTickTimer_Tick(object sender, EventArgs e)
        {
            TimerManager.TimerTick();
        }

        /// <summary>
        /// This acknowledges changes to the LEDs made via the GUI and changes the value in the RelayList array object.
        /// If the LED is changed in any other way, this function is not called.
        /// </summary>
        private void ledUserControl_StateChangedEvent(object sender, RelayStateChangedEventArgs e)
        {
            // The relay number comes from the control's designer name: "ledUserControl12" becomes
            // "12" and so relay 12.
            LEDUserControl led = (LEDUserControl)sender;

            string relayNumberText = led.Name.Replace("ledUserControl", String.Empty);

            // if it's not an int, we have a problem.
            int relayNumber;

            // A control whose name does not end in a number is ignored, and no relay is changed.
            if (!int.TryParse(relayNumberText, out relayNumber))
            {
                return;
            }

            DigitalIOManager.SetRelay(relayNumber, e.On);
        }

        #region InitializeTab
        /// <summary>
        /// Selecting and focusing item 0 raises SelectedIndexChanged, so the condition and action
        /// lists are filled for the first step.
        /// </summary>
        private void SelectFirstStep()
        {
            if (stepsListView.Items.Count > 0)
            {
                stepsListView.Items[0].Selected = stepsListView.Items[0].Focused = true;
                stepsListView.Items[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Steps are numbered from 1 in the first column, and each item's Tag keeps its StepEntity
        /// for the selection handler.
        /// </summary>
        private void LoadSteps(List<StepEntity> list)
        {
            int count = 1;
            foreach (StepEntity step in list)
            {
                ListViewItem item = new ListViewItem(new String[] { count.ToString(), step.Comment });
                item.Tag = step;
                item.ToolTipText = step.ToString();
                stepsListView.Items.Add(item);
                count++;
            }

            SelectFirstStep();
        }

        /// <summary>
        /// Rebuilds every tooltip from the entity kept in each item's Tag; every Tag in these five
        /// lists must be an EntityBase or the cast throws.
        /// </summary>
        private void UpdateToolTips()
        {
            foreach (ListViewItem item in stepsListView.Items)
            {
                item.ToolTipText = ((EntityBase)item.Tag).ToString();
            }

            foreach (ListViewItem item in conditionsListView.Items)
            {
                item.ToolTipText = ((EntityBase)item.Tag).ToString();
            }

            foreach (ListViewItem item in trueActionsListView.Items)
            {
                item.ToolTipText = ((EntityBase)item.Tag).ToString();
            }

            foreach (ListViewItem item in falseActionsListView.Items)
            {
                item.ToolTipText = ((EntityBase)item.Tag).ToString();
            }

            foreach (ListViewItem item in pauseActionsListView.Items)
            {
                item.ToolTipText = ((EntityBase)item.Tag).ToString();
            }
        }

        /// <summary>
        /// Clears the step list and the four lists that show the selected step's detail.
        /// </summary>
        private void ClearLists()
        {
            stepsListView.Items.Clear();
            ClearConditionAndActionLists();
        }

        private void ClearConditionAndActionLists()
        {
            conditionsListView.Items.Clear();
            trueActionsListView.Items.Clear();
            falseActionsListView.Items.Clear();
            pauseActionsListView.Items.Clear();
        }
        #endregion

        #region MenuAndToolstripItems

        private void stepsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears first because this event also fires when a selection is removed; with nothing
            // selected, the panels and both checkboxes are left empty.
            ClearConditionAndActionLists();

            // set the checkmarks
            stepEnabledCheckBox.Checked =
            stepPausableCheckBox.Checked = false;

            if (stepsListView.SelectedItems.Count == 0) return;

            StepEntity step = (StepEntity)stepsListView.SelectedItems[0].Tag;

            stepEnabledCheckBox.Checked = step.Enabled;
            stepPausableCheckBox.Checked = step.Pausable;

            // Each condition and action list is refilled from the selected step, with the entity
            // kept in Tag for later edits and tooltip refreshes.
            foreach (EntityBase condition in step.ConditionList)
            {
                ListViewItem item = new ListViewItem(condition.Name);
                item.Tag = condition;
                conditionsListView.Items.Add(item);
                String conditionItemText = condition.ToString();
                // Commas in the entity text become line breaks so each field shows on its own
                // tooltip line; for example "A=1,B=2" shows as two lines.
                conditionItemText = conditionItemText.Replace(",", "\n");
                item.ToolTipText = conditionItemText;
            }

            foreach (EntityBase action in step.TrueActionList)
            {
                ListViewItem item = new ListViewItem(action.Name);
                item.Tag = action;
                trueActionsListView.Items.Add(item);
                String actionItemText = action.ToString();
                actionItemText = actionItemText.Replace(",", "\n");
                item.ToolTipText = actionItemText;
            }

            foreach (EntityBase action in step.FalseActionList)
            {
                ListViewItem item = new ListViewItem(action.Name);
                item.Tag = action;
                falseActionsListView.Items.Add(item);
                String actionItemText = action.ToString();
                actionItemText = actionItemText.Replace(",", "\n");
                item.ToolTipText = actionItemText;
            }

            foreach (EntityBase action in step.PauseActionList)
            {
                ListViewItem item = new ListViewItem(action.Name);
                item.Tag = action;
                pauseActionsListView.Items.Add(item);
                String actionItemText = action.ToString();
                actionItemText = actionItemText.Replace(",", "\n");
                item.ToolTipText = actionItemText;
            }
        }

        private void fileOpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Open MITEZASim, PCEE, DBE or Revolution 720i File";
                openFileDialog.Filter =    "All Project files (*.MITEZASim; *.PCEE; *.DBE; *.rev)|*.MITEZASim;*.PCEE;*.DBE;*.rev" +
                                        "|MITEZA Simulator Configuration files (*.MITEZASim)|*.MITEZASim" +
                                        "|ProAction PCEE Configuration files (*.PCEE)|*.PCEE" +
                                        "|ProAction DBE Configuration files (*.DBE)|*.DBE" +
                                        "|Revolution 720i Configuration files (*.rev)|*.rev" +
                                        "|All files (*.*)|*.*";
                // Several files can be chosen at once, for example a configuration together with a
                // PCEE program and a DBE database.
                openFileDialog.Multiselect = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // clean up lists
                    UserEntryTools.LoadEmptyUserValues(userValueListBox);
                    // All lists and relays are reset once, before any selected file is opened, not
                    // between files.
                    RegisterTools.LoadEmptyRegisters(registerListBox);
                    AccumulatorTools.LoadEmptyAccumulators(accumulatorListBox);
                    UserPrintValueTools.LoadEmptyValues(userPrintValueListBox);

                    SetAllRelaysOff();

                    // With multiple selection, files open in the dialog's order. A .MITEZASim opened
                    // after a .REV replaces the imported settings, and the other way round.
                    foreach (String openFilename in openFileDialog.FileNames)
                    {
                        // The extension is compared in upper case, so ".rev" and ".REV" both
                        // match; files with any other extension are skipped silently.
                        string ext = Path.GetExtension(openFilename).ToUpper();

                        if (ext == ".MITEZASIM")
                        {
                            OpenMITEZASimFile(openFilename);
                        }
                        else if (ext == ".PCEE")
                        {
                            OpenPCEEFile(openFilename);
                        }
                        else if (ext == ".DBE")
                        {
                            OpenDBEFile(openFilename);
                        }
                        else if (ext == ".REV")
                        {
                            OpenRevolution720iFile(openFilename);
                        }
                    }
                }
            }
        }

        private void SetAllRelaysOff()
        {
            // reportEvents is lowered while every LED is switched off and raised again afterwards.
            reportEvents = false;

            foreach (LEDUserControl relay in ledArray)
            {
                relay.SetState(false);
            }

            reportEvents = true;
        }

        /// <summary>
        /// Should not get here when only opening a PCEE or a DBE file.
        /// </summary>
        private bool HandleDirtyFileOnClose()
        {
            // Returns true when it is fine to go on: the settings were not changed, were saved, or
            // the user chose No and discards them. It returns false on Cancel.
            if (!optionSettings.IsDirty) return true;

            DialogResult result = MessageBox.Show(this, "The configuration file has been changed.\r\n" +
                    "Do you want to save it?", "Save Configuration File", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // The save goes through the Save menu item, so an unnamed configuration opens the
                // Save As dialog. If that dialog is cancelled, the settings stay dirty and this
                // returns false, as Cancel does.
                this.fileSaveConfigToolStripMenuItem.PerformClick();
                return !optionSettings.IsDirty;
            }
            else if (result == DialogResult.Cancel)
            {
                return false;
            }

            return true;
        }

        private void OpenMITEZASimFile(String openFilename)
        {
            // If the user cancels the save prompt, the current configuration stays loaded and the
            // file is not opened.
            if (!HandleDirtyFileOnClose()) 
            {
                return;
            }

            configurationFilename = openFilename;

            // Replaces the whole settings object, so everything imported earlier, including from a
            // .rev file, is dropped.
            optionSettings = new OptionSettings(openFilename);

            InitializeScaleProperties();
            InitializeUserKeys();
            InitializeRelayNames();

            // The title shows only the file's name without its folder or extension, and with no
            // trailing asterisk.
            this.Text = Application.ProductName + " - " + Path.GetFileNameWithoutExtension(configurationFilename);
        }

        private void OpenPCEEFile(String openFilename)
        {
            // Stops the engine and clears any earlier program first. If the read below fails, the
            // lists stay empty and Start stays disabled, because it is only enabled after
            // LoadSteps.
            ClosePCEE();

            try
            {            
                PCEEFile pceeFile = new PCEEFile();

                // stepList is replaced with the parsed steps; LoadSteps then shows them and
                // selects the first one.
                stepList = pceeFile.ReadFile(openFilename);

                LoadSteps(stepList);

                mitezaProgramStartToolStripMenuItem.Enabled = true;

                startMITEZAToolStripButton.Enabled = true;

                programStatusTextBox.Text = "Loaded";
            }
            catch (Exception ex)
            {
                // Any read or load failure is reported in a message box instead of propagating.
                MessageBox.Show(this, "File Open Error:\r\n\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OpenDBEFile(String openFilename)
        {
            try
            {
                // The grid columns and row data are cleared before the new schema is read, so a
                // failed read leaves an empty grid.
                dataGridView.Columns.Clear();
                DatabaseData.ClearAllRowData();

                DatabaseFile databaseFile = new DatabaseFile();

                DatabaseData.SchemaList = databaseFile.ReadFile(openFilename);

                // LoadTables may add a TRUCK table before the table list is filled.
                LoadTables();

                // Resets the database position to slot 0, table 2 and record 1.
                DatabaseData.CurrentSlot = 0;
                DatabaseData.CurrentTable = 2;
                DatabaseData.CurrentRecord = 1;
                DatabaseData.OldIndex = 1;

                // Row data is cleared again after the tables are listed and one is selected.
                DatabaseData.ClearAllRowData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "File Open Error:\r\n\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Open an existing Revolution configuration file.
        /// </summary>
        /// <param name="openFilename"></param>
        private void OpenRevolution720iFile(String openFilename)
        {
            // There is no try/catch here: a missing required key makes the dictionary indexer
            // throw KeyNotFoundException, which leaves this method part way through.
            Revolution720iFile revFile = new Revolution720iFile(openFilename);

            Dictionary<string, string> revSettings = revFile.GetSettings();

            // Defaults are restored first, so any setting the file does not supply, such as a
            // relay alias or an auxiliary format, keeps its default value.
            optionSettings.SetDefaults();

            optionSettings.UnitID = revSettings["UID"];

            optionSettings.DecimalFormat = revSettings["SC.PRI.DECPNT#1"];

            optionSettings.MaximumWeight = GetMaximumScaleWeight(revSettings);
            // The weight range is made symmetric: a maximum of 250 gives a minimum of -250.
            optionSettings.MinimumWeight = -optionSettings.MaximumWeight;

            optionSettings.CountBy = GetCountBy(revSettings);

            // Only the exact value "KG" selects kilograms; anything else, including "kg", selects
            // pounds.
            ScaleInfo.CurrentUnits = (revSettings["SC.PRI.UNITS#1"] == "KG") ? Units.kg : Units.lb;
            unitsLabel.Text = ScaleInfo.UnitsString;

            #region User Keys
            // There could be up to 10 user keys 
            for (int i = 1; i <= 10; i++)
            {
                // all good things must come to an end
                if (!SetSoftKeyText(i, revSettings))
                {
                    // Stops at the first key whose value contains NONE, so later keys keep the
                    // values SetDefaults gave them.
                    break;
                }
            }
            #endregion

            #region Relays
            // Relays 1 to 8 are read from keys ending in "#0" and relays 9 and up from keys ending
            // in "#1"; for example relay 3 uses "DIO.ALIAS.3#0" and relay 9 uses "DIO.ALIAS.9#1".
            for (int i = 1; i <= 8; i++)
            {
                SetRelaySetting(revSettings, i, "DIO.ALIAS." + i.ToString() + "#0");
            }

            for (int i = 9; i <= OptionSettings.MAX_RELAY; i++)
            {
                SetRelaySetting(revSettings, i, "DIO.ALIAS." + i.ToString() + "#1");
            }
            #endregion

            #region Formats
            optionSettings.GrossFormat = revSettings["GFMT.FMT"];
            optionSettings.NetFormat = revSettings["NFMT.FMT"];

            // Auxiliary formats are optional; those not in the file keep their defaults.
            for (int i = 1; i <= OptionSettings.MAX_AUXILIARY_FORMAT; i++)
            {
                SetAuxiliaryFormat(revSettings, i, "AUXFMT.FMT#" + i.ToString());
            }
            #endregion

            #region Contact Data
            optionSettings.CompanyName = revSettings["CONTACT.COMPANY"];
            optionSettings.CompanyAddress1 = revSettings["CONTACT.ADDR1"];
            optionSettings.CompanyAddress2 = revSettings["CONTACT.ADDR2"];
            optionSettings.CompanyContact1Name = revSettings["CONTACT.NAME1"];
            optionSettings.CompanyContact1Phone = revSettings["CONTACT.PHONE1"];
            optionSettings.CompanyContact2Name = revSettings["CONTACT.NAME2"];
            optionSettings.CompanyContact2Phone = revSettings["CONTACT.PHONE2"];
            optionSettings.CompanyContactEMailAddress = revSettings["CONTACT.EMAIL"];
            #endregion

            // Re-applies the imported settings to the scale box, user keys and relay names.
            InitializeScaleProperties();
            InitializeUserKeys();
            InitializeRelayNames();

            // all changes made after the config settings are loaded are relevant
            // this fixes the "* missing" bug
            if (!this.Text.EndsWith("*"))
            {
                // configurationFilename is not changed by an import, so a later Save writes to the
                // previously opened configuration, or opens Save As if none is open.
                this.Text += "*";
            }
        }

        private float GetMaximumScaleWeight(Dictionary<string, string> revSettings)
        {
            // remove the offset from the value string (OFFSET strings are in the 8th position)
            string displayDivision = revSettings["SC.PRI.DSPDIV#1"];
            // Drops the last character of the display division; an empty value makes Remove throw
            // ArgumentOutOfRangeException.
            displayDivision = displayDivision.Remove(displayDivision.Length - 1);

            // Full scale is the graduation count times the division. For example, "5000"
            // graduations and a division of "50" (cut to 5) give 25000; with "88888.88" that is
            // divided by 100 to give 250.
            float fullScale = int.Parse(revSettings["SC.GRADS#1"]) * int.Parse(displayDivision);

            if (revSettings["SC.PRI.DECPNT#1"] == "88.88888")
                return fullScale / 100000;
            if (revSettings["SC.PRI.DECPNT#1"] == "888.8888")
                return fullScale / 10000;
            if (revSettings["SC.PRI.DECPNT#1"] == "8888.888")
                return fullScale / 1000;
            if (revSettings["SC.PRI.DECPNT#1"] == "88888.88")
                return fullScale / 100;
            if (revSettings["SC.PRI.DECPNT#1"] == "888888.8")
                return fullScale / 10;
            if (revSettings["SC.PRI.DECPNT#1"] == "8888888")
                return fullScale;
            if (revSettings["SC.PRI.DECPNT#1"] == "8888880")
                return fullScale * 10;
            if (revSettings["SC.PRI.DECPNT#1"] == "8888800")
                return fullScale * 100;

            // A decimal format not in this list is treated like "8888888" and returned unscaled.
            return fullScale;
        }

        private float GetCountBy(Dictionary<string, string> revSettings)
        {
            // remove the offset from the value string (OFFSET strings are in the 8th position)
            string displayDivision = revSettings["SC.PRI.DSPDIV#1"];
            // Uses the same trimming as GetMaximumScaleWeight, so both values are scaled the same
            // way.
            displayDivision = displayDivision.Remove(displayDivision.Length - 1);

            // For example, a division of "50" is cut to 5; with "88888.88" the count-by becomes 5
            // / 100 = 0.05.
            float countBy = int.Parse(displayDivision);

            if (revSettings["SC.PRI.DECPNT#1"] == "88.88888")
                return countBy / 100000;
            if (revSettings["SC.PRI.DECPNT#1"] == "888.8888")
                return countBy / 10000;
            if (revSettings["SC.PRI.DECPNT#1"] == "8888.888")
                return countBy / 1000;
            if (revSettings["SC.PRI.DECPNT#1"] == "88888.88")
                return countBy / 100;
            if (revSettings["SC.PRI.DECPNT#1"] == "888888.8")
                return countBy / 10;
            if (revSettings["SC.PRI.DECPNT#1"] == "8888888")
                return countBy;
            if (revSettings["SC.PRI.DECPNT#1"] == "8888880")
                return countBy * 10;
            if (revSettings["SC.PRI.DECPNT#1"] == "8888800")
                return countBy * 100;

            // Unknown decimal formats fall back to the unscaled division.
            return countBy;
        }

        /// <summary>
        /// This instance of a softkey is either specified by the user, system or is not shown (blank).
        /// In the separate case it is not defined at all, you could repeat the condition from the other side
        /// of the bank of 4 softkeys.
        /// </summary>
        /// <param name="softKeyNumber"></param>
        /// <returns></returns>
        private bool SetSoftKeyText(int softKeyNumber, Dictionary<string, string> revSettings)
        {
            // could be more than UID and PWD
            if (revSettings["SK#" + softKeyNumber.ToString()].Contains("SKUD"))
            {
                // "SKUD.1 is returned and then hack it so we're left with just the digit part
                string userKeyNumber = revSettings["SK#" + softKeyNumber.ToString()].Substring(4);

                // we are left with "SKT.#" + digit
                SetSoftKeyText(softKeyNumber, revSettings["SKT#" + userKeyNumber]);

                // save the UserKeyNumber (key to the dictionary) for all future use
                SetSoftKeyUserKeyNumber(softKeyNumber, int.Parse(userKeyNumber));

                // A user-defined key takes its text from the matching "SKT#" entry and is marked
                // as not a system key. The part after the first four characters must be a plain
                // integer, because it is also parsed with int.Parse; for example "SKUD3" reads
                // "SKT#3" and stores user key number 3.
                SetSoftSystemKeyFlag(softKeyNumber, false);

                return true;
            }

            // "none" is an empty soft key.
            // "blank" is also an empty soft key, but will be what will be written when a
            // new soft key is added to a config that has "none" as a value.
            if (revSettings["SK#" + softKeyNumber.ToString()].Contains("BLANK"))
            {
                // A blank key is stored as empty text, which GetMaxUserKeyIndex treats as an
                // unused key.
                SetSoftKeyText(softKeyNumber, string.Empty);

                // blank key doesn't need a key to any dictionary
                SetSoftKeyUserKeyNumber(softKeyNumber, softKeyNumber);

                SetSoftSystemKeyFlag(softKeyNumber, false);

                return true;
            }

            // this is not really expected in the Revolution file, but just in case
            if (revSettings["SK#" + softKeyNumber.ToString()].Contains("NONE"))
            {
                // This is the only case that returns false, and it ends the caller's loop over the
                // keys.
                return false;
            }

            // System key:
            // 0 = Gross/Net
            // 1 = Preset Tare
            // 2 = Clear Tare
            // 3 = Accumulate
            // 4 = Batch Completed
            // 5 = Siren
            // 6 = Print
            // 7 = Batch Text

            SetSoftKeyText(softKeyNumber, string.Empty);
            // blank key doesn't need a key to any dictionary
            SetSoftKeyUserKeyNumber(softKeyNumber, softKeyNumber);
            // Any other value is taken as a system key: the text is empty, the user key number is
            // the key's own number, and the system flag is set.
            SetSoftSystemKeyFlag(softKeyNumber, true);

            return true;
        }

        private void SetSoftKeyText(int softKeyNumber, string text)
        {
            // Key numbers outside 1 to 10 fall to the default case and change nothing; the two
            // setters below follow the same rule.
            switch (softKeyNumber)
            {
                case 1:
                    optionSettings.SoftKey1Text = text;
                    break;
                case 2:
                    optionSettings.SoftKey2Text = text;
                    break;
                case 3:
                    optionSettings.SoftKey3Text = text;
                    break;
                case 4:
                    optionSettings.SoftKey4Text = text;
                    break;
                case 5:
                    optionSettings.SoftKey5Text = text;
                    break;
                case 6:
                    optionSettings.SoftKey6Text = text;
                    break;
                case 7:
                    optionSettings.SoftKey7Text = text;
                    break;
                case 8:
                    optionSettings.SoftKey8Text = text;
                    break;
                case 9:
                    optionSettings.SoftKey9Text = text;
                    break;
                case 10:
                    optionSettings.SoftKey10Text = text;
                    break;
                default:
                    break;
            }
        }

        private void SetSoftKeyUserKeyNumber(int softKeyNumber, int userKeyNumber)
        {
            switch (softKeyNumber)
            {
                case 1:
                    optionSettings.SoftKey1UserKeyNumber = userKeyNumber;
                    break;
                case 2:
                    optionSettings.SoftKey2UserKeyNumber = userKeyNumber;
                    break;
                case 3:
                    optionSettings.SoftKey3UserKeyNumber = userKeyNumber;
                    break;
                case 4:
                    optionSettings.SoftKey4UserKeyNumber = userKeyNumber;
                    break;
                case 5:
                    optionSettings.SoftKey5UserKeyNumber = userKeyNumber;
                    break;
                case 6:
                    optionSettings.SoftKey6UserKeyNumber = userKeyNumber;
                    break;
                case 7:
                    optionSettings.SoftKey7UserKeyNumber = userKeyNumber;
                    break;
                case 8:
                    optionSettings.SoftKey8UserKeyNumber = userKeyNumber;
                    break;
                case 9:
                    optionSettings.SoftKey9UserKeyNumber = userKeyNumber;
                    break;
                case 10:
                    optionSettings.SoftKey10UserKeyNumber = userKeyNumber;
                    break;
                default:
                    break;
            }
        }

        private void SetSoftSystemKeyFlag(int softKeyNumber, bool isSystemKey)
        {
            switch (softKeyNumber)
            {
                case 1:
                    optionSettings.IsSystemSoftKey1 = isSystemKey;
                    break;
                case 2:
                    optionSettings.IsSystemSoftKey2 = isSystemKey;
                    break;
                case 3:
                    optionSettings.IsSystemSoftKey3 = isSystemKey;
                    break;
                case 4:
                    optionSettings.IsSystemSoftKey4 = isSystemKey;
                    break;
                case 5:
                    optionSettings.IsSystemSoftKey5 = isSystemKey;
                    break;
                case 6:
                    optionSettings.IsSystemSoftKey6 = isSystemKey;
                    break;
                case 7:
                    optionSettings.IsSystemSoftKey7 = isSystemKey;
                    break;
                case 8:
                    optionSettings.IsSystemSoftKey8 = isSystemKey;
                    break;
                case 9:
                    optionSettings.IsSystemSoftKey9 = isSystemKey;
                    break;
                case 10:
                    optionSettings.IsSystemSoftKey10 = isSystemKey;
                    break;
                default:
                    break;
            }
        }

        private void SetRelaySetting(Dictionary<string, string> revSettings, int number, string setting)
        {
            // A missing alias leaves that relay's name unchanged instead of throwing.
            if (revSettings.ContainsKey(setting))
            {
                optionSettings.SetRelayName(number, revSettings[setting]);
            }
        }

        private void SetAuxiliaryFormat(Dictionary<string, string> revSettings, int formatNumber, string setting)
        {
            // A missing format entry leaves that auxiliary format unchanged.
            if (revSettings.ContainsKey(setting))
            {
                optionSettings.SetAuxiliaryFormat(formatNumber, revSettings[setting]);
            }
        }

        private void fileSaveConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (configurationFilename.Length == 0)
            {
                // Never-saved settings have no file name, so this goes through Save As to ask for
                // one.
                this.fileSaveConfigAsToolStripMenuItem.PerformClick();
            }
            else
            {
                // Saves to the file the settings already belong to.
                optionSettings.Save();

                // Hard-codes the title prefix, while OpenMITEZASimFile uses Application.ProductName.
                // Saving also removes the trailing asterisk.
                this.Text = "MITEZA Simulator - " + Path.GetFileNameWithoutExtension(configurationFilename);
            }
        }

        private void fileSaveConfigAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveConfigFileDialog = new SaveFileDialog())
            {
                // AddExtension adds the filter's extension when the user types a name without one.
                saveConfigFileDialog.AddExtension = true;
                saveConfigFileDialog.Filter = "MITEZA Simulator Config files (*.MITEZASim)|*.MITEZASim|All files (*.*)|*.* ";
                saveConfigFileDialog.Title = "Save MITEZA Simulator Configuration File";

                // If the dialog is cancelled, neither the file name nor the title changes.
                if (saveConfigFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // From now on, plain Save writes to the chosen file.
                    configurationFilename = saveConfigFileDialog.FileName;

                    optionSettings.Save(saveConfigFileDialog.FileName);

                    this.Text = "MITEZA Simulator - " + Path.GetFileNameWithoutExtension(configurationFilename);
                }
            }
        }
        
        private void fileCloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cancelling the save prompt keeps everything open.
            if (!HandleDirtyFileOnClose())
            {
                return;
            }

            // Closes in this order: the program, then the database, then the configuration, which
            // goes back to default settings.
            ClosePCEE();

            CloseDBE();

            CloseMITEZASim();
            
            // clean up lists
            UserEntryTools.LoadEmptyUserValues(userValueListBox);
            // UserPrintValueTools is reset here as well, since ClosePCEE does not reset it.
            RegisterTools.LoadEmptyRegisters(registerListBox);
            AccumulatorTools.LoadEmptyAccumulators(accumulatorListBox);
            UserPrintValueTools.LoadEmptyValues(userPrintValueListBox);

            // Reloads the key texts from the fresh default settings that CloseMITEZASim created.
            InitializeUserKeys();
            SetAllRelaysOff();
        }

        private void ClosePCEE()
        {
            // The engine is stopped before its step list is cleared and set to null.
            StopMITEZAEngine();

            if (this.stepList != null)
            {
                this.stepList.Clear();
                this.stepList = null;
            }

            ClearLists();

            // clean up lists
            RegisterTools.LoadEmptyRegisters(registerListBox);
            AccumulatorTools.LoadEmptyAccumulators(accumulatorListBox);
            UserEntryTools.LoadEmptyUserValues(userValueListBox);

            SetAllRelaysOff();

            this.mitezaEventsRichTextBox.Clear();
            this.printOutputRichTextBox.Clear();

            // A prompt is only closed when user entry is in prompted or non-prompted input mode.
            if (UserEntryTools.InNonPromptedInputMode || UserEntryTools.InPromptedInputMode)
            {
                ClosePrompt();
            }

            this.stepEnabledCheckBox.Checked = false;
            this.stepPausableCheckBox.Checked = false;

            // With no program loaded, the start and stop commands are disabled until the next PCEE
            // file is loaded.
            mitezaProgramStartToolStripMenuItem.Enabled = false;
            mitezaProgramStopToolStripMenuItem.Enabled = false;
            startMITEZAToolStripButton.Enabled = false;
            stopMITEZAToolStripButton.Enabled = false;
            programStatusTextBox.Text = "Not Loaded";
        }

        private void CloseDBE()
        {
            databaseTableListBox.Items.Clear();

            // this will keep the Rows from being null
            DatabaseData.ClearAllRowData();

            dataGridView.Rows.Clear();
            dataGridView.Columns.Clear();
            // Refreshes the record count shown for the now empty grid.
            UpdateDataRecordCount();
        }
        
        private void CloseMITEZASim()
        {
            // Clearing the file name makes the next Save go through Save As.
            configurationFilename = String.Empty;
            optionSettings = new OptionSettings();
            // The title goes back to the bare product name, with no file name or asterisk.
            this.Text = Application.ProductName;
        }

        private void fileExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// If DataBase is empty, nothing to do.
        /// If there is no entry by table name of TRUCK, it has to be created.
        /// The program assumes that the table named TRUCK exists.
        /// </summary>
        private void LoadTables()
        {
            // Rebuilds the table list from DatabaseData.SchemaList, which OpenDBEFile has just
            // filled.
            databaseTableListBox.Items.Clear();

            // if the first one is not TRUCK, there isn't one
            if (DatabaseData.SchemaList[0].Name.ToUpper(CultureInfo.InvariantCulture) != "TRUCK")
            {
                // The TRUCK check is case-insensitive and looks only at the first schema; when it
                // fails, GenerateTrucksTable is called.
                DatabaseData.GenerateTrucksTable();
            }

            foreach (DatabaseSchema schema in DatabaseData.SchemaList)
            {
                // Every schema name is listed in SchemaList order.
                databaseTableListBox.Items.Add(schema.Name);
            }

            // select MITEZA
            databaseTableListBox.SelectedIndex = 1;
        }

        #endregion

        #region StandardButtons
        private void mitezaProgramStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears any key presses, open prompts, list values and relays left from an earlier
            // run, so every start begins from the same empty state.
            SoftKeyTools.ClearKeyPresses();

            // no open prompts when the program is started
            ClosePrompt();

            // clean up lists
            RegisterTools.LoadEmptyRegisters(registerListBox);
            AccumulatorTools.LoadEmptyAccumulators(accumulatorListBox);
            UserEntryTools.LoadEmptyUserValues(userValueListBox);
            UserPrintValueTools.LoadEmptyValues(userPrintValueListBox);

            SetAllRelaysOff();

            // The program is started only after all the reset steps above have run.
            StartMITEZAProgram();
        }
    #endregion

    }
}
