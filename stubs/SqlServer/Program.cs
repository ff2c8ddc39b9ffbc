// Stand-in for Microsoft SQL Server (test/CI use only; see README.md beside this file): a TDS server on
// 127.0.0.1 that runs the programs' T-SQL on SQLite.
//   dotnet run --project stubs/SqlServer -- PORT DATAFILE [SCRIPT.sql ...]
//   (each SCRIPT is split on its GO lines and run into DATAFILE before the server listens)
using System.Net;
using System.Net.Sockets;
using SqlServerStandIn;

if (args.Length < 2 || !int.TryParse(args[0], out var port))
{
    Console.Error.WriteLine("usage: SqlServerStandIn PORT DATAFILE");
    return 2;
}
var dataFile = Path.GetFullPath(args[1]);
SQLitePCL.Batteries_V2.Init();
using (new Engine(dataFile)) { } // creates the file and its own tables before the first client
var failed = false;
foreach (var script in args.Skip(2))
{
    using var engine = new Engine(dataFile);
    var batches = System.Text.RegularExpressions.Regex.Split(File.ReadAllText(script),
        @"^[ \t]*go[ \t]*\r?$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
    foreach (var batch in batches)
    {
        if (batch.Trim().Length == 0) continue;
        var output = new ScriptOutput();
        engine.ExecuteBatch(batch, output);
        foreach (var error in output.Errors)
        {
            failed = true;
            Console.Error.WriteLine($"{script}: {error}\n{batch.Trim()[..Math.Min(200, batch.Trim().Length)]}");
        }
    }
}
if (failed) return 1;
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {dataFile}");
while (true)
{
    var client = listener.AcceptTcpClient();
    client.NoDelay = true;
    new Thread(() => new TdsSession(client, dataFile).Run()) { IsBackground = true }.Start();
}

/// <summary>Keeps the errors of a script's batch (run before the server listens); results are dropped.</summary>
class ScriptOutput : TokenOutput
{
    public readonly List<string> Errors = new();
    public ScriptOutput() : base(new TdsWriter(), false) { }
    public override void Error(SqlError e, string proc, int line) { if (e.Class > 10) Errors.Add(e.Message); }
}
