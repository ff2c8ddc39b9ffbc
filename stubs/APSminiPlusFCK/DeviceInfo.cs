// Stand-in for DeviceInfo of the APSminiPlus.FCK device library (not available): the business name of a
// reader type. The real library holds the product catalogue; this one builds the name from the sub-type
// (VallaFen.Core.HardwareSubTypes, e.g. REM56_BTS_ gives "REM56 BTS") and the firmware version.
using System;

namespace APSminiPlus.FCK
{
    public class DeviceInfo
    {
        public string BusinessName { get; private set; }

        public static DeviceInfo DeviceInformationHelper(Enum hardwareSubType, int firmwareVersion, byte configuration8, byte configuration9, byte configuration13)
        {
            string name = string.Join(" ", hardwareSubType.ToString().Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries));
            return new DeviceInfo { BusinessName = string.Format("{0} (FW {1}.{2:00})", name, firmwareVersion >> 8, firmwareVersion & 0xFF) };
        }
    }
}
