/*
 * Holds a group record with name, note, display colors and flags, plus a list of PMGroupFolder
 * entries. Scalar setters set Changed only on a real change, and Changed raises OnChanged on the
 * false-to-true transition. The Folders list is outside this tracking.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
	public class PMGroup : XmlLoadSave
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

    /// <summary>
    /// Defaults follow the system window colors, so a new group looks like ordinary window text
    /// until colors are given.
    /// </summary>
    private Color _textColor = SystemColors.WindowText;
    [XmlSerializable()]
    public Color TextColor
    {
      get { return _textColor; }
      set
      {
        if (_textColor != value)
        {
          _textColor = value;
          Changed = true;
        }
      }
    }

    private Color _backgroundColor = SystemColors.Window;
    [XmlSerializable()]
    public Color BackgroundColor
    {
      get { return _backgroundColor; }
      set
      {
        if (_backgroundColor != value)
        {
          _backgroundColor = value;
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
        // Edits bit 0x1 of _flags directly and sets Changed itself, leaving the other flag bits
        // untouched.
        if (Deleted != value)
        {
          if (value)
            _flags |= 0x1;
          else
            _flags &= ~0x1;

          Changed = true;
        }
      }
    }

    /// <summary>
    /// Adding, removing or replacing folders never touches Changed or raises OnChanged, and the
    /// setter also accepts null.
    /// </summary>
    private List<PMGroupFolder> _folders = new List<PMGroupFolder>();

    public List<PMGroupFolder> Folders
    {
      get { return _folders; }
      set { _folders = value; }
    }

    public PMGroup()
    {

    }

    /// <summary>
    /// The parameter order is background before text. Fields are assigned directly, so Changed
    /// stays true and the Folders list starts empty.
    /// </summary>
    public PMGroup(int id, string name, string note, Color backgroundColor, Color textColor, int flags)
      :this()
    {
      _id = id;
      _name = name;
      _note = note;
      _backgroundColor = backgroundColor;
      _textColor = textColor;
      _flags = flags;
    }
  }
}
