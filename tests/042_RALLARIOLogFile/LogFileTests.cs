using System.IO;
using RALLARIO.LogFile;
using Xunit;

namespace Enterprise.Tests.RALLARIOLogFile
{
    public class LogFileTests
    {
        [Fact]
        public void LogLineIsWrittenAndReadBack()
        {
            // As 003's IDDatabase opens its log: application name and an empty instance.
            RALLARIO.LogFile.LogFile log = new RALLARIO.LogFile.LogFile("Enterprise.Tests", string.Empty);
            log.Add(new LogItem(EventLevel.ll_error, this, "disk full"));
            log.Add(new LogItem(EventLevel.Verbose, this, "entering"));
            log.Close();

            string[] lines = File.ReadAllLines(log.LogFilePath);
            File.Delete(log.LogFilePath);
            Assert.Contains(lines, l => l.EndsWith(",Error,LogFileTests,LogLineIsWrittenAndReadBack,disk full"));
            // Verbose is trace level, which the log leaves out unless asked.
            Assert.DoesNotContain(lines, l => l.Contains("entering"));
        }
    }
}
