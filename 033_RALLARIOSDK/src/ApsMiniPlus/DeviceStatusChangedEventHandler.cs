/*
 * Signature for handlers that receive the sender and a DeviceStatusChangedEventArgs.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
    public delegate void DeviceStatusChangedEventHandler(object sender, DeviceStatusChangedEventArgs e);
}
