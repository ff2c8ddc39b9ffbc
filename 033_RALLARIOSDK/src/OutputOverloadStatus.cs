/*
 * Two-state output overload flag: OK is 0, Overload is 1.
 */
namespace RALLARIO.SDK
{
    public enum OutputOverloadStatus
    {
        OK,
        Overload
    }
}
