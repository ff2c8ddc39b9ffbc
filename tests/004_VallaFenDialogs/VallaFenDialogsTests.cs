using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Dialogs;
using Xunit;

namespace Enterprise.Tests.VallaFenDialogs
{
    public class ProgramStartDialogsTests
    {
        [Fact]
        public void ServerChosen_GivesItsConnectionString_AndIsRemembered()
        {
            // As the reporter starts: the servers used before are offered.
            Dictionary<string, string> lastServers = new Dictionary<string, string>
            {
                { "SRV1", @"Data Source=SRV1;Initial Catalog=VallaFen;User ID=sa;Password=pw" }
            };
            Modal.Answer(f =>
            {
                Modal.Find<ComboBox>(f, "comboBoxDatabase").Text = "Archive";
                Modal.Find<Button>(f, "buttonOK").PerformClick();
            });

            SqlConnectionStringBuilder chosen = new SqlConnectionStringBuilder(SelectSQLServerDlg.SelectServer1(lastServers));

            Assert.Equal("SRV1", chosen.DataSource);
            Assert.Equal("Archive", chosen.InitialCatalog);
            Assert.Equal("sa", chosen.UserID);
            Assert.Equal("pw", chosen.Password);
            Assert.Equal(chosen.ConnectionString, lastServers["SRV1"]);
        }

        [Fact]
        public void Cancel_GivesAnEmptyString()
        {
            Dictionary<string, string> lastServers = new Dictionary<string, string>();
            Modal.Answer(f => Modal.Find<Button>(f, "buttonCancel").PerformClick());

            Assert.Equal(string.Empty, SelectSQLServerDlg.SelectServer1(lastServers));
            Assert.Empty(lastServers);
        }

        [Fact]
        public void LoginCancelled_LogsNobodyIn()
        {
            // The programs close when the login dialog gives no person; cancelling asks no server.
            IDDatabase database = new IDDatabase("Data Source=127.0.0.1;Initial Catalog=vallaFen", false);
            Modal.Answer(f => Modal.Find<Button>(f, "buttonCancel").PerformClick());

            Assert.Null(new LoginDlg(null).Login(database));
        }

        [Fact]
        public void FolderPicker_OffersOnlyTheEnabledFolders()
        {
            using (SqlStandIn server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                using (SqlConnection connection = new SqlConnection(server.ConnectionString))
                {
                    connection.Open();
                    new SqlCommand("insert into Uzly (ID_Uzel, Nazev) values (1, 'Sklad')", connection).ExecuteNonQuery();
                }
                IDDatabase database = new IDDatabase(server.ConnectionString, false);
                database.Open();
                bool rootEnabled = true;
                Modal.Answer(f =>
                {
                    TreeView tree = Modal.Find<TreeView>(f, "treeViewFolders");
                    rootEnabled = Modal.Find<Button>(f, "buttonOK").Enabled;
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Modal.Find<Button>(f, "buttonOK").PerformClick();
                });

                IDFolder folder;
                // As the events filter asks: it opens at the root, and only folder 2 may be taken.
                Assert.True(SelectIDStromItemDlg.Select(database, 0, new List<int> { 2 }, out folder));
                Assert.False(rootEnabled);
                Assert.Equal(2, folder.Id);
                Assert.Equal("Sklad", folder.Name);
            }
        }
    }
}
