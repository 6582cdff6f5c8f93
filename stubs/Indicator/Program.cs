// Stand-in for the weighing indicator that ProAction's Communicator talks to over TCP. It is not
// the device: it listens on 127.0.0.1, holds the steps and tables that it is sent, and answers
// the commands that Communicator sends as Communicator expects (an echo of the command, then
// data lines, "OK", or "??" for what it does not hold).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class IndicatorStandIn
{
    readonly TcpListener listener;
    readonly object sync = new object();
    // "SP.*" lines as sent: SP.ENABLED#1=TRUE, SP.CONDLIST#1=1,2, SP.ENTITY#1=TRUE, ...
    readonly List<string> steps = new List<string>();
    // "DB.SCHEMA.2#1" -> "100,0,ID,3,4", "DB.ALIAS.2#1" -> "PARTS"
    readonly Dictionary<string, string> tables = new Dictionary<string, string>();
    // "2#0" -> rows of the table, fields joined by '|'
    readonly Dictionary<string, List<string>> rows = new Dictionary<string, List<string>>();

    /// <summary>
    /// rowsFile, if given, holds table rows as lines "&lt;table&gt;#&lt;slot&gt;=&lt;field&gt;|&lt;field&gt;|...".
    /// </summary>
    public IndicatorStandIn(int port, string rowsFile)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        if (rowsFile == null) return;
        foreach (string line in File.ReadAllLines(rowsFile))
        {
            int equals = line.IndexOf('=');
            if (equals > 0) Rows(line.Substring(0, equals)).Add(line.Substring(equals + 1));
        }
    }

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    /// <summary>
    /// Serves each connection on a thread of its own until Stop.
    /// </summary>
    public void Start()
    {
        listener.Start();
        Thread accept = new Thread(() =>
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        });
        accept.IsBackground = true;
        accept.Start();
    }

    public void Stop()
    {
        listener.Stop();
    }

    void Serve(TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            StringBuilder command = new StringBuilder();
            try
            {
                int b;
                while ((b = stream.ReadByte()) != -1)
                {
                    if (b == '\n') continue;
                    if (b != '\r') { command.Append((char)b); continue; }
                    byte[] reply = Encoding.ASCII.GetBytes(Answer(command.ToString().Trim()));
                    stream.Write(reply, 0, reply.Length);
                    command.Length = 0;
                }
            }
            catch (IOException) { }
        }
    }

    List<string> Rows(string table)
    {
        List<string> list;
        if (!rows.TryGetValue(table, out list)) rows[table] = list = new List<string>();
        return list;
    }

    /// <summary>
    /// The whole reply to one command, each line ending in CR LF, starting with the echo.
    /// </summary>
    public string Answer(string command)
    {
        List<string> lines = new List<string> { command };
        int equals = command.IndexOf('=');
        string name = equals < 0 ? command : command.Substring(0, equals);

        lock (sync)
        {
            if (command == "KNIX" || command == "SP.CLEARALL" || command == "DB.DELALL")
            {
                if (command == "SP.CLEARALL") steps.Clear();
                // Deleting the databases drops their schemas; rows go with DB.CLEAR.
                if (command == "DB.DELALL") tables.Clear();
                lines.Add("OK");
            }
            else if (command == "SP.DUMP")
            {
                // The dump ends with "OK" and an empty line; a device with no steps answers "??".
                if (steps.Count == 0) lines.Add("??");
                else { lines.AddRange(steps); lines.Add("OK"); lines.Add(""); }
            }
            else if (name.StartsWith("SP.") && equals > 0)
            {
                steps.RemoveAll(s => s.StartsWith(name + "="));
                steps.Add(command);
                lines.Add("OK");
            }
            else if (name.StartsWith("DB.SCHEMA.") || name.StartsWith("DB.ALIAS."))
            {
                string value;
                if (equals > 0) { tables[name] = command.Substring(equals + 1); lines.Add("OK"); }
                else lines.Add(tables.TryGetValue(name, out value) ? value : "??");
            }
            else if (name.StartsWith("DB.CLEAR."))
            {
                Rows(name.Substring("DB.CLEAR.".Length)).Clear();
                lines.Add("OK");
            }
            else if (name.StartsWith("DB.DATA."))
            {
                List<string> data = Rows(name.Substring("DB.DATA.".Length));
                if (data.Count == 0) lines.Add("??");
                else { lines.AddRange(data); lines.Add(""); }
            }
            else
            {
                lines.Add("??");
            }
        }

        return string.Join("\r\n", lines) + "\r\n";
    }

    static int Main(string[] args)
    {
        int port;
        if (args.Length < 1 || !int.TryParse(args[0], out port))
        {
            Console.WriteLine("usage: IndicatorStandIn <port> [rows.txt]\n" +
                "Listens on 127.0.0.1:<port>; rows.txt holds table rows as <table>#<slot>=<field>|<field>|...");
            return args.Length == 0 ? 0 : 1;
        }

        IndicatorStandIn indicator = new IndicatorStandIn(port, args.Length > 1 ? args[1] : null);
        indicator.Start();
        Console.WriteLine("Indicator stand-in listening on 127.0.0.1:" + indicator.Port + "; Enter stops it.");
        // With no console to read, it runs until it is ended.
        if (Console.ReadLine() == null) Thread.Sleep(Timeout.Infinite);
        indicator.Stop();
        return 0;
    }
}
