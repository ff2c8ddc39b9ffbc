/*
 * Reads the reply to a card-flag status query out of a raw packet, starting at the given status
 * byte, and carries the card code, three following bytes and a found flag to event handlers.
 */
using System;
using VallaFen.Core;

namespace VallaFen.Komunikace
{
    public class CardFlagsLoadEventArgs : EventArgs
    {
        private byte _flags;
        private byte _byte1;
        private byte _byte2;
        private bool _cardFound;
        private IDCardCode _cardCode = new IDCardCode();

        /// <summary>
        /// Reads card information out of Command_CardFlagGetStatus response packet
        /// </summary>
        public CardFlagsLoadEventArgs(byte[] packet, int statusByteIndex)
        {
            // 0xAA means a card was found; any other value means none, though the remaining bytes
            // are still read.
            _cardFound = packet[statusByteIndex] == (byte)'\xAA';

            byte[] buffer = new byte[8];

            // The eight bytes after the status byte go in reverse: buffer[0] comes from
            // statusByteIndex + 8, buffer[7] from statusByteIndex + 1.
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = packet[statusByteIndex + 8 - i];
            }
            _cardCode = new IDCardCode(buffer);

            // The packet needs at least statusByteIndex + 12 bytes, or these reads throw.
            _byte1 = packet[statusByteIndex + 9];
            _byte2 = packet[statusByteIndex + 10];
            _flags = packet[statusByteIndex + 11];
        }

        public byte Flags
        {
            get { return _flags; }
            set { _flags = value; }
        }

        public byte Byte1
        {
            get { return _byte1; }
            set { _byte1 = value; }
        }

        public byte Byte2
        {
            get { return _byte2; }
            set { _byte2 = value; }
        }

        public IDCardCode CardCode
        {
            get { return _cardCode; }
        }

        public bool CardFound
        {
            get { return _cardFound; }
        }
    }
}
