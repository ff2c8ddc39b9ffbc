/*
 * ID lengths numbered 1 to 5; no member is zero, so the default is unnamed.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
    public enum EMIdLength
    {
        Bits24 = 1,
        Bits32,
        Bits40,
        Bits44,
        Bits64,
    }
}
