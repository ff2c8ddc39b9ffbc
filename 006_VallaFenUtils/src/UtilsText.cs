/*
 * Holds shared UI strings as static fields with built-in default texts, each marked [Translatable]
 * so TranslationManager can collect and replace them. The instance serves only as the
 * ITranslatable hook. Constructing it, which Manager does on first access, calls LoadStrings,
 * which looks up this type's section in the active language and overwrites the static fields in
 * place. GetNames hands the current values to the translation editor, and SaveTranslate calls
 * LoadStrings again so that edited texts take effect at once.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace VallaFen.Utils
{
    public class UtilsText : ITranslatable
    {
        public UtilsText()
        {
            // If no language is active yet, GetSection returns null and the defaults stay until
            // LoadStrings runs again. This call also creates TranslationManager.Manager, which
            // reads or creates its definitions file.
            this.LoadStrings();
        }
        public static UtilsText Manager
        {
            get
            {
                if(_utilsText == null)
                {
                    _utilsText = new UtilsText();
                }
                return _utilsText;
            }
        }

        /// <summary>
        /// Gathers only the static [Translatable] fields, because this class has no controls and no
        /// component fields.
        /// </summary>
        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        public void LoadStrings()
        {
            // Passing this twice keys the section by the assembly and type name of UtilsText.
            TranslationManager.LoadStrings(this, this);
        }

        #region Translatable strings

        /// <summary>
        /// Static but without [Translatable], so the collector skips it.
        /// </summary>
        private static UtilsText _utilsText = null;

        // QuestionForm
        #region Question
        [Translatable]
        static public string rsParameterNoChange = "Parametr nelze měnit, je-li komuniční port otevřen!";
        #endregion

        // Version ID project request
        [Translatable]
        static public string rsUpgradeLink = "http://www.vendor.example/updates/aps_400_software_cz.xml";
        [Translatable]
        static public string rsRelaseInfo = "Získávání informací o aktuální verzi";
        /// <summary>
        /// The placeholder {0} must survive translation; CheckFormatParametres flags a translation
        /// that drops it or renumbers it.
        /// </summary>
        [Translatable]
        static public string rsNewRelase1 = "Na aktualizačním serveru je k dispozici nové sestavení programu ({0}).";
        [Translatable]
        static public string rsNewRelase2 = "Přejete si jej stáhnout? Pravděpodobně bude vyžadováno zadání jména a hesla.";
        [Translatable]
        static public string rsQuery = "Otázka";
        [Translatable]
        static public string rsNoNewRelase = "Nové sestavení nebylo nalezeno.";
        /// <summary>
        /// Two placeholders: a translation that keeps only {0} gives totals of 2 against 1 and is
        /// reported.
        /// </summary>
        [Translatable]
        static public string rsDownload = "Stahování ({0} // {1} KB)...";
        [Translatable]
        static public string rsDownloadDone = "Stahování (dokončeno)";

        // ModuleForm
        #region ModuleForm Translate
        [Translatable]
        static public string rsControlModule = "Řídící modul";
        [Translatable]
        static public string rsEZSModule = "Oblast EZS";
        [Translatable]
        static public string rsInOutPutModule = "Vstupně/výstupní modul";
        [Translatable]
        static public string rsPowerModule = "Napájecí zdroj";
        [Translatable]
        static public string rsReaderModule = "Čtecí modul";
        [Translatable]
        static public string rsProgramingModule = "Programový modul";
        [Translatable]
        static public string rsUnknownModule = "Neznámý";

        [Translatable]
        static public string rsKeyReader = "Čtečka APS Key";
        [Translatable]
        static public string rsCRT571 = "CRT-571";

        [Translatable]
        public static string rsAlertNone = "Nepoužito";
        [Translatable]
        public static string rsAlertInfo = "Informace";
        [Translatable]
        public static string rsAlertVaring = "Upozornění";
        [Translatable]
        public static string rsAlertAlarm = "Výstraha";
        #endregion

        [Translatable]
        public static string rsItem = "vybranou položku";
        [Translatable]
        public static string rsItems = "vybraných položek";
        /// <summary>
        /// Has no [Translatable], so GetNames never lists it and LoadStrings never overwrites it.
        /// </summary>
        public static string rsItems2 = "vybrané položky";

        #region Print translate
        // Print

        [Translatable]
        static public string rsModul = "Modul";
        [Translatable]
        static public string rsNumber = "Čislo";
        [Translatable]
        static public string rsName = "Název";
        [Translatable]
        static public string rsUser = "Uživ.";
        [Translatable]
        static public string rsModule = "Moduly";
        /// <summary>
        /// Contains inline markup; stored as a Value attribute, its angle brackets are escaped on
        /// save and restored on load.
        /// </summary>
        [Translatable]
        static public string rsNoteAut = "<i>Poznámka</i>: * - Autorizace povolena.";
        [Translatable]
        static public string rsLegend = "Legendy:";
        [Translatable]
        static public string rsAcessModule = "Přístupové moduly";

        [Translatable]
        static public string rsActualTimePlan = "Použité časové plány:";
            
        [Translatable]
        static public string rsHW = "HW";
        [Translatable]
        static public string rsDescription = "Popis";
        [Translatable]
        static public string rsType = "Typ";
        [Translatable]
        static public string rsDay = "Den";
        [Translatable]
        static public string rsFrom = "Od";
        [Translatable]
        static public string rsTo = "Do";
        [Translatable]
        static public string rsHoliday = "Svátek";
        [Translatable]
        static public string rsEventAlertModule = "Události a výstrahy modulu:";
        [Translatable]
        static public string rsCode = "Kód";
        [Translatable]
        static public string rsVaring = "Výstraha";
        [Translatable]
        static public string rsGenerateHTML = "Přehled byl vygenerován {0} přístupovým systémem";
        [Translatable]
        static public string rsPrint = "Tisk";
        #endregion

        /// <summary>
        /// Instance accessor that reads the static field on each call, so it reflects the most
        /// recently loaded translation.
        /// </summary>
        public string psGenerateHTML
        {
            get
            {
                return UtilsText.rsGenerateHTML;
            }
        }
        public string psPrint
        {
            get
            {
                return UtilsText.rsPrint;
            }
        }

        [Translatable]
        static public string rsErrorIniFile = "Řádek nemá správný formát.";
        #endregion


    }
}
