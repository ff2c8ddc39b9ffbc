/*
 * Runs the EHS training and web display resource calls of IDDatabase on a server loaded with both
 * the core and the EHS-web scripts. A deleted training stays loadable with Deleted set, and the id
 * list includes it only when called with true. Display resources go through family, resource,
 * default rules and person assignment; what LoadDisplayResources returns then depends on the
 * person asked for.
 */
using System.Collections.Generic;
using System.Linq;
using VallaFen.Core;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.VallaFenDatabaseSql2
{
    /// <summary>003's EHS and web display jobs against the stand-in loaded with sql/01_core.sql and sql/02_ehs_web.sql.</summary>
    public class EhsWebSchemaTests
    {
        static IDDatabase OpenAsAdministrator(SqlStandIn server)
        {
            var database = new IDDatabase(server.ConnectionString, false);
            database.Open();
            database.LoggedInUser = database.Login("Administrator", "admin");
            return database;
        }

        [Fact]
        public void Administrator_SavesLoadsAndDeletesAnEHSTraining()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/02_ehs_web.sql"))
            {
                IDDatabase database = OpenAsAdministrator(server);
                var training = new EHSTraining { Name = "Práce ve výškách", Description = "lešení", Validity = 12, Unit = EHSTraining.EHSTrainingUnit.Month };
                database.EHSTrainingSave(training);
                // The first save assigns the Id. Saving the same object again updates it, so the
                // load sees Validity 6 instead of 12.
                Assert.True(training.Id > 0);

                training.Validity = 6;
                database.EHSTrainingSave(training);
                EHSTraining loaded = database.EHSTrainingLoad(training.Id);
                Assert.Equal(("Práce ve výškách", "lešení", 6, EHSTraining.EHSTrainingUnit.Month), (loaded.Name, loaded.Description, loaded.Validity, loaded.Unit));
                Assert.Equal(new List<int> { training.Id }, database.EHSTrainingGetIdList(false));

                database.EHSTrainingDelete(training.Id);
                Assert.True(database.EHSTrainingLoad(training.Id).Deleted);
                Assert.Empty(database.EHSTrainingGetIdList(false));
                Assert.Equal(new List<int> { training.Id }, database.EHSTrainingGetIdList(true));
            }
        }

        [Fact]
        public void WebDisplay_ResourceWithDefaultRules_IsShownToTheAssignedPersonOnly()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/02_ehs_web.sql"))
            {
                IDDatabase database = OpenAsAdministrator(server);
                List<DRStatus> statuses = database.LoadAllDisplayResourceStatuses();
                // The statuses flagged as system are expected to be exactly 1, 2 and 3, in that
                // order.
                Assert.Equal(new[] { 1, 2, 3 }, statuses.Where(s => s.IsSystemStatus).Select(s => s.IdStatus).ToArray());

                var family = new DRResourceFamily(0, "Vrátnice", "", 1);
                // SaveDRFamily returns the new Id, which is written back because the resource
                // below is built with it.
                family.Id = database.SaveDRFamily(family);
                var type = new DRResourceType(DRResourceType.ResourceType.Disturbance);
                var resource = new DRResource(0, family.Id, 1, 2, (int)type.Type, 1, "Sabotáž", 1);
                // The default rules for the Disturbance type are derived from the statuses just
                // loaded.
                resource.DisplayRules = DRRule.GetDefaultRules(statuses, type);
                database.SaveDRResource(resource);
                int administrator = database.LoggedInUser.Id;
                // LoadDisplayResources(0) is expected to hold one family with one resource, and
                // its IDResource is what gets assigned to the administrator.
                int idResource = database.LoadDisplayResources(0).Single().Resources.Single().IDResource;
                database.AssignPersonDRResource(administrator, idResource);

                DRResource shown = database.LoadDisplayResources(administrator).Single(f => f.Id == family.Id).Resources.Single();
                Assert.Equal(("Sabotáž", 1, 2, 1), (shown.Name, shown.ID_System, shown.ID_Modul, shown.Number));
                // Ordered by key, the default rules for a disturbance hold statuses 1 and 3 only,
                // and rule 1's icon is named Alarm.
                Assert.Equal(new[] { 1, 3 }, shown.DisplayRules.OrderBy(r => r.Key).Select(r => r.Value.Status.IdStatus).ToArray());
                Assert.Equal("Alarm", shown.DisplayRules[1].Status.Icon.Name);

                var person = new IDPerson(database.LoadRootIDStromItem()) { Family = "Host" };
                database.SaveIDPerson(person);
                // A person with no assignment gets no family at all, not a family with an empty
                // resource list.
                Assert.Empty(database.LoadDisplayResources(person.Id));
            }
        }
    }
}
