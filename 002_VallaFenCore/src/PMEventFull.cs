/*
 * Extends an event record with the resolved names and descriptions needed to display or export it,
 * plus formatting helpers. Date and time text come from static format strings shared by every
 * instance. Person and operator names are assembled from family, name and title parts. Icon and
 * Description are not stored; they are requested from whoever subscribes to ImageQuery and
 * EventDescriptionQuery, and Description falls back to the stored EventDescription. ToString and
 * ToCsvLine flatten the record into one line of text.
 */
using System;
using System.Diagnostics;

namespace VallaFen.Core
{
  public class PMEventFull : PMEvent
  {
    /// <summary>
    /// Shared by all instances. An empty string selects the culture's long date or long time
    /// pattern in DateString and TimeString.
    /// </summary>
    public static string DateFormatString = string.Empty;
    public static string TimeFormatString = string.Empty;

    /// <summary>
    /// With more than one subscriber, invoking a value-returning delegate yields only the last
    /// handler's result.
    /// </summary>
    public delegate System.Drawing.Image ImageQueryEventHandler(PMEvent sender, EventArgs e);
    public event ImageQueryEventHandler ImageQuery;
    public delegate string EventDescriptionQueryEventHandler(PMEvent sender, EventArgs e);
    public event EventDescriptionQueryEventHandler EventDescriptionQuery;

    public System.Drawing.Image Icon
    {
      get 
      {
        // Writes a debug trace line on every read, then returns the handler's image, or null when
        // nobody has subscribed.
        Debug.WriteLine(string.Format("Image query {0}", Id));
        if (ImageQuery != null)
          return ImageQuery(this, EventArgs.Empty);
        else
          return null;
      }
    }

    public string Description
    {
      get 
      {
        // A subscribed handler fully overrides the stored EventDescription, even if it returns
        // null or an empty string.
        if (EventDescriptionQuery != null)
          return EventDescriptionQuery(this, EventArgs.Empty);
        else
          return EventDescription;
      }
    }

    public string DateString
    {
      get
      {
        string str = string.Empty;
        // An invalid custom format makes ToString throw a FormatException. The exception's message
        // is then returned as the date text, so this getter itself does not throw.
        if (DateFormatString == string.Empty)
          str = DateTime.ToLongDateString();
        else
        {
          try { str = DateTime.ToString(DateFormatString); }
          catch (Exception e) { str = e.Message; }
        }

        return str;
      }
    }

    public string TimeString
    {
      get
      {
        string str = string.Empty;
        // Mirrors DateString: an empty format gives the long time pattern, and a bad format gives
        // the exception message.
        if (TimeFormatString == string.Empty)
          str = DateTime.ToLongTimeString();
        else
        {
          try { str = DateTime.ToString(TimeFormatString); }
          catch (Exception e) { str = e.Message; }
        }

        return str;
      }
    }

    private string _parkingName = string.Empty;
    [RALLARIO.XmlLoadSave.XmlSerializable()]
    public string ParkingName
    {
      get { return _parkingName; }
      set
      {
        if (_parkingName != value)
        {
          _parkingName = value;
          Changed = true;
        }
      }
    }

    private string _personName = string.Empty;
    [RALLARIO.XmlLoadSave.XmlSerializable()]
    public string PersonName
    {
      get { return _personName; }
      set
      {
        if (_personName != value)
        {
          _personName = value;
          Changed = true;
        }
      }
    }

    private string _personFamily = string.Empty;
    [RALLARIO.XmlLoadSave.XmlSerializable()]
    public string PersonFamily
    {
      get { return _personFamily; }
      set
      {
        if (_personFamily != value)
        {
          _personFamily = value;
          Changed = true;
        }
      }
    }

    private string _personTitle = string.Empty;
    [RALLARIO.XmlLoadSave.XmlSerializable()]
    public string PersonTitle
    {
      get { return _personTitle; }
      set
      {
        if (_personTitle != value)
        {
          _personTitle = value;
          Changed = true;
        }
      }
    }

    /// <summary>
    /// Joins family, name and title, skipping empty parts. Family F, name N and title T give "F N,
    /// T"; with family empty the result is "N, T"; with only a title it is "T"; if all are empty it
    /// is an empty string.
    /// </summary>
    public string PersonString
    {
      get
      {
        string str = PersonFamily;
        if (PersonName != string.Empty)
          if (str == string.Empty)
            str = PersonName;
          else
            str += " " + PersonName;

        if (PersonTitle != string.Empty)
          if (str == string.Empty)
            str = PersonTitle;
          else
            str += ", " + PersonTitle;

        return str;
      }
    }


    private string _groupName = string.Empty;
    [RALLARIO.XmlLoadSave.XmlSerializable()]
    public string GroupName
    {
      get { return _groupName; }
      set
      {
        if (_groupName != value)
        {
          _groupName = value;
          Changed = true;
        }
      }
    }

    private string _checkpointName = string.Empty;
    [RALLARIO.XmlLoadSave.XmlSerializable()]
    public string CheckpointName
    {
      get { return _checkpointName; }
      set
      {
        if (_checkpointName != value)
        {
          _checkpointName = value;
          Changed = true;
        }
      }
    }

    private string _eventDescription = string.Empty;
    [RALLARIO.XmlLoadSave.XmlSerializable()]
    public string EventDescription
    {
      get { return _eventDescription; }
      set
      {
        if (_eventDescription != value)
        {
          _eventDescription = value;
          Changed = true;
        }
      }
    }

    private string _controllerDescription = string.Empty;
    [RALLARIO.XmlLoadSave.XmlSerializable()]
    public string ControllerDescription
    {
      get { return _controllerDescription; }
      set
      {
        if (_controllerDescription != value)
        {
          _controllerDescription = value;
          Changed = true;
        }
      }
    }

    private string _userEventDescription = string.Empty;
    [RALLARIO.XmlLoadSave.XmlSerializable()]
    public string UserEventDescription
    {
      get { return _userEventDescription; }
      set
      {
        if (_userEventDescription != value)
        {
          _userEventDescription = value;
          Changed = true;
        }
      }
    }

    private string _operatorFamily = string.Empty;
    [RALLARIO.XmlLoadSave.XmlSerializable()]
    public string OperatorFamily
    {
      get { return _operatorFamily; }
      set
      {
        if (_operatorFamily != value)
        {
          _operatorFamily = value;
          Changed = true;
        }
      }
    }

    private string _operatorName = string.Empty;
    [RALLARIO.XmlLoadSave.XmlSerializable()]
    public string OperatorName
    {
      get { return _operatorName; }
      set
      {
        if (_operatorName != value)
        {
          _operatorName = value;
          Changed = true;
        }
      }
    }

    private string _operatorTitle = string.Empty;
    [RALLARIO.XmlLoadSave.XmlSerializable()]
    public string OperatorTitle
    {
      get { return _operatorTitle; }
      set
      {
        if (_operatorTitle != value)
        {
          _operatorTitle = value;
          Changed = true;
        }
      }
    }

    /// <summary>
    /// Uses the same joining rule as PersonString, applied to the operator fields.
    /// </summary>
    public string OperatorString
    {
      get
      {
        string str = OperatorFamily;
        if (OperatorName != string.Empty)
          if (str == string.Empty)
            str = OperatorName;
          else
            str += " " + OperatorName;

        if (OperatorTitle != string.Empty)
          if (str == string.Empty)
            str = OperatorTitle;
          else
            str += ", " + OperatorTitle;
        return str;
      }
    }

    /// <summary>
    /// There is no parameterless constructor here, so instances come only from this one. Fields are
    /// assigned directly, so Changed stays true and no event fires.
    /// </summary>
    public PMEventFull(long id, int id_Parking, int id_Person, int id_Checkpoint, int id_EventType, int systemId, int userEventCode, DateTime dateTime, int flags, int id_User, 
      string parkingName, string personName, string personFamily, string personTitle, string groupName, string checkpointName, string eventDescription, string controllerDescription, string userEventDescription, 
      string operatorFamily, string operatorName, string operatorTitle)
      :base(id, id_Parking, id_Person, id_Checkpoint, id_EventType, systemId, userEventCode, dateTime, flags, id_User)
    {
      _parkingName = parkingName;
      _personName = personName;
      _personFamily = personFamily;
      _personTitle = personTitle;
      _groupName = groupName;
      _checkpointName = checkpointName;
      _eventDescription = eventDescription;
      _controllerDescription = controllerDescription;
      _userEventDescription = userEventDescription;
      _operatorFamily = operatorFamily;
      _operatorName = operatorName;
      _operatorTitle = operatorTitle; 
    }

    /// <summary>
    /// Joins thirteen values with ", ": date and time text, the raw name and description fields,
    /// and operator family and name. Operator title and UserEventDescription are not included, and
    /// no value is quoted.
    /// </summary>
    public override string ToString()
    {
      return string.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}",
        DateString, TimeString, _parkingName, _personName, _personFamily, _personTitle, _groupName, _checkpointName, _eventDescription, _controllerDescription, EventDescription, 
        _operatorFamily, _operatorName);
    }

    /// <summary>
    /// Emits nine fields separated by "; ", with a trailing semicolon at the end of the line.
    /// Person and operator appear as the combined strings from PersonString and OperatorString, and
    /// dates follow the shared format strings.
    /// </summary>
    public string ToCsvLine()
    {
      return string.Format("{0}; {1}; {2}; {3}; {4}; {5}; {6}; {7}; {8};", 
        DateString, TimeString, ParkingName, CheckpointName, EventDescription, UserEventDescription, GroupName, PersonString, OperatorString);
    }
  }
}
