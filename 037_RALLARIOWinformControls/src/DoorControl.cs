namespace RALLARIO.Winform.Controls
{
    /// <summary>
    /// Map symbol of a door: a button symbol whose click opens the door of its network reader.
    /// </summary>
    public class DoorControl : ButtonControl
    {
    }
}
