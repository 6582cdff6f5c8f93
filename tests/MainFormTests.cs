/*
 * Builds the real main window for each test, since xUnit creates a new class instance per test,
 * and reaches its private controls and handlers by reflection through Get and Call. A modal dialog
 * blocks the calling code but runs its own message loop. A Windows Forms timer armed by Answer
 * before the call therefore ticks inside that loop, finds the dialog in Application.OpenForms and
 * answers it. Program, schema and option files are written into a per-process temporary folder,
 * which also serves as the data home for saved settings. Scale, database and user-entry state is
 * static and shared with the kernel tests, and some tests set it back after use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalroRen;
using ProAction;
using Xunit;

/// <summary>
/// The main window as the program builds it, shown under Xvfb. Handlers that no control reaches
/// without a dialog are called by reflection.
/// </summary>
public class MainFormTests : IDisposable
{
    /// <summary>
    /// The process id keeps concurrent runs of the test process out of each other's files.
    /// </summary>
    static readonly string Folder = Path.Combine(Path.GetTempPath(), "jalroren-tests-" + Process.GetCurrentProcess().Id);
    readonly MainForm form;

    /// <summary>
    /// Runs once, before the first test instance, so the variable is in place before any MainForm
    /// reads or writes its settings.
    /// </summary>
    static MainFormTests()
    {
        // The settings file goes to the local application data folder, kept apart for the tests.
        Directory.CreateDirectory(Folder);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
    }

    /// <summary>
    /// Show and one DoEvents pass let the form's load-time handlers run before a test touches its
    /// controls.
    /// </summary>
    public MainFormTests()
    {
        // Program.Main sets it before the window opens.
        JalroRen.Program.openFileName = string.Empty;
        form = new MainForm();
        form.Show();
        Application.DoEvents();
    }

    /// <summary>
    /// The timer is stopped after Close in case no prompt appeared. Otherwise it would keep polling
    /// and answer a dialog of the next test.
    /// </summary>
    public void Dispose()
    {
        // Changed options ask to be saved on close.
        Timer answer = Answer(f => f.DialogResult = DialogResult.No);
        form.Close();
        answer.Stop();
        form.Dispose();
    }

    /// <summary>
    /// Reads a private instance field declared on the object's own type. A misspelt name gives a
    /// null FieldInfo and so a NullReferenceException.
    /// </summary>
    static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
    }

    /// <summary>
    /// Invokes a private instance method. An exception thrown inside arrives wrapped in a
    /// TargetInvocationException, and an overloaded name makes GetMethod throw an
    /// AmbiguousMatchException.
    /// </summary>
    static object Call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
    }

    /// <summary>
    /// Keeps the message loop turning while waiting, for up to three seconds, and does not fail on
    /// timeout.
    /// </summary>
    static void Pump(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 3000) Application.DoEvents();
    }

    // Answers the next dialog that opens over the main window (and over the form given).
    static Timer Answer(Action<Form> answer, Form over = null)
    {
        // Polls every 50 ms on the UI thread and skips the main window, the form given and hidden
        // forms. The timer stops itself before answering, so an answer that opens another dialog
        // is not answered again by this timer.
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form open in Application.OpenForms)
            {
                if (open is MainForm || open == over || !open.Visible) continue;
                timer.Stop();
                answer(open);
                return;
            }
        };
        timer.Start();
        return timer;
    }

    /// <summary>
    /// Looks at direct children only and returns null when there is no text box.
    /// </summary>
    static TextBox FirstTextBox(Control parent)
    {
        foreach (Control c in parent.Controls) if (c is TextBox) return (TextBox)c;
        return null;
    }

    /// <summary>
    /// Saves one enabled step whose always-true condition runs the given actions, under a unique
    /// name in the test folder.
    /// </summary>
    static string ProgramFile(params EntityBase[] trueActions)
    {
        StepEntity step = new StepEntity("Run", true, false);
        step.ConditionList.Add(new AlwaysTrueConditionEntity());
        step.TrueActionList.AddRange(trueActions);
        string path = Path.Combine(Folder, Guid.NewGuid() + ".PCEE");
        new PCEEFile().SaveFile(path, new List<StepEntity> { step });
        return path;
    }

    /// <summary>
    /// Each name becomes a table numbered from 1 in argument order, with an integer ID field and a
    /// 20-wide string DESC field.
    /// </summary>
    static string SchemaFile(params string[] tables)
    {
        string path = Path.Combine(Folder, Guid.NewGuid() + ".DBE");
        new DatabaseFile().SaveFile(path, tables.Select((name, i) => new DatabaseSchema(i + 1, name, 100, 0, "On-Board Memory",
            new List<DatabaseField> { new DatabaseField(1, "ID", "integer", 4), new DatabaseField(2, "DESC", "string", 20) })).ToList());
        return path;
    }

    [Fact]
    public void OpensEachFileKind()
    {
        string options = Path.Combine(Folder, "plant.MITEZASim");
        OptionSettings settings = new OptionSettings();
        settings.UnitID = "7";
        settings.Save(options);
        Call(form, "OpenMITEZASimFile", options);
        // The title takes the file name without its extension.
        Assert.Equal("MITEZA Simulator - plant", form.Text);

        Call(form, "OpenPCEEFile", ProgramFile(new IncrementRegisterActionEntity(1, "")));
        Assert.Equal("Run", Get<ListView>(form, "stepsListView").Items[0].SubItems[1].Text);
        Assert.Equal("Increment Register", Get<ListView>(form, "trueActionsListView").Items[0].Text);
        Assert.Equal("Loaded", Get<TextBox>(form, "programStatusTextBox").Text);

        Call(form, "OpenDBEFile", SchemaFile("PARTS"));
        // The table list holds "Truck" ahead of the file's tables, so the file's first table sits
        // at index 1.
        Assert.Equal(new object[] { "Truck", "PARTS" }, Get<ListBox>(form, "databaseTableListBox").Items.Cast<object>().ToArray());
        Assert.Equal("DESC", Get<DataGridView>(form, "dataGridView").Columns[1].Name);

        string rev = Path.Combine(Folder, "indicator.rev");
        // The escaped &lt;G&gt; in the XML text reads back as <G> in the gross format.
        File.WriteAllText(rev, "<Revolution><Config>\nUID=42\nSC.PRI.DECPNT#1=888.8888\nSC.PRI.DSPDIV#1=5D\nSC.GRADS#1=10000\n" +
            "SC.PRI.UNITS#1=KG\nSK#1=SKUD1\nSKT#1=START\nSK#2=NONE\nDIO.ALIAS.9#1=PUMP\nGFMT.FMT=&lt;G&gt;\nNFMT.FMT=&lt;N&gt;\n" +
            "CONTACT.COMPANY=ACME\nCONTACT.ADDR1=\nCONTACT.ADDR2=\nCONTACT.NAME1=\nCONTACT.PHONE1=\nCONTACT.NAME2=\nCONTACT.PHONE2=\nCONTACT.EMAIL=\n\n</Config></Revolution>");
        Call(form, "OpenRevolution720iFile", rev);
        OptionSettings imported = Get<OptionSettings>(form, "optionSettings");
        Assert.Equal("42", imported.UnitID);
        // 10000 graduations of 5 with four decimals: 5.0 at most, counted by 0.0005.
        Assert.Equal(5f, imported.MaximumWeight);
        // The minimum is the maximum negated.
        Assert.Equal(-5f, imported.MinimumWeight);
        Assert.Equal(0.0005f, imported.CountBy);
        Assert.Equal("START", Get<TextBox>(form, "f1TextBox").Text);
        Assert.Equal("PUMP", imported.GetRelayName(9));
        Assert.Equal("<G>", imported.GrossFormat);
        Assert.Equal(Units.kg, ScaleInfo.CurrentUnits);
        Assert.Equal("kg", Get<Label>(form, "unitsLabel").Text);
        // Units go back to lb so later tests read pounds.
        ScaleInfo.CurrentUnits = Units.lb;
    }

    [Fact]
    public void ARelativeFileArgumentOpensAsItsFullPathDoes()
    {
        OptionSettings settings = new OptionSettings();
        settings.UnitID = "8";
        settings.Save(Path.Combine(Folder, "site.MITEZASim"));
        string directory = Environment.CurrentDirectory;
        // The working directory is process-wide, so the finally block puts it back even when an
        // assertion fails.
        Environment.CurrentDirectory = Folder;
        JalroRen.Program.openFileName = "site.MITEZASim";
        try
        {
            // A second window built while openFileName holds a relative name resolves that name
            // against the working directory set above.
            using (MainForm next = new MainForm())
            {
                next.Show();
                Application.DoEvents();
                Assert.Equal("MITEZA Simulator - site", next.Text);
                Assert.Equal("8", Get<OptionSettings>(next, "optionSettings").UnitID);
                next.Close();
            }
        }
        finally
        {
            Environment.CurrentDirectory = directory;
        }
    }

    [Fact]
    public void StartRunsTheProgramIntoTheListsAndStopEndsIt()
    {
        // Slot 0 bit 2 is relay 2, which the second LED shows. User add is the last action, so its
        // log line marks the end of one pass through the list.
        Call(form, "OpenPCEEFile", ProgramFile(new IncrementRegisterActionEntity(1, ""),
            new DigitalOutputActionEntity(0, 2, "ON", ""), new UserAddValueActionEntity("INTEGER", "IMMEDIATE", 5f, 1, "")));
        ListBox registers = Get<ListBox>(form, "registerListBox");
        string before = (string)registers.Items[0];

        Get<ToolStripMenuItem>(form, "mitezaProgramStartToolStripMenuItem").PerformClick();
        RichTextBox activity = Get<RichTextBox>(form, "mitezaEventsRichTextBox");
        Pump(() => activity.Text.Contains("User Add"));
        Assert.Equal("Running", Get<TextBox>(form, "mitezaStatusTextBox").Text);
        Get<ToolStripMenuItem>(form, "mitezaProgramStopToolStripMenuItem").PerformClick();

        Assert.Contains("MITEZA Started", activity.Text);
        Assert.Contains("Increment Register 1", activity.Text);
        Assert.NotEqual(before, registers.Items[0]);
        Assert.True(Get<LEDUserControl>(form, "ledUserControl2").GetState());
        Assert.Equal(5, UserEntryTools.UserInteger);
        Assert.Contains("MITEZA Stopped", activity.Text);
        Assert.Equal("Not Running", Get<TextBox>(form, "mitezaStatusTextBox").Text);
    }

    static void Click(MainForm form, int x, int y)
    {
        // Clicks land on the indicator image in picture coordinates, and each position picks a key
        // of the drawn keypad.
        Call(form, "indicatorPictureBox_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
    }

    [Fact]
    public void IndicatorKeysAndPromptEntry()
    {
        TextBox prompt = Get<TextBox>(form, "promptTextBox");
        // 1, 2, the decimal point and 5 type a tare weight; F2 (Tare) takes it.
        Get<NumericUpDown>(form, "scale1NumericUpDown").Value = 50;
        // The tick copies the 50 set on the scale control into the current weight.
        Call(form, "updateWeightTimer_Tick", null, EventArgs.Empty);
        Click(form, 120, 170); Click(form, 170, 170); Click(form, 380, 200); Click(form, 330, 170);
        Assert.Equal("12.5", prompt.Text);
        Click(form, 210, 120);
        Assert.Equal(12.5f, ScaleInfo.TareWeight);
        Assert.Equal("N", Get<Label>(form, "grossNetLabel").Text);
        // Gross/net goes back to gross.
        Click(form, 40, 140);
        Assert.Equal("G", Get<Label>(form, "grossNetLabel").Text);
        ScaleInfo.TareWeight = 0;

        // A prompted INTEGER entry refuses text, then takes a number.
        Call(form, "UserGet", new UserGetEventArgs("INTEGER"));
        string refused = null;
        // The refusal's message box is read and then closed, and prompted mode stays on for the
        // second try.
        Answer(f => { refused = Texts(f); f.Close(); });
        // The entry is the text after "Enter user data: ", and a carriage-return key press submits
        // it.
        prompt.Text = "Enter user data: abc";
        Call(form, "promptTextBox_KeyPress", prompt, new KeyPressEventArgs('\r'));
        Assert.Contains("Invalid INTEGER Value.", refused);
        Assert.True(UserEntryTools.InPromptedInputMode);
        prompt.Text = "Enter user data: 17";
        Call(form, "promptTextBox_KeyPress", prompt, new KeyPressEventArgs('\r'));
        Assert.Equal(17, UserEntryTools.UserInteger);
        Assert.False(UserEntryTools.InPromptedInputMode);
    }

    // A message box draws its text itself, so its text fields are read.
    static string Texts(Form box)
    {
        // Starts from the title and adds every string field of each type up the base chain.
        // DeclaredOnly keeps any field from being read twice.
        string text = box.Text;
        for (Type type = box.GetType(); type != null; type = type.BaseType)
            foreach (FieldInfo field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                if (field.FieldType == typeof(string)) text += "\n" + field.GetValue(box);
        return text;
    }

    [Fact]
    public void SoftKeysPageThroughMoreThanFourKeys()
    {
        OptionSettings settings = Get<OptionSettings>(form, "optionSettings");
        // Keys 5 and 7 now have text, so there are more than four keys and F4 becomes the page
        // key.
        settings.SoftKey5Text = "FIVE";
        settings.SoftKey7Text = "SEVEN";
        Call(form, "InitializeUserKeys");
        Assert.Equal("MORE =>", Get<TextBox>(form, "f4TextBox").Text);

        // The F4 spot pages by three keys: first keys 4 to 6 (key 4 still shows its default "F4"),
        // then keys 7 to 9, then back to keys 1 to 3.
        Click(form, 340, 120);
        Assert.Equal(new[] { "F4", "FIVE", "", "MORE =>" }, FKeys(form));
        Click(form, 340, 120);
        Assert.Equal(new[] { "SEVEN", "", "", "MORE =>" }, FKeys(form));
        Click(form, 340, 120);
        Assert.Equal(new[] { "F1", "F2", "F3", "MORE =>" }, FKeys(form));
    }

    static string[] FKeys(MainForm form)
    {
        return new[] { Get<TextBox>(form, "f1TextBox").Text, Get<TextBox>(form, "f2TextBox").Text,
            Get<TextBox>(form, "f3TextBox").Text, Get<TextBox>(form, "f4TextBox").Text };
    }

    [Fact]
    public void ScaleWeightDrivesTheMarks()
    {
        NumericUpDown weight = Get<NumericUpDown>(form, "scale1NumericUpDown");
        // Ten equal readings of 1 show the standstill mark and the center-of-zero mark.
        for (int i = 0; i < 10; i++) { weight.Value = 1; Call(form, "updateWeightTimer_Tick", null, EventArgs.Empty); }
        Assert.Equal(1f, ScaleInfo.CurrentWeight);
        Assert.True(Get<Control>(form, "standstillUserControl").Visible);
        Assert.True(Get<Label>(form, "centerOfZeroLabel").Visible);

        // A single jump to 40 sets motion and hides both marks.
        weight.Value = 40;
        Call(form, "updateWeightTimer_Tick", null, EventArgs.Empty);
        Assert.True(ScaleInfo.Motion);
        Assert.False(Get<Control>(form, "standstillUserControl").Visible);
        Assert.False(Get<Label>(form, "centerOfZeroLabel").Visible);
    }

    [Fact]
    public void ClickingAnLedTogglesItsInput()
    {
        LEDUserControl led = Get<LEDUserControl>(form, "ledUserControl5");
        // The LED's click handler is called directly, and Pump then waits for relay 5 to turn on.
        Call(led, "LEDUserControl_MouseClick", led, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
        led.Refresh();
        Pump(() => DigitalIOManager.IsRelayOn(5));
        Assert.True(DigitalIOManager.IsRelayOn(5));
        Assert.Equal("Relay 5", led.RelayName);
    }

    [Fact]
    public void DoubleClickEditsARegisterThroughItsPrompt()
    {
        ListBox registers = Get<ListBox>(form, "registerListBox");
        // Index 2 is register 3, since the list counts from 0 and registers from 1. The answer
        // types 31 into the prompt's first text box and confirms it.
        registers.SelectedIndex = 2;
        Answer(f => { FirstTextBox(f).Text = "31"; f.DialogResult = DialogResult.OK; });
        Call(form, "registerListBox_DoubleClick", registers, EventArgs.Empty);
        Assert.Equal(31f, RegisterTools.GetRegisterValue(3));
    }

    [Fact]
    public void CapturedDigitalInputIsTheOneThatSlotAndBitName()
    {
        DigitalIOManager.SetRelay(2, true);
        // Slot 0 bit 2 names relay 2, which is on, so the captured value is 1.
        Call(form, "GetCapturedValue", new GetCapturedValueEventArgs("DIGIN", "", 5, 0, 2));
        Assert.Equal(1, UserEntryTools.UserInteger);
        // Slot 1 moves bit 2 to input 10, which is off.
        Call(form, "GetCapturedValue", new GetCapturedValueEventArgs("DIGIN", "", 2, 1, 2));
        Assert.Equal(0, UserEntryTools.UserInteger);
        DigitalIOManager.InitializeRelays();

        UserEntryTools.ClearUserDateTime();
        // TIMEDATE stores the current date and time as text that starts with today's short date
        // and a space.
        Call(form, "GetCapturedValue", new GetCapturedValueEventArgs("TIMEDATE", "", 0, 0, 0));
        Assert.StartsWith(DateTime.Now.ToShortDateString() + " ", UserEntryTools.UserDateTime);
    }

    [Fact]
    public void RowsImportedIntoTwoTablesStayWhenSwitchingBetweenThem()
    {
        Call(form, "OpenDBEFile", SchemaFile("PARTS", "LOG"));
        // Shown on its tab, the grid has a current cell, as a user sees it.
        Get<TabControl>(form, "activityTabControl").SelectedIndex = 2;
        ListBox tables = Get<ListBox>(form, "databaseTableListBox");
        string parts = Path.Combine(Folder, "parts.txt"), log = Path.Combine(Folder, "log.txt");
        File.WriteAllLines(parts, new[] { "1|first", "2|second", "3|third" });
        File.WriteAllLines(log, new[] { "7|start", "8|stop" });

        // The first import fills the table that OpenDBEFile left selected, and the later switch to
        // index 1 shows this was PARTS. Selecting index 2 sends the next import to LOG.
        Call(form, "ImportDatabaseFile", new OpenFileDialog { FileName = parts });
        tables.SelectedIndex = 2;
        Call(form, "ImportDatabaseFile", new OpenFileDialog { FileName = log });
        tables.SelectedIndex = 1;
        // GetDataRowsForExport returns the shown table's rows as "|"-joined lines, so they compare
        // directly with the imported text.
        Assert.Equal(new List<string> { "1|first", "2|second", "3|third" }, Call(form, "GetDataRowsForExport"));
        tables.SelectedIndex = 2;
        Assert.Equal(new List<string> { "7|start", "8|stop" }, Call(form, "GetDataRowsForExport"));
        Assert.Equal("Table Data (2 Records)", Get<Label>(form, "databaseDataLabel").Text);

        // Every row deleted stays deleted when the table is shown again.
        DataGridView grid = Get<DataGridView>(form, "dataGridView");
        // Both LOG rows are removed through the grid, as a user would delete them.
        grid.Rows.RemoveAt(0);
        grid.Rows.RemoveAt(0);
        tables.SelectedIndex = 1;
        tables.SelectedIndex = 2;
        Assert.Empty((List<string>)Call(form, "GetDataRowsForExport"));
        tables.SelectedIndex = 1;
        Assert.Equal(3, ((List<string>)Call(form, "GetDataRowsForExport")).Count);
    }

    [Fact]
    public void DatabaseGridImportsAndExportsRows()
    {
        Call(form, "OpenDBEFile", SchemaFile("PARTS"));
        string import = Path.Combine(Folder, "rows.txt");
        File.WriteAllLines(import, new[] { "9|OLD" });
        Call(form, "ImportDatabaseFile", new OpenFileDialog { FileName = import });
        // A second import replaces the rows of the first.
        File.WriteAllLines(import, new[] { "1|BOLT", "2|NUT" });
        Call(form, "ImportDatabaseFile", new OpenFileDialog { FileName = import });

        Assert.Equal("Table Data (2 Records)", Get<Label>(form, "databaseDataLabel").Text);
        // The second row's DESC cell holds NUT, so the rows are in the table data, not only in the
        // grid.
        Assert.Equal("NUT", DatabaseData.GetDatabaseRowData(1)[1].Cells[1].Value);
        Assert.Equal(new List<string> { "1|BOLT", "2|NUT" }, Call(form, "GetDataRowsForExport"));

        // Get record moves through the table and keeps each table's current record.
        Call(form, "GetDatabaseRecord", new GetDatabaseRecordEventArgs(0, 2, "LAST"));
        // Records count from 1, so LAST of the two rows is record 2.
        Assert.Equal(2, DatabaseData.CurrentRecord);
        // PREVIOUS then NEXT returns to record 2.
        Call(form, "GetDatabaseRecord", new GetDatabaseRecordEventArgs(0, 2, "PREVIOUS"));
        Call(form, "GetDatabaseRecord", new GetDatabaseRecordEventArgs(0, 2, "NEXT"));
        Assert.Equal(2, DatabaseData.CurrentRecord);
        // PREVIOUS then CURRENT leaves the record at 1.
        Call(form, "GetDatabaseRecord", new GetDatabaseRecordEventArgs(0, 2, "PREVIOUS"));
        Call(form, "GetDatabaseRecord", new GetDatabaseRecordEventArgs(0, 2, "CURRENT"));
        Assert.Equal(1, DatabaseData.CurrentRecord);
        // The index is tracked per table: setting table 8 to record 3 leaves the 1 tracked for
        // table 2.
        DatabaseData.CurrentTable = 8;
        DatabaseData.CurrentRecord = 3;
        Assert.Equal(3, DatabaseData.GetCurrentTrackedIndex(8));
        Assert.Equal(1, DatabaseData.GetCurrentTrackedIndex(2));

        // No current record, as DB Delete leaves it, and a divisor of zero are logged, not thrown.
        RichTextBox activity = Get<RichTextBox>(form, "mitezaEventsRichTextBox");
        DatabaseData.CurrentTable = 2;
        DatabaseData.CurrentRecord = -1;
        Call(form, "DBRead", new DBReadEventArgs(2));
        Assert.Contains("Database Access Error", activity.Text);
        DatabaseData.CurrentRecord = 1;
        DatabaseData.GetDatabaseRowData(1)[0].Cells[0].Value = "0";
        UserEntryTools.UserInteger = 6;
        // Both divides have a divisor of 0, one from the database field set to "0" and one from
        // the immediate value. Both leave 6 in UserInteger.
        Call(form, "UserDivide", new UserDivideEventArgs("INTEGER", 1, "DATABASE", 0f));
        Call(form, "UserDivide", new UserDivideEventArgs("INTEGER", 1, "IMMEDIATE", 0f));
        Assert.Equal(6, UserEntryTools.UserInteger);
    }

    [Fact]
    public void PrintFormatsExpandTheirTokens()
    {
        OptionSettings settings = Get<OptionSettings>(form, "optionSettings");
        settings.UnitID = "9";
        settings.CompanyName = "ACME";
        // Worked: <COMP> gives the company name, <NL> a new line, <UID> unit 9, <SP> a space and
        // <G> the gross 25 with its units.
        settings.SetAuxiliaryFormat(3, "<COMP><NL>UNIT <UID><SP>GROSS <G>");
        Get<NumericUpDown>(form, "scale1NumericUpDown").Value = 25;
        Call(form, "updateWeightTimer_Tick", null, EventArgs.Empty);

        Call(form, "PrintEvent", new JalroRen.PrintEventArgs(3));

        Assert.Contains("----- Auxiliary Format 3 -----\nACME\nUNIT 9 GROSS 25 lb", Get<RichTextBox>(form, "printOutputRichTextBox").Text);
        Call(form, "clearPrintButton_Click", null, EventArgs.Empty);
        Assert.Equal("", Get<RichTextBox>(form, "printOutputRichTextBox").Text);

        // <CN> numbers taken at once from several threads are all different.
        int[] numbers = new int[100000];
        // Parallel.For hands out 100000 numbers across threads. Equal counts before and after
        // Distinct mean no number came out twice.
        System.Threading.Tasks.Parallel.For(0, numbers.Length, i => numbers[i] = ConsecutiveNumber.GetConsecutiveNumberWithIncrement());
        Assert.Equal(numbers.Length, numbers.Distinct().Count());
    }

    [Fact]
    public void NumericPrintTextIsRightAlignedWithItsPrecision()
    {
        UserEntryTools.UserReal = 12.345678f;
        // Worked: 12.345678 rounds to 12.35 and is padded on the left to width 8.
        Assert.Equal("   12.35", Call(form, "GetFormattedUserReal", 8, 2));
        UserEntryTools.UserReal = 0.5f;
        // A width of 1 does not cut ".5", and 0.5 prints without a leading zero.
        Assert.Equal(".5", Call(form, "GetFormattedUserReal", 1, 1));
        UserEntryTools.UserInteger = 42;
        Assert.Equal("   42", Call(form, "GetFormattedUserInteger", 5));
    }

    [Fact]
    public void OptionsEditedAreSavedAndOpenedAgain()
    {
        // The options dialog holds a settings grid as its first control and OK as its second. The
        // answer edits UnitID and RelayName4 and then clicks OK.
        Answer(f =>
        {
            DataGridView grid = (DataGridView)f.Controls[0];
            foreach (DataGridViewRow row in grid.Rows)
            {
                if ((string)row.Cells[0].Value == "UnitID") row.Cells[1].Value = "12";
                if ((string)row.Cells[0].Value == "RelayName4") row.Cells[1].Value = "VALVE";
            }
            ((Button)f.Controls[1]).PerformClick();
        });
        Get<ToolStripMenuItem>(form, "toolsOptionsToolStripMenuItem").PerformClick();
        // A "*" at the end of the title marks unsaved changes, and the LED picks up the new relay
        // name at once.
        Assert.EndsWith("*", form.Text);
        Assert.Equal("VALVE", Get<LEDUserControl>(form, "ledUserControl4").RelayName);

        string path = Path.Combine(Folder, "saved.MITEZASim");
        Get<OptionSettings>(form, "optionSettings").Save(path);
        // Once saved and read back through the path constructor, the edits are still there.
        OptionSettings read = new OptionSettings(path);
        Assert.Equal("12", read.UnitID);
        Assert.Equal("VALVE", read.GetRelayName(4));

        // A changed user key number is a change to save; Yes, then a cancelled Save As, saves
        // nothing and closes nothing.
        Get<OptionSettings>(form, "optionSettings").SoftKey2UserKeyNumber = 5;
        Assert.True(Get<OptionSettings>(form, "optionSettings").IsDirty);
        // The outer answer arms an inner timer that skips this prompt, then answers Yes. The inner
        // timer then cancels the Save As dialog that follows.
        Answer(box => { Answer(save => save.DialogResult = DialogResult.Cancel, box); box.DialogResult = DialogResult.Yes; });
        Assert.False((bool)Call(form, "HandleDirtyFileOnClose"));
    }

    [Fact]
    public void OptionsCancelledAfterAFailedOkKeepNoChange()
    {
        string error = null;
        // Controls[1] is OK and Controls[2] is Cancel. OK fails on "abc" and shows a modal message
        // box, so PerformClick returns only after the inner timer, which skips the options form,
        // has read and closed that box. Cancel then runs.
        Answer(f =>
        {
            DataGridView grid = (DataGridView)f.Controls[0];
            foreach (DataGridViewRow row in grid.Rows)
            {
                if ((string)row.Cells[0].Value == "UnitID") row.Cells[1].Value = "77";
                if ((string)row.Cells[0].Value == "MaximumWeight") row.Cells[1].Value = "abc";
            }
            Answer(box => { error = Texts(box); box.Close(); }, f);
            ((Button)f.Controls[1]).PerformClick();
            ((Button)f.Controls[2]).PerformClick();
        });
        Get<ToolStripMenuItem>(form, "toolsOptionsToolStripMenuItem").PerformClick();

        Assert.Contains("Invalid Value", error);
        // UnitID keeps the "1" the window opened with, and the title has no change mark.
        Assert.Equal("1", Get<OptionSettings>(form, "optionSettings").UnitID);
        Assert.False(form.Text.EndsWith("*"));
    }

    [Fact]
    public void IndicatorViewIsKeptAcrossStarts()
    {
        Get<ToolStripMenuItem>(form, "indicatorViewToolStripMenuItem").PerformClick();
        // Closing the window stores the checked indicator view in the settings under the test data
        // folder, where the next window reads it.
        form.Close();

        using (MainForm next = new MainForm())
        {
            next.Show();
            Application.DoEvents();
            Assert.True(Get<ToolStripMenuItem>(next, "indicatorViewToolStripMenuItem").Checked);
            // Clicking again sets the view back before the second window closes, so later windows
            // open in the usual view.
            Get<ToolStripMenuItem>(next, "indicatorViewToolStripMenuItem").PerformClick();
            next.Close();
        }
    }
}

