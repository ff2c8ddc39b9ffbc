// Stand-in for the APS 400 TCP connector library: see TCPConnector.cs.
using System.Globalization;
using System.IO;
using System.Net.Sockets;

namespace APS400.Net.TCPConnector
{
    /// <summary>
    /// One APS 400 system: its controller and the network readers on its bus.
    /// </summary>
    public class SystemConnector : TCPConnector
    {
        public SystemController SystemController { get; }
        public NetworkReader[] NetworkReaders { get; }

        public SystemConnector(string host, int port, int readerCount = 64)
            : base(host, port)
        {
            SystemController = new SystemController(this);
            NetworkReaders = new NetworkReader[readerCount];
            for (int i = 0; i < readerCount; i++)
                NetworkReaders[i] = new NetworkReader(this, i);
        }

        /// <summary>
        /// Reads the registers and the readers' status from the controller; RegistersChanged follows each read. A lost
        /// link shows only in SlaveDeviceCommunicationStatus.
        /// </summary>
        public void RefreshControllerRegisters()
        {
            string[] parts;
            try
            {
                parts = Request("GET").Split(' ');
            }
            catch (IOException)
            {
                return;
            }
            catch (SocketException)
            {
                return;
            }
            byte[] registers = new byte[parts[0].Length / 2];
            for (int i = 0; i < registers.Length; i++)
                registers[i] = byte.Parse(parts[0].Substring(2 * i, 2), NumberStyles.HexNumber);
            for (int i = 0; i < NetworkReaders.Length && i + 1 < parts.Length; i++)
                NetworkReaders[i].Update(parts[i + 1]);
            SystemController.Update(registers);
        }
    }
}
