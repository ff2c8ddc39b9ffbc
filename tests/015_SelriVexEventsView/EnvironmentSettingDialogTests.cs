/*
 * Checks two rules of EnvironmentSettingDialog. Numeric settings outside their accepted range are
 * replaced by defaults. Confirming with the microreader off swaps an address and port that cannot
 * be read for default values.
 */
using System.Linq;
using System.Windows.Forms;
using SelriVex.EventsView;
using Xunit;

namespace Enterprise.Tests.SelriVexEventsView
{
    public class EnvironmentSettingDialogTests
    {
        [Fact]
        public void ValuesOutOfRange_FallBackToTheDefaults()
        {
            using (EnvironmentSettingDialog dialog = new EnvironmentSettingDialog())
            {
                // Both values are out of range, so each setter keeps its default, and reading them
                // back gives 250 lines and a 9.75 point font.
                dialog.EventsTableLinesCount = 5000;
                dialog.FontSize = 100;
                Assert.Equal((250, 9.75f), (dialog.EventsTableLinesCount, dialog.FontSize));
            }
        }

        [Fact]
        public void OK_WithTheMicroreaderOff_ReplacesAnUnreadableAddressAndPort()
        {
            using (EnvironmentSettingDialog dialog = new EnvironmentSettingDialog())
            {
                TextBox address = (TextBox)dialog.Controls.Find("textBoxIDMicroserverIPAddress", true).Single();
                TextBox port = (TextBox)dialog.Controls.Find("textBoxIDMicroserverIPPort", true).Single();
                // Show comes before the click because Button.PerformClick raises Click only when
                // the button can be selected, which needs a visible form.
                dialog.Show();
                dialog.MicroreaderUse = false;
                address.Text = "no address";
                port.Text = "no port";
                ((Button)dialog.Controls.Find("buttonOK", true).Single()).PerformClick();
                Assert.Equal(("127.0.0.1", "10777"), (address.Text, port.Text));
            }
        }
    }
}
