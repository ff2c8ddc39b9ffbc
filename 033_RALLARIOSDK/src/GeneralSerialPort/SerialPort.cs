/*
 * Wraps a System.IO.Ports serial port for ISerialPort, adding RS-485 driver switching through RTS
 * and the 9-bit APS bus framing. Every write passes through Transmit, which, when RTS control is
 * on, sets the transmit level, writes, waits for the last character to leave and restores the
 * receive level even if the write throws. WriteApsBus emulates the ninth bit with parity: mark for
 * the address byte, space for the rest, and then the configured parity again. Received bytes and
 * port errors are passed on as DataReceived and ErrorReceived.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RALLARIO.SDK.GeneralSerialPort;

namespace RALLARIO.SDK.netlx
{
    /// <summary>
    /// ISerialPort over System.IO.Ports.SerialPort.
    /// </summary>
    public class SerialPort : ISerialPort
    {
        private readonly System.IO.Ports.SerialPort _port;
        private readonly RtsRs485Control _rtsRs485Control;
        /// <summary>
        /// The configured parity, kept so that WriteApsBus can restore it after switching to mark
        /// and space.
        /// </summary>
        private readonly System.IO.Ports.Parity _parity;

        public event SerialDataReceivedEventHandler DataReceived;
        public event SerialErrorReceivedEventHandler ErrorReceived;

        public bool IsOpen => _port.IsOpen;

        public SerialPort(string portName, BaudRate baudRate, DataBits dataBits, Parity parity, StopBits stopBits, RtsRs485Control rtsRs485Control)
        {
            // These casts rely on the local Parity and StopBits values matching the
            // System.IO.Ports numbers, e.g. Mark is 3 in both.
            _parity = (System.IO.Ports.Parity)(int)parity;
            _port = new System.IO.Ports.SerialPort(portName, (int)baudRate, _parity, (int)dataBits, (System.IO.Ports.StopBits)(int)stopBits);
            _rtsRs485Control = rtsRs485Control;
            _port.DataReceived += Port_DataReceived;
            _port.ErrorReceived += Port_ErrorReceived;
        }

        public void Open()
        {
            _port.Open();
            // After opening, RTS is put at its receive level, which is high for LowOnTransmit;
            // with None, RTS is left untouched.
            if (_rtsRs485Control != RtsRs485Control.None)
                _port.RtsEnable = _rtsRs485Control == RtsRs485Control.LowOnTransmit;
        }

        public void Close()
        {
            _port.Close();
        }

        public void Write(List<byte> data)
        {
            Transmit(() => _port.Write(data.ToArray(), 0, data.Count));
        }

        public void WriteApsBus(List<byte> data)
        {
            Transmit(() =>
            {
                _port.Parity = System.IO.Ports.Parity.Mark;
                // Only the address byte goes out under mark parity, and it is drained before the
                // parity changes.
                _port.Write(data.ToArray(), 0, 1);
                Drain();
                _port.Parity = System.IO.Ports.Parity.Space;
                // Needs at least the address byte in data; the remaining bytes go out under space
                // parity.
                _port.Write(data.ToArray(), 1, data.Count - 1);
                Drain();
                _port.Parity = _parity;
            });
        }

        private void Transmit(Action write)
        {
            if (_rtsRs485Control == RtsRs485Control.None)
            {
                write();
                return;
            }
            // RTS is set to the transmit level before any byte is written.
            _port.RtsEnable = _rtsRs485Control == RtsRs485Control.HighOnTransmit;
            try
            {
                write();
                // Without the drain, the driver could be switched back to receive while the bytes
                // are still going out.
                Drain();
            }
            finally
            {
                _port.RtsEnable = _rtsRs485Control == RtsRs485Control.LowOnTransmit;
            }
        }

        /// <summary>
        /// Waits until the output buffer is empty and the last character is on the line.
        /// </summary>
        private void Drain()
        {
            while (_port.BytesToWrite > 0)
                Thread.Sleep(1);
            // 11000 / baud is roughly one 11-bit character in ms, e.g. 1200 gives 9 and 9600 gives
            // 1; at 115200 it is 0, so Math.Max keeps 1.
            Thread.Sleep(Math.Max(1, 11000 / _port.BaudRate));
        }

        private void Port_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                int count = _port.BytesToRead;
                if (count <= 0)
                    return;
                byte[] buffer = new byte[count];
                // Read may return fewer bytes than BytesToRead reported, so the unused tail of the
                // buffer is cut off before raising DataReceived.
                count = _port.Read(buffer, 0, count);
                List<byte> data = new List<byte>(buffer);
                data.RemoveRange(count, buffer.Length - count);
                DataReceived?.Invoke(this, data);
            }
            catch (Exception ex)
            {
                // A failed read is reported as an event and not thrown out of the port's handler.
                ErrorReceived?.Invoke(this, ex);
            }
        }

        private void Port_ErrorReceived(object sender, System.IO.Ports.SerialErrorReceivedEventArgs e)
        {
            // The message names the port's error type, e.g. Frame or RXParity.
            ErrorReceived?.Invoke(this, new System.IO.IOException("Serial port error: " + e.EventType));
        }
    }
}
