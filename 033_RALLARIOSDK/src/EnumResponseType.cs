namespace RALLARIO.SDK
{
    /// <summary>
    /// First byte of a polling response (the values of PollingResponseType).
    /// </summary>
    public enum EnumResponseType : byte
    {
        ApsResponseBlank = 0,
        ApsResponseScanIdMediaWithPin = 1,
        ApsResponseScanIdMedia = 2,
    }
}
