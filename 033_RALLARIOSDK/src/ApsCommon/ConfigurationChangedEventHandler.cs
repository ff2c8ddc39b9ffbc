/*
 * Signature for handlers that receive the sender and a ConfigurationChangedEventArgs.
 */
namespace RALLARIO.SDK.ApsCommon
{
    public delegate void ConfigurationChangedEventHandler(object sender, ConfigurationChangedEventArgs e);
}
