namespace RALLARIO.SDK
{
    /// <summary>
    /// The byte values are ASCII letters sent as command codes.
    /// </summary>
    public enum Command : byte
    {
        None = 0,
        Execute = 68, // 0x44
        Reader125Status = 69, // 0x45
        Reader1356Transmit = 84, // 0x54
        BeepSignal = 66, // 0x42
        LEDStatus = 76, // 0x4C
        LEDSignal = 70, // 0x46
        WriteData = 87, // 0x57
        ReadData = 82, // 0x52
        SetConfigurationBits = 83, // 0x53
        ClearConfigurationBits = 67, // 0x43
        Test = 116, // 0x74
        Polling = 80, // 0x50
        Dummy = 117, // 0x75
        // Codes the later device classes use; their values are this SDK's own (free ASCII letters).
        Address = 65, // 0x41 'A'
        JumpToBootloader = 74, // 0x4A 'J'
        UserDefinedTest = 85, // 0x55 'U'
        BootloaderCommands = 98, // 0x62 'b'
        Led = 108, // 0x6C 'l'
        ReadTime = 114, // 0x72 'r'
    }
}
