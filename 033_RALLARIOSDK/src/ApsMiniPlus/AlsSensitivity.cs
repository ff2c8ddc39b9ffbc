/*
 * Byte levels 0 to 3; AlsOff is zero, so the default means off.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
    public enum AlsSensitivity : byte
    {
        AlsOff,
        AlsLow,
        AlsMiddle,
        AlsHigh,
    }
}
