/*
 * Holds one measured reading and its status byte, built either from given numbers or from a raw
 * buffer; Valid checks only bit 7 of Status, and the limit and flow bits stay in Status for the
 * caller to read.
 */
using System;

namespace RALLARIO.SDK.Papouch
{
    public class MeasuredTemperatureAndHumidityValue
    {
        [System.Flags]
        public enum Flags : byte
        {
            None = 0,
            UnderLimit = (1 << 0),
            OverLimit = (1 << 1),
            UnderFlow = (1 << 2),
            OverFlow = (1 << 3),
            Valid = (1 << 7)
        }

        public bool Valid
        {
            get
            {
                return (this.Status & (byte)Flags.Valid) == (byte)Flags.Valid;
            }
        }

        public float Value { get; private set; } = 0.0f;
        public byte Status { get; private set; } = 0x00;

        public MeasuredTemperatureAndHumidityValue(byte status, short value)
        {
            this.Value = value;
            this.Status = status;
        }

        public MeasuredTemperatureAndHumidityValue(byte[] data, int index)
        {
            this.Status = data[index + 1];
            // The two bytes after the status form an unsigned big-endian count of tenths, so 0x01
            // then 0x02 gives 258 and a Value of 25.8; the byte at index itself is not read.
            this.Value = (((((int)data[index + 2]) << 8) + data[index + 3]) / 10.0f);
        }
    }
}
