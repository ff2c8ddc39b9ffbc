using System.Collections.Specialized;
using VallaFen.PDFHelp;
using VallaFen.Utils;
using LanguageDefinition = RALLARIO.Winform.Translations.LanguageDefinition;
using Xunit;

namespace Enterprise.Tests.VallaFenPDFHelp
{
    public class PDFHelpTests
    {
        [Fact]
        public void TranslatedHelpFileNameIsUsedAfterSaving()
        {
            var manager = TranslationManager.Manager;
            var language = new LanguageDefinition("YY", "Test", "pdfhelp_test_yy.xml");
            manager.LanguageDefinitionCollection.Add(language);
            string fileName = PDFHelp.HelpFileName;
            try
            {
                manager.ActiveLanguage = language;
                NameValueCollection texts = PDFHelp.Manager.GetNames();
                texts["HelpFileName"] = "manual_en.pdf";
                Assert.True(manager.SaveTranslate(PDFHelp.Manager, texts));
                Assert.Equal("manual_en.pdf", PDFHelp.HelpFileName);
            }
            finally
            {
                PDFHelp.HelpFileName = fileName;
                manager._activeLanguage = null;
                manager.LanguageDefinitionCollection.Remove(language);
            }
        }
    }
}
