namespace RALLARIO.SDK
{
    public enum DeviceType : ushort
    {
        /// <summary>
        /// REM and WRE variants differ only in the high byte: 0x40 versus 0x10.
        /// </summary>
        REM120 = 16504, // 0x4078
        REM121K = 16505, // 0x4079
        WRE120 = 4216, // 0x1078
        WRE121K = 4217, // 0x1079
        REM181_USB = 8373, // 0x20B5
        REM191_USB = 8383, // 0x20BF
        JA_191T = 41151, // 0x0000A0BF
        Unknown = 65535, // 0x0000FFFF
    }
}
