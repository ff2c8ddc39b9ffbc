namespace RALLARIO.SDK
{
    /// <summary>
    /// A communication coummand with device has been completed
    /// </summary>
    public interface ICommunicationCompleted
    {
        /// <summary>
        /// Result of the finished request as passed to SetResponse; read it from the
        /// CommunicationCompleted handler rather than before the event fires.
        /// </summary>
        RequestResult RequestResult { get; }

        /// <summary>
        /// A communication coummand with device has been completed
        /// </summary>
        event ICommunicationCompletedEventHandler CommunicationCompleted;

        /// <summary>
        /// Sets the device response result
        /// </summary>
        /// <param name="device">archived device</param>
        /// <param name="data">sent message</param>
        /// <param name="result">result</param>
        void SetResponse(ApsDevice device, CommandData data, RequestResult result);

        /// <summary>
        /// User object
        /// </summary>
        object Tag { get; set; }
    }

    /// <summary>
    /// A communication coummand with device has been completed
    /// </summary>
    /// <param name="sender">communication manager</param>
    /// <param name="completed">completed interface</param>
    public delegate void ICommunicationCompletedEventHandler(object sender, ICommunicationCompleted completed);
}
