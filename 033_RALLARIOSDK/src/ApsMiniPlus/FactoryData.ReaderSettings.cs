/*
 * Static capability checks that tell a caller whether a hardware sub-type supports a reader- or
 * output-related setting, sometimes also depending on a firmware version number and a zero-based
 * address index. Each method is a pure function of its arguments with no shared state. Results
 * come from switch statements over HardwareSubType, combined with inclusive firmware thresholds
 * compared as unsigned integers. The keypad checks form a chain: one combines
 * EntryReaderConnectionAvailable with a firmware threshold, and two others return exactly that
 * result, so changing the base check changes all three. Any sub-type not listed in a switch falls
 * to its default branch and reports false.
 */
using System;

namespace RALLARIO.SDK.ApsMiniPlus {
    public partial class FactoryData {
        /// <summary>
        /// Returns true when the sub-type can take an external reader at the given address index.
        /// Unguarded labels accept every index, while labels with a when clause accept only index
        /// 0. For example, WGD46__ at index 3 returns true, but DEM31__ at index 1 fails its guard
        /// and, with no later label matching, reaches default and returns false.
        /// </summary>
        public static bool ExternalReaderConnectionAvailable(HardwareSubType hardwareSubType, byte zeroBasedAddressIndex) {
            switch (hardwareSubType){
                case HardwareSubType.WGD46V24__:
                case HardwareSubType.WGD46V24__IP:
                case HardwareSubType.WGD46V24_XT_:
                case HardwareSubType.WGD46V24_XT_IP:
                case HardwareSubType.WGD46V24_Lift_:
                case HardwareSubType.WGD46V24_Lift_IP:
                // A when guard applies only to its own case label. If the sub-type matches but the
                // index is not 0, the switch keeps looking at later labels and finally takes the
                // default branch.
                case HardwareSubType.DEM31__ when zeroBasedAddressIndex == 0:
                case HardwareSubType.DEM31__IP when zeroBasedAddressIndex == 0:
                // The WGD46 family, like the WGD46V24 labels above, has no index guard, so every
                // address index of these sub-types reports true.
                case HardwareSubType.WGD46__:
                case HardwareSubType.WGD46__IP:
                case HardwareSubType.WGD46_XT_:
                case HardwareSubType.WGD46_XT_IP:
                case HardwareSubType.WGD46_Lift_:
                case HardwareSubType.WGD46_Lift_IP:
                // These RMC82 and WGD82 sub-types, along with both MX door controls below, are
                // accepted only for the first address. Several of them also appear in
                // AddressesCountSettingAvailable, so at index 0 both settings are available for
                // them.
                case HardwareSubType.RMC82_DISGRT_xxxxx when zeroBasedAddressIndex == 0:
                case HardwareSubType.RMC82_EISGRT_xxxxx when zeroBasedAddressIndex == 0:
                case HardwareSubType.RMC82_FISGRT_xxxxx when zeroBasedAddressIndex == 0:
                case HardwareSubType.WGD82_DISGRT_xxxxx when zeroBasedAddressIndex == 0:
                case HardwareSubType.MXDoorControlSingle when zeroBasedAddressIndex == 0:
                case HardwareSubType.MXDoorRelayControl when zeroBasedAddressIndex == 0:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reports whether an addresses-count setting exists for this sub-type. Only index 0 can
        /// ever yield true. Any other index returns false before the sub-type is examined.
        /// </summary>
        public static bool AddressesCountSettingAvailable(HardwareSubType hardwareSubType, byte zeroBasedAddressIndex) {
            // The index test wraps the whole switch. For example, RCM77_EISGRP_xxxxx at index 0
            // gives true, while the same sub-type at index 1 takes the else branch and gives
            // false.
            if (zeroBasedAddressIndex == 0){
                switch (hardwareSubType){
                    case HardwareSubType.RCM77_EISGRP_xxxxx:
                    case HardwareSubType.RCM77_EISGRT_xxxxx:
                    case HardwareSubType.RCM77_EOGBKP_xxxxx:
                    case HardwareSubType.RCM77_EOGBKT_xxxxx:
                    case HardwareSubType.RCM77_EOPBKP_xxxxx:
                    case HardwareSubType.RCM77_EOPBKT_xxxxx:
                    case HardwareSubType.RCM77_FISGRT_xxxxx:
                    case HardwareSubType.RCM77_NIGBKP_xxxxx:
                    case HardwareSubType.RCM77_NIGBKP_xWxxx:
                    case HardwareSubType.RCM77_NIGBKT_xxxxx:
                    case HardwareSubType.RCM77_NIGBKT_xWxxx:
                    case HardwareSubType.RCM77_NIPBKP_xxxxx:
                    case HardwareSubType.RCM77_NIPBKP_xWxxx:
                    case HardwareSubType.RCM77_NIPBKT_xxxxx:
                    case HardwareSubType.RCM77_NIPBKT_xWxxx:
                    case HardwareSubType.RCM77_NOGBKP_xxxxx:
                    case HardwareSubType.RCM77_NOGBKP_xWxxx:
                    case HardwareSubType.RCM77_NOGBKT_xxxxx:
                    case HardwareSubType.RCM77_NOGBKT_xWxxx:
                    case HardwareSubType.RCM77_NOPBKP_xxxxx:
                    case HardwareSubType.RCM77_NOPBKP_xWxxx:
                    case HardwareSubType.RCM77_NOPBKT_xxxxx:
                    case HardwareSubType.RCM77_NOPBKT_xWxxx:
                    case HardwareSubType.RCP77MF_NOGBKT_xxxxx:
                    case HardwareSubType.RCP77MF_NOGBKT_xWxxx:
                    case HardwareSubType.RCP77MF_NOGBKP_xxxxx:
                    case HardwareSubType.RCP77MF_NOGBKP_xWxxx:
                    case HardwareSubType.RCM77MF_NOPBKT_xxxxx:
                    case HardwareSubType.RCM77MF_NOPBKT_xWxxx:
                    case HardwareSubType.RCM77_LIGBKT_xxxxx:
                    case HardwareSubType.RCM77_LOGBKT_xxxxx:
                    case HardwareSubType.REM82MF_MTMBOX_:
                    case HardwareSubType.RMC82_DISGRT_xxxxx:
                    case HardwareSubType.RMC82_EISGRT_xxxxx:
                    case HardwareSubType.RMC82_FISGRT_xxxxx:
                    case HardwareSubType.REM82_MTMBOX_:
                    // MXDoorRelayControl is listed here and also in
                    // ExternalReaderConnectionAvailable, where it is guarded to index 0. At that
                    // index both checks therefore return true for it.
                    case HardwareSubType.MXDoorRelayControl:
                    case HardwareSubType.RCM82_NIGBKP_:
                    case HardwareSubType.RCM82_NOGBKP_:
                    case HardwareSubType.REP82_MTMBOX_:
                    case HardwareSubType.REP82MF_MTMBOX_:
                    case HardwareSubType.REP82EM_MTMBOX_:
                        return true;
                    default:
                        return false;
                }
            }
            else{
                // Every non-zero index lands here, whatever the sub-type.
                return false;
            }
        }

        /// <summary>
        /// Both conditions must hold. The &amp;&amp; operator evaluates the connection check first
        /// and compares the firmware only if that check passes. The threshold is inclusive: with a
        /// sub-type and index that EntryReaderConnectionAvailable accepts, firmwareVersion 0x0703
        /// gives false and 0x0704 gives true. A sub-type or index rejected by the connection check
        /// gives false for any firmware value.
        /// </summary>
        public static bool EntryReaderKeypadFunctionAvailable(HardwareSubType hardwareSubType, UInt32 firmwareVersion, byte zeroBasedAddressIndex) {
            return EntryReaderConnectionAvailable(hardwareSubType, zeroBasedAddressIndex) && firmwareVersion >= 0x0704;
        }

        /// <summary>
        /// Returns the same result as EntryReaderKeypadFunctionAvailable with the same arguments.
        /// This lock-time setting therefore follows the keypad function's sub-type, index and
        /// 0x0704 firmware rules exactly, and a change to that method changes this one too.
        /// </summary>
        public static bool EntryReaderKeypadIdFunctionLockTimeAvailable(HardwareSubType hardwareSubType, UInt32 firmwareVersion, byte zeroBasedAddressIndex) {
            return EntryReaderKeypadFunctionAvailable(hardwareSubType, firmwareVersion, zeroBasedAddressIndex);
        }

        /// <summary>
        /// Also delegates unchanged to EntryReaderKeypadFunctionAvailable, so the PIN-suppression
        /// schedule index is offered under exactly the same conditions as the keypad function
        /// itself.
        /// </summary>
        public static bool EntryReaderKeypadSupressPINScheduleIndexAvailable(HardwareSubType hardwareSubType, UInt32 firmwareVersion, byte zeroBasedAddressIndex) {
            return EntryReaderKeypadFunctionAvailable(hardwareSubType, firmwareVersion, zeroBasedAddressIndex);
        }

        /// <summary>
        /// Unlike the reader checks, this one takes no address index, so the answer holds for the
        /// whole device. The firmware gate is tested before the sub-type. For example, 0x04FF
        /// returns false for every sub-type, 0x0500 with REM53__ returns true, and 0x0500 with
        /// WGD46__ (not listed) returns false.
        /// </summary>
        public static bool Output1PulseAvailable(HardwareSubType hardwareSubType, UInt32 firmwareVersion) {
            // This inclusive lower bound is the only firmware condition. Any version at or above
            // 0x0500 passes to the sub-type switch, and no upper bound is applied.
            if (firmwareVersion >= 0x0500) {
                switch (hardwareSubType) {
                    case HardwareSubType.REM53__:
                    case HardwareSubType.RED53__:
                    case HardwareSubType.REP53__:
                    case HardwareSubType.REM54__:
                    case HardwareSubType.REM55_GR_:
                    case HardwareSubType.REM55_GH_:
                    case HardwareSubType.REM56__:
                    case HardwareSubType.REM56_E_:
                    case HardwareSubType.REM56_BTS_:
                    case HardwareSubType.REM56_BTW_:
                    case HardwareSubType.REM57__:
                    case HardwareSubType.REM57_U_:
                    case HardwareSubType.REM57_L_:
                    case HardwareSubType.REM58__:
                    case HardwareSubType.REM58_SferAN_:
                    case HardwareSubType.REM58_SferUN_:
                    case HardwareSubType.REM58_SferON_:
                    case HardwareSubType.REM59__:
                    case HardwareSubType.REM63_BK_:
                    case HardwareSubType.REM63_GR_:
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
                    case HardwareSubType.REM77MF_NOPBKP_xxxxx:
                    case HardwareSubType.REM77MF_NIPBKP_xxxxx:
                    case HardwareSubType.REM77MF_NOGBKP_xxxxx:
                    case HardwareSubType.REM77MF_NIGBKP_xxxxx:
                    case HardwareSubType.REB77MF_NOGBKP_xxxxx:
                    case HardwareSubType.REM77_NOPBKP_xxxxx:
                    case HardwareSubType.REM77_NIPBKP_xxxxx:
                    case HardwareSubType.REM77_NOGBKP_xxxxx:
                    case HardwareSubType.REM77_NIGBKP_xxxxx:
                    case HardwareSubType.REP77MF_NIGBKP_xxxxx:
                    case HardwareSubType.RED77MF_NIGBKP_xxxxx:
                    case HardwareSubType.REM77MF_NOPBKP_xWxxx:
                    case HardwareSubType.REM77MF_NIPBKP_xWxxx:
                    case HardwareSubType.REM77MF_NOGBKP_xWxxx:
                    case HardwareSubType.REM77MF_NIGBKP_xWxxx:
                    case HardwareSubType.REM77MF_NOGBKP_xWBxx:
                    case HardwareSubType.REM77_NOPBKP_xWxxx:
                    case HardwareSubType.REM77_NIPBKP_xWxxx:
                    case HardwareSubType.REM77_NOGBKP_xWxxx:
                    case HardwareSubType.REM77_NIGBKP_xWxxx:
                    case HardwareSubType.REP77MF_NIGBKP_xWxxx:
                    case HardwareSubType.RED77MF_NIGBKP_xWxxx:
                    case HardwareSubType.REM77EM_EISGRP_xxxxx:
                    case HardwareSubType.REM77_EISGRP_xxxxx:
                    case HardwareSubType.REM77MF_EISGRT_xxxxx:
                    case HardwareSubType.REM77MF_NOPBKT_xxxxx:
                    case HardwareSubType.REM77MF_NIPBKT_xxxxx:
                    case HardwareSubType.REM77MF_NOGBKT_xxxxx:
                    case HardwareSubType.REM77MF_NIGBKT_xxxxx:
                    case HardwareSubType.REB77MF_NOGBKT_xxxxx:
                    case HardwareSubType.REM77_NOPBKT_xxxxx:
                    case HardwareSubType.REM77_NIPBKT_xxxxx:
                    case HardwareSubType.REM77_NOGBKT_xxxxx:
                    case HardwareSubType.REM77_NIGBKT_xxxxx:
                    case HardwareSubType.REP77MF_NIGBKT_xxxxx:
                    case HardwareSubType.RED77MF_NIGBKT_xxxxx:
                    case HardwareSubType.REM77MF_NOPBKT_xWxxx:
                    case HardwareSubType.REM77MF_NIPBKT_xWxxx:
                    case HardwareSubType.REM77MF_NOGBKT_xWxxx:
                    case HardwareSubType.REM77MF_NIGBKT_xWxxx:
                    case HardwareSubType.REM77MF_NOGBKT_xWBxx:
                    case HardwareSubType.REM77_NOPBKT_xWxxx:
                    case HardwareSubType.REM77_NIPBKT_xWxxx:
                    case HardwareSubType.REM77_NOGBKT_xWxxx:
                    case HardwareSubType.REM77_NIGBKT_xWxxx:
                    case HardwareSubType.REP77MF_NIGBKT_xWxxx:
                    case HardwareSubType.RED77MF_NIGBKT_xWxxx:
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
                    case HardwareSubType.REP77MF_NOGBKT_xxxxx:
                    case HardwareSubType.REP77MF_NOGBKT_xWxxx:
                    case HardwareSubType.RED77MF_NOGBKT_xxxxx:
                    case HardwareSubType.RED77MF_NOGBKT_xWxxx:
                    case HardwareSubType.REM77EM_NIGBKT_xxxxx:
                    case HardwareSubType.REM77_LIGBKT_xxxxx:
                    case HardwareSubType.REM77EM_LIGBKT_xxxxx:
                    case HardwareSubType.REM77MF_LIGBKT_xxxxx:
                    case HardwareSubType.REM77_LOGBKT_xxxxx:
                    case HardwareSubType.REM77EM_LOGBKT_xxxxx:
                    case HardwareSubType.REM77MF_LOGBKT_xxxxx:
                    // Listed sub-types come from several families, including REM, RED, REP and REB
                    // variants. Membership is decided only by an exact enum match, with no
                    // grouping by prefix.
                    case HardwareSubType.REP78__:
                    case HardwareSubType.REP78_X_:
                    case HardwareSubType.REP78_E_:
                    case HardwareSubType.REP78_R_:
                    case HardwareSubType.REM79__:
                    case HardwareSubType.REM80_ThanGH_:
                    case HardwareSubType.REM80_LithGH_:
                    case HardwareSubType.REM80_TargGR_:
                    case HardwareSubType.REM80_TargGH_:
                    case HardwareSubType.REM80_SmylTR_:
                    case HardwareSubType.REM80_AgorGR_:
                    case HardwareSubType.REM81_MTM_:
                    case HardwareSubType.REM81_MTMVR_:
                    case HardwareSubType.REM82MF_MTM_:
                    case HardwareSubType.REM82MF_MTMVR_:
                    case HardwareSubType.REM82MF_HIK_:
                    case HardwareSubType.REM82MF_PRF_:
                    case HardwareSubType.REM82_MTM_:
                    case HardwareSubType.REM82_MTMVR_:
                    case HardwareSubType.REM82_HIK_:
                    case HardwareSubType.REM82_PRF_:
                    case HardwareSubType.REP82_MTM_:
                    case HardwareSubType.REM82MF__:
                    case HardwareSubType.REM82_UNIa_:
                    case HardwareSubType.REM82_TeslaVR_VIS:
                    case HardwareSubType.REM82_TeslaVR_:
                    case HardwareSubType.REM82MF_UNIa_:
                    case HardwareSubType.REM82_UNIb_:
                    case HardwareSubType.REM82MF_UNIb_:
                    case HardwareSubType.REM82_UNIb_ABB:
                    case HardwareSubType.REM82MF_UNIb_ABB:
                    case HardwareSubType.REM82EM_UNIb_ABB:
                    case HardwareSubType.REM82EM_HIK_:
                    case HardwareSubType.REM82EM_MTM_:
                    case HardwareSubType.REM82EM_MTMVR_:
                    case HardwareSubType.REM82MF_NOGBKP_:
                    case HardwareSubType.REM82EM_NOGBKP_:
                    case HardwareSubType.REM82_NOGBKP_:
                    case HardwareSubType.REM82EM_UNIa_:
                    case HardwareSubType.REM82EM_UNIb_:
                    case HardwareSubType.REM82_NIGBKP_:
                    case HardwareSubType.REM82EM_NIGBKP_:
                    case HardwareSubType.REM82MF_NIGBKP_:
                    case HardwareSubType.REM82_UNIb_ComelitUltra:
                    case HardwareSubType.REM82EM_UNIb_ComelitUltra:
                    case HardwareSubType.REM82MF_UNIb_ComelitUltra:
                    case HardwareSubType.REP82MF_MTM_:
                    case HardwareSubType.REP82EM_MTM_:
                    case HardwareSubType.REM82MF_NOGWHP_:
                    case HardwareSubType.REM82EM_NOGWHP_:
                    case HardwareSubType.REM82_NOGWHP_:
                    case HardwareSubType.REM82_NIGWHP_:
                    case HardwareSubType.REM82EM_NIGWHP_:
                    case HardwareSubType.REM82MF_NIGWHP_:
                    case HardwareSubType.REM66MF_BK_:
                    case HardwareSubType.REM66MF_GR_:
                    case HardwareSubType.REM67MF__:
                        // Reached only when the firmware gate has passed and the sub-type matches
                        // one of the labels above.
                        return true;
                    default:
                        return false;
                }
            }
            else {
                // Firmware below 0x0500 returns false here without examining the sub-type, even
                // for sub-types listed in the switch.
                return false;
            }
        }
    }
}
