/*
 * Answers feature-availability questions for a device from its HardwareSubType, plus its firmware
 * version in one case. WIO22ConnectionAvailable and AdvancedFunctionAvailable are fixed membership
 * tests over hand-written sets of subtypes. IDSControlAvailable first maps the subtype to its
 * broader HardwareType through DeviceInformation.FromSubType, then picks the accepted hardware by
 * firmware version range. The three methods are static, keep no state and change nothing, so they
 * can be called in any order and any number of times. The two fixed lists overlap only in RRF12__,
 * RRF12_BNC_, DEM31__ and DEM31__IP, which pass both tests.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
    /// <summary>
    /// Encapsulates singular hardware device
    /// </summary>
    public partial class FactoryData
    {
        /// <summary>
        /// Returns true only when the subtype equals one of the enum members named in the chain
        /// below. Any other value gives false, including a value that is not a defined member, such
        /// as an integer cast to HardwareSubType. The || chain stops at the first match, so the
        /// order of the lines changes nothing but speed. Nothing here matches on name patterns or
        /// on the broader HardwareType. A new subtype that should report this connection needs its
        /// own line, even when a close sibling is already listed. For example, REM77_NOGBKT_xxxxx
        /// and REM77_NOGBKT_xWxxx are two separate entries. The WGD46 and ABA46 subtypes are not in
        /// this set. So WGD46__ gives false here but true from AdvancedFunctionAvailable.
        /// </summary>
        public static bool WIO22ConnectionAvailable(HardwareSubType hardwareSubType)

           => hardwareSubType == HardwareSubType.RRF12__ ||
              hardwareSubType == HardwareSubType.RRF12_BNC_ ||
              hardwareSubType == HardwareSubType.DEM31__ ||
              hardwareSubType == HardwareSubType.DEM31__IP ||
              hardwareSubType == HardwareSubType.REM53__ ||
              hardwareSubType == HardwareSubType.RED53__ ||
              hardwareSubType == HardwareSubType.REP53__ ||
              hardwareSubType == HardwareSubType.REM54__ ||
              hardwareSubType == HardwareSubType.REM55_GR_ ||
              hardwareSubType == HardwareSubType.REM55_GH_ ||
              hardwareSubType == HardwareSubType.REM56__ ||
              hardwareSubType == HardwareSubType.REM56_E_ ||
              hardwareSubType == HardwareSubType.REM56_BTS_ ||
              hardwareSubType == HardwareSubType.REM56_BTW_ ||
              hardwareSubType == HardwareSubType.REM58__ ||
              hardwareSubType == HardwareSubType.REM58_SferAN_ ||
              hardwareSubType == HardwareSubType.REM58_SferUN_ ||
              hardwareSubType == HardwareSubType.REM58_SferON_ ||
              hardwareSubType == HardwareSubType.REM59__ ||
              hardwareSubType == HardwareSubType.REM63_BK_ ||
              hardwareSubType == HardwareSubType.REM63_GR_ ||
              hardwareSubType == HardwareSubType.REM64_BK_ ||
              hardwareSubType == HardwareSubType.REM64_GR_ ||
              hardwareSubType == HardwareSubType.REM65_BK_ ||
              hardwareSubType == HardwareSubType.REM65_GR_ ||
              hardwareSubType == HardwareSubType.REM66_BK_ ||
              hardwareSubType == HardwareSubType.REM66_GR_ ||
              hardwareSubType == HardwareSubType.REM67__ ||
              hardwareSubType == HardwareSubType.REM73__ ||
              hardwareSubType == HardwareSubType.RED73__ ||
              hardwareSubType == HardwareSubType.REP73__ ||
              hardwareSubType == HardwareSubType.REM76__ ||
              hardwareSubType == HardwareSubType.REM76_E_ ||
              hardwareSubType == HardwareSubType.REM76_BTS_ ||
              hardwareSubType == HardwareSubType.REM76_BTW_ ||
              hardwareSubType == HardwareSubType.REM76_SintSI_ ||
              hardwareSubType == HardwareSubType.REM76_LK_ ||
              hardwareSubType == HardwareSubType.REM77MF_EISGRP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NOPBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NIPBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NOGBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NIGBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REB77MF_NOGBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_NOPBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_NIPBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_NOGBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_NIGBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REP77MF_NIGBKP_xxxxx ||
              hardwareSubType == HardwareSubType.RED77MF_NIGBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NOPBKP_xWxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NIPBKP_xWxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NOGBKP_xWxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NIGBKP_xWxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NOGBKP_xWBxx ||
              hardwareSubType == HardwareSubType.REM77_NOPBKP_xWxxx ||
              hardwareSubType == HardwareSubType.REM77_NIPBKP_xWxxx ||
              hardwareSubType == HardwareSubType.REM77_NOGBKP_xWxxx ||
              hardwareSubType == HardwareSubType.REM77_NIGBKP_xWxxx ||
              hardwareSubType == HardwareSubType.REP77MF_NIGBKP_xWxxx ||
              hardwareSubType == HardwareSubType.RED77MF_NIGBKP_xWxxx ||
              hardwareSubType == HardwareSubType.REM77EM_EISGRP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_EISGRP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_EISGRT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NOPBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NIPBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NIGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REB77MF_NOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_NOPBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_NIPBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_NOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_NIGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REP77MF_NIGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.RED77MF_NIGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NOPBKT_xWxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NIPBKT_xWxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NOGBKT_xWxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NIGBKT_xWxxx ||
              hardwareSubType == HardwareSubType.REM77MF_NOGBKT_xWBxx ||
              hardwareSubType == HardwareSubType.REM77_NOPBKT_xWxxx ||
              hardwareSubType == HardwareSubType.REM77_NIPBKT_xWxxx ||
              hardwareSubType == HardwareSubType.REM77_NOGBKT_xWxxx ||
              hardwareSubType == HardwareSubType.REM77_NIGBKT_xWxxx ||
              hardwareSubType == HardwareSubType.REP77MF_NIGBKT_xWxxx ||
              hardwareSubType == HardwareSubType.RED77MF_NIGBKT_xWxxx ||
              hardwareSubType == HardwareSubType.REM77EM_EISGRT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_EISGRT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_EOGBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_EOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_EOPBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_EOPBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_EOGBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_EOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_EOPBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_EOPBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77EM_EOGBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77EM_EOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77EM_EOPBKP_xxxxx ||
              hardwareSubType == HardwareSubType.REM77EM_EOPBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_FISGRT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77EM_FISGRT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_FISGRT_xxxxx ||
              hardwareSubType == HardwareSubType.REP77MF_NOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REP77MF_NOGBKT_xWxxx ||
              hardwareSubType == HardwareSubType.RED77MF_NOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.RED77MF_NOGBKT_xWxxx ||
              hardwareSubType == HardwareSubType.REM77EM_NIGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_EISGRP_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_EISGRT_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_EOGBKP_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_EOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_EOPBKP_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_EOPBKT_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_FISGRT_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_NIGBKP_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_NIGBKP_xWxxx ||
              hardwareSubType == HardwareSubType.RCM77_NIGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_NIGBKT_xWxxx ||
              hardwareSubType == HardwareSubType.RCM77_NIPBKP_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_NIPBKP_xWxxx ||
              hardwareSubType == HardwareSubType.RCM77_NIPBKT_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_NIPBKT_xWxxx ||
              hardwareSubType == HardwareSubType.RCM77_NOGBKP_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_NOGBKP_xWxxx ||
              hardwareSubType == HardwareSubType.RCM77_NOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_NOGBKT_xWxxx ||
              hardwareSubType == HardwareSubType.RCM77_NOPBKP_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_NOPBKP_xWxxx ||
              hardwareSubType == HardwareSubType.RCM77_NOPBKT_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_NOPBKT_xWxxx ||
              hardwareSubType == HardwareSubType.RCP77MF_NOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.RCP77MF_NOGBKT_xWxxx ||
              hardwareSubType == HardwareSubType.RCP77MF_NOGBKP_xxxxx ||
              hardwareSubType == HardwareSubType.RCP77MF_NOGBKP_xWxxx ||
              hardwareSubType == HardwareSubType.RCM77MF_NOPBKT_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77MF_NOPBKT_xWxxx ||
              hardwareSubType == HardwareSubType.REM77_LIGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77EM_LIGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_LIGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77_LOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77EM_LOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REM77MF_LOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_LIGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.RCM77_LOGBKT_xxxxx ||
              hardwareSubType == HardwareSubType.REP78__ ||
              hardwareSubType == HardwareSubType.REP78_X_ ||
              hardwareSubType == HardwareSubType.REP78_E_ ||
              hardwareSubType == HardwareSubType.REP78_R_ ||
              hardwareSubType == HardwareSubType.REM79__ ||
              hardwareSubType == HardwareSubType.REM81_MTM_ ||
              hardwareSubType == HardwareSubType.REM81_MTMVR_ ||
              hardwareSubType == HardwareSubType.REM82MF_MTM_ ||
              hardwareSubType == HardwareSubType.REM82MF_MTMVR_ ||
              hardwareSubType == HardwareSubType.REM82MF_HIK_ ||
              hardwareSubType == HardwareSubType.REM82MF_PRF_ ||
              hardwareSubType == HardwareSubType.REM82_MTM_ ||
              hardwareSubType == HardwareSubType.REM82_MTMVR_ ||
              hardwareSubType == HardwareSubType.REM82_HIK_ ||
              hardwareSubType == HardwareSubType.REM82_MTMBOX_ ||
              hardwareSubType == HardwareSubType.REM82_PRF_ ||
              hardwareSubType == HardwareSubType.REP82_MTM_ ||
              hardwareSubType == HardwareSubType.REM82MF__ ||
              hardwareSubType == HardwareSubType.REM82_UNIa_ ||
              hardwareSubType == HardwareSubType.REM82_TeslaVR_VIS ||
              hardwareSubType == HardwareSubType.REM82_TeslaVR_ ||
              hardwareSubType == HardwareSubType.REM82MF_UNIa_ ||
              hardwareSubType == HardwareSubType.REM82_UNIb_ ||
              hardwareSubType == HardwareSubType.REM82MF_UNIb_ ||
              hardwareSubType == HardwareSubType.REM82_UNIb_ABB ||
              hardwareSubType == HardwareSubType.REM82MF_UNIb_ABB ||
              hardwareSubType == HardwareSubType.REM82EM_UNIb_ABB ||
              hardwareSubType == HardwareSubType.REM82EM_HIK_ ||
              hardwareSubType == HardwareSubType.REM82EM_MTM_ ||
              hardwareSubType == HardwareSubType.REM82EM_MTMVR_ ||
              hardwareSubType == HardwareSubType.REM82MF_NOGBKP_ ||
              hardwareSubType == HardwareSubType.REM82EM_NOGBKP_ ||
              hardwareSubType == HardwareSubType.REM82_NOGBKP_ ||
              hardwareSubType == HardwareSubType.REM82EM_UNIa_ ||
              hardwareSubType == HardwareSubType.REM82EM_UNIb_ ||
              hardwareSubType == HardwareSubType.REM82_NIGBKP_ ||
              hardwareSubType == HardwareSubType.REM82EM_NIGBKP_ ||
              hardwareSubType == HardwareSubType.REM82MF_NIGBKP_ ||
              hardwareSubType == HardwareSubType.REP82_MTMBOX_ ||
              hardwareSubType == HardwareSubType.REP82MF_MTM_ ||
              hardwareSubType == HardwareSubType.REP82EM_MTM_ ||
              hardwareSubType == HardwareSubType.REM58MF__ ||
              hardwareSubType == HardwareSubType.REM66MF_BK_ ||
              hardwareSubType == HardwareSubType.REM66MF_GR_ ||
              hardwareSubType == HardwareSubType.REM67MF__;

        /// <summary>
        /// Uses the same exact-equality || chain as WIO22ConnectionAvailable, but over a set of
        /// twelve subtypes. It gives true for the WGD46, WGD46V24, ABA46 and ABA46V24 entries, each
        /// with its __IP variant, and for the RRF12 and DEM31 entries. Any subtype not listed,
        /// including every REM77 variant, gives false. The firmware version plays no part, so the
        /// answer for a given subtype never changes between firmware releases.
        /// </summary>
        public static bool AdvancedFunctionAvailable(HardwareSubType hardwareSubType)

            => hardwareSubType == HardwareSubType.WGD46V24__ ||
               hardwareSubType == HardwareSubType.WGD46V24__IP ||
               hardwareSubType == HardwareSubType.RRF12__ ||
               hardwareSubType == HardwareSubType.RRF12_BNC_ ||
               hardwareSubType == HardwareSubType.DEM31__ ||
               hardwareSubType == HardwareSubType.DEM31__IP ||
               hardwareSubType == HardwareSubType.WGD46__ ||
               hardwareSubType == HardwareSubType.WGD46__IP ||
               hardwareSubType == HardwareSubType.ABA46__ ||
               hardwareSubType == HardwareSubType.ABA46__IP ||
               hardwareSubType == HardwareSubType.ABA46V24__ ||
               hardwareSubType == HardwareSubType.ABA46V24__IP;

        /// <summary>
        /// IDS functions available.
        /// </summary>
        public static bool IDSControlAvailable(HardwareSubType hardwareSubType, uint firmwareVersion)
        {
            // Reduces the subtype to its HardwareType so the first firmware range can accept whole
            // device families instead of listing each subtype. The lookup runs before any firmware
            // check. When the version falls outside both ranges, its result is computed but not
            // used.
            var hardwareType = DeviceInformation.FromSubType(hardwareSubType);

            // Both firmware ranges are half-open: the lower bound is inclusive and the upper bound
            // exclusive. For example, 1037 and 1287 enter this branch, while 1288 goes to the next
            // one. Because the ranges meet at 1288 without overlapping, no version is tested
            // against both sets of rules.
            if (firmwareVersion >= 1037u && firmwareVersion < 1288u)
            {
                // In this range, any subtype that FromSubType maps to REM78 or REM73 qualifies.
                // For example, firmware 1100 with a subtype whose family is REM73 returns true.
                // The same subtype with firmware 1036 fails the range test and returns false.
                return hardwareType == HardwareType.REM78 ||
                    hardwareType == HardwareType.REM73;
            }
            else if (firmwareVersion >= 1288u && firmwareVersion < 1291u)
            {
                // For firmware 1288, 1289 and 1290, the REM78 family still qualifies as a whole.
                // The REM73 side, however, is narrowed to the single subtype REP73__, which is
                // compared directly, not through hardwareType. So with firmware 1289, REP73__
                // returns true. Any other subtype returns false here unless its family is REM78.
                // Version 1291 already falls outside this branch.
                return hardwareType == HardwareType.REM78 ||
                    hardwareSubType == HardwareSubType.REP73__;
            }

            // Any firmware version below 1037 or at or above 1291 ends here with false, whatever
            // the hardware. A version of 0 is therefore reported as having no IDS control.
            return false;
        }
    }
}
