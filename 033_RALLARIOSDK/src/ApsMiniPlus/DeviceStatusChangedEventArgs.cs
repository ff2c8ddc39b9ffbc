using System;

namespace RALLARIO.SDK.ApsMiniPlus
{
    /// <summary>
    /// Event data of DeviceStatusChangedEventHandler.
    /// </summary>
    public class DeviceStatusChangedEventArgs : EventArgs
    {
    }
}
