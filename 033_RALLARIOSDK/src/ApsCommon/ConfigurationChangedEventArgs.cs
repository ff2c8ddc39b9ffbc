/*
 * Event data holding a list of ConfigurationByte items, which senders fill after construction
 * since the list has no setter.
 */
using System;
using System.Collections.Generic;

namespace RALLARIO.SDK.ApsCommon
{
    public class ConfigurationChangedEventArgs : EventArgs
    {
        public List<ConfigurationByte> ConfigurationBytes { get; } = new List<ConfigurationByte>();

        public ConfigurationChangedEventArgs()
        {
        }
    }
}
