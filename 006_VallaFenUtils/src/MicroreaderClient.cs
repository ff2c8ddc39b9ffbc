using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using VallaFen.Core;

namespace VallaFen.Utils
{
    /// <summary>
    /// TCP client of the ID Microserver (desk card reader with Mifare writer and document OCR).
    /// Requests go out as MicroreaderCommunication frames; every frame the server sends back has
    /// the same shape, STX, card UID in hex, ETX, two type characters, data, EOT:
    /// type "\0\0" (None) with a UID is a card laid on the reader, without a UID its data is the
    /// OCR text of a personal document; Status carries three hex flags (reader, card, APS Key
    /// card); the APS Key commands carry one hex error code (0 = done). Events are raised on the
    /// receiving thread. A request while the connection is gone goes nowhere and is never
    /// answered, as with a server that does not respond.
    /// </summary>
    public class MicroreaderClient
    {
        public enum MicroreaderCardType
        {
            Microreader,
            MicroreaderItouch
        }

        public delegate void OnCardEventHandler(object sender, IDCardCode data);
        public delegate void OnPersonalDocumentEventHandler(object sender, RALLARIO.PersonalDocuments.PersonalDocument document);
        public delegate void MifareStatusEventHandler(object sender, bool readerStatus, bool cardStatus, bool apsKeyCardStatus, IDCardCode card);
        public delegate void MifareResultEventHandler(object sender, MicroreaderCommunication.CommandType type, byte errorCode, IDCardCode data, IDCard usedCard, MicroreaderCommunication.Action action, MicroreaderCommunication.CommandType comType);

        public event OnCardEventHandler OnCard;
        public event OnPersonalDocumentEventHandler OnPersonalDocument;
        public event MifareStatusEventHandler OnMifareStatus;
        public event MifareResultEventHandler OnMifareResult;
        public event EventHandler Connected;
        public event EventHandler Disconnected;

        /// <summary>
        /// Data lengths the APS Key frames carry (see MicroreaderCommunication.CommandToSend).
        /// </summary>
        private const int _keyDataLength = 71;
        private const int _releaseDataLength = 7;

        private TcpClient _client;
        private Thread _receiveThread;
        private readonly object _sendLock = new object();

        public MicroreaderClient()
        {
            ServerAddress = "127.0.0.1";
            ServerPort = 10777;
            CardLength = 64;
            CardType = MicroreaderCardType.Microreader;
            UsedAction = MicroreaderCommunication.Action.None;
            UsedCommand = MicroreaderCommunication.CommandType.None;
        }

        public string ServerAddress { get; set; }
        public int ServerPort { get; set; }

        /// <summary>
        /// Card code length in bits; codes read are cut to their lowest CardLength bits.
        /// </summary>
        public byte CardLength { get; set; }

        public MicroreaderCardType CardType { get; set; }

        /// <summary>
        /// Whether the reader is used at all; Open() does nothing while false.
        /// </summary>
        public bool Enabled { get; set; }

        public bool ServerConnected
        {
            get { return _client != null && _client.Connected; }
        }

        /// <summary>
        /// The card, action and command of the APS Key request in progress; handed back with its
        /// result.
        /// </summary>
        public IDCard UsedCard { get; set; }
        public MicroreaderCommunication.Action UsedAction { get; set; }
        public MicroreaderCommunication.CommandType UsedCommand { get; set; }

        public void Open(string address, int port, int cardLength)
        {
            ServerAddress = address;
            ServerPort = port;
            CardLength = (byte)cardLength;
            Enabled = true;
            Open();
        }

        public void Open(string address, int port, MicroreaderCardType cardType)
        {
            CardType = cardType;
            Open(address, port, 64);
        }

        /// <summary>
        /// Connects to ServerAddress:ServerPort; a failure to connect throws.
        /// </summary>
        public void Open()
        {
            if (!Enabled || ServerConnected)
            {
                return;
            }
            TcpClient client = new TcpClient();
            client.Connect(ServerAddress, ServerPort);
            _client = client;
            _receiveThread = new Thread(new ParameterizedThreadStart(Receive));
            _receiveThread.IsBackground = true;
            _receiveThread.Name = "MicroreaderClient";
            _receiveThread.Start(client);
            if (Connected != null) Connected(this, EventArgs.Empty);
        }

        /// <summary>
        /// Drops the connection; Disconnected is raised if it was open.
        /// </summary>
        public void Close()
        {
            TcpClient client = _client;
            _client = null;
            if (client != null)
            {
                client.Close();
                if (Disconnected != null) Disconnected(this, EventArgs.Empty);
            }
        }

        public void RequestMifareStatus()
        {
            Send(MicroreaderCommunication.CommandToSend(MicroreaderCommunication.CommandType.Status, null, null));
        }

        public void RequestWriteAPSKeyData(byte[] uid, byte[] data)
        {
            Send(MicroreaderCommunication.CommandToSend(MicroreaderCommunication.CommandType.WriteAPSKey, uid, Fit(data, _keyDataLength)));
        }

        public void RequestVerifyAPSKeyData(byte[] uid, byte[] data)
        {
            Send(MicroreaderCommunication.CommandToSend(MicroreaderCommunication.CommandType.CheckAPSKey, uid, Fit(data, _keyDataLength)));
        }

        public void RequestReleaseAPSKey(byte[] uid)
        {
            Send(MicroreaderCommunication.CommandToSend(MicroreaderCommunication.CommandType.ReleaseAPSKey, uid, new byte[_releaseDataLength]));
        }

        /// <summary>
        /// The data zero-padded (or cut) to the length the frame carries.
        /// </summary>
        private static byte[] Fit(byte[] data, int length)
        {
            byte[] result = new byte[length];
            Array.Copy(data, result, Math.Min(data.Length, length));
            return result;
        }

        private void Send(byte[] frame)
        {
            TcpClient client = _client;
            if (client == null)
            {
                return;
            }
            lock (_sendLock)
            {
                client.GetStream().Write(frame, 0, frame.Length);
            }
        }

        private void Receive(object state)
        {
            TcpClient client = (TcpClient)state;
            List<byte> buffer = new List<byte>();
            byte[] chunk = new byte[1024];
            try
            {
                NetworkStream stream = client.GetStream();
                int read;
                while ((read = stream.Read(chunk, 0, chunk.Length)) > 0)
                {
                    for (int i = 0; i < read; i++)
                    {
                        buffer.Add(chunk[i]);
                    }
                    int end;
                    while ((end = buffer.IndexOf(MicroreaderCommunication.EOT)) >= 0)
                    {
                        byte[] frame = buffer.GetRange(0, end).ToArray();
                        buffer.RemoveRange(0, end + 1);
                        HandleFrame(frame);
                    }
                }
            }
            catch (Exception)
            {
            }
            // Only a connection lost here (not one closed by Close) is reported.
            if (_client == client)
            {
                _client = null;
                client.Close();
                if (Disconnected != null) Disconnected(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles one frame without its EOT; bytes before STX and malformed frames are ignored.
        /// </summary>
        private void HandleFrame(byte[] frame)
        {
            int stx = Array.IndexOf(frame, MicroreaderCommunication.STX);
            int etx = Array.IndexOf(frame, MicroreaderCommunication.ETX, Math.Max(stx, 0));
            if (stx < 0 || etx < 0 || frame.Length < etx + 3)
            {
                return;
            }
            byte[] uid = new byte[etx - stx - 1];
            Array.Copy(frame, stx + 1, uid, 0, uid.Length);
            byte[] type = new byte[] { frame[etx + 1], frame[etx + 2] };
            byte[] data = new byte[frame.Length - etx - 3];
            Array.Copy(frame, etx + 3, data, 0, data.Length);

            MicroreaderCommunication.CommandType commandType = MicroreaderCommunication.GetCommandTypeFromRaw(type);
            switch (commandType)
            {
                case MicroreaderCommunication.CommandType.None:
                    if (uid.Length > 0)
                    {
                        if (OnCard != null) OnCard(this, CardCode(uid));
                    }
                    else
                    {
                        RALLARIO.PersonalDocuments.PersonalDocument document;
                        if (RALLARIO.PersonalDocuments.PersonalDocument.TryParse(MicroreaderCommunication.GetOCRFromRaw(data), out document) && OnPersonalDocument != null)
                        {
                            OnPersonalDocument(this, document);
                        }
                    }
                    break;
                case MicroreaderCommunication.CommandType.Status:
                    byte[] flags = MicroreaderCommunication.GetDataFromRaw(data);
                    if (flags.Length >= 3 && OnMifareStatus != null)
                    {
                        OnMifareStatus(this, flags[0] != 0, flags[1] != 0, flags[2] != 0, CardCode(uid));
                    }
                    break;
                default:
                    byte[] result = MicroreaderCommunication.GetDataFromRaw(data);
                    if (result.Length >= 1 && OnMifareResult != null)
                    {
                        OnMifareResult(this, commandType, result[0], CardCode(uid), UsedCard, UsedAction, UsedCommand);
                    }
                    break;
            }
        }

        /// <summary>
        /// The UID as sent (hex, lowest byte first), cut to CardLength bits.
        /// </summary>
        private IDCardCode CardCode(byte[] uidHex)
        {
            IDCardCode code = new IDCardCode(MicroreaderCommunication.GetDataFromRaw(uidHex));
            if (CardLength >= 64)
            {
                return code;
            }
            return new IDCardCode(code.Uid & ((1UL << CardLength) - 1));
        }
    }
}
