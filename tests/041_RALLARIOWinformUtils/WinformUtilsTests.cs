/*
 * Tests the Winform utility classes by building small inputs and checking exact results. ListView
 * rows are sorted with NaturalListComparer, and CSV fields and HTML text are escaped through the
 * string helpers. CSV text goes through ImportManager into Person objects: a temp file is written,
 * opened, bound by header name, then read with GetData. Import errors are collected from the
 * CellImportError event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RALLARIO.Winform.Utils;
using Xunit;

namespace Enterprise.Tests.WinformUtils
{
    public class WinformUtilsTests
    {
        public enum Gender { Male, Female }

        public class Person
        {
            [Importable("rsiName", true, false)] public string Name { get; set; }
            [Importable("rsiPIN", false, true)] public int Pin { get; set; }
            [Importable("rsiGender", false, true)] public Gender Gender { get; set; }
        }

        /// <summary>
        /// Sorts with the comparer and order set on the list, then reads each item's second column,
        /// so every sort is checked by the numbers in that column.
        /// </summary>
        static string[] Sorted(ListView list)
        {
            list.Sort();
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
        }

        [Fact]
        public void ListViewSortsTextNaturallyAndNumbersByValue()
        {
            using (var form = new Form())
            {
                var list = new ListView { Parent = form };
                form.Show();
                foreach (string[] row in new[] { new[] { "a10", "10" }, new[] { "a2", "9" }, new[] { "b1", "100" } })
                    list.Items.Add(new ListViewItem(row));
                list.Sorting = SortOrder.Ascending;

                // Natural order of column 0 puts a2 before a10, giving 9, 10, 100; a plain text
                // order would put a10 first.
                list.ListViewItemSorter = new NaturalListComparer(0);
                Assert.Equal(new[] { "9", "10", "100" }, Sorted(list));

                // Column 1 is compared as numbers: descending gives 100, 10, 9, where a descending
                // text order would give 9, 100, 10.
                list.ListViewItemSorter = new NaturalListComparer(1);
                list.Sorting = SortOrder.Descending;
                Assert.Equal(new[] { "100", "10", "9" }, Sorted(list));
            }
        }

        [Fact]
        public void CsvFieldIsQuotedOnlyWhenItHoldsTheSeparator()
        {
            Assert.Equal("12,50", Strings.AdjustCSV("12,50", ";"));
            // The separator inside the field makes it quoted, and each inner quote is doubled.
            Assert.Equal("\"Novák; Jan \"\"Honza\"\"\"", Strings.AdjustCSV("Novák; Jan \"Honza\"", ";"));
            // The third argument quotes a field that holds no separator.
            Assert.Equal("\"x\"", Strings.AdjustCSV("x", ";", true));
        }

        [Fact]
        public void CsvFieldWithAQuoteOrALineBreakIsQuoted()
        {
            Assert.Equal("\"Jan \"\"Honza\"\"\"", Strings.AdjustCSV("Jan \"Honza\"", ";"));
            Assert.Equal("\"Line 1\r\nLine 2\"", Strings.AdjustCSV("Line 1\r\nLine 2", ";"));
        }

        [Fact]
        public void HtmlEntitiesAreEncodedOnce()
        {
            // The & of R&D becomes &amp; once, and the entities written for < > © are not encoded
            // again; the plain quote stays.
            Assert.Equal("&lt;b&gt;R&amp;D&lt;/b&gt; &copy; \"q\"", "<b>R&D</b> © \"q\"".EncodeHTMLEntities());
        }

        /// <summary>
        /// GetData runs after the file is deleted, so Open must read all it needs. Each property is
        /// then bound to the column whose header equals its name.
        /// </summary>
        static ImportManager OpenCsv(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text, Encoding.Unicode);
            var im = new ImportManager { Header = true, FieldsEnclosedInQuotes = true };
            im.Types.Add(typeof(Person));
            im.Open(path);
            File.Delete(path);
            foreach (Binder b in im.Properties)
                b.Column = im.ColumnHeaders.IndexOf(b.Property.Name);
            return im;
        }

        [Fact]
        public void CsvRowsAreImportedIntoImportableProperties()
        {
            // The first row is split at semicolons and the second at commas, and both must give
            // Pin, Name and Gender.
            ImportManager im = OpenCsv("Pin;Name;Gender\r\n1234;\"Novák, Jan\";Male\r\n42,Nová,Female\r\n");

            List<Person> people = im.GetData().Select(row => (Person)row.Single()).ToList();

            Assert.Equal(new[] { "Novák, Jan", "Nová" }, people.Select(p => p.Name));
            Assert.Equal(new[] { 1234, 42 }, people.Select(p => p.Pin));
            Assert.Equal(Gender.Female, people[1].Gender);
        }

        [Fact]
        public void BadAndMissingRequiredCellsAreReportedAndTheImportGoesOn()
        {
            ImportManager im = OpenCsv("Pin;Name;Gender\r\nabc;;Male\r\n7;Jan;Female\r\n");
            var errors = new List<ImportManager.CellImportInfo>();
            im.CellImportError += (s, e) => errors.Add(e);

            List<List<object>> data = im.GetData();

            // The empty Name (column 1) is reported without an exception before the unparsable Pin
            // (column 0), which carries one.
            Assert.Equal(new[] { "0:1:False", "0:0:True" }, errors.Select(e => e.Row + ":" + e.Col + ":" + (e.ImportException != null)));
            Assert.Equal(Gender.Male, ((Person)data[0][0]).Gender);
            Assert.Equal(7, ((Person)data[1][0]).Pin);
        }

        [Fact]
        public void ARowImportedWithAnEmptyCellIsExportedWithAnEmptyField()
        {
            ImportManager im = OpenCsv("Pin;Name;Gender\r\n7;;Male\r\n");

            // Fields come in Person's property order, Name, Pin, Gender, not the file's order, and
            // the empty Name stays an empty field.
            Assert.Equal(";7;Male", im.CreateExportLine(im.GetData()[0].ToArray()));
        }

        [Fact]
        public void CellMergedWithOneCellToTheRightWritesItsMerge()
        {
            // ColSpan 1 spans one cell beyond this one, written as MergeAcross 1.
            Assert.Contains(" ss:MergeAcross=\"1\"", new Cell("Total") { ColSpan = 1 }.ToString());
        }
    }
}
