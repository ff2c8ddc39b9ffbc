using System;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using VallaFen.Utils;
using LanguageDefinition = RALLARIO.Winform.Translations.LanguageDefinition;
using Xunit;

namespace Enterprise.Tests.VallaFenUtils
{
    public class SettingsAndTextsTests
    {
        [Fact]
        public void SectionSavedForASenderIsReadBackByItAndByItsFullName()
        {
            // The section key is the sender's assembly name and the section name.
            object sender = new ListViewItemComparer(0);
            var saved = new NameValueCollection { { "MicroReaderServerAddress", "127.0.0.1" }, { "MicroReaderServerPort", "10777" } };
            ConfigurationFile.SetSection(sender, "UtilsTestSection", saved);

            NameValueCollection bySender = ConfigurationFile.GetSection(sender, "UtilsTestSection");
            NameValueCollection byName = ConfigurationFile.GetSection("VallaFen.Utils.UtilsTestSection");
            Assert.Equal("10777", bySender["MicroReaderServerPort"]);
            Assert.Equal("127.0.0.1", byName["MicroReaderServerAddress"]);
            Assert.Empty(ConfigurationFile.GetSection("VallaFen.Utils.NoSuchSection"));
        }

        [Fact]
        public void ComparerSortsNumbersByValueTextByCultureAndHonoursDirection()
        {
            var comparer = new ListViewItemComparer(1);
            var nine = new ListViewItem(new[] { "b", "9" });
            var ten = new ListViewItem(new[] { "a", "10" });
            Assert.True(comparer.Compare(nine, ten) < 0);
            comparer.Column = 0;
            Assert.True(comparer.Compare(nine, ten) > 0);
            comparer.Ascending = false;
            Assert.True(comparer.Compare(nine, ten) < 0);
            Assert.True(new ListViewItemComparer(2).Compare(nine, ten) == 0);
        }

        [Fact]
        public void IniSectionHoldsOnlyItsKeysAndABadLineThrows()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "[Other]\r\nHWAddress=9\r\n; comment\r\n[AppProperties]\r\nHWAddress = 4\r\nAppName=Brána\r\n");
                var section = new IniFile(file).GetSection("appproperties");
                Assert.Equal(2, section.Count);
                Assert.Equal("4", section["HWAddress"]);
                Assert.Equal("Brána", section["AppName"]);

                File.AppendAllText(file, "garbage\r\n");
                Assert.Throws<FormatException>(() => new IniFile(file).GetSection("AppProperties"));
            }
            finally
            {
                File.Delete(file);
            }
        }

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
