/*
 * Signal tests numbered 1 and 2; no member has value zero.
 */
namespace RALLARIO.SDK
{
    public enum TestType
    {
        OpticSignal = 1,
        AccousticSignal = 2
    }
}
