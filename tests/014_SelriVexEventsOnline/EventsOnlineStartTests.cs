using System;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Dialogs.Sql;
using SelriVex.EventsOnline;
using VallaFen.Database;
using VallaFen.Dialogs;
using Xunit;

namespace Enterprise.Tests.SelriVexEventsOnline
{
    /// <summary>The events program's first start and its grid font, on the SQL Server stand-in.</summary>
    public class EventsOnlineStartTests
    {
        static readonly IDDatabase Section = new IDDatabase(string.Empty, false);

        static MainWindow Start(string connectionString)
        {
            ConfigurationXml.SetSection(Section, "Database", new NameValueCollection { { "ConnectionString", connectionString } });
            MainWindow window = new MainWindow(new[] { "Administrator", "admin" });
            ConfigurationXml.SetSection(window, window.Name, new NameValueCollection());
            return window;
        }

        /// <summary>Answers the next form opened over the window; any other than the one expected is closed.</summary>
        static void Answer<T>(Form window, Action<T> answer) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != window && f.Visible);
                if (form == null) return;
                timer.Dispose();
                if (form is T expected) answer(expected); else form.Close();
            };
            timer.Start();
        }

        static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        static bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 15000) Application.DoEvents();
            return condition();
        }

        [Fact]
        public void FirstStart_AsksForTheServer_AndKeepsIt()
        {
            using (SqlStandIn server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/04_monitor.sql"))
            {
                SqlConnectionStringBuilder given = new SqlConnectionStringBuilder(server.ConnectionString);
                MainWindow window = Start(string.Empty);
                ToolStripItem serverTime = window.Controls.OfType<StatusStrip>().Single().Items[0];
                Answer<SelectSQLServerDlg>(window, dialog =>
                {
                    SQLServerConnectionStringControl control = Find<SQLServerConnectionStringControl>(dialog, "connectionStringControl");
                    control.ServerName = given.DataSource;
                    control.TrustedConnection = false;
                    control.UserId = given.UserID;
                    control.Password = given.Password;
                    Find<ComboBox>(dialog, "comboBoxDatabase").Text = given.InitialCatalog;
                    Find<Button>(dialog, "buttonOK").PerformClick();
                });
                window.Show();
                try
                {
                    Assert.True(WaitFor(() => serverTime.Text.StartsWith("Server time")), serverTime.Text);
                    Assert.Equal(given.DataSource, new SqlConnectionStringBuilder(ConfigurationXml.GetSection(Section, "Database")["ConnectionString"]).DataSource);
                }
                finally
                {
                    window.Close();
                }
            }
        }

        [Fact]
        public void FontSizeSetting_ReachesTheCellsAndHeaders()
        {
            using (SqlStandIn server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/04_monitor.sql"))
            {
                MainWindow window = Start(server.ConnectionString);
                window.Show();
                try
                {
                    DataGridView grid = Find<DataGridView>(window, "dataGridViewEvents");
                    Answer<SelriVex.EventsView.EnvironmentSettingDialog>(window, dialog =>
                    {
                        Find<NumericUpDown>(dialog, "numericUpDownFontSize").Value = 12;
                        Find<Button>(dialog, "buttonOK").PerformClick();
                    });
                    window.Controls.OfType<ToolStrip>().Single(t => !(t is StatusStrip)).Items["toolStripButtonSettings"].PerformClick();

                    Assert.Equal(12, grid.DefaultCellStyle.Font.Size);
                    Assert.Equal(12, grid.ColumnHeadersDefaultCellStyle.Font.Size);
                    // Mono draws no text in a row less than 4 pixels taller than the font.
                    Assert.True(grid.RowTemplate.Height >= grid.Font.Height + 4);
                }
                finally
                {
                    window.Close();
                }
            }
        }
    }
}
