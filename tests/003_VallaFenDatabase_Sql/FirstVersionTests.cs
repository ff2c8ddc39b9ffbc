/*
 * Builds a database from nothing through IDDatabase.CreateTables, then opens it and expects
 * version 2 and a holiday that saves and loads back.
 */
using System.Linq;
using VallaFen.Core;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.VallaFenDatabaseSql
{
    /// <summary>The first version's database, made by 003's own inline IDDatabase.CreateTables.</summary>
    public class FirstVersionTests
    {
        [Fact]
        public void CreateTables_MakesADatabaseThatOpensAndSavesAndLoadsAHoliday()
        {
            using (var server = new SqlStandIn())
            {
                // CreateTables connects to the master catalog. The Replace takes effect only if
                // the connection string contains Initial Catalog=VallaFen exactly.
                IDDatabase.CreateTables(server.ConnectionString.Replace("Initial Catalog=VallaFen", "Initial Catalog=master"), string.Empty);
                var database = new IDDatabase(server.ConnectionString, false);
                database.Open();
                Assert.Equal(2, database.Version);
                // No Login is made here, so a blank IDPerson is set as LoggedInUser before saving.
                database.LoggedInUser = new IDPerson();

                var holiday = new IDHoliday(0, 28, 10, "Den vzniku");
                database.SaveIDHoliday(holiday);

                Assert.True(holiday.Id > 0);
                Assert.Contains(database.LoadIDHolidayCollection().Cast<IDHoliday>(), h => h.Id == holiday.Id && h.Name == "Den vzniku" && h.Month == 10);
            }
        }
    }
}
