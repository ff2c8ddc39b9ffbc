/*
 * Lazily creates one shared instance and opens a help file from the executing assembly's folder
 * through the shell, showing failures in a message box. HelpFileName holds a default name that
 * LoadStrings replaces from TranslationManager. ShowHelp is static and takes its file name from
 * the caller.
 */
using VallaFen.Utils;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace VallaFen.PDFHelp
{
    /// <summary>
    /// Knihovna pro prohlížení PDF souborů
    /// </summary>
    public class PDFHelp : ITranslatable
    {
        /// <summary>
        /// Jediná instance třídy
        /// </summary>
        public static PDFHelp Manager
        {
            get
            {
                // Created on first access; later calls return the same object.
                if (_manager == null)
                {
                    _manager = new PDFHelp();
                }
                return _manager;
            }
        }


        /// <summary>
        /// definice globálních proměnných
        /// </summary>
        [Translatable]
        public static string HelpFileName = "m_aps_400_nadministrator_cz.pdf";

        private static PDFHelp _manager = null;

        public static void ShowHelp(string fileName)
        {
            try
            {
                string prefix = "file://";
                string usedFile = prefix + System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); ;
                usedFile += System.IO.Path.DirectorySeparatorChar;
                usedFile += fileName;

                // Hands the URL to the shell, which opens it with the associated program.
                System.Diagnostics.Process.Start(usedFile);
            }
            catch (Exception e)
            {
                // Shows the exception text under the dictionary's error caption.
                System.Windows.Forms.MessageBox.Show(e.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Přeložení statického textu (Názvy)
        /// </summary>
        /// <returns>Name Value collection</returns>
        public System.Collections.Specialized.NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        /// <summary>
        /// Získání textu z databáze
        /// </summary>
        public void LoadStrings()
        {
            // Only a non-null result replaces the name, so the default stays when no entry is
            // found.
            if (TranslationManager.LoadItem("HelpFileName", this) != null)
            {
                HelpFileName = TranslationManager.LoadItem("HelpFileName", this);
            }
        }
    }
}
