/*
 * Checks that a second card saved with a code an existing card already has is refused with an
 * SqlException. Afterwards the first card is still the only match for that code and keeps its text
 * K1.
 */
using System.Data.SqlClient;
using VallaFen.Core;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.VallaFenDatabase
{
    public class CardCodeTests
    {
        [Fact]
        public void SecondCardWithAnExistingCodeIsRefused()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                var database = new IDDatabase(server.ConnectionString, false);
                database.Open();
                database.LoggedInUser = database.Login("Administrator", "admin");
                database.SaveIDCard(new IDCard { Code = new IDCardCode("00000000000000AB"), Text = "K1" });

                // xUnit's Assert.Throws wants exactly SqlException, so a subclass or any other
                // exception type fails the test.
                Assert.Throws<SqlException>(() => database.SaveIDCard(new IDCard { Code = new IDCardCode("00000000000000AB"), Text = "K2" }));
                Assert.Equal("K1", ((IDCard)Assert.Single(database.FindIDCardsByCode("00000000000000AB", true))).Text);
            }
        }
    }
}
