// Stand-in for the reader-format enums of the APSminiPlus.FCK device library (APSminiPlus.FCK.DeviceSetting),
// which is not available; members as 040 DiaText names them, values as 033 RALLARIO.SDK NFC_WiegandFormatsFor*.
namespace APSminiPlus.FCK.DeviceSetting
{
    public enum RFID_32bitUID_Formats
    {
        Disabled = 1, Format32BitsLSB, Format32BitsMSB, Format34BitsMSB, Format37BitsLSB,
        Format26BitsMSBWithFacilityCode, Format26BitsMSB, Format40BitsMSB
    }

    public enum RFID_56bitUID_Formats
    {
        Disabled = 1, Format32BitsLSB, Format32BitsMSB, Format34BitsMSB, Format37BitsLSB,
        Format26BitskMSBWithFacilityCode, Format26BitsMSB, Format40BitsMSB, Format56BitsLSB, Format56BitsMSB
    }

    public enum NFC_TFMobileID_Formats
    {
        Disabled = 1, Format26BitsMSB, Format32BitsMSB, Format40BitsMSB, Format56BitsMSB, Format64BitsMSB
    }
}
