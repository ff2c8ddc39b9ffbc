using System;

namespace RALLARIO.SDK
{
    /// <summary>
    /// The lowest firmware version (FirmwareData encoding, e.g. 0x0705 for 7.05) in which a property or value exists;
    /// 0 (the default) means every version.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class MinFWVersionAvailability : Attribute
    {
        public uint FWVersionUint32 { get; set; }
    }
}
