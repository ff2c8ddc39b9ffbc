/*
 * Byte-sized output selector: none, one of two numbered outputs, or the beeper.
 */
namespace RALLARIO.SDK
{
    public enum DeviceAPS400Output : byte
    {
        None = 0,
        Output1 = 1,
        Output2 = 2,
        Beep = 3,
    }
}
