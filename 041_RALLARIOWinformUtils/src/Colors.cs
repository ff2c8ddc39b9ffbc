/*
 * Holds a shared palette of static Color fields for Windows Forms code. A few are named system
 * colors and the rest are parsed from HTML hex strings by ColorTranslator.FromHtml when the class
 * is first used.
 */
using System.Drawing;

namespace RALLARIO.Winform.Utils
{
    /// <summary>
    /// The fields are public static and not readonly, so an assignment anywhere changes the color
    /// for every later reader.
    /// </summary>
    public class Colors
    {
		/// <summary>
		/// Each permission or empty-ID color has a partner field with the same name plus Disabled.
		/// </summary>
		public static Color coPermissionAllowed = Color.LightGreen;
		public static Color coPermissionAllowedDisabled = ColorTranslator.FromHtml("#D8EAD8");
		public static Color coPermissionDenied = Color.Tomato;
		public static Color coPermissionDeniedDisabled = ColorTranslator.FromHtml("#EECFC9");
		public static Color coPermissionSchedule = Color.Gold;
		public static Color coPermissionScheduleDisabled = ColorTranslator.FromHtml("#FFEE99");	
		public static Color coEmptyID = Color.PeachPuff;
		public static Color coEmptyIDDisabled = ColorTranslator.FromHtml("#F4E2D2");

        public static Color MiddleBlue = ColorTranslator.FromHtml("#D7E4F2");
        public static Color LightBlue = ColorTranslator.FromHtml("#F4F7FC");
        public static Color LightOrange = ColorTranslator.FromHtml("#FFE8A6");
        public static Color MiddleOrange = ColorTranslator.FromHtml("#F2C037");
        public static Color LinkActive = ColorTranslator.FromHtml("#5177A9");
        public static Color Link = ColorTranslator.FromHtml("#354F70");
        public static Color DarkSlateGray = ColorTranslator.FromHtml("#444D56");
        /// <summary>
        /// This field is separate from the Color.LightGreen used above, and likewise DarkSlateGray
        /// is not Color.DarkSlateGray.
        /// </summary>
        public static Color LightGreen = ColorTranslator.FromHtml("#C7EDC7");
        public static Color BrasaDexRed = ColorTranslator.FromHtml("#D83830");

        public static Color Information = ColorTranslator.FromHtml("#CAE4FF");
        public static Color Warning = ColorTranslator.FromHtml("#FFFFD2");
        public static Color Alert = ColorTranslator.FromHtml("#FFDADA");

        public static Color HiTOrange = ColorTranslator.FromHtml("#FF6E00");

    }
}
