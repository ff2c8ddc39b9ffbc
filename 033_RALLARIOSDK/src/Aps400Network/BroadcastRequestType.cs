/*
 * Internal broadcast request kinds numbered 0 to 6; SetAddress is zero, the default value.
 */
namespace RALLARIO.SDK.Aps400Network
{
    internal enum BroadcastRequestType
    {
        SetAddress = 0,
        Reset = 1,
        SetAddressWithAck = 2,
        StopWaitForAck = 3,
        SyncDateTime = 4,
        SetAddressWithSerialNumber = 5,
        TestRS485 = 6
    }
}
