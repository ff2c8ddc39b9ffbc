/*
 * Two anti-passback flag modes; AfterDoorOpen is zero, the default.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
    public enum AntiPassbackSetFlagMode
    {
        AfterDoorOpen,
        AfterIdRead,
    }
}
