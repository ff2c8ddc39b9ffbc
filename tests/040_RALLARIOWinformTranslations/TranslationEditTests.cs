using System.Collections.Specialized;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using Xunit;

namespace Enterprise.Tests.WinformTranslations
{
    public class TranslationEditTests
    {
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
