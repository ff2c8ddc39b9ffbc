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
            // "going" in the second batch must not split it. Only a line that is go alone
            // separates batches.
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
        public void RawTextScript_IsReadAndSplitOnlyAtGoLines()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sql");
            // The goto line must not split the batch, because it only starts with go.
            File.WriteAllText(file, "if 1 = 1\r\ngoto done\r\nselect 1\r\ndone:\r\ngo\r\nselect 2\r\n");
            try
            {
                var loader = new ScriptLoader(file, ScriptLoader.ScriptFileTypes.RawText, string.Empty);
                loader.LoadScript();

                string[] batches = loader.Script.Cast<string>().Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
                Assert.Equal(new[] { "if 1 = 1\r\ngoto done\r\nselect 1\r\ndone:", "select 2" }, batches);
                // A final go with no line break after it still ends the batch.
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

            // A missing file is reported when the script is loaded, not when the loader is built.
            Assert.Throws<FileNotFoundException>(() => loader.LoadScript());
        }
    }
}
