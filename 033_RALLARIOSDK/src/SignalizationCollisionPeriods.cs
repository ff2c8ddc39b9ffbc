/*
 * Lists how a reader signals when two signals collide: either the last active signal wins, or the
 * signal switches with a fixed period of 0.5 to 10 seconds. Every member is marked available on
 * WRE120 and WRE121K. Values are consecutive codes from 1 to 7, not times, so a period cannot be
 * read from the number.
 */
using RALLARIO.Localization;

namespace RALLARIO.SDK
{
    [Translatable]
    public enum SignalizationCollisionPeriods
    {
        /// <summary>
        /// LastSignalWins is 1 and no member is 0, so default(SignalizationCollisionPeriods)
        /// matches no option.
        /// </summary>
        [DevicePropertyValue(Order = 1, Name = "Last signal wins", Description = "The reader signals the last active signal when collision occurs")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        LastSignalWins = 1,
            
        /// <summary>
        /// Only LastSignalWins has Order 1; this member and every later one carry Order 2, so Order
        /// alone does not rank the periods.
        /// </summary>
        [DevicePropertyValue(Order = 2, Name = "0.5 second", Description = "The signal is switched in 0.5 second period when collision occurs")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        THalfSecond = 2,

        [DevicePropertyValue(Order = 2, Name = "1 second", Description = "The signal is switched in 1 second period when collision occurs")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        T1Second = 3,

        [DevicePropertyValue(Order = 2, Name = "2 seconds", Description = "The signal is switched in 2 seconds period when collision occurs")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        T2Seconds = 4,

        [DevicePropertyValue(Order = 2, Name = "3 seconds", Description = "The signal is switched in 3 seconds period when collision occurs")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        T3Seconds = 5,

        /// <summary>
        /// T5Seconds has value 6, one after T3Seconds (5), because the codes count options rather
        /// than seconds.
        /// </summary>
        [DevicePropertyValue(Order = 2, Name = "5 seconds", Description = "The signal is switched in 5 seconds period when collision occurs")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        T5Seconds = 6,

        /// <summary>
        /// T10Seconds is the last code, 7, and offers the longest switching period.
        /// </summary>
        [DevicePropertyValue(Order = 2, Name = "10 seconds", Description = "The signal is switched in 10 seconds period when collision occurs")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        T10Seconds = 7
    }
}
