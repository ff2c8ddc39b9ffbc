/*
 * Holds one shared table of dialog captions and button texts under fixed keys. It is filled with
 * built-in defaults and handed to TranslationManager for translation through a single, lazily
 * created instance.
 */
using System;
using System.Collections.Specialized;

namespace VallaFen.Utils
{
    /// <summary>
    /// Standard dialog texts (captions and button labels), read as Dictionary[key] and
    /// translated as one table through TranslationManager.
    /// </summary>
    public class DiaText : ITranslatable
    {
        public const string ERROR = "ERROR";
        public const string UPOZORNENI = "UPOZORNENI";
        public const string POTVRZENI = "POTVRZENI";
        public const string INFORMACE = "INFORMACE";
        public const string OK = "OK";
        public const string STORNO = "STORNO";
        public const string HELP = "HELP";

        /// <summary>
        /// Shared by all dialogs; its keys are the constants above.
        /// </summary>
        public static NameValueCollection Dictionary = new NameValueCollection();

        private static DiaText _diaText = null;

        static DiaText()
        {
            // The built-in texts, which stay in use until translation replaces them.
            Dictionary.Add(ERROR, "Chyba");
            Dictionary.Add(UPOZORNENI, "Upozornění");
            Dictionary.Add(POTVRZENI, "Potvrzení");
            Dictionary.Add(INFORMACE, "Informace");
            Dictionary.Add(OK, "OK");
            Dictionary.Add(STORNO, "Storno");
            Dictionary.Add(HELP, "Nápověda");
        }

        public DiaText()
        {
            this.LoadStrings();
        }

        public static DiaText Manager
        {
            get
            {
                // Created on first use, and its constructor runs LoadStrings. Reading Dictionary
                // alone does not create the instance, so the table holds the defaults until an
                // instance loads the translations.
                if (_diaText == null)
                {
                    _diaText = new DiaText();
                }
                return _diaText;
            }
        }

        public NameValueCollection GetNames()
        {
            // Returns a copy, so the caller cannot change the live table through it.
            return new NameValueCollection(Dictionary);
        }

        public void LoadStrings()
        {
            TranslationManager.LoadNameValue(Dictionary, this);
        }
    }
}
