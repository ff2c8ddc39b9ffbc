/*
 * Drives the reporter's main window without user input by calling its private handlers and reading
 * its private fields through reflection. The constructor stores a connection string to an
 * unreachable port in the shared "Database" configuration section, and Dispose puts the earlier
 * section back, so each test starts and ends with a known configuration. Tests that need rows
 * overwrite that section again with a connection to a SqlStandIn server loaded from a core SQL
 * script. Open gives a window with a named template, so its results can be rendered to HTML
 * without any query being run.
 */
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using RALLARIO.SQLReporter;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Dialogs.Sql;
using SelriVex.Reporter;
using VallaFen.Database;
using VallaFen.Dialogs;
using Xunit;

namespace Enterprise.Tests.Reporter
{
    public class MainWindowTests : System.IDisposable
    {
        /// <summary>
        /// Serves only as the owner under which ConfigurationXml reads and writes the "Database"
        /// section; nothing opens it here.
        /// </summary>
        readonly IDDatabase _database = new IDDatabase("", false);
        /// <summary>
        /// The section as it was before the test, written back by Dispose.
        /// </summary>
        readonly NameValueCollection _saved;

        // A stored connection keeps the window from asking for a server; nothing connects to it here.
        public MainWindowTests()
        {
            // Read before it is overwritten so that Dispose can restore it.
            _saved = ConfigurationXml.GetSection(_database, "Database");
            // Port 1 on the loopback address with a one-second timeout, so an attempt to connect
            // gives up after one second.
            ConfigurationXml.SetSection(_database, "Database", new NameValueCollection { { "ConnectionString", "Data Source=127.0.0.1,1;Connect Timeout=1" } });
        }

        /// <summary>
        /// xUnit creates a fresh instance for each test and disposes it afterwards, so every test
        /// leaves the stored configuration as it found it, including tests that replace the section
        /// again.
        /// </summary>
        public void Dispose()
        {
            ConfigurationXml.SetSection(_database, "Database", _saved);
        }

        /// <summary>
        /// Finds a non-public instance method by name and invokes it; a wrong name makes GetMethod
        /// return null, and an exception thrown inside the method arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        /// <summary>
        /// Reads a non-public instance field by name and casts its value to T.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// Builds a one-column table with one row per string; for example, Table("Count", "2")
        /// gives a Count column holding the single row "2".
        /// </summary>
        static DataTable Table(string column, params string[] rows)
        {
            var table = new DataTable();
            table.Columns.Add(column);
            foreach (string row in rows)
                table.Rows.Add(row);
            return table;
        }

        static MainWindow Open()
        {
            var window = new MainWindow("", "", false);
            // The ampersand in the name lets the HTML test check that the title is encoded.
            Field<RALLARIO.SQLReporter.Controls.TemplateControl>(window, "templateControl").Template = new Template("Cards & keys");
            return window;
        }

        [Fact]
        public void ResultTablesSaveAsHtmlInTheirOrderWithEncodedCells()
        {
            using (var window = Open())
            {
                var container = Field<Panel>(window, "panelResultContainer");
                foreach (var table in new[] { Table("Name", "<b>A</b>", "B"), Table("Count", "2") })
                {
                    var panel = new Panel();
                    panel.Controls.Add(new DataGridView { DataSource = table });
                    container.Controls.Add(panel);
                    // BringToFront moves each new panel to index 0 of the container's controls, so
                    // the Count panel ends up first in the collection, yet the HTML is expected to
                    // list Name first.
                    panel.BringToFront();
                }
                // A shown window binds its grids; this one is never shown.
                window.BindingContext = new BindingContext();

                // The result of the private GetInput is passed straight into GetHtmlResult, so
                // both steps run together.
                string html = (string)Call(window, "GetHtmlResult", Call(window, "GetInput"), true);

                Assert.Contains("<title>Cards &amp; keys</title>", html);
                Assert.True(html.IndexOf("<th>Name</th>") < html.IndexOf("<th>Count</th>"));
                // The first data row carries class "odd" and the second carries none, and the tags
                // inside the cell come out encoded rather than as markup.
                Assert.Contains("<tr class=\"odd\"><td>&lt;b&gt;A&lt;/b&gt;</td></tr>", html);
                Assert.Contains("<tr><td>B</td></tr>", html);
            }
        }

        [Fact]
        public void OpenedTemplateRunsWithItsVariableAndShowsTheRows()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                ConfigurationXml.SetSection(_database, "Database", new NameValueCollection { { "ConnectionString", server.ConnectionString } });
                // With @From set to 0, the query selects every person whose IDOsoba is above 0,
                // and the core script's data is expected to yield only Administrator.
                var template = new Template("Persons") { QueryString = "SELECT Prijmeni FROM Osoby WHERE IDOsoba > @From" };
                template.Variables.Add(new VariableInt("@From", "", true, 0));
                var doc = new XmlDocument();
                doc.AppendChild(template.SaveToXml(doc));
                // The template is written as XML to a randomly named file in the temp folder so
                // that the window can open it.
                string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
                doc.Save(file);

                using (var window = new MainWindow("Administrator", "admin", false))
                {
                    window.Show();
                    // The path is handed to Modal before the open handler runs, and the test
                    // expects the handler to load that file.
                    Modal.SaveAs(file);
                    Call(window, "toolStripButtonOpenTemplate_Click", window, System.EventArgs.Empty);
                    // F5 sent through the key handler runs the opened template's query.
                    Call(window, "MainWindow_KeyDown", window, new KeyEventArgs(Keys.F5));
                    File.Delete(file);

                    // The grid is taken as the first control of the first result panel.
                    var grid = (DataGridView)Field<Panel>(window, "panelResultContainer").Controls[0].Controls[0];
                    Assert.Equal(new object[] { "Administrator" }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r[0]));
                    // A successful run enables Save.
                    Assert.True(Field<ToolStripButton>(window, "toolStripButtonSave").Enabled);
                }
            }
        }

        /// <summary>
        /// With no stored connection the start asks for a server: the dialog offers the last one used, and the one chosen
        /// is stored beside it when the window closes.
        /// </summary>
        [Fact]
        public void ServerDialogOffersTheLastServer_AndTheChosenOneIsStored()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                string given = new SqlConnectionStringBuilder(server.ConnectionString).DataSource;
                // The section now holds only a LastServer_00 entry and no ConnectionString, so the
                // window has to ask for a server.
                ConfigurationXml.SetSection(_database, "Database", new NameValueCollection { { "LastServer_00", "$ServerName=OLD$ConnectionString=Data Source=OLD;Initial Catalog=VallaFen;User ID=sa;Password=x" } });
                Modal.Answer<SelectSQLServerDlg>(dialog =>
                {
                    var control = Modal.Find<SQLServerConnectionStringControl>(dialog, "connectionStringControl");
                    Assert.Equal("OLD", control.ServerName);
                    control.ServerName = given;
                    Modal.Find<Button>(dialog, "buttonOK").PerformClick();
                });
                using (var window = new MainWindow("Administrator", "admin", false))
                {
                    window.Show();
                    window.Close();
                }

                // The chosen server is expected under the next key, LastServer_01, holding both
                // its name and a connection string for it.
                Assert.StartsWith("$ServerName=" + given + "$ConnectionString=Data Source=" + given, ConfigurationXml.GetSection(_database, "Database")["LastServer_01"]);
            }
        }

        [Fact]
        public void FailedRunShowsTheErrorAndKeepsExportOff()
        {
            using (var window = Open())
            {
                // The private _reporter is swapped for one that points at the unreachable port, so
                // the F5 run fails.
                window.GetType().GetField("_reporter", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window, new RALLARIO.SQLReporter.Reporter("Data Source=127.0.0.1,1;Connect Timeout=1"));
                Call(window, "MainWindow_KeyDown", window, new KeyEventArgs(Keys.F5));

                // The failure text lands in textBoxErrors, and neither Save nor Print is enabled.
                Assert.NotEqual(string.Empty, Field<TextBox>(window, "textBoxErrors").Text);
                Assert.False(Field<ToolStripButton>(window, "toolStripButtonSave").Enabled);
                Assert.False(Field<ToolStripButton>(window, "toolStripButtonPrint").Enabled);
            }
        }
    }
}
