/*
 * Lists buzzer volume levels from disabled up to full volume, numbered 1 to 7 so each member's
 * Order equals its value and 0 is not a member. Every level carries the same availability
 * attributes: WRE120 and WRE121K devices, from firmware version 0 upward.
 */
using RALLARIO.Localization;

namespace RALLARIO.SDK
{
    [Translatable]
    public enum BuzzerVolumes
    {
        /// <summary>
        /// Disabled is 1, not 0, so default(BuzzerVolumes) holds a value that is not a member and
        /// that Enum.IsDefined rejects.
        /// </summary>
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE121K)]
        [MinFWVersionAvailability(FWVersionUint32 = 0U)]
        [DevicePropertyValue(Order = 1, Name = "Disabled", Description = "Buzzer is disabled")]
        Disabled = 1,
        /// <summary>
        /// Each member name gives a percentage, but the numeric value is only its rank: L2Percent
        /// is 2, L5Percent 3 and L100Percent 7. Casting a percentage such as 5 gives L50Percent,
        /// not L5Percent.
        /// </summary>
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE121K)]
        [MinFWVersionAvailability(FWVersionUint32 = 0U)]
        [DevicePropertyValue(Order = 2, Name = "2 percent", Description = "Buzzer volume is set to 2 percent")]
        L2Percent = 2,
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE121K)]
        [MinFWVersionAvailability(FWVersionUint32 = 0U)]
        [DevicePropertyValue(Order = 3, Name = "5 percent", Description = "Buzzer volume is set to 5 percent")]
        L5Percent = 3,
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE121K)]
        [MinFWVersionAvailability(FWVersionUint32 = 0U)]
        [DevicePropertyValue(Order = 4, Name = "10 percent", Description = "Buzzer volume is set to 10 percent")]
        L10Percent = 4,
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE121K)]
        [MinFWVersionAvailability(FWVersionUint32 = 0U)]
        [DevicePropertyValue(Order = 5, Name = "20 percent", Description = "Buzzer volume is set to 20 percent")]
        L20Percent = 5,
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE121K)]
        [MinFWVersionAvailability(FWVersionUint32 = 0U)]
        [DevicePropertyValue(Order = 6, Name = "50 percent", Description = "Buzzer volume is set to 50 percent")]
        L50Percent = 6,
        /// <summary>
        /// The highest level. A new level needs the next value and a matching Order, plus both
        /// device availability attributes, to follow the pattern every other member uses.
        /// </summary>
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE121K)]
        [MinFWVersionAvailability(FWVersionUint32 = 0U)]
        [DevicePropertyValue(Order = 7, Name = "100 percent", Description = "Buzzer volume is set to 100 percent")]
        L100Percent = 7,
    }
}
