/*
 * Describes an event type and carries a nested PMEventTypeSetting holding its display colors,
 * full-screen option and audio file id. The setting is persisted as an XML string through
 * SettingString, which serializes it on read and parses it on write. Changed reports true when
 * either this object or its setting is dirty. Clearing Changed clears both, so one reset covers
 * the pair.
 */
using System;

using RALLARIO.XmlLoadSave;
using System.Drawing;
using System.Xml;
using System.Diagnostics;

using VallaFen.Core;

namespace VallaFen.Core
{
	public class PMEventType : XmlLoadSave
	{
    public event EventHandler OnChanged;

    private bool _changed = true;
    public bool Changed
    {
      // The setting's flag is folded in on read. This class does not subscribe to the setting's
      // OnChanged, so editing Setting does not raise this object's OnChanged.
      get { return _changed || _setting.Changed; }
      set
      {
        // The extra clause lets a false assignment go through when only the setting is dirty, so
        // setting Changed to false resets both flags.
        if (_changed != value || (!value && _setting.Changed))
        {
          _changed = value;

          if(!value)
            _setting.Changed = value;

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

    public bool IsNotLanguageDefined
    {
      // Bit 0x2 of Flags. The setter edits _flags directly and then sets Changed itself.
      get { return (_flags & 0x2) == 0x2; }
      set
      {
        if (IsNotLanguageDefined != value)
        {
          if (value)
            _flags |= 0x2;
          else
            _flags &= ~0x2;

          Changed = true;
        }
      }
    }

    private int _id_File = 0;
    [XmlSerializable()]
    public int Id_File
    {
      get { return _id_File; }
      set
      {
        if (_id_File != value)
        {
          _id_File = value;
          Changed = true;
        }
      }
    }

    private PMEventTypeSetting _setting = new PMEventTypeSetting();

    public PMEventTypeSetting Setting
    {
      get { return _setting; }
    }

    [XmlSerializable()]
    public string SettingString
    {
      get
      {
        XmlDocument doc = new XmlDocument();
        doc.AppendChild(doc.AppendChild(_setting.SaveToXml(doc)));
        return doc.InnerXml;
      }
      set
      {
        try
        {
          // An empty string resets the setting to a default. Otherwise the root element must be
          // named after the setting class; a document with any other root is ignored, but Changed
          // is still set.
          if (value != string.Empty)
          {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(value);

            if (doc.DocumentElement.Name == _setting.GetType().Name)
              _setting.LoadFromXml(doc.DocumentElement);
          }
          else
            _setting = new PMEventTypeSetting();
          
          Changed = true;
        }
        catch
        {
          // On any parse or load failure the setting is replaced by a default before the exception
          // is rethrown. Callers holding the old Setting reference keep the discarded instance.
          _setting = new PMEventTypeSetting();
          throw;
        }
      }
    }

    public PMEventType()
      : base()
    {
    }

    /// <summary>
    /// Parses setting like the SettingString setter but swallows failures: it writes the message to
    /// debug output and keeps a default setting, so construction does not throw on bad XML.
    /// </summary>
    public PMEventType(int id, string name, int flags, int id_File, string setting)
      : this()
    {
      _id = id;
      _name = name;
      _flags = flags;
      _id_File = id_File;

      if (setting != string.Empty)
      {
        try
        {
          XmlDocument doc = new XmlDocument();
          doc.LoadXml(setting);

          if (doc.DocumentElement.Name == _setting.GetType().Name)
            _setting.LoadFromXml(doc.DocumentElement);

        }
        catch (Exception e) 
        {
          Debug.WriteLine(e.Message);
          _setting = new PMEventTypeSetting();
        }
      }
    }
  }

  public class PMEventTypeSetting : XmlLoadSave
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

    private Color _backgroundColor = Color.White;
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

    private Color _textColor = Color.Black;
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

    private bool _fullscreen = false;
    [XmlSerializable()]
    public bool FullScreen
    {
      get { return _fullscreen; }
      set
      {
        if (_fullscreen != value)
        {
          _fullscreen = value;
          Changed = true;
        }
      }
    }

    private int _id_AudioFile = 0;

    /// <summary>
    /// Unlike the other setting properties, this one carries no XmlSerializable attribute.
    /// </summary>
    public int Id_AudioFile
    {
      get { return _id_AudioFile; }
      set
      {
        if (_id_AudioFile != value)
        {
          _id_AudioFile = value;
          Changed = true;
        }
      }
    }

    /// <summary>
    /// Produces hex RGB and drops alpha; doubled braces in the format become literal braces.
    /// Example: the defaults White and Black give "{background-color: #FFFFFF; text-color:
    /// #000000}".
    /// </summary>
    public string ToCss()
    {
      return string.Format("{{background-color: #{0}{1}{2}; text-color: #{3}{4}{5}}}", 
        _backgroundColor.R.ToString("X2"), _backgroundColor.G.ToString("X2"), _backgroundColor.B.ToString("X2"),
        _textColor.R.ToString("X2"), _textColor.G.ToString("X2"), _textColor.B.ToString("X2"));
    }
  }
}
