namespace RALLARIO.SDK
{
    /// <summary>
    /// Wraps a component for async completion. RequestResult comes from the component unless an
    /// explicit result was set internally.
    /// </summary>
    public class ConfigurationComponentAsyncEventArgs : IAsyncEventArgsCompleted
    {
        #region Property

        /// <summary>
        /// ConfigurationComponent
        /// </summary>
        public ConfigurationComponent ConfigurationComponent
        {
            get
            {
                return _configurationComponent;
            }
            set
            {
                _configurationComponent = value;
                // Each assignment adds a handler and never removes the old one, so assigning the
                // same component twice raises AsyncCompleted twice.
                _configurationComponent.CommunicationCompleted += _configurationComponent_Completed;
            }
        }

        /// <summary>
        /// Event Handler for Communication Completed
        /// </summary>
        public event IAsyncEventArgsCompletedEventHandler AsyncCompleted;

        /// <summary>
        /// Custom informations.
        /// </summary>
        public object Tag { get; set; } = null;


        /// <summary>
        /// RequestResult
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public RequestResult RequestResult
        {
            get
            {
                // An explicit result, set for example when the request ends without going through
                // the elements, takes precedence over the element results.
                if (_syncRequestResult != null)
                    return (RequestResult)_syncRequestResult;
                return _configurationComponent.RequestResult;
            }

            internal set
            {
                _syncRequestResult = value;
            }
        }

        /// <summary>
        /// This property provide the message when communication error is occurred
        /// If it doesn't have the error, this property is used as message parameter.
        /// </summary>
        /// <returns>string</returns>
        public string ErrorMessage { get; internal set; } = string.Empty;

        #endregion

        #region Field Definitions
        private ConfigurationComponent _configurationComponent = null;
        private RequestResult? _syncRequestResult = null;
        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ConfigurationComponentAsyncEventArgs() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configurationComponent">ConfigurationComponent</param>
        public ConfigurationComponentAsyncEventArgs(ConfigurationComponent configurationComponent) : this()
        {
            this.ConfigurationComponent = configurationComponent;
        }

        #endregion        

        #region Methods

        private void _configurationComponent_Completed(object sender, ICommunicationCompleted completed)
        {
            try
            {
                // The sender is cast to ApsDevice; any other sender type throws
                // InvalidCastException, which is passed back to the caller.
                AsyncCompleted?.Invoke((ApsDevice)sender, this);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
