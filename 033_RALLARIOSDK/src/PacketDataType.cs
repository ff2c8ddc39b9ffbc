/*
 * Kind of packet data, stored as int: Standard 0, TFCFG 1.
 */
namespace RALLARIO.SDK
{
    public enum PacketDataType : int
    {
        Standard,
        TFCFG,
    }
}
