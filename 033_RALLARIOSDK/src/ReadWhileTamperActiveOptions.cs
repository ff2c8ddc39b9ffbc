/*
 * Chooses whether reading and keypad stay active while the tamper alarm is on; both options are
 * marked available on WRE120 and WRE121K.
 */
using RALLARIO.Localization;

namespace RALLARIO.SDK
{
    [Translatable]
    public enum ReadWhileTamperActiveOptions
    {
        [DevicePropertyValue(Order = 1, Name = "Reading and keypad enabled", Description = "The reader operates standardly when tamper alarm is active")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Read = 1,
        
        /// <summary>
        /// The values are 1 and 3, with no member for 2, so an option's value differs from its
        /// position and its Order.
        /// </summary>
        [DevicePropertyValue(Order = 2, Name = "Reading and keypad disabled", Description = "The reader reading and keypad are supressed when tamper alarm is active")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        SupressRead = 3,
    }
}
