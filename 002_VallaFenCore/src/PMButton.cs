/*
 * Holds one button record as XML-serializable properties with a dirty flag. Each serializable
 * setter compares the new value with the stored one, and only on a real change sets Changed, which
 * raises OnChanged. Because the flag starts true, a new instance raises no event until a caller
 * first sets Changed to false.
 */
using System;

using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
	public class PMButton : XmlLoadSave
	{
    public event EventHandler OnChanged;

    private bool _changed = true;
    public bool Changed
    {
      get { return _changed; }
      set
      {
        // OnChanged fires only on a false-to-true transition. Setting true while already true, or
        // clearing to false, raises nothing.
        if (_changed != value)
        {
          _changed = value;
          if (OnChanged != null & value)
            OnChanged(this, EventArgs.Empty);
        }
      }
    }

    private int _id = 0;
    [XmlSerializable()]
    public int Id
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

    private int _eventCode = 0;
    [XmlSerializable()]
    public int EventCode
    {
      get { return _eventCode; }
      set
      {
        if (_eventCode != value)
        {
          _eventCode = value;
          Changed = true;
        }
      }
    }

    private string _name = string.Empty;
    [XmlSerializable()]
    public string Name
    {
      get { return _name; }
      set
      {
        if (_name != value)
        {
          _name = value;
          Changed = true;
        }
      }
    }

    private string _note = string.Empty;
    [XmlSerializable()]
    public string Note
    {
      get { return _note; }
      set
      {
        if (_note != value)
        {
          _note = value;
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

    public PMButton()
    {

    }

    /// <summary>
    /// Assigns the backing fields directly, so no setter runs, no event is raised and Changed keeps
    /// its initial true.
    /// </summary>
    public PMButton(int id, int systemId, int eventCode, string name, string note, int flags)
      : this()
    {
      _id = id;
      _systemId = systemId;
      _eventCode = eventCode;
      _name = name;
      _note = note;
      _flags = flags;
    }
  }
}
