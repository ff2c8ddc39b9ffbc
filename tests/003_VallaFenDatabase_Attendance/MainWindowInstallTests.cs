using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolvaTia;
using VallaFen.Database;
using VallaFen.Utils;
using Xunit;

namespace Enterprise.Tests.AttendanceScripts
{
    /// <summary>007's MainWindow_Load on a database without the extension, logged in from the command line.</summary>
    public class MainWindowInstallTests
    {
        [Fact]
        public void Load_OffersTheExtensionAndItsTwoUpgrades_AndYesInstallsThem()
        {
            AttendanceScriptsTests.PlaceScripts();
            var key = new IDDatabase("", false);
            var saved = new NameValueCollection(ConfigurationFile.GetSection("VallaFen.Database.Database"));
            var prompts = new List<string>();
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                ConfigurationFile.SetSection(key, "Database", new NameValueCollection { { "ConnectionString", server.ConnectionString } });
                try
                {
                    using (var window = new MainWindow("Administrator", "admin"))
                    using (var timer = new Timer { Interval = 100 })
                    {
                        // Every message box is answered Yes where it asks, else OK.
                        timer.Tick += (s, e) =>
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                            if (box == null)
                                return;
                            Button[] buttons = box.Controls.OfType<Button>().ToArray();
                            Button yes = buttons.FirstOrDefault(b => b.Text == "Yes");
                            if (yes != null)
                                prompts.Add(box.Text);
                            (yes ?? buttons[0]).PerformClick();
                        };
                        timer.Start();
                        window.GetType().GetMethod("MainWindow_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { window, EventArgs.Empty });
                        timer.Stop();
                        ((MsgMonitor)window.GetType().GetField("_msgMonitor", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).Stop();
                    }
                    var database = new IDDatabase(server.ConnectionString, false);
                    database.Open();
                    Assert.Equal(3, prompts.Count);
                    Assert.Equal(3, database.ReadPromennaValue("DOCHAZKA_VERSION"));
                }
                finally
                {
                    ConfigurationFile.SetSection(key, "Database", saved);
                }
            }
        }
    }
}
