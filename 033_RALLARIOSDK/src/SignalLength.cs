/*
 * Encodes signal lengths of 50 to 800 ms in 50 ms steps as multiples of 16, using value = (ms / 50
 * − 1) × 16; for example, 300 ms gives 80.
 */
namespace RALLARIO.SDK
{
    public enum SignalLength
    {
        Millies050 = 0,
        Millies100 = 16,
        Millies150 = 32,
        Millies200 = 48,
        Millies250 = 64,
        Millies300 = 80,
        Millies350 = 96,
        Millies400 = 112,
        Millies450 = 128,
        Millies500 = 144,
        Millies550 = 160,
        Millies600 = 176,
        Millies650 = 192,
        Millies700 = 208,
        Millies750 = 224,
        Millies800 = 240
    }
}
