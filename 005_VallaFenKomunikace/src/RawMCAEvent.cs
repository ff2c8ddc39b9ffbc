/*
 * Decodes one raw controller event record into its fields; the record must hold at least 28 bytes.
 */
using System;
using VallaFen.Core;

namespace VallaFen.Komunikace
{
    public class RawMCAEvent
    {
        public byte ControllerAddress;
        public byte ModuleAddress;
        public DateTime EventDateTime = DateTime.MinValue;
        public byte EventID;
        public IDCardCode Card = new IDCardCode();
        public byte Cause;

        public RawMCAEvent()
        {
        }

        public RawMCAEvent(byte[] data)
        {
            this.ControllerAddress = data[1];
            this.ModuleAddress = data[15];
            // Bytes 6-13 hold an OLE Automation date as a double, read in the machine's byte
            // order.
            this.EventDateTime = DateTime.FromOADate(BitConverter.ToDouble(data, 6));
            this.EventID = data[17];

            byte[] buffer = new byte[8];
            // The card code is bytes 18-25 reversed: buffer[0] comes from data[25], buffer[7] from
            // data[18].
            for (int i = 0; i < 8; i++)
            {
                buffer[i] = data[25 - i];
            }
            this.Card = new IDCardCode(buffer);

            this.Cause = data[27];
        }
    }
}
