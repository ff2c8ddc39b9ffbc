using System;
using RALLARIO.Localization;

namespace RALLARIO.SDK
{
   /// <summary>
   /// Specifies optical signaling device
   /// <para>- SDK specific</para>
   /// </summary>
   public enum OpticSignalDevice
   {
      /// <summary>
      /// Main optical bar
      /// </summary>
      MainBar,

      /// <summary>
      /// Keypad
      /// </summary>
      Keypad,

      /// <summary>
      /// Logo
      /// </summary>
      Logo,

      /// <summary>
      /// Lock Bar
      /// </summary>
      IconLock,
   }

   /// <summary>
   /// LED color
   /// <para>- SDK specific</para>
   /// </summary>
   public enum LED
   {
      /// <summary>
      /// LED is OFF
      /// </summary>
      None,

      /// <summary>
      /// LED is Red
      /// </summary>
      Red,

      /// <summary>
      /// LED is Green
      /// </summary>
      Green,
   }

   ///<!--<Localization, True>-->
   /// <summary>
   /// Optical Signaling Color
   /// <Localization type="Name">OpticalSignalingColor</Localization>
   /// <Localization type="Description">Specifies mobile device's optical signaling color available as a device property.</Localization>
   /// </summary>
   [Translatable]
   public enum OpticSignalColor
   {
      /// <summary>
      /// LED is OFF - SDK specific
      /// </summary>
      [DevicePropertyValue(Order = 0, Name = "Off", Description = "LED is OFF - SDK use only")]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Off = 0,

      /// <summary>
      /// LED is disabled
      /// </summary>
      [DevicePropertyValue(Order = 1, Name = "Disabled", Description = "LED is disabled")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Disabled,

      /// <summary>
      /// LED with red color
      /// </summary>
      [DevicePropertyValue(Order = 2, Name = "Red", Description = "LED is set to RED color")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Red,

      /// <summary>
      /// LED with green color
      /// </summary>
      [DevicePropertyValue(Order = 3, Name = "Green", Description = "LED is set to GREEN color")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Green,

      /// <summary>
      /// LED with blue color
      /// </summary>
      [DevicePropertyValue(Order = 4, Name = "Blue", Description = "LED is set to BLUE color")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Blue,

      /// <summary>
      /// LED with yellow color
      /// </summary>
      [DevicePropertyValue(Order = 5, Name = "Yellow", Description = "LED is set to YELLOW color")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Yellow,

      /// <summary>
      /// LED with purple color
      /// </summary>
      [DevicePropertyValue(Order = 6, Name = "Purple", Description = "LED is set to PURPLE color")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Purple,

      /// <summary>
      /// LED with cyan color
      /// </summary>
      [DevicePropertyValue(Order = 7, Name = "Cyan", Description = "LED is set to CYAN color")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Cyan,

      /// <summary>
      /// LED with white color
      /// </summary>
      [DevicePropertyValue(Order = 8, Name = "White", Description = "LED is set to WHITE color")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      White,

      /// <summary>
      /// LED with orange color
      /// </summary>
      [DevicePropertyValue(Order = 9, Name = "Orange", Description = "LED is set to ORANGE color")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Orange,

      /// <summary>
      /// LED with black color
      /// </summary>
      [DevicePropertyValue(Order = 10, Name = "Black", Description = "LED is set to BLACK color")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Black,

      /// <summary>
      /// LED with custom #1 color
      /// </summary>
      [DevicePropertyValue(Order = 11, Name = "Custom #1", Description = "LED is set to CUSTOM #1 color")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Custom1,

      /// <summary>
      /// LED with custom #2 color
      /// </summary>
      [DevicePropertyValue(Order = 12, Name = "Custom #2", Description = "LED is set to CUSTOM #2 color")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Custom2,

      /// <summary>
      /// LED with custom #3 color
      /// </summary>
      [DevicePropertyValue(Order = 13, Name = "Custom #3", Description = "LED is set to CUSTOM #3 color")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Custom3,

      /// <summary>
      /// LED with custom #4 color
      /// </summary>
      [DevicePropertyValue(Order = 14, Name = "Custom #4", Description = "LED is set to CUSTOM #4 color")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Custom4,
   }
   ///<!--</Localization>-->

   /// <summary>
   /// Device internal communication 
   /// <para>- SDK specific</para>
   /// </summary>
   public enum MasterSlaveStatus
   {
      /// <summary>
      /// Command was created
      /// </summary>
      Created,
      /// <summary>
      /// Command was send
      /// </summary>
      Sent,

      /// <summary>
      /// Command was send and response was received partially, waiting for remaining data.
      /// </summary>
      ReceivedPartialy_WaitingForData,
      /// <summary>
      /// Command was sent, but without response.
      /// </summary>
      TimedOut,
      /// <summary>
      /// Command was send and response was received and checked and contains data without error.
      /// </summary>
      Received_OK,
      /// <summary>
      /// Command was send and response was received and checked and data has incorect checksum.
      /// </summary>
      Received_InvalidSum,
      /// <summary>
      /// Command was send and response was received and checked and data has crc error.
      /// </summary>
      Received_InvalidCrc,

      /// <summary>
      /// Command was send and response was received and checked, but data format was not understood.
      /// </summary>
      Received_InvalidFormat,
      /// <summary>
      /// Command was send and response was received and checked, but slave address was not understood.
      /// </summary>
      Received_InvalidSlaveAddress,
      /// <summary>
      /// Command was send and response was received, but it contains no data.
      /// </summary>
      Received_WithoutData,

      /// <summary>
      /// Initialization exception e.g. when COM port is unavailable
      /// </summary>
      Exception
   }

   /// <summary>
   /// Logo LED backlight intensity
   /// </summary>
   ///<!--<Localization, True>-->
   /// <summary>
   /// Logo Backlight Level
   /// <Localization type="Name">LogoBacklightLevel</Localization>
   /// <Localization type="Description">Specifies mobile device's logo backlight level available as a device property.</Localization>
   /// </summary>
   [Translatable]
   public enum LogoBacklightIntensityLevels
   {
      /// <summary>
      /// Backlight is off
      /// </summary>
      [DevicePropertyValue(Order = 1, Name = "Disabled", Description = "LED is OFF")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Disabled = 1,

      /// <summary>
      /// Backlight - low intensity level
      /// </summary>
      [DevicePropertyValue(Order = 2, Name = "Light", Description = "LED intensity is set to LOW level")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Light,

      /// <summary>
      /// Backlight - medium intensity level
      /// </summary>
      [DevicePropertyValue(Order = 3, Name = "Medium", Description = "LED intensity is set to MEDIUM level")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Medium,

      /// <summary>
      /// Backlight - high intensity level
      /// </summary>
      [DevicePropertyValue(Order = 4, Name = "High", Description = "LED intensity is set to HIGH level")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      High
   }
   ///<!--</Localization>-->

   /// <summary>
   /// Lock LED backlight intensity
   /// </summary>
   ///<!--<Localization, True>-->
   /// <summary>
   /// Lock Bar Backlight Level
   /// <Localization type="Name">LockBarBacklightLevel</Localization>
   /// <Localization type="Description">Specifies mobile device's lock bar backlight level available as a device property.</Localization>
   /// </summary>
   [Translatable]
   public enum LockAndLEDBarIntensityLevels
   {
      /// <summary>
      /// Backlight is off
      /// </summary>
      [DevicePropertyValue(Order = 1, Name = "Disabled", Description = "Backlight is OFF")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Disabled = 1,

      /// <summary>
      /// Backlight - low intensity level
      /// </summary>
      [DevicePropertyValue(Order = 2, Name = "Light", Description = "Backlight is set to low intensity")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Light,

      /// <summary>
      /// Backlight - medium intensity level
      /// </summary>
      [DevicePropertyValue(Order = 3, Name = "Medium", Description = "Backlight is set to medium intensity")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Medium,

      /// <summary>
      /// Backlight - high intensity level
      /// </summary>
      [DevicePropertyValue(Order = 4, Name = "High", Description = "Backlight is set to high intensity")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      High
   }
   ///<!--</Localization>-->

   /// <summary>
   /// Lock LED backlight color
   /// </summary>
   ///<!--<Localization, True>-->
   /// <summary>
   /// Lock indication bar's LED Backlight Color
   /// <Localization type="Name">LockIndicationBarColor</Localization>
   /// <Localization type="Description">Specifies mobile device's lock lock indication bar color available as a device property.</Localization>
   /// </summary>
   [Translatable]
   public enum LockColors
   {
      /// <summary>
      /// Backlight is OFF
      /// </summary>
      [DevicePropertyValue(Order = 1, Name = "Disabled", Description = "Backlight is OFF")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Disabled = 1,

      /// <summary>
      /// Color - red
      /// </summary>
      [DevicePropertyValue(Order = 2, Name = "Red", Description = "Backlight is set to RED")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Red,

      /// <summary>
      /// Color - green
      /// </summary>
      [DevicePropertyValue(Order = 3, Name = "Green", Description = "Backlight is set to GREEN")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Green,

      /// <summary>
      /// Color - yellow
      /// </summary>
      [DevicePropertyValue(Order = 4, Name = "Yellow", Description = "Backlight is set to YELLOW")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Yellow
   }
   ///<!--</Localization>-->

   ///<!--<Localization, True>-->
   /// <summary>
   /// Keypad Function
   /// <Localization type="Name">KeypadFunction</Localization>
   /// <Localization type="Description">Specifies mobile device's keypad function available as a device property.</Localization>
   /// </summary>
   [Translatable]
   public enum KeypadFunctions
   {
      /// <summary>
      /// Keypad is disabled
      /// </summary>
      [DevicePropertyValue(Order = 1, Name = "Disabled", Description = "Keypad is disabled")]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Disabled = 1,

      /// <summary>
      /// Keypad F2 in reason mode
      /// </summary>
      [DevicePropertyValue(Order = 2, Name = "Reason", Description = "Keypad function is set to reason key entering mode")]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Reason,

      /// <summary>
      /// Keypad F2 in code mode
      /// </summary>
      [DevicePropertyValue(Order = 3, Name = "Code", Description = "Keypad function is set to code entering mode")]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Code,

      /// <summary>
      /// Keypad F2 in PIN mode
      /// </summary>
      [DevicePropertyValue(Order = 4, Name = "PIN", Description = "Keypad function is set to PIN entering mode")]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      PIN,

      /// <summary>
      /// Keypad function is unknown
      /// </summary>
      [DevicePropertyValue(Order = 5, Name = "Unknown", Description = "Keypad function is unknown")]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Unknown = 255
   }
   ///<!--</Localization>-->

   ///<!--<Localization, True>-->
   /// <summary>
   /// Keypad Wiegand Format
   /// <Localization type="Name">KeypadWiegandFormat</Localization>
   /// <Localization type="Description">Specifies mobile device's keypad functionality available as a device property.</Localization>
   /// </summary>
   [Translatable]
   public enum Keypad_WiegandFormats
   {
      /// <summary>
      /// Keypad is disabled
      /// </summary>
      [DevicePropertyValue(Order = 1, Name = "Disabled", Description = "Keypad is disabled")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Disabled = 1,

      /// <summary>
      /// Send key after pressed in 4-bit burst
      /// </summary>
      [DevicePropertyValue(Order = 2, Name = "1 key, 4bit", Description = "Send key after pressed in 4-bit burst")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      B1key_4bit,

      /// <summary>
      /// Send key after pressed in 8-bit burst (4-bit key and 4-bit compliment) = Dorado
      /// </summary>
      [DevicePropertyValue(Order = 3, Name = "1 key, 8bit",
        Description = "Send key after pressed in 8-bit burst (4-bit key and 4-bit compliment) = Dorado")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      B1key_8bit,
   }
   ///<!--</Localization>-->

   ///<!--<Localization, True>-->
   /// <summary>
   /// NFC Wiegand Format for 32bit Universal ID Size
   /// <Localization type="Name">NFCWiegandFormatFor32bitUID</Localization>
   /// <Localization type="Description">Specifies mobile device's format of Wiegand output functionality based on Universal ID 32bit available as a device property.</Localization>
   /// </summary>
   [Translatable]
   public enum NFC_WiegandFormatsFor32bitUID
   {
      /// <summary>
      /// NFC 32bitUID is disabled
      /// </summary>
      [DevicePropertyValue(Order = 1, Name = "Disabled", Description = "IDs in selected format are disabled")]

      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Disabled = 1,

      /// <summary>
      /// 32-bit unique identifier reversed - data made from tag's 32 bit unique identifier (UID or CSN), output is 32 bits  (LSB). 
      /// </summary>
      [DevicePropertyValue(Order = 3, Name = "Wiegand 32 bits reversed",
        Description = "Wiegand output 32 data bits, data bytes reversed (LSB)")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W32bitsReversed = 2,

      /// <summary>
      /// 32-bit unique identifier - data made from tag's 32 bit unique identifier (UID or CSN), output is 32 bits  (MSB). 
      /// </summary>
      [DevicePropertyValue(Order = 2, Name = "Wiegand 32 bits", Description = "Wiegand output 32 data bits (MSB)")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W32bits,

      /// <summary>
      /// 34-bit unique identifier - data made from tag's 32 bit unique identifier (UID or CSN), output is 34 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 6, Name = "Wiegand 34 bits",
        Description = "Wiegand output 32 data bits (MSB), first and last parity bits")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.JA_191T, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W34bits = 4,

      /// <summary>
      /// 37-bit unique identifier - data made from tag's 32 bit unique identifier (UID or CSN), output is 37 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 5, Name = "Wiegand 37 bits",
        Description = "Wiegand output 32 data bits, data bytes reversed (LSB), 5 parity bits")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W37bits = 5,

      /// <summary>
      /// Output facility code is 0x01, 16-bit unique identifier - data made from tag's 32 bit unique identifier (UID or CSN), output is 26 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 8, Name = "Wiegand 26 bits CSN (f/c 1)",
        Description = "Wiegand output facility code 0x01, 16 data bits (MSB), first and last parity bits")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W26bitsWithDefaultFacility = 6,

      /// <summary>
      /// 24-bit unique identifier - data made from tag's 32 bit unique identifier (UID or CSN), output is 26 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 7, Name = "Wiegand 26 bits CSN",
        Description = "Wiegand output 24 data bits (MSB), first and last parity bits")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.JA_191T, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W26bits = 7,

      /// <summary>
      /// 40-bit unique identifier - data made from tag's 32 bit unique identifier (UID or CSN), output is 40 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 4, Name = "Wiegand 40 bits",
        Description = "Wiegand output 32 data bits (MSB), 8 parity bits")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W40bits = 8,

      /// <summary>
      /// Jablotron interpretation
      /// </summary>
      [DevicePropertyValue(Order = 9, Name = "Jablotron", Description = "Jablotron interpretation")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Jablotron = 11,
   }
   ///<!--</Localization>-->

   ///<!--<Localization, True>-->
   /// <summary>
   /// NFC Wiegand Format for 56bit Universal ID Size
   /// <Localization type="Name">NFCWiegandFormatFor56bitUID</Localization>
   /// <Localization type="Description">Specifies mobile device's format of Wiegand output functionality based on Universal ID 56bit available as a device property.</Localization>
   /// </summary>
   [Translatable]
   public enum NFC_WiegandFormatsFor56bitUID
   {
      /// <summary>
      /// NFC 56bitUID is disabled
      /// </summary>
      [DevicePropertyValue(Order = 1, Name = "Disabled", Description = "IDs in selected format are disabled")]

      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Disabled = 1,

      /// <summary>
      /// 32-bit unique identifier reversed - data made from tag's 56 bit unique identifier (UID or CSN), output is 32 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 5, Name = "Wiegand 32 bits reversed",
        Description = "Wiegand output 32 data bits, data bytes reversed (LSB)")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W32bitsReversed = 2,

      /// <summary>
      /// 32-bit unique identifier - data made from tag's 56 bit unique identifier (UID or CSN), output is 32 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 4, Name = "Wiegand 32 bits", Description = "Wiegand output 32 data bits (MSB)")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W32bits,

      /// <summary>
      /// 34-bit unique identifier - data made from tag's 56 bit unique identifier (UID or CSN), output is 34 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 8, Name = "Wiegand 34 bits",
        Description = "Wiegand output 32 data bits (MSB), first and last parity bits")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W34bits = 4,

      /// <summary>
      /// 37-bit unique identifier - data made from tag's 56 bit unique identifier (UID or CSN), output is 37 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 7, Name = "Wiegand 37 bits",
        Description = "Wiegand output 32 data bits, data bytes reversed (LSB), 5 parity bits")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W37bits = 5,

      /// <summary>
      /// Output facility code is 0x01, 16-bit unique identifier - data made from tag's 56 bit unique identifier (UID or CSN), output is 26 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 10, Name = "Wiegand 26 bits CSN (f/c 1)",
        Description = "Wiegand output facility code 0x01, 16 data bits (MSB), first and last parity bits")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W26bitsWithDefaultFacility = 6,

      /// <summary>
      /// 24-bit unique identifier - data made from tag's 56 bit unique identifier (UID or CSN), output is 26 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 9, Name = "Wiegand 26 bits CSN",
        Description = "Wiegand output 24 data bits (MSB), first and last parity bits")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W26bits = 7,

      /// <summary>
      /// 40-bit unique identifier - data made from tag's 56 bit unique identifier (UID or CSN), output is 40 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 6, Name = "Wiegand 40 bits",
        Description = "Wiegand output 32 data bits (MSB), 8 parity bits")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W40bits = 8,

      /// <summary>
      /// 56-bit unique identifier reversed - data made from tag's 56 bit unique identifier (UID or CSN), output is 56 bits.
      /// </summary>
      [DevicePropertyValue(Order = 3, Name = "Wiegand 56 bits reversed",
        Description = "Wiegand output 56 data bits, data bytes reversed (LSB)")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W56bitsReversed = 9,

      /// <summary>
      /// 56-bit unique identifier - data made from tag's 56 bit unique identifier (UID or CSN), output is 56 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 2, Name = "Wiegand 56 bits", Description = "Wiegand output 56 data bits (MSB)")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W56bits = 10,

      /// <summary>
      /// Jablotron interpretation
      /// </summary>
      [DevicePropertyValue(Order = 11, Name = "Jablotron", Description = "Jablotron interpretation")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.REM191_USB, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Jablotron = 11,
   }
   ///<!--</Localization>-->

   ///<!--<Localization, True>-->
   /// <summary>
   /// Wiegand Output For IMEI
   /// <Localization type="Name">WiegandOutputForIMEI</Localization>
   /// <Localization type="Description">Specifies mobile device's format of Wiegand output functionality based on IMEI available as a device property.</Localization>
   /// </summary>
   [Translatable]
   public enum NFC_WiegandFormatsForIMEI
   {
      /// <summary>
      /// IMEI output is disabled
      /// </summary>
      [DevicePropertyValue(Order = 1, Name = "Disabled", Description = "IDs in selected format are disabled")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Disabled = 1,

      /// <summary>
      /// 32-bit IMEI reversed -  data made from tag's IMEI, output is 32 bits.
      /// </summary>
      [DevicePropertyValue(Order = 4, Name = "Wiegand 32 bits reversed",
        Description = "Wiegand output 32 data bits, data bytes reversed (LSB)")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W32bitsReversed = 2,

      /// <summary>
      /// 32-bit IMEI -  data made from tag's IMEI, output is 32 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 5, Name = "Wiegand 32 bits", Description = "Wiegand output 32 data bits (MSB)")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W32bits,

      /// <summary>
      /// 24-bit REMIO - data made from tag's 24 bit ID for REMIO, output is 26 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 6, Name = "Wiegand 26 bits",
        Description = "Wiegand output 24 data bits (MSB), first and last parity bits")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W26bits = 7,

      /// <summary>
      /// 56-bit IMEI reversed - data made from tag's IMEI, output is 56 bits.
      /// </summary>
      [DevicePropertyValue(Order = 2, Name = "Wiegand 56 bits reversed",
        Description = "Wiegand output 56 data bits, data bytes reversed (LSB)")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W56bitsReversed = 9,

      /// <summary>
      /// 56-bit IMEI  - data made from tag's IMEI, output is 56 bits. 
      /// </summary>
      [DevicePropertyValue(Order = 3, Name = "Wiegand 56 bits", Description = "Wiegand output 56 data bits (MSB)")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      W56bits = 10,
   }
   ///<!--</Localization>-->

   ///<!--<Localization, True>-->
   /// <summary>
   /// Output Function
   /// <Localization type="Name">OutputFunction</Localization>
   /// <Localization type="Description">Specifies output functionality assigned to device as a device property.</Localization>
   /// </summary>
   [Translatable]
   public enum OutputFunctions
   {
      /// <summary>
      /// Output is disabled
      /// </summary>
      [DevicePropertyValue(Order = 1, Name = "Disabled", Description = "Output is disabled")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Disabled = 1,

      /// <summary>
      /// Output level for mobile device tamper status
      /// </summary>
      [DevicePropertyValue(Order = 2, Name = "Tamper - level", Description = "Output signals the status of the tamper")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Tamper_Level,

      /// <summary>
      /// Output pulse of defined length on mobile device tamper
      /// </summary>
      [DevicePropertyValue(Order = 3, Name = "Tamper - pulse",
        Description = "Output signals the tamper with a pulse when it occurs")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      Tamper_Pulse,

      /// <summary>
      /// Output pulse of defined length on mobile device tag reading (RemKey)
      /// </summary>
      [DevicePropertyValue(Order = 4, Name = "Card ID reading - pulse",
        Description = "Output signals the ID reading with a pulse when it occurs")]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
      [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
      [MinFWVersionAvailability(FWVersionUint32 = 0)]
      CardIdRead_Pulse
   }
   ///<!--</Localization>-->
}
