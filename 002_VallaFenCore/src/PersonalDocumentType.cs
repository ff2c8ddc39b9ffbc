/*
 * Holds a single-character document type with a description and flags. Edits mark a Changed flag
 * that raises no event, and Tag holds an untracked caller object.
 */
using System;

namespace VallaFen.Core
{
	public class PersonalDocumentType
  {
    private bool _changed = true;
    public bool Changed
    {
      get { return _changed; }
      set { _changed = value; }
    }

    /// <summary>
    /// A space is the unset value, which ToString treats as empty.
    /// </summary>
    private char _documentType = ' ';
    public char DocumentType
    {
      get { return _documentType; }
      set
      {
        if (_documentType != value)
        {
          _documentType = value;
          _changed = true;
        }
      }
    }

    private string _description = string.Empty;
    public string Description
    {
      get { return _description; }

      set
      {
        if (_description != value)
        {
          _description = value;
          _changed = true;
        }
      }
    }

    private int _flags = 0;
    public int Flags
    {
      get { return _flags; }
      set
      {
        if (_flags != value)
        {
          _flags = value;
          _changed = true;
        }
      }
    }

    /// <summary>
    /// Bit 0x1 of Flags. The setter goes through Flags, so a real flip marks Changed.
    /// </summary>
    public bool Deleted
    {
      get { return (_flags & 0x1) == 0x1; }
      set
      {
        if (Deleted != value)
        {
          if (value)
            Flags |= 0x1;
          else
            Flags &= ~0x1;
        }
      }
    }

    private object _tag = null;
    public object Tag
    {
      get { return _tag; }
      set { _tag = value; }
    }

    public PersonalDocumentType()
    {

    }

    /// <summary>
    /// Assigns fields directly, so Changed keeps its initial true.
    /// </summary>
    public PersonalDocumentType(char documentType, string description, int flags)
      : this()
    {
      _documentType = documentType;
      _description = description;
      _flags = flags;
    }

    public override string ToString()
    {
      // Returns "-" only when the type is a space and the description is empty; otherwise returns
      // "T (description)" with the character first.
      if (_documentType == ' ' && _description == string.Empty)
        return "-";

      return string.Format("{0} ({1})", _documentType, _description);
    }
  }
}
