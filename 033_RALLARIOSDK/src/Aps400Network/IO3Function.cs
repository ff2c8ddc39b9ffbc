/*
 * Three IO3 modes, 0 to 2; Tamper is zero, the default.
 */
namespace RALLARIO.SDK.Aps400Network
{
    public enum IO3Function
    {
        Tamper = 0,
        Synchronize125kHzReaders = 1,
        NormalInput = 2
    }
}
