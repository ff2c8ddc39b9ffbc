namespace RALLARIO.Winform.Controls
{
    /// <summary>
    /// LED of a module input: the same on/off indicator as the beep LED.
    /// </summary>
    public class InputControl : BeepControlControl
    {
    }
}
