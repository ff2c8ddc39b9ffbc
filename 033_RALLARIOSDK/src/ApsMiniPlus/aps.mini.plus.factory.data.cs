/*
 * Decides whether two optional features of an ApsMiniPlus device can be used, from three inputs:
 * its hardware subtype, firmware version and zero-based address index. The two static methods keep
 * no state and read no fields, so the result depends only on the arguments and they can be called
 * in any order. Each applies the same three checks in turn: firmware version at least 1796,
 * address index 0, and a subtype found in a fixed allow-list written as stacked case labels.
 * Failing any check gives false, and only input that passes all three gives true.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
    /// <summary>
    /// ApsMiniPlus 장비의 공장 데이터를 나타냅니다.
    /// </summary>
    public partial class FactoryData
    {
        /// <summary>
        /// 조도 센서&#47;백라이트 기능&#47;키패드 라이트 기능 사용여부를 검사합니다.
        /// 장비 펌웨어 버전 값이 1796 미만인 경우 항상 false를 반환함.
        /// </summary>
        public static bool AlsSensorAvailable(HardwareSubType hardwareSubType, uint firmwareVersion, byte zeroBasedAddressIndex)
        {
            // Because firmwareVersion is unsigned, this check passes for 1796 and every larger
            // value. For example, 1795 returns false here before the index or subtype is looked
            // at, while 1796 moves on to the next check.
            if (firmwareVersion < 1796)
                return false;

            // Only index 0 passes. The parameter is a byte, so any value from 1 to 255 returns
            // false even when the firmware and subtype would qualify.
            if (zeroBasedAddressIndex != 0)
                return false;

            // The case labels below have no statements between them, so they all fall through to
            // the single return true, and their order has no effect on the result. Trace: firmware
            // 1796, index 0 and REM77_NIGBKT_xWxxx gives true; the same firmware and index with a
            // subtype missing from the list give false.
            switch (hardwareSubType)
            {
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
                case HardwareSubType.REP77MF_NOGBKT_xxxxx:
                case HardwareSubType.REP77MF_NOGBKT_xWxxx:
                case HardwareSubType.RED77MF_NOGBKT_xxxxx:
                case HardwareSubType.RED77MF_NOGBKT_xWxxx:
                case HardwareSubType.REM77EM_NIGBKT_xxxxx:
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
                case HardwareSubType.REM77_LIGBKT_xxxxx:
                case HardwareSubType.REM77EM_LIGBKT_xxxxx:
                case HardwareSubType.REM77MF_LIGBKT_xxxxx:
                case HardwareSubType.REM77_LOGBKT_xxxxx:
                case HardwareSubType.REM77EM_LOGBKT_xxxxx:
                case HardwareSubType.REM77MF_LOGBKT_xxxxx:
                case HardwareSubType.RCM77_LIGBKT_xxxxx:
                case HardwareSubType.RCM77_LOGBKT_xxxxx:
                // The labels from here to the return close the allow-list. A subtype that should
                // report this feature must be added as another label in this run, because anything
                // not named reaches default.
                case HardwareSubType.REM82MF_MTM_:
                case HardwareSubType.REM82MF_MTMBOX_:
                case HardwareSubType.REM82_MTM_:
                case HardwareSubType.REM82_MTMBOX_:
                case HardwareSubType.REP82_MTM_:
                case HardwareSubType.REM82EM_MTM_:
                case HardwareSubType.REP82_MTMBOX_:
                case HardwareSubType.REP82MF_MTMBOX_:
                case HardwareSubType.REP82EM_MTMBOX_:
                case HardwareSubType.REP82MF_MTM_:
                case HardwareSubType.REP82EM_MTM_:
                    return true;
                // Default covers every subtype not named above, including a number cast to
                // HardwareSubType that matches no member. Such input is reported as lacking the
                // feature rather than raising an error.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Decides whether the power-save function can be used, with the same three checks as
        /// AlsSensorAvailable. Its allow-list names the same subtypes in the same order, so the two
        /// methods return the same answer for every input. The lists are written out separately,
        /// though, so adding or removing a subtype in one leaves the other unchanged, and both must
        /// be edited when the two features should stay in step.
        /// </summary>
        public static bool PowerSaveFunctionAvailable(HardwareSubType hardwareSubType, uint firmwareVersion, byte zeroBasedAddressIndex)
        {
            // This is the same threshold as in the sensor check. A device reporting 1795 or lower
            // is refused before its subtype is read, so the caller gets the same false for old
            // firmware as for an unlisted subtype and cannot tell the two apart.
            if (firmwareVersion < 1796)
                return false;

            // A nonzero index returns false here as well, whatever the subtype, matching the
            // sensor check.
            if (zeroBasedAddressIndex != 0)
                return false;

            // Every listed subtype falls through the stacked labels to the one return true. For
            // example, firmware 2000, index 0 and REM82EM_MTM_ give true, while firmware 2000,
            // index 3 and the same subtype give false at the check above.
            switch (hardwareSubType)
            {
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
                case HardwareSubType.REP77MF_NOGBKT_xxxxx:
                case HardwareSubType.REP77MF_NOGBKT_xWxxx:
                case HardwareSubType.RED77MF_NOGBKT_xxxxx:
                case HardwareSubType.RED77MF_NOGBKT_xWxxx:
                case HardwareSubType.REM77EM_NIGBKT_xxxxx:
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
                case HardwareSubType.REM77_LIGBKT_xxxxx:
                case HardwareSubType.REM77EM_LIGBKT_xxxxx:
                case HardwareSubType.REM77MF_LIGBKT_xxxxx:
                case HardwareSubType.REM77_LOGBKT_xxxxx:
                case HardwareSubType.REM77EM_LOGBKT_xxxxx:
                case HardwareSubType.REM77MF_LOGBKT_xxxxx:
                case HardwareSubType.RCM77_LIGBKT_xxxxx:
                case HardwareSubType.RCM77_LOGBKT_xxxxx:
                // As in the sensor check, the entries from REM82MF_MTM_ onward close the list, and
                // a new subtype meant to support power saving has to be added as a label here.
                case HardwareSubType.REM82MF_MTM_:
                case HardwareSubType.REM82MF_MTMBOX_:
                case HardwareSubType.REM82_MTM_:
                case HardwareSubType.REM82_MTMBOX_:
                case HardwareSubType.REP82_MTM_:
                case HardwareSubType.REM82EM_MTM_:
                case HardwareSubType.REP82_MTMBOX_:
                case HardwareSubType.REP82MF_MTMBOX_:
                case HardwareSubType.REP82EM_MTMBOX_:
                case HardwareSubType.REP82MF_MTM_:
                case HardwareSubType.REP82EM_MTM_:
                    // This is the only path that reports the function as available, and it is
                    // reached only after both earlier checks have passed.
                    return true;
                // Any other subtype, including an undefined enum value, yields false, just like
                // the default branch of AlsSensorAvailable.
                default:
                    return false;
            }
        }
    }
}
