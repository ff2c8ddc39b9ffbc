namespace RALLARIO.SDK
{
    /// <summary>
    /// Physical state of an input tamper circuit
    /// </summary>
    public enum InputTamperStatus
    {
        /// <summary>
        /// Tamper circuit is closed
        /// </summary>
        OK = 0x00,
        /// <summary>
        /// Tamper circuit is open
        /// </summary>
        Alarm = 0x01
    }
}
