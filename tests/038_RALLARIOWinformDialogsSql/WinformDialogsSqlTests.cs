using RALLARIO.Datatabase;
using RALLARIO.Winform.Dialogs.Sql;
using Xunit;

namespace Enterprise.Tests.WinformDialogsSql
{
    public class WinformDialogsSqlTests
    {
        [Fact]
        public void BackupDialogTakesAndGivesTheConnectionString()
        {
            ConnectionString cs;
            Assert.True(ConnectionString.TryParse(@"Data Source=.\SQLEXPRESS;Initial Catalog=VallaFen;User ID=sa;Password=pw", out cs));
            using (BackupDatabaseDlg dlg = new BackupDatabaseDlg())
            {
                dlg.ConnectionString = cs;
                Assert.False(dlg.TrustedConnection);
                Assert.Equal(cs.ToString(), dlg.ConnectionString.ToString());

                // Windows sign-in: the dialog leaves the user empty.
                dlg.TrustedConnection = true;
                dlg.UserId = "";
                Assert.Equal(ConnectionString.AuthTypes.Windows, dlg.ConnectionString.AuthType);
            }
        }
    }
}
