/*
 * Checks that a string variable's SET line is N-prefixed with its quote doubled.
 */
using RALLARIO.SQLReporter;
using Xunit;

namespace Enterprise.Tests.SQLReporterTests
{
    public class SQLReporterTests
    {
        [Fact]
        public void CommandTextQuotesAStringVariable()
        {
            var template = new Template("Cards") { QueryString = "SELECT * FROM Karty WHERE Jmeno = @Name" };
            template.Variables.Add(new VariableString("@Name", "name", true, "O'Neil", 50));
            // O'Neil becomes N'O''Neil'.
            Assert.Contains("SET @Name = N'O''Neil'", template.GetCommandText());
        }
    }
}
