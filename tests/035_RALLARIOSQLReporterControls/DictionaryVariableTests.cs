using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RALLARIO.SQLReporter;
using RALLARIO.SQLReporter.Controls;
using RALLARIO.Winform.Translations;
using Xunit;

namespace Enterprise.Tests.SQLReporterControls
{
    public class DictionaryVariableTests
    {
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void FailingSampleQueryIsShownAndTheVariableStays()
        {
            var tc = new TemplateControl();
            tc.Template = new Template("Persons");
            // As the main window joins it: the lookup goes to the reporter, here one with no server.
            tc.Template.GetItemsDictionary += new RALLARIO.SQLReporter.Reporter("Data Source=127.0.0.1,1;Connect Timeout=1").GetDictionary;
            var shown = new List<string>();
            VariableControl row;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    shown.Add(box.Text);
                    box.Close();
                };
                timer.Start();
                Field<ToolStripItem>(tc, "toolStripMenuItemAddDictionary").PerformClick();
                row = Field<Panel>(tc, "panelVariablesList").Controls.OfType<VariableControl>().Single();
                // Mono refreshes the row each time a dialog enables the form again: the same failure is not shown again.
                row.Refresh();
            }

            Assert.Equal(new[] { DiaText.ERROR }, shown);
            Assert.Empty(((ComboBox)row.Controls["editor"]).Items);
            Assert.Same(row.Variable, tc.Template.Variables.Single());
        }
    }
}
