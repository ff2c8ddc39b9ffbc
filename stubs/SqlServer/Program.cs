// Stand-in for Microsoft SQL Server (test/CI use only; see README.md beside this file): a TDS server on
// 127.0.0.1 that runs the programs' T-SQL on SQLite.
//   dotnet run --project stubs/SqlServer -- PORT DATAFILE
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
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {dataFile}");
while (true)
{
    var client = listener.AcceptTcpClient();
    client.NoDelay = true;
    new Thread(() => new TdsSession(client, dataFile).Run()) { IsBackground = true }.Start();
}
