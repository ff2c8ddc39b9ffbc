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
        static void Start(string connectionString)
        {
            ConfigurationXml.SetSection(new IDDatabase(string.Empty, false), "Database", new NameValueCollection { { "ConnectionString", connectionString } });
            MainWindow window = new MainWindow(new string[0]);
            window.Show();
            for (Stopwatch watch = Stopwatch.StartNew(); !window.IsDisposed && watch.ElapsedMilliseconds < 15000;)
                Application.DoEvents();
            Assert.True(window.IsDisposed);
        }

        [Fact]
        public void ServerDialogCancelled_ClosesTheEventsProgram()
        {
            Modal.Answer<SelectSQLServerDlg>(dialog => Modal.Find<Button>(dialog, "buttonCancel").PerformClick());
            Start(string.Empty);
        }

        [Fact]
        public void LoginCancelled_ClosesTheEventsProgram()
        {
            using (SqlStandIn server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                Modal.Answer<LoginDlg>(dialog => Modal.Find<Button>(dialog, "buttonCancel").PerformClick());
                Start(server.ConnectionString);
            }
        }
    }
}
