/*
 * Lists the output formats for 125 kHz IDs, from disabled through several Wiegand widths to a
 * Jablotron mode. Each member has display text, an Order, per-device availability and a
 * MinFWVersionAvailability. Values run from 1 to 6, so 0 matches no member and
 * default(RFID_WiegandFormats) is unnamed. Order does not follow value: W42bit has value 4 but
 * Order 2, ahead of W26bit and W32bit.
 */
using RALLARIO.Localization;

namespace RALLARIO.SDK
{
    [Translatable]
    public enum RFID_WiegandFormats
    {
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DevicePropertyValue(Order = 1, Name = "Disabled", Description = "125 kHz IDs are disabled")] Disabled = 1,
        /// <summary>
        /// The 26 in W26bit is 24 data bits plus a first and a last parity bit, per the
        /// Description.
        /// </summary>
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DevicePropertyValue(Order = 3, Name = "Wiegand 26 bits", Description = "Wiegand output 24 data bits (MSB), first and last parity bits")] W26bit = 2,
        /// <summary>
        /// Unlike the other Wiegand members, W32bit lists no parity bits and reverses the data
        /// bytes, so its width equals its 32 data bits.
        /// </summary>
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DevicePropertyValue(Order = 4, Name = "Wiegand 32 bits reversed", Description = "Wiegand output 32 data bits, data bytes reversed (LSB)")] W32bit = 3,
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DevicePropertyValue(Order = 2, Name = "Wiegand 42 bits", Description = "Wiegand output 40 data bits (MSB), first and last parity bits")] W42bit = 4,
        /// <summary>
        /// W44bit carries the same 40 data bits as W42bit, but with 4 parity bits instead of 2 (40
        /// + 4 = 44).
        /// </summary>
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DevicePropertyValue(Order = 5, Name = "Wiegand 44 bits", Description = "Wiegand output 40 data bits (MSB), 4 parity bits")] W44bit = 5,
        /// <summary>
        /// Jablotron has an availability entry only for REM191_USB; there is no WRE120 or WRE121K
        /// entry for it.
        /// </summary>
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DevicePropertyValue(Order = 6, Name = "Jablotron", Description = "Jablotron interpretation")] Jablotron = 6
    }
}
