using System.Windows.Forms;

namespace SelriVex.GS.Controls
{
    /// <summary>
    /// A panel painted through a back buffer, so the map does not flicker while symbols move.
    /// </summary>
    public class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel()
        {
            DoubleBuffered = true;
        }
    }
}
