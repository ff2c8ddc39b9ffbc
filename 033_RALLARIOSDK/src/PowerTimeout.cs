/*
 * Lists the inactivity delays after which a reader enters power saving. Each member's number
 * equals its delay in seconds, as given by its Name. Every member carries the same set of
 * attributes: a DevicePropertyValue with display text and an Order, availability entries for
 * WRE120 and WRE121K, and a MinFWVersionAvailability. Code that reads these attributes therefore
 * finds all seven options on both device types.
 */
namespace RALLARIO.SDK
{
    using RALLARIO.Localization;

    [Translatable]
    public enum PowerTimeout
    {
        /// <summary>
        /// Never is 0, so default(PowerTimeout) and an uninitialized field both select disabled
        /// power saving.
        /// </summary>
        [DevicePropertyValue(Order = 1, Name = "Never", Description = "Power saving disabled")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Never = 0,

        [DevicePropertyValue(Order = 2, Name = "10 seconds", Description = "Power saving mode after 10 seconds of inactivity")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        TenSeconds = 10,

        [DevicePropertyValue(Order = 3, Name = "30 seconds", Description = "Power saving mode after 30 seconds of inactivity")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        ThirtySeconds = 30,

        /// <summary>
        /// Values are seconds, not positions: this fourth option (Order 4) has value 60, so an
        /// (int) cast yields the delay directly.
        /// </summary>
        [DevicePropertyValue(Order = 4, Name = "1 minute", Description = "Power saving mode after 1 minute of inactivity")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        OneMinute = 60,

        [DevicePropertyValue(Order = 5, Name = "5 minutes", Description = "Power saving mode after 5 minutes of inactivity")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        FiveMinutes = 300,

        /// <summary>
        /// FifteenMinutes is 15 × 60 = 900 seconds.
        /// </summary>
        [DevicePropertyValue(Order = 6, Name = "15 minutes", Description = "Power saving mode after 15 minutes of inactivity")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        FifteenMinutes = 900,


        /// <summary>
        /// OneHour is 60 × 60 = 3600 seconds; Order runs from 1 to 7 in the same sequence as the
        /// values ascend.
        /// </summary>
        [DevicePropertyValue(Order = 7, Name = "1 hour", Description = "Power saving mode after 1 hour of inactivity")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        OneHour = 3600
    }
}
