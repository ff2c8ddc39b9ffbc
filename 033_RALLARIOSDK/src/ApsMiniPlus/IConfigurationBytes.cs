/*
 * Exposes a set of configuration bytes together with a Read flag.
 */
using RALLARIO.SDK.ApsCommon;
namespace RALLARIO.SDK.ApsMiniPlus
{
    public interface IConfigurationBytes
    {
        ConfigurationByte[] ConfigurationBytes { get; }
        bool Read { get; }
    }
}
