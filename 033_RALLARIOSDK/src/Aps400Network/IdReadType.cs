/*
 * Byte-sized read kinds 0 to 2; the alias names share those values, and Unknown is 255.
 */
namespace RALLARIO.SDK.Aps400Network
{
    public enum IdReadType : byte
    {
        Id,
        IdAndKeyCode,
        IdAndPin,
        Card = Id,
        CardWithAccessCode = IdAndPin,
        AccessCode = IdAndKeyCode,
        Unknown = 255, // 0x000000FF
    }
}
