/*
 * Holds one logged event: the parking, person, checkpoint, event type, system and user it relates
 * to, plus a user event code, a timestamp and flags. Each serializable setter updates its field
 * and sets Changed only when the value actually differs. Changed raises OnChanged only on a
 * false-to-true transition. Since Changed starts true, no event fires until a caller first resets
 * it. PMEventFull extends this class with display strings.
 */
using System;

using RALLARIO.XmlLoadSave;

using VallaFen.Core;

namespace VallaFen.Core
{
	public class PMEvent : XmlLoadSave
	{
    public event EventHandler OnChanged;

    private bool _changed = true;
    public bool Changed
    {
      get { return _changed; }
      set
      {
        if (_changed != value)
        {
          _changed = value;
          if (OnChanged != null & value)
            OnChanged(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Id is a long, unlike the int ids of the other records here, and the full constructor takes
    /// it as long too.
    /// </summary>
    private long _id = 0;
    [XmlSerializable()]
    public long Id
    {
      get { return _id; }
      set
      {
        if (_id != value)
        {
          _id = value;
          Changed = true;
        }
      }
    }

    private int _id_Parking = 0;
    [XmlSerializable()]
    public int Id_Parking
    {
      get { return _id_Parking; }
      set
      {
        if (_id_Parking != value)
        {
          _id_Parking = value;
          Changed = true;
        }
      }
    }

    private int _id_Person = 0;
    [XmlSerializable()]
    public int Id_Person
    {
      get { return _id_Person; }
      set
      {
        if (_id_Person != value)
        {
          _id_Person = value;
          Changed = true;
        }
      }
    }

    private int _id_Checkpoint = 0;
    [XmlSerializable()]
    public int Id_Checkpoint
    {
      get { return _id_Checkpoint; }
      set
      {
        if (_id_Checkpoint != value)
        {
          _id_Checkpoint = value;
          Changed = true;
        }
      }
    }

    private int _id_EventType = 0;
    [XmlSerializable()]
    public int Id_EventType
    {
      get { return _id_EventType; }
      set
      {
        if (_id_EventType != value)
        {
          _id_EventType = value;
          Changed = true;
        }
      }
    }

    private int _systemId = 0;
    [XmlSerializable()]
    public int SystemId
    {
      get { return _systemId; }
      set
      {
        if (_systemId != value)
        {
          _systemId = value;
          Changed = true;
        }
      }
    }
    private int _userEventCode = 0;
    [XmlSerializable()]
    public int UserEventCode
    {
      get { return _userEventCode; }
      set
      {
        if (_userEventCode != value)
        {
          _userEventCode = value;
          Changed = true;
        }
      }
    }

    /// <summary>
    /// Initialized to the local time at construction, so an instance built with the parameterless
    /// constructor is stamped with its creation time.
    /// </summary>
    private DateTime _dateTime = System.DateTime.Now;
    [XmlSerializable()]
    public DateTime DateTime
    {
      get { return _dateTime; }
      set
      {
        if (_dateTime != value)
        {
          _dateTime = value;
          Changed = true;
        }
      }
    }

    private int _flags = 0;
    [XmlSerializable()]
    public int Flags
    {
      get { return _flags; }
      set
      {
        if (_flags != value)
        {
          _flags = value;
          Changed = true;
        }
      }
    }

    private int _id_User = 0;
    [XmlSerializable()]
    public int Id_User
    {
      get { return _id_User; }
      set
      {
        if (_id_User != value)
        {
          _id_User = value;
          Changed = true;
        }
      }
    }

    public PMEvent()
      : base()
    {

    }

    /// <summary>
    /// Assigns fields directly without calling setters, so building an event raises no OnChanged
    /// and leaves Changed true. The field initializer's DateTime.Now is replaced by dateTime.
    /// </summary>
    public PMEvent(long id, int id_Parking, int id_Person, int id_Checkpoint, int id_EventType, int systemId, int userEventCode, System.DateTime dateTime, int flags, int id_User)
      : this()
    {
      _id = id;
      _id_Parking = id_Parking;
      _id_Person = id_Person;
      _id_Checkpoint = id_Checkpoint;
      
      _systemId = systemId;
      _userEventCode = userEventCode;
      _id_EventType = id_EventType;
      
      _dateTime = dateTime;
      _flags = flags;
      _id_User = id_User;
    }
  }
}
