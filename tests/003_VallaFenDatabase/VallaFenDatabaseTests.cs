/*
 * Tests ScriptLoader on temporary script files, zipped or plain, checking that scripts are split
 * into batches only at lines holding just GO. Also tests IDDatabase against a SqlStandIn server
 * set up from SQL scripts, seeding rows with raw queries and reading the results back the same
 * way. Each temporary file is deleted in a finally block, and each server is disposed at the end
 * of its test.
 */
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using VallaFen.Core;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.VallaFenDatabase
{
    public class ScriptLoaderTests
    {
        [Fact]
        public void InstallScript_IsUnzippedAndSplitIntoBatchesAtGo()
        {
            // An Install script is a zip archive; the test writes one entry holding UTF-8 text
            // with a byte-order mark.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zs");
            // The value 'going' checks that a word starting with go inside a line does not split
            // the script.
            string sql = "create table Kategorie (Nazev varchar(20))\r\ngo\r\ninsert into Kategorie values ('going')\r\ngo\r\n";
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("nd1.sql").Open(), new UTF8Encoding(true)))
                writer.Write(sql);
            try
            {
                var loader = new ScriptLoader(file, ScriptLoader.ScriptFileTypes.Install, string.Empty);
                string script = loader.LoadScript();

                Assert.StartsWith("create table", script);
                // Batches are trimmed and empty ones dropped before comparing, so only the batch
                // texts matter, not the line breaks or empty pieces around GO lines.
                string[] batches = loader.Script.Cast<string>().Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
                Assert.Equal(new[] { "create table Kategorie (Nazev varchar(20))", "insert into Kategorie values ('going')" }, batches);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RawTextScript_IsReadAndSplitOnlyAtGoLines()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sql");
            // The line 'goto done' starts with go but must stay inside the first batch.
            File.WriteAllText(file, "if 1 = 1\r\ngoto done\r\nselect 1\r\ndone:\r\ngo\r\nselect 2\r\n");
            try
            {
                var loader = new ScriptLoader(file, ScriptLoader.ScriptFileTypes.RawText, string.Empty);
                loader.LoadScript();

                string[] batches = loader.Script.Cast<string>().Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
                Assert.Equal(new[] { "if 1 = 1\r\ngoto done\r\nselect 1\r\ndone:", "select 2" }, batches);
                // The static splitter applies the same rule to a plain string, including a GO on
                // the last line with no line break after it.
                Assert.Equal(new[] { "delete from Dochazka" }, ScriptLoader.SplitToSubscripts("delete from Dochazka\r\ngo").Cast<string>().Select(s => s.Trim()).Where(s => s.Length > 0).ToArray());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MissingScriptFile_Throws()
        {
            var loader = new ScriptLoader(Path.Combine(Path.GetTempPath(), "missing.zs"), ScriptLoader.ScriptFileTypes.Install, string.Empty);

            // The constructor accepts the missing path; only LoadScript throws.
            Assert.Throws<FileNotFoundException>(() => loader.LoadScript());
        }
    }

    public class IDDatabaseTests
    {
        /// <summary>
        /// Opens a fresh connection per call and returns the first column of the first row, or null
        /// when no row comes back. It is used both to seed data and to check it.
        /// </summary>
        static object Query(string connectionString, string sql)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                return new SqlCommand(sql, connection).ExecuteScalar();
            }
        }

        [Fact]
        public void PresenceFlagsOfOneFolderAreDeletedAlone()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                // The two folders, Office and Store, are expected to get IDs 1 and 2. Novak is
                // placed in 1 and Dvorak in 2, and both get a flag in area 1.
                Query(server.ConnectionString, "insert into Uzly (Nazev) values ('Office'); insert into Uzly (Nazev) values ('Store'); " +
                    "insert into Osoby (ID_Uzel, Prijmeni) values (1, 'Novak'); insert into Osoby (ID_Uzel, Prijmeni) values (2, 'Dvorak'); " +
                    "insert into OblastiOsoby (ID_Oblast, ID_Osoba) select 1, IDOsoba from Osoby where Prijmeni in ('Novak', 'Dvorak')");
                var database = new IDDatabase(server.ConnectionString, false);

                // Only folder 2 is passed, so Novak's row in folder 1 is expected to remain.
                database.DeletePresenceFlags(new IDFolder(null, 2, "Store"));

                Assert.Equal("Novak", Query(server.ConnectionString, "select Prijmeni from OblastiOsoby join Osoby on IDOsoba = ID_Osoba"));
            }
        }

        [Fact]
        public void CheckpointOfAModuleIsFoundUnderItsController()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "045_SelriVexGTDatabase/sql/gt.sql"))
            {
                Query(server.ConnectionString, "insert into gtKontrolniBod (SystemId, ModulId, Nazev) values (1, 2, 'Gate')");
                var database = new IDDatabase(server.ConnectionString, false);
                database.Open();

                // The seeded checkpoint row has SystemId 1 and ModulId 2, and this module, built
                // with 2 and 1, is expected to find it.
                GTCheckpoint checkpoint = database.GetCheckpoint(new IDModuleDefinition(2, 1, "Entrance", IDModuleDefinition.IDModuleType.Reader));

                Assert.Equal("Gate", checkpoint.Name);
            }
        }
    }

}
