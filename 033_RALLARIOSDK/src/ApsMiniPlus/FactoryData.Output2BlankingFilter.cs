/*
 * Maps a HardwareSubType value to a yes/no flag by testing it against one fixed set of enum
 * members. The method reads and writes no fields, so its answer depends only on its argument.
 * Members named in the switch give true, and every other value gives false.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
    public partial class FactoryData
    {
        #region Output2BlankingFilterAvailable
        /// <summary>
        /// Static lookup that keeps no state, so it can be called with no FactoryData instance, in
        /// any order, and from any thread. For example, HardwareSubType.REM82_HIK_ matches its case
        /// label further down and gives true. An enum member with no case label below gives false.
        /// </summary>
        public static bool Output2BlankingFilterAvailable(HardwareSubType hardwareSubType)
        {
            // The stacked case labels share one section, so every listed value reaches the same
            // return true. The order of the labels and the blank lines between blocks have no
            // effect on the result. A label listed twice with the same value would not compile, so
            // each value appears at most once.
            switch (hardwareSubType)
            {
                // In this first block, the second segment of every name ends in P. Most names
                // appear in both an xxxxx form and an xWxxx form. REM77MF_NOGBKP_xWBxx is the only
                // xWBxx form in this block.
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

                // This block holds the matching names whose second segment ends in T. It also adds
                // EISGRP for the REM77EM and REM77 prefixes, and the EOGBK, EOPBK and FISGRT
                // forms. It adds the NOGBKT forms for REP77MF and RED77MF, and
                // REM77EM_NIGBKT_xxxxx.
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

                // Every name in this block starts with RCM77, RCP77MF or RCM77MF. For the RCM77
                // names, each NIGBK, NIPBK, NOGBK and NOPBK form is listed in both its P and its T
                // variant.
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

                // Names with an L-prefixed second segment are accepted here only in their GBKT
                // form, for the REM77, REM77EM and REM77MF prefixes.
                case HardwareSubType.REM77_LIGBKT_xxxxx:
                case HardwareSubType.REM77EM_LIGBKT_xxxxx:
                case HardwareSubType.REM77MF_LIGBKT_xxxxx:
                case HardwareSubType.REM77_LOGBKT_xxxxx:
                case HardwareSubType.REM77EM_LOGBKT_xxxxx:
                case HardwareSubType.REM77MF_LOGBKT_xxxxx:

                // These two labels give the same two GBKT forms as the block above, for the RCM77
                // prefix alone.
                case HardwareSubType.RCM77_LIGBKT_xxxxx:
                case HardwareSubType.RCM77_LOGBKT_xxxxx:

                // This block mostly holds 82-series names, many of which end in a trailing
                // underscore. WGD82_DISGRT_xxxxx and MXDoorControlSingle also sit here and give
                // true like the rest. Tracing REM82_HIK_ as an example, it reaches this section
                // and gives true.
                case HardwareSubType.REM82MF_MTM_:
                case HardwareSubType.REM82MF_MTMVR_:
                case HardwareSubType.REM82MF_HIK_:
                case HardwareSubType.REM82MF_MTMBOX_:
                case HardwareSubType.REM82MF_PRF_:
                case HardwareSubType.WGD82_DISGRT_xxxxx:
                case HardwareSubType.REM82_MTM_:
                case HardwareSubType.REM82_MTMVR_:
                case HardwareSubType.REM82_HIK_:
                case HardwareSubType.REM82_PRF_:
                case HardwareSubType.REP82_MTM_:
                case HardwareSubType.REM82MF__:
                case HardwareSubType.REM82_UNIa_:
                case HardwareSubType.REM82_TeslaVR_VIS:
                case HardwareSubType.REM82_TeslaVR_:
                case HardwareSubType.MXDoorControlSingle:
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
                    // Reached by every case label above, since none of those sections has its own
                    // body.
                    return true;
                // This catches every member not listed above, and also any integer cast to
                // HardwareSubType that names no member. All of these give false. A newly added
                // enum member also gives false until its label is added to the list above.
                default:
                    return false;
            }
        }
        #endregion
    }
}
