/*
 * Polling response kinds; ID media status comes in autonomous and card-selected variants.
 */
namespace RALLARIO.SDK
{
    public enum PollingResponseType
    {
        Blank,
        IdMediaStatusAutonomousMode,
        IdMediaStatusCardSelectedMode,
    }
}
