/*
 * Two delete-flag operations; SetAll is zero, the default value.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
    public enum DeleteFlagOperation
    {
        SetAll,
        DeleteCardsWithDeleteFlag
    }
}
