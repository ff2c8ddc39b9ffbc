using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using SelriVex.Controls;
using VallaFen.Core;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.SelriVexControls
{
    /// <summary>The controls as a toolbar host shows them: in a form, given a database, read back.</summary>
    public class ControlsTests
    {
        /// <summary>The SQL Server stand-in (stubs/SqlServer) loaded with 003's sql/01_core.sql on a free loopback port.</summary>
        sealed class Server : IDisposable
        {
            readonly Process _process;
            public readonly string ConnectionString;

            public Server()
            {
                string root = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(root, "stubs", "SqlServer"))) root = Path.GetDirectoryName(root);
                string project = Path.Combine(root, "stubs", "SqlServer");
                Process.Start(new ProcessStartInfo("dotnet", "build \"" + project + "\" -nodeReuse:false") { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                string data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
                _process = Process.Start(new ProcessStartInfo("dotnet", string.Format("\"{0}\" {1} \"{2}\" \"{3}\"",
                    Path.Combine(project, "bin", "Debug", "net10.0", "SqlServerStandIn.dll"), port, data, Path.Combine(root, "003_VallaFenDatabase", "sql", "01_core.sql")))
                    { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                string line;
                while ((line = _process.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
                ConnectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=VallaFen;User ID=sa;Password=x;Pooling=false";
            }

            public IDDatabase Administrator()
            {
                var database = new IDDatabase(ConnectionString, false);
                database.Open();
                database.LoggedInUser = database.Login("Administrator", "admin");
                return database;
            }

            public void Execute(string sql)
            {
                using (var connection = new SqlConnection(ConnectionString))
                using (var command = new SqlCommand(sql, connection))
                {
                    connection.Open();
                    command.ExecuteNonQuery();
                }
            }

            public void Dispose()
            {
                try { _process.Kill(); } catch (InvalidOperationException) { }
            }
        }

        static void Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(30))
                Application.DoEvents();
        }

        [Fact]
        public void EventsView_ShowsTheArchiveEventsOfItsDatabase()
        {
            using (var server = new Server())
            using (var form = new Form())
            {
                IDDatabase database = server.Administrator();
                server.Execute("insert into RidiciModuly (HWRidiciModul, Nazev) values (1, 'Brana')");
                server.Execute("insert into SitoveModuly (HWSitovyModul, HW_RidiciModul, Nazev) values (2, 1, 'Ctecka')");
                server.Execute("insert into Archiv (HWRidiciModul, HWSitovyModul, KodUdalosti, Duvod, DatumACas, Poznamka, KodKarty) values (1, 2, 5, 0, getdate(), 'vstup', '')");

                var control = new EventsViewControl(form) { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                control.Database = database;
                control.TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.All;
                Assert.NotNull(control.Button);
                Assert.NotEmpty(control.Buttons);
                control.RefreshData();

                DataGridView grid = form.Controls.Find("dataGridViewSystemEvents", true).OfType<DataGridView>().Single();
                Pump(() => grid.DataSource != null);
                ArchiveEvent shown = grid.Rows.Cast<DataGridViewRow>().Select(r => (ArchiveEvent)r.DataBoundItem).Single();
                Assert.Equal(("vstup", 1, 2), (shown.Note, shown.ControllerAddress, shown.ModuleAddress));
                control.Close();
            }
        }
    }
}
