using RALLARIO.Localization;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Enumeration of possible time-outs used when reader scans ID card
    /// </summary>
    [Translatable]
    public enum IDReadingCardTimeouts
    {
        /// <summary>
        /// ID reading timeout is disabled
        /// </summary>
        [DevicePropertyValue(1, "Disabled", "ID reading timeout is disabled")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Disabled = 0x01,
        /// <summary>
        /// ID reading timeout is set to 0.5 second
        /// </summary>
        [DevicePropertyValue(2, "0.5 second", "ID reading timeout is set to 0.5 second")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        DHalfSecond = 0x02,
        /// <summary>
        /// ID reading timeout is set to 1 Second
        /// </summary>
        [DevicePropertyValue(3, "1 second", "ID reading timeout is set to 1 second")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        D1Second = 0x03,
        /// <summary>
        /// ID reading timeout is set to 2 Seconds
        /// </summary>
        [DevicePropertyValue(4, "2 seconds", "ID reading timeout is set to 2 seconds")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        D2Seconds = 0x04,
        /// <summary>
        /// ID reading timeout is set to 3 Seconds
        /// </summary>
        [DevicePropertyValue(5, "3 seconds", "ID reading timeout is set to 3 seconds")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        D3Seconds = 0x05,
        /// <summary>
        /// ID reading timeout is set to 5 Seconds
        /// </summary>
        [DevicePropertyValue(6, "5 seconds", "ID reading timeout is set to 5 seconds")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        D5Seconds = 0x06,
        /// <summary>
        /// ID reading timeout is set to 10 Seconds
        /// </summary>
        [DevicePropertyValue(7, "10 seconds", "ID reading timeout is set to 10 seconds")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        D10Seconds = 0x07
    }
}
