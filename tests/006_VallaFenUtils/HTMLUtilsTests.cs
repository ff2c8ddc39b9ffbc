/*
 * Builds the module list HTML for one controller with one reader module and one user event, then
 * wraps it in a full page. It checks the doctype, title, heading, the per-controller heading, both
 * table rows and the closing tags.
 */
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
            // The angle brackets in the controller name come out as &lt; and &gt;, and the heading
            // shows HWAddress 3 before the name.
            Assert.Contains("<h2>" + UtilsText.rsModul + " 3 - Hala &lt;A&gt;</h2>", html);
            Assert.Contains("<tr><td>5</td><td>" + UtilsText.rsReaderModule + "</td><td>Vstup</td></tr>", html);
            Assert.Contains("<tr><td>7</td><td>Poplach</td></tr>", html);
            Assert.EndsWith("</body>\r\n</html>\r\n", html);
        }
    }
}
