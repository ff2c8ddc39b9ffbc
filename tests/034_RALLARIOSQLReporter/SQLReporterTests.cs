using System;
using System.Xml;
using RALLARIO.SQLReporter;
using Xunit;

namespace Enterprise.Tests.SQLReporterTests
{
    public class SQLReporterTests
    {
        static Template Sample()
        {
            var template = new Template("Cards") { QueryString = "SELECT * FROM Karty WHERE Id > @Min AND Jmeno = @Name" };
            template.Variables.Add(new VariableInt("@Min", "lowest id", true, 5));
            template.Variables.Add(new VariableString("@Name", "name", true, "O'Neil", 50));
            return template;
        }

        [Fact]
        public void TemplateFileLoadsBackWithItsVariables()
        {
            var doc = new XmlDocument();
            doc.AppendChild(Sample().SaveToXml(doc));

            var back = new Template();
            back.LoadFromXml(doc.DocumentElement);

            Assert.Equal("Cards", back.Name);
            Assert.Equal(Sample().QueryString, back.QueryString);
            Assert.Equal(2, back.Variables.Count);
            Assert.Equal(5, Assert.IsType<VariableInt>(back.Variables[0]).Value);
            Assert.Equal("O'Neil", Assert.IsType<VariableString>(back.Variables[1]).Value);
        }

        [Fact]
        public void CommandTextDeclaresAndSetsEveryVariableBeforeTheQuery()
        {
            var lines = Sample().GetCommandText().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[]
            {
                "DECLARE @Min INT",
                "DECLARE @Name VARCHAR(50)",
                "SET @Min = 5",
                "SET @Name = N'O''Neil'",
                "SELECT * FROM Karty WHERE Id > @Min AND Jmeno = @Name"
            }, lines);
        }
    }
}
