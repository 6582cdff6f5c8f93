// The ProAction library's example: builds a small step program and a database schema, sends
// their serial commands to an indicator over TCP/IP, reads them back with each Communicator call,
// and prints a text file to the default printer.
using System;
using System.Collections.Generic;
using System.IO;
using ProAction;

static class Program
{
    /// <summary>
    /// Expects an address and a port, with an optional file to print; it returns 1 for too few
    /// arguments or a failed Open, and 0 when the run completes.
    /// </summary>
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("usage: ProActionExample <indicator address> <port> [text file to print]");
            return 1;
        }

        // One step whose condition compares SCALE1's gross weight with 100; its true and false
        // lists set the same digital output ON and OFF.
        StepEntity step = new StepEntity("Fill", true, false);
        step.ConditionList.Add(new WeightCompareConditionEntity("SCALE1", 100f, "GROSS", "HIGHER", 0f, "OFF", 0f, ""));
        step.TrueActionList.Add(new DigitalOutputActionEntity(0, 1, "ON", ""));
        step.FalseActionList.Add(new DigitalOutputActionEntity(0, 1, "OFF", ""));
        // A schema named PARTS with two fields: an integer ID and a string DESC of length 20.
        DatabaseSchema schema = new DatabaseSchema(1, "PARTS", 100, 0, "On-Board Memory", new List<DatabaseField> {
            new DatabaseField(1, "ID", "integer", 4), new DatabaseField(2, "DESC", "string", 20) });

        Communicator communicator = new Communicator(new TCPIPCommunication(args[0], int.Parse(args[1])));
        if (!communicator.Open())
        {
            Console.WriteLine("No indicator at " + args[0] + ":" + args[1]);
            return 1;
        }
        Console.WriteLine("Setup mode: " + communicator.IsInSetupMode());
        Console.WriteLine("Clear steps: " + communicator.ClearSteps());

        // The step's lists, then each entity by the number that the lists give it.
        int index = 1;
        // index is passed by ref and starts at 1; the loop below numbers the entities from 1 in
        // condition, true-action, false-action order.
        Send(communicator, step.GetSerialCommand(1, ref index));
        List<EntityBase> entities = new List<EntityBase>(step.ConditionList);
        entities.AddRange(step.TrueActionList);
        entities.AddRange(step.FalseActionList);
        for (int i = 0; i < entities.Count; i++)
            Send(communicator, "SP.ENTITY#" + (i + 1) + "=" + entities[i].GetSerialCommand());

        Console.WriteLine("Steps:");
        foreach (string line in communicator.UploadSteps()) Console.WriteLine("  " + line);

        // Each group of database calls has its own Open and Close, and UploadDatabases runs
        // between the two groups while the connection is closed.
        communicator.Open();
        Console.WriteLine("Clear databases: " + communicator.ClearDatabases());
        Send(communicator, schema.GetSerialCommand());
        communicator.Close();

        Console.WriteLine("Databases:");
        foreach (string line in communicator.UploadDatabases()) Console.WriteLine("  " + line);

        communicator.Open();
        // Columns and data are read before ClearTableData, so the data printed is the table's
        // content before it is cleared.
        Console.WriteLine("Columns of table 1: " + communicator.UploadColumnNames(0, 1));
        Console.WriteLine("Data of table 1:\r\n" + communicator.GetAllDatabaseData(0, 1));
        Console.WriteLine("Clear table 1: " + communicator.ClearTableData(0, 1));
        communicator.Close();

        if (args.Length > 2)
        {
            using (PrintTextDocument document = new PrintTextDocument(args[2]))
            {
                // The chained assignment sets all three flags to true; the document is disposed
                // after Print returns.
                document.PrintHeader = document.PrintFooter = document.PrintLineNumbers = true;
                document.Print();
            }
            Console.WriteLine("Printed " + args[2]);
        }
        return 0;
    }

    // Sends each CR-separated command and reads its echo and answer.
    static void Send(Communicator communicator, string commands)
    {
        // Splitting on both CR and LF with RemoveEmptyEntries drops CRLF pairs and blank lines, so
        // "A\r\nB\r\n" sends only A and B.
        foreach (string command in commands.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            communicator.SendCommand(command);
            // Exactly two lines are read for each command and both are discarded; the results show
            // only through the later uploads.
            communicator.GetSingleResponseLine();
            communicator.GetSingleResponseLine();
        }
    }
}
