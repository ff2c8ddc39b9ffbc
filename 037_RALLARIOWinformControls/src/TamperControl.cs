namespace RALLARIO.Winform.Controls
{
    /// <summary>
    /// LED of a module's tamper contact: the same alarm indicator as the door-ajar LED.
    /// </summary>
    public class TamperControl : DoorAjarControl
    {
    }
}
