/*
 * Answers three yes-or-no questions about a hardware subtype: whether input 3 exists, whether
 * output 3 exists, and whether output 1 supports a blanking filter. Each method is a static lookup
 * with no shared state, so callers can invoke them in any order and as often as needed. Each one
 * is a switch in which consecutive case labels fall through to a single return true, and every
 * value not named there reaches the trailing return false. Supporting a new subtype means adding
 * its label to each list where the feature applies; no other code in these methods changes.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
    public partial class FactoryData
    {
        /// <summary>
        /// Reports true only for the subtypes named in the case labels below, so a new subtype is
        /// treated as having no input 3 until it is added here. Input 3 and output 3 are tracked
        /// separately because the two lists differ: for example, WGD46__ and ABA46__ appear here
        /// but not in Output3Available, and DEM31__ appears there but not here.
        /// </summary>
        public static bool Input3Available(HardwareSubType hardwareSubType)
        {
            // The labels are grouped consecutively with no statements between them, so C# lets
            // them share the single return true at the end of the group. Putting code between two
            // labels without a break or return would be a compile error, because C# does not allow
            // fall-through from one non-empty section to the next.
            switch (hardwareSubType)
            {
                // The order of labels has no effect on the result. Listing the same constant
                // twice, including two names that share one underlying value, is rejected by the
                // compiler as a duplicate case label.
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
                // The REM77 variants that carry the EIS and EOG/EOP suffixes are all listed here
                // and repeated in Output3Available, so for these subtypes the two methods agree.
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
                // These three RMC82 variants are the only RMC82 entries in this method, and the
                // same three appear in Output3Available.
                case HardwareSubType.RMC82_DISGRT_xxxxx:
                case HardwareSubType.RMC82_EISGRT_xxxxx:
                case HardwareSubType.RMC82_FISGRT_xxxxx:
                case HardwareSubType.ABA46__:
                case HardwareSubType.ABA46__IP:
                case HardwareSubType.REM58MF__:
                case HardwareSubType.REM66MF_BK_:
                case HardwareSubType.REM66MF_GR_:
                case HardwareSubType.REM67MF__:
                case HardwareSubType.ABA46V24__:
                case HardwareSubType.ABA46V24__IP:
                    // Reached by every label in the group above; there is no per-subtype logic
                    // beyond membership.
                    return true;
            }
            // Any value that matches no case label ends up here, so this is the default answer for
            // unknown or newly added subtypes.
            return false;
        }

        /// <summary>
        /// Works the same way as Input3Availability, as a membership test that returns true for the
        /// listed subtypes and false for everything else. The list is close to the input 3 list but
        /// not the same: DEM31__ and DEM31__IP are present only here, while WGD46V24__, WGD46__,
        /// REM67__, REM67MF__, ABA46__ and ABA46V24__ are only in the input 3 list. Callers
        /// therefore need to query each method on its own rather than infer one answer from the
        /// other.
        /// </summary>
        public static bool Output3Available(HardwareSubType hardwareSubType)
        {
            switch (hardwareSubType)
            {
                // DEM31 is the only family in this list that Input3Available does not also
                // contain, so for it output 3 is reported without input 3.
                case HardwareSubType.DEM31__:
                case HardwareSubType.DEM31__IP:
                case HardwareSubType.RIF32__:
                case HardwareSubType.RIF32__IP:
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
                // The REP78 variants are listed in both methods, so for these subtypes the input 3
                // and output 3 answers match.
                case HardwareSubType.REP78__:
                case HardwareSubType.REP78_X_:
                case HardwareSubType.REP78_E_:
                case HardwareSubType.REP78_R_:
                case HardwareSubType.REM79__:
                case HardwareSubType.RMC82_DISGRT_xxxxx:
                case HardwareSubType.RMC82_EISGRT_xxxxx:
                case HardwareSubType.RMC82_FISGRT_xxxxx:
                case HardwareSubType.REM58MF__:
                case HardwareSubType.REM66MF_BK_:
                case HardwareSubType.REM66MF_GR_:
                    // Shared exit for every label in the group above.
                    return true;
            }
            // Any subtype not listed, including those that do report input 3, such as WGD46__,
            // falls through to false here.
            return false;
        }


        /// <summary>
        /// Returns true when the subtype is one that supports a blanking filter on output 1, and
        /// false otherwise. The list is largely separate from the two above: among the subtypes
        /// named in this file, only the three FISGRT REM77 variants appear both here and in
        /// Input3Available and Output3Available. A true result here therefore says nothing about
        /// whether input 3 or output 3 exists.
        /// </summary>
        public static bool Output1BlankingFilterAvailable(HardwareSubType hardwareSubType)
        {
            switch (hardwareSubType)
            {
                // The REM77, REB77, REP77 and RED77 N-series entries come in paired forms, one
                // with the xxxxx suffix and one with the xWxxx suffix, and both forms are listed.
                // A new suffix variant has to be added on its own, because nothing here matches by
                // prefix.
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
                // These FISGRT variants are the overlap with the input 3 and output 3 lists, so
                // all three methods return true for them.
                case HardwareSubType.REM77_FISGRT_xxxxx:
                case HardwareSubType.REM77EM_FISGRT_xxxxx:
                case HardwareSubType.REM77MF_FISGRT_xxxxx:
                case HardwareSubType.REP77MF_NOGBKT_xxxxx:
                case HardwareSubType.REP77MF_NOGBKT_xWxxx:
                case HardwareSubType.RED77MF_NOGBKT_xxxxx:
                case HardwareSubType.RED77MF_NOGBKT_xWxxx:
                case HardwareSubType.REM77EM_NIGBKT_xxxxx:
                // The RCM77 E-series entries are listed here, but not in Input3Available or
                // Output3Available, even though the matching REM77 E-series names are listed
                // there. The results for the two prefixes therefore differ, and each has to be
                // maintained separately.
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
                // The L-series REM77 and RCM77 entries appear only in this method among the three.
                case HardwareSubType.REM77_LIGBKT_xxxxx:
                case HardwareSubType.REM77EM_LIGBKT_xxxxx:
                case HardwareSubType.REM77MF_LIGBKT_xxxxx:
                case HardwareSubType.REM77_LOGBKT_xxxxx:
                case HardwareSubType.REM77EM_LOGBKT_xxxxx:
                case HardwareSubType.REM77MF_LOGBKT_xxxxx:
                case HardwareSubType.RCM77_LIGBKT_xxxxx:
                case HardwareSubType.RCM77_LOGBKT_xxxxx:
                // The REM82, REP82 and RCM82 families listed from here down are checked only by
                // this method, and none of them appears in the input 3 or output 3 lists.
                case HardwareSubType.REM82MF_MTM_:
                case HardwareSubType.REM82MF_MTMVR_:
                case HardwareSubType.REM82MF_HIK_:
                case HardwareSubType.REM82MF_MTMBOX_:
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
                case HardwareSubType.RCM82_NIGBKP_:
                case HardwareSubType.RCM82_NOGBKP_:
                // Variants that differ only by a trailing qualifier, such as the ComelitUltra and
                // ABB forms of UNIb, are separate values, so each one must be listed explicitly.
                case HardwareSubType.REM82_UNIb_ComelitUltra:
                case HardwareSubType.REM82EM_UNIb_ComelitUltra:
                case HardwareSubType.REM82MF_UNIb_ComelitUltra:
                case HardwareSubType.REP82_MTMBOX_:
                case HardwareSubType.REP82MF_MTMBOX_:
                case HardwareSubType.REP82EM_MTMBOX_:
                case HardwareSubType.REP82MF_MTM_:
                case HardwareSubType.REP82EM_MTM_:
                case HardwareSubType.REM82MF_NOGWHP_:
                case HardwareSubType.REM82EM_NOGWHP_:
                case HardwareSubType.REM82_NOGWHP_:
                case HardwareSubType.REM82_NIGWHP_:
                case HardwareSubType.REM82EM_NIGWHP_:
                case HardwareSubType.REM82MF_NIGWHP_:
                    // Shared exit for all of the blanking-filter subtypes above.
                    return true;
            }
            // Unlisted subtypes get false, so a new REM82 or REM77 variant reports no output 1
            // blanking filter until its label is added here.
            return false;
        }
    }
}
