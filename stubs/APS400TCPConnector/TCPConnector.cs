// Stand-in for the APS 400 TCP connector library (APS400.Net.TCPConnector): outside code that no registry serves.
// Only the members the project calls, over a plain line protocol of this stand-in's own to a controller on
// host:port (ControllerStandIn.cs is the controller's stand-in):
//   GET      -> "<250 registers as hex> <reader>..." with reader = "<comm 0/1>,<bits hex>,<reader status>"
//   EXEC n   -> "OK" (runs user event n)      OPEN i -> "OK" (opens the door of reader i, zero-based)
using System;
using System.IO;
using System.Net.Sockets;

namespace APS400.Net.TCPConnector
{
    /// <summary>
    /// The TCP link to one controller.
    /// </summary>
    public class TCPConnector
    {
        public enum SlaveDeviceCommunicationStatuses
        {
            NotConnected = 0,
            Success = 1,
            NoError = Success,
            CommunicationOk = Success,
        }

        private readonly object _lock = new object();
        private TcpClient _client;
        private StreamReader _reader;
        private StreamWriter _writer;
        private SlaveDeviceCommunicationStatuses _status;

        public string Host { get; }
        public int Port { get; }

        public event EventHandler SlaveDeviceConnectionStatusChanged;

        public TCPConnector(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public SlaveDeviceCommunicationStatuses SlaveDeviceCommunicationStatus
        {
            get { return _status; }
            private set
            {
                if (_status != value)
                {
                    _status = value;
                    SlaveDeviceConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Sends one request line and returns the answer line; connects first when needed. A failure closes the link
        /// and throws.
        /// </summary>
        internal string Request(string line)
        {
            lock (_lock)
            {
                try
                {
                    if (_client == null)
                    {
                        _client = new TcpClient(Host, Port);
                        NetworkStream stream = _client.GetStream();
                        _reader = new StreamReader(stream);
                        _writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
                    }
                    _writer.WriteLine(line);
                    string answer = _reader.ReadLine();
                    if (answer == null)
                        throw new IOException("The controller closed the connection.");
                    SlaveDeviceCommunicationStatus = SlaveDeviceCommunicationStatuses.Success;
                    return answer;
                }
                catch (Exception)
                {
                    _client?.Close();
                    _client = null;
                    SlaveDeviceCommunicationStatus = SlaveDeviceCommunicationStatuses.NotConnected;
                    throw;
                }
            }
        }
    }
}
