/*
 * Items supply read-only display text and a settable image.
 */
using System.Drawing;
using RALLARIO.Winform.Utils;

namespace RALLARIO.Winform.Utils
{
    public interface IComboBoxItem
    {
        string ComboBoxString { get; }

        Image ComboBoxImage { get; set; }
    }
}
