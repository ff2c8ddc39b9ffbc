// Stand-in for the APS 400 TCP connector library: see TCPConnector.cs.
using System.Globalization;

namespace APS400.Net.TCPConnector
{
    /// <summary>
    /// One network reader (door module) on the controller's bus, as last read.
    /// </summary>
    public class NetworkReader
    {
        public enum NetworkCommunicationStatuses { CommunicationOk, CommunicationLost }
        public enum ReaderStatuses { None, Valid, Invalid, Unknown }

        private readonly SystemConnector _connector;
        private readonly int _index;
        private int _bits;

        public NetworkCommunicationStatuses CommunicationStatus { get; private set; } = NetworkCommunicationStatuses.CommunicationLost;
        public ReaderStatuses ReaderStatus { get; private set; }

        public TCPConnector.SlaveDeviceCommunicationStatuses SlaveDeviceCommunicationStatus
        {
            get { return _connector.SlaveDeviceCommunicationStatus; }
        }

        public bool Input1 { get { return (_bits & 1) != 0; } }
        public bool Input2 { get { return (_bits & 2) != 0; } }
        public bool Output1 { get { return (_bits & 4) != 0; } }
        public bool Output2 { get { return (_bits & 8) != 0; } }
        public bool Tamper { get { return (_bits & 16) != 0; } }
        public bool DoorAjar { get { return (_bits & 32) != 0; } }
        public bool ForcedDoor { get { return (_bits & 64) != 0; } }
        public bool Beep { get { return (_bits & 128) != 0; } }

        internal NetworkReader(SystemConnector connector, int index)
        {
            _connector = connector;
            _index = index;
        }

        public void MiniPlusOpenDoor()
        {
            _connector.Request("OPEN " + _index);
        }

        /// <summary>
        /// Takes one reader token of the GET answer: "comm,bits,status".
        /// </summary>
        internal void Update(string token)
        {
            string[] fields = token.Split(',');
            CommunicationStatus = fields[0] == "1" ? NetworkCommunicationStatuses.CommunicationOk : NetworkCommunicationStatuses.CommunicationLost;
            _bits = int.Parse(fields[1], NumberStyles.HexNumber);
            ReaderStatus = (ReaderStatuses)int.Parse(fields[2]);
        }
    }
}
