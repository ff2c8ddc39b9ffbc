/*
 * Drives a TCP connection to one remote endpoint for the master/slave packet exchange of the
 * CommunicationLine base. OnWork is a state machine: it opens a socket when there is none, tears
 * it down when Reconnect is set, checks the current packet for a timeout while connected, and
 * forces a reconnect after 60 s without a connection. Connecting, receiving and sending run
 * through SocketAsyncEventArgs callbacks, which can run on other threads, and they talk to OnWork
 * only through the shared flags Reconnect, _canSend and _receiveCompletedSynchronously. Send puts
 * one packet in flight at a time, and received bytes reach the base's Received only while a packet
 * is current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace RALLARIO.SDK
{
    public class CommunicationLineNetwork : CommunicationLine, ICloneable
    {
        #region Properties ------------------------------------------------------

        /// <summary>
        /// Null means no socket exists. OnWork creates one when it finds null, and DisconnectSocket
        /// sets it back to null even when closing throws.
        /// </summary>
        private Socket _socket = null;
        /// <summary>
        /// Set when a receive finishes synchronously with data. OnWork then clears it and posts the
        /// next receive, so that receive starts from a work pass instead of nesting inside
        /// BeginReceive.
        /// </summary>
        private bool _receiveCompletedSynchronously = false;
        /// <summary>
        /// False from the moment Send hands bytes to the socket until SendPacket_Completed
        /// succeeds. It is also set back to true on connect and when OnWork reports a timeout. Send
        /// waits on it, so only one packet is in flight at a time.
        /// </summary>
        private bool _canSend = true;
        /// <summary>
        /// Reused for every receive. Its 512-byte buffer caps one read, so a longer reply reaches
        /// Received in several chunks.
        /// </summary>
        private SocketAsyncEventArgs _receiveAsyncEventArgs = new SocketAsyncEventArgs();
        /// <summary>
        /// Reused for every send. Send copies TxBytes into its fixed 512-byte buffer, so a packet
        /// longer than 512 bytes throws in CopyTo and takes the send error path (Reconnect plus
        /// OnPacketError).
        /// </summary>
        private SocketAsyncEventArgs _sendAsyncEventArgs = new SocketAsyncEventArgs();
        /// <summary>
        /// Time the socket was first seen existing but not connected. OnWork forces a reconnect
        /// once this lasts over 60 s and clears it again when the socket is connected.
        /// </summary>
        private DateTime? DisconnectedDateTime = null;

        private IPEndPoint _remoteEndPoint = null;
        public IPEndPoint RemoteEndPoint
        {
            get
            {
                return _remoteEndPoint;
            }
        }

        #endregion

        #region Constructor ------------------------------------------------------

        public CommunicationLineNetwork(LogFile logfile, IPEndPoint remoteEndPoint)
            : base(logfile)
        {
            _remoteEndPoint = remoteEndPoint;

            _receiveAsyncEventArgs.SetBuffer(new Byte[512], 0, 512);
            // Completed is raised only when an async call returns true, so every caller handles a
            // synchronous finish itself.
            _receiveAsyncEventArgs.Completed += Receive_Completed;

            _sendAsyncEventArgs.SetBuffer(new Byte[512], 0, 512);
            _sendAsyncEventArgs.Completed += SendPacket_Completed;

            // Sets the base's reconnect delay to 30000 ms (30 s) for this line.
            ReconnectDelayMillies = 30000;
        }

        #endregion

        #region start(), stop() ------------------------------------------------------

        /// <summary>
        /// Start, Stop, Dispose and OnInit all wrap the base call the same way: an exception is
        /// logged and not passed to the caller.
        /// </summary>
        public override void Start()
        {
            try
            {
                base.Start();
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        public override void Stop()
        {
            try
            {
                base.Stop();
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        #endregion

        #region Dispose() ------------------------------------------------------

        protected override void Dispose(Boolean disposing)
        {
            try
            {
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        #endregion

        #region OnInit(), OnWork(), OnFinish() ------------------------------------------------------

        protected override void OnInit()
        {
            try
            {
                base.OnInit();
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// The branches are tested in this order: no socket, reconnect requested, connected, and
        /// last a socket that exists but is not connected, which also covers a connect still in
        /// progress. The method returns false only right after a timeout has been raised, and true
        /// otherwise; an exception sets Status to Error and returns true.
        /// </summary>
        protected override bool OnWork()
        {
            try
            {
                bool doSleep = base.OnWork();

                if (_socket == null)
                {
                    // A new socket is created only once ReconnectDateTime, kept by the base, lies
                    // in the past.
                    if (ReconnectDateTime < DateTime.UtcNow)
                    {
                        Status = CommunicationLineStatus.Connecting;

                        ConnectSocket();
                    }
                    else
                    {
                    }

                    // Both waiting for ReconnectDateTime and starting a connect return true.
                    doSleep = true;
                }
                else if (Reconnect)
                {
                    // Reconnect is acted on here only while a socket exists. Closing and nulling
                    // the socket sends the next pass into the first branch. Dropping CurrentPacket
                    // keeps a stale reply from being matched to it.
                    DisconnectSocket();

                    Status = CommunicationLineStatus.WaitingForRestart;

                    doSleep = true;
                    Reconnect = false;
                    CurrentPacket = null;
                }
                else if (_socket.Connected)
                {
                    Status = CommunicationLineStatus.Connected;

                    DisconnectedDateTime = null;

                    if (_receiveCompletedSynchronously)
                    {
                        _receiveCompletedSynchronously = false;
                        // Resumes the receive loop that a synchronous completion in BeginReceive
                        // left waiting.
                        BeginReceive();
                    }
                    else
                    {
                    }

                    // With no packet outstanding, the base is asked for the next request.
                    if (CurrentPacket == null)
                    {
                        OnNextRequest();
                    }
                    else
                    {
                        // Every status except ReceivedPartialy_WaitingForData enters this branch.
                        // The timeout is reported only when TimedOut is set and TimeoutSent is
                        // not.
                        if (CurrentPacket.Status == MasterSlaveStatus.Sent ||
                            CurrentPacket.Status != MasterSlaveStatus.ReceivedPartialy_WaitingForData)
                        {
                            if (CurrentPacket.TimedOut && !CurrentPacket.TimeoutSent)
                            {
                                // _canSend is released so that a following Send does not wait for
                                // a send completion that may never arrive, and false is returned
                                // as the sleep flag.
                                _canSend = true;
                                doSleep = false;
                                OnResponseTimedOut(CurrentPacket);
                            }
                            else
                            {
                            }
                        }
                        else if (CurrentPacket.Status == MasterSlaveStatus.ReceivedPartialy_WaitingForData)
                        {
                            // A partial reply that times out is logged with the bytes received so
                            // far before the timeout is reported; TimeoutSent is not checked here.
                            if (CurrentPacket.TimedOut)
                            {
                                LogFile.AddDebug(MethodBase.GetCurrentMethod(), string.Format("*** WARNING ***, Current packet status = {0}, RxBytes = {1}", CurrentPacket.Status, BitConverter.ToString(CurrentPacket.RxBytes.ToArray())));
                                _canSend = true;
                                doSleep = false;
                                OnResponseTimedOut(CurrentPacket);
                            }
                        }
                    }
                }
                else
                {
                    if (DisconnectedDateTime != null)
                    {
                        // Example: if the socket is first seen disconnected at time t, the warning
                        // and Reconnect come on the first pass after t + 60 s, and Reconnect then
                        // sends the next pass through DisconnectSocket.
                        if ((DateTime.UtcNow - DisconnectedDateTime.Value).TotalSeconds > 60) // 60s
                        {
                            LogFile.AddWarning(MethodBase.GetCurrentMethod(), "Reconnect after 60s");

                            Reconnect = true;
                        }
                    }
                    else
                    {
                        // The first disconnected pass only records the time.
                        DisconnectedDateTime = DateTime.UtcNow;
                    }

                    doSleep = true;
                }

                return doSleep;
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                Status = CommunicationLineStatus.Error;

                return true;
            }
        }

        /// <summary>
        /// Status is set to Disconnecting before the base finishes and the socket is closed. The
        /// finally block leaves it Disconnected even if either step throws.
        /// </summary>
        protected override void OnFinish()
        {
            try
            {
                Status = CommunicationLineStatus.Disconnecting;

                base.OnFinish();

                DisconnectSocket();
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                Status = CommunicationLineStatus.Disconnected;
            }
        }

        #endregion

        #region Communication

        /// <summary>
        /// Starts a non-blocking connect to _remoteEndPoint. If a socket already exists, it only
        /// logs and sets Reconnect, so OnWork closes that socket before any new attempt.
        /// </summary>
        private void ConnectSocket()
        {
            MethodBase mb = null;
            // MethodBase is resolved on its own so that a failure there still lets the connect go
            // ahead, logged with a null method.
            try
            {
                mb = MethodBase.GetCurrentMethod();
            }
            catch (Exception ex)
            {
                mb = null;
                LogFile.AddException(null, ex);
            }
            
            try
            {
                if (_socket != null)
                {
                    LogFile.AddError(mb, "Socket is not null!");
                    Reconnect = true;
                }
                else
                {
                    // Any packet left from the previous connection is dropped, so the new one does
                    // not report it timed out.
                    CurrentPacket = null;

                    _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
                    {
                        Blocking = false
                    };

                    // Each attempt gets a fresh SocketAsyncEventArgs carrying the endpoint. Only
                    // the receive and send args are reused.
                    SocketAsyncEventArgs e = new SocketAsyncEventArgs()
                    {
                        RemoteEndPoint = _remoteEndPoint
                    };
                    e.Completed += Connect_Completed;

                    // ConnectAsync returns false when it finished at once, and Completed is not
                    // raised then, so the handler is called directly.
                    if (!_socket.ConnectAsync(e))
                    {
                        Connect_Completed(this, e);
                    }
                    else
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.AddException(mb, ex);
                // The socket may already be assigned when an exception occurs. Setting Reconnect
                // makes OnWork close it before the next attempt.
                Reconnect = true;
            }
        }

        /// <summary>
        /// On success the receive loop is posted before _canSend is released and OnConnected is
        /// raised, so a reply to the first request has a pending receive. Every failure sets
        /// Reconnect and raises OnConnectionFailed; a refusal is logged with the line's ToString.
        /// </summary>
        private void Connect_Completed(object sender, SocketAsyncEventArgs e)
        {
            try
            {
                if (e.SocketError == SocketError.Success)
                {
                    BeginReceive();

                    _canSend = true;

                    OnConnected();
                }
                else if (e.SocketError == SocketError.ConnectionRefused)
                {
                    LogFile.AddError(MethodBase.GetCurrentMethod(), string.Format("{0} - Error: {1}", this.ToString(), e.SocketError));
                    Reconnect = true;
                    OnConnectionFailed();
                }
                else
                {
                    LogFile.AddError(MethodBase.GetCurrentMethod(), string.Format("e.SocketError = {0}", e.SocketError));
                    Reconnect = true;
                    OnConnectionFailed();
                }
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                Reconnect = true;
            }
        }

        /// <summary>
        /// Posts one receive on the shared args unless the line is stopping, a reconnect is pending
        /// or there is no socket. When ReceiveAsync returns false, the result is handled here
        /// instead of in Receive_Completed: data is processed and _receiveCompletedSynchronously is
        /// set, leaving the next receive to OnWork.
        /// </summary>
        private void BeginReceive()
        {
            try
            {
                if (!IsStopping)
                {
                    if (!Reconnect)
                    {
                        if (_socket != null)
                        {
                            if (!_socket.ReceiveAsync(_receiveAsyncEventArgs))
                            {
                                // Success with zero bytes means the peer closed the connection.
                                // Like every error other than OperationAborted, it is logged and
                                // sets Reconnect.
                                if (_receiveAsyncEventArgs.SocketError == SocketError.Success && _receiveAsyncEventArgs.BytesTransferred > 0)
                                {
                                    ProcessReceivedBytes(_receiveAsyncEventArgs.Buffer, _receiveAsyncEventArgs.BytesTransferred);

                                    _receiveCompletedSynchronously = true;
                                }
                                else if (_receiveAsyncEventArgs.SocketError != SocketError.OperationAborted)
                                {
                                    LogFile.AddError(MethodBase.GetCurrentMethod(), string.Format("e.SocketError = {0}, BytesTransferred = {1}", _receiveAsyncEventArgs.SocketError, _receiveAsyncEventArgs.BytesTransferred));
                                    Reconnect = true;
                                }
                            }
                            else
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                Reconnect = true;
            }
        }

        /// <summary>
        /// Handles the async counterpart of BeginReceive's synchronous path. The local reconnect
        /// flag gathers the outcome, so that either a new receive is posted or Reconnect is set, in
        /// one place.
        /// </summary>
        private void Receive_Completed(object sender, SocketAsyncEventArgs e)
        {
            bool reconnect = false;

            try
            {
                // Zero bytes with Success means a closed connection and falls to the error branch.
                if (e.SocketError == SocketError.Success && e.BytesTransferred > 0)
                {
                    ProcessReceivedBytes(e.Buffer, e.BytesTransferred);
                }
                else
                {
                    // OperationAborted (Interrupted under Mono) is expected when the socket is closed
                    // on purpose; no reconnect, and no new receive is started for it.
                    if (e.SocketError == SocketError.OperationAborted || e.SocketError == SocketError.Interrupted)
                    {
                    }
                    else
                    {
                        LogFile.AddError(MethodBase.GetCurrentMethod(), string.Format("e.SocketError = {0}", e.SocketError));
                        reconnect = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                reconnect = true;
            }

            // Reached by every outcome that did not set reconnect, including OperationAborted.
            // BeginReceive's own checks on IsStopping, Reconnect and a null socket decide whether
            // a new receive is posted.
            try
            {
                if (!reconnect)
                {
                    BeginReceive();
                }
                else
                {
                    Reconnect = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                Reconnect = true;
            }
        }

        /// <summary>
        /// Shutdown runs only while the socket is Connected, since Socket.Shutdown throws on an
        /// unconnected socket. Close runs in either case, under a lock on the socket object itself.
        /// </summary>
        private void DisconnectSocket()
        {
            try
            {
                if (_socket == null)
                {
                }
                else
                {
                    lock (_socket)
                    {
                        if (_socket.Connected)
                        {
                            _socket.Shutdown(SocketShutdown.Both);
                        }
                        else
                        {
                        }
                        _socket.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                // Nulled in finally, so a failed close still lets OnWork create a new socket.
                _socket = null;
            }
        }

        #endregion

        #region Send Data

        /// <summary>
        /// Bytes that arrive with no current packet are logged and dropped. Only the first
        /// receivedBytesCount bytes are copied, because the reused 512-byte buffer holds older data
        /// beyond them; for example, 20 received bytes become a 20-item list for Received.
        /// </summary>
        protected void ProcessReceivedBytes(Byte[] buffer, Int32 receivedBytesCount)
        {
            if (CurrentPacket == null)
            {
                LogFile.AddInformation(MethodBase.GetCurrentMethod(), "Data received, but current packet is null.");
            }
            else
            {
                try
                {
                    List<Byte> receivedBytes = new List<Byte>();

                    for (Int32 i = 0; i < receivedBytesCount; i++)
                    {
                        receivedBytes.Add(buffer[i]);
                    }

                    Received(receivedBytes);
                }
                catch (Exception ex)
                {
                    LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                }
            }
        }

        /// <summary>
        /// If a previous send has not finished, this polls _canSend every 1 ms for up to
        /// packet.ResponseTimeout ms. For example, with a timeout of 500 it gives up after about
        /// 500 ms, sets Reconnect and throws to the caller, because the throw lies outside the try
        /// below.
        /// </summary>
        public override void Send(MasterSlave packet)
        {
            if (!_canSend)
            {
                DateTime startDateTime = DateTime.UtcNow;
                DateTime endDateTime = startDateTime.AddMilliseconds(packet.ResponseTimeout);

                while (!_canSend)
                {
                    if (DateTime.UtcNow > endDateTime)
                    {
                        Reconnect = true;

                        // Failed to wait for the previous packet sending but,
                        // trigger the OnResponseTimedOut().
                        throw new ApplicationException("Cannot send next data while still sending the previous ones.");
                    }

                    Thread.Sleep(1);
                }
            }
            else
            {

            }

            try
            {
                // _canSend and CurrentPacket are set before SendAsync so that the completion
                // handler and any reply find the packet in place.
                _canSend = false;
                CurrentPacket = packet;
                packet.TxBytes.ToArray().CopyTo(_sendAsyncEventArgs.Buffer, 0);
                // Limits the send to the packet's length; for example, a 12-byte packet sends only
                // buffer[0] to buffer[11].
                _sendAsyncEventArgs.SetBuffer(0, packet.TxBytes.Count);

                // A synchronous finish raises no Completed event, so the handler is called here.
                if (!_socket.SendAsync(_sendAsyncEventArgs))
                {
                    SendPacket_Completed(this, _sendAsyncEventArgs);
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                Reconnect = true;
                // The packet sending failed, but, probably it was partially sent.
                OnPacketError(CurrentPacket);
            }
        }

        /// <summary>
        /// On success the packet is passed to base.Send only after the socket has accepted its
        /// bytes; then _canSend is released and TxCounter counts it. On failure _canSend stays
        /// false, so the next Send waits until a timeout in OnWork or a successful reconnect
        /// releases it.
        /// </summary>
        void SendPacket_Completed(object sender, SocketAsyncEventArgs e)
        {
            try
            {
                if (e.SocketError == SocketError.Success)
                {
                    base.Send(CurrentPacket);

                    _canSend = true;

                    TxCounter++;
                }
                else
                {
                    LogFile.AddError(MethodBase.GetCurrentMethod(), string.Format("e.SocketError = {0}", e.SocketError));
                    OnPacketError(CurrentPacket);
                    Reconnect = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                Reconnect = true;
                // The packet sending failed, but, probably it was partially sent.
                OnPacketError(CurrentPacket);
            }
        }

        #endregion

        #region ToString, ICloneable ------------------------------------------------------

        public override string ToString()
        {
            return _remoteEndPoint != null ? this.GetType().Name + " (" + _remoteEndPoint.ToString() + ")" : this.GetType().Name;
        }

        /// <summary>
        /// Copies only the log file and the endpoint, so the clone starts with no socket and fresh
        /// buffers.
        /// </summary>
        public override Object Clone()
        {
            return new CommunicationLineNetwork(this.LogFile, this.RemoteEndPoint);
        }

        #endregion

        #region Debug ------------------------------------------------------

        // For debugging of CommunicationLineNetwork.cs
        public void EnterDebug()
        {
        }

        #endregion

    }
}
