namespace RALLARIO.Winform.Controls
{
    /// <summary>
    /// LED of a module output: the same on/off indicator as the beep LED.
    /// </summary>
    public class OutputControl : BeepControlControl
    {
    }
}
