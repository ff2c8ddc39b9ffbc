namespace Mailer.Core
{
    /// <summary>
    /// Values are the actual flag bits 4 and 8, so a priority can be OR-ed straight into Flags.
    /// </summary>
    public enum Priority
    {
        Lowest = 0,
        Low = 4,
        High = 8,
        Highest = 12,
        // The lowest grade (as in A-F), used by the automatic EHS contract mails of 019.
        F = Lowest
    }
}
