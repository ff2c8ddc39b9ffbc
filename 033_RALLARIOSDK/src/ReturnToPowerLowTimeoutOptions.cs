/*
 * Lists how long a reader stays awake before returning to power saving. Each member's number
 * equals its delay in seconds, as stated by its Name. Every member has the same WRE120 and WRE121K
 * availability entries and a MinFWVersionAvailability.
 */
using RALLARIO.Localization;

namespace RALLARIO.SDK
{
    [Translatable]
    public enum ReturnToPowerLowTimeoutOptions
    {
        /// <summary>
        /// Never is 0, so default(ReturnToPowerLowTimeoutOptions) means the reader does not return
        /// to power saving after waking.
        /// </summary>
        [DevicePropertyValue(Order = 1, Name = "Never", Description = "Reader will not return to power saving mode after waking up")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Never = 0,

        [DevicePropertyValue(Order = 2, Name = "5 seconds", Description = "Reader will return to power saving mode after 5 seconds after waking up")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        FiveSeconds = 5,

        /// <summary>
        /// TenSeconds has the same value, 10, as PowerTimeout.TenSeconds, but here it times the
        /// return to power saving after waking.
        /// </summary>
        [DevicePropertyValue(Order = 3, Name = "10 seconds", Description = "Reader will return to power saving mode after 10 seconds after waking up")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        TenSeconds = 10,

        [DevicePropertyValue(Order = 4, Name = "30 seconds", Description = "Reader will return to power saving mode after 30 seconds after waking up")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        ThirtySeconds = 30,

        /// <summary>
        /// OneMinute is 60 seconds; Order runs from 1 to 5 in step with the ascending values.
        /// </summary>
        [DevicePropertyValue(Order = 5, Name = "1 minute", Description = "Reader will return to power saving mode after 1 minute after waking up")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        OneMinute = 60
    }
}
