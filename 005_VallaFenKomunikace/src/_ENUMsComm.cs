/*
 * Integer-coded states and commands for the network link, the controller, the card reader, module
 * memory, the battery and the DC output.
 */
namespace VallaFen.Komunikace
{
    public enum NetworkCommunicationStatus : int
    {
        OK = 0,
        Lost = 1,
        Disconnected = 2
    }

    /// <summary>
    /// The values are not contiguous: 5 and 8 to 11 have no name.
    /// </summary>
    public enum ControllerCommand : int
    {
        Reset = 1,
        ClearCards = 2,
        ClearMacros = 3,
        ClearEvents = 4,
        ConnectModule = 6,
        InitMacros = 7, 
        RemotePower = 12
    }

    public enum CardReaderStatus : int
    {
        None = 0, Valid = 1, Invalid = 2, Unknown = 3
    }

    public enum ModuleMemorySize : int
    {
        MemorySize1024KB = 0,
        MemorySize256KB = 1,
        MemorySizeUnknown = 2
    }

    public enum BatteryStatus : int
    {
        Disconnected = 0, Discharged = 1, OK = 2
    }

    public enum DCOutputStatus  : int
    {
        On = 0, Off =1, Overload = 2
    }
}
