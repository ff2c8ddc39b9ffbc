/*
 * Pairs an archived event with a system event in one mutable holder; both references start null
 * until assigned.
 */
namespace VallaFen.Core
{
  public class ArchiveEventConfirmationDetail
  {
    ArchiveEvent _archiveEvent;

    public ArchiveEvent ArchiveEvent
    {
      get { return _archiveEvent; }
      set { _archiveEvent = value; }
    }
    IDSystemEvent _systemEvent;

    public IDSystemEvent SystemEvent
    {
      get { return _systemEvent; }
      set { _systemEvent = value; }
    }
  }
}
