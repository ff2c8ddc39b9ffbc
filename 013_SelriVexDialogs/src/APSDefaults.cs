/*
 * Holds static, writable font size bounds of 8 and 24 and a default of 9.75.
 */
using System.Windows.Forms;

namespace SelriVex.Dialogs
{
    public class APSDefaults
    {
        public static float MinFontSize = (float)8.0;
        public static float MaxFontSize = (float)24.0;
        public static float DefaultFontSize = (float)9.75;
    }
}
