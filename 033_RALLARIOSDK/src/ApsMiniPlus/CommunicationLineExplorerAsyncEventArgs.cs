/*
 * Holds the outcome of one line scan: a Success flag set only inside the SDK assembly, the
 * addresses that answered, and a caller Tag. Completed raises AsyncCompleted with the explorer as
 * sender.
 */
using System.Collections.Generic;

namespace RALLARIO.SDK.ApsMiniPlus
{
    public class CommunicationLineExplorerAsyncEventArgs
    {

        public bool Success { get; internal set; } = false;
        /// <summary>
        /// Filled only once every address has been decided.
        /// </summary>
        public List<byte> FoundAddresses { get; } = new List<byte>();
        public object Tag { get; set; } = null;

        public event CommunicationLineExplorerAsyncEventHandler AsyncCompleted;
        public delegate void CommunicationLineExplorerAsyncEventHandler(object sender, CommunicationLineExplorerAsyncEventArgs e);


        public CommunicationLineExplorerAsyncEventArgs() { }

        public void Completed(CommunicationLineExplorer sender)
        {
            if (AsyncCompleted != null) AsyncCompleted(sender, this);
        }
    }
}
