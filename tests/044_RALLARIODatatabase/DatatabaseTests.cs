using RALLARIO.Datatabase;
using Xunit;

namespace Enterprise.Tests.Datatabase
{
    public class DatatabaseTests
    {
        [Fact]
        public void ConnectionStringParsesAndPrints()
        {
            // 001 reads the database's connection string under the TF name before a backup.
            TF.Datatabase.ConnectionString cs;
            Assert.True(TF.Datatabase.ConnectionString.TryParse(@"Data Source=.\SQLEXPRESS;Initial Catalog=VallaFen;User ID=sa;Password=pw", out cs));
            Assert.Equal(@".\SQLEXPRESS", cs.ServerName);
            Assert.Equal(ConnectionString.AuthTypes.SqlServer, cs.AuthType);
            Assert.True(TF.Datatabase.SqlServerHelper.IsLocalServer(cs));

            ConnectionString printed;
            Assert.True(ConnectionString.TryParse(cs.ToString(), out printed));
            Assert.Equal(("VallaFen", "sa", "pw"), (printed.DatabaseName, printed.UserId, printed.Password));
        }

        [Fact]
        public void UnparsableConnectionStringIsRefused()
        {
            ConnectionString cs;
            Assert.False(ConnectionString.TryParse("Data Source", out cs));
            Assert.False(ConnectionString.TryParse("Color=blue", out cs));
        }

        [Fact]
        public void EmptyUserIdMeansWindowsSignIn()
        {
            // The backup dialog sets only server, user, password and database.
            ConnectionString cs = new ConnectionString { ServerName = "db1", UserId = "", Password = "", DatabaseName = "master" };
            Assert.Equal(ConnectionString.AuthTypes.Windows, cs.AuthType);
            Assert.Contains("Integrated Security=True", cs.ToString());
            cs.UserId = "sa";
            Assert.Equal(ConnectionString.AuthTypes.SqlServer, cs.AuthType);
            Assert.DoesNotContain("Integrated Security=True", cs.ToString());
        }

        [Theory]
        [InlineData("(local)", true)]
        [InlineData("localhost,1433", true)]
        [InlineData(@"tcp:127.0.0.1\INST", true)]
        [InlineData("dbserver.example.invalid", false)]
        [InlineData(@"dbserver\SQLEXPRESS", false)]
        public void LocalServerIsRecognised(string serverName, bool local)
        {
            Assert.Equal(local, SqlServerHelper.IsLocalServer(new ConnectionString { ServerName = serverName }));
        }

        [Fact]
        public void ServerBrowserAnswersWithoutAServerBrowserService()
        {
            Assert.NotNull(SqlServerInfo.Seek());
        }
    }
}
