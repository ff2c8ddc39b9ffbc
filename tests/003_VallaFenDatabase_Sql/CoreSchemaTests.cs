/*
 * Runs IDDatabase against a server loaded with the core SQL script. The tests cover the version
 * check, login and logout marks, the person save-load-delete cycle, cards released when their
 * person is deleted, and refusal of bad credentials and of a login name already in use.
 * OpenAsAdministrator gives the tests that need a logged-in user a database with LoggedInUser
 * already set.
 */
using System;
using System.Linq;
using VallaFen.Core;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.VallaFenDatabaseSql
{
    /// <summary>003's jobs against the stand-in loaded with sql/01_core.sql.</summary>
    public class CoreSchemaTests
    {
        static IDDatabase OpenAsAdministrator(SqlStandIn server)
        {
            var database = new IDDatabase(server.ConnectionString, false);
            database.Open();
            database.LoggedInUser = database.Login("Administrator", "admin");
            return database;
        }

        [Fact]
        public void Administrator_LogsIn_AndSavesLoadsAndDeletesAPerson()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                IDDatabase database = OpenAsAdministrator(server);
                // A database built by the core script is expected to be at MAXDBVERSION.
                Assert.Equal(IDDatabase.MAXDBVERSION(), database.Version);
                Assert.NotNull(database.LoggedInUser);
                database.MarkLogin();

                IDFolder root = database.LoadRootIDStromItem();
                var person = new IDPerson(root) { Name = "Jan", Family = "Novák", PersonalNumber = "42" };
                database.SaveIDPerson(person);
                // The save assigns the Id in place, and the test expects a new person's Id to be
                // above 1.
                Assert.True(person.Id > 1);

                IDPerson loaded = database.GetIDPerson(person.Id);
                // The tuple comparison checks all four fields at once, including that the person
                // sits in the root folder.
                Assert.Equal(("Jan", "Novák", "42", root.Id), (loaded.Name, loaded.Family, loaded.PersonalNumber, loaded.IdFolder));
                Assert.Contains(database.LoadIDPersonCollection(root).Cast<IDPerson>(), p => p.Id == person.Id);

                database.DeleteIDPerson(person);
                Assert.DoesNotContain(database.LoadIDPersonCollection(root).Cast<IDPerson>(), p => p.Id == person.Id);
                database.MarkLogout();
            }
        }

        [Fact]
        public void DeletedPerson_ReleasesItsCards()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                IDDatabase database = OpenAsAdministrator(server);
                var person = new IDPerson(database.LoadRootIDStromItem()) { Family = "Karta" };
                database.SaveIDPerson(person);
                var card = new IDCard { Code = new IDCardCode("00000000000000AB"), Text = "K1", IDPerson = person.Id };
                database.SaveIDCard(card);
                Assert.Contains(database.LoadAssignedIDCardCollection(person).Cast<IDCard>(), c => c.Id == card.Id);

                // After the delete the card is no longer assigned to the person and appears in
                // LoadAssignedIDCardCollection(null) instead.
                database.DeleteIDPerson(person);

                Assert.Empty(database.LoadAssignedIDCardCollection(person));
                Assert.Contains(database.LoadAssignedIDCardCollection(null).Cast<IDCard>(), c => c.Id == card.Id);
            }
        }

        [Fact]
        public void WrongPassword_IsRefused()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                var database = new IDDatabase(server.ConnectionString, false);
                database.Open();
                // Login returns null rather than throwing, both for a password differing only in
                // letter case and for an unknown user.
                Assert.Null(database.Login("Administrator", "Admin"));
                Assert.Null(database.Login("Nobody", "admin"));
            }
        }

        [Fact]
        public void LoginNameOfAnotherPerson_IsRefused()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                IDDatabase database = OpenAsAdministrator(server);
                // The new person repeats the Administrator account's login name. Assert.Throws
                // wants exactly Exception, so a subclass such as SqlException would fail the test.
                var person = new IDPerson(database.LoadRootIDStromItem()) { Family = "Dvojník", LoginName = "Administrator" };

                Assert.Throws<Exception>(() => database.SaveIDPerson(person));
            }
        }
    }
}
