/*
 * Checks two text paths of the utilities library. Saving an edited dialog text for an active test
 * language replaces that text in the shared dictionary. Once the core strings are loaded, each
 * network module event carries a description. The first test changes process-wide state on the
 * translation manager and the dictionary, so its finally block puts the earlier text back, clears
 * the active language and removes the added definition.
 */
using System.Collections.Specialized;
using VallaFen.Core;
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
            // Kept so the static dictionary entry, which other tests also read, can be written
            // back whatever the assertions do.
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

        /// <summary>
        /// The network module events as the events view lists them once the texts are loaded.
        /// </summary>
        [Fact]
        public void NetworkModuleEventsAreListedWithTheirTexts()
        {
            CoreText.Manager.LoadStrings();
            IDSystemEventCollection events = DefaultEventDescriptions.NetworkModuleEvents();
            Assert.NotEmpty(events);
            foreach (IDSystemEvent systemEvent in events)
                Assert.NotNull(systemEvent.Description);
        }
    }
}
