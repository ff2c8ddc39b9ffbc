namespace VallaFen.Utils
{
    /// <summary>
    /// Alert levels of system events (their AlertLevel number; 0 = no alert).
    /// </summary>
    public class IDAlerts
    {
        public enum SecurityLevel
        {
            slNoAlert = 0,
            slInformation = 1,
            slWarning = 2,
            slAlarm = 3
        }
    }
}
