/*
 * Two ways to assign an address; KnownSerialNumber is zero, the default.
 */
namespace RALLARIO.SDK.ApsCommon
{
    public enum SetAddressMethod
    {
        KnownSerialNumber,
        ConfirmById
    }
}
