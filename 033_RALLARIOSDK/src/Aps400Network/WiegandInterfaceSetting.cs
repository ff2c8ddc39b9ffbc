/*
 * Wiegand port modes. 0 is off and 5 and 6 are inputs. Plain output codes 1 to 4 pair with
 * WithSync codes 9 to 12, eight higher. 13 has no synced form.
 */
namespace RALLARIO.SDK.Aps400Network
{
    public enum WiegandInterfaceSetting
    {
        Off = 0,
        Reader125kHzOutput26Bits = 1,
        Reader125kHzOutput42Bits = 2,
        Reader125kHzOutput32Bits = 3,
        Reader125kHzOutput44Bits = 4,
        InputEntryReader = 5,
        InputExternalReader = 6,
        Reader125kHzOutput26BitsWithSync = 9,
        Reader125kHzOutput42BitsWithSync = 10, // 0x0000000A
        Reader125kHzOutput32BitsWithSync = 11, // 0x0000000B
        Reader125kHzOutput44BitsWithSync = 12, // 0x0000000C
        Reader125kHzOutput56Bits = 13, // 0x0000000D
    }
}
