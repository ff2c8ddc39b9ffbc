/*
 * Byte response codes; values 82, 83 and 249 match RequestType's.
 */
namespace RALLARIO.SDK.Aps400Network
{
    internal enum ResponseType : byte
    {
        DefaultResponse = 0,
        CardRead = 1,
        HWInfoRead = 82,
        CfgByteRead = 83,
        Tunel = 249
    }
}
