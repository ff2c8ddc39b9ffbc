using System.Windows.Forms;

namespace SelriVex.GT.Controls
{
    /// <summary>
    /// A guard tour page as its host shows it: a toolbar button with its text, a caption, fresh
    /// data on demand and the visual settings (column widths, splitters) it keeps.
    /// </summary>
    public interface IGTControl
    {
        string GetButtonText();

        Button GetButton();

        string GetCaption();

        void RefreshData();

        void ReadVisualSetting();

        void WriteVisualSetting();
    }
}
