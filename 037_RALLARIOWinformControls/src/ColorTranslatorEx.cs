/*
 * Parses an HTML-style hex colour string, adding a leading '#' when it is missing, and returns
 * magenta for empty or unparsable input.
 */
using System.Drawing;

namespace RALLARIO.Winform.Controls
{
    public class ColorTranslatorEx
    {
        public static Color FromHtml(string s)
        {
            Color c = Color.Magenta;
            try
            {
                if (s.Length > 0)
                {
                    if (s[0] == '#')
                    {
                        c = ColorTranslator.FromHtml(s);
                    }
                    else
                    {
                        c = ColorTranslator.FromHtml("#" + s);
                    }
                }
            }
            catch
            {
                c = Color.Magenta;
            }
            return c;
        }
    }
}
