/*
 * Handles the main form's menu and toolbar commands and the events raised by the MITEZA engine
 * while a step program runs. Toolbar buttons and the small clear buttons only call PerformClick on
 * a menu item, so each command's logic lives in one menu handler. StartMITEZAProgram builds a
 * kernel from stepList, subscribes a form handler to each action event it exposes, and starts it.
 * StopMITEZAEngine unloads the kernel and drops it. Each action_ handler moves its work onto the
 * UI thread, where a worker method logs through AddEvent and updates the register, accumulator,
 * scale, relay, timer or user-value state held in the static tool classes and the form's controls.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ProAction;
using System.Drawing;

namespace JalroRen
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Both the Stop menu item and, through PerformClick, the stop toolbar button end up here.
        /// </summary>
        private void mitezaProgramStopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // StopMITEZAEngine checks for a null engine, so clicking Stop when nothing is running
            // only logs the event and resets the button states.
            StopMITEZAEngine();
        }

        private void clearProgramActivityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.mitezaEventsRichTextBox.Clear();
        }

        private void clearPrintOutputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.printOutputRichTextBox.Clear();
        }

        private void clearActivityButton_Click(object sender, EventArgs e)
        {
            // Forwards to the menu item so that clearing the activity log is done in one handler
            // only.
            this.clearProgramActivityToolStripMenuItem.PerformClick();
        }

        private void clearPrintButton_Click(object sender, EventArgs e)
        {
            // Same forwarding as the activity button, for the print output box.
            this.clearPrintOutputToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Launches the external editor whose path is stored as PCEEPath. The loop repeats until a
        /// launch succeeds or the user cancels the path dialog.
        /// </summary>
        private void mitezaEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new AppSettings instance is created on each click, and every change to the path is
            // persisted with Write.
            var appSettings = new AppSettings();

            do
            {
                // A null or empty path brings up the path dialog. The catch block below clears the
                // path on purpose so that the next pass through the loop lands here again.
                if (String.IsNullOrEmpty(appSettings.PCEEPath))
                {
                    using (var toolPathForm = new ToolPathForm())
                    {
                        // Cancelling returns without a launch and leaves the stored path as it is,
                        // which is empty if an earlier failure cleared it.
                        if (toolPathForm.ShowDialog() == DialogResult.Cancel) return;

                        appSettings.PCEEPath = toolPathForm.ToolPath;
                        // The chosen path is saved before the launch is tried. If the launch then
                        // fails, the catch block overwrites it with an empty path.
                        appSettings.Write();
                    }
                }

                try
                {
                    Utilities.RunExternalExecutable(appSettings.PCEEPath);
                    // Leaving the loop happens only when RunExternalExecutable returns without
                    // throwing.
                    break;
                }
                catch (Exception ex)
                {
                    Utilities.ReportExternalExecutableError(ex.Message);
                    // Clearing and saving the path makes the next pass prompt again. If the
                    // executable has moved, for example, the user sees the error, then the path
                    // dialog, then a retry with the new path. Without the clear, the loop would
                    // retry the same failing path without end.
                    appSettings.PCEEPath = "";
                    appSettings.Write();
                }
            } while (true);
        }

        /// <summary>
        /// Follows the same prompt, launch and retry loop as the MITEZA editor handler, but stores
        /// and launches DBEPath.
        /// </summary>
        private void dbEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var appSettings = new AppSettings();

            do
            {
                if (String.IsNullOrEmpty(appSettings.DBEPath))
                {
                    using (var toolPathForm = new ToolPathForm())
                    {
                        if (toolPathForm.ShowDialog() == DialogResult.Cancel) return;

                        appSettings.DBEPath = toolPathForm.ToolPath;
                        appSettings.Write();
                    }
                }

                try
                {
                    Utilities.RunExternalExecutable(appSettings.DBEPath);
                    break;
                }
                catch (Exception ex)
                {
                    Utilities.ReportExternalExecutableError(ex.Message);
                    // The same retry rule applies as for the MITEZA editor path, using DBEPath
                    // instead.
                    appSettings.DBEPath = "";
                    appSettings.Write();
                }
            } while (true);
        }

        /// <summary>
        /// Passes optionSettings by ref to the dialog. Dependent displays are rebuilt only when the
        /// user confirms with OK.
        /// </summary>
        private void toolsOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var optionForm = new OptionForm(ref optionSettings))
            {
                if (optionForm.ShowDialog() == DialogResult.OK)
                {
                    // After OK the scale, user-key and relay displays are rebuilt from the edited
                    // options. On Cancel none of them is touched and the title is not marked.
                    InitializeScaleProperties();
                    InitializeUserKeys();
                    InitializeRelayNames();

                    // An asterisk at the end of the title marks unsaved changes. The EndsWith
                    // check stops repeated OKs from stacking up asterisks.
                    if (!this.Text.EndsWith("*")) this.Text += "*";
                }
            }
        }

        /// <summary>
        /// The menu item's Checked state records the current layout: checked means the compact
        /// indicator view, unchecked means the full view.
        /// </summary>
        private void indicatorViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (indicatorViewToolStripMenuItem.Checked)
            {
                indicatorViewToolStripMenuItem.Checked = false;
                ShowFullView();
            }
            else
            {
                indicatorViewToolStripMenuItem.Checked = true;
                ShowIndicatorView();
            }
        }

        /// <summary>
        /// Puts the two panels back at fixed top positions, docks them to the bottom, and restores
        /// the full-view minimum window size.
        /// </summary>
        private void ShowFullView()
        {
            displayPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            displayPanel.Top = 261;
            // Dock is set after Top and Anchor, so the bottom docking decides the final placement.
            displayPanel.Dock = DockStyle.Bottom;

            digitalIOPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            digitalIOPanel.Top = 511;
            digitalIOPanel.Dock = DockStyle.Bottom;

            // Brings back the 650×650 minimum. ShowIndicatorView replaces this minimum with one
            // sized to the panels.
            this.MinimumSize = new System.Drawing.Size(650, 650);
        }

        private void ShowIndicatorView()
        {
            // A maximized window is first returned to normal, so that the Size assignment at the
            // end of this method resizes the visible window.
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            } 
            
            // Anchoring right as well as left lets the panel stretch with the form's width once it
            // starts at the full client width.
            displayPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Places the panel directly below the menu and status strips. For example, strips 24
            // and 22 pixels high give Top = 46.
            displayPanel.Top = mainMenuStrip.Height + mainStatusStrip.Height;
            displayPanel.Width = this.ClientRectangle.Width;
            
            digitalIOPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Stacks the digital I/O panel directly beneath the display panel.
            digitalIOPanel.Top = displayPanel.Bottom;
            digitalIOPanel.Width = this.ClientRectangle.Width;
            
            // Keeps the current minimum width and sets the minimum height to the two panels plus
            // both strips plus 55. For example, panels of 200 and 150 with strips of 24 and 22
            // give 200+150+24+22+55 = 451.
            this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, displayPanel.Height + digitalIOPanel.Height + mainMenuStrip.Height + mainStatusStrip.Height + 55);
            // Shrinks the window to exactly that minimum, so the form shows only the two panels.
            this.Size = this.MinimumSize;
        }

        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is looked up in the application's startup folder, whatever the current
            // working directory is.
            string helpFile = Application.StartupPath;
            // Path.Combine joins the ".\" relative segment onto the startup folder. Windows
            // resolves the "." when the file is opened.
            helpFile = Path.Combine(helpFile, @".\ProActionJalroRen.chm");

            Help.ShowHelp(this, helpFile);
        }

        private void helpAboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The About dialog is shown modally and disposed by the using block when it closes.
            using (AboutForm aboutForm = new AboutForm())
            {
                aboutForm.ShowDialog();
            }
        }

        /// <summary>
        /// This and the toolbar handlers below it forward to the matching menu item, so the toolbar
        /// and the menu always run the same code.
        /// </summary>
        private void openFileToolStripButton_Click(object sender, EventArgs e)
        {
            this.fileOpenToolStripMenuItem.PerformClick();
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            this.fileSaveConfigToolStripMenuItem.PerformClick();
        }

        private void startMITEZAToolStripButton_Click(object sender, EventArgs e)
        {
            this.mitezaProgramStartToolStripMenuItem.PerformClick();
        }

        private void stopMITEZAToolStripButton_Click(object sender, EventArgs e)
        {
            this.mitezaProgramStopToolStripMenuItem.PerformClick();
        }

        private void optionsToolStripButton_Click(object sender, EventArgs e)
        {
            this.toolsOptionsToolStripMenuItem.PerformClick();
        }

        private void aboutToolStripButton_Click(object sender, EventArgs e)
        {
            this.helpAboutToolStripMenuItem.PerformClick();
        }

        private void helpContentsToolStripButton_Click(object sender, EventArgs e)
        {
            this.contentsToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Starts a fresh run: resets timers, builds and loads a new kernel, subscribes the action
        /// handlers, selects the first step, starts the kernel, and then flips the run controls.
        /// </summary>
        private void StartMITEZAProgram()
        {
            // Timer state is reinitialized before each new kernel is created.
            TimerManager.ReInitializeTimers();

            mitezaEngine = new MITEZAKernel();
            // The kernel is loaded from the form's current stepList.
            mitezaEngine.LoadProgram(stepList);

            // Each subscription below routes one kind of step action from the engine to its
            // action_ handler in this class.
            IAction actionInterface = mitezaEngine.GetActionInterface();
            actionInterface.AccumulateScaleEvent += new AccumulateScaleEventHandler(action_AccumulateScaleEvent);
            actionInterface.ActivateStepEvent += new ActivateStepEventHandler(action_ActivateStepEvent);
            actionInterface.ClearAccumulatorEvent += new ClearAccumulatorEventHandler(action_ClearAccumulatorEvent);
            actionInterface.ClearRegisterEvent += new ClearRegisterEventHandler(action_ClearRegisterEvent);
            actionInterface.ClearRegistersEvent += new ClearRegistersEventHandler(action_ClearRegistersEvent);
            actionInterface.ClearTareEvent += new ClearTareEventHandler(action_ClearTareEvent);
            actionInterface.DeactivateStepEvent += new DeactivateStepEventHandler(action_DeactivateStepEvent);
            actionInterface.DecrementRegisterEvent += new DecrementRegisterEventHandler(action_DecrementRegisterEvent);
            actionInterface.IncrementRegisterEvent += new IncrementRegisterEventHandler(action_IncrementRegisterEvent);
            actionInterface.DigitalOutputEvent += new DigitalOutputEventHandler(action_DigitalOutputEvent);
            actionInterface.PauseEvent += new PauseEventHandler(action_PauseEvent);
            actionInterface.PrintEvent += new PrintEventHandler(action_PrintEvent);
            actionInterface.ResetEvent += new ResetEventHandler(action_ResetEvent);
            actionInterface.RestoreEvent += new RestoreEventHandler(action_RestoreEvent);
            actionInterface.StartTimerEvent += new StartTimerEventHandler(action_StartTimerEvent);
            actionInterface.StopTimerEvent += new StopTimerEventHandler(action_StopTimerEvent);
            actionInterface.TareScaleEvent += new TareScaleEventHandler(action_TareScaleEvent);
            actionInterface.SetTareEvent += new SetTareEventHandler(action_SetTareEvent);
            actionInterface.UserClearEvent += new UserClearEventHandler(action_UserClearEvent);
            actionInterface.UserGetEvent += new UserGetEventHandler(action_UserGetEvent);
            actionInterface.UserAddEvent += new UserAddEventHandler(action_UserAddEvent);
            actionInterface.UserSubtractEvent += new UserSubtractEventHandler(action_UserSubtractEvent);
            actionInterface.UserMultiplyEvent += new UserMultiplyEventHandler(action_UserMultiplyEvent);
            actionInterface.UserDivideEvent += new UserDivideEventHandler(action_UserDivideEvent);
            actionInterface.UserGetCompareEvent += new UserGetCompareEventHandler(action_UserGetCompareEvent);
            actionInterface.UserSetCompareEvent += new UserSetCompareEventHandler(action_UserSetCompareEvent);
            actionInterface.DBAddEvent += new DBAddEventHandler(action_DBAddEvent);
            actionInterface.DBCaptureEvent += new DBCaptureEventHandler(action_DBCaptureEvent);
            actionInterface.DBClearFieldEvent += new DBClearFieldEventHandler(action_DBClearFieldEvent);
            actionInterface.DBCopyEvent += new DBCopyEventHandler(action_DBCopyEvent);
            actionInterface.DBDeleteEvent += new DBDeleteEventHandler(action_DBDeleteEvent);
            actionInterface.DBPromptEvent += new DBPromptEventHandler(action_DBPromptEvent);
            actionInterface.DBReadEvent += new DBReadEventHandler(action_DBReadEvent);
            actionInterface.DBSearchEvent += new DBSearchEventHandler(action_DBSearchEvent);
            actionInterface.DBSetCompareEvent += new DBSetCompareEventHandler(action_DBSetCompareEvent);
            actionInterface.DBSortEvent += new DBSortEventHandler(action_DBSortEvent);
            actionInterface.DBWriteEvent += new DBWriteEventHandler(action_DBWriteEvent);
            actionInterface.ReadFromRegisterEvent += new ReadFromRegisterEventHandler(action_ReadFromRegisterEvent);
            actionInterface.WriteToRegisterEvent += new WriteToRegisterEventHandler(action_WriteToRegisterEvent);
            actionInterface.GetDatabaseRecordEvent += new GetDatabaseRecordEventHandler(action_GetDatabaseRecordEvent);
            actionInterface.GetCapturedValueEvent += new GetCapturedValueEventHandler(action_GetCapturedValueEvent);
            actionInterface.SetPrintTextEvent += new SetPrintTextEventHandler(action_SetPrintTextEvent);
            actionInterface.SetNumericPrintTextEvent += new SetNumericPrintTextEventHandler(action_SetNumericPrintTextEvent);
            actionInterface.SetTimerEvent += new SetTimerEventHandler(action_SetTimerEvent);
            actionInterface.GetTimerEvent += new GetTimerEventHandler(action_GetTimerEvent);

            // RunActionListEvent is raised by the kernel itself rather than by the action
            // interface, so it is subscribed separately.
            mitezaEngine.RunActionListEvent += new MITEZAKernel.RunActionListEventHandler(mitezaEngine_RunActionListEvent);

            // Called before Start, while the kernel is loaded but not yet running.
            SelectFirstStep();

            // The status text and the four enable flags that follow are exactly the ones
            // StopMITEZAEngine sets back the other way.
            mitezaEngine.Start();
            mitezaStatusTextBox.Text = "Running";
            AddEvent("MITEZA Started");
            mitezaProgramStartToolStripMenuItem.Enabled = false;
            mitezaProgramStopToolStripMenuItem.Enabled = true;
            startMITEZAToolStripButton.Enabled = false;
            stopMITEZAToolStripButton.Enabled = true;
        }

        /// <summary>
        /// May be called when no engine exists. In that case only the status, the log and the
        /// button states change.
        /// </summary>
        private void StopMITEZAEngine()
        {
            if (mitezaEngine != null)
            {
                mitezaEngine.UnloadProgram();
                // Dropping the reference leaves mitezaEngine null until StartMITEZAProgram builds
                // the next kernel.
                mitezaEngine = null;
            }
            mitezaStatusTextBox.Text = "Not Running";
            AddEvent("MITEZA Stopped");
            mitezaProgramStartToolStripMenuItem.Enabled = true;
            mitezaProgramStopToolStripMenuItem.Enabled = false;
            startMITEZAToolStripButton.Enabled = true;
            stopMITEZAToolStripButton.Enabled = false;
        }

        /// <summary>
        /// Every action_ handler in this class follows this pattern. When called off the UI thread,
        /// Invoke runs the worker on the UI thread and blocks the caller until it returns. On the
        /// UI thread, the worker is called directly.
        /// </summary>
        private void action_AccumulateScaleEvent(object sender, AccumulateScaleEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AddToAccumulatorDelegate(this.AddToAccumulator), new object[] { e });
            }
            else
            {
                AddToAccumulator(e);
            }
        }

        private void AddToAccumulator(AccumulateScaleEventArgs e)
        {
            AddEvent("Accumulate Scale " + e.ScaleNumber.ToString());

            // The weight read is always scale1NumericUpDown's value, converted to float.
            // e.ScaleNumber is only passed on to AccumulatorTools.
            AccumulatorTools.AddToAccumulator(accumulatorListBox, e.ScaleNumber, (float)scale1NumericUpDown.Value);
        }

        private void action_ActivateStepEvent(object sender, ActivateStepEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ActivateStepDelegate(this.ActivateStep), new object[] { e });
            }
            else
            {
                ActivateStep(e);
            }
        }

        /// <summary>
        /// Step numbers are 1-based. With 10 steps loaded, step 10 selects Items[9] and step 11 is
        /// logged as invalid.
        /// </summary>
        private void ActivateStep(ActivateStepEventArgs e)
        {
            AddEvent("Activate Step " + e.StepNumber.ToString());

            if (e.StepNumber <= mitezaEngine.GetStepProgram().Count)
            {
                stepsListView.Items[e.StepNumber - 1].Selected = false; // unselect the step
                stepsListView.Items[e.StepNumber - 1].Selected = true;  // select the step to force the highlight color change
            }
            else
            {
                AddEvent("\tInvalid Step: " + e.StepNumber.ToString());
            }
        }

        private void action_ClearAccumulatorEvent(object sender, ClearAccumulatorEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ClearAccumulatorDelegate(this.ClearAccumulator), new object[] { e });
            }
            else
            {
                ClearAccumulator(e);
            }
        }

        private void ClearAccumulator(ClearAccumulatorEventArgs e)
        {
            AddEvent("Clear Accumulator " + e.ScaleNumber.ToString());

            // Clearing an accumulator means writing 0 into it through UpdateAccumulator.
            AccumulatorTools.UpdateAccumulator(accumulatorListBox, e.ScaleNumber, 0);
        }

        private void action_ClearRegisterEvent(object sender, ClearRegisterEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ClearRegisterDelegate(this.ClearRegister), new object[] { e });
            }
            else
            {
                ClearRegister(e);
            }
        }

        private void ClearRegister(ClearRegisterEventArgs e)
        {
            AddEvent("Clear Register " + e.RegisterNumber.ToString());

            // A cleared register is written with the value 0.
            RegisterTools.UpdateRegisterValue(registerListBox, e.RegisterNumber, 0);
        }

        private void action_ClearRegistersEvent(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ClearRegistersDelegate(this.ClearRegisters));
            }
            else
            {
                ClearRegisters();
            }
        }

        private void ClearRegisters()
        {
            AddEvent("Clear All registers");

            // All registers are reset together by reloading the list with empty registers, not by
            // clearing each one in turn.
            RegisterTools.LoadEmptyRegisters(registerListBox);
        }

        private void action_ClearTareEvent(object sender, ClearTareEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ClearTareDelegate(this.ClearTare), new object[] { e });
            }
            else
            {
                ClearTare(e);
            }
        }

        /// <summary>
        /// If the scale is in net mode, switches it back to gross and adds the tare back onto the
        /// display. For example, a net reading of 7.5 with a tare of 2.5 shows 10.0 afterwards.
        /// </summary>
        private void ClearTare(ClearTareEventArgs e)
        {
            AddEvent("Clear Tare, Scale " + e.ScaleNumber.ToString());

            if (ScaleInfo.CurrentMode == Mode.NetMode)
            {
                ScaleInfo.CurrentMode = Mode.GrossMode;
                grossNetLabel.Text = "G";
                // TareWeight is converted to decimal to match the NumericUpDown's Value type.
                scale1NumericUpDown.Value += (decimal)ScaleInfo.TareWeight;
            }

            // Tare is zeroed even when the scale was not in net mode.
            ScaleInfo.TareWeight = 0;
        }

        private void action_DeactivateStepEvent(object sender, DeactivateStepEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DeactivateStepDelegate(this.DeactivateStep), new object[] { e });
            }
            else
            {
                DeactivateStep(e);
            }
        }

        /// <summary>
        /// For a valid step number, the item for e.StepNumber is not touched. Instead the list
        /// view's selection handler is run again, as if the selection had changed.
        /// </summary>
        private void DeactivateStep(DeactivateStepEventArgs e)
        {
            AddEvent("Deactivate Step " + e.StepNumber.ToString());

            if (e.StepNumber > mitezaEngine.GetStepProgram().Count)
            {
                AddEvent("\tInvalid Step: " + e.StepNumber.ToString());
            }
            else
            {
                this.stepsListView_SelectedIndexChanged(this, new System.EventArgs());
            }
        }

        private void action_DecrementRegisterEvent(object sender, DecrementRegisterEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DecrementRegisterDelegate(this.DecrementRegister), new object[] { e });
            }
            else
            {
                DecrementRegister(e);
            }
        }

        private void DecrementRegister(DecrementRegisterEventArgs e)
        {
            AddEvent("Decrement Register " + e.RegisterNumber.ToString());

            // The decrement itself is done by RegisterTools on the register list box.
            RegisterTools.DecrementRegister(registerListBox, e.RegisterNumber);
        }

        private void action_IncrementRegisterEvent(object sender, IncrementRegisterEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new IncrementRegisterDelegate(this.IncrementRegister), new object[] { e });
            }
            else
            {
                IncrementRegister(e);
            }
        }

        private void IncrementRegister(IncrementRegisterEventArgs e)
        {
            AddEvent("Increment Register " + e.RegisterNumber.ToString());

            // The increment itself is done by RegisterTools on the register list box.
            RegisterTools.IncrementRegister(registerListBox, e.RegisterNumber);
        }

        private void action_ReadFromRegisterEvent(object sender, ReadFromRegisterEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ReadFromRegisterDelegate(this.ReadFromRegister), new object[] { e });
            }
            else
            {
                ReadFromRegister(e);
            }
        }

        /// <summary>
        /// Valid registers are 1 to 256. Registers 1–128 are copied into UserInteger and 129–256
        /// into UserReal.
        /// </summary>
        private void ReadFromRegister(ReadFromRegisterEventArgs e)
        {
            AddEvent("Read From Register " + e.RegisterNumber.ToString());

            if (e.RegisterNumber < 1 || e.RegisterNumber > 256)
            {
                AddEvent("\tInvalid Register Number!");
                // An out-of-range number returns before UpdateUserValues, so both user values and
                // their list stay unchanged.
                return;
            }

            else if (e.RegisterNumber <= 128)
            {
                // The int cast drops any fraction. For example, a register holding 12.7 gives
                // UserInteger 12.
                UserEntryTools.UserInteger = (int)RegisterTools.GetRegisterValue(e.RegisterNumber);
            }
            else
            {
                UserEntryTools.UserReal = RegisterTools.GetRegisterValue(e.RegisterNumber);
            }

            // Refreshes the user-value list so it shows the value just read.
            UserEntryTools.UpdateUserValues(userValueListBox);
        }

        private void action_WriteToRegisterEvent(object sender, WriteToRegisterEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new WriteToRegisterDelegate(this.WriteToRegister), new object[] { e });
            }
            else
            {
                WriteToRegister(e);
            }
        }

        /// <summary>
        /// The reverse of ReadFromRegister over the same ranges: registers 1–128 receive
        /// UserInteger and 129–256 receive UserReal. Numbers outside 1–256 are only logged.
        /// </summary>
        private void WriteToRegister(WriteToRegisterEventArgs e)
        {
            AddEvent("Write To Register " + e.RegisterNumber.ToString());

            if (e.RegisterNumber < 1 || e.RegisterNumber > 256)
            {
                AddEvent("\tInvalid Register Number!");
                return;
            }

            else if (e.RegisterNumber <= 128)
            {
                RegisterTools.UpdateRegisterValue(registerListBox, e.RegisterNumber, UserEntryTools.UserInteger);
            }
            else
            {
                RegisterTools.UpdateRegisterValue(registerListBox, e.RegisterNumber, UserEntryTools.UserReal);
            }
        }

        private void action_DigitalOutputEvent(object sender, DigitalOutputEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DigitalOutputEventDelegate(this.DigitalOutputEvent), new object[] { e });
            }
            else
            {
                DigitalOutputEvent(e);
            }
        }

        private void DigitalOutputEvent(DigitalOutputEventArgs e)
        {
            AddEvent("Digital I/O Relay " + e.RelayNumber.ToString() + " state changed to " + (e.On ? "ON." : "OFF."));

            // Relay numbers are 1-based, so relay 1 drives ledArray[0].
            ledArray[e.RelayNumber - 1].SetState(e.On);
        }

        private void action_PauseEvent(object sender, System.EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new PauseEventDelegate(this.PauseEvent));
            }
            else
            {
                PauseEvent();
            }
        }

        /// <summary>
        /// Logs the pause, calls Pause on the running kernel, and only then shows "Paused". It uses
        /// mitezaEngine, so it relies on a kernel being loaded.
        /// </summary>
        private void PauseEvent()
        {
            AddEvent("MITEZA Pause");

            mitezaEngine.Pause();
            mitezaStatusTextBox.Text = "Paused";
        }

        private void action_PrintEvent(object sender, PrintEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new PrintEventDelegate(this.PrintEvent), new object[] { e });
            }
            else
            {
                PrintEvent(e);
            }
        }

        private void PrintEvent(PrintEventArgs e)
        {
            AddEvent("Print Format = " + e.FormatNumber);

            // Each print job is preceded by a header line naming its auxiliary format number, so
            // consecutive jobs stay apart in the output box.
            printOutputRichTextBox.AppendText("\n----- Auxiliary Format " + e.FormatNumber.ToString() + " -----\n");

            // The text appended is the chosen auxiliary format as processed by
            // Printing.ProcessPrintFormat with the current option settings.
            printOutputRichTextBox.AppendText(Printing.ProcessPrintFormat(optionSettings.GetAuxiliaryFormat(e.FormatNumber), optionSettings));

            // Brings the caret position into view after the append.
            printOutputRichTextBox.ScrollToCaret();

            // The button is refreshed after the format is processed, so it shows the consecutive
            // number current at that point.
            consecutiveNumberButton.Text = "Consecutive Number: " + ConsecutiveNumber.GetCurrentConsecutiveNumber().ToString();
        }

        private void action_ResetEvent(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ResetEventDelegate(this.ResetEvent));
            }
            else
            {
                ResetEvent();
            }
        }

        /// <summary>
        /// Both status texts are set within this one UI-thread call. Once Reset returns, the status
        /// reads "Running".
        /// </summary>
        private void ResetEvent()
        {
            AddEvent("MITEZA Reset");

            mitezaStatusTextBox.Text = "Resetting...";
            mitezaEngine.Reset();
            mitezaStatusTextBox.Text = "Running";
        }

        private void action_RestoreEvent(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new RestoreEventDelegate(this.RestoreEvent));
            }
            else
            {
                RestoreEvent();
            }
        }

        /// <summary>
        /// The Restore action maps to the kernel's Resume. The status returns to "Running" once
        /// Resume returns.
        /// </summary>
        private void RestoreEvent()
        {
            AddEvent("MITEZA Restore");

            mitezaStatusTextBox.Text = "Restoring...";
            mitezaEngine.Resume();
            mitezaStatusTextBox.Text = "Running";
        }

        private void action_StartTimerEvent(object sender, StartTimerEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new StartTimerDelegate(this.StartTimer), new object[] { e });
            }
            else
            {
                StartTimer(e);
            }
        }

        /// <summary>
        /// Only logs the request. No timer state is changed in this method.
        /// </summary>
        private void StartTimer(StartTimerEventArgs e)
        {
            AddEvent("Start Timer " + e.TimerNumber + " for " + e.Duration.ToString() + " milliseconds");
        }

        private void action_StopTimerEvent(object sender, StopTimerEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new StopTimerDelegate(this.StopTimer), new object[] { e });
            }
            else
            {
                StopTimer(e);
            }
        }

        /// <summary>
        /// Only logs the request, like StartTimer.
        /// </summary>
        private void StopTimer(StopTimerEventArgs e)
        {
            AddEvent("Stop Timer " + e.TimerNumber.ToString());
        }

        private void action_SetTimerEvent(object sender, SetTimerEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetTimerDelegate(this.SetTimer), new object[] { e });
            }
            else
            {
                SetTimer(e);
            }
        }

        /// <summary>
        /// The duration comes from UserInteger, not from the event arguments. For example,
        /// UserInteger 1500 sets timer e.TimerNumber to 1500 ms.
        /// </summary>
        private void SetTimer(SetTimerEventArgs e)
        {
            AddEvent("Set Timer " + e.TimerNumber.ToString() + " for " + UserEntryTools.UserInteger.ToString() + " milliseconds");
            TimerManager.SetTimerActionDuration(e.TimerNumber, UserEntryTools.UserInteger);
        }

        private void action_GetTimerEvent(object sender, GetTimerEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GetTimerDelegate(this.GetTimer), new object[] { e });
            }
            else
            {
                GetTimer(e);
            }
        }

        /// <summary>
        /// Copies the timer's duration into UserInteger and refreshes the user-value list. The
        /// duration is looked up once for the log text and again for the assignment.
        /// </summary>
        private void GetTimer(GetTimerEventArgs e)
        {
            AddEvent("Get Timer " + e.TimerNumber.ToString() + ": " + TimerManager.GetTimerActionDuration(e.TimerNumber).ToString());

            UserEntryTools.UserInteger = TimerManager.GetTimerActionDuration(e.TimerNumber);
            UserEntryTools.UpdateUserValues(userValueListBox);
        }

        private void action_TareScaleEvent(object sender, TareScaleEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new TareScaleDelegate(this.TareScale), new object[] { e });
            }
            else
            {
                TareScale(e);
            }
        }

        /// <summary>
        /// Takes the current gross weight as the tare and zeroes the display. For example, a gross
        /// of 12.0 becomes a tare of 12.0 with the display at 0.0. NetMode is also set, so a later
        /// ClearTare adds the tare back.
        /// </summary>
        private void TareScale(TareScaleEventArgs e)
        {
            AddEvent("Tare Scale " + e.ScaleNumber.ToString());

            grossNetLabel.Text = "N";

            ScaleInfo.TareWeight = ScaleInfo.GrossWeight;
            ScaleInfo.CurrentMode = Mode.NetMode;

            scale1NumericUpDown.Value = 0.0M;

        }

        private void action_SetTareEvent(object sender, SetTareEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetTareDelegate(this.SetTare), new object[] { e });
            }
            else
            {
                SetTare(e);
            }
        }

        /// <summary>
        /// The branch depends on the display value. With a display of zero or below, the only
        /// effect is clearing an existing positive tare. Otherwise UserReal becomes the tare and
        /// the display shows GrossWeight minus UserReal. For example, a gross of 20 with UserReal 5
        /// shows 15, with a tare of 5.
        /// </summary>
        private void SetTare(SetTareEventArgs e)
        {
            AddEvent("Set Tare " + e.ScaleNumber.ToString());

            if (scale1NumericUpDown.Value <= 0.0M)
            {
                if (ScaleInfo.TareWeight > 0)
                {
                    // Calls ClearTare directly, since this code already runs on the UI thread,
                    // with new arguments carrying the same scale number.
                    ClearTare(new ClearTareEventArgs(e.ScaleNumber));
                }
            }
            else
            {
                grossNetLabel.Text = "N";

                scale1NumericUpDown.Value = (decimal)(ScaleInfo.GrossWeight - UserEntryTools.UserReal);

                ScaleInfo.TareWeight = UserEntryTools.UserReal;
                ScaleInfo.CurrentMode = Mode.NetMode;
            }
        }

        private void action_UserClearEvent(object sender, UserClearEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UserClearDelegate(this.UserClear), new object[] { e });
            }
            else
            {
                UserClear(e);
            }
        }

        /// <summary>
        /// No value is changed here. The method only logs the request and refreshes the user-value
        /// list.
        /// </summary>
        private void UserClear(UserClearEventArgs e)
        {
            AddEvent("User Clear, Type " + e.ValueType);

            UserEntryTools.UpdateUserValues(userValueListBox);
        }

        private void action_UserGetEvent(object sender, UserGetEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UserGetDelegate(this.UserGet), new object[] { e });
            }
            else
            {
                UserGet(e);
            }
        }

        /// <summary>
        /// Switches the form into prompted input mode for e.ValueType and shows the prompt. The
        /// value itself arrives later through the data entry panel.
        /// </summary>
        private void UserGet(UserGetEventArgs e)
        {
            AddEvent("User Get, Type " + e.ValueType);

            // If a database prompt was recorded, the combined prompt-and-input text is used.
            // Otherwise a generic prompt followed by DefaultInput is used.
            if (UserEntryTools.LastDBPrompt.Length > 0)
            {
                UserEntryTools.UserInput = UserEntryTools.PromptAndInput;
            }
            else
            {
                UserEntryTools.UserInput = "Enter user data: " + UserEntryTools.DefaultInput;
            }

            // get user data from the data entry panel
            UserEntryTools.InPromptedInputMode = true;
            UserEntryTools.PromptedValueType = e.ValueType;

            // While the prompt is active, the first user key becomes Cancel and the other three
            // are blanked.
            SetUserKeyText("Cancel", "", "", "");

            ShowPrompt();
        }

        private void action_UserAddEvent(object sender, UserAddEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UserAddDelegate(this.UserAdd), new object[] { e });
            }
            else
            {
                UserAdd(e);
            }
        }

        /// <summary>
        /// Adds either a field from the current database record (Source "DATABASE") or the constant
        /// e.Value. DataType "INTEGER" targets UserInteger, and any other type targets UserReal.
        /// </summary>
        private void UserAdd(UserAddEventArgs e)
        {
            AddEvent("User Add, Type " + e.DataType);

            if (e.Source == "DATABASE")
            {
                // CurrentTable is 1-based, so table 1 reads the row data at index 0. A
                // CurrentRecord of -1 means no record is selected, and the add is rejected with a
                // logged error.
                DataGridViewRow[] rows = DatabaseData.GetDatabaseRowData(DatabaseData.CurrentTable - 1);

                if (rows == null || DatabaseData.CurrentRecord == -1)
                {
                    AddEvent("\tERROR: Invalid Row Data");
                    return;
                }

                // CurrentRecord is also 1-based, so record 1 is rows[0].
                DataGridViewRow singleRow = rows[DatabaseData.CurrentRecord - 1];

                if (singleRow == null)
                {
                    AddEvent("\tERROR: Invalid Row Data");
                    return;
                }

                // e.Field is 1-based. A field equal to Cells.Count selects the last cell, and
                // anything larger is rejected.
                if (e.Field > singleRow.Cells.Count)
                {
                    AddEvent("\tERROR: Invalid Table Column");
                    return;
                }

                // Exceptions thrown while reading the cell, for example a null cell Value, are
                // logged with slot, table, record and field, and no user value changes.
                try
                {
                    if (e.DataType == "INTEGER")
                    {
                        int addValue;
                        // If the cell text does not parse, nothing is added and nothing is logged.
                        // The list is still refreshed at the end of the method.
                        if (int.TryParse(singleRow.Cells[e.Field - 1].Value.ToString(), out addValue))
                        {
                            // The log text is built before the add. For example, UserInteger 10
                            // and a cell value of 5 log "10 + 5 = 15".
                            string addString = string.Format("{0} + {1} = {2}", UserEntryTools.UserInteger, addValue, UserEntryTools.UserInteger + addValue);

                            AddEvent("\t" + addString);
                            UserEntryTools.UserInteger += addValue;
                            // The list selection is set by casting the ValueType enum to its list
                            // index, so the integer entry becomes the selected one.
                            userValueListBox.SelectedIndex = (int)UserEntryTools.ValueType.UserInteger;
                        }
                    }
                    else
                    {
                        float addValue;
                        if (float.TryParse(singleRow.Cells[e.Field - 1].Value.ToString(), out addValue))
                        {
                            string addString = string.Format("{0} + {1} = {2}", UserEntryTools.UserReal, addValue, UserEntryTools.UserReal + addValue);

                            AddEvent("\t" + addString);
                            UserEntryTools.UserReal += addValue;
                            // After a real add, the list selection moves to the real entry in the
                            // same way.
                            userValueListBox.SelectedIndex = (int)UserEntryTools.ValueType.UserReal;
                        }
                    }
                }
                catch (Exception)
                {
                    LogDatabaseAccessError(DatabaseData.CurrentSlot, DatabaseData.CurrentTable, DatabaseData.CurrentRecord, e.Field);
                }
            }
            else
            {
                // For a constant source, e.Value is added as the DATABASE branch adds the field.
                if (e.DataType == "INTEGER")
                {
                    string addString = string.Format("{0} + {1} = {2}", UserEntryTools.UserInteger, e.Value, UserEntryTools.UserInteger + e.Value);

                    AddEvent("\t" + addString);
                    // The int cast drops the fractional part of e.Value before it is added to
                    // UserInteger.
                    UserEntryTools.UserInteger += (int)e.Value;
                    userValueListBox.SelectedIndex = (int)UserEntryTools.ValueType.UserInteger;
                }
                else
                {
                    string addString = string.Format("{0} + {1} = {2}", UserEntryTools.UserReal, e.Value, UserEntryTools.UserReal + e.Value);

                    AddEvent("\t" + addString);
                    // For a real add, e.Value is added to UserReal without conversion.
                    UserEntryTools.UserReal += e.Value;
                    userValueListBox.SelectedIndex = (int)UserEntryTools.ValueType.UserReal;
                }
            }

            // Reached after every add path, including a skipped parse, but not after the early
            // returns on invalid rows or columns.
            UserEntryTools.UpdateUserValues(userValueListBox);
        }

        /// <summary>
        /// Uses the same UI-thread dispatch as the other action handlers, here for the subtract
        /// action through UserSubtract.
        /// </summary>
        private void action_UserSubtractEvent(object sender, UserSubtractEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UserSubtractDelegate(this.UserSubtract), new object[] { e });
            }
            else
            {
                UserSubtract(e);
            }
        }
    }
}
