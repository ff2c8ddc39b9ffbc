using System;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace VallaFen.Utils
{
    /// <summary>
    /// The translation editor of VallaFen.Utils.TranslationManager: the RALLARIO.Winform.Translations
    /// dialog, owned by the active form.
    /// </summary>
    public class TranslationDlg
    {
        /// <summary>
        /// Returns the edited texts on OK, null on Cancel.
        /// </summary>
        public static NameValueCollection Edit(NameValueCollection texts)
        {
            return RALLARIO.Winform.Translations.TranslationDlg.Edit(texts, TranslationManager.Manager.ActiveLanguage.Name, Form.ActiveForm);
        }
    }
}
