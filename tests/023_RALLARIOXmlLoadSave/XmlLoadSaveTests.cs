using System.Xml;
using RALLARIO.XmlLoadSave;
using Xunit;

namespace Enterprise.Tests.XmlLoadSaveTests
{
    /// <summary>
    /// Only properties marked XmlSerializable are saved and loaded.
    /// </summary>
    public class Sample : XmlLoadSave
    {
        [XmlSerializable] public string Name { get; set; }
        [XmlSerializable] public int Count { get; set; }
    }

    public class XmlLoadSaveTests
    {
        [Fact]
        public void SavedPropertiesLoadBack()
        {
            var doc = new XmlDocument();
            // The ampersand checks that escaping survives the round trip.
            var el = new Sample { Name = "A&B", Count = 7 }.SaveToXml(doc);
            var back = new Sample();
            back.LoadFromXml(el);
            Assert.Equal("A&B", back.Name);
            Assert.Equal(7, back.Count);
        }
    }
}
