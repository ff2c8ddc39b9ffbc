namespace RALLARIO.SDK
{
    /// <summary>
    /// Logical state of a signal output condition
    /// </summary>
    public enum IOLogicalStatus
    {
        /// <summary>
        /// Signal is off
        /// </summary>
        Off = 0x00,
        /// <summary>
        /// Signal is on
        /// </summary>
        On = 0x01,
        /// <summary>
        /// Signal unknown
        /// </summary>
        Unknown = 0xFF
    }
}
