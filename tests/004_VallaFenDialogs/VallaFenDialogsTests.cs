using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using VallaFen.Database;
using VallaFen.Dialogs;
using Xunit;

namespace Enterprise.Tests.VallaFenDialogs
{
    public class ProgramStartDialogsTests
    {
        private static void AnswerNext(Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void ServerChosen_GivesItsConnectionString_AndIsRemembered()
        {
            // As the reporter starts: the servers used before are offered.
            Dictionary<string, string> lastServers = new Dictionary<string, string>
            {
                { "SRV1", @"Data Source=SRV1;Initial Catalog=VallaFen;User ID=sa;Password=pw" }
            };
            AnswerNext(f =>
            {
                Find<ComboBox>(f, "comboBoxDatabase").Text = "Archive";
                Find<Button>(f, "buttonOK").PerformClick();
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
            AnswerNext(f => Find<Button>(f, "buttonCancel").PerformClick());

            Assert.Equal(string.Empty, SelectSQLServerDlg.SelectServer1(lastServers));
            Assert.Empty(lastServers);
        }

        [Fact]
        public void LoginCancelled_LogsNobodyIn()
        {
            // The programs close when the login dialog gives no person; cancelling asks no server.
            IDDatabase database = new IDDatabase("Data Source=127.0.0.1;Initial Catalog=vallaFen", false);
            AnswerNext(f =>
            {
                Find<TextBox>(f, "textBoxLoginName").Text = "admin";
                Find<Button>(f, "buttonCancel").PerformClick();
            });

            Assert.Null(new LoginDlg(null).Login(database));
        }
    }
}
