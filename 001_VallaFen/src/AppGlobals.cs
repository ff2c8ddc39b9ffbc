using System.Windows.Forms;

namespace VallaFen
{
    /// <summary>
    /// Globals of whole application
    /// </summary>
    public class AppGlobals
    {
        /// <summary>
        /// Is open only one dialog for UI setting
        /// </summary>
        private static bool m_is_edit_UI_settings = false;

        /// <summary>
        /// Is open only one dialog for UI setting
        /// </summary>
        public static bool is_edit_UI_settings
        {
            // The flag is a plain static shared by every form, so it stays set until some code
            // clears it again.
            get { return m_is_edit_UI_settings; }
            set { m_is_edit_UI_settings = value; }
        }

    }
}
