namespace RALLARIO.LogFile
{
    /// <summary>
    /// The application's log file: the SDK's LogFile writing to a file of the application (and instance).
    /// </summary>
    public class LogFile : RALLARIO.SDK.LogFile
    {
        public LogFile(string applicationName)
            : base(false, false, false, false, true, 0, applicationName)
        {
        }

        public LogFile(string applicationName, string instanceName)
            : base(false, false, false, false, true, 0, applicationName, 0, 0, instanceName)
        {
        }

        public void Add(LogItem item)
        {
            Add(item.Item);
        }

        public void Close()
        {
            Stop();
        }
    }
}
