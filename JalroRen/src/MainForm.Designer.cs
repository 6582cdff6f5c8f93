namespace JalroRen
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out the controls that MainForm declares, and hooks their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileCloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fileSaveConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSaveConfigAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.fileExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mitezaProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mitezaProgramStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mitezaProgramStopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.clearProgramActivityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearPrintOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indicatorViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mitezaEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dbEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.helpAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.startMITEZAToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stopMITEZAToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.helpContentsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.displayPanel = new System.Windows.Forms.Panel();
            this.indicatorPictureBox = new System.Windows.Forms.PictureBox();
            this.promptTextBox = new System.Windows.Forms.TextBox();
            this.unitsLabel = new System.Windows.Forms.Label();
            this.grossNetLabel = new System.Windows.Forms.Label();
            this.centerOfZeroLabel = new System.Windows.Forms.Label();
            this.f1TextBox = new System.Windows.Forms.TextBox();
            this.f2TextBox = new System.Windows.Forms.TextBox();
            this.f3TextBox = new System.Windows.Forms.TextBox();
            this.f4TextBox = new System.Windows.Forms.TextBox();
            this.scale1WeightLabel = new System.Windows.Forms.Label();
            this.scale1NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.mitezaStatusLabel = new System.Windows.Forms.Label();
            this.mitezaStatusTextBox = new System.Windows.Forms.TextBox();
            this.programStatusLabel = new System.Windows.Forms.Label();
            this.programStatusTextBox = new System.Windows.Forms.TextBox();
            this.digitalIOPanel = new System.Windows.Forms.Panel();
            this.ioRack1Label = new System.Windows.Forms.Label();
            this.ioLabel1 = new System.Windows.Forms.Label();
            this.ioLabel2 = new System.Windows.Forms.Label();
            this.stepsLabel = new System.Windows.Forms.Label();
            this.stepsListView = new System.Windows.Forms.ListView();
            this.stepNumberColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.stepNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.stepEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.stepPausableCheckBox = new System.Windows.Forms.CheckBox();
            this.stepDetailTabControl = new System.Windows.Forms.TabControl();
            this.conditionsTabPage = new System.Windows.Forms.TabPage();
            this.trueActionsTabPage = new System.Windows.Forms.TabPage();
            this.falseActionsTabPage = new System.Windows.Forms.TabPage();
            this.pauseActionsTabPage = new System.Windows.Forms.TabPage();
            this.conditionsListView = new System.Windows.Forms.ListView();
            this.conditionsColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.trueActionsListView = new System.Windows.Forms.ListView();
            this.trueActionsColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.falseActionsListView = new System.Windows.Forms.ListView();
            this.falseActionsColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.pauseActionsListView = new System.Windows.Forms.ListView();
            this.pauseActionsColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.activityTabControl = new System.Windows.Forms.TabControl();
            this.programActivityTabPage = new System.Windows.Forms.TabPage();
            this.valuesTabPage = new System.Windows.Forms.TabPage();
            this.databaseTabPage = new System.Windows.Forms.TabPage();
            this.printOutputTabPage = new System.Windows.Forms.TabPage();
            this.mitezaEventsRichTextBox = new System.Windows.Forms.RichTextBox();
            this.clearActivityButton = new System.Windows.Forms.Button();
            this.registerLabel = new System.Windows.Forms.Label();
            this.registerListBox = new System.Windows.Forms.ListBox();
            this.accumulatorLabel = new System.Windows.Forms.Label();
            this.accumulatorListBox = new System.Windows.Forms.ListBox();
            this.userValueLabel = new System.Windows.Forms.Label();
            this.userValueListBox = new System.Windows.Forms.ListBox();
            this.userPrintValueLabel = new System.Windows.Forms.Label();
            this.userPrintValueListBox = new System.Windows.Forms.ListBox();
            this.consecutiveNumberButton = new System.Windows.Forms.Button();
            this.databaseTableLabel = new System.Windows.Forms.Label();
            this.databaseTableListBox = new System.Windows.Forms.ListBox();
            this.databaseDataLabel = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.importButton = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.printOutputRichTextBox = new System.Windows.Forms.RichTextBox();
            this.clearPrintButton = new System.Windows.Forms.Button();
            this.standstillUserControl = new JalroRen.StandstillUserControl();
            this.ledUserControl1 = new JalroRen.LEDUserControl();
            this.ledUserControl2 = new JalroRen.LEDUserControl();
            this.ledUserControl3 = new JalroRen.LEDUserControl();
            this.ledUserControl4 = new JalroRen.LEDUserControl();
            this.ledUserControl5 = new JalroRen.LEDUserControl();
            this.ledUserControl6 = new JalroRen.LEDUserControl();
            this.ledUserControl7 = new JalroRen.LEDUserControl();
            this.ledUserControl8 = new JalroRen.LEDUserControl();
            this.ledUserControl9 = new JalroRen.LEDUserControl();
            this.ledUserControl10 = new JalroRen.LEDUserControl();
            this.ledUserControl11 = new JalroRen.LEDUserControl();
            this.ledUserControl12 = new JalroRen.LEDUserControl();
            this.ledUserControl13 = new JalroRen.LEDUserControl();
            this.ledUserControl14 = new JalroRen.LEDUserControl();
            this.ledUserControl15 = new JalroRen.LEDUserControl();
            this.ledUserControl16 = new JalroRen.LEDUserControl();
            this.ledUserControl17 = new JalroRen.LEDUserControl();
            this.ledUserControl18 = new JalroRen.LEDUserControl();
            this.ledUserControl19 = new JalroRen.LEDUserControl();
            this.ledUserControl20 = new JalroRen.LEDUserControl();
            this.ledUserControl21 = new JalroRen.LEDUserControl();
            this.ledUserControl22 = new JalroRen.LEDUserControl();
            this.ledUserControl23 = new JalroRen.LEDUserControl();
            this.ledUserControl24 = new JalroRen.LEDUserControl();
            this.ledUserControl25 = new JalroRen.LEDUserControl();
            this.ledUserControl26 = new JalroRen.LEDUserControl();
            this.ledUserControl27 = new JalroRen.LEDUserControl();
            this.ledUserControl28 = new JalroRen.LEDUserControl();
            this.ledUserControl29 = new JalroRen.LEDUserControl();
            this.ledUserControl30 = new JalroRen.LEDUserControl();
            this.ledUserControl31 = new JalroRen.LEDUserControl();
            this.ledUserControl32 = new JalroRen.LEDUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.indicatorPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scale1NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.mainMenuStrip.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.displayPanel.SuspendLayout();
            this.digitalIOPanel.SuspendLayout();
            this.stepDetailTabControl.SuspendLayout();
            this.conditionsTabPage.SuspendLayout();
            this.trueActionsTabPage.SuspendLayout();
            this.falseActionsTabPage.SuspendLayout();
            this.pauseActionsTabPage.SuspendLayout();
            this.activityTabControl.SuspendLayout();
            this.programActivityTabPage.SuspendLayout();
            this.valuesTabPage.SuspendLayout();
            this.databaseTabPage.SuspendLayout();
            this.printOutputTabPage.SuspendLayout();
            this.mainStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.mitezaProgramToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(1000, 24);
            this.mainMenuStrip.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileOpenToolStripMenuItem,
            this.fileCloseToolStripMenuItem,
            this.toolStripSeparator1,
            this.fileSaveConfigToolStripMenuItem,
            this.fileSaveConfigAsToolStripMenuItem,
            this.toolStripSeparator6,
            this.fileExitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // fileOpenToolStripMenuItem
            // 
            this.fileOpenToolStripMenuItem.Name = "fileOpenToolStripMenuItem";
            this.fileOpenToolStripMenuItem.Text = "&Open...";
            this.fileOpenToolStripMenuItem.Click += new System.EventHandler(this.fileOpenToolStripMenuItem_Click);
            // 
            // fileCloseToolStripMenuItem
            // 
            this.fileCloseToolStripMenuItem.Name = "fileCloseToolStripMenuItem";
            this.fileCloseToolStripMenuItem.Text = "&Close";
            this.fileCloseToolStripMenuItem.Click += new System.EventHandler(this.fileCloseToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // fileSaveConfigToolStripMenuItem
            // 
            this.fileSaveConfigToolStripMenuItem.Name = "fileSaveConfigToolStripMenuItem";
            this.fileSaveConfigToolStripMenuItem.Text = "&Save Config";
            this.fileSaveConfigToolStripMenuItem.Click += new System.EventHandler(this.fileSaveConfigToolStripMenuItem_Click);
            // 
            // fileSaveConfigAsToolStripMenuItem
            // 
            this.fileSaveConfigAsToolStripMenuItem.Name = "fileSaveConfigAsToolStripMenuItem";
            this.fileSaveConfigAsToolStripMenuItem.Text = "Save Config &As...";
            this.fileSaveConfigAsToolStripMenuItem.Click += new System.EventHandler(this.fileSaveConfigAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // fileExitToolStripMenuItem
            // 
            this.fileExitToolStripMenuItem.Name = "fileExitToolStripMenuItem";
            this.fileExitToolStripMenuItem.Text = "E&xit";
            this.fileExitToolStripMenuItem.Click += new System.EventHandler(this.fileExitToolStripMenuItem_Click);
            // 
            // mitezaProgramToolStripMenuItem
            // 
            this.mitezaProgramToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitezaProgramStartToolStripMenuItem,
            this.mitezaProgramStopToolStripMenuItem,
            this.toolStripSeparator9,
            this.clearProgramActivityToolStripMenuItem,
            this.clearPrintOutputToolStripMenuItem});
            this.mitezaProgramToolStripMenuItem.Name = "mitezaProgramToolStripMenuItem";
            this.mitezaProgramToolStripMenuItem.Text = "&Program";
            // 
            // mitezaProgramStartToolStripMenuItem
            // 
            this.mitezaProgramStartToolStripMenuItem.Name = "mitezaProgramStartToolStripMenuItem";
            this.mitezaProgramStartToolStripMenuItem.Text = "&Start";
            this.mitezaProgramStartToolStripMenuItem.Click += new System.EventHandler(this.mitezaProgramStartToolStripMenuItem_Click);
            // 
            // mitezaProgramStopToolStripMenuItem
            // 
            this.mitezaProgramStopToolStripMenuItem.Name = "mitezaProgramStopToolStripMenuItem";
            this.mitezaProgramStopToolStripMenuItem.Text = "S&top";
            this.mitezaProgramStopToolStripMenuItem.Click += new System.EventHandler(this.mitezaProgramStopToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // clearProgramActivityToolStripMenuItem
            // 
            this.clearProgramActivityToolStripMenuItem.Name = "clearProgramActivityToolStripMenuItem";
            this.clearProgramActivityToolStripMenuItem.Text = "Clear Program &Activity";
            this.clearProgramActivityToolStripMenuItem.Click += new System.EventHandler(this.clearProgramActivityToolStripMenuItem_Click);
            // 
            // clearPrintOutputToolStripMenuItem
            // 
            this.clearPrintOutputToolStripMenuItem.Name = "clearPrintOutputToolStripMenuItem";
            this.clearPrintOutputToolStripMenuItem.Text = "Clear &Print Output";
            this.clearPrintOutputToolStripMenuItem.Click += new System.EventHandler(this.clearPrintOutputToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.indicatorViewToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // indicatorViewToolStripMenuItem
            // 
            this.indicatorViewToolStripMenuItem.Name = "indicatorViewToolStripMenuItem";
            this.indicatorViewToolStripMenuItem.Text = "&Indicator View";
            this.indicatorViewToolStripMenuItem.Click += new System.EventHandler(this.indicatorViewToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsOptionsToolStripMenuItem,
            this.toolStripSeparator10,
            this.mitezaEditorToolStripMenuItem,
            this.dbEditorToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // toolsOptionsToolStripMenuItem
            // 
            this.toolsOptionsToolStripMenuItem.Name = "toolsOptionsToolStripMenuItem";
            this.toolsOptionsToolStripMenuItem.Text = "&Options...";
            this.toolsOptionsToolStripMenuItem.Click += new System.EventHandler(this.toolsOptionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // mitezaEditorToolStripMenuItem
            // 
            this.mitezaEditorToolStripMenuItem.Name = "mitezaEditorToolStripMenuItem";
            this.mitezaEditorToolStripMenuItem.Text = "&MITEZA Editor";
            this.mitezaEditorToolStripMenuItem.Click += new System.EventHandler(this.mitezaEditorToolStripMenuItem_Click);
            // 
            // dbEditorToolStripMenuItem
            // 
            this.dbEditorToolStripMenuItem.Name = "dbEditorToolStripMenuItem";
            this.dbEditorToolStripMenuItem.Text = "&DB Editor";
            this.dbEditorToolStripMenuItem.Click += new System.EventHandler(this.dbEditorToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.toolStripSeparator8,
            this.helpAboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Text = "&Contents";
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // helpAboutToolStripMenuItem
            // 
            this.helpAboutToolStripMenuItem.Name = "helpAboutToolStripMenuItem";
            this.helpAboutToolStripMenuItem.Text = "&About...";
            this.helpAboutToolStripMenuItem.Click += new System.EventHandler(this.helpAboutToolStripMenuItem_Click);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFileToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator2,
            this.startMITEZAToolStripButton,
            this.stopMITEZAToolStripButton,
            this.toolStripSeparator3,
            this.optionsToolStripButton,
            this.toolStripSeparator4,
            this.helpContentsToolStripButton,
            this.toolStripSeparator5,
            this.aboutToolStripButton,
            this.toolStripSeparator7});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 24);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(1000, 25);
            this.mainToolStrip.TabIndex = 1;
            // 
            // openFileToolStripButton
            // 
            this.openFileToolStripButton.Name = "openFileToolStripButton";
            this.openFileToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.openFileToolStripButton.Text = "Open";
            this.openFileToolStripButton.Click += new System.EventHandler(this.openFileToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.saveToolStripButton.Text = "Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // startMITEZAToolStripButton
            // 
            this.startMITEZAToolStripButton.Name = "startMITEZAToolStripButton";
            this.startMITEZAToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.startMITEZAToolStripButton.Text = "Start";
            this.startMITEZAToolStripButton.Click += new System.EventHandler(this.startMITEZAToolStripButton_Click);
            // 
            // stopMITEZAToolStripButton
            // 
            this.stopMITEZAToolStripButton.Name = "stopMITEZAToolStripButton";
            this.stopMITEZAToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.stopMITEZAToolStripButton.Text = "Stop";
            this.stopMITEZAToolStripButton.Click += new System.EventHandler(this.stopMITEZAToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // optionsToolStripButton
            // 
            this.optionsToolStripButton.Name = "optionsToolStripButton";
            this.optionsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.optionsToolStripButton.Text = "Options";
            this.optionsToolStripButton.Click += new System.EventHandler(this.optionsToolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // helpContentsToolStripButton
            // 
            this.helpContentsToolStripButton.Name = "helpContentsToolStripButton";
            this.helpContentsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.helpContentsToolStripButton.Text = "Help";
            this.helpContentsToolStripButton.Click += new System.EventHandler(this.helpContentsToolStripButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // aboutToolStripButton
            // 
            this.aboutToolStripButton.Name = "aboutToolStripButton";
            this.aboutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.aboutToolStripButton.Text = "About";
            this.aboutToolStripButton.Click += new System.EventHandler(this.aboutToolStripButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // mainStatusStrip
            // 
            // As high as the tool strip, so that the indicator view, which places the display
            // panel below the menu at this strip's height, leaves the tool strip in sight.
            this.mainStatusStrip.AutoSize = false;
            this.mainStatusStrip.Location = new System.Drawing.Point(0, 735);
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.Size = new System.Drawing.Size(1000, 25);
            this.mainStatusStrip.TabIndex = 2;
            // 
            // stepsLabel
            // 
            this.stepsLabel.Location = new System.Drawing.Point(8, 54);
            this.stepsLabel.Name = "stepsLabel";
            this.stepsLabel.Size = new System.Drawing.Size(200, 16);
            this.stepsLabel.Text = "Steps";
            this.stepsLabel.AutoSize = true;
            // 
            // stepsListView
            // 
            this.stepsListView.Location = new System.Drawing.Point(8, 72);
            this.stepsListView.Name = "stepsListView";
            this.stepsListView.Size = new System.Drawing.Size(260, 300);
            this.stepsListView.TabIndex = 3;
            this.stepsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.stepNumberColumnHeader,
            this.stepNameColumnHeader});
            this.stepsListView.FullRowSelect = true;
            this.stepsListView.HideSelection = false;
            this.stepsListView.MultiSelect = false;
            this.stepsListView.ShowItemToolTips = true;
            this.stepsListView.UseCompatibleStateImageBehavior = false;
            this.stepsListView.View = System.Windows.Forms.View.Details;
            this.stepsListView.SelectedIndexChanged += new System.EventHandler(this.stepsListView_SelectedIndexChanged);
            // 
            // stepNumberColumnHeader
            // 
            this.stepNumberColumnHeader.Text = "#";
            this.stepNumberColumnHeader.Width = 40;
            // 
            // stepNameColumnHeader
            // 
            this.stepNameColumnHeader.Text = "Step";
            this.stepNameColumnHeader.Width = 200;
            // 
            // stepEnabledCheckBox
            // 
            this.stepEnabledCheckBox.Location = new System.Drawing.Point(276, 52);
            this.stepEnabledCheckBox.Name = "stepEnabledCheckBox";
            this.stepEnabledCheckBox.Size = new System.Drawing.Size(80, 20);
            this.stepEnabledCheckBox.Text = "Enabled";
            this.stepEnabledCheckBox.TabIndex = 4;
            this.stepEnabledCheckBox.AutoCheck = false;
            // 
            // stepPausableCheckBox
            // 
            this.stepPausableCheckBox.Location = new System.Drawing.Point(360, 52);
            this.stepPausableCheckBox.Name = "stepPausableCheckBox";
            this.stepPausableCheckBox.Size = new System.Drawing.Size(80, 20);
            this.stepPausableCheckBox.Text = "Pausable";
            this.stepPausableCheckBox.TabIndex = 5;
            this.stepPausableCheckBox.AutoCheck = false;
            // 
            // stepDetailTabControl
            // 
            this.stepDetailTabControl.Location = new System.Drawing.Point(276, 72);
            this.stepDetailTabControl.Name = "stepDetailTabControl";
            this.stepDetailTabControl.Size = new System.Drawing.Size(300, 300);
            this.stepDetailTabControl.TabIndex = 6;
            this.stepDetailTabControl.Controls.Add(this.conditionsTabPage);
            this.stepDetailTabControl.Controls.Add(this.trueActionsTabPage);
            this.stepDetailTabControl.Controls.Add(this.falseActionsTabPage);
            this.stepDetailTabControl.Controls.Add(this.pauseActionsTabPage);
            this.stepDetailTabControl.SelectedIndex = 0;
            // 
            // conditionsTabPage
            // 
            this.conditionsTabPage.Controls.Add(this.conditionsListView);
            this.conditionsTabPage.Location = new System.Drawing.Point(4, 22);
            this.conditionsTabPage.Name = "conditionsTabPage";
            this.conditionsTabPage.Size = new System.Drawing.Size(292, 274);
            this.conditionsTabPage.Text = "Conditions";
            this.conditionsTabPage.UseVisualStyleBackColor = true;
            // 
            // conditionsListView
            // 
            this.conditionsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.conditionsColumnHeader});
            this.conditionsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conditionsListView.Name = "conditionsListView";
            this.conditionsListView.FullRowSelect = true;
            this.conditionsListView.HideSelection = false;
            this.conditionsListView.MultiSelect = false;
            this.conditionsListView.ShowItemToolTips = true;
            this.conditionsListView.UseCompatibleStateImageBehavior = false;
            this.conditionsListView.View = System.Windows.Forms.View.Details;
            // 
            // conditionsColumnHeader
            // 
            this.conditionsColumnHeader.Text = "Conditions";
            this.conditionsColumnHeader.Width = 270;
            // 
            // trueActionsTabPage
            // 
            this.trueActionsTabPage.Controls.Add(this.trueActionsListView);
            this.trueActionsTabPage.Location = new System.Drawing.Point(4, 22);
            this.trueActionsTabPage.Name = "trueActionsTabPage";
            this.trueActionsTabPage.Size = new System.Drawing.Size(292, 274);
            this.trueActionsTabPage.Text = "True Actions";
            this.trueActionsTabPage.UseVisualStyleBackColor = true;
            // 
            // trueActionsListView
            // 
            this.trueActionsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.trueActionsColumnHeader});
            this.trueActionsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trueActionsListView.Name = "trueActionsListView";
            this.trueActionsListView.FullRowSelect = true;
            this.trueActionsListView.HideSelection = false;
            this.trueActionsListView.MultiSelect = false;
            this.trueActionsListView.ShowItemToolTips = true;
            this.trueActionsListView.UseCompatibleStateImageBehavior = false;
            this.trueActionsListView.View = System.Windows.Forms.View.Details;
            // 
            // trueActionsColumnHeader
            // 
            this.trueActionsColumnHeader.Text = "True Actions";
            this.trueActionsColumnHeader.Width = 270;
            // 
            // falseActionsTabPage
            // 
            this.falseActionsTabPage.Controls.Add(this.falseActionsListView);
            this.falseActionsTabPage.Location = new System.Drawing.Point(4, 22);
            this.falseActionsTabPage.Name = "falseActionsTabPage";
            this.falseActionsTabPage.Size = new System.Drawing.Size(292, 274);
            this.falseActionsTabPage.Text = "False Actions";
            this.falseActionsTabPage.UseVisualStyleBackColor = true;
            // 
            // falseActionsListView
            // 
            this.falseActionsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.falseActionsColumnHeader});
            this.falseActionsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.falseActionsListView.Name = "falseActionsListView";
            this.falseActionsListView.FullRowSelect = true;
            this.falseActionsListView.HideSelection = false;
            this.falseActionsListView.MultiSelect = false;
            this.falseActionsListView.ShowItemToolTips = true;
            this.falseActionsListView.UseCompatibleStateImageBehavior = false;
            this.falseActionsListView.View = System.Windows.Forms.View.Details;
            // 
            // falseActionsColumnHeader
            // 
            this.falseActionsColumnHeader.Text = "False Actions";
            this.falseActionsColumnHeader.Width = 270;
            // 
            // pauseActionsTabPage
            // 
            this.pauseActionsTabPage.Controls.Add(this.pauseActionsListView);
            this.pauseActionsTabPage.Location = new System.Drawing.Point(4, 22);
            this.pauseActionsTabPage.Name = "pauseActionsTabPage";
            this.pauseActionsTabPage.Size = new System.Drawing.Size(292, 274);
            this.pauseActionsTabPage.Text = "Pause Actions";
            this.pauseActionsTabPage.UseVisualStyleBackColor = true;
            // 
            // pauseActionsListView
            // 
            this.pauseActionsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.pauseActionsColumnHeader});
            this.pauseActionsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pauseActionsListView.Name = "pauseActionsListView";
            this.pauseActionsListView.FullRowSelect = true;
            this.pauseActionsListView.HideSelection = false;
            this.pauseActionsListView.MultiSelect = false;
            this.pauseActionsListView.ShowItemToolTips = true;
            this.pauseActionsListView.UseCompatibleStateImageBehavior = false;
            this.pauseActionsListView.View = System.Windows.Forms.View.Details;
            // 
            // pauseActionsColumnHeader
            // 
            this.pauseActionsColumnHeader.Text = "Pause Actions";
            this.pauseActionsColumnHeader.Width = 270;
            // 
            // activityTabControl
            // 
            this.activityTabControl.Location = new System.Drawing.Point(584, 52);
            this.activityTabControl.Name = "activityTabControl";
            this.activityTabControl.Size = new System.Drawing.Size(408, 320);
            this.activityTabControl.TabIndex = 7;
            this.activityTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.activityTabControl.Controls.Add(this.programActivityTabPage);
            this.activityTabControl.Controls.Add(this.valuesTabPage);
            this.activityTabControl.Controls.Add(this.databaseTabPage);
            this.activityTabControl.Controls.Add(this.printOutputTabPage);
            this.activityTabControl.SelectedIndex = 0;
            // 
            // programActivityTabPage
            // 
            this.programActivityTabPage.Controls.Add(this.mitezaEventsRichTextBox);
            this.programActivityTabPage.Controls.Add(this.clearActivityButton);
            this.programActivityTabPage.Location = new System.Drawing.Point(4, 22);
            this.programActivityTabPage.Name = "programActivityTabPage";
            this.programActivityTabPage.Size = new System.Drawing.Size(400, 294);
            this.programActivityTabPage.Text = "Program Activity";
            this.programActivityTabPage.UseVisualStyleBackColor = true;
            // 
            // valuesTabPage
            // 
            this.valuesTabPage.Controls.Add(this.registerLabel);
            this.valuesTabPage.Controls.Add(this.registerListBox);
            this.valuesTabPage.Controls.Add(this.accumulatorLabel);
            this.valuesTabPage.Controls.Add(this.accumulatorListBox);
            this.valuesTabPage.Controls.Add(this.userValueLabel);
            this.valuesTabPage.Controls.Add(this.userValueListBox);
            this.valuesTabPage.Controls.Add(this.userPrintValueLabel);
            this.valuesTabPage.Controls.Add(this.userPrintValueListBox);
            this.valuesTabPage.Controls.Add(this.consecutiveNumberButton);
            this.valuesTabPage.Location = new System.Drawing.Point(4, 22);
            this.valuesTabPage.Name = "valuesTabPage";
            this.valuesTabPage.Size = new System.Drawing.Size(400, 294);
            this.valuesTabPage.Text = "Values";
            this.valuesTabPage.UseVisualStyleBackColor = true;
            // 
            // databaseTabPage
            // 
            this.databaseTabPage.Controls.Add(this.databaseTableLabel);
            this.databaseTabPage.Controls.Add(this.databaseTableListBox);
            this.databaseTabPage.Controls.Add(this.databaseDataLabel);
            this.databaseTabPage.Controls.Add(this.dataGridView);
            this.databaseTabPage.Controls.Add(this.importButton);
            this.databaseTabPage.Controls.Add(this.exportButton);
            this.databaseTabPage.Location = new System.Drawing.Point(4, 22);
            this.databaseTabPage.Name = "databaseTabPage";
            this.databaseTabPage.Size = new System.Drawing.Size(400, 294);
            this.databaseTabPage.Text = "Database";
            this.databaseTabPage.UseVisualStyleBackColor = true;
            // 
            // printOutputTabPage
            // 
            this.printOutputTabPage.Controls.Add(this.printOutputRichTextBox);
            this.printOutputTabPage.Controls.Add(this.clearPrintButton);
            this.printOutputTabPage.Location = new System.Drawing.Point(4, 22);
            this.printOutputTabPage.Name = "printOutputTabPage";
            this.printOutputTabPage.Size = new System.Drawing.Size(400, 294);
            this.printOutputTabPage.Text = "Print Output";
            this.printOutputTabPage.UseVisualStyleBackColor = true;
            // 
            // mitezaEventsRichTextBox
            // 
            this.mitezaEventsRichTextBox.Location = new System.Drawing.Point(4, 4);
            this.mitezaEventsRichTextBox.Name = "mitezaEventsRichTextBox";
            this.mitezaEventsRichTextBox.Size = new System.Drawing.Size(392, 256);
            this.mitezaEventsRichTextBox.TabIndex = 0;
            this.mitezaEventsRichTextBox.ReadOnly = true;
            // 
            // clearActivityButton
            // 
            this.clearActivityButton.Location = new System.Drawing.Point(4, 264);
            this.clearActivityButton.Name = "clearActivityButton";
            this.clearActivityButton.Size = new System.Drawing.Size(100, 24);
            this.clearActivityButton.Text = "Clear";
            this.clearActivityButton.TabIndex = 1;
            this.clearActivityButton.Click += new System.EventHandler(this.clearActivityButton_Click);
            // 
            // registerLabel
            // 
            this.registerLabel.Location = new System.Drawing.Point(4, 4);
            this.registerLabel.Name = "registerLabel";
            this.registerLabel.Size = new System.Drawing.Size(190, 14);
            this.registerLabel.Text = "Registers";
            // 
            // registerListBox
            // 
            this.registerListBox.Location = new System.Drawing.Point(4, 20);
            this.registerListBox.Name = "registerListBox";
            this.registerListBox.Size = new System.Drawing.Size(190, 95);
            this.registerListBox.TabIndex = 0;
            this.registerListBox.DoubleClick += new System.EventHandler(this.registerListBox_DoubleClick);
            // 
            // accumulatorLabel
            // 
            this.accumulatorLabel.Location = new System.Drawing.Point(200, 4);
            this.accumulatorLabel.Name = "accumulatorLabel";
            this.accumulatorLabel.Size = new System.Drawing.Size(190, 14);
            this.accumulatorLabel.Text = "Accumulators";
            // 
            // accumulatorListBox
            // 
            this.accumulatorListBox.Location = new System.Drawing.Point(200, 20);
            this.accumulatorListBox.Name = "accumulatorListBox";
            this.accumulatorListBox.Size = new System.Drawing.Size(196, 95);
            this.accumulatorListBox.TabIndex = 1;
            this.accumulatorListBox.DoubleClick += new System.EventHandler(this.accumulatorListBox_DoubleClick);
            // 
            // userValueLabel
            // 
            this.userValueLabel.Location = new System.Drawing.Point(4, 120);
            this.userValueLabel.Name = "userValueLabel";
            this.userValueLabel.Size = new System.Drawing.Size(190, 14);
            this.userValueLabel.Text = "User Values";
            // 
            // userValueListBox
            // 
            this.userValueListBox.Location = new System.Drawing.Point(4, 136);
            this.userValueListBox.Name = "userValueListBox";
            this.userValueListBox.Size = new System.Drawing.Size(190, 95);
            this.userValueListBox.TabIndex = 2;
            this.userValueListBox.DoubleClick += new System.EventHandler(this.userValueListBox_DoubleClick);
            // 
            // userPrintValueLabel
            // 
            this.userPrintValueLabel.Location = new System.Drawing.Point(200, 120);
            this.userPrintValueLabel.Name = "userPrintValueLabel";
            this.userPrintValueLabel.Size = new System.Drawing.Size(190, 14);
            this.userPrintValueLabel.Text = "User Print Values";
            // 
            // userPrintValueListBox
            // 
            this.userPrintValueListBox.Location = new System.Drawing.Point(200, 136);
            this.userPrintValueListBox.Name = "userPrintValueListBox";
            this.userPrintValueListBox.Size = new System.Drawing.Size(196, 95);
            this.userPrintValueListBox.TabIndex = 3;
            this.userPrintValueListBox.DoubleClick += new System.EventHandler(this.userPrintValueListBox_DoubleClick);
            // 
            // consecutiveNumberButton
            // 
            this.consecutiveNumberButton.Location = new System.Drawing.Point(4, 240);
            this.consecutiveNumberButton.Name = "consecutiveNumberButton";
            this.consecutiveNumberButton.Size = new System.Drawing.Size(250, 24);
            this.consecutiveNumberButton.Text = "Consecutive Number: 1";
            this.consecutiveNumberButton.TabIndex = 4;
            this.consecutiveNumberButton.Click += new System.EventHandler(this.consecutiveNumberButton_Click);
            // 
            // databaseTableLabel
            // 
            this.databaseTableLabel.Location = new System.Drawing.Point(4, 4);
            this.databaseTableLabel.Name = "databaseTableLabel";
            this.databaseTableLabel.Size = new System.Drawing.Size(120, 14);
            this.databaseTableLabel.Text = "Tables";
            // 
            // databaseTableListBox
            // 
            this.databaseTableListBox.Location = new System.Drawing.Point(4, 20);
            this.databaseTableListBox.Name = "databaseTableListBox";
            this.databaseTableListBox.Size = new System.Drawing.Size(120, 240);
            this.databaseTableListBox.TabIndex = 0;
            this.databaseTableListBox.SelectedIndexChanged += new System.EventHandler(this.databaseTableListBox_SelectedIndexChanged);
            // 
            // databaseDataLabel
            // 
            this.databaseDataLabel.Location = new System.Drawing.Point(130, 4);
            this.databaseDataLabel.Name = "databaseDataLabel";
            this.databaseDataLabel.Size = new System.Drawing.Size(266, 14);
            this.databaseDataLabel.Text = "Table Data (0 Records)";
            // 
            // dataGridView
            // 
            this.dataGridView.Location = new System.Drawing.Point(130, 20);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(266, 240);
            this.dataGridView.TabIndex = 1;
            this.dataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView_RowsAdded);
            this.dataGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView_RowsRemoved);
            // 
            // importButton
            // 
            this.importButton.Location = new System.Drawing.Point(130, 264);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(80, 24);
            this.importButton.Text = "Import";
            this.importButton.TabIndex = 2;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // exportButton
            // 
            this.exportButton.Location = new System.Drawing.Point(216, 264);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(80, 24);
            this.exportButton.Text = "Export";
            this.exportButton.TabIndex = 3;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // printOutputRichTextBox
            // 
            this.printOutputRichTextBox.Location = new System.Drawing.Point(4, 4);
            this.printOutputRichTextBox.Name = "printOutputRichTextBox";
            this.printOutputRichTextBox.Size = new System.Drawing.Size(392, 256);
            this.printOutputRichTextBox.TabIndex = 0;
            this.printOutputRichTextBox.ReadOnly = true;
            // 
            // clearPrintButton
            // 
            this.clearPrintButton.Location = new System.Drawing.Point(4, 264);
            this.clearPrintButton.Name = "clearPrintButton";
            this.clearPrintButton.Size = new System.Drawing.Size(100, 24);
            this.clearPrintButton.Text = "Clear";
            this.clearPrintButton.TabIndex = 1;
            this.clearPrintButton.Click += new System.EventHandler(this.clearPrintButton_Click);
            // 
            // displayPanel
            // 
            this.displayPanel.Controls.Add(this.standstillUserControl);
            this.displayPanel.Controls.Add(this.centerOfZeroLabel);
            this.displayPanel.Controls.Add(this.grossNetLabel);
            this.displayPanel.Controls.Add(this.unitsLabel);
            this.displayPanel.Controls.Add(this.promptTextBox);
            this.displayPanel.Controls.Add(this.f1TextBox);
            this.displayPanel.Controls.Add(this.f2TextBox);
            this.displayPanel.Controls.Add(this.f3TextBox);
            this.displayPanel.Controls.Add(this.f4TextBox);
            this.displayPanel.Controls.Add(this.indicatorPictureBox);
            this.displayPanel.Controls.Add(this.scale1WeightLabel);
            this.displayPanel.Controls.Add(this.scale1NumericUpDown);
            this.displayPanel.Controls.Add(this.mitezaStatusLabel);
            this.displayPanel.Controls.Add(this.mitezaStatusTextBox);
            this.displayPanel.Controls.Add(this.programStatusLabel);
            this.displayPanel.Controls.Add(this.programStatusTextBox);
            this.displayPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.displayPanel.Location = new System.Drawing.Point(0, 405);
            this.displayPanel.Name = "displayPanel";
            this.displayPanel.Size = new System.Drawing.Size(1000, 250);
            this.displayPanel.TabIndex = 8;
            // 
            // indicatorPictureBox
            // 
            this.indicatorPictureBox.Location = new System.Drawing.Point(5, 5);
            this.indicatorPictureBox.Name = "indicatorPictureBox";
            this.indicatorPictureBox.Size = new System.Drawing.Size(540, 240);
            this.indicatorPictureBox.Image = new System.Drawing.Bitmap(typeof(MainForm).Assembly.GetManifestResourceStream("JalroRen.Images.Indicator.png"));
            this.indicatorPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.indicatorPictureBox.TabStop = false;
            this.indicatorPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.indicatorPictureBox_Paint);
            this.indicatorPictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.indicatorPictureBox_MouseClick);
            // 
            // standstillUserControl
            // 
            this.standstillUserControl.Location = new System.Drawing.Point(33, 18);
            this.standstillUserControl.Name = "standstillUserControl";
            this.standstillUserControl.Size = new System.Drawing.Size(20, 9);
            this.standstillUserControl.BackColor = System.Drawing.Color.FromArgb(184, 200, 168);
            // 
            // centerOfZeroLabel
            // 
            this.centerOfZeroLabel.Location = new System.Drawing.Point(60, 15);
            this.centerOfZeroLabel.Name = "centerOfZeroLabel";
            this.centerOfZeroLabel.Size = new System.Drawing.Size(30, 14);
            this.centerOfZeroLabel.Text = ">0<";
            this.centerOfZeroLabel.BackColor = System.Drawing.Color.FromArgb(184, 200, 168);
            // 
            // promptTextBox
            // 
            this.promptTextBox.Location = new System.Drawing.Point(35, 38);
            this.promptTextBox.Name = "promptTextBox";
            this.promptTextBox.Size = new System.Drawing.Size(380, 26);
            this.promptTextBox.TabIndex = 0;
            this.promptTextBox.BackColor = System.Drawing.Color.FromArgb(184, 200, 168);
            this.promptTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.promptTextBox.Font = new System.Drawing.Font("Courier New", 14F, System.Drawing.FontStyle.Bold);
            this.promptTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.promptTextBox_KeyPress);
            // 
            // grossNetLabel
            // 
            this.grossNetLabel.Location = new System.Drawing.Point(440, 40);
            this.grossNetLabel.Name = "grossNetLabel";
            this.grossNetLabel.Size = new System.Drawing.Size(24, 20);
            this.grossNetLabel.Text = "G";
            this.grossNetLabel.BackColor = System.Drawing.Color.FromArgb(184, 200, 168);
            this.grossNetLabel.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold);
            // 
            // unitsLabel
            // 
            this.unitsLabel.Location = new System.Drawing.Point(470, 40);
            this.unitsLabel.Name = "unitsLabel";
            this.unitsLabel.Size = new System.Drawing.Size(36, 20);
            this.unitsLabel.Text = "lb";
            this.unitsLabel.BackColor = System.Drawing.Color.FromArgb(184, 200, 168);
            this.unitsLabel.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold);
            // 
            // f1TextBox
            // 
            this.f1TextBox.Location = new System.Drawing.Point(150, 92);
            this.f1TextBox.Name = "f1TextBox";
            this.f1TextBox.Size = new System.Drawing.Size(48, 18);
            this.f1TextBox.ReadOnly = true;
            this.f1TextBox.TabStop = false;
            this.f1TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // f2TextBox
            // 
            this.f2TextBox.Location = new System.Drawing.Point(213, 92);
            this.f2TextBox.Name = "f2TextBox";
            this.f2TextBox.Size = new System.Drawing.Size(48, 18);
            this.f2TextBox.ReadOnly = true;
            this.f2TextBox.TabStop = false;
            this.f2TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // f3TextBox
            // 
            this.f3TextBox.Location = new System.Drawing.Point(273, 92);
            this.f3TextBox.Name = "f3TextBox";
            this.f3TextBox.Size = new System.Drawing.Size(48, 18);
            this.f3TextBox.ReadOnly = true;
            this.f3TextBox.TabStop = false;
            this.f3TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // f4TextBox
            // 
            this.f4TextBox.Location = new System.Drawing.Point(335, 92);
            this.f4TextBox.Name = "f4TextBox";
            this.f4TextBox.Size = new System.Drawing.Size(48, 18);
            this.f4TextBox.ReadOnly = true;
            this.f4TextBox.TabStop = false;
            this.f4TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // scale1WeightLabel
            // 
            this.scale1WeightLabel.Location = new System.Drawing.Point(552, 6);
            this.scale1WeightLabel.Name = "scale1WeightLabel";
            this.scale1WeightLabel.Size = new System.Drawing.Size(80, 28);
            this.scale1WeightLabel.Text = "Scale 1 Weight";
            // 
            // scale1NumericUpDown
            // 
            this.scale1NumericUpDown.Location = new System.Drawing.Point(552, 36);
            this.scale1NumericUpDown.Name = "scale1NumericUpDown";
            this.scale1NumericUpDown.Size = new System.Drawing.Size(80, 20);
            this.scale1NumericUpDown.TabIndex = 1;
            // 
            // mitezaStatusLabel
            // 
            this.mitezaStatusLabel.Location = new System.Drawing.Point(552, 66);
            this.mitezaStatusLabel.Name = "mitezaStatusLabel";
            this.mitezaStatusLabel.Size = new System.Drawing.Size(80, 28);
            this.mitezaStatusLabel.Text = "MITEZA Status";
            // 
            // mitezaStatusTextBox
            // 
            this.mitezaStatusTextBox.Location = new System.Drawing.Point(552, 96);
            this.mitezaStatusTextBox.Name = "mitezaStatusTextBox";
            this.mitezaStatusTextBox.Size = new System.Drawing.Size(80, 20);
            this.mitezaStatusTextBox.Text = "Not Running";
            this.mitezaStatusTextBox.TabIndex = 2;
            this.mitezaStatusTextBox.ReadOnly = true;
            // 
            // programStatusLabel
            // 
            this.programStatusLabel.Location = new System.Drawing.Point(552, 126);
            this.programStatusLabel.Name = "programStatusLabel";
            this.programStatusLabel.Size = new System.Drawing.Size(80, 28);
            this.programStatusLabel.Text = "Program Status";
            // 
            // programStatusTextBox
            // 
            this.programStatusTextBox.Location = new System.Drawing.Point(552, 156);
            this.programStatusTextBox.Name = "programStatusTextBox";
            this.programStatusTextBox.Size = new System.Drawing.Size(80, 20);
            this.programStatusTextBox.Text = "Not Loaded";
            this.programStatusTextBox.TabIndex = 3;
            this.programStatusTextBox.ReadOnly = true;
            // 
            // digitalIOPanel
            // 
            this.digitalIOPanel.Controls.Add(this.ioRack1Label);
            this.digitalIOPanel.Controls.Add(this.ioLabel1);
            this.digitalIOPanel.Controls.Add(this.ioLabel2);
            this.digitalIOPanel.Controls.Add(this.ledUserControl1);
            this.digitalIOPanel.Controls.Add(this.ledUserControl2);
            this.digitalIOPanel.Controls.Add(this.ledUserControl3);
            this.digitalIOPanel.Controls.Add(this.ledUserControl4);
            this.digitalIOPanel.Controls.Add(this.ledUserControl5);
            this.digitalIOPanel.Controls.Add(this.ledUserControl6);
            this.digitalIOPanel.Controls.Add(this.ledUserControl7);
            this.digitalIOPanel.Controls.Add(this.ledUserControl8);
            this.digitalIOPanel.Controls.Add(this.ledUserControl9);
            this.digitalIOPanel.Controls.Add(this.ledUserControl10);
            this.digitalIOPanel.Controls.Add(this.ledUserControl11);
            this.digitalIOPanel.Controls.Add(this.ledUserControl12);
            this.digitalIOPanel.Controls.Add(this.ledUserControl13);
            this.digitalIOPanel.Controls.Add(this.ledUserControl14);
            this.digitalIOPanel.Controls.Add(this.ledUserControl15);
            this.digitalIOPanel.Controls.Add(this.ledUserControl16);
            this.digitalIOPanel.Controls.Add(this.ledUserControl17);
            this.digitalIOPanel.Controls.Add(this.ledUserControl18);
            this.digitalIOPanel.Controls.Add(this.ledUserControl19);
            this.digitalIOPanel.Controls.Add(this.ledUserControl20);
            this.digitalIOPanel.Controls.Add(this.ledUserControl21);
            this.digitalIOPanel.Controls.Add(this.ledUserControl22);
            this.digitalIOPanel.Controls.Add(this.ledUserControl23);
            this.digitalIOPanel.Controls.Add(this.ledUserControl24);
            this.digitalIOPanel.Controls.Add(this.ledUserControl25);
            this.digitalIOPanel.Controls.Add(this.ledUserControl26);
            this.digitalIOPanel.Controls.Add(this.ledUserControl27);
            this.digitalIOPanel.Controls.Add(this.ledUserControl28);
            this.digitalIOPanel.Controls.Add(this.ledUserControl29);
            this.digitalIOPanel.Controls.Add(this.ledUserControl30);
            this.digitalIOPanel.Controls.Add(this.ledUserControl31);
            this.digitalIOPanel.Controls.Add(this.ledUserControl32);
            this.digitalIOPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.digitalIOPanel.Location = new System.Drawing.Point(0, 655);
            this.digitalIOPanel.Name = "digitalIOPanel";
            this.digitalIOPanel.Size = new System.Drawing.Size(1000, 80);
            this.digitalIOPanel.TabIndex = 9;
            // 
            // ioRack1Label
            // 
            this.ioRack1Label.Location = new System.Drawing.Point(8, 4);
            this.ioRack1Label.Name = "ioRack1Label";
            this.ioRack1Label.Size = new System.Drawing.Size(200, 14);
            this.ioRack1Label.Text = "Digital I/O";
            // 
            // ioLabel1
            // 
            this.ioLabel1.Location = new System.Drawing.Point(8, 26);
            this.ioLabel1.Name = "ioLabel1";
            this.ioLabel1.Size = new System.Drawing.Size(80, 14);
            this.ioLabel1.Text = "Relays 1-16";
            // 
            // ioLabel2
            // 
            this.ioLabel2.Location = new System.Drawing.Point(8, 52);
            this.ioLabel2.Name = "ioLabel2";
            this.ioLabel2.Size = new System.Drawing.Size(80, 14);
            this.ioLabel2.Text = "Relays 17-32";
            // 
            // ledUserControl1
            // 
            this.ledUserControl1.Location = new System.Drawing.Point(100, 26);
            this.ledUserControl1.Name = "ledUserControl1";
            this.ledUserControl1.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl2
            // 
            this.ledUserControl2.Location = new System.Drawing.Point(124, 26);
            this.ledUserControl2.Name = "ledUserControl2";
            this.ledUserControl2.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl3
            // 
            this.ledUserControl3.Location = new System.Drawing.Point(148, 26);
            this.ledUserControl3.Name = "ledUserControl3";
            this.ledUserControl3.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl4
            // 
            this.ledUserControl4.Location = new System.Drawing.Point(172, 26);
            this.ledUserControl4.Name = "ledUserControl4";
            this.ledUserControl4.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl5
            // 
            this.ledUserControl5.Location = new System.Drawing.Point(196, 26);
            this.ledUserControl5.Name = "ledUserControl5";
            this.ledUserControl5.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl6
            // 
            this.ledUserControl6.Location = new System.Drawing.Point(220, 26);
            this.ledUserControl6.Name = "ledUserControl6";
            this.ledUserControl6.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl7
            // 
            this.ledUserControl7.Location = new System.Drawing.Point(244, 26);
            this.ledUserControl7.Name = "ledUserControl7";
            this.ledUserControl7.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl8
            // 
            this.ledUserControl8.Location = new System.Drawing.Point(268, 26);
            this.ledUserControl8.Name = "ledUserControl8";
            this.ledUserControl8.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl9
            // 
            this.ledUserControl9.Location = new System.Drawing.Point(292, 26);
            this.ledUserControl9.Name = "ledUserControl9";
            this.ledUserControl9.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl10
            // 
            this.ledUserControl10.Location = new System.Drawing.Point(316, 26);
            this.ledUserControl10.Name = "ledUserControl10";
            this.ledUserControl10.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl11
            // 
            this.ledUserControl11.Location = new System.Drawing.Point(340, 26);
            this.ledUserControl11.Name = "ledUserControl11";
            this.ledUserControl11.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl12
            // 
            this.ledUserControl12.Location = new System.Drawing.Point(364, 26);
            this.ledUserControl12.Name = "ledUserControl12";
            this.ledUserControl12.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl13
            // 
            this.ledUserControl13.Location = new System.Drawing.Point(388, 26);
            this.ledUserControl13.Name = "ledUserControl13";
            this.ledUserControl13.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl14
            // 
            this.ledUserControl14.Location = new System.Drawing.Point(412, 26);
            this.ledUserControl14.Name = "ledUserControl14";
            this.ledUserControl14.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl15
            // 
            this.ledUserControl15.Location = new System.Drawing.Point(436, 26);
            this.ledUserControl15.Name = "ledUserControl15";
            this.ledUserControl15.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl16
            // 
            this.ledUserControl16.Location = new System.Drawing.Point(460, 26);
            this.ledUserControl16.Name = "ledUserControl16";
            this.ledUserControl16.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl17
            // 
            this.ledUserControl17.Location = new System.Drawing.Point(100, 52);
            this.ledUserControl17.Name = "ledUserControl17";
            this.ledUserControl17.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl18
            // 
            this.ledUserControl18.Location = new System.Drawing.Point(124, 52);
            this.ledUserControl18.Name = "ledUserControl18";
            this.ledUserControl18.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl19
            // 
            this.ledUserControl19.Location = new System.Drawing.Point(148, 52);
            this.ledUserControl19.Name = "ledUserControl19";
            this.ledUserControl19.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl20
            // 
            this.ledUserControl20.Location = new System.Drawing.Point(172, 52);
            this.ledUserControl20.Name = "ledUserControl20";
            this.ledUserControl20.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl21
            // 
            this.ledUserControl21.Location = new System.Drawing.Point(196, 52);
            this.ledUserControl21.Name = "ledUserControl21";
            this.ledUserControl21.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl22
            // 
            this.ledUserControl22.Location = new System.Drawing.Point(220, 52);
            this.ledUserControl22.Name = "ledUserControl22";
            this.ledUserControl22.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl23
            // 
            this.ledUserControl23.Location = new System.Drawing.Point(244, 52);
            this.ledUserControl23.Name = "ledUserControl23";
            this.ledUserControl23.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl24
            // 
            this.ledUserControl24.Location = new System.Drawing.Point(268, 52);
            this.ledUserControl24.Name = "ledUserControl24";
            this.ledUserControl24.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl25
            // 
            this.ledUserControl25.Location = new System.Drawing.Point(292, 52);
            this.ledUserControl25.Name = "ledUserControl25";
            this.ledUserControl25.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl26
            // 
            this.ledUserControl26.Location = new System.Drawing.Point(316, 52);
            this.ledUserControl26.Name = "ledUserControl26";
            this.ledUserControl26.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl27
            // 
            this.ledUserControl27.Location = new System.Drawing.Point(340, 52);
            this.ledUserControl27.Name = "ledUserControl27";
            this.ledUserControl27.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl28
            // 
            this.ledUserControl28.Location = new System.Drawing.Point(364, 52);
            this.ledUserControl28.Name = "ledUserControl28";
            this.ledUserControl28.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl29
            // 
            this.ledUserControl29.Location = new System.Drawing.Point(388, 52);
            this.ledUserControl29.Name = "ledUserControl29";
            this.ledUserControl29.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl30
            // 
            this.ledUserControl30.Location = new System.Drawing.Point(412, 52);
            this.ledUserControl30.Name = "ledUserControl30";
            this.ledUserControl30.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl31
            // 
            this.ledUserControl31.Location = new System.Drawing.Point(436, 52);
            this.ledUserControl31.Name = "ledUserControl31";
            this.ledUserControl31.Size = new System.Drawing.Size(16, 16);
            // 
            // ledUserControl32
            // 
            this.ledUserControl32.Location = new System.Drawing.Point(460, 52);
            this.ledUserControl32.Name = "ledUserControl32";
            this.ledUserControl32.Size = new System.Drawing.Size(16, 16);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1000, 760);
            this.Controls.Add(this.displayPanel);
            this.Controls.Add(this.digitalIOPanel);
            this.Controls.Add(this.stepsLabel);
            this.Controls.Add(this.stepsListView);
            this.Controls.Add(this.stepEnabledCheckBox);
            this.Controls.Add(this.stepPausableCheckBox);
            this.Controls.Add(this.stepDetailTabControl);
            this.Controls.Add(this.activityTabControl);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.Controls.Add(this.mainStatusStrip);
            this.MainMenuStrip = this.mainMenuStrip;
            this.MinimumSize = new System.Drawing.Size(650, 650);
            this.Name = "MainForm";
            this.Text = "MITEZA Simulator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.indicatorPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scale1NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            this.printOutputTabPage.ResumeLayout(false);
            this.databaseTabPage.ResumeLayout(false);
            this.valuesTabPage.ResumeLayout(false);
            this.programActivityTabPage.ResumeLayout(false);
            this.activityTabControl.ResumeLayout(false);
            this.pauseActionsTabPage.ResumeLayout(false);
            this.falseActionsTabPage.ResumeLayout(false);
            this.trueActionsTabPage.ResumeLayout(false);
            this.conditionsTabPage.ResumeLayout(false);
            this.stepDetailTabControl.ResumeLayout(false);
            this.digitalIOPanel.ResumeLayout(false);
            this.digitalIOPanel.PerformLayout();
            this.displayPanel.ResumeLayout(false);
            this.displayPanel.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
