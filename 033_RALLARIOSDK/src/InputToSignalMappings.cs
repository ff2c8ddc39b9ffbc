using RALLARIO.Localization;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Enumeration of possible output signals
    /// </summary>
    [Translatable]
    public enum InputToSignalMappings
    {
        /// <summary>
        /// Input mapping is disabled
        /// </summary>
        [DevicePropertyValue(1, "Disabled", "Input mapping is disabled")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Disabled = 0x01,
        /// <summary>
        /// Render LED bar - red
        /// </summary>
        [DevicePropertyValue(2, "LED Bar - Red", "Input is mapped to render the LED bar to RED color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Red = 0x02,
        /// <summary>
        /// Render LED bar - green
        /// </summary>
        [DevicePropertyValue(3, "LED Bar - Green", "Input is mapped to render the LED bar to GREEN color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Green = 0x03,
        /// <summary>
        /// Render LED bar - blue
        /// </summary>
        [DevicePropertyValue(4, "LED Bar - Blue", "Input is mapped to render the LED bar to BLUE color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Blue = 0x04,
        /// <summary>
        /// Render LED bar- yellow
        /// </summary>
        [DevicePropertyValue(5, "LED Bar - Yellow", "Input is mapped to render the LED bar to YELLOW color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Yellow = 0x05,
        /// <summary>
        /// Render LED bar - purple
        /// </summary>
        [DevicePropertyValue(6, "LED Bar - Purple", "Input is mapped to render the LED bar to PURPLE color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Purple = 0x06,
        /// <summary>
        /// Render LED bar - cyan
        /// </summary>
        [DevicePropertyValue(7, "LED Bar - Cyan", "Input is mapped to render the LED bar to CYAN color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Cyan = 0x07,
        /// <summary>
        /// Render LED bar - white
        /// </summary>
        [DevicePropertyValue(8, "LED Bar - White", "Input is mapped to render the LED bar to WHITE color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        White = 0x08,
        /// <summary>
        /// Render LED bar - orange
        /// </summary>
        [DevicePropertyValue(9, "LED Bar - Orange", "Input is mapped to render the LED bar to ORANGE color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Orange = 0x09,
        /// <summary>
        /// Render LED bar - black
        /// </summary>
        [DevicePropertyValue(10, "LED Bar - Black", "Input is mapped to render the LED bar to BLACK color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Black = 0x0A,
        /// <summary>
        /// Render LED bar - custom #1
        /// </summary>
        [DevicePropertyValue(11, "LED Bar - Custom #1", "Input is mapped to render the LED bar to CUSTOM #1 color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Custom1 = 0x0B,
        /// <summary>
        /// Render LED bar - custom #2
        /// </summary>
        [DevicePropertyValue(12, "LED Bar - Custom #2", "Input is mapped to render the LED bar to CUSTOM #2 color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Custom2 = 0x0C,
        /// <summary>
        /// Render LED bar - custom #3
        /// </summary>
        [DevicePropertyValue(13, "LED Bar - Custom #3", "Input is mapped to render the LED bar to CUSTOM #3 color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Custom3 = 0x0D,
        /// <summary>
        /// Render LED bar - custom #4
        /// </summary>
        [DevicePropertyValue(14, "LED Bar - Custom #4", "Input is mapped to render the LED bar to CUSTOM #4 color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Custom4 = 0x0E,
        /// <summary>
        /// Render LDO lock icon - red
        /// </summary>
        [DevicePropertyValue(15, "Lock - red", "Input is mapped to render the lock icon to RED color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Lock_Red = 0x10,
        /// <summary>
        /// Render LED lock icon - green
        /// </summary>
        [DevicePropertyValue(16, "Lock - green", "Input is mapped to render the lock icon to GREEN color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Lock_Green = 0x11,
        /// <summary>
        /// Render LED lock icon - blue
        /// </summary>
        [DevicePropertyValue(17, "Lock - blue", "Input is mapped to render the lock icon to BLUE color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Lock_Blue = 0x12,
        /// <summary>
        /// Render LED lock icon - yellow
        /// </summary>
        [DevicePropertyValue(18, "Lock - yellow", "Input is mapped to render the lock icon to YELLOW color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Lock_Yellow = 0x13,
        /// <summary>
        /// Render LED lock icon - purple
        /// </summary>
        [DevicePropertyValue(19, "Lock - purple", "Input is mapped to render the lock icon to PURPLE color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Lock_Purple = 0x14,
        /// <summary>
        /// Render LED lock icon - cyan
        /// </summary>
        [DevicePropertyValue(20, "Lock - cyan", "Input is mapped to render the lock icon to CYAN color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Lock_Cyan = 0x15,
        /// <summary>
        /// Render LED lock icon - white
        /// </summary>
        [DevicePropertyValue(21, "Lock - white", "Input is mapped to render the lock icon to WHITE color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Lock_White = 0x16,
        /// <summary>
        /// Render LED lock icon - orange
        /// </summary>
        [DevicePropertyValue(22, "Lock - orange", "Input is mapped to render the lock icon to ORANGE color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Lock_Orange = 0x17,
        /// <summary>
        /// Render LED lock icon - black
        /// </summary>
        [DevicePropertyValue(23, "Lock - black", "Input is mapped to render the lock icon to BLACK color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Lock_Black = 0x18,
        /// <summary>
        /// Render LED lock icon - custom #1
        /// </summary>
        [DevicePropertyValue(24, "Lock - custom #1", "Input is mapped to render the lock icon to CUSTOM #1 color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Lock_Custom1 = 0x19,
        /// <summary>
        /// Render LED lock icon - custom #2
        /// </summary>
        [DevicePropertyValue(25, "Lock - custom #2", "Input is mapped to render the lock icon to CUSTOM #2 color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Lock_Custom2 = 0x1A,
        /// <summary>
        /// Render LED lock icon - custom #3
        /// </summary>
        [DevicePropertyValue(26, "Lock - custom #3", "Input is mapped to render the lock icon to CUSTOM #3 color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Lock_Custom3 = 0x1B,
        /// <summary>
        /// Render LED lock icon - custom #4
        /// </summary>
        [DevicePropertyValue(27, "Lock - custom #4", "Input is mapped to render the lock icon to CUSTOM #4 color")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Lock_Custom4 = 0x1C,
        /// <summary>
        /// Beep with the beeper
        /// </summary>
        [DevicePropertyValue(28, "Beeper", "Input is mapped to beep with the beeper")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability()]
        Buzzer = 0x0F,

        /// <summary>
        /// Put the device in power saving mode
        /// </summary>
        [DevicePropertyValue(29, "Power saving mode", "Input is mapped to put the reader in power saving mode")]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE120)]
        [DeviceTypePropertyValueAvailability(DeviceType.WRE121K)]
        [MinFWVersionAvailability(FWVersionUint32 = 16779542u)]
        LowPower = 0x1D
    }
}
