/*
 * Product families 0 to 3; ApsMiniPlus aliases APSminiPlus, and Unknown is 255.
 */
namespace RALLARIO.SDK.ApsCommon
{
    public enum SystemType
    {
        APSminiPlus,
        APS400,
        APSKey,
        APS400_Gateway,
        ApsMiniPlus = APSminiPlus,
        Unknown = 255, // 0x000000FF
    }
}
