/*
 * Exercises the credit calls on a server loaded with the core and credit scripts, each test
 * starting from one freshly saved person. A sale adds credit, a use takes one unit, a cancel
 * reverses an operation, and a lock leaves earlier operations archived so that they can no longer
 * be cancelled. Operation lists are read for a window of one hour either side of now. The
 * operation types are fetched first and keyed by IdKreditTypOperace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VallaFen.Core;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.VallaFenDatabaseSql3
{
    /// <summary>003's credit jobs against the stand-in loaded with sql/01_core.sql and sql/03_credit.sql.</summary>
    public class CreditSchemaTests
    {
        /// <summary>
        /// Hands the saved person back through the out parameter, so each test has its Id for the
        /// credit calls.
        /// </summary>
        static IDDatabase OpenWithPerson(SqlStandIn server, out IDPerson person)
        {
            var database = new IDDatabase(server.ConnectionString, false);
            database.Open();
            database.LoggedInUser = database.Login("Administrator", "admin");
            person = new IDPerson(database.LoadRootIDStromItem()) { Name = "Jan", Family = "Novák" };
            database.SaveIDPerson(person);
            return database;
        }

        [Fact]
        public void SoldCredit_IsUsedCancelledAndLoadedBack()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/03_credit.sql"))
            {
                IDDatabase database = OpenWithPerson(server, out IDPerson person);
                // GetCreditOperations takes this dictionary, so the types must be loaded before
                // any listing.
                Dictionary<int, CRKreditOperationType> types = database.GetKreditOperationTypes().Cast<CRKreditOperationType>().ToDictionary(t => t.IdKreditTypOperace);

                Assert.True(database.CRSaveKreditChange(50, person.Id, "prodej"));
                Assert.True(database.CRSaveKreditUse(person.Id, "vjezd"));
                // The 50 sold minus the 1 used leaves 49.
                Assert.Equal(49, database.GetKreditActualValue(person.Id));

                List<CRKreditOperation> operations = database.GetCreditOperations(new List<CRKreditWhereClause>(), DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), false, types).ToList();
                // Each operation records its type, change and running balance: a sale of type 2
                // with +50 reaching 50, then a use of type 9 with -1 reaching 49.
                Assert.Equal(new[] { (2, 50, 50, "prodej"), (9, -1, 49, "vjezd") }, operations.Select(o => (o.IdKreditTypOperace, o.ZmenaKreditu, o.Zustatek, o.Poznamka)));
                Assert.Equal(database.LoggedInUser.Id, operations[0].IdOperator);

                // Cancelling the use brings the balance back to 50. The used total for the window
                // drops to 0 while the purchased total stays 50.
                Assert.True(database.CRSaveKreditCancel(operations[1].IdKreditOperace, "omyl"));
                Assert.Equal(50, database.GetKreditActualValue(person.Id));
                Assert.Equal(0, database.GetUserUsedCreditFromTo(person.Id, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1)));
                Assert.Equal(50, database.GetUserPurchasedCreditFromTo(person.Id, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1)));
            }
        }

        [Fact]
        public void UseWithoutCredit_AndCancelAfterLock_AreRefused()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/03_credit.sql"))
            {
                IDDatabase database = OpenWithPerson(server, out IDPerson person);
                Dictionary<int, CRKreditOperationType> types = database.GetKreditOperationTypes().Cast<CRKreditOperationType>().ToDictionary(t => t.IdKreditTypOperace);

                // A use with no credit returns false rather than throwing.
                Assert.False(database.CRSaveKreditUse(person.Id, ""));
                Assert.True(database.CRSaveKreditChange(5, person.Id, ""));
                Assert.True(database.CRSaveKreditLock(person.Id, "konec smeny"));

                // The first listed operation is expected to be the sale, since the refused use is
                // not expected to be listed.
                CRKreditOperation sale = database.GetCreditOperations(new List<CRKreditWhereClause>(), DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), false, types).First();
                Assert.True(sale.IsArchived);
                // The sale is archived by the lock, so its cancel returns false and the balance
                // stays at 5.
                Assert.False(database.CRSaveKreditCancel(sale.IdKreditOperace, ""));
                Assert.Equal(5, database.GetKreditActualValue(person.Id));
            }
        }
    }
}
