/*
 * Kinds of data block: 0 to 10 are contiguous, PN512Registers sits apart at 128, and Unknown uses
 * the top byte value 255.
 */
namespace RALLARIO.SDK
{
    public enum DataType
    {
        FactoryData = 0,
        TFCFGKey = 1,
        TFCFGValidityIndex = 2,
        FirmwareData = 3,
        LicenseData = 4,
        PrivateData = 5,
        Firmware = 6,
        DiagnosticData = 7,
        ConfigurationData = 8,
        CalibrationData = 9,
        IdentityData = 10, // 0x0000000A
        PN512Registers = 128, // 0x00000080
        Unknown = 255, // 0x000000FF
    }
}
