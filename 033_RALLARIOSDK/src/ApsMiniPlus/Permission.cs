using System;

namespace RALLARIO.SDK.ApsMiniPlus
{
    /// <summary>
    /// One card permission record.
    /// </summary>
    public class Permission
    {
        public ushort Index { get; set; } = 0x0001;
        public UInt64 Id { get; set; } = 0x00000000_00000000;   // Bit63 is set to 1 if Id is entered on keypad in online mode; while in APB mode the same bit index can be used to set CardAlarm property
        public byte Access { get; set; } = 0x00;
        public ushort Pin { get; set; } = 0x0000;
        public DateTime Expiration { get; set; } = DateTime.MinValue; // dd.mm.yyyy hh:mm
        public byte Flags { get; set; } = 0x00;

        /// <summary>
        /// CardAlarm is bit 3 (0x08) of Flags. Clearing it masks with 0xF7, so the other flag bits
        /// keep their values.
        /// </summary>
        public bool CardAlarm
        {
            get => (Flags & 0x08) == 0x08;
            set
            {
                if (value)
                    Flags |= 0x08;
                else
                    Flags &= 0xF7;
            }
        }

        public byte APBTimer = 0x00;

        public Permission()
        {
        }

        public override string ToString()
        {
            return $"Permission (Index = {Index}; Id = {Id.ToString("X16")}; Access = {Access}; Pin = {Pin}; Expiration = {Expiration.ToString("yyyy-MM-dd HH:mm")}; Flags = {Flags}; APBTimer = {APBTimer})";
        }
    }
}
