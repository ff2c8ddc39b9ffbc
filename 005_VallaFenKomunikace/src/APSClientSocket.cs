/*
 * Connects asynchronously over TCP/IPv4 to one server endpoint, collects incoming bytes as text
 * and raises DataReceived once for each CRLF-terminated line. Start creates a non-blocking socket
 * and begins the connect. On success, ConnectCallBack posts a receive and starts a thread running
 * ReceivedDataLoop. ReadCallBack appends each chunk to receiveBuffer and posts the next receive,
 * while the loop cuts complete lines off the front of that buffer under the same lock. Stop sets
 * _close, closes the socket, waits up to five seconds for the loop to set _closed, then aborts the
 * thread and raises ServerDisconnected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using VallaFen.Utils.KomText;

namespace VallaFen.Komunikace
{
    public class APSClientSocket
    {
        /// <summary>
        /// Stays null until Start runs and is set back to null by Stop, which SocketConnected and
        /// sendData rely on.
        /// </summary>
        private Socket clientSocket = null;
        private Thread receiveThread;
        /// <summary>
        /// Holds received text not yet delivered, including a partial line that waits for its CRLF
        /// across several reads.
        /// </summary>
        private StringBuilder receiveBuffer;
        private IPEndPoint _ep;
        /// <summary>
        /// Stop sets _close to ask the loop to end, and the loop sets _closed when it has ended.
        /// </summary>
        private bool _close;
        private bool _closed;

        //CONSTRUCTOR & SET====
        public bool SocketConnected
        {
            get { return (clientSocket != null) && clientSocket.Connected; }
            set 
            {
                // Setting true starts only when not already connected, and setting false stops
                // only when connected, so repeated sets do nothing.
                if (value)
                    {if(!SocketConnected) this.Start(); }
                else
                    {if(SocketConnected)this.Stop();}
            }
        }
        public string ServerIPAddress
        {
            get { return _ep.Address.ToString() ; }
            // An unparsable string leaves the current address unchanged.
            set { IPAddress a = IPAddress.Loopback; if (IPAddress.TryParse(value, out a)) _ep.Address = a; }
        }
        public int ServerIPPort
        {
            get { return _ep.Port; }
            set { _ep.Port = value; }
        }

        public delegate void DataReceivedHandler(object sender, string data);
        public event DataReceivedHandler DataReceived;

        public delegate void MsgHandler(object sender, string message);
        public event MsgHandler ConnectionError;
        
        public event MsgHandler ServerConnected;
        public event MsgHandler ServerDisconnected;

        /// <summary>
        /// One buffer shared by all receives; only one receive is pending at a time, because the
        /// next is posted after the current data is copied out.
        /// </summary>
        byte[] buf = new byte[8192];

        public APSClientSocket()
        {
            _ep = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 10700);
            receiveBuffer = new StringBuilder(8192);
        }
        public APSClientSocket(string serverIPAddress, int serverIPPort)
        {
            // IPAddress.Parse throws on a bad address here, unlike the ServerIPAddress setter.
            _ep = new IPEndPoint(IPAddress.Parse(serverIPAddress), serverIPPort); 
            receiveBuffer = new StringBuilder(8192);
        }
        //========

        //RECEIVE COMPLETE PACKET
        private void ReceivedDataLoop()
        {
            // Raised on the new receive thread, not on the thread that called Start.
            if (ServerConnected != null) ServerConnected(this, string.Format( Manager.psConnect, _ep.Address.ToString(), _ep.Port.ToString()));
            //Connection Successful
            while (receiveThread.IsAlive)
            {           
                lock (receiveBuffer)
                {
                    string dat = receiveBuffer.ToString();
                    // A line at position 0 (an empty line) is removed and delivered as an empty
                    // string.
                    int pos = dat.IndexOf("\r\n");
                    // One line per pass: for a buffer "A\r\nB\r\nC", "A" is delivered now, "B" on
                    // the next pass 2 ms later, and "C" stays until its CRLF arrives.
                    if (pos >= 0)
                    {
                        string s = dat.Substring(0, pos);
                        receiveBuffer.Remove(0, pos + 2);
                        if ( DataReceived != null) DataReceived(this,s);
                    }
                }
                if (_close) break;
                Thread.Sleep(2);
                // Stop sets receiveThread to null, which also ends the loop.
                if (receiveThread == null) break;
            }
            _closed = true;
        }
        //RECEIVE ONE "DATA"
        private void ReadCallBack(IAsyncResult asyncResult)
        {
            Socket socket = (Socket)asyncResult.AsyncState;
            try
            {
                if (socket.Connected)
                {
                    // A count of zero means the server closed the connection.
                    int recv = socket.EndReceive(asyncResult);
                    if (recv > 0)
                    {
                        string s = "";
                        for (int i = 0; i < recv; i++)
                        {
                            // Each byte becomes the char with the same code (0–255) without any
                            // text decoding, so 0x41 becomes 'A'.
                            s += ((char)buf[i]).ToString();
                        }
                        lock (receiveBuffer)
                        {
                            receiveBuffer.Append( s );
                        }
                        // The next receive is posted only after buf has been copied, so the data
                        // cannot be overwritten before it is read.
                        socket.BeginReceive(this.buf, 0, this.buf.Length, SocketFlags.None, new AsyncCallback(this.ReadCallBack), (Object)socket);
                    }
                    else
                    {
                        if(ConnectionError != null) ConnectionError( this, string.Format( Manager.psErrorLost, _ep.Address.ToString(), _ep.Port.ToString()));
                        Stop();
                    }
                }
                else
                {
                    Stop();
                }

            }
            catch (Exception exc)
            {
                // Errors that arrive after Stop has set _close, such as from the socket being
                // closed, are ignored so a shutdown is not reported as a failure.
                if (!_close)
                {
                    if (ConnectionError != null) ConnectionError(this, string.Format(Manager.psErrorConnectServer, _ep.Address.ToString(), _ep.Port.ToString(), exc.Message));
                    Stop();
                }
            }

        }
        private void ConnectCallBack(IAsyncResult asyncResult)
        {
            Socket socket = (Socket)asyncResult.AsyncState;
            if (socket.Connected)
            {
                try
                {
                    clientSocket = socket;
                    socket.BeginReceive(this.buf, 0, this.buf.Length, SocketFlags.None, new AsyncCallback(this.ReadCallBack), (Object)socket);
                    // The line thread starts after the first receive has been posted.
                    receiveThread = new Thread(new ThreadStart(ReceivedDataLoop));
                    receiveThread.Name = "APS 400 Socket client thread";
                    receiveThread.Start();
                }
                catch
                {
                    if (ConnectionError != null) ConnectionError(this, string.Format(Manager.psErrorConnect, _ep.Address.ToString(), _ep.Port.ToString()));
                    this.Stop();
                }
            }
            else
            {
                if (ConnectionError != null) ConnectionError(this, string.Format(Manager.psErrorConnect, _ep.Address.ToString(), _ep.Port.ToString()));
                this.Stop();
            }
        }
        //COMMUNICATION START/STOP
        public void Start()
        {
            try
            {
                _close = false;
                _closed = false;
                clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                clientSocket.Blocking = false;
                clientSocket.BeginConnect( _ep, new AsyncCallback(this.ConnectCallBack), clientSocket);
                }
            catch
            {
                throw;
            }
        }

        public void Stop()
        {
            // A second Stop, for example from a callback after the user stopped, skips the close
            // but still waits, aborts and raises ServerDisconnected.
            if (!_close)
            {
                _close = true;
                if (clientSocket != null)
                {
                    lock (clientSocket)
                    {
                        if (clientSocket.Connected) clientSocket.Shutdown(SocketShutdown.Both);
                        clientSocket.Close();
                        clientSocket = null;
                    }
                }             
            } 
            // Polls every 10 ms for up to five seconds for the loop to report that it has ended.
            DateTime sec5 = System.DateTime.Now.AddSeconds(5);
            while (!_closed && (System.DateTime.Now < sec5))
            {
                System.Threading.Thread.Sleep(10);
            }           
            try
            {
                // When Stop runs on the receive thread itself, for example from a DataReceived
                // handler that calls sendData, the abort targets the current thread; ResetAbort
                // below cancels it so Stop can finish.
                if (receiveThread != null) 
                    receiveThread.Abort();
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
            catch
            {
            }
            finally
            {
                receiveThread = null;
            }
            // Reset so a later Stop performs the close again.
            _close = false;
            _closed = false;
            if (ServerDisconnected != null) ServerDisconnected(this, string.Format(VallaFen.Utils.KomText.Manager.psDisconnect, _ep.Address.ToString(), _ep.Port.ToString()));
        }

        public void sendData(string Data)
        {
            try
            {
                // With no socket, the data is dropped silently, with no event.
                if (clientSocket != null)
                {
                    if (clientSocket.Connected)
                    {
                        // Each char keeps only its low 8 bits: 'A' is sent as 0x41, and a char
                        // above 255 loses its high byte.
                        byte[] tx = new byte[Data.Length];
                        for (int i = 0; i < Data.Length; i++)
                        {
                            tx[i] = (byte)Data[i];
                        }
                        clientSocket.Send(tx, 0, Data.Length, SocketFlags.None);
                    }
                    else
                    {
                        if (ConnectionError != null) ConnectionError(this, string.Format(Manager.psErrorConnectServer, _ep.Address.ToString(), _ep.Port.ToString(), "Socket is closed."));
                        this.Stop();
                    }
                }
            }
            catch (Exception e)
            {
                if (ConnectionError != null) ConnectionError(this, string.Format(Manager.psErrorConnectServer, _ep.Address.ToString(), _ep.Port.ToString(), e.Message));
                this.Stop();
            }
        }

        public void Restart()
        {

            ThreadStart Start = RestartThrLoop;
            Thread tr = new Thread(Start);
        }

        public void RestartThrLoop()
        {
        }
    }
}
