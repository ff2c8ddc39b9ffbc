namespace RALLARIO.SDK
{
    /// <summary>
    /// A communication coummand with device has been completed
    /// </summary>
    public interface IAsyncEventArgsCompleted
    {
        /// <summary>
        /// Return of executed request
        /// </summary>
        RequestResult RequestResult { get; }

        /// <summary>
        /// A communication coummand with device has been completed
        /// </summary>
        event IAsyncEventArgsCompletedEventHandler AsyncCompleted;

        /// <summary>
        /// User tag
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// Error message, blank when there is not error
        /// </summary>
        string ErrorMessage { get; }
    }

    /// <summary>
    /// A communication coummand with device has been completed
    /// </summary>
    /// <param name="sender">communication manager</param>
    /// <param name="completed">completed interface</param>
    public delegate void IAsyncEventArgsCompletedEventHandler(object sender, IAsyncEventArgsCompleted completed);
}
