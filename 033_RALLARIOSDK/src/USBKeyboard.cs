/*
 * Option sets for USB keyboard reader settings: letter mapping, capitalization, number mapping,
 * termination key, operating mode and Caps Lock detection. Each enum is marked Translatable. Each
 * member carries the same three kinds of attribute: a MinFWVersionAvailability with
 * FWVersionUint32 of 0, one DeviceTypePropertyValueAvailability per listed device type with
 * Available set to true, and a DevicePropertyValue holding an Order, a display Name and a
 * Description. The numeric value is what the enum stores, while Order is a separate ranking, so
 * the two can differ. Only the termination-key set uses key-specific numbers; the other sets use
 * small values starting at 1.
 */
namespace RALLARIO.SDK
{
    using RALLARIO.Localization;

    /// <summary>
    /// Three letter-mapping choices whose values and Order numbers coincide, 1 to 3; each member
    /// lists both JA_191T and REM191_USB.
    /// </summary>
    [Translatable]
    public enum USBKeyboard_LettersMappingOptions
    {
        /// <summary>
        /// AltCodes is value 1, not 0, so a default-initialized field of this type holds no named
        /// member.
        /// </summary>
        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 1, Name = "ALT keypad (ASCII)", Description = "Reader will map letters from read ID media as Alt codes")]
        AltCodes = 1,

        /// <summary>
        /// CZ_EN has value 2 and Order 2; its Name gives the layout as EN/CZ, the reverse of the
        /// member name.
        /// </summary>
        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 2, Name = "EN/CZ keyboard layout", Description = "Reader will map letters from read ID media to EN/CZ keyboard layout")]
        CZ_EN = 2,

        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 3, Name = "FR keyboard layout", Description = "Reader will map letters from read ID media to FR keyboard layout")]
        FR = 3
    }

    /// <summary>
    /// Two capitalization choices, values 1 and 2, listed for the same two device types as the
    /// letter mapping.
    /// </summary>
    [Translatable]
    public enum USBKeyboard_CapitalizationOfLettersOptions
    {
        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 1, Name = "Uppercase", Description = "Letters will be carried out in lowercase")]
        Uppercase = 1,

        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 2, Name = "Lowercase", Description = "Letters will be carried out in uppercase")]
        Lowercase = 2
    }

    /// <summary>
    /// Four number-mapping choices; each value equals its Order, 1 to 4, and each member's
    /// Description is the user-facing text carried with it.
    /// </summary>
    [Translatable]
    public enum USBKeyboard_NumbersMappingOptions
    {
        /// <summary>
        /// This AltCodes is a different member from the letter-mapping AltCodes; both are value 1
        /// but belong to different enum types, so they cannot be compared directly without a cast.
        /// </summary>
        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 1, Name = "ALT keypad (ASCII)", Description = "Reader will map numbers from read ID media as Alt codes")]
        AltCodes = 1,

        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 2, Name = "Top row without Shift", Description = "Reader will map numbers from read ID media to top row keypad digits without Shift key pressed")]
        TopRowWithoutShift = 2,

        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 3, Name = "Top row with Shift", Description = "Reader will map numbers from read ID media to top row keypad digits with Shift key pressed")]
        TopRowWithShift = 3,

        /// <summary>
        /// The Num Lock requirement lives only in this Description text; the enum value itself is
        /// just 4.
        /// </summary>
        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 4, Name = "Numeric keypad", Description = "Reader will map numbers from read ID media to numberic keypad - Num Lock has to be turned on")]
        NumericKeypad = 4
    }

    /// <summary>
    /// Unlike the other option sets, values here are key numbers, not 1-based indices: Order runs 1
    /// to 6, while values run 0, 40, 41, 43, 44, 79.
    /// </summary>
    [Translatable]
    public enum USBKeyboard_TerminationKeyOptions
    {
        /// <summary>
        /// None is 0, so the default value of this type means no termination key; it is the only
        /// zero member among these enums.
        /// </summary>
        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 1, Name = "None", Description = "No termination key will be sent")]
        None = 0,

        /// <summary>
        /// Values 40, 41, 43, 44 and 79 coincide with the USB HID keyboard usage IDs of Enter,
        /// Escape, Tab, Spacebar and Right Arrow; for example, Enter is 0x28.
        /// </summary>
        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 2, Name = "Enter", Description = "Enter will be used as termination key")]
        Enter = 40,

        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 3, Name = "ESC", Description = "ESC will be used as termination key")]
        ESC = 41,

        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 4, Name = "TAB", Description = "TAB will be used as termination key")]
        TAB = 43,

        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 5, Name = "Spacebar", Description = "Spacebar will be used as termination key")]
        Spacebar = 44,

        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 6, Name = "Right arrow", Description = "Right arrow will be used as termination key")]
        RightArrow = 79
    }

    /// <summary>
    /// Only REM191_USB has an availability entry on these two members; JA_191T is absent, unlike
    /// every other enum here.
    /// </summary>
    [Translatable]
    public enum USBKeyboard_OperatingModeOptions
    {
        /// <summary>
        /// SendKeys is value 2 but Order 1, and ProgramOperated is value 1 but Order 2, so sorting
        /// by value and by Order gives opposite sequences.
        /// </summary>
        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 1, Name = "Send keys", Description = "Device sends read IDs as keys")]
        SendKeys = 2,

        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 2, Name = "Program controlled", Description = "Device requires controlling program to operate")]
        ProgramOperated = 1
    }

    /// <summary>
    /// Caps Lock detection choices: Disabled is 1 and Enabled is 2, both listed for JA_191T and
    /// REM191_USB; neither is zero, so a default field is unnamed.
    /// </summary>
    [Translatable]
    public enum USBKeyboard_CapsLockDetectionOptions
    {
        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 1, Name = "Disabled", Description = "Automatic detection of Caps lock status will be disabled")]
        Disabled = 1,

        [MinFWVersionAvailability(FWVersionUint32 = 0u)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.JA_191T)]
        [DeviceTypePropertyValueAvailability(Available = true, DeviceType = DeviceType.REM191_USB)]
        [DevicePropertyValue(Order = 2, Name = "Enabled", Description = "Automatic detection of Caps lock status will be enabled")]
        Enabled = 2
    }
}
