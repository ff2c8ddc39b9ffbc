using System.Collections.Specialized;
using VallaFen.Utils;
using LanguageDefinition = RALLARIO.Winform.Translations.LanguageDefinition;
using Xunit;

namespace Enterprise.Tests.VallaFenUtils
{
    public class SettingsAndTextsTests
    {
        [Fact]
        public void TranslatedDialogTextsReplaceTheDefaults()
        {
            var manager = TranslationManager.Manager;
            var language = new LanguageDefinition("XX", "Test", "utils_test_xx.xml");
            manager.LanguageDefinitionCollection.Add(language);
            string error = DiaText.Dictionary[DiaText.ERROR];
            try
            {
                manager.ActiveLanguage = language;
                NameValueCollection texts = DiaText.Manager.GetNames();
                texts[DiaText.ERROR] = "Error";
                Assert.True(manager.SaveTranslate(DiaText.Manager, texts));
                Assert.Equal("Error", DiaText.Dictionary[DiaText.ERROR]);
            }
            finally
            {
                DiaText.Dictionary[DiaText.ERROR] = error;
                manager._activeLanguage = null;
                manager.LanguageDefinitionCollection.Remove(language);
            }
        }
    }
}
