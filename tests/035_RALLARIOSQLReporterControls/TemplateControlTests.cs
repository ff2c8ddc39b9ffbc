/*
 * Drives TemplateControl through its private menu items, text boxes and variable rows found by
 * reflection. Build makes a template named "Cards" with a query and one varchar and one int
 * variable, as a user would. The tests save and reload it through XML, generate the script header,
 * switch between design and user mode, and fill a dictionary variable from the template's
 * GetItemsDictionary handler, including one that fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using RALLARIO.SQLReporter;
using RALLARIO.SQLReporter.Controls;
using Xunit;

namespace Enterprise.Tests.SQLReporterControls
{
    public class TemplateControlTests
    {
        static T Field<T>(object o, string name)
        {
            // Reads a non-public instance field by name and casts its value to T.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        static void Click(TemplateControl tc, string item)
        {
            // Clicks the tool-strip item held in the named field, as the menu would.
            Field<ToolStripItem>(tc, item).PerformClick();
        }

        static List<VariableControl> Rows(TemplateControl tc)
        {
            // The variable rows are the VariableControl children of panelVariablesList.
            return Field<Panel>(tc, "panelVariablesList").Controls.OfType<VariableControl>().ToList();
        }

        // As the main window starts it: a new template in the control, then edited by the user.
        static TemplateControl Build()
        {
            var tc = new TemplateControl();
            tc.Template = new Template("New template");
            Field<TextBox>(tc, "textBoxTemplateName").Text = "Cards";
            Field<TextBox>(tc, "textBoxQueryString").Text = "SELECT * FROM Karty WHERE Id > @Number";
            // Varchar is added first, yet the tests expect @Number at index 0 and @Text at index 1
            // of Variables.
            Click(tc, "toolStripMenuItemAddVarchar");
            Click(tc, "toolStripMenuItemAddInt");
            return tc;
        }

        [Fact]
        public void TemplateBuiltInTheControlSavesAndLoadsAsXml()
        {
            var tc = Build();
            int raised = 0;
            // Counts ValuesChanged across the two edits that follow.
            tc.ValuesChanged += sender => raised++;
            var number = Rows(tc).Single(r => r.Variable is VariableInt);
            ((NumericUpDown)number.Controls["editor"]).Value = 7;
            Field<TextBox>(tc, "textBoxQueryString").Text += " ORDER BY 1";
            Assert.True(tc.Changed);
            // The editor change and the query edit together raise ValuesChanged exactly once.
            Assert.Equal(1, raised);

            var doc = new XmlDocument();
            doc.AppendChild(tc.Template.SaveToXml(doc));
            var loaded = new Template();
            // A fresh Template and control are loaded from the saved element, so the assertions
            // see only what went through the XML.
            loaded.LoadFromXml(doc.DocumentElement);
            var back = new TemplateControl();
            back.Template = loaded;

            Assert.Equal("Cards", Field<TextBox>(back, "textBoxTemplateName").Text);
            Assert.Equal("SELECT * FROM Karty WHERE Id > @Number ORDER BY 1", Field<TextBox>(back, "textBoxQueryString").Text);
            Assert.Equal(new[] { "@Number", "@Text" }, loaded.Variables.Select(v => v.Name));
            Assert.Equal(7, ((VariableInt)loaded.Variables[0]).Value);
            Assert.Equal(2, Rows(back).Count);
            // NumericUpDown holds a decimal, hence 7m.
            Assert.Equal(7m, ((NumericUpDown)Rows(back).Single(r => r.Variable is VariableInt).Controls["editor"]).Value);
        }

        [Fact]
        public void ScriptHeaderDeclaresEveryVariableBeforeSettingAny()
        {
            var tc = Build();
            // @Text is made non-public, yet the header still declares and sets it.
            tc.Template.Variables[1].IsPublic = false;
            Click(tc, "createScriptHeaderToolStripMenuItem");

            // Every DECLARE precedes every SET; the varchar is VARCHAR(20) with default N'text',
            // and the int defaults to 0.
            Assert.Equal(new[] { "DECLARE @Number INT", "DECLARE @Text VARCHAR(20)", "SET @Number = 0", "SET @Text = N'text'" },
                Field<TextBox>(tc, "textBoxScriptHeader").Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void UserModeShowsOnlyPublicVariablesWithoutEditing()
        {
            var tc = Build();
            tc.Template.Variables[1].IsPublic = false;

            // User mode shows only public variables, and their rows are not in design mode.
            tc.DesignMode = false;
            var row = Assert.Single(Rows(tc));
            Assert.Equal("@Number", row.Variable.Name);
            Assert.False(row.DesignMode);

            tc.DesignMode = true;
            Assert.Equal(2, Rows(tc).Count);
            Assert.All(Rows(tc), r => Assert.True(r.DesignMode));
        }

        [Fact]
        public void DictionaryVariableListsTheLookupAndStoresThePickedKey()
        {
            var tc = new TemplateControl();
            tc.Template = new Template("Persons");
            string query = null;
            // Records the query it is given and returns two keys, 3 and 8.
            tc.Template.GetItemsDictionary += (sender, q) => { query = q; return new Dictionary<int, string> { { 3, "Alice" }, { 8, "Bob" } }; };
            // Adding the dictionary variable calls the handler at once, so query is set
            // immediately afterwards.
            Click(tc, "toolStripMenuItemAddDictionary");

            var combo = (ComboBox)Assert.Single(Rows(tc)).Controls["editor"];
            Assert.Contains("KeyValue", query);
            Assert.Equal(2, combo.Items.Count);
            // Picking index 1 (Bob) stores key 8 in @Key.
            combo.SelectedIndex = 1;
            Assert.Equal("SET @Key = 8", tc.Template.Variables[0].SQLSet());
        }

        [Fact]
        public void FailingSampleQueryIsShownAndTheVariableStays()
        {
            var tc = new TemplateControl();
            tc.Template = new Template("Persons");
            // As the main window joins it: the lookup goes to the reporter, here one with no server.
            tc.Template.GetItemsDictionary += new RALLARIO.SQLReporter.Reporter("Data Source=127.0.0.1,1;Connect Timeout=1").GetDictionary;
            VariableControl row;
            // The captions shown while this is alive are expected to hold a single ERROR, both
            // after the add and after the refresh.
            using (var boxes = new MessageBoxes())
            {
                Click(tc, "toolStripMenuItemAddDictionary");
                row = Rows(tc).Single();
                // Mono refreshes the row each time a dialog enables the form again: the same failure is not shown again.
                row.Refresh();
                Assert.Equal(new[] { RALLARIO.Winform.Translations.DiaText.ERROR }, boxes.Captions);
            }

            // The failed lookup leaves the combo empty, but the variable remains in the template
            // as the same object.
            Assert.Empty(((ComboBox)row.Controls["editor"]).Items);
            Assert.Same(row.Variable, tc.Template.Variables.Single());
        }
    }
}
