namespace VallaFen.Core  
{
  /// <summary>
  /// Archive counts for one year and month. The values are fixed at construction, and the
  /// parameterless constructor leaves them all at zero. Only Tag can be changed afterwards.
  /// </summary>
  public class ArchiveMonthStatistic
  {
    #region Properties
    int _year = 0;

    public int Year
    {
      get { return _year; }
    }
    int _month = 0;

    public int Month
    {
      get { return _month; }
    }
    int _eventsCount;

    public int EventsCount
    {
      get { return _eventsCount; }
    }
    int _imagesCount;

    public int ImagesCount
    {
      get { return _imagesCount; }
    }
    #endregion

    #region methods

    #region Construction
    /// <summary>
    /// Initializes an empty new instance of ArchiveMonthStatistic
    /// </summary>
    public ArchiveMonthStatistic()
    {
    }

    /// <summary>
    /// Initializes a new instance of ArchiveMonthStatistic initialized with the given values
    /// </summary>
    /// <param name="year"></param>
    /// <param name="month"></param>
    /// <param name="eventsCount"></param>
    /// <param name="imagesCount"></param>
    public ArchiveMonthStatistic(int year, int month, int eventsCount, int imagesCount)
      : this()
    {
      _year = year;
      _month = month;
      _eventsCount = eventsCount;
      _imagesCount = imagesCount;
    }

    #endregion
    object _tag;

    public object Tag
    {
      get { return _tag; }
      set { _tag = value; }
    } 
    #endregion
  }
}
