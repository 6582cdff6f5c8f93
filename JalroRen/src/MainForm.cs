/*
 * Declares the control fields and working state of the main window class, and releases its
 * component container when the form is disposed. Besides the menu, tool strip, status strip, list,
 * tab and text controls, the class keeps thirty-two LEDUserControl fields and an LEDUserControl
 * array. It also keeps a configuration file name, an OptionSettings, a MITEZAKernel, a list of
 * StepEntity objects, three Timer fields, a flag and an index. No field has an initializer, so
 * each starts as null, false or zero until assigned. Dispose is the only method, and it follows
 * the usual Windows Forms disposal pattern.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ProAction;

namespace JalroRen
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container that Dispose tears down. It stays null if nothing assigns it, which is why
        /// Dispose tests it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.StatusStrip mainStatusStrip;
        private System.Windows.Forms.Panel digitalIOPanel;
        private System.Windows.Forms.Label ioRack1Label;
        private System.Windows.Forms.ListBox registerListBox;
        private System.Windows.Forms.ListBox accumulatorListBox;
        private System.Windows.Forms.Label registerLabel;
        private System.Windows.Forms.Label accumulatorLabel;
        private System.Windows.Forms.Label scale1WeightLabel;
        private System.Windows.Forms.NumericUpDown scale1NumericUpDown;
        private System.Windows.Forms.Label ioLabel2;
        private System.Windows.Forms.Label ioLabel1;
        /// <summary>
        /// Thirty-two LED controls numbered 1 to 32, declared in descending runs rather than in
        /// numeric order. None has an initializer, so the order of these declarations has no effect
        /// at run time.
        /// </summary>
        private JalroRen.LEDUserControl ledUserControl8;
        private JalroRen.LEDUserControl ledUserControl7;
        private JalroRen.LEDUserControl ledUserControl6;
        private JalroRen.LEDUserControl ledUserControl5;
        private JalroRen.LEDUserControl ledUserControl4;
        private JalroRen.LEDUserControl ledUserControl3;
        private JalroRen.LEDUserControl ledUserControl2;
        private JalroRen.LEDUserControl ledUserControl1;
        private JalroRen.LEDUserControl ledUserControl22;
        private JalroRen.LEDUserControl ledUserControl21;
        private JalroRen.LEDUserControl ledUserControl20;
        private JalroRen.LEDUserControl ledUserControl19;
        private JalroRen.LEDUserControl ledUserControl18;
        private JalroRen.LEDUserControl ledUserControl17;
        private JalroRen.LEDUserControl ledUserControl16;
        private JalroRen.LEDUserControl ledUserControl15;
        private JalroRen.LEDUserControl ledUserControl14;
        private JalroRen.LEDUserControl ledUserControl13;
        private JalroRen.LEDUserControl ledUserControl12;
        private JalroRen.LEDUserControl ledUserControl11;
        private JalroRen.LEDUserControl ledUserControl10;
        private JalroRen.LEDUserControl ledUserControl9;
        private JalroRen.LEDUserControl ledUserControl32;
        private JalroRen.LEDUserControl ledUserControl31;
        private JalroRen.LEDUserControl ledUserControl30;
        private JalroRen.LEDUserControl ledUserControl29;
        private JalroRen.LEDUserControl ledUserControl28;
        private JalroRen.LEDUserControl ledUserControl27;
        private JalroRen.LEDUserControl ledUserControl26;
        private JalroRen.LEDUserControl ledUserControl25;
        private JalroRen.LEDUserControl ledUserControl24;
        private JalroRen.LEDUserControl ledUserControl23;

        /// <summary>
        /// The steps list view comes with two column headers declared beside it. A column header
        /// only appears in its list view once it is added to that view's Columns collection.
        /// </summary>
        private System.Windows.Forms.Label stepsLabel;
        private System.Windows.Forms.ListView stepsListView;
		private System.Windows.Forms.ColumnHeader stepNumberColumnHeader;
		private System.Windows.Forms.ColumnHeader stepNameColumnHeader;
        /// <summary>
        /// Four tab pages follow this tab control. Each is matched by name with a list view and a
        /// single column header declared further down: conditions, true actions, false actions and
        /// pause actions.
        /// </summary>
        private System.Windows.Forms.TabControl stepDetailTabControl;
        private System.Windows.Forms.TabPage conditionsTabPage;
        private System.Windows.Forms.TabPage trueActionsTabPage;
        private System.Windows.Forms.TabPage falseActionsTabPage;
        private System.Windows.Forms.TabPage pauseActionsTabPage;
        /// <summary>
        /// Two check boxes hold a boolean state each. Nothing in these declarations ties them to a
        /// step or to stepList.
        /// </summary>
        private System.Windows.Forms.CheckBox stepEnabledCheckBox;
        private System.Windows.Forms.CheckBox stepPausableCheckBox;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileOpenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileCloseToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem fileExitToolStripMenuItem;
        private System.Windows.Forms.ListView conditionsListView;
        private System.Windows.Forms.ColumnHeader conditionsColumnHeader;
        private System.Windows.Forms.Panel displayPanel;
        /// <summary>
        /// Three tab pages are declared with this tab control, and a fourth, print output, is
        /// declared further down next to its rich text box.
        /// </summary>
        private System.Windows.Forms.TabControl activityTabControl;
        private System.Windows.Forms.TabPage programActivityTabPage;
        private System.Windows.Forms.TabPage valuesTabPage;
        private System.Windows.Forms.TabPage databaseTabPage;
        private System.Windows.Forms.ListView trueActionsListView;
        private System.Windows.Forms.ColumnHeader trueActionsColumnHeader;
        private System.Windows.Forms.ListView falseActionsListView;
        private System.Windows.Forms.ColumnHeader falseActionsColumnHeader;
        private System.Windows.Forms.ListView pauseActionsListView;
        private System.Windows.Forms.ColumnHeader pauseActionsColumnHeader;
        private System.Windows.Forms.Label unitsLabel;
        private System.Windows.Forms.TextBox promptTextBox;
        private System.Windows.Forms.Label grossNetLabel;
        private JalroRen.StandstillUserControl standstillUserControl;
        private System.Windows.Forms.Label mitezaStatusLabel;
        private System.Windows.Forms.TextBox mitezaStatusTextBox;
        private System.Windows.Forms.RichTextBox mitezaEventsRichTextBox;
        private System.Windows.Forms.Label userValueLabel;
        private System.Windows.Forms.ListBox userValueListBox;
        private System.Windows.Forms.Label centerOfZeroLabel;
        private System.Windows.Forms.ListBox databaseTableListBox;
        private System.Windows.Forms.Label databaseTableLabel;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Label databaseDataLabel;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mitezaProgramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mitezaProgramStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mitezaProgramStopToolStripMenuItem;
        /// <summary>
        /// Tool strip buttons for start, stop, open, options, about, save and help contents sit
        /// beside menu items with similar names. The fields alone do not link a button to its menu
        /// item.
        /// </summary>
        private System.Windows.Forms.ToolStripButton startMITEZAToolStripButton;
        private System.Windows.Forms.ToolStripButton stopMITEZAToolStripButton;
        private System.Windows.Forms.ToolStripButton openFileToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton optionsToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpAboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton aboutToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem fileSaveConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileSaveConfigAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.Label userPrintValueLabel;
        private System.Windows.Forms.ListBox userPrintValueListBox;
        private System.Windows.Forms.TextBox programStatusTextBox;
        private System.Windows.Forms.Label programStatusLabel;
        private System.Windows.Forms.PictureBox indicatorPictureBox;
        /// <summary>
        /// Four text boxes named f1 to f4. They are declared in the order 1, 4, 3, 2, which again
        /// has no effect at run time.
        /// </summary>
        private System.Windows.Forms.TextBox f1TextBox;
        private System.Windows.Forms.TextBox f4TextBox;
        private System.Windows.Forms.TextBox f3TextBox;
        private System.Windows.Forms.TextBox f2TextBox;
        private System.Windows.Forms.TabPage printOutputTabPage;
        private System.Windows.Forms.RichTextBox printOutputRichTextBox;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton helpContentsToolStripButton;
        private System.Windows.Forms.Button clearActivityButton;
        private System.Windows.Forms.Button clearPrintButton;
        private System.Windows.Forms.ToolStripMenuItem clearProgramActivityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearPrintOutputToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.Button consecutiveNumberButton;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indicatorViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mitezaEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dbEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;

        /// <summary>
        /// Starts as null, like every reference-typed field in this class, until some code assigns
        /// it.
        /// </summary>
        private string configurationFilename;
        private OptionSettings optionSettings;
        /// <summary>
        /// Typed as MITEZAKernel and declared with no instance. Code that reaches it before
        /// assignment would dereference null.
        /// </summary>
        private MITEZAKernel mitezaEngine;
        /// <summary>
        /// Null until a list is created. Adding a StepEntity before that point would throw a
        /// NullReferenceException.
        /// </summary>
        private List<StepEntity> stepList;
        /// <summary>
        /// Array of LEDUserControl, separate from the thirty-two individual fields. Its length and
        /// contents are not fixed by this declaration.
        /// </summary>
        private LEDUserControl[] ledArray;
        /// <summary>
        /// Three timer fields, each null until a timer is created and assigned to it.
        /// </summary>
        private Timer updateWeightTimer;
        private Timer timerTickTimer;
        private Timer clickTimer;
        /// <summary>
        /// Starts as false until assigned.
        /// </summary>
        private bool reportEvents;
        /// <summary>
        /// Starts at zero until assigned.
        /// </summary>
        private int fKeyIndex;

        /// <summary>
        /// Overrides Form.Dispose(bool). When disposing is true, the call came from an explicit
        /// Dispose and managed objects may be released. When it is false, the call came from the
        /// finalizer path and they must be left alone.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The && short-circuits, so components is not touched on the finalizer path (disposing
            // false) or when it was never created (null).
            if ( disposing && (components != null) )
            {
                // Disposing the container disposes each component that was added to it.
                components.Dispose();
            }
            // Runs in both cases, after the container is released, so the base Form can release
            // its own resources and child controls.
            base.Dispose( disposing );
        }
    }
}
