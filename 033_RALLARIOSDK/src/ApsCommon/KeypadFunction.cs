/*
 * Four keypad uses, numbered 0 to 3; KeyCode is the default.
 */
namespace RALLARIO.SDK.ApsCommon
{
    public enum KeypadFunction
    {
        KeyCode,
        PIN,
        Id,
        AddressJumpers
    }
}
