/*
 * Runs the base CommunicationLine's request/response cycle over a serial port whose settings are
 * fixed at construction. OnWork opens the port, reopens it after ReconnectDateTime when it is
 * found closed, closes it when Reconnect is set, and otherwise asks for the next request or
 * reports the current packet's timeout once. Send writes a packet and then passes it to the base.
 * Bytes from the port's DataReceived event go straight to Received, and port errors become
 * OnPacketError for the current packet. ClosePort nulls the port, which makes the next pass open a
 * new one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using RALLARIO.SDK.GeneralSerialPort;

namespace RALLARIO.SDK
{
    public class CommunicationLineSerial : CommunicationLine, ICloneable
    {
        #region Constructor and Properties ------------------------------------------------------

        /// <summary>
        /// Name of port
        /// </summary>
        public String PortName { get; } = String.Empty;

        /// <summary>
        /// Communication speed
        /// </summary>
        public BaudRate BaudRate { get; } = BaudRate.baudRate57600;

        /// <summary>
        /// Parity of communicatation port
        /// </summary>
        public Parity Parity { get; } = Parity.None;
        
        /// <summary>
        /// Data bits
        /// </summary>
        public DataBits DataBits { get; } = DataBits.MostCommon;
        
        /// <summary>
        /// Stop bits
        /// </summary>
        public StopBits StopBits { get; } = StopBits.One;

        /// <summary>
        /// RtsRs485Control
        /// </summary>
        public RtsRs485Control RtsRs485Control { get; } = RtsRs485Control.None;

        /// <summary>
        /// Null means no port object exists, and OnWork opens one at once. A port object that is
        /// not open is kept until ReconnectDateTime passes and is then replaced.
        /// </summary>
        private ISerialPort _serialPort = null;

        /// <summary>
        /// Keeps the property defaults: 57600 baud, no parity, DataBits.MostCommon, one stop bit
        /// and no RTS RS-485 control.
        /// </summary>
        public CommunicationLineSerial(LogFile logFile, String portName)
            : base(logFile)
        {
            this.PortName = portName;
        }

        /// <summary>
        /// Get-only auto-properties can be assigned in a constructor. Chaining to the short form
        /// sets PortName first.
        /// </summary>
        public CommunicationLineSerial(LogFile logFile, String portName, BaudRate baudRate, Parity parity, DataBits dataBits, StopBits stopBits, RtsRs485Control rtsRs485Control)
            : this(logFile, portName)
        {
            this.BaudRate = baudRate;
            this.Parity = parity;
            this.DataBits = dataBits;
            this.StopBits = stopBits;
            this.RtsRs485Control = rtsRs485Control;
        }

        #endregion

        #region start(), stop() ------------------------------------------------------

        /// <summary>
        /// Start, Stop, Dispose and OnInit log exceptions from the base instead of passing them to
        /// the caller.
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
        /// Returns true on every path, including errors. The branch order matters: a missing port
        /// is opened without waiting, a closed one waits for ReconnectDateTime, and Reconnect is
        /// handled only while the port is open.
        /// </summary>
        protected override bool OnWork()
        {
            try
            {
                if (!IsStopping)
                {
                    if (_serialPort == null)
                    {
                        Status = CommunicationLineStatus.Connecting;

                        // If the port constructor throws, _serialPort stays null and the next pass
                        // tries again at once. If Open throws, the unopened object stays and the
                        // next pass waits for ReconnectDateTime.
                        OpenPort();
                    }
                    else if (!_serialPort.IsOpen)
                    {
                        if (ReconnectDateTime < DateTime.UtcNow)
                        {
                            Status = CommunicationLineStatus.Connecting;

                            // The old object is dropped first because OpenPort does nothing but
                            // log while _serialPort is not null.
                            _serialPort = null;
                            OpenPort();
                        }
                        else
                        {
                        }
                    }
                    else if (Reconnect)
                    {
                        Status = CommunicationLineStatus.WaitingForRestart;

                        Reconnect = false;
                        // ClosePort nulls the port, so the following pass reopens it without
                        // waiting for ReconnectDateTime.
                        ClosePort();
                    }
                    else
                    {
                        if (_serialPort.IsOpen)
                        {
                            Status = CommunicationLineStatus.Connected;

                            if (CurrentPacket == null)
                            {
                                OnNextRequest();
                            }
                            else
                            {
                                if (CurrentPacket.TimedOut && !CurrentPacket.TimeoutSent)
                                {
                                    // TimeoutSent is set before OnResponseTimedOut so each
                                    // packet's timeout is reported once, even if the handler
                                    // throws.
                                    CurrentPacket.TimeoutSent = true;

                                    OnResponseTimedOut(CurrentPacket);
                                }
                                else
                                {
                                }
                            }
                        }
                        else
                        {
                            Reconnect = true;
                        }
                    }
                }
                else
                {
                    // While stopping, no state is changed; the port is closed by OnFinish.
                    LogFile.AddInformation(MethodBase.GetCurrentMethod(), "IsStopping");
                }

                return true;
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                Status = CommunicationLineStatus.Error;

                return true;
            }
        }

        /// <summary>
        /// Status is set to Disconnecting before the base finishes and the port closes, and to
        /// Disconnected in finally even if closing throws.
        /// </summary>
        protected override void OnFinish()
        {
            try
            {
                Status = CommunicationLineStatus.Disconnecting;

                base.OnFinish();

                ClosePort();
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

        #region Send Data ------------------------------------------------------

        /// <summary>
        /// CurrentPacket is set before writing so that a reply raised by DataReceived during the
        /// write is matched to it. MasterSlaveApsBus packets use WriteApsBus and all other packets
        /// use Write. TxCounter and base.Send follow only if the write returns. Any failure,
        /// including a null _serialPort, sets Reconnect and reports OnPacketError.
        /// </summary>
        public override void Send(MasterSlave packet)
        {
            try
            {
                CurrentPacket = packet;

                // Write packet.
                if (packet is MasterSlaveApsBus) _serialPort.WriteApsBus(packet.TxBytes); else _serialPort.Write(packet.TxBytes);

                TxCounter++;

                base.Send(packet);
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

        #region Port Open / Close ------------------------------------------------------

        /// <summary>
        /// Does nothing but log while a port object exists. The handlers are attached before Open,
        /// and OnConnected is raised right after it. Any exception raises OnConnectionFailed and
        /// sets Reconnect.
        /// </summary>
        private void OpenPort()
        {
            try
            {
                if (_serialPort != null)
                {
                    LogFile.AddError(MethodBase.GetCurrentMethod(), "SerialPort is not null!");
                    Reconnect = true;
                }
                else
                {
                    LogFile.AddInformation(MethodBase.GetCurrentMethod(), "Opening port \"" + PortName + "\".");

                    // A packet from the previous connection is dropped so it is not matched or
                    // timed out on the new port.
                    CurrentPacket = null;

                    _serialPort = new SDK.netlx.SerialPort(PortName, BaudRate, DataBits, Parity, StopBits, RtsRs485Control);

                    _serialPort.DataReceived += _serialPort_DataReceived;
                    _serialPort.ErrorReceived += _serialPort_ErrorReceived;
                    _serialPort.Open();
                    OnConnected();


                    LogFile.AddInformation(MethodBase.GetCurrentMethod(), "Port \"" + PortName + "\" opened.");
                }
            }
            catch (Exception ex)
            {
                OnConnectionFailed();
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                Reconnect = true;
            }
        }

        /// <summary>
        /// The handlers are detached and Close is called only while the port is open. The finally
        /// block nulls the port and raises OnDisconnected whenever a port object existed, even if
        /// closing threw; with no port object, nothing happens.
        /// </summary>
        private void ClosePort()
        {
            if (_serialPort != null)
            {
                try
                {
                    if (_serialPort.IsOpen)
                    {
                        _serialPort.DataReceived -= _serialPort_DataReceived;
                        _serialPort.ErrorReceived -= _serialPort_ErrorReceived;
                        _serialPort.Close();

                        LogFile.AddInformation(MethodBase.GetCurrentMethod(), "Port \"" + PortName + "\" closed.");
                    }
                }
                catch (Exception ex)
                {
                    LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                }
                finally
                {
                    _serialPort = null;
                    OnDisconnected();
                }
            }
        }

        /// <summary>
        /// A port error is logged and reported against CurrentPacket, which may be null. Reconnect
        /// is set only if that handling itself throws.
        /// </summary>
        private void _serialPort_ErrorReceived(Object sender, Exception exception)
        {
            try
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), exception);

                // The packet sending failed, but, probably it was partially sent.
                OnPacketError(CurrentPacket);
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                Reconnect = true;
                OnPacketError(CurrentPacket);
            }
        }

        #endregion

        #region Port Receive Data ------------------------------------------------------

        /// <summary>
        /// The received chunk is passed on just as the port delivered it. A throw from Received
        /// sets Reconnect and reports a packet error.
        /// </summary>
        private void _serialPort_DataReceived(Object sender, List<Byte> data)
        {
            try
            {
                Received(data);
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                Reconnect = true;
                OnPacketError(CurrentPacket);
            }
        }

        #endregion

        #region ToString, ICloneable ------------------------------------------------------

        public override string ToString()
        {
            return this.GetType().Name + " (" + this.PortName + ")";
        }

        /// <summary>
        /// The port name, baud rate, parity, data bits, stop bits and RS-485 control are copied.
        /// </summary>
        public override Object Clone()
        {
            return new CommunicationLineSerial(this.LogFile, this.PortName, this.BaudRate, this.Parity, this.DataBits, this.StopBits, this.RtsRs485Control);
        }

        #endregion
    }
}
