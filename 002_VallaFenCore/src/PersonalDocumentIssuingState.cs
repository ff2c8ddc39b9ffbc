/*
 * Holds a document issuing state code with a description and flags. Edits are tracked in a Changed
 * flag that has no event. Tag carries any caller object and is not tracked.
 */
using System;

namespace VallaFen.Core
{
	public class PersonalDocumentIssuingState
  {
    /// <summary>
    /// Starts true and is only ever set to true by the setters here, never cleared, so callers
    /// reset it themselves.
    /// </summary>
    private bool _changed = true;
    public bool Changed
    {
      get { return _changed; }
      set { _changed = value; }
    }

    private string _stateCode = string.Empty;
    public string StateCode
    {
      get { return _stateCode; }
      set
      {
        if (_stateCode != value)
        {
          _stateCode = value;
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

    public bool Deleted
    {
      get { return (_flags & 0x1) == 0x1; }
      set
      {
        // Goes through Flags, so toggling bit 0x1 marks Changed only when the bit actually flips.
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

    public PersonalDocumentIssuingState()
    {

    }

    public PersonalDocumentIssuingState(string stateCode, string desciption, int flags)
      : this()
    {
      _stateCode = stateCode;
      _description = desciption;
      _flags = flags;
    }

    public override string ToString()
    {
      // Returns "-" when both are empty; otherwise "code (description)". For example, code X with
      // an empty description gives "X ()".
      if (_stateCode == string.Empty && _description == string.Empty)
        return "-";

      return string.Format("{0} ({1})", _stateCode, _description);
    }
  }
}
