namespace RALLARIO.SDK.Aps400Network
{
    /// <summary>
    /// Declared as a byte, so every code fits in 0 to 255; the values match the high byte of
    /// HardwareSubType.
    /// </summary>
    public enum HardwareType : byte
    {
        Unknown = 0,
        REM53 = 24, // 0x18
        REM54 = 25, // 0x19
        REM55 = 26, // 0x1A
        REM56 = 27, // 0x1B
        REM63 = 28, // 0x1C
        WGD46 = 29, // 0x1D
        ABA46 = 30, // 0x1E
        RRF12 = 31, // 0x1F
        RIF232 = 32, // 0x20
        DEM31 = 33, // 0x21
        WGD46XT = 34, // 0x22
        WGD46Lift = 35, // 0x23
        IO22 = 36, // 0x24
        RIF32 = 37, // 0x25
        /// <summary>
        /// Codes are not in numeric order in this list: XAC22 222 comes before NAC22 122.
        /// </summary>
        ABA46XT = 46, // 0x2E
        ABA46Lift = 47, // 0x2F
        REM57 = 57, // 0x39
        REM58 = 58, // 0x3A
        REM59 = 59, // 0x3B
        REM64 = 64, // 0x40
        REM65 = 65, // 0x41
        REM66 = 66, // 0x42
        REM67 = 67, // 0x43
        REM73 = 73, // 0x49
        REM76 = 76, // 0x4C
        REM77 = 77, // 0x4D
        REM78 = 78, // 0x4E
        REM79 = 79, // 0x4F
        REM80 = 80, // 0x50
        REM81 = 81, // 0x51
        REM82MF = 82, // 0x52
        XAC22 = 222, // 0xDE
        NAC22 = 122, // 0x7A
        WGD46V24 = 129, // 0x81
        ABA46V24 = 130, // 0x82
        WGD46XTV24 = 134, // 0x86
        WGD46LiftV24 = 135, // 0x87
        ABA46XTV24 = 146, // 0x92
        ABA46LiftV24 = 147, // 0x93
        REM58MF = 158, // 0x9E
        REM66MF = 166, // 0xA6
        REM67MF = 167, // 0xA7
        REM80MF = 180, // 0xB4
        /// <summary>
        /// 255 is the byte's maximum and marks an unset type, apart from Unknown at 0.
        /// </summary>
        NotSet = 255, // 0xFF
    }
}
