/*
 * Holds a folder record with its own id, an Id_Folder reference, a name and a path. A setter marks
 * Changed only when the value differs, and OnChanged fires on the false-to-true transition.
 */
using System;

using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
	public class PMFolder : XmlLoadSave
	{
    public event EventHandler OnChanged;

    private bool _changed = true;
    /// <summary>
    /// Starts true, so setters raise no OnChanged until a caller first sets this to false.
    /// </summary>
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

    private int _id_Folder = 0;
    [XmlSerializable()]
    public int Id_Folder
    {
      get { return _id_Folder; }
      set
      {
        if (_id_Folder != value)
        {
          _id_Folder = value;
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

    private string _path = string.Empty;
    [XmlSerializable()]
    public string Path
    {
      get { return _path; }
      set
      {
        if (_path != value)
        {
          _path = value;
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

    public PMFolder()
    {

    }

    /// <summary>
    /// Sets fields directly, so Changed stays true and no event fires. Path is not a parameter and
    /// stays empty until assigned.
    /// </summary>
    public PMFolder(int id, int id_folder, string name, int flags)
    {
      _id = id;
      _id_Folder = id_folder;
      _name = name;
      _flags = flags;
    }
  }
}
