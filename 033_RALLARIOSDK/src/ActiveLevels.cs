/*
 * Lists the two signal polarities an input or output can use, numbered from 1 so 0 is not a
 * defined member. Each value carries attributes marking it available for WRE120 and WRE121K
 * devices from firmware version 0 upward, plus the order, name and description shown for it.
 */
using RALLARIO.Localization;

namespace RALLARIO.SDK
{
    [Translatable]
    public enum ActiveLevels
    {
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE121K)]
        [MinFWVersionAvailability(FWVersionUint32 = 0U)]
        [DevicePropertyValue(Order = 1, Name = "Active low", Description = "Input/output is active on low level (GND signal connected)")]
        Active_Low = 1,
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.WRE121K)]
        [MinFWVersionAvailability(FWVersionUint32 = 0U)]
        [DevicePropertyValue(Order = 2, Name = "Active high", Description = "Input/output is active on high level (GND signal NOT connected)")]
        Active_High = 2,
    }
}
