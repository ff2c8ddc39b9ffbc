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
        var w = new TdsWriter();
        engine.ExecuteBatch(batch, new TokenOutput(w, false));
        // the batch's ERROR (0xAA) and INFO (0xAB) tokens, up to the first result set
        var b = w.ToArray();
        for (int i = 0; i < b.Length;)
        {
            if (b[i] == 0xAA || b[i] == 0xAB)
            {
                int len = b[i + 1] | b[i + 2] << 8, n = b[i + 9] | b[i + 10] << 8;
                var text = System.Text.Encoding.Unicode.GetString(b, i + 11, n * 2);
                if (b[i] == 0xAA) { failed = true; Console.Error.WriteLine($"{script}: {text}\n{batch.Trim()[..Math.Min(200, batch.Trim().Length)]}"); }
                i += 3 + len;
            }
            else if (b[i] >= 0xFD) i += 13;
            else if (b[i] == 0x79) i += 5;
            else break;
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
