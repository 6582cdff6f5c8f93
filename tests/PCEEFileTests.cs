/*
 * Checks that step programs and database schemas survive a save and read back through their binary
 * files, and pins the exact serial-command text that steps, actions, conditions and schemas
 * produce. It also covers row export and import, an XML-backed settings base with in-memory
 * buffering and cancellable change events, and the fixed value lists that type converters offer
 * for entity properties. The file tests write to temporary files and delete them once their
 * asserts pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using DRADEREX.Profile;
using ProAction;
using Xunit;

/// <summary>
/// The library's files and serial commands.
/// </summary>
public class PCEEFileTests
{
    [Fact]
    public void SavedProgramReadsBack()
    {
        // GetTempFileName creates an empty file, which SaveFile then overwrites.
        string path = Path.GetTempFileName();
        StepEntity step = new StepEntity("Fill", true, false);
        step.ConditionList.Add(new WeightCompareConditionEntity());
        step.TrueActionList.Add(new DBSearchActionEntity(0, 2, 3, "NEXT", "find"));
        step.PauseActionList.Add(new StartTimerActionEntity(2, 500, ""));
        new PCEEFile().SaveFile(path, new List<StepEntity> { step });

        List<StepEntity> read = new PCEEFile().ReadFile(path);

        Assert.Equal("Fill", read[0].Comment);
        Assert.True(read[0].Enabled);
        // Comparing serial commands of the read-back actions shows that the action lists survive
        // the round trip, not just the step's comment and flags; slot 0 appears as SLOT0 and the
        // "find" argument is absent from the command.
        Assert.Equal("DB_SEARCH,SLOT0,2,3,NEXT", read[0].TrueActionList[0].GetSerialCommand());
        Assert.Equal("TSTART,2,500", read[0].PauseActionList[0].GetSerialCommand());
        File.Delete(path);
    }

    [Fact]
    public void AFileHoldingAnotherTypeIsRefused()
    {
        string path = Path.GetTempFileName();
        // The file holds a validly serialized object of the wrong type, so both readers are
        // expected to throw SerializationException for the type mismatch rather than for a corrupt
        // stream.
        using (Stream fs = File.Create(path))
            new BinaryFormatter().Serialize(fs, new List<string> { "not a step" });

        Assert.Throws<SerializationException>(() => new PCEEFile().ReadFile(path));
        Assert.Throws<SerializationException>(() => new DatabaseFile().ReadFile(path));
        File.Delete(path);
    }

    [Fact]
    public void StepsAreNumberedOneAfterAnother()
    {
        StepEntity first = new StepEntity("A", true, false);
        first.ConditionList.Add(new AlwaysTrueConditionEntity());
        first.ConditionList.Add(new DBRecordConditionEntity());
        first.FalseActionList.Add(new AccumulateScaleActionEntity("scale1", ""));
        StepEntity second = new StepEntity("B", false, true);
        second.PauseActionList.Add(new UserSetNumericPrintTextActionEntity(3, "REAL", 8, 2, ""));
        // The counter is passed by ref through both steps, so entries are numbered across the
        // whole program: the first step's two conditions take 1 and 2 and its false action takes
        // 3, the second step's pause action takes 4, and the counter ends at 5.
        int index = 1;

        string commands = first.GetSerialCommand(1, ref index) + second.GetSerialCommand(2, ref index);

        // A list with no entries gives no line, so step 1 has no TRUELIST or PAUSELIST and step 2
        // has no CONDLIST; each line ends with a carriage return and a line feed.
        Assert.Equal("SP.ENABLED#1=TRUE\r\nSP.PAUSABLE#1=FALSE\r\nSP.CONDLIST#1=1,2\r\nSP.FALSELIST#1=3\r\n" +
            "SP.ENABLED#2=FALSE\r\nSP.PAUSABLE#2=TRUE\r\nSP.PAUSELIST#2=4\r\n", commands);
        Assert.Equal(5, index);
        Assert.Equal("ACCUM,SCALE1", first.FalseActionList[0].GetSerialCommand());
        Assert.Equal("USER_SETNUMTAG,3,REAL,8,2", second.PauseActionList[0].GetSerialCommand());
    }

    [Fact]
    public void MorningTimeAndDigitalInputCaptureCommands()
    {
        // The 90-second window is written as 00:01:30, and 9:15 in the morning is written as
        // 09:15A.
        Assert.Equal("TOD,09:15A,00:01:30", new TimeOfDayCompareConditionEntity(new DateTime(2026, 1, 1, 9, 15, 0), 90, "").GetSerialCommand());
        // The same in a culture whose morning mark holds an A.
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("vi-VN");
        // TargetTime is expected in the form "09:15 AM" even under this culture; the finally block
        // restores the thread's culture so later tests on this thread are not affected.
        try { Assert.Equal("09:15 AM", new TimeOfDayCompareConditionEntity(new DateTime(2026, 1, 1, 9, 15, 0), 90, "").TargetTime); }
        finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        // The empty strings and the zero argument leave no trace in the command; only the slot and
        // bit numbers follow DIGIN.
        Assert.Equal("DB_CAPTURE,2,DIGIN,SLOT1,BIT4", new DBCaptureActionEntity(2, "DIGIN", "", 0, 1, 4, "").GetSerialCommand());
    }

    static DatabaseSchema Schema()
    {
        // A new schema is built on each call, so the comparisons below always involve separate
        // objects.
        return new DatabaseSchema(2, "PARTS", 100, 0, "Slot 1 Memory Card", new List<DatabaseField> {
            new DatabaseField(1, "ID", "integer", 4), new DatabaseField(2, "DESC", "string", 20), new DatabaseField(3, "WHEN", "datetime", 8) });
    }

    [Fact]
    public void SchemaSerialCommandAndDBEFileReadBack()
    {
        // Each field is written as its name, a type code and its size, and each line ends with a
        // carriage return alone, unlike step commands.
        Assert.Equal("DB.SCHEMA.2#1=100,0,ID,3,4,DESC,7,20,WHEN,8,8\rDB.ALIAS.2#1=PARTS\r", Schema().GetSerialCommand());

        string path = Path.GetTempFileName();
        new DatabaseFile().SaveFile(path, new List<DatabaseSchema> { Schema() });
        List<DatabaseSchema> read = new DatabaseFile().ReadFile(path);

        Assert.Equal("PARTS", read[0].Name);
        Assert.Equal("DESC", read[0].FieldList[1].Name);
        // Comparing the full serial command checks every field's name, type and size after the
        // read, not just the two values asserted above.
        Assert.Equal(Schema().GetSerialCommand(), read[0].GetSerialCommand());
        File.Delete(path);
    }

    [Fact]
    public void ExportWritesRowsThatImportReadsUpToABlankLine()
    {
        string path = Path.GetTempFileName();
        // A row made only of separators and spaces counts as empty.
        Assert.True(Export.IsEmptyRow("| |"));
        Assert.False(Export.IsEmptyRow("|5|"));

        // The empty third entry ends what the import returns, so "3|LOST" is never read back.
        Export.ProcessExport(path, new List<string> { "1|BOLT", "2|NUT", "", "3|LOST" });

        Assert.Equal(new[] { "1|BOLT", "2|NUT" }, Import.ProcessImport(path));
        File.Delete(path);
    }

    /// <summary>
    /// Settings makes the protected GetXmlDocument and Save of XmlBased callable from the test.
    /// </summary>
    class Settings : XmlBased
    {
        public Settings(string name) : base(name) { }
        public XmlDocument Read() { return GetXmlDocument(); }
        public void Write(XmlDocument doc) { Save(doc); }
    }

    [Fact]
    public void XmlBasedReadsSavesBuffersAndRaisesEncodingChanges()
    {
        // A fresh GUID name means no file exists yet, so the first Read returns null.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        Settings settings = new Settings(path);
        Assert.Null(settings.Read());

        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<profile><a>1</a></profile>");
        settings.Write(doc);
        Assert.Equal("1", settings.Read().SelectSingleNode("/profile/a").InnerText);

        // While buffering, reads and saves stay in memory and the file is left alone.
        XmlBuffer buffer = settings.Buffer();
        Assert.True(settings.Buffering);
        Assert.Same(buffer.XmlDocument, settings.Read());
        settings.Read().SelectSingleNode("/profile/a").InnerText = "2";
        settings.Write(settings.Read());
        // A second Settings over the same path reads the file itself, which shows that the
        // buffered save has not yet reached the disk.
        Assert.Equal("1", new Settings(path).Read().SelectSingleNode("/profile/a").InnerText);
        // Closing the buffer writes what was saved while buffering and ends the buffering.
        buffer.Close();
        Assert.False(settings.Buffering);
        Assert.Equal("2", new Settings(path).Read().SelectSingleNode("/profile/a").InnerText);

        List<string> events = new List<string>();
        // The handler cancels only the first change, so the first assignment leaves the UTF8
        // default and the second one goes through. Changing fires on both attempts, Changed fires
        // only once, and it carries the new value.
        settings.Changing += (s, e) => { events.Add("changing " + e.Entry); e.Cancel = events.Count == 1; };
        settings.Changed += (s, e) => events.Add("changed " + e.Value);
        settings.Encoding = System.Text.Encoding.ASCII;
        Assert.Equal(System.Text.Encoding.UTF8, settings.Encoding);
        settings.Encoding = System.Text.Encoding.ASCII;
        Assert.Equal(new[] { "changing Encoding", "changing Encoding", "changed " + System.Text.Encoding.ASCII }, events);

        settings.ReadOnly = true;
        // Once ReadOnly is set, changing Encoding throws, and a Settings with a null name throws
        // as soon as it is read.
        Assert.Throws<InvalidOperationException>(() => settings.Encoding = System.Text.Encoding.UTF8);
        Assert.Throws<InvalidOperationException>(() => new Settings(null).Read());
        File.Delete(path);
    }

    static string[] Offered(object entity, string property)
    {
        // The converter is looked up through TypeDescriptor for the named property; the values
        // must be exclusive, meaning only the listed values are accepted, and they are returned in
        // the converter's order.
        System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetProperties(entity)[property].Converter;
        Assert.True(converter.GetStandardValuesExclusive(null));
        List<string> values = new List<string>();
        foreach (object value in converter.GetStandardValues(null)) values.Add((string)value);
        return values.ToArray();
    }

    [Fact]
    public void TypeConvertersOfferTheValuesTheEnginesCompare()
    {
        // Assert.Equal on arrays compares element by element, so the order of each list is fixed
        // as well as its contents.
        Assert.Equal(new[] { "FIRST", "NEXT", "LAST", "PREVIOUS" }, Offered(new DBSearchActionEntity(), "SearchType"));
        Assert.Equal(new[] { "FIRST", "NEXT", "LAST", "PREVIOUS", "CURRENT" }, Offered(new GetDatabaseRecordActionEntity(), "MoveType"));
        Assert.Equal(new[] { "ACTIVE", "INACTIVE" }, Offered(new StepStateCompareConditionEntity(), "TargetState"));
        Assert.Equal(new[] { "IMMEDIATE", "DATABASE" }, Offered(new UserDivideValueActionEntity(), "Source"));
        Assert.Equal(new[] { "INTEGER", "REAL", "STRING", "DATETIME" }, Offered(new UserClearActionEntity(), "ValueType"));
        Assert.Equal(new[] { "INTEGER", "REAL", "STRING", "DATETIME" }, Offered(new UserGetEntryActionEntity(), "ValueType"));
        Assert.Equal(new[] { "OFF", "ON", "FLOW" }, Offered(new WeightCompareConditionEntity(), "PreactMode"));
    }
}
