using System;

namespace RALLARIO.SDK.ApsMiniPlus
{
    /// <summary>
    /// Device type information derived from the hardware subtype.
    /// </summary>
    public class DeviceInformation
    {
        /// <summary>
        /// The hardware type is the high byte of the subtype; a byte with no matching HardwareType yields Unknown.
        /// </summary>
        public static HardwareType FromSubType(HardwareSubType hardwareSubType)
        {
            byte typeByte = (byte)(((int)hardwareSubType & 0xFF00) / 256);
            return !Enum.IsDefined(typeof(HardwareType), typeByte) ? HardwareType.Unknown : (HardwareType)typeByte;
        }
    }
}
