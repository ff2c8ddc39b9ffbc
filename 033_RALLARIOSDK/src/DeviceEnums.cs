/*
 * Declares numeric codes for firmware kind, encryption mode and execute commands, plus a two-state
 * setting. The members of that setting carry metadata attributes: display order, name and
 * description, a minimum firmware value, and per-device-type availability. The enums hold no logic
 * of their own.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using RALLARIO.Localization;

namespace RALLARIO.SDK
{
    public enum FirmwareType
    {
        Application = 0,
        Bootloader = 1
    }

    public enum Encryption
    {
        None = 0,
        User = 1,
        Factory = 2
    }

    /// <summary>
    /// Test sits at 128, apart from the consecutive codes 0 to 4.
    /// </summary>
    public enum Execute
    {
        Reserved = 0,
        ApplyConfiguration = 1,
        JumpToBootloader = 2,
        Reset = 3,
        ///<summary>
        /// Request returns a device SN in the payload
        ///</summary>
        GetSerialNumber = 4,
        Test = 128,
    }

    /// <summary>
    /// Both members list identical availability attributes for the same four device types, and only
    /// Order, Name and Description differ, so keep the two lists in step when editing.
    /// </summary>
    [Translatable]
    public enum Disabled_Enabled
    {
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.JA_191T, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
        [DevicePropertyValue(Order = 1, Name = "Disabled", Description = "Feature is disabled")]
        Disabled = 0x01,
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.JA_191T, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
        [DevicePropertyValue(Order = 2, Name = "Enabled", Description = "Feature is enabled")]
        Enabled = 0x02,
    }
}
