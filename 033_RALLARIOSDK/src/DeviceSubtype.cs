/*
 * Subtype codes that share values: 0 and 1 each appear under several names, so ToString may return
 * any of them. The WRE121A codes are 256 higher.
 */
namespace RALLARIO.SDK
{
    public enum DeviceSubtype
    {
        Basic = 0,
        WRE120_BRASADEX_Black = 0,
        WRE120_BRASADEX_White = 1,
        WRE121K_BRASADEX_Black = 0,
        WRE121K_BRASADEX_White = 1,
        WRE121A_BRASADEX_Black = 256, // 0x00000100
        WRE121A_BRASADEX_White = 257, // 0x00000101
        Unknown = 65535, // 0x0000FFFF
    }
}
