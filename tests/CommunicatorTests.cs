/*
 * xUnit tests that run Communicator over TCP against an IndicatorStandIn started in-process on a
 * loopback port chosen by the system. xUnit builds a new instance per test, so each test gets its
 * own listener. The constructor seeds table key 1#0 with two rows. Send pushes commands one at a
 * time, consuming the echo line and requiring OK. The tests check that steps and schemas sent up
 * come back through the upload calls, and how an unreachable or silent device is handled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ProAction;
using Xunit;

/// <summary>
/// Communicator over TCP on 127.0.0.1, against the indicator's stand-in.
/// </summary>
public class CommunicatorTests : IDisposable
{
    readonly IndicatorStandIn indicator;
    readonly Communicator communicator;

    public CommunicatorTests()
    {
        string rows = Path.GetTempFileName();
        // These two rows are the ones the data test later expects as 1,BOLT and 2,NUT.
        File.WriteAllLines(rows, new[] { "1#0=1|BOLT", "1#0=2|NUT" });
        indicator = new IndicatorStandIn(0, rows);
        indicator.Start();
        communicator = new Communicator(new TCPIPCommunication("127.0.0.1", indicator.Port));
        File.Delete(rows);
    }

    public void Dispose()
    {
        indicator.Stop();
    }

    // Sends each command as the library's example does, reading its echo and answer.
    void Send(string commands)
    {
        // Splitting on CR and LF and dropping empty pieces sends a multi-line command string one
        // line at a time.
        foreach (string command in commands.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            communicator.SendCommand(command);
            communicator.GetSingleResponseLine();
            Assert.Equal("OK", communicator.GetSingleResponseLine());
        }
    }

    [Fact]
    public void StepsGoUpAndComeBack()
    {
        StepEntity step = new StepEntity("Fill", true, false);
        step.ConditionList.Add(new AlwaysTrueConditionEntity());
        step.TrueActionList.Add(new PrintActionEntity(2, ""));
        int index = 1;

        Assert.True(communicator.Open());
        Assert.True(communicator.IsInSetupMode());
        Assert.True(communicator.ClearSteps());
        Send(step.GetSerialCommand(1, ref index));
        Send("SP.ENTITY#1=" + step.ConditionList[0].GetSerialCommand());
        Send("SP.ENTITY#2=" + step.TrueActionList[0].GetSerialCommand());

        Assert.Equal(new List<string> { "SP.ENABLED#1=TRUE", "SP.PAUSABLE#1=FALSE", "SP.CONDLIST#1=1", "SP.TRUELIST#1=2",
            "SP.ENTITY#1=TRUE", "SP.ENTITY#2=PRINT,2" }, communicator.UploadSteps());
    }

    [Fact]
    public void DatabasesGoUpAndComeBackWithTheirData()
    {
        DatabaseSchema schema = new DatabaseSchema(1, "PARTS", 100, 0, "On-Board Memory", new List<DatabaseField> {
            new DatabaseField(1, "ID", "integer", 4), new DatabaseField(2, "DESC", "string", 20) });

        Assert.True(communicator.Open());
        Assert.True(communicator.ClearDatabases());
        Send(schema.GetSerialCommand());
        communicator.Close();

        Assert.Equal(new List<string> { "0|PARTS", "100,0,ID,3,4,DESC,7,20" }, communicator.UploadDatabases());
        communicator.Open();
        Assert.Equal("ID,DESC", communicator.UploadColumnNames(0, 1));
        Assert.Equal("1,BOLT\r\n2,NUT", communicator.GetAllDatabaseData(0, 1));
        Assert.True(communicator.ClearTableData(0, 1));
        // An empty table answers "??", which ends the data.
        Assert.Equal("", communicator.GetAllDatabaseData(0, 1));
        Assert.True(communicator.IsInSetupMode());
    }

    [Fact]
    public void ADumpWithUnknownDataOrNoIndicatorGivesNothing()
    {
        // The stand-in holds no steps, so its dump answers "??".
        Assert.Empty(communicator.UploadSteps());

        // Binding port 0 and stopping at once yields a port with no listener, so connecting there
        // is refused.
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        Communicator nobody = new Communicator(new TCPIPCommunication("127.0.0.1", port));
        Assert.False(nobody.Open());
        Assert.Empty(nobody.UploadSteps());
        Assert.Empty(nobody.UploadDatabases());

        // A device that answers no line at all gives no tables, and each read closes its connection.
        NoReply silent = new NoReply();
        Assert.Empty(new Communicator(silent).UploadDatabases());
        Assert.Equal(2, silent.Closed);
    }

    /// <summary>
    /// A fake transport whose Open and SendCommand always succeed and whose every read returns
    /// null. Closed counts Close calls for the assertion above.
    /// </summary>
    class NoReply : ICommunication
    {
        public int Closed;
        public bool Open() { return true; }
        public void Close() { Closed++; }
        public bool SendCommand(string command) { return true; }
        public string GetSingleResponseLine() { return null; }
    }
}
