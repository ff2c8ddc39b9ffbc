/*
 * Carries a fresh Configuration through an asynchronous operation; whoever finishes it calls
 * Completed with the device, which raises AsyncCompleted with that device as sender and these
 * args.
 */
using System;
using RALLARIO.SDK.ApsCommon;

namespace RALLARIO.SDK.Aps400Network
{
    public class ConfigurationAsyncEventArgs : EventArgs
    {
        public event ConfigurationAsyncEventHandler AsyncCompleted;

        public delegate void ConfigurationAsyncEventHandler(object sender, ConfigurationAsyncEventArgs e);

        /// <summary>
        /// Created along with the args, so each instance starts with its own default configuration
        /// table.
        /// </summary>
        private Configuration _configuration = new Configuration();
        public Configuration Configuration
        {
            get
            {
                return _configuration;
            }
        }

        public ConfigurationAsyncEventArgs()
        { }

        public void Completed(ApsDevice400Network sender)
        {
            AsyncCompleted?.Invoke(sender, this);
        }

    }
}
