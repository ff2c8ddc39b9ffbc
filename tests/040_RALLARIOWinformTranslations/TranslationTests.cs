/*
 * Tests TranslationManager with a language list and a dictionary file written per test. NewManager
 * writes the language definitions, points LanguageFilesPath at them and replaces the singleton, so
 * each test reads its own setup. SampleForm supplies nested controls and a static Translatable
 * field to translate. Dispose restores the manager, the static text and the files, because the
 * manager and the field are process-wide.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using Xunit;

namespace Enterprise.Tests.WinformTranslations
{
    public class TranslationTests : IDisposable
    {
        /// <summary>
        /// buttonOk sits inside panel, so the expected translation shows that nested controls are
        /// reached; rsSaved shows a static field marked Translatable is reached too.
        /// </summary>
        public class SampleForm : Form, ITranslatable
        {
            public Label labelName = new Label { Name = "labelName", Text = "Name" };
            public Panel panel = new Panel { Name = "panel" };
            public Button buttonOk = new Button { Name = "buttonOk", Text = "Save" };
            [Translatable] public static string rsSaved = "Saved";

            public SampleForm()
            {
                Name = "SampleForm";
                Controls.Add(labelName);
                panel.Controls.Add(buttonOk);
                Controls.Add(panel);
            }

            public NameValueCollection GetNames() { return TranslationManager.GetNames(this); }
            public void LoadStrings() { TranslationManager.LoadStrings(this); }
        }

        /// <summary>
        /// Dictionary files are written beside the TranslationManager assembly, where XmlFileName
        /// is looked up; Dispose deletes them from there.
        /// </summary>
        static readonly string Dir = Path.GetDirectoryName(typeof(TranslationManager).Assembly.Location);
        /// <summary>
        /// The dictionary section name is the assembly name plus ".SampleForm", matching the
        /// element the first test writes.
        /// </summary>
        static readonly string Section = typeof(SampleForm).Assembly.GetName().Name + ".SampleForm";
        /// <summary>
        /// Both names are random, and xUnit creates a new instance for each test, so no two tests
        /// share a file.
        /// </summary>
        readonly string _defs = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
        readonly string _dict = "tt_" + Guid.NewGuid().ToString("N") + ".xml";

        // The manager is a process-wide singleton that reads LanguageFilesPath once: start a fresh one.
        static void ResetManager()
        {
            typeof(TranslationManager).GetField("_manager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        TranslationManager NewManager(string languages)
        {
            File.WriteAllText(_defs, "<configuration>" + languages + "</configuration>");
            // The path is set before the reset, so the new instance built by Manager reads these
            // definitions.
            TranslationManager.LanguageFilesPath = _defs;
            ResetManager();
            return TranslationManager.Manager;
        }

        string TestLanguage { get { return "<LanguageDefinition Code=\"tt\" Name=\"Test\" XmlFileName=\"" + _dict + "\"/>"; } }

        public void Dispose()
        {
            // rsSaved is reset because translation overwrites the static field, and a later test
            // expects the original Save/Saved texts.
            TranslationManager.Manager.TranslationEnabled = false;
            TranslationManager.LanguageFilesPath = string.Empty;
            ResetManager();
            SampleForm.rsSaved = "Saved";
            File.Delete(_defs);
            File.Delete(Path.Combine(Dir, _dict));
        }

        [Fact]
        public void ConfiguredLanguageIsLoadedAndTranslatesAFormsTexts()
        {
            File.WriteAllText(Path.Combine(Dir, _dict), "<configuration><" + Section + ">"
                + "<labelName Value=\"Jméno\"/><buttonOk Value=\"Uložit\"/><rsSaved Value=\"Uloženo\"/>"
                + "</" + Section + "></configuration>");
            TranslationManager manager = NewManager(TestLanguage);
            bool changed = false;
            manager.ActiveLanguageChanged += (s, e) => changed = true;

            // The configured code is "TT" while the definition says "tt"; the assertions expect
            // the language to be found and the change event raised.
            manager.ActiveLanguage = TranslationManager.GetLanguage(new NameValueCollection { { "ActiveLanguage", "TT" } });
            using (var form = new SampleForm())
            {
                form.LoadStrings();

                Assert.True(changed);
                Assert.Equal("Jméno", form.labelName.Text);
                Assert.Equal("Uložit", form.buttonOk.Text);
                Assert.Equal("Uloženo", SampleForm.rsSaved);
            }
            // SetLanguage writes the active language's code, in its defined case, into the given
            // collection.
            Assert.Equal("tt", TranslationManager.SetLanguage(new NameValueCollection())["ActiveLanguage"]);
        }

        [Fact]
        public void TextsEditedInTheTranslationDialogAreSavedAndApplied()
        {
            TranslationManager manager = NewManager(TestLanguage);
            // Translate opens its dialog only with a language active and translation enabled; the
            // two tests further down each drop one of these.
            manager.ActiveLanguage = manager.LanguageDefinitionCollection[0];
            manager.TranslationEnabled = true;
            string caption = null;
            using (var form = new SampleForm())
            {
                // The answer is armed before Translate, because the modal dialog blocks until its
                // timer answers it from the message loop.
                Modal.Answer<TranslationDlg>(dlg =>
                {
                    caption = dlg.Text;
                    // Rows are keyed by the form's current text, here Name; the finally sets OK
                    // even if the edit throws, so the dialog closes and the test does not hang.
                    try { ((DataTable)dlg.Trans.DataSource).Select("Key = 'Name'")[0][1] = "Jméno"; }
                    finally { dlg.DialogResult = DialogResult.OK; }
                });

                Assert.True(manager.Translate(form));
                // The caption is the language's Name in brackets.
                Assert.Equal("[Test]", caption);
                Assert.Equal("Jméno", form.labelName.Text);
            }

            // A fresh manager reads only from disk, so Jméno here shows the edit was saved; the
            // untouched button keeps Save.
            NewManager(TestLanguage).ActiveLanguage = TranslationManager.Manager.LanguageDefinitionCollection[0];
            using (var reloaded = new SampleForm())
            {
                reloaded.LoadStrings();
                Assert.Equal("Jméno", reloaded.labelName.Text);
                Assert.Equal("Save", reloaded.buttonOk.Text);
            }
        }

        [Fact]
        public void TranslateShowsNoDialogWhileTranslationIsDisabled()
        {
            TranslationManager manager = NewManager(TestLanguage);
            manager.ActiveLanguage = manager.LanguageDefinitionCollection[0];
            using (var form = new SampleForm())
                Assert.False(manager.Translate(form));
            // No TranslationDlg may remain open once Translate returns false.
            Assert.Empty(Application.OpenForms.OfType<TranslationDlg>());
        }

        [Fact]
        public void TranslateShowsNoDialogWhileNoLanguageIsActive()
        {
            TranslationManager manager = NewManager(string.Empty);
            manager.TranslationEnabled = true;
            using (var form = new SampleForm())
                Assert.False(manager.Translate(form));
            Assert.Empty(Application.OpenForms.OfType<TranslationDlg>());
        }

        [Fact]
        public void WithoutAConfiguredLanguageTheUiCultureThenEnglishIsChosen()
        {
            // The configured code xx matches neither definition, so the choice falls to the UI
            // culture.
            NewManager("<LanguageDefinition Code=\"de\" Name=\"Deutsch\" XmlFileName=\"" + _dict + "\"/>"
                + "<LanguageDefinition Code=\"EN\" Name=\"English\" XmlFileName=\"" + _dict + "\"/>");
            CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
            try
            {
                var cfg = new NameValueCollection { { "ActiveLanguage", "xx" } };
                // With de-AT the German entry is chosen; with fr-FR, which matches no entry,
                // English is chosen.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-AT");
                Assert.Equal("Deutsch", TranslationManager.GetLanguage(cfg).Name);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
                Assert.Equal("English", TranslationManager.GetLanguage(cfg).Name);
            }
            finally
            {
                // The thread's UI culture outlives the test, so it is restored even when an
                // assertion fails.
                Thread.CurrentThread.CurrentUICulture = ui;
            }
        }
    }
}
