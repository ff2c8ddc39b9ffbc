/*
 * Runs GTDatabase against a SqlStandIn loaded with the core and GT scripts. It checks that
 * templates are saved, listed by file type and deleted for a logged-in guard. It also checks that
 * deleting a distance or path in use returns what blocks it and leaves the row in place.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using SelriVex.GT.Database;
using VallaFen.Core;
using Xunit;

namespace Enterprise.Tests.SelriVexGTDatabase
{
    public class GTDatabaseTests
    {
        /// <summary>
        /// The core script runs first, then the GT script, as the paths are passed in order.
        /// </summary>
        private static SqlStandIn Server() => new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "045_SelriVexGTDatabase/sql/gt.sql");

        [Fact]
        public void CardTemplatesAreSavedListedAndDeletedForTheLoggedInGuard()
        {
            using (SqlStandIn server = Server())
            {
                // As the card designer builds it for the logged-in administrator (person 1).
                GTDatabase database = new GTDatabase(server.ConnectionString, null);
                // GetGuard returns the person with that id, and null for an unknown id such as
                // 999.
                database.loggedInGtGuard = database.GetGuard(1);
                Assert.Equal(1, database.loggedInGtGuard.Id);
                Assert.Null(database.GetGuard(999));

                // Data is three arbitrary bytes; the test only compares them back unchanged.
                IDFile template = new IDFile { Id_FileType = IDFile.FileTypes.CardDesignerTemplate, Name = "Visitor", Extension = "ctxf", Data = new byte[] { 60, 47, 62 } };
                database.Save(template);
                Assert.True(template.Id > 0);

                IDFile listed = database.GetFiles(IDFile.FileTypes.CardDesignerTemplate).Single();
                Assert.Equal("Visitor", listed.Name);
                Assert.Equal(template.Data, listed.Data);
                // GetFiles filters by file type, so the saved card template is absent from the
                // reporter list.
                Assert.Empty(database.GetFiles(IDFile.FileTypes.ReporterTemaplate));

                database.Delete(listed);
                Assert.Empty(database.GetFiles(IDFile.FileTypes.CardDesignerTemplate));
            }
        }

        [Fact]
        public void PathsAndDistancesInUseAreNotDeleted()
        {
            using (SqlStandIn server = Server())
            {
                GTDatabase database = new GTDatabase(server.ConnectionString, null);
                GTCheckpoint gate = new GTCheckpoint(0, 1, 1, "Gate", string.Empty, 0);
                GTCheckpoint store = new GTCheckpoint(0, 1, 2, "Store", string.Empty, 0);
                GTCheckpoint roof = new GTCheckpoint(0, 1, 3, "Roof", string.Empty, 0);
                foreach (GTCheckpoint checkpoint in new[] { gate, store, roof })
                    database.Save(checkpoint);
                GTPath path = new GTPath { Name = "Night" };
                database.Save(path);
                // The path visits store then gate, so a distance from store to gate is in use and
                // gate to roof is not.
                database.SaveCheckpoints(path, new List<GTCheckpoint> { store, gate });

                GTDistance used = new GTDistance { Id_CheckpointFrom = store.Id, Id_CheckpointTo = gate.Id };
                GTDistance free = new GTDistance { Id_CheckpointFrom = gate.Id, Id_CheckpointTo = roof.Id };
                database.Save(used);
                database.Save(free);
                // Delete returns path ids mapped to names for the paths that block it; an empty
                // result means the row was removed.
                Assert.Equal("Night", database.Delete(used)[path.Id]);
                Assert.Empty(database.Delete(free));
                Assert.Equal(new[] { used.Id }, database.GetDistances().Select(d => d.Id));

                // A started tour keeps its path.
                using (SqlConnection connection = new SqlConnection(server.ConnectionString))
                {
                    connection.Open();
                    // A tour row with state 3 is inserted directly against the path;
                    // scope_identity returns its new id.
                    SqlCommand command = new SqlCommand("insert into gtObchuzka (Id_Trasa, Zacatek, Stav) values (@IdTrasa, getdate(), 3); select scope_identity()", connection);
                    command.Parameters.AddWithValue("@IdTrasa", path.Id);
                    // Deleting the path returns the blocking tour keyed by its id, and the path
                    // stays readable afterwards.
                    Assert.Equal(Convert.ToInt32(command.ExecuteScalar()), database.Delete(path).Single().Key);
                }
                Assert.Equal("Night", database.GetPath(path.Id).Name);
            }
        }
    }
}
