/*
 * Internal request codes; the Cfg and HWInfo names alias values 81 to 83, so a switch cannot list
 * both names.
 */
namespace RALLARIO.SDK.Aps400Network
{
    internal enum RequestType
    {
        DefaultRequest = 0,
        PrintRequest = 2,
        WriteCfgByte = 81,
        ReadHwInfo = 82,
        ReadCfgByte = 83,
        CfgByteWrite = WriteCfgByte,
        HWInfoRead = ReadHwInfo,
        CfgByteRead = ReadCfgByte,
        Tunel = 249,
        FileTransfer = 250
    }
}
