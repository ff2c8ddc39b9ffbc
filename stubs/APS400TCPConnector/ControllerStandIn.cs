// Stand-in for an APS 400 controller (a device, not rebuilt): answers the connector's line protocol (see
// TCPConnector.cs) on 127.0.0.1 from the registers and reader states held here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace APS400.Net.TCPConnector
{
    public class ControllerStandIn : IDisposable
    {
        public class Reader
        {
            public bool Online = true;
            public int Bits;
            public int Status;
        }

        private readonly TcpListener _listener;
        private readonly List<TcpClient> _clients = new List<TcpClient>();

        public byte[] Registers { get; } = new byte[250];
        public Reader[] Readers { get; }
        public List<int> ExecutedEvents { get; } = new List<int>();
        public List<int> OpenedDoors { get; } = new List<int>();
        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        /// <summary>
        /// Listens on 127.0.0.1; port 0 takes a free one.
        /// </summary>
        public ControllerStandIn(int port = 0, int readerCount = 64)
        {
            Readers = Enumerable.Range(0, readerCount).Select(i => new Reader()).ToArray();
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    lock (_clients)
                        _clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (StreamReader reader = new StreamReader(client.GetStream()))
            using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" })
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        writer.WriteLine(Answer(line.Split(' ')));
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        private string Answer(string[] request)
        {
            lock (Registers)
            {
                switch (request[0])
                {
                    case "GET":
                        return string.Concat(Registers.Select(b => b.ToString("X2")))
                            + string.Concat(Readers.Select(r => " " + (r.Online ? 1 : 0) + "," + r.Bits.ToString("X2") + "," + r.Status));
                    case "EXEC":
                        ExecutedEvents.Add(int.Parse(request[1]));
                        return "OK";
                    case "OPEN":
                        OpenedDoors.Add(int.Parse(request[1]));
                        return "OK";
                    default:
                        return "ERROR";
                }
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            lock (_clients)
                _clients.ForEach(c => c.Close());
        }
    }
}
