/*
 * Implements a telnet-style character terminal over either a TCP socket or a serial port; each
 * Open first calls Close, so only one transport is open at a time. Bytes from the socket's receive
 * callback or the serial DataReceived event are appended to _buffer. ProcessData then walks
 * _buffer, raises CharReceived for data bytes, answers IAC negotiation sequences on the open
 * transport, and keeps any incomplete trailing sequence for the next read. For TCP, Open only
 * starts the connection; ConnectCallBack arms receiving, starts a polling thread and raises
 * Connected. Events fire on socket, serial-port or polling threads.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.IO.Ports;

namespace RALLARIO.Net
{
    /// <summary>
    /// TelnetSharp client class.
    /// </summary>
    public class TelnetClient
    {
        /// <summary>
        /// Telnet command prefix, 255. The same value doubled (255 255) in the stream stands for a
        /// single data byte 255.
        /// </summary>
        public static Byte IAC = Byte.Parse("255");

        /// <summary>
        /// Verbs that follow IAC in a three-byte negotiation: WILL=251, WONT=252, DO=253, DONT=254.
        /// Unknown=255 is only the initial value in ProcessData.
        /// </summary>
        public enum NegotiateOptions
        {
            WILL = 251,
            WONT,
            DO,
            DONT,
            Unknown
        }

        /// <summary>
        /// Option codes and two-byte command codes share this enum. Unlisted members take the
        /// previous value plus one, e.g. TIMING_MARK=6, NAOHTS=11 through NAOLFD=16,
        /// EXTEND_ASCII=17, and NOP=241 through SB=250. ProcessData casts a received byte here only
        /// if Enum.IsDefined accepts it, otherwise it uses Unknown (255).
        /// </summary>
        public enum NegotiateCommands
        {
            TRANSMIT_BINARY,
            ECHO,
            SUPPRESS_GO_AHEAD = 3,
            STATUS = 5,
            TIMING_MARK,
            NAOCRD = 10,
            NAOHTS,
            NAOHTD,
            NAOFFD,
            NAOVTS,
            NAOVTD,
            NAOLFD,
            EXTEND_ASCII,
            TERMINAL_TYPE = 24,
            NAWS = 31,
            TERMINAL_SPEED,
            TOGGLE_FLOW_CONTROL,
            LINEMODE,
            AUTHENTICATION = 37,
            SE = 240,
            NOP,
            DM,
            BRK,
            IP,
            AO,
            AYT,
            EC,
            EL,
            GA,
            SB,
            Unknown = 255
        }

        /// <summary>
        /// Each data byte arrives as a char widened one-to-one from 0–255; it is not decoded with
        /// any text encoding.
        /// </summary>
        public delegate void CharEventHandler(TelnetClient sender, char chr);

        /// <summary>
        /// Event fired when a new char has been read.
        /// </summary>
        public event CharEventHandler CharReceived;
        /// <summary>
        /// Event fired when the connection is established.
        /// </summary>
        public event EventHandler Connected;
        /// <summary>
        /// Event fired when the connection is closed.
        /// </summary>
        public event EventHandler Disconnected;

        private Socket _clientSocket = null;
        private SerialPort _serialPort = null;
        /// <summary>
        /// Socket receive target of 8192 bytes; the serial handler replaces it with an array sized
        /// to the bytes waiting on each event.
        /// </summary>
        private byte[] _buf = new byte[8192];
        /// <summary>
        /// Bytes received but not yet consumed by ProcessData, such as an IAC sequence split across
        /// two reads; starts empty.
        /// </summary>
        private byte[] _buffer = new byte[0];
        /// <summary>
        /// Polling thread running Loop; it is only stored, and nothing joins it.
        /// </summary>
        private Thread _thread = null;

        /// <summary>
        /// Starts an asynchronous IPv4 connect and returns at once; success or failure is reported
        /// later through Connected or Disconnected from ConnectCallBack.
        /// </summary>
        public void Open(string address, int port)
        {
            if (_clientSocket != null || _serialPort != null) Close();
            _clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            _clientSocket.Blocking = false;
            _clientSocket.BeginConnect(address, port, new AsyncCallback(ConnectCallBack), _clientSocket);
        }

        /// <summary>
        /// Opens a serial port synchronously; any exception from the settings or from Open
        /// propagates to the caller with _serialPort already assigned.
        /// </summary>
        public void Open(string portName, int baudRate, int dataBits, StopBits stopBits, Parity parity)
        {
            if (_clientSocket != null || _serialPort != null) Close();

            try
            {
                // Create a new SerialPort object with default settings.
                _serialPort = new SerialPort();

                _serialPort.PortName = portName;
                _serialPort.BaudRate = baudRate;
                // RTS stays low and no hardware or software handshake is used.
                _serialPort.RtsEnable = false;
                _serialPort.DataBits = dataBits;
                _serialPort.StopBits = stopBits;
                _serialPort.Handshake = Handshake.None;

                // DataReceived is raised as soon as a single byte is waiting, so characters reach
                // CharReceived without batching.
                _serialPort.ReceivedBytesThreshold = 1;

                // Null bytes are kept and parity-error bytes are not replaced (a ParityReplace of
                // 0 disables replacement), so ProcessData sees the stream as received.
                _serialPort.DiscardNull = false;
                _serialPort.ParityReplace = Byte.Parse("0");

                _serialPort.Parity = parity;

                _serialPort.DataReceived += new SerialDataReceivedEventHandler(_serialPort_DataReceived);
                _serialPort.ErrorReceived += new SerialErrorReceivedEventHandler(_serialPort_ErrorReceived);

                // The Disposed handler is where serial Disconnected is raised and _serialPort
                // cleared, whichever code disposes the port.
                _serialPort.Disposed += new EventHandler(_serialPort_Disposed);

                _serialPort.Open();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs whenever the port is disposed, including from SerialPort.Close, which disposes it.
        /// Clearing _serialPort here makes the send methods and ProcessData stop writing to the
        /// port.
        /// </summary>
        void _serialPort_Disposed(object sender, EventArgs e)
        {
            if (Disconnected != null) Disconnected(this, EventArgs.Empty);
            _serialPort.Disposed -= new EventHandler(_serialPort_Disposed);
            _serialPort = null;
        }

        /// <summary>
        /// Any serial error closes the port, which leads to Disconnected through the Disposed
        /// handler.
        /// </summary>
        void _serialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reads every byte currently waiting, appends it after the unconsumed bytes in _buffer and
        /// parses the combined array. For example, _buffer [255, 253] plus a read of [24] gives
        /// [255, 253, 24], a complete sequence.
        /// </summary>
        void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            _buf = new byte[_serialPort.BytesToRead];
            int cc = _serialPort.Read(_buf, 0, _buf.Length);

            byte[] b = new byte[_buffer.Length + _buf.Length];
            for (int i = 0; i < _buffer.Length; i++)
                b[i] = _buffer[i];
            for (int i = 0; i < _buf.Length; i++)
                b[i + _buffer.Length] = _buf[i];
            _buffer = b;

            ProcessData();
        }

        /// <summary>
        /// Socket disconnect is asynchronous, so Disconnected fires later from DisconnectCallBack;
        /// a socket that is not connected is left as it is. The serial close is synchronous.
        /// </summary>
        public void Close()
        {
            if (_clientSocket != null)
                if (_clientSocket.Connected)
                    _clientSocket.BeginDisconnect(false, new AsyncCallback(DisconnectCallBack), _clientSocket);
            if (_serialPort != null)
            {
                // Handlers are removed first so no read or error callback runs against a port that
                // is being closed.
                _serialPort.DataReceived -= new SerialDataReceivedEventHandler(_serialPort_DataReceived);
                _serialPort.ErrorReceived -= new SerialErrorReceivedEventHandler(_serialPort_ErrorReceived);

                _serialPort.Close();
                // SerialPort.Close disposes the port, which runs _serialPort_Disposed and sets
                // _serialPort to null, so this check normally skips the second Dispose.
                if (_serialPort != null) _serialPort.Dispose();
            }
        }

        /// <summary>
        /// Checks Connected on the state socket. On success it arms the first receive into _buf
        /// before raising Connected; on any failure it clears _clientSocket and raises Disconnected
        /// instead.
        /// </summary>
        private void ConnectCallBack(IAsyncResult asyncResult)
        {
            Socket s = (Socket)asyncResult.AsyncState;
            if (s.Connected)
            {
                try
                {
                    s.BeginReceive(_buf, 0, _buf.Length, SocketFlags.None, new AsyncCallback(ReadCallBack), s);

                    // Loop captures _clientSocket when it starts and keeps running only while that
                    // field still refers to the same socket.
                    _thread = new Thread(Loop);
                    _thread.IsBackground = true;
                    _thread.Start();
                    if (Connected != null) Connected(this, EventArgs.Empty);
                }
                catch
                {
                    _clientSocket = null;
                    if (Disconnected != null) Disconnected(this, EventArgs.Empty);
                }
            }
            else
            {
                _clientSocket = null;
                if (Disconnected != null) Disconnected(this, EventArgs.Empty);
            }
        }

        private void Loop()
        {
            //done in polling to be sure the connection was not lost.
            //In this case we are disconnected but we havn't receive the DisconnectCallBack.
            Socket s = _clientSocket;
            // Exits once _clientSocket is null or has been replaced by a later Open, so each
            // connection's poller ends on its own.
            while (s != null && ReferenceEquals(_clientSocket, s))
            {
                try
                {
                    // A dropped socket is detected here within about 50 ms and torn down through
                    // DisconnectCallBack, which raises Disconnected and clears the field that ends
                    // this loop.
                    if (!s.Connected)
                        s.BeginDisconnect(false, new AsyncCallback(DisconnectCallBack), s);
                    Thread.Sleep(50);
                }
                catch
                {
                    if (Disconnected != null) Disconnected(this, EventArgs.Empty);
                    if (ReferenceEquals(_clientSocket, s)) _clientSocket = null;
                }
            }
        }

        /// <summary>
        /// Handles completion of every BeginDisconnect. Errors from EndDisconnect are ignored and
        /// Disconnected is raised regardless; _clientSocket is cleared only if it still refers to
        /// this socket, so a newer connection from a later Open is left alone.
        /// </summary>
        private void DisconnectCallBack(IAsyncResult asyncResult)
        {
            try
            {
                Socket s = (Socket)asyncResult.AsyncState;
                s.EndDisconnect(asyncResult);
            }
            catch
            { }
            finally
            {
                if (Disconnected != null) Disconnected(this, EventArgs.Empty);
                if (ReferenceEquals(_clientSocket, asyncResult.AsyncState)) _clientSocket = null;
            }
        }

        /// <summary>
        /// Each completion copies RecCount bytes from _buf onto the end of _buffer and parses them.
        /// Only then does it arm the next receive into the same _buf, so the copied bytes cannot be
        /// overwritten first. A count of 0 means the peer closed, and the socket is disconnected
        /// synchronously. Any exception silently ends the receive chain.
        /// </summary>
        private void ReadCallBack(IAsyncResult asyncResult)
        {
            Socket s = null;
            try
            {
                s = (Socket)asyncResult.AsyncState;
                if (s.Connected)
                {
                    int RecCount = s.EndReceive(asyncResult);
                    if (RecCount > 0)
                    {
                        byte[] b = new byte[_buffer.Length + RecCount];
                        for (int i = 0; i < _buffer.Length; i++)
                            b[i] = _buffer[i];
                        for (int i = 0; i < RecCount; i++)
                            b[i + _buffer.Length] = _buf[i];
                        _buffer = b;

                        ProcessData();

                        s.BeginReceive(_buf, 0, _buf.Length, SocketFlags.None, new AsyncCallback(ReadCallBack), s);
                    }
                    else
                    {
                        s.Disconnect(false);
                    }
                }
                else
                {
                    s.Disconnect(false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each send method writes to whichever transport is open; with neither open it does
        /// nothing.
        /// </summary>
        public void SendCRLF()
        {
            if (_clientSocket != null) _clientSocket.Send(System.Text.Encoding.ASCII.GetBytes("\r\n".ToCharArray()));
            if (_serialPort != null)
            {
                byte[] b = System.Text.Encoding.ASCII.GetBytes("\r\n".ToCharArray());
                _serialPort.Write(b, 0, b.Length);
            }
        }

        public void SendBS()
        {
            // Byte 8 is the ASCII backspace control code.
            if (_clientSocket != null) _clientSocket.Send(new byte[] { Byte.Parse("8") });
            if (_serialPort != null) _serialPort.Write(new byte[] { Byte.Parse("8") }, 0,1);
        }

        /// <summary>
        /// ASCII encoding turns any char above 127 into '?', so only 7-bit characters are sent
        /// unchanged.
        /// </summary>
        public void SendChar(char chr)
        {
            if (_clientSocket != null) _clientSocket.Send(System.Text.Encoding.ASCII.GetBytes(new char[] { chr }));
            if (_serialPort != null)
            {
                byte[] b = System.Text.Encoding.ASCII.GetBytes(new char[] { chr });
                _serialPort.Write(b, 0, b.Length);
            }
        }

        /// <summary>
        /// Makes a single pass over _buffer with a small state machine. iac counts bytes into the
        /// current IAC sequence (1 after IAC, 2 after the verb, 3 after the option), and pos marks
        /// the index of the last fully consumed byte. After the loop everything up to pos is
        /// dropped, so a sequence cut off at the end of the buffer stays for the next read.
        /// </summary>
        private void ProcessData()
        {
            string s = string.Empty;

            int pos = -1;
            int iac = 0;
            NegotiateOptions option = NegotiateOptions.Unknown;
            NegotiateCommands cmd = NegotiateCommands.Unknown;

            for (int i = 0, j = _buffer.Length; i < j; i++)
            {
                // A byte of 255 restarts a sequence, except directly after IAC where it is an
                // escaped data byte.
                if (_buffer[i] == IAC && iac != 1)
                {
                    iac = 1;
                }
                else
                {
                    //if receive 0xFF, then, next byte is always the negotiation command option
                    if (iac > 0)
                    {
                        iac++;
                        // On the second byte, a verb from WILL to DONT waits for an option byte;
                        // any other byte ends a two-byte sequence here.
                        if (iac == 2)
                        {
                            int o = _buffer[i];
                            if (o >= (int)NegotiateOptions.WILL && o <= (int)NegotiateOptions.DONT)
                                option = (NegotiateOptions)o;
                            else
                            {
                                // Two-byte command: no option byte follows; IAC IAC is data 255.
                                pos = i;
                                iac = 0;
                                // Only the escaped 255 reaches CharReceived; other two-byte
                                // commands such as NOP or GA are consumed silently.
                                if (o == IAC && CharReceived != null) CharReceived(this, (char)o);
                            }
                        }
                        else if (iac == 3)
                        {
                            // The option byte completes a three-byte sequence, and the reply is
                            // sent immediately.
                            pos = i;
                            int o = _buffer[i];
                            if (Enum.IsDefined(typeof(NegotiateCommands), o))
                                cmd = (NegotiateCommands)o;
                            else
                                cmd = NegotiateCommands.Unknown;
                            iac = 0;
                            byte[] b = null;
                            // Only ECHO and SUPPRESS_GO_AHEAD are accepted: WILL of those gets DO
                            // (253) and DO of those gets WILL (251). Any other WILL gets DONT
                            // (254), any other DO gets WONT (252), WONT gets DONT, and DONT gets
                            // WONT. For example, 255 253 24 (DO TERMINAL_TYPE) is answered with
                            // 255 252 24.
                            switch (option)
                            {
                                case NegotiateOptions.WILL:
                                    switch (cmd)
                                    {
                                        case NegotiateCommands.ECHO:
                                            b = new byte[] { IAC, Byte.Parse("253"), (Byte)cmd };
                                            break;
                                        case NegotiateCommands.SUPPRESS_GO_AHEAD:
                                            b = new byte[] { IAC, Byte.Parse("253"), (Byte)cmd };
                                            break;
                                        default:
                                            b = new byte[] { IAC, Byte.Parse("254"), (Byte)cmd };
                                            break;
                                    }
                                    break;
                                case NegotiateOptions.DO:
                                    switch (cmd)
                                    {
                                        case NegotiateCommands.ECHO:
                                            b = new byte[] { IAC, Byte.Parse("251"), (Byte)cmd };
                                            break;
                                        case NegotiateCommands.SUPPRESS_GO_AHEAD:
                                            b = new byte[] { IAC, Byte.Parse("251"), (Byte)cmd };
                                            break;
                                        default:
                                            b = new byte[] { IAC, Byte.Parse("252"), (Byte)cmd };
                                            break;
                                    }
                                    break;
                                case NegotiateOptions.WONT:
                                    b = new byte[] { IAC, Byte.Parse("254"), (Byte)cmd };
                                    break;
                                default:
                                    b = new byte[] { IAC, Byte.Parse("252"), (Byte)cmd };
                                    break;
                            }

                            if (b != null)
                            {
                                // The reply goes back over the transport that delivered the
                                // request, since only one is open.
                                if (_clientSocket != null) _clientSocket.Send(b);
                                if (_serialPort != null) _serialPort.Write(b, 0, b.Length);
                            }
                        }
                        else
                        {
                            iac = 0;
                            if (i > 0)
                                i--;
                        }
                    }
                    else
                    {
                        // For a plain data byte, pos moves in step with i because every earlier
                        // byte is already consumed; the byte is then delivered as a char.
                        pos++;
                        if (CharReceived != null) CharReceived(this, (char)_buffer[i]);
                    }
                }
            }

            // Keeps the bytes after pos. For example, buffer [65, 255, 251] delivers 'A' with pos
            // 0 and keeps [255, 251], length 3 - 0 - 1 = 2. When every byte was consumed, pos is
            // the last index and the kept array is empty.
            byte[] bb = new byte[_buffer.Length - pos - 1];
            for (int i = 0, j = bb.Length; i < j; i++)
                bb[i] = _buffer[pos + i + 1];
            _buffer = bb;
        }
    }
}
