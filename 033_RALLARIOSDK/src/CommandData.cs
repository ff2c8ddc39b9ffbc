using System;
using System.Collections.Generic;
using System.Linq;

namespace RALLARIO.SDK
{
    /// <summary>
    /// The command part of a packet: command code, a second byte (the ESD address in a request, the
    /// response error code in a response) and the command's data.
    /// </summary>
    public class CommandData
    {
        public Command Command { get; }
        public byte Address { get; }
        public List<byte> Data { get; }

        public ResponseErrorCode ResponseErrorCode => (ResponseErrorCode)Address;

        public List<byte> Bytes
        {
            get
            {
                List<byte> bytes = new List<byte> { (byte)Command, Address };
                bytes.AddRange(Data);
                return bytes;
            }
        }

        public CommandData(Command command, int address, List<byte> data)
        {
            Command = command;
            Address = (byte)address;
            Data = data ?? new List<byte>();
        }

        /// <summary>
        /// From the command bytes as sent or received (code, second byte, data).
        /// </summary>
        public CommandData(List<byte> bytes)
        {
            Command = bytes.Count > 0 ? (Command)bytes[0] : Command.None;
            Address = bytes.Count > 1 ? bytes[1] : (byte)0;
            Data = bytes.Skip(2).ToList();
        }
    }
}
