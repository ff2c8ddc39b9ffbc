/*
 * Reports whether a device supports the request-to-exit button function on input 3, given its
 * hardware subtype and firmware version. The version is compared as major * 0x100 + minor, the
 * form FirmwareData.FirmwareVersion produces, and only subtypes listed in the switch qualify.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
    public partial class FactoryData
    {
        /// <summary>
        /// Examples: firmware 0x0704 returns false for every subtype; 0x0705 with RIF32__ returns
        /// true; 0x0705 with a subtype that is not listed falls through the switch and returns
        /// false.
        /// </summary>
        public static bool Input3RequestToExitButtonFunctionAvailable(HardwareSubType hardwareSubType, uint firmwareVersion)
        {
            // The version check comes first, so no subtype qualifies on firmware below 7.05. Build
            // numbers play no part, because the compared value holds only major and minor.
            if (firmwareVersion >= FirmwareData.FW_VERSION_7_05)
            {
                // Listing a subtype here is the only way to enable the function for it; any
                // subtype not listed returns false.
                switch (hardwareSubType)
                {
                    case HardwareSubType.WGD46V24__:
                    case HardwareSubType.WGD46V24__IP:
                    case HardwareSubType.RIF32__:
                    case HardwareSubType.RIF32__IP:
                    case HardwareSubType.WGD46__:
                    case HardwareSubType.WGD46__IP:
                    case HardwareSubType.REM58__:
                    case HardwareSubType.REM58_SferAN_:
                    case HardwareSubType.REM58_SferUN_:
                    case HardwareSubType.REM58_SferON_:
                    case HardwareSubType.REM59__:
                    case HardwareSubType.REM64_BK_:
                    case HardwareSubType.REM64_GR_:
                    case HardwareSubType.REM65_BK_:
                    case HardwareSubType.REM65_GR_:
                    case HardwareSubType.REM66_BK_:
                    case HardwareSubType.REM66_GR_:
                    case HardwareSubType.REM67__:
                    case HardwareSubType.REM73__:
                    case HardwareSubType.RED73__:
                    case HardwareSubType.REP73__:
                    case HardwareSubType.REM76__:
                    case HardwareSubType.REM76_E_:
                    case HardwareSubType.REM76_BTS_:
                    case HardwareSubType.REM76_BTW_:
                    case HardwareSubType.REM76_SintSI_:
                    case HardwareSubType.REM76_LK_:
                    case HardwareSubType.REM77MF_EISGRP_xxxxx:
                    case HardwareSubType.REM77EM_EISGRP_xxxxx:
                    case HardwareSubType.REM77_EISGRP_xxxxx:
                    case HardwareSubType.REM77MF_EISGRT_xxxxx:
                    case HardwareSubType.REM77EM_EISGRT_xxxxx:
                    case HardwareSubType.REM77_EISGRT_xxxxx:
                    case HardwareSubType.REM77MF_EOGBKP_xxxxx:
                    case HardwareSubType.REM77MF_EOGBKT_xxxxx:
                    case HardwareSubType.REM77MF_EOPBKP_xxxxx:
                    case HardwareSubType.REM77MF_EOPBKT_xxxxx:
                    case HardwareSubType.REM77_EOGBKP_xxxxx:
                    case HardwareSubType.REM77_EOGBKT_xxxxx:
                    case HardwareSubType.REM77_EOPBKP_xxxxx:
                    case HardwareSubType.REM77_EOPBKT_xxxxx:
                    case HardwareSubType.REM77EM_EOGBKP_xxxxx:
                    case HardwareSubType.REM77EM_EOGBKT_xxxxx:
                    case HardwareSubType.REM77EM_EOPBKP_xxxxx:
                    case HardwareSubType.REM77EM_EOPBKT_xxxxx:
                    case HardwareSubType.REM77_FISGRT_xxxxx:
                    case HardwareSubType.REM77EM_FISGRT_xxxxx:
                    case HardwareSubType.REM77MF_FISGRT_xxxxx:
                    case HardwareSubType.REP78__:
                    case HardwareSubType.REP78_X_:
                    case HardwareSubType.REP78_E_:
                    case HardwareSubType.REP78_R_:
                    case HardwareSubType.REM79__:
                    case HardwareSubType.ABA46__:
                    case HardwareSubType.ABA46__IP:
                    case HardwareSubType.REM58MF__:
                    case HardwareSubType.REM66MF_BK_:
                    case HardwareSubType.REM66MF_GR_:
                    case HardwareSubType.REM67MF__:
                    case HardwareSubType.ABA46V24__:
                    case HardwareSubType.ABA46V24__IP:
                        // Every listed subtype shares this one result; there is no per-subtype
                        // version limit.
                        return true;
                }
            }
            // Reached both for older firmware and for subtypes not in the list.
            return false;
        }
    }
}
