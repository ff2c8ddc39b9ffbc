/*
 * Holds one building area record (its building, area identifier and name) on top of the base
 * class's Id and Flags. Each setter assigns and sets Changed only when the value actually differs,
 * so the base raises OnChanged once, on the first real edit after Changed was false. Equality and
 * hashing cover only the three area fields and ignore Id and Flags.
 */
using System;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core.Veldadex
{
  /// <summary>
  ///   Represents a VELDADEX building area.
  /// </summary>
  public class VeldadexArea : VeldadexDatabaseObjectBase, IEquatable<VeldadexArea>
  {
    private int _buildingId;
    private string _areaId = string.Empty;
    private string _name = string.Empty;

    public VeldadexArea()
    {
    }

    public VeldadexArea(int id, int flags)
      : base(id, flags)
    {
    }

    public VeldadexArea(int id, string name, int buildingId, string areaId, int flags)
      : this(id, flags)
    {
      // Fields are set directly instead of through the setters, so a freshly built area starts
      // with Changed still false.
      _name = name;
      _buildingId = buildingId;
      _areaId = areaId;
    }

    #region Database Fields

    /// <summary>
    ///   Gets or sets this area's BuildingId.
    /// </summary>
    [XmlSerializable]
    public int BuildingId
    {
      get { return _buildingId; }
      set
      {
        // Comparing first keeps a same-value assignment from marking the object as changed.
        if (_buildingId != value)
        {
          _buildingId = value;
          Changed = true;
        }
      }
    }

    /// <summary>
    ///   Gets or sets this area's VELDADEX AreaId.
    /// </summary>
    [XmlSerializable]
    public string AreaId
    {
      get { return _areaId; }
      set
      {
        if (_areaId != value)
        {
          _areaId = value;
          Changed = true;
        }
      }
    }

    /// <summary>
    ///   Gets or sets this area's Name.
    /// </summary>
    [XmlSerializable]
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

    #endregion

    /// <summary>
    ///   A string representation of the area.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // For example, Name "Hall" and AreaId "A1" give "Hall (A1)".
      return string.Format("{0} ({1})", Name, AreaId);
    }

    public override void RandomData(Random random)
    {
      throw new NotSupportedException();
    }

    #region Equals and GetHashCode implementation

    public bool Equals(VeldadexArea other)
    {
      if (ReferenceEquals(other, null))
      {
        return false;
      }
      if (ReferenceEquals(this, other))
      {
        return true;
      }
      // Two areas with different Id or Flags but the same building, area id and name count as
      // equal.
      return Equals(_buildingId, other._buildingId) && string.Equals(_areaId, other._areaId) && string.Equals(_name, other._name);
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj))
      {
        return false;
      }
      if (ReferenceEquals(this, obj))
      {
        return true;
      }
      // Requires an exact type match, so a subclass instance never equals a plain VeldadexArea.
      if (obj.GetType() != GetType())
      {
        return false;
      }
      return Equals((VeldadexArea)obj);
    }

    public override int GetHashCode()
    {
      // Unchecked lets the multiplications wrap on overflow instead of throwing.
      unchecked
      {
        // For example, with _buildingId 2 and both strings null: 2*397 = 794, then 794*397 =
        // 315218, which is the hash.
        int hashCode = _buildingId;
        hashCode = (hashCode * 397) ^ (_areaId != null ? _areaId.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_name != null ? _name.GetHashCode() : 0);
        return hashCode;
      }
    }

    #endregion
  }
}
