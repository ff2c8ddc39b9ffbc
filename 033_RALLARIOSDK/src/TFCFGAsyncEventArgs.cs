/*
 * Relays completion of a TFCFG exchange to the caller: assigning TFCFG hooks the object's
 * CommunicationCompleted event, and the handler re-raises it as AsyncCompleted with the sender as
 * an ApsDevice and this instance as arguments. RequestResult prefers a value stored internally for
 * a synchronous request over the TFCFG's own result.
 */
using RALLARIO.SDK;

namespace RALLARIO.SDK
{
    public class TFCFGAsyncEventArgs : IAsyncEventArgsCompleted
    {
        private TFCFG _tFCFG = null;

        public TFCFG TFCFG
        {
            get { return _tFCFG; }
            set
            {
                // Subscribes before storing, so a null value throws here and leaves the field
                // unchanged.
                value.CommunicationCompleted += new ICommunicationCompletedEventHandler(TFCFG_Completed);
                _tFCFG = value;
            }
        }

        public object Tag { get; set; } = null;
        public string ErrorMessage { get; internal set; } = string.Empty;
        public event IAsyncEventArgsCompletedEventHandler AsyncCompleted;
        /// <summary>
        /// Nullable so that having no synchronous result stays distinct from every RequestResult
        /// value.
        /// </summary>
        private RequestResult? _syncRequestResult = null;

        private void TFCFG_Completed(object sender, ICommunicationCompleted completed)
        {
            // The cast throws if the sender is not an ApsDevice.
            AsyncCompleted?.Invoke((ApsDevice)sender, this);
        }

        public RequestResult RequestResult
        {
            get
            {
                // Returns the value set for a synchronous request; otherwise reads through to the current TFCFG,
                // which must then be assigned before this is read.
                if (_syncRequestResult != null) return (RequestResult)_syncRequestResult;
                return _tFCFG.RequestResult;
            }
            internal set
            {
                _syncRequestResult = value;
            }
        }
    }
}
