/*
 * Bridges a Test's completion event to an AsyncCompleted event that hands this object to
 * listeners. It also exposes the test's result, which an internal setter can override.
 */
using System.ComponentModel;

namespace RALLARIO.SDK
{
    public class TestAsyncEventArgs : IAsyncEventArgsCompleted
    {
        public string ErrorMessage { get; internal set; } = string.Empty;
        public Test Test
        {
            get { return _test; }
            // Each assignment subscribes to the new test; the handler detaches itself after the
            // first completion, so AsyncCompleted fires once per completed test.
            set { _test = value; _test.CommunicationCompleted += new ICommunicationCompletedEventHandler(_test_Completed); }
        }
        private void _test_Completed(object sender, ICommunicationCompleted completed)
        {
            // A fresh delegate removes the earlier one because delegates compare equal by target
            // and method.
            _test.CommunicationCompleted -= new ICommunicationCompletedEventHandler(_test_Completed);
            AsyncCompleted?.Invoke(sender, this);
        }
        [Browsable(false)]
        public RequestResult RequestResult
        {
            get
            {
                // A result set through the internal setter takes precedence; otherwise the result
                // is read live from the test, which must then be assigned.
                if (_syncRequestResult != null)
                {
                    return (RequestResult)_syncRequestResult;
                }
                else
                {
                    return _test.RequestResult;
                }
            }
            internal set
            {
                _syncRequestResult = value;
            }
        }
        public event IAsyncEventArgsCompletedEventHandler AsyncCompleted;
        public object Tag { get; set; } = null;
        private Test _test = null;
        private RequestResult? _syncRequestResult = null;
        public TestAsyncEventArgs() { }
        public TestAsyncEventArgs(Test test) : this() { Test = test; }
    }
}
