using System.Collections.Specialized;
using System.Diagnostics;
using System.Windows.Forms;
using RALLARIO.Winform.Configuration;
using SelriVex.EventsOnline;
using VallaFen.Database;
using VallaFen.Dialogs;
using Xunit;

namespace Enterprise.Tests.VallaFenDialogs
{
    /// <summary>004's server and login dialogs as the events program (014) starts: cancelled, they close the program.</summary>
    public class ProgramStartDialogsTests
    {
        /// <summary>
        /// Starts the program and cancels its first dialog, which must be a T. Any other box or dialog is closed and fails
        /// the test (Modal.CloseAndFail).
        /// </summary>
        static void StartAndCancel<T>(string connectionString) where T : Form
        {
            ConfigurationXml.SetSection(new IDDatabase(string.Empty, false), "Database", new NameValueCollection { { "ConnectionString", connectionString } });
            Modal.Answer(form =>
            {
                if (!(form is T))
                    Modal.CloseAndFail(form);
                Modal.Answer(Modal.CloseAndFail);
                Modal.Find<Button>(form, "buttonCancel").PerformClick();
            });
            using (MainWindow window = new MainWindow(new string[0]))
            {
                window.Show();
                for (Stopwatch watch = Stopwatch.StartNew(); !window.IsDisposed && watch.ElapsedMilliseconds < 15000;)
                    Application.DoEvents();
                Assert.True(window.IsDisposed);
            }
        }

        [Fact]
        public void ServerDialogCancelled_ClosesTheEventsProgram()
        {
            StartAndCancel<SelectSQLServerDlg>(string.Empty);
        }

        [Fact]
        public void LoginCancelled_ClosesTheEventsProgram()
        {
            using (SqlStandIn server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                StartAndCancel<LoginDlg>(server.ConnectionString);
            }
        }
    }
}
