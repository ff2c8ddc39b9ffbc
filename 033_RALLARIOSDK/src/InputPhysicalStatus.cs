namespace RALLARIO.SDK
{
    /// <summary>
    /// Physical state of an input
    /// </summary>
    public enum InputPhysicalStatus
    {
        /// <summary>
        /// The input wire is open
        /// </summary>
        Open = 0x00,
        /// <summary>
        /// There is an open circuit, the signal is logical off
        /// </summary>
        Off = 0x01,
        /// <summary>
        /// There is a closed circuit, the signal is logical on
        /// </summary>
        On = 0x02,
        /// <summary>
        /// The input wire has been cut off and the input has been shorted
        /// </summary>
        Short = 0x03
    }
}
