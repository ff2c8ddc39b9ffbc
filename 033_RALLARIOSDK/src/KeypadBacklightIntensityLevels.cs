using RALLARIO.Localization;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Backlight intensity level
    /// </summary>
    [Translatable]
    public enum KeypadBacklightIntensityLevels
    {
        /// <summary>
        /// Keypad light is disabled
        /// </summary>
        [DevicePropertyValue(1, "Disabled", "LED is OFF")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Disabled = 0x01,
        /// <summary>
        /// Light intensity is set to LOW level
        /// </summary>
        [DevicePropertyValue(2, "Light", "LED intensity is set to LOW level")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Light = 0x02,
        /// <summary>
        /// Light intensity is set to MEDIUM level
        /// </summary>
        [DevicePropertyValue(3, "Medium", "LED intensity is set to MEDIUM level")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Medium = 0x03,
        /// <summary>
        /// Light intensity is set to HIGH level
        /// </summary>
        [DevicePropertyValue(4, "High", "LED intensity is set to HIGH level")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        High = 0x04
    }
}
