/*
 * Checks that ConfigurationXml writes a form's bounds to its XML file and loads them into another
 * form of the same name, and that GetValue parses a text by the type of its default and falls back
 * to that default.
 */
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using RALLARIO.Winform.Configuration;
using Xunit;

namespace Enterprise.Tests.WinformConfigurationTests
{
    /// <summary>
    /// An empty Form subclass whose Name gives the section key.
    /// </summary>
    public class SettingsForm : Form { }

    public class ConfigurationXmlTests
    {
        [Fact]
        public void FormBoundsSavedToTheFileAreRestored()
        {
            // Manual start position keeps the given location from being replaced when the form is
            // created.
            using (var f = new SettingsForm { Name = "ConfigTestForm", StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(20, 30, 300, 200) })
                ConfigurationXml.SetSection(f, f.Name, ConfigurationXml.AppendConfiguration(new NameValueCollection(), f));

            var file = new XmlDocument();
            file.Load(ConfigurationXml.Path);
            // The element is named after the test assembly plus the form's name.
            Assert.Equal("300", file.DocumentElement[typeof(ConfigurationXmlTests).Assembly.GetName().Name + ".ConfigTestForm"]["Width"].InnerText);

            using (var g = new SettingsForm { Name = "ConfigTestForm", StartPosition = FormStartPosition.Manual })
            {
                ConfigurationXml.LoadConfiguration(g);
                Assert.Equal(new Rectangle(20, 30, 300, 200), g.Bounds);
            }
        }

        [Fact]
        public void GetValueParsesByTheDefaultsTypeAndFallsBack()
        {
            var cfg = new NameValueCollection { { "PageSize", "50" }, { "State", "Maximized" }, { "Bad", "x" } };
            // "50" parses as an int, "x" does not and yields the default 10, and a missing key
            // also yields 10.
            Assert.Equal(50, ConfigurationXml.GetValue(cfg, "PageSize", 10));
            Assert.Equal(FormWindowState.Maximized, ConfigurationXml.GetValue(cfg, "State", FormWindowState.Normal));
            Assert.Equal(10, ConfigurationXml.GetValue(cfg, "Bad", 10));
            Assert.Equal(10, ConfigurationXml.GetValue(cfg, "Missing", 10));
        }
    }
}
