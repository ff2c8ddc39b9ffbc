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
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zs");
            string sql = "create table Kategorie (Nazev varchar(20))\r\ngo\r\ninsert into Kategorie values ('going')\r\ngo\r\n";
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("nd1.sql").Open(), new UTF8Encoding(true)))
                writer.Write(sql);
            try
            {
                var loader = new ScriptLoader(file, ScriptLoader.ScriptFileTypes.Install, string.Empty);
                string script = loader.LoadScript();

                Assert.StartsWith("create table", script);
                string[] batches = loader.Script.Cast<string>().Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
                Assert.Equal(new[] { "create table Kategorie (Nazev varchar(20))", "insert into Kategorie values ('going')" }, batches);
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

            Assert.Throws<FileNotFoundException>(() => loader.LoadScript());
        }
    }

    public class IDDatabaseTests
    {
        [Fact]
        public void FolderRights_AdministratorOnly_WhenTheSchemaHasNoFolderAssignments()
        {
            // A database never opened has version 0: below 36 there are no folder assignments,
            // so no server is asked.
            var database = new IDDatabase("Data Source=127.0.0.1;Initial Catalog=vallaFen", false);
            var root = new IDFolder(null, 1, "Firma");
            var folders = new IDFolderCollection();
            folders.Add(root);
            var admin = new IDPerson { Rights = (int)IdPersonRights.Admin };
            var operatorOnly = new IDPerson { Rights = (int)IdPersonRights.PersonOperator };

            Assert.True(database.IsAuthorizedUser(admin, root, folders));
            Assert.False(database.IsAuthorizedUser(operatorOnly, root, folders));
        }
    }
}
