/*
 * Builds one running main window against a SqlStandIn database for the attendance tests and tears
 * it all down again. The constructor places scripts, points the Database configuration section at
 * the server and shows the window logged in as the administrator. It then opens a second
 * IDDatabase connection for the tests' own reads and writes, saves one person in the root folder
 * and selects that person in the list. A timer polls the open forms every 100 ms: a pending Answer
 * gets the first dialog from the window's assembly, and any other dialog is recorded by type name
 * and cancelled. Get, Text and Call reach private fields, static texts and handlers by reflection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolvaTia;
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Utils;
using LanguageDefinition = RALLARIO.Winform.Translations.LanguageDefinition;

namespace Enterprise.Tests.SolvaTiaAttendance
{
    /// <summary>
    /// 007 started as a user starts it, against the SQL Server stand-in: the extension installed
    /// from its own prompt, a person in the root folder, selected in the window. Message boxes are
    /// answered (Yes where asked, else OK) and their texts kept; any other dialog goes to Answer,
    /// or is cancelled.
    /// </summary>
    sealed class Session : IDisposable
    {
        static readonly IDDatabase DatabaseKey = new IDDatabase("", false);
        /// <summary>
        /// Copied at field initialisation, before the constructor overwrites the section; Dispose
        /// writes it back.
        /// </summary>
        readonly NameValueCollection _savedDatabase = new NameValueCollection(ConfigurationFile.GetSection("VallaFen.Database.Database"));
        readonly SqlStandIn _server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql");
        readonly Timer _timer = new Timer { Interval = 100 };
        readonly MessageBoxes _boxes;
        public MainWindow Window { get; }
        public IDDatabase Database { get; }
        public IDPerson Person { get; }
        public readonly List<string> Messages = new List<string>();
        public Action<Form> Answer;
        readonly LanguageDefinition _addedLanguage;

        public Session()
        {
            AttendanceScripts.AttendanceScriptsTests.PlaceScripts();
            try
            {
                ConfigurationFile.SetSection(DatabaseKey, "Database", new NameValueCollection { { "ConnectionString", _server.ConnectionString } });
                // The test host may run from a copy without LanguageDefinitions.xml beside it.
                if (TranslationManager.Manager.LanguageDefinitionCollection.Count == 0)
                {
                    _addedLanguage = new LanguageDefinition("CS-CZ", "Čeština", "CS-CZ.xml");
                    TranslationManager.Manager.LanguageDefinitionCollection.Add(_addedLanguage);
                }
                // Created before the window so that message boxes raised during start-up are
                // handled too.
                _boxes = new MessageBoxes(Messages);
                Window = new MainWindow("Administrator", "admin");
                _timer.Tick += Tick;
                _timer.Start();
                Window.Show();

                Database = new IDDatabase(_server.ConnectionString, false);
                Database.Open();
                Database.LoggedInUser = Database.Login("Administrator", "admin");
                // Saved through the test connection into the root folder, so the window lists the
                // person once the root node is selected.
                Person = new IDPerson(Database.LoadRootIDStromItem()) { Name = "Jan", Family = "Novák" };
                Database.SaveIDPerson(Person);
                TreeView tree = Get<TreeView>("treeView1");
                tree.SelectedNode = tree.Nodes[0];
                ListView list = Get<ListView>("listView1");
                // Single throws unless exactly one row carries this person's id.
                list.Items.Cast<ListViewItem>().Single(i => ((IDPerson)i.Tag).Id == Person.Id).Selected = true;
            }
            catch
            {
                Dispose();
                throw;
            }
            // Drops start-up messages so that tests see only those raised by their own steps.
            Messages.Clear();
        }

        public T Get<T>(string field, object owner = null)
        {
            // The owner defaults to the window; pass the control, or the session itself, to read
            // their fields.
            owner = owner ?? Window;
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>A translatable message text of one of 007's classes.</summary>
        public static string Text<T>(string name)
        {
            // Reads a private static string field, so tests compare against the text currently in
            // force, translated or not.
            return (string)typeof(T).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        public void Call(string handler, object sender, EventArgs e)
        {
            // Handlers are looked up on the window's type only and are called with the given
            // sender and arguments.
            Window.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Window, new object[] { sender, e });
        }

        public AttendanceControl Attendance => Get<AttendanceControl>("attendanceControl1");

        void Tick(object sender, EventArgs e)
        {
            // Message boxes are left to _boxes.
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Window && f.Visible);
            if (form == null || MessageBoxes.IsMessageBox(form))
                return;
            if (Answer != null && form.GetType().Assembly == typeof(MainWindow).Assembly)
            {
                // The callback is taken and cleared before it runs, so each Answer serves one
                // dialog, and a second dialog from the window's assembly is cancelled.
                Action<Form> answer = Answer;
                Answer = null;
                answer(form);
            }
            else
            {
                Messages.Add(form.GetType().Name);
                form.DialogResult = DialogResult.Cancel;
            }
        }

        public void Dispose()
        {
            // The timer goes first so that no tick touches forms being disposed.
            _timer.Dispose();
            _boxes?.Dispose();
            if (Window != null)
            {
                Get<MsgMonitor>("_msgMonitor")?.Stop();
                Window.Dispose();
            }
            // The test connection is closed before the server is disposed, and the configuration
            // section is restored afterwards.
            Database?.Close();
            _server.Dispose();
            ConfigurationFile.SetSection(DatabaseKey, "Database", _savedDatabase);
            if (_addedLanguage != null)
            {
                TranslationManager.Manager._activeLanguage = null;
                TranslationManager.Manager.LanguageDefinitionCollection.Remove(_addedLanguage);
            }
        }
    }
}
