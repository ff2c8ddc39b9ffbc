/*
 * Output choices starting at 1; value 3 is numerically 1 | 2.
 */
namespace RALLARIO.SDK.Aps400Network
{
    public enum EmergencyModeSetting
    {
        Output1 = 1,
        Output2 = 2,
        Output1AndOutput2 = 3
    }
}
