/*
 * Gives the dialogs a shared set of named colors, each parsed once from an HTML hex string and
 * read through static fields without creating an instance.
 */
using System.Drawing;

namespace SelriVex.Dialogs
{
    public class APSColors
    {

        /// <summary>
        /// The constructor does nothing, because all the colors live in static fields.
        /// </summary>
        public APSColors()
        {
        }

        /// <summary>
        /// Static initializers run once, before the class is first used.
        /// </summary>
        public static Color MiddleBlue = ColorTranslator.FromHtml("#D7E4F2");
        public static Color LightBlue = ColorTranslator.FromHtml("#F4F7FC");
        public static Color LightOrange = ColorTranslator.FromHtml("#FFE8A6");
        public static Color MiddleOrange = ColorTranslator.FromHtml("#F2C037");
        public static Color LinkActive = ColorTranslator.FromHtml("#5177A9");
        public static Color Link = ColorTranslator.FromHtml("#354F70");
        public static Color Information = ColorTranslator.FromHtml("#CAE4FF");
        public static Color Warning = ColorTranslator.FromHtml("#FFFFD2");
        public static Color Alert = ColorTranslator.FromHtml("#FFDADA");
    }
}
