using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Utils;
using Xunit;

namespace Enterprise.Tests.VallaFenUtils
{
    public class HTMLUtilsTests
    {
        [Fact]
        public void ModuleListPrintHoldsEachControllersModulesAndUserEvents()
        {
            var controller = new IDController { Name = "Hala <A>", HWAddress = 3 };
            controller.Modules.Add(new IDModuleDefinition(5, 3, "Vstup", IDModuleDefinition.IDModuleType.Reader));
            controller.UserEvents.Add(new IDUserEvent(3, 7, "Poplach"));
            var controllers = new IDControllerCollection();
            controllers.Add(controller);

            string html = HTMLUtils.CreateHTML("Moduly", "Seznam modulů", HTMLUtils.CreateModuleUdalostiHtml(controllers)).ToString();

            Assert.StartsWith("<!DOCTYPE HTML PUBLIC", html);
            Assert.Contains("<title>Moduly</title>", html);
            Assert.Contains("<h1>Seznam modulů</h1>", html);
            Assert.Contains("<h2>" + UtilsText.rsModul + " 3 - Hala &lt;A&gt;</h2>", html);
            Assert.Contains("<tr><td>5</td><td>" + UtilsText.rsReaderModule + "</td><td>Vstup</td></tr>", html);
            Assert.Contains("<tr><td>7</td><td>Poplach</td></tr>", html);
            Assert.EndsWith("</body>\r\n</html>\r\n", html);
        }

        [Fact]
        public void ListTableHasHeaderRowAndEncodedItemsWithMissingCellsFilled()
        {
            using (var list = new ListView())
            {
                list.Columns.Add("Jméno");
                list.Columns.Add("Číslo");
                list.Items.Add(new ListViewItem(new[] { "Novák & syn", "12" }));
                list.Items.Add(new ListViewItem("Dvořák"));

                Assert.Equal("<table>\r\n<tr><th>Jméno</th><th>Číslo</th></tr>\r\n"
                    + "<tr><td>Novák &amp; syn</td><td>12</td></tr>\r\n"
                    + "<tr><td>Dvořák</td><td>&nbsp;</td></tr>\r\n</table>\r\n", HTMLUtils.CreateTable(list));
            }
        }

        [Fact]
        public void CellAttributesAreWrittenOnlyWhenGiven()
        {
            Assert.Equal("<td>x</td>", HTMLUtils.tableCell("x", string.Empty, 1, 1));
            Assert.Equal("<td class=\"wd\" rowspan=\"3\">&nbsp;</td>", HTMLUtils.tableCell("&nbsp;", "wd", 1, 3));
            Assert.Equal("<th colspan=\"5\">Účty</th>", HTMLUtils.tableHeaderCell("Účty", string.Empty, 5));
            Assert.Equal("<p class=\"paticka\">t</p>\r\n", HTMLUtils.tp("t", ".paticka"));
        }

        [Fact]
        public void HeaderWritesScriptOnlyWhenThereIsOne()
        {
            Assert.Equal("<head>\r\n<title>T</title>\r\n<style type=\"text/css\">\r\nbody{}\r\n</style>\r\n</head>\r\n", HTMLUtils.Header("T", "body{}", string.Empty));
            Assert.Contains("<script type=\"text/javascript\">\r\nf();\r\n</script>", HTMLUtils.Header("T", "", "f();"));
        }
    }
}
