/*
 * Beeper pitches in German note names (H is B), rising by semitone from C at 1 to C2 at 13; 0 is
 * silence.
 */
namespace RALLARIO.SDK
{
    public enum BeepTone
    {
        Silent = 0,
        C = 1,
        Cis = 2,
        D = 3,
        Dis = 4,
        E = 5,
        F = 6,
        Fis = 7,
        G = 8,
        Gis = 9,
        A = 10, // 0x0000000A
        Ais = 11, // 0x0000000B
        H = 12, // 0x0000000C
        C2 = 13, // 0x0000000D
    }
}
