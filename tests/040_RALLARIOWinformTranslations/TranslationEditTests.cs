using System;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using Xunit;

namespace Enterprise.Tests.WinformTranslations
{
    public class TranslationEditTests
    {
        /// <summary>
        /// With no language chosen, the manager takes the English of the definitions shipped beside
        /// a program (here the events program's; 011 and 021 ship the same file), and Translate opens
        /// the dialog in it and saves the texts on OK.
        /// </summary>
        [Fact]
        public void NoLanguageChosen_TranslateOpensTheShippedEnglish_AndOkSavesTheTexts()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string definitions = Path.Combine(bin.Replace(Path.Combine("tests", "bin"), Path.Combine("014_SelriVexEventsOnline", "bin")), "LanguageDefinitions.xml");
            Assert.True(File.Exists(definitions), definitions);
            FieldInfo singleton = typeof(TranslationManager).GetField("_manager", BindingFlags.NonPublic | BindingFlags.Static);
            TranslationManager.LanguageFilesPath = definitions;
            singleton.SetValue(null, null);
            string caption = null;
            try
            {
                TranslationManager.Manager.ActiveLanguage = TranslationManager.GetLanguage(new NameValueCollection());
                TranslationManager.Manager.TranslationEnabled = true;
                using (var form = new TranslationTests.SampleForm())
                {
                    Modal.Answer<TranslationDlg>(dlg =>
                    {
                        caption = dlg.Text;
                        dlg.DialogResult = DialogResult.OK;
                    });
                    Assert.True(TranslationManager.Manager.Translate(form, form));
                    Assert.Equal("Name", TranslationManager.Manager.GetSection(form)["labelName"]);
                }
                Assert.Equal("[English]", caption);
            }
            finally
            {
                TranslationManager.Manager.TranslationEnabled = false;
                TranslationManager.LanguageFilesPath = string.Empty;
                singleton.SetValue(null, null);
            }
        }

        /// <summary>
        /// A text typed into the translation column and left (here past the last row, where no
        /// new row may open) is in the collection that Dictionary gives back.
        /// </summary>
        [Fact]
        public void ATypedTranslationSurvivesTheDictionaryRead()
        {
            var texts = new NameValueCollection { { "labelName", "Name" }, { "buttonOk", "Save" } };
            using (var form = new Form())
            {
                var grid = new TranslationGrid(texts) { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                grid.CurrentCell = new DataGridCell(0, 1);
                ((DataGridTextBoxColumn)grid.TableStyles[0].GridColumnStyles[1]).TextBox.Text = "Jméno";
                grid.CurrentCell = new DataGridCell(2, 1);

                NameValueCollection read = grid.Dictionary;
                Assert.Equal("Jméno", read["labelName"]);
                Assert.Equal("Save", read["buttonOk"]);
                Assert.Equal(2, grid.BindingContext[grid.DataSource].Count);
            }
        }
    }
}
