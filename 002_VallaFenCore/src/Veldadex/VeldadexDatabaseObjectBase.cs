using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core.Veldadex
{
  /// <summary>
  ///   Base class for objects that can be represented in the database.
  /// </summary>
  public abstract class VeldadexDatabaseObjectBase : XmlLoadSave, ICloneable, IChanged, IDatabaseTest, INotifyPropertyChanged
  {
    private bool _changed;
    private int _id;
    private int _flags;

    #region Abstract methods

    /// <summary>
    ///   Randomize some data.
    /// </summary>
    /// <param name="random">An instance of a random number generator.</param>
    public abstract void RandomData(Random random);

    #endregion

    /// <summary>
    ///   Raised when the Changed property goes from false to true.
    /// </summary>
    public event EventHandler OnChanged;

    /// <summary>
    ///   Gets or sets whether this instance has changed since the last time it has been saved.
    /// </summary>
    public bool Changed
    {
      get => _changed;
      set
      {
        if (_changed != value)
        {
          _changed = value;

          if (_changed)
          {
            // Fires only on the false to true step. Further edits while already changed raise
            // nothing, and clearing the flag raises nothing either.
            OnChanged?.Invoke(this, EventArgs.Empty);
          }
        }
      }
    }

    #region Constructors

    protected VeldadexDatabaseObjectBase()
    {
    }

    protected VeldadexDatabaseObjectBase(int id, int flags)
    {
      // Assigns the fields directly, so a record built with its id and flags does not start out
      // changed.
      _id = id;
      _flags = flags;
    }

    #endregion

    #region Database fields

    /// <summary>
    ///   Gets or sets this instance's unique ID.
    /// </summary>
    [XmlSerializable]
    public int Id
    {
      get => _id;
      set
      {
        if (_id != value)
        {
          _id = value;
          Changed = true;
        }
      }
    }

    object IDatabaseTest.Id
    {
      get => Id;
      // The dynamic cast resolves at run time. A boxed int is assigned, but a value with no
      // implicit conversion to int throws instead of failing to compile.
      set => Id = (dynamic)value;
    }

    /// <summary>
    ///   Gets or sets this instance's flags value.
    /// </summary>
    [XmlSerializable]
    public int Flags
    {
      get => _flags;
      set
      {
        if (_flags != value)
        {
          _flags = value;
          Changed = true;
        }
      }
    }

    /// <summary>
    ///   Gets or sets whether this object is logically deleted.
    /// </summary>
    public bool Deleted
    {
      get { return (Flags & (int)DatabaseObjectFlags.IsDeleted) == (int)DatabaseObjectFlags.IsDeleted; }
      set
      {
        if (value)
        {
          // Goes through Flags, so Changed is set only when the deleted bit actually flips, and
          // all other bits are kept.
          Flags = Flags | (int)DatabaseObjectFlags.IsDeleted;
        }
        else
        {
          Flags = Flags & ~(int)DatabaseObjectFlags.IsDeleted;
        }
      }
    }

    #endregion

    /// <summary>
    ///   Creates a shallow copy of this instance.
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
      // The shallow copy includes the event fields and the Changed state, so the clone shares
      // OnChanged and PropertyChanged subscribers with the original.
      return MemberwiseClone();
    }

    #region PropertyChanged

    /// <summary>
    ///   Occurs when this instance raises the PropertyChanged event.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    ///   Raised when a property on this instance changes value.
    ///   Adding the CallerMemberName attribute to propertyName is a .Net feature, see
    ///   https://msdn.microsoft.com/en-us/library/system.runtime.compilerservices.callermembernameattribute.aspx
    /// </summary>
    /// <param name="propertyName">Leave null.</param>
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion
  }
}
