/*
 * Physical output state: Off 0, On 1, Overload 3; value 2 is unnamed.
 */
namespace RALLARIO.SDK
{
    public enum OutputPhysicalStatus
    {
        Off,
        On,
        Overload = 3,
    }
}
