/*
 * Round-trips small XmlLoadSave subclasses: their [XmlSerializable] properties are saved to an XML
 * element and loaded into a fresh instance.
 */
using System;
using System.Drawing;
using System.Xml;
using RALLARIO.XmlLoadSave;
using Xunit;

namespace Enterprise.Tests.XmlLoadSaveTests
{
    public class Sample : XmlLoadSave
    {
        [XmlSerializable] public string Name { get; set; }
        [XmlSerializable] public int Count { get; set; }
    }

    public class Shift : XmlLoadSave
    {
        [XmlSerializable] public DayOfWeek[] Days { get; set; } = new DayOfWeek[2];
        [XmlSerializable] public Color Tint { get; set; } = Color.Red;
    }

    public class XmlLoadSaveTests
    {
        [Fact]
        public void SavedPropertiesLoadBack()
        {
            var doc = new XmlDocument();
            // The ampersand checks that the text is escaped on save and restored on load.
            var el = new Sample { Name = "A&B", Count = 7 }.SaveToXml(doc);
            var back = new Sample();
            back.LoadFromXml(el);
            Assert.Equal("A&B", back.Name);
            Assert.Equal(7, back.Count);
        }

        [Fact]
        public void EnumArrayLoadsBackAndAMissingColourKeepsItsValue()
        {
            var doc = new XmlDocument();
            var el = new Shift { Days = new[] { DayOfWeek.Monday, DayOfWeek.Friday } }.SaveToXml(doc);
            // Removing the attribute shows that properties are saved as attributes named after
            // them; the loaded Shift keeps its default Color.Red.
            el.RemoveAttribute("Tint");
            var back = new Shift();
            back.LoadFromXml(el);
            Assert.Equal(new[] { DayOfWeek.Monday, DayOfWeek.Friday }, back.Days);
            Assert.Equal(Color.Red, back.Tint);
        }
    }
}
