using System;

namespace RALLARIO.SDK.ApsMiniPlus
{
    /// <summary>
    /// Whether a 13.56 MHz UID output format may be used with the given UID format; one per UID format.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public class RFID1356MHzUIDFormatAvailability : Attribute
    {
        public RFID1356MHzUIDFormat Format { get; set; }
        public bool Allowed { get; set; }
    }
}
