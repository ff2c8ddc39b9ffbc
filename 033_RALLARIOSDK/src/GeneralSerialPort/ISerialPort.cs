using System;
using System.Collections.Generic;

namespace RALLARIO.SDK.GeneralSerialPort
{
    public delegate void SerialDataReceivedEventHandler(object sender, List<byte> data);
    public delegate void SerialErrorReceivedEventHandler(object sender, Exception exception);

    /// <summary>
    /// A serial port as the communication line uses it.
    /// </summary>
    public interface ISerialPort
    {
        event SerialDataReceivedEventHandler DataReceived;
        event SerialErrorReceivedEventHandler ErrorReceived;

        bool IsOpen { get; }

        void Open();
        void Close();

        void Write(List<byte> data);

        /// <summary>
        /// Writes an APS bus frame: its first byte (the address) marked by the 9th (parity) bit, the rest not.
        /// </summary>
        void WriteApsBus(List<byte> data);
    }

    public enum BaudRate
    {
        baudRate1200 = 1200,
        baudRate2400 = 2400,
        baudRate4800 = 4800,
        baudRate9600 = 9600,
        baudRate19200 = 19200,
        baudRate38400 = 38400,
        baudRate57600 = 57600,
        baudRate115200 = 115200,
    }

    public enum Parity
    {
        None,
        Odd,
        Even,
        Mark,
        Space,
    }

    public enum DataBits
    {
        Five = 5,
        Six = 6,
        Seven = 7,
        MostCommon = 8,
    }

    public enum StopBits
    {
        One = 1,
        Two = 2,
        OnePointFive = 3,
    }

    /// <summary>
    /// How RTS switches an RS-485 driver: not at all, or raised (lowered) while transmitting.
    /// </summary>
    public enum RtsRs485Control
    {
        None,
        HighOnTransmit,
        LowOnTransmit,
    }
}
