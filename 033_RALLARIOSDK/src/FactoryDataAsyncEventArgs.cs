using System.Linq;

namespace RALLARIO.SDK
{
    /// <summary>
    /// This class describes event arguments for asynchronous reading factory data from the device.
    /// </summary>
    public class FactoryDataAsyncEventArgs : ConfigurationComponentAsyncEventArgs
    {
        /// <summary>
        /// Gets or sets factory data
        /// </summary>
        public FactoryData FactoryData
        {
            // Holds the result of the asynchronous read, and stays null until it is set.
            get { return _facoryData; }
            set { _facoryData = value; }
        }
        private FactoryData _facoryData = null;
    }

}
