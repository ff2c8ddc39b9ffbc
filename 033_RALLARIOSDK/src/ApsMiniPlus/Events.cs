/*
 * Gives numbers to I/O states, overload blanking filter levels, reported event kinds and online
 * authorization answers, and declares the handler signature for online authorization requests.
 * EventTypes and OnlineAuthorizationResponse share numbering for matching outcomes, so a cast
 * between them maps, for example, IDExpired (0x11) to InvalidExpired.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
   /// <summary>
   /// Off and On take the implicit values 0 and 1, so casting a raw 0 or 1 status to this type
   /// picks the matching name.
   /// </summary>
   public enum IOStatus : int
   {
      Off,
      On
   }

   /// <summary>
   /// The stored byte values are not consecutive: casting 7 yields a value with no name, whose
   /// ToString returns "7". Code that reads a raw byte can use Enum.IsDefined to tell such values
   /// apart.
   /// </summary>
   public enum OutputOverloadBlankingFilter : byte
   {
      Off = 0,
      Short = 6,
      Medium = 8,
      Long = 10,
      ExtraLong = 80,
   }


   /// <summary>
   /// Every code fits in one byte although the underlying type is int. The ranges 0x16 to 0x3d and
   /// 0x5e to 0xc9 have no names, yet a code from them still converts without error and prints as
   /// its number.
   /// </summary>
   public enum EventTypes : int
   {
      Connected = 0x00,
      Valid = 0x01,
      Invalid = 0x02,
      Unknown = 0x03,
      DoorClosed = 0x04,
      DoorOpened = 0x05,
      Input2On = 0x06,
      Input2Off = 0x07,
      Tamper = 0x08,
      DoorAjar = 0x09,
      ForcedDoor = 0x0a,
      RemoteOpenDoorCommand = 0x0b,
      ZoneAPBAlarm = 0x0c,
      PowerOn = 0x0d,
      UnlicensedID = 0x0e,
      InvalidUserSetting = 0x0f,
      TimeAPBAlarm = 0x10,
      IDExpired = 0x11,
      Invalid_ExpiredID = 0x12,
      CardAlarm = 0x13,
      StrikePulse = 0x14,
      RemoteCommand = 0x15,
      KeypadUnlocked = 0x3e,
      KeypadLocked = 0x3f,
      StrikeReleased = 0x40,
      StrikeClosed = 0x41,
      Output2On = 0x42,
      Output2Off = 0x43,
      Input3On = 0x44,
      Input3Off = 0x45,
      IDSPulse = 0x46,
      IDSOutputOn = 0x47,
      IDSOutputOff = 0x48,
      IDSEvent = 0x49,
      Input3_On = 0x4a,
      Input3_Off = 0x4b,
      Disabled = 0x4c,
      Enabled = 0x4d,
      Invalid_Disabled = 0x4e,
      Denied_Tamper = 0x4f,
      Denied_Disabled = 0x50,
      InvalidRollingCode = 0x51,
      Output1Overload = 0x52,
      Output2Overload = 0x53,
      Output1OverloadAlarm = 0x54,
      Output2OverloadAlarm = 0x55,
      DeniedMediaRead_125kHz_TFEMPr = 0x56,
      DeniedMediaRead_125kHz_Jablotron = 0x57,
      DeniedMediaRead_125kHz_HIDProx = 0x58,
      DeniedMediaRead_1356MHz_32b = 0x59,
      DeniedMediaRead_1356MHz_56b = 0x5a,
      DeniedMediaRead_1356MHz_MobileID = 0x5b,

      /// <summary>
      /// Real time clock failed.
      /// </summary>
      RtcFailed = 0x5c,

      /// <summary>
      /// Real time starts running again.
      /// </summary>
      RtcRestored = 0x5d,

      ExecuteOutput2FunctionRequested = 0xca,
      ExecuteOutput2FunctionDenied = 0xcb,
      RemoteExecuteOutput2FunctionRequested = 0xcc,
      RemoteExecuteOutput2FunctionDenied = 0xcd,
      DiagnosticInformation = 0xce,
      LowBattery = 0xcf,
      ConfigurationParemeterCorrectedByFirmware = 0xd0,
      PermanentStrikeReleaseByScheduleStarted = 0xd1,
      PermanentStrikeReleaseByScheduleStopped = 0xd2,
      PermanentStrikeReleaseAfterDoubleCardReadStopDenied = 0xd3,
      Invalid_LowValidityIndex = 0xd4,
      PermanentStrikeReleaseAfterDoubleCardReadStartDenied = 0xd5,
      PermanentStrikeReleaseAfterDoubleCardReadStarted = 0xd6,
      PermanentStrikeReleaseAfterDoubleCardReadStopped = 0xd7,
      ProgrammerAuthorized = 0xd8,
      Invalid_BeforeValidityOfPermission = 0xd9,
      CannotReadDataFromSector = 0xda,
      InvalidKeyA_ReadData = 0xdb,
      CannotWriteDataToSector = 0xdc,
      InvalidKeyA_WriteData = 0xdd,
      Invalid_CustomerId = 0xde,
      Invalid_SiteId = 0xdf,
      ConfigurationLocked_CustomerId = 0xe0,
      ConfigurationLocked_SiteId = 0xe1,
      ConfigurationUnlocked = 0xe2,
      OnlineAuthorization_UnsupportedResult = 0xe3,
      OnlineAuthorization_UnexpectedResult = 0xe4,
      OnlineAuthorization_Timeout = 0xe5,
      OnlineAuthorization_AuthorizingPreviousID = 0xe6,
      OnlineAuthorization_MissingLicense = 0xe7,
      EventsArchiveOverflow = 0xe8,
      DuressPIN = 0xe9,
      FirmwareInit = 0xea,
      AperioEvent = 0xeb,
      RTCPowerLost = 0xec,
      SingleCardAdded = 0xed,
      SingleCardDeleted = 0xee,
      HardwareAddressChanged = 0xef,
      RemoteConfigurationDownloaded = 0xf0,
      RemoteAccessRightsDownloaded = 0xf1,
      RemoteAccessRightsDeleted = 0xf2,
      ServiceModeStarted_InsertID = 0xf3,
      ServiceModeStarted_DeleteID = 0xf4,
      ServiceMode_AllIDDeleted = 0xf5,
      ServiceModeStopped = 0xf6,
      ServiceMode_IDInserted = 0xf7,
      ServiceMode_IDDeleted = 0xf8,
      TamperOK = 0xf9,
      PINAlarm = 0xfa,
      PINChanged = 0xfb,
      PINInvalid = 0xfc,
      DoorOK = 0xfd,

      /// <summary>
      /// Sits at 0xff, the largest byte value, at the opposite end of the range from Connected at
      /// 0x00.
      /// </summary>
      Disconnected = 0xff,
   }

   /// <summary>
   /// Every code except NotSet and UnsupportedResult equals the EventTypes code for the same
   /// outcome; for example, 0x4e is InvalidDisabled here and Invalid_Disabled there. 0xff is
   /// Disconnected in EventTypes, so casting UnsupportedResult across does not keep its meaning.
   /// </summary>
   public enum OnlineAuthorizationResponse
   {
      NotSet = 0,
      Valid = 0x01,
      Invalid = 0x02,

      Unknown = 0x03,
      InvalidZoneAntipassback = 0x0c,
      InvalidTimeAntipassback = 0x10,
      InvalidExpired = 0x11,
      UnknownKeypadLocked = 0x3f,
      InvalidDisabled = 0x4e,
      InvalidRollingCode = 0x51,

      PINAlarm = 0xfa,
      PINInvalid = 0xfc,

      UnsupportedResult = 0xff,
   }

   /// <summary>
   /// Follows the usual sender-plus-arguments event pattern, so any method taking an object and an
   /// OnlineAuthorizationRequestEventArgs can subscribe.
   /// </summary>
   public delegate void OnlineAuthorizationRequestEventHandler(object sender, OnlineAuthorizationRequestEventArgs e);
}
