/*
 * Holds a private status byte buffer that starts empty.
 */
namespace RALLARIO.SDK.Aps400Controller
{
    public class ControllerStatus
    {
        private byte[] _statusBytes = new byte[0];
    }
}
