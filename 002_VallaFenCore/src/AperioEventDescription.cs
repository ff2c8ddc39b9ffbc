/*
 * Maps one-byte event codes to translatable texts and offers a lazily built list of instances, one
 * per known code, for display. GetDescription switches on the code and returns the current value
 * of a static translatable string. Each instance holds only a code and renders it through
 * ComboBoxString. LoadStrings hands the instance to TranslationManager and then drops the cached
 * list, so the next Descriptions read builds a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RALLARIO.Winform.Translations;
using System.Collections.Specialized;

namespace VallaFen.Core   
{
  public class AperioEventDescription : ITranslatable
  {
    #region ITranslatable Members

    /// <summary>
    /// Provides the translatable names
    /// </summary>
    
    public NameValueCollection GetNames()
    {
      return TranslationManager.GetNames(this);
    }

    /// <summary>
    /// Loads the translations
    /// </summary>
    public void LoadStrings()
    {
      TranslationManager.LoadStrings(this);
      // Setting the cache to null makes Descriptions rebuild its list on the next read.
      _descriptions = null;
    }

    #endregion

    #region static stuff
    // Translatable strings

    [Translatable]
    static string rsNA = "Event description for code {0} not available";

    /// <summary>
    /// The strings below are static and not readonly, so GetDescription returns whatever value each
    /// one holds at the moment of the call.
    /// </summary>
    [Translatable]
    static string rsConnected = "Connected";
    [Translatable]
    static string rsDisconnected = "Disconnected";
    [Translatable]
    static string rsDeviceHasRestartedAfterAReset = "Device has restarted after a reset";
    [Translatable]
    static string rsSabotageDetected = "Sabotage detected";
    [Translatable]
    static string rsSabotageDetectorInNormalState = "Sabotage detector in normal state";
    [Translatable]
    static string rsBatteryLow = "Battery low";
    [Translatable]
    static string rsBatteryOK = "Battery OK";
    [Translatable]
    static string rsDeviceOffline = "Device offline (no radio contact)";
    [Translatable]
    static string rsDeviceOnline = "Device online";
    [Translatable]
    static string rsRadioDisturbanceDetected = "Radio disturbance detected";
    [Translatable]
    static string rsRadioDisturbanceCleared = "Radio disturbance cleared";
    [Translatable]
    static string rsDeviceAccessedByProgrammingTool = "Device accessed by programming tool";
    [Translatable]
    static string rsRTCFailure = "Error: RTC failure";
    [Translatable]
    static string rsWatchdogReset = "Error: Watchdog reset";
    [Translatable]
    static string rsSeriousFailure = "Error: Serious failure";
    


    /// <summary>
    /// Lookup a description from an id code
    /// </summary>
    /// <param name="eventCode"></param>
    /// <returns></returns>
    public static string GetDescription(byte eventCode)
    {
      // Known codes are sparse: 0, 1, 16 to 23, 32, 64 to 66 and 255. Any other value, such as 2
      // or 100, falls to the default case. With the untranslated string, code 100 then gives
      // "Event description for code 100 not available".
      switch (eventCode)
      {
        case 0:
          return rsConnected;
        case 1:
          return rsDeviceHasRestartedAfterAReset;
        case 16: 
          return rsSabotageDetected;
        case 17:
          return rsSabotageDetectorInNormalState;
        case 18:
          return rsBatteryLow;
        case 19: 
          return rsBatteryOK;
        case 20:
          return rsDeviceOffline;
        case 21:
          return rsDeviceOnline;
        case 22:
          return rsRadioDisturbanceDetected;
        case 23:
          return rsRadioDisturbanceCleared;
        case 32:
          return rsDeviceAccessedByProgrammingTool;
        case 64:
          return rsRTCFailure;
        case 65:
          return rsWatchdogReset;
        case 66:
          return rsSeriousFailure;
        case 255:
          return rsDisconnected;
        default:
          // The code goes in unpadded here, whereas ComboBoxString pads it to three digits.
          return String.Format(rsNA, eventCode.ToString());
      }
    }


    /// <summary>
    /// Null until the first Descriptions read, and null again after each LoadStrings call.
    /// </summary>
    static List<AperioEventDescription> _descriptions = null;

    /// <summary>
    /// A static collection of AperioEventDescriptions for gui purpose
    /// </summary>
    public static List<AperioEventDescription> Descriptions
    {
      get
      {
        if (_descriptions == null)
        {
          _descriptions = new List<AperioEventDescription>();
          // These codes match the switch cases in GetDescription, in the same order. A code added
          // there appears in this list only if it is also added here.
          _descriptions.Add(new AperioEventDescription(0));
          _descriptions.Add(new AperioEventDescription(1));
          _descriptions.Add(new AperioEventDescription(16));
          _descriptions.Add(new AperioEventDescription(17));
          _descriptions.Add(new AperioEventDescription(18));
          _descriptions.Add(new AperioEventDescription(19));
          _descriptions.Add(new AperioEventDescription(20));
          _descriptions.Add(new AperioEventDescription(21));
          _descriptions.Add(new AperioEventDescription(22));
          _descriptions.Add(new AperioEventDescription(23));
          _descriptions.Add(new AperioEventDescription(32));
          _descriptions.Add(new AperioEventDescription(64));
          _descriptions.Add(new AperioEventDescription(65));
          _descriptions.Add(new AperioEventDescription(66));
          _descriptions.Add(new AperioEventDescription(255));
          
        }
        return _descriptions;
      }
    }
      
    #endregion

    #region Properties
    /// <summary>
    /// The default 2 has no case in GetDescription, so an instance built with the parameterless
    /// constructor shows the not-available text.
    /// </summary>
    byte _eventCode = 2;

    public byte EventCode
    {
      get { return _eventCode; }
      set { _eventCode = value; }
    }
   
    #endregion

    #region Construction
    /// <summary>
    /// Initializes an empty new instance of AperioEventDescription
    /// </summary>
    public AperioEventDescription()
    {
    }

    /// <summary>
    /// Initializes an initialized new instance of AperioEventDescription
    /// </summary>
    /// <param name="eventCode"></param>
    public AperioEventDescription(byte eventCode)
      : this()
    {
      _eventCode = eventCode;
    }

    #endregion

    #region methods
    public string ComboBoxString
    {
      // The "000" format pads the code to three digits. With untranslated strings, code 1 gives
      // "001 - Device has restarted after a reset" and code 255 gives "255 - Disconnected".
      get { return _eventCode.ToString("000") + " - " + GetDescription(_eventCode); }
    }
    #endregion
  }
}
