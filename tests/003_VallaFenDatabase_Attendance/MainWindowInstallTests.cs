/*
 * Runs MainWindow's non-public load handler by reflection against a database loaded with the core
 * script only, logged in through the constructor's credentials, while MessageBoxes records the
 * captions of boxes shown. The test expects three warning captions and DOCHAZKA_VERSION at 3
 * afterwards. The connection string is written into the configuration section before the window is
 * built. The section as it was before is written back in finally.
 */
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
            // The NameValueCollection constructor takes a copy, so the SetSection calls below
            // cannot alter what finally restores.
            var saved = new NameValueCollection(ConfigurationFile.GetSection("VallaFen.Database.Database"));
            List<string> captions = null;
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                ConfigurationFile.SetSection(key, "Database", new NameValueCollection { { "ConnectionString", server.ConnectionString } });
                try
                {
                    using (var window = new MainWindow("Administrator", "admin"))
                    using (var boxes = new MessageBoxes())
                    {
                        // The window itself is passed as sender. The _msgMonitor field is then
                        // read and stopped before the window is disposed.
                        window.GetType().GetMethod("MainWindow_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { window, EventArgs.Empty });
                        ((MsgMonitor)window.GetType().GetField("_msgMonitor", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).Stop();
                        captions = boxes.Captions;
                    }
                    // A separate IDDatabase reads the stored version independently of the window.
                    var database = new IDDatabase(server.ConnectionString, false);
                    database.Open();
                    // The three offers are warnings (a note that a function is not licensed follows them).
                    Assert.Equal(3, captions.Count(c => c == DiaText.Dictionary[DiaText.UPOZORNENI]));
                    // DOCHAZKA_VERSION at 3 shows that the extension and both upgrades were
                    // installed.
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
