using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using RALLARIO.Winform.Translations;

namespace VallaFen.Core
{
  /// <summary>
  /// The key code of an IDS notice (event 73 of an APS mini Plus reader) with a readable text, as
  /// AperioEventDescription does for lock events. The codes are those of the reader's IDS events
  /// (68 armed, 69 disarmed, 70 pulse, 71 disarm output, 72 arm output).
  /// </summary>
  public class IDSEventDescription : ITranslatable
  {
    public NameValueCollection GetNames()
    {
      return TranslationManager.GetNames(this);
    }

    public void LoadStrings()
    {
      TranslationManager.LoadStrings(this);
      _descriptions = null;
    }

    [Translatable]
    static string rsNA = "IDS event description for code {0} not available";
    [Translatable]
    static string rsArmed = "Armed";
    [Translatable]
    static string rsDisarmed = "Disarmed";
    [Translatable]
    static string rsPulse = "IDS control - pulse";
    [Translatable]
    static string rsDisarm = "IDS control - disarm";
    [Translatable]
    static string rsArm = "IDS control - arm";

    static readonly byte[] Codes = { 68, 69, 70, 71, 72 };

    public static string GetDescription(byte eventCode)
    {
      switch (eventCode)
      {
        case 68:
          return rsArmed;
        case 69:
          return rsDisarmed;
        case 70:
          return rsPulse;
        case 71:
          return rsDisarm;
        case 72:
          return rsArm;
        default:
          return String.Format(rsNA, eventCode.ToString());
      }
    }

    static List<IDSEventDescription> _descriptions = null;

    public static List<IDSEventDescription> Descriptions
    {
      get
      {
        if (_descriptions == null)
        {
          _descriptions = new List<IDSEventDescription>();
          foreach (byte code in Codes)
            _descriptions.Add(new IDSEventDescription(code));
        }
        return _descriptions;
      }
    }

    public byte EventCode { get; set; }

    public IDSEventDescription()
    {
    }

    public IDSEventDescription(byte eventCode)
    {
      EventCode = eventCode;
    }

    public string ComboBoxString
    {
      get { return EventCode.ToString("000") + " - " + GetDescription(EventCode); }
    }
  }
}
