/*
 * Names the states an EHS contract status record can hold; the expiration check records Expired.
 */
namespace SelriVex.Mailing
{
    public enum EHSStatuses
    {
        Unknown,
        Edited,
        Inserted,
        Approved,
        Started,
        Deleted,
        Finished,
        Expired
    }
}
