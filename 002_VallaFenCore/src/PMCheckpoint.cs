/*
 * Holds one checkpoint record with its parking, system and module ids, name, note, flags and event
 * code. Each setter flags Changed only when the value differs, and OnChanged fires when Changed
 * goes from false to true. Two bits of Flags are exposed as typed properties: Deleted on bit 0x1
 * and CheckpointType on bit 0x2. Code may read either the raw integer or the typed view. Clone
 * yields a field-by-field copy.
 */
using System;

using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
  public class PMCheckpoint : XmlLoadSave, ICloneable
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

    private int _moduleId = 0;
    [XmlSerializable()]
    public int ModuleId
    {
      get { return _moduleId; }
      set
      {
        if (_moduleId != value)
        {
          _moduleId = value;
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

    public bool Deleted
    {
      get { return (_flags & 0x1) == 0x1; }
      set
      {
        // Routes through the Flags setter, so toggling bit 0x1 also sets Changed, and the other
        // bits are kept.
        if (value != Deleted)
        {
          if (value)
            Flags |= 0x1;
          else
            Flags &= ~0x1;
        }
      }
    }

    public enum CheckpointTypes
    {
      Entry = 0,
      Exit = 1
    }

    /// <summary>
    /// A set bit 0x2 reads as Entry and a clear bit reads as Exit; the enum's numeric values 0 and
    /// 1 are not the bit. Example: Flags 3 gives Deleted true and Entry, while Flags 1 gives
    /// Deleted true and Exit.
    /// </summary>
    public CheckpointTypes CheckpointType
    {
      get
      {
        if ((_flags & 0x2) == 0x2)
          return CheckpointTypes.Entry;
        else
          return CheckpointTypes.Exit;
      }
      set
      {
        if (CheckpointType != value)
        {
          // Edits _flags directly, bypassing the Flags setter, so Changed is set explicitly below.
          if (value == CheckpointTypes.Entry)
            _flags |= 0x2;
          else
            _flags &= ~0x2;
          
          Changed = true;
        }
      }
    }

    /// <summary>
    /// Defaults to -1, unlike the other int fields here, when the parameterless constructor is
    /// used.
    /// </summary>
    private int _eventCode = -1;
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

    public PMCheckpoint()
      : base()
    {

    }

    public PMCheckpoint(int id, int id_Parking, int systemId, int moduleId, string name, string note, int flags, int eventCode)
      : this()
    {
      _id = id;
      _id_Parking = id_Parking;
      _systemId = systemId;
      _moduleId = moduleId;
      _name = name;
      _note = note;
      _flags = flags;
      _eventCode = eventCode;
    }

    /// <summary>
    /// The copy is built through the field-assigning constructor, so it starts with Changed true
    /// and no OnChanged subscribers.
    /// </summary>
    public object Clone()
    {
      return new PMCheckpoint(_id, _id_Parking, _systemId, _moduleId, _name, _note, _flags, _eventCode);
    }
  }
}
