/*
 * Drives the step kernel the way the main window does: a test builds StepEntity lists, loads them
 * with LoadProgram, subscribes to events on the interface from GetActionInterface, then calls
 * Start, polls a check and calls Stop. Handlers only append to local lists, and those lists are
 * then compared whole, so both the order and the number of raised events are checked. Relays,
 * scale readings, timers, database tables and user values live in static classes that tests set
 * directly, and some tests reset them afterwards. The assembly attribute keeps test classes from
 * running at the same time over that shared state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using JalroRen;
using ProAction;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The kernel and its action and condition engines, run as MainForm runs them: LoadProgram,
/// GetActionInterface, Start, Stop.
/// </summary>
public class KernelTests
{
    /// <summary>
    /// Conditions feed the true action list; the false action list starts empty, and tests that
    /// need it add to it afterwards.
    /// </summary>
    internal static StepEntity Step(bool enabled, EntityBase[] conditions, params EntityBase[] trueActions)
    {
        StepEntity step = new StepEntity("Step", enabled, false);
        step.ConditionList.AddRange(conditions);
        step.TrueActionList.AddRange(trueActions);
        return step;
    }

    // Runs the program until the check holds or two seconds pass.
    internal static void Run(MITEZAKernel kernel, Func<bool> done)
    {
        // A timeout does not fail here; the assertions after the run catch it. The extra 50 ms
        // lets events beyond the awaited ones arrive before Stop, so an exact-list assertion also
        // catches repeats.
        kernel.Start();
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 2000) Thread.Sleep(5);
        Thread.Sleep(50);
        kernel.Stop();
    }

    /// <summary>
    /// Callers subscribe on the returned kernel before Start, so no event of the first scan is
    /// missed.
    /// </summary>
    static MITEZAKernel Load(List<StepEntity> program)
    {
        MITEZAKernel kernel = new MITEZAKernel();
        kernel.LoadProgram(program);
        return kernel;
    }

    static EntityBase[] True() { return new EntityBase[] { new AlwaysTrueConditionEntity() }; }

    [Fact]
    public void TrueListRunsOnceWhenTheConditionTurnsTrueAndFalseListOnceWhenFalse()
    {
        // Relay 9 starts off, so the condition is false at first and "false 2" comes before "true
        // 1".
        DigitalIOManager.SetRelay(9, false);
        StepEntity step = Step(true, new EntityBase[] { new DigitalInputCompareConditionEntity(1, 1, "ON", "") },
            new IncrementRegisterActionEntity(1, ""));
        step.FalseActionList.Add(new DecrementRegisterActionEntity(2, ""));
        MITEZAKernel kernel = Load(new List<StepEntity> { step });
        List<string> log = new List<string>();
        kernel.GetActionInterface().IncrementRegisterEvent += (s, e) => log.Add("true " + e.RegisterNumber);
        kernel.GetActionInterface().DecrementRegisterEvent += (s, e) => log.Add("false " + e.RegisterNumber);

        // The 100 ms pause after the second entry gives a repeat time to show. The assertion
        // allows one run of each list, so a list runs when the condition changes, not on every
        // scan.
        kernel.Start();
        Stopwatch watch = Stopwatch.StartNew();
        while (log.Count == 0 && watch.ElapsedMilliseconds < 2000) Thread.Sleep(5);
        // Slot 1 moves input 1 to relay 9.
        DigitalIOManager.SetRelay(9, true);
        while (log.Count == 1 && watch.ElapsedMilliseconds < 4000) Thread.Sleep(5);
        Thread.Sleep(100);
        kernel.Stop();

        Assert.Equal(new[] { "false 2", "true 1" }, log);

        // Stopped right after it starts, the kernel still ends.
        for (int i = 0; i < 20; i++)
        {
            kernel.Start();
            // Stop runs on a pool thread, so a Stop that never returns fails the three-second Wait
            // instead of hanging the whole run.
            Assert.True(System.Threading.Tasks.Task.Run(() => kernel.Stop()).Wait(3000));
        }
    }

    [Fact]
    public void EachActionFamilyRaisesItsEventWithItsArguments()
    {
        // There are eleven actions but only ten handlers, because the display prompt's event is
        // not subscribed. Lowercase "scale1" still gives 1. Slot 1 adds 8 to a bit number, so bit
        // 3 is relay 11, just as input 1 was relay 9 above.
        MITEZAKernel kernel = Load(new List<StepEntity> { Step(true, True(),
            new TareScaleActionEntity("SCALE2", ""),
            new AccumulateScaleActionEntity("scale1", ""),
            new ClearRegisterActionEntity(7, ""),
            new DigitalOutputActionEntity(1, 3, "ON", ""),
            new SetTimerActionEntity(4, ""),
            new UserAddValueActionEntity("REAL", "IMMEDIATE", 2.5f, 1, ""),
            new DBSearchActionEntity(0, 2, 3, "LAST", ""),
            new GetCapturedValueActionEntity("LIVEWEIGHT", "SCALE1", 1, 0, 1, ""),
            new UserSetNumericPrintTextActionEntity(3, "REAL", 8, 2, ""),
            new PrintActionEntity(4, ""),
            new DisplayPromptActionEntity(1, "")) });
        IAction action = kernel.GetActionInterface();
        List<string> log = new List<string>();
        action.TareScaleEvent += (s, e) => log.Add("tare " + e.ScaleNumber);
        action.AccumulateScaleEvent += (s, e) => log.Add("accumulate " + e.ScaleNumber);
        action.ClearRegisterEvent += (s, e) => log.Add("clear register " + e.RegisterNumber);
        action.DigitalOutputEvent += (s, e) => log.Add("relay " + e.RelayNumber + " " + e.On);
        action.SetTimerEvent += (s, e) => log.Add("set timer " + e.TimerNumber);
        action.UserAddEvent += (s, e) => log.Add("add " + e.DataType + " " + e.Source + " " + e.Value);
        action.DBSearchEvent += (s, e) => log.Add("search " + e.Table + " " + e.Field + " " + e.SearchType);
        action.GetCapturedValueEvent += (s, e) => log.Add("capture " + e.CaptureType + " " + e.Scale);
        action.SetNumericPrintTextEvent += (s, e) => log.Add("numeric text " + e.Tag + " " + e.Width + " " + e.Precision);
        action.PrintEvent += (s, e) => log.Add("print " + e.FormatNumber);

        Run(kernel, () => log.Count >= 10);

        Assert.Equal(new[] { "tare 2", "accumulate 1", "clear register 7", "relay 11 True", "set timer 4",
            "add REAL IMMEDIATE 2.5", "search 2 3 LAST", "capture LIVEWEIGHT SCALE1", "numeric text 3 8 2", "print 4" }, log);
    }

    [Fact]
    public void PauseResetAndRestoreRaiseTheirEvents()
    {
        // Pause comes first in the list, yet the events of the actions after it still follow, in
        // list order.
        MITEZAKernel kernel = Load(new List<StepEntity> { Step(true, True(),
            new PauseProcessActionEntity(""), new ResetProcessActionEntity(""), new RestoreProcessActionEntity(""),
            new ClearRegistersActionEntity("")) });
        List<string> log = new List<string>();
        kernel.GetActionInterface().PauseEvent += (s, e) => log.Add("pause");
        kernel.GetActionInterface().ResetEvent += (s, e) => log.Add("reset");
        kernel.GetActionInterface().RestoreEvent += (s, e) => log.Add("restore");
        kernel.GetActionInterface().ClearRegistersEvent += (s, e) => log.Add("clear registers");

        Run(kernel, () => log.Count >= 4);

        Assert.Equal(new[] { "pause", "reset", "restore", "clear registers" }, log);
    }

    [Fact]
    public void ActivateAndDeactivateStepSetTheStepsEnabledFlag()
    {
        // Steps are numbered from 1 by position. The second and third steps never act, so only the
        // first does: deactivating 2 clears its flag without raising an ActivateStepEvent, and
        // activating 3 sets the flag and reports 3.
        StepEntity second = Step(true, new EntityBase[] { new AlwaysFalseConditionEntity() });
        StepEntity third = Step(false, new EntityBase[] { new AlwaysFalseConditionEntity() });
        MITEZAKernel kernel = Load(new List<StepEntity> { Step(true, True(),
            new DeactivateStepActionEntity(2, ""), new ActivateStepActionEntity(3, "")), second, third });
        List<int> activated = new List<int>();
        kernel.GetActionInterface().ActivateStepEvent += (s, e) => activated.Add(e.StepNumber);

        kernel.Start();
        Stopwatch watch = Stopwatch.StartNew();
        while (activated.Count == 0 && watch.ElapsedMilliseconds < 2000) Thread.Sleep(5);
        kernel.Stop();

        Assert.Equal(new[] { 3 }, activated);
        Assert.False(second.Enabled);
        Assert.True(third.Enabled);
    }

    [Fact]
    public void TimerUserClearAndCompareActionsChangeTheStateTheyOwn()
    {
        // The one grid row is read as record 1 of table 1. Its BAND value of 2.5 is what the
        // database action copies into the weight condition.
        TimerManager.ReInitializeTimers();
        DataGridView grid = new DataGridView();
        grid.Columns.Add("ID", "ID");
        grid.Columns.Add("BAND", "BAND");
        grid.Rows.Add("5", "2.5");
        DatabaseData.SchemaList = new List<DatabaseSchema> { new DatabaseSchema(1, "T1", 10, 0, "On-Board Memory",
            new List<DatabaseField> { new DatabaseField(1, "ID", "integer", 4), new DatabaseField(2, "BAND", "real", 4) }) };
        DatabaseData.SetDatabaseRowData(new[] { grid.Rows[0] }, 0);
        DatabaseData.CurrentTable = 1;
        DatabaseData.CurrentRecord = 1;
        UserEntryTools.UserInteger = 42;

        WeightCompareConditionEntity weight = new WeightCompareConditionEntity("SCALE1", 150f, "GROSS", "HIGHER", 1f, "OFF", 0f, "");
        RegisterCompareConditionEntity register = new RegisterCompareConditionEntity();
        // Conditions 1 and 2; the first step's action is number 3 and the second step's condition 4.
        StepEntity holder = Step(false, new EntityBase[] { weight, register }, new EventActionEntity(""));
        // List order matters here: UserSetCompare on condition 2 copies UserInteger while it is
        // still 42, and UserClear at the end sets it to 0. Condition 4 is the always-true one and
        // condition 2 is a register compare, so the WEIGHT get on 4 and the TOD set on 2 report
        // "INVALID CONDITION NUMBER" as their type.
        MITEZAKernel kernel = Load(new List<StepEntity> { holder, Step(true, True(),
            new StartTimerActionEntity(5, 10000, ""), new StartTimerActionEntity(6, 10000, ""), new StopTimerActionEntity(6, ""),
            new UserGetCompareActionEntity(1, "WEIGHT", ""),
            new UserSetCompareActionEntity(2, "REGISTER", ""),
            new DBSetCompareActionEntity(2, 1, "BANDVAL", ""),
            new UserGetCompareActionEntity(4, "WEIGHT", ""),
            new UserSetCompareActionEntity(2, "TOD", ""),
            new UserClearActionEntity("INTEGER", "")) });
        List<string> log = new List<string>();
        kernel.GetActionInterface().UserGetCompareEvent += (s, e) => log.Add(e.ConditionNumber + " " + e.CompareType);
        kernel.GetActionInterface().UserSetCompareEvent += (s, e) => log.Add(e.ConditionNumber + " " + e.CompareType);
        kernel.GetActionInterface().UserClearEvent += (s, e) => log.Add("clear " + e.ValueType);

        // Five events are expected: four from the compare actions and one from the clear. The
        // timer and database actions raise nothing subscribed here.
        Run(kernel, () => log.Count >= 5);

        Assert.True(TimerManager.IsTimerRunning(5));
        Assert.False(TimerManager.IsTimerRunning(6));
        Assert.Equal(150f, UserEntryTools.UserReal);
        Assert.Equal(42, register.TargetValue);
        Assert.Equal(2.5f, weight.BandValue);
        Assert.Equal(new[] { "1 WEIGHT", "2 REGISTER", "4 INVALID CONDITION NUMBER", "2 INVALID CONDITION NUMBER", "clear INTEGER" }, log);
        Assert.Equal(0, UserEntryTools.UserInteger);
        Assert.False(UserEntryTools.UserIntegerAvailable);
    }

    [Fact]
    public void DemoLimitKeepsTheFirstUseDateAndCountsTheDaysLeft()
    {
        string path = Path.GetTempFileName();
        DemoLimit limit = new DemoLimit(45, path);

        // Worked: with a 45-day limit and a first use ten days back, 45 - 10 = 35 days are left.
        // The date reads back as a short date string.
        limit.CreateFile(DateTime.Today.AddDays(-10));
        Assert.Equal(DateTime.Today.AddDays(-10).ToShortDateString(), limit.ReadFirstUseDate());
        Assert.Equal(35, limit.GetDaysRemaining());
        Assert.False(limit.HasExpired());

        // A first use 45 days back leaves 0 days, which already counts as expired.
        limit.CreateFile(DateTime.Today.AddDays(-45));
        Assert.True(limit.HasExpired());
        File.Delete(path);
    }

    // Runs one step holding the condition and tells which of its lists ran.
    static bool Holds(EntityBase condition)
    {
        // Each list raises a different event, so the first entry tells which list ran. If neither
        // runs within two seconds, ran[0] throws and the test fails.
        StepEntity step = Step(true, new[] { condition }, new IncrementRegisterActionEntity(1, ""));
        step.FalseActionList.Add(new DecrementRegisterActionEntity(1, ""));
        MITEZAKernel kernel = Load(new List<StepEntity> { step });
        List<bool> ran = new List<bool>();
        kernel.GetActionInterface().IncrementRegisterEvent += (s, e) => ran.Add(true);
        kernel.GetActionInterface().DecrementRegisterEvent += (s, e) => ran.Add(false);
        Run(kernel, () => ran.Count > 0);
        return ran[0];
    }

    static WeightCompareConditionEntity Weight(string mode, string trip, float weight, float band, string preact, float preactValue)
    {
        return new WeightCompareConditionEntity("SCALE1", weight, mode, trip, band, preact, preactValue, "");
    }

    [Fact]
    public void WeightTripsAndPreactModesCompareTheRightWeight()
    {
        ScaleInfo.CurrentMode = Mode.NetMode;
        ScaleInfo.TareWeight = 20f;
        // Ten equal readings leave the sample history flat, so FLOW sees a rate of 0, and 0 LOWER
        // 0 holds.
        for (int i = 0; i < 10; i++) ScaleInfo.CurrentWeight = 100f;

        // HIGHER and LOWER include the target; GROSS adds the tare back in net mode.
        Assert.True(Holds(Weight("NET", "HIGHER", 100f, 0f, "OFF", 0f)));
        // Worked: net 100 plus tare 20 is a gross of 120, so LOWER 120 holds and LOWER 119 does
        // not.
        Assert.True(Holds(Weight("GROSS", "LOWER", 120f, 0f, "OFF", 0f)));
        Assert.False(Holds(Weight("GROSS", "LOWER", 119f, 0f, "OFF", 0f)));
        // The bands exclude their edges.
        Assert.True(Holds(Weight("NET", "INBAND", 104f, 5f, "OFF", 0f)));
        // Around a weight of 100 with a band of 5: target 104 is 4 off and inside, 105 sits on the
        // edge and is not inside, and 106 is 6 off and out.
        Assert.False(Holds(Weight("NET", "INBAND", 105f, 5f, "OFF", 0f)));
        Assert.True(Holds(Weight("NET", "OUTBAND", 106f, 5f, "OFF", 0f)));
        // Preact ON trips early by the preact value; FLOW compares the rate of change.
        Assert.False(Holds(Weight("NET", "HIGHER", 100f, 0f, "ON", 1f)));
        Assert.True(Holds(Weight("NET", "LOWER", 0f, 0f, "FLOW", 0f)));
        Assert.False(Holds(Weight("NET", "NONE", 0f, 0f, "OFF", 0f)));
        // Gross mode and a zero tare are set back for the tests that follow.
        ScaleInfo.CurrentMode = Mode.GrossMode;
        ScaleInfo.TareWeight = 0f;
    }

    [Fact]
    public void RateOfChangeFollowsARisingWeight()
    {
        for (int i = 0; i < 10; i++) ScaleInfo.CurrentWeight = 0f;
        ScaleInfo.CurrentWeight = 50f;

        // The oldest sample minus the newest, halved: a rising weight gives a negative rate.
        Assert.Equal(-25f, ScaleInfo.GetRateOfChange());
        // -25 is below -1, so ROC LOWER -1 holds. The loop after it flattens the history again for
        // later tests.
        Assert.True(Holds(Weight("ROC", "LOWER", -1f, 0f, "OFF", 0f)));
        for (int i = 0; i < 10; i++) ScaleInfo.CurrentWeight = 0f;
    }

    [Fact]
    public void TimeOfDayWindowOpensAtTheTargetAndClosesAfterTheDuration()
    {
        // The duration counts seconds. A window of 120 from this minute covers now, one of 60 from
        // three minutes back ended two minutes ago, and one three minutes ahead has not opened
        // yet.
        DateTime minute = DateTime.Today.AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute);

        Assert.True(Holds(new TimeOfDayCompareConditionEntity(minute, 120, "")));
        Assert.False(Holds(new TimeOfDayCompareConditionEntity(minute.AddMinutes(-3), 60, "")));
        Assert.False(Holds(new TimeOfDayCompareConditionEntity(minute.AddMinutes(3), 600, "")));
    }

    [Fact]
    public void DBFieldConditionComparesTheUserValueOfTheFieldsType()
    {
        DataGridView grid = new DataGridView();
        grid.Columns.Add("ID", "ID");
        grid.Columns.Add("NAME", "NAME");
        grid.Rows.Add("5", "BOLT");
        DatabaseData.SchemaList = new List<DatabaseSchema> { new DatabaseSchema(1, "T1", 10, 0, "On-Board Memory",
            new List<DatabaseField> { new DatabaseField(1, "ID", "integer", 4), new DatabaseField(2, "NAME", "string", 8) }) };
        DatabaseData.SetDatabaseRowData(new[] { grid.Rows[0] }, 0);
        DatabaseData.CurrentTable = 1;
        DatabaseData.CurrentRecord = 1;
        UserEntryTools.UserInteger = 5;
        UserEntryTools.UserString = "NUT";

        // Field 1 is an integer, so its "5" is compared with UserInteger 5. Field 2 is a string,
        // so "BOLT" is compared with UserString "NUT".
        Assert.True(Holds(new DBFieldConditionEntity(1, "")));
        Assert.False(Holds(new DBFieldConditionEntity(2, "")));
        Assert.True(Holds(new DBRecordConditionEntity("")));
        Assert.True(Holds(new UserEntryConditionEntity("")));

        // With no current record the field compares false.
        DatabaseData.CurrentRecord = 0;
        // A ConditionEngine over an empty program evaluates the list directly, with no kernel
        // thread.
        Assert.False(new ConditionEngine(new List<StepEntity>()).EvaluateConditionsList(new List<EntityBase> { new DBFieldConditionEntity(1, "") }));
    }
}
