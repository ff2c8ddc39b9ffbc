namespace VallaFen.Core
{
    /// <summary>
    /// Operation codes of marks in the program log (ProgramLogEvent.OperationDescription): Server
    /// marks a change the communication server has to reload; its code is one of those that have
    /// no description of their own.
    /// </summary>
    public enum ProgramLogModule
    {
        Server = 0x10
    }

    /// <summary>
    /// Record types of marks in the program log (ProgramLogEvent.RecordTypeDescription): 8 is the
    /// systems (controllers and their modules).
    /// </summary>
    public enum ProgramLogTask
    {
        IDController = 8
    }
}
