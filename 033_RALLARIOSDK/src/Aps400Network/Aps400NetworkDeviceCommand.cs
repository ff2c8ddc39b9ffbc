/*
 * Numeric command codes 0 to 12 for network devices; None is zero, so a default-initialized value
 * names no command.
 */
namespace RALLARIO.SDK.Aps400Network
{
    public enum Aps400NetworkDeviceCommand
    {
        None = 0,
        Beep_Short_1 = 1,
        Beep_Short_2 = 2,
        Beep_Short_3 = 3,
        Beep_Long_1 = 4,
        Beep_Short_5 = 5, // 0x00000005
        EraseIDMemory = 6,
        ResetReader1 = 7,
        ResetReader2 = 8,
        ResetReader3 = 9,
        ResetReader4 = 10,
        ResetReader5 = 11,
        ResetReader6 = 12
    }
}
