/*
 * Outcome of checking a card; None is 0.
 */
namespace RALLARIO.SDK
{
    public enum CardStatus
    {
        None = 0,
        Valid = 1,
        Invalid = 2,
        Unknown = 3,
    }
}
