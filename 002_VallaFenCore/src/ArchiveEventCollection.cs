using System;
using System.Collections.Generic;
using System.Linq;

namespace VallaFen.Core   
{
  /// <summary>
  /// Typed list of ArchiveEvent items built on CollectionBase.
  /// </summary>
  public class ArchiveEventCollection : System.Collections.CollectionBase
  {
    #region methods
    public ArchiveEventCollection()
    {
    }

    /// <summary>
    /// Add a new ArchiveEvent item to the collection
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public int Add(ArchiveEvent item)
    {
      List.Add(item);
      // IndexOf finds the first match. Adding an instance that is already present returns its
      // earlier index, not the position just added.
      return IndexOf(item);
    }

    /// <summary>
    /// Remove the given ArchiveEvent item from the collection
    /// </summary>
    /// <param name="item"></param>
    public void Remove(ArchiveEvent item)
    {
      List.Remove(item);
    }

    /// <summary>
    /// Remove the ArchiveEvent item at the given index from the collection
    /// </summary>
    /// <param name="index"></param>
    public void Remove(int index)
    {
      // Removes by value, so if the same instance also sits at a lower index, that earlier entry
      // is the one removed. An index out of range throws.
      List.Remove(List[index]);
    }

    /// <summary>
    /// True if the collection contains the given ArchiveEvent item
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public bool Contains(ArchiveEvent item)
    {
      return List.Contains(item);
    }

    /// <summary>
    /// Returns the ArchiveEvent item at the given index
    /// </summary>
    public ArchiveEvent this[int index]
    {
      get
      {
        return List[index] as ArchiveEvent;
      }
    }

    /// <summary>
    /// Finds the index of the given ArchiveEvent item
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public int IndexOf(ArchiveEvent item)
    {
      return List.IndexOf(item);
    }
    #endregion
  }
}
