/*
 * Answers per-model questions about keypad hardware: given a hardware subtype and a zero-based
 * address index, each static predicate reports whether a keypad of some kind is present. None of
 * the methods keeps state or depends on call order; each is one boolean expression over fixed
 * subtype lists. The internal and external type sets do not overlap. The bell, reason and PIN
 * predicates split the internal type set so that each internal subtype appears in exactly one of
 * the three.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
    public partial class FactoryData
    {
        /// <summary>
        /// Returns true for every subtype named in either KeypadInternalAvailable or
        /// KeypadExternalAvailable, but never reads zeroBasedAddressIndex. So it answers true where
        /// the finer checks say false: RMC82_DISGRT_xxxxx at index 2 gives true here and false from
        /// KeypadExternalAvailable, and REP82_MTMBOX_ at index 1 gives true here and false from
        /// KeypadInternalAvailable.
        /// </summary>
        public static bool KeypadAvailable(HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
        {
            // Any subtype missing from this list yields false, including enum values added later,
            // so a new keypad model must be added here as well as to the narrower predicate that
            // fits it.
            return hardwareSubType == HardwareSubType.WGD46V24__ || hardwareSubType == HardwareSubType.WGD46V24__IP
            || hardwareSubType == HardwareSubType.WGD46__ || hardwareSubType == HardwareSubType.WGD46__IP
            || hardwareSubType == HardwareSubType.RED53__ || hardwareSubType == HardwareSubType.REP53__
                || hardwareSubType == HardwareSubType.RED73__ || hardwareSubType == HardwareSubType.REP73__
                || hardwareSubType == HardwareSubType.REB77MF_NOGBKP_xxxxx || hardwareSubType == HardwareSubType.REP77MF_NIGBKP_xxxxx
                || hardwareSubType == HardwareSubType.RED77MF_NIGBKP_xxxxx || hardwareSubType == HardwareSubType.REP77MF_NIGBKP_xWxxx
                || hardwareSubType == HardwareSubType.RED77MF_NIGBKP_xWxxx || hardwareSubType == HardwareSubType.REB77MF_NOGBKT_xxxxx
                || hardwareSubType == HardwareSubType.REP77MF_NIGBKT_xxxxx || hardwareSubType == HardwareSubType.RED77MF_NIGBKT_xxxxx
                || hardwareSubType == HardwareSubType.REP77MF_NIGBKT_xWxxx || hardwareSubType == HardwareSubType.RED77MF_NIGBKT_xWxxx
                || hardwareSubType == HardwareSubType.REP77MF_NOGBKT_xxxxx || hardwareSubType == HardwareSubType.REP77MF_NOGBKT_xWxxx
                || hardwareSubType == HardwareSubType.RED77MF_NOGBKT_xxxxx || hardwareSubType == HardwareSubType.RED77MF_NOGBKT_xWxxx
                || hardwareSubType == HardwareSubType.RCP77MF_NOGBKT_xxxxx || hardwareSubType == HardwareSubType.RCP77MF_NOGBKT_xWxxx
                || hardwareSubType == HardwareSubType.RCP77MF_NOGBKP_xxxxx || hardwareSubType == HardwareSubType.RCP77MF_NOGBKP_xWxxx
                || hardwareSubType == HardwareSubType.REP78__ || hardwareSubType == HardwareSubType.REP78_X_
                || hardwareSubType == HardwareSubType.REP78_E_ || hardwareSubType == HardwareSubType.REP78_R_
                || hardwareSubType == HardwareSubType.RMC82_DISGRT_xxxxx || hardwareSubType == HardwareSubType.RMC82_EISGRT_xxxxx
                || hardwareSubType == HardwareSubType.RMC82_FISGRT_xxxxx || hardwareSubType == HardwareSubType.WGD82_DISGRT_xxxxx
                || hardwareSubType == HardwareSubType.REP82_MTM_ || hardwareSubType == HardwareSubType.MXDoorRelayControl
                || hardwareSubType == HardwareSubType.REP82_MTMBOX_ || hardwareSubType == HardwareSubType.REP82MF_MTMBOX_
                || hardwareSubType == HardwareSubType.REP82EM_MTMBOX_ || hardwareSubType == HardwareSubType.REP82MF_MTM_
                || hardwareSubType == HardwareSubType.REP82EM_MTM_;
        }

        /// <summary>
        /// Checks for a built-in keypad. The three MTMBOX subtypes count only at address index 0.
        /// All other listed subtypes match at any index. For example, REP82MF_MTMBOX_ at index 0
        /// gives true and at index 1 gives false, while REP82MF_MTM_ gives true at both.
        /// </summary>
        public static bool KeypadInternalAvailable(HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
        {
            // The index tests inside the MTMBOX clauses bind with && inside their parentheses.
            // They cannot affect the result for the other subtypes joined by ||.
            return hardwareSubType == HardwareSubType.RED53__
                || hardwareSubType == HardwareSubType.REP53__ || hardwareSubType == HardwareSubType.RED73__
                || hardwareSubType == HardwareSubType.REP73__ || hardwareSubType == HardwareSubType.REB77MF_NOGBKP_xxxxx
                || hardwareSubType == HardwareSubType.REP77MF_NIGBKP_xxxxx || hardwareSubType == HardwareSubType.RED77MF_NIGBKP_xxxxx
                || hardwareSubType == HardwareSubType.REP77MF_NIGBKP_xWxxx || hardwareSubType == HardwareSubType.RED77MF_NIGBKP_xWxxx
                || hardwareSubType == HardwareSubType.REB77MF_NOGBKT_xxxxx || hardwareSubType == HardwareSubType.REP77MF_NIGBKT_xxxxx
                || hardwareSubType == HardwareSubType.RED77MF_NIGBKT_xxxxx || hardwareSubType == HardwareSubType.REP77MF_NIGBKT_xWxxx
                || hardwareSubType == HardwareSubType.RED77MF_NIGBKT_xWxxx || hardwareSubType == HardwareSubType.REP77MF_NOGBKT_xxxxx
                || hardwareSubType == HardwareSubType.REP77MF_NOGBKT_xWxxx || hardwareSubType == HardwareSubType.RED77MF_NOGBKT_xxxxx
                || hardwareSubType == HardwareSubType.RED77MF_NOGBKT_xWxxx || hardwareSubType == HardwareSubType.RCP77MF_NOGBKT_xxxxx
                || hardwareSubType == HardwareSubType.RCP77MF_NOGBKT_xWxxx || hardwareSubType == HardwareSubType.RCP77MF_NOGBKP_xxxxx
                || hardwareSubType == HardwareSubType.RCP77MF_NOGBKP_xWxxx || hardwareSubType == HardwareSubType.REP78__
                || hardwareSubType == HardwareSubType.REP78_X_ || hardwareSubType == HardwareSubType.REP78_E_
                || hardwareSubType == HardwareSubType.REP78_R_ || hardwareSubType == HardwareSubType.REP82_MTM_
                || (hardwareSubType == HardwareSubType.REP82_MTMBOX_ && zeroBasedAddressIndex == 0x00 && zeroBasedAddressIndex == 0x00) 
                || (hardwareSubType == HardwareSubType.REP82MF_MTMBOX_ && zeroBasedAddressIndex == 0x00 && zeroBasedAddressIndex == 0x00) 
                || (hardwareSubType == HardwareSubType.REP82EM_MTMBOX_ && zeroBasedAddressIndex == 0x00 && zeroBasedAddressIndex == 0x00)
                || hardwareSubType == HardwareSubType.REP82MF_MTM_ || hardwareSubType == HardwareSubType.REP82EM_MTM_;
        }

        /// <summary>
        /// Covers the bell-type built-in keypads, which are the two REB77MF subtypes. The address
        /// index is accepted but not read.
        /// </summary>
        public static bool BellKeypadInternalAvailable(HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
        {
            // Both subtypes also appear in KeypadInternalAvailable, so a true result here implies
            // a true result there for the same subtype.
            return hardwareSubType == HardwareSubType.REB77MF_NOGBKP_xxxxx || hardwareSubType == HardwareSubType.REB77MF_NOGBKT_xxxxx;
        }

        /// <summary>
        /// Covers the RED-prefixed built-in keypad subtypes. The address index is accepted but not
        /// read, so the result is the same at every index.
        /// </summary>
        public static bool ReasonKeypadInternalAvailable(HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
        {
            // Every subtype listed here is also in KeypadInternalAvailable, and none is in the
            // bell or PIN list.
            return hardwareSubType == HardwareSubType.RED53__ || hardwareSubType == HardwareSubType.RED73__
                || hardwareSubType == HardwareSubType.RED77MF_NIGBKP_xxxxx || hardwareSubType == HardwareSubType.RED77MF_NIGBKP_xWxxx
                || hardwareSubType == HardwareSubType.RED77MF_NIGBKT_xxxxx || hardwareSubType == HardwareSubType.RED77MF_NIGBKT_xWxxx
                || hardwareSubType == HardwareSubType.RED77MF_NOGBKT_xxxxx || hardwareSubType == HardwareSubType.RED77MF_NOGBKT_xWxxx;
        }

        /// <summary>
        /// Covers the REP- and RCP-prefixed built-in keypad subtypes. Unlike
        /// KeypadInternalAvailable, this check lists the MTMBOX subtypes without an index
        /// condition. REP82_MTMBOX_ at index 1 therefore gives true here but false from
        /// KeypadInternalAvailable, so callers combining the two should not assume the PIN check
        /// implies the internal one.
        /// </summary>
        public static bool PINKeypadInternalAvailable(HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
        {
            return hardwareSubType == HardwareSubType.REP53__ || hardwareSubType == HardwareSubType.REP73__
                || hardwareSubType == HardwareSubType.REP77MF_NIGBKP_xxxxx || hardwareSubType == HardwareSubType.REP77MF_NIGBKP_xWxxx
                || hardwareSubType == HardwareSubType.REP77MF_NIGBKT_xxxxx || hardwareSubType == HardwareSubType.REP77MF_NIGBKT_xWxxx
                || hardwareSubType == HardwareSubType.REP77MF_NOGBKT_xxxxx || hardwareSubType == HardwareSubType.REP77MF_NOGBKT_xWxxx
                || hardwareSubType == HardwareSubType.RCP77MF_NOGBKT_xxxxx || hardwareSubType == HardwareSubType.RCP77MF_NOGBKT_xWxxx
                || hardwareSubType == HardwareSubType.RCP77MF_NOGBKP_xxxxx || hardwareSubType == HardwareSubType.RCP77MF_NOGBKP_xWxxx
                || hardwareSubType == HardwareSubType.REP78__ || hardwareSubType == HardwareSubType.REP78_X_
                || hardwareSubType == HardwareSubType.REP78_E_ || hardwareSubType == HardwareSubType.REP78_R_
                || hardwareSubType == HardwareSubType.REP82_MTM_ || hardwareSubType == HardwareSubType.REP82_MTMBOX_
                || hardwareSubType == HardwareSubType.REP82MF_MTMBOX_ || hardwareSubType == HardwareSubType.REP82EM_MTMBOX_
                || hardwareSubType == HardwareSubType.REP82MF_MTM_ || hardwareSubType == HardwareSubType.REP82EM_MTM_;
        }

        /// <summary>
        /// Checks for a keypad attached outside the unit. The four WGD46 subtypes match at any
        /// address index. RMC82 D/E/F, WGD82_DISGRT_xxxxx and MXDoorRelayControl match only at
        /// index 0, so MXDoorRelayControl at index 1 gives false.
        /// </summary>
        public static bool KeypadExternalAvailable(HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
        {
            // A subtype appearing here never appears in KeypadInternalAvailable, so for any given
            // subtype and index at most one of the internal and external checks returns true.
            return hardwareSubType == HardwareSubType.WGD46V24__ || hardwareSubType == HardwareSubType.WGD46V24__IP
                || hardwareSubType == HardwareSubType.WGD46__ || hardwareSubType == HardwareSubType.WGD46__IP
                || (hardwareSubType == HardwareSubType.RMC82_DISGRT_xxxxx && zeroBasedAddressIndex == 0x00)
                || (hardwareSubType == HardwareSubType.RMC82_EISGRT_xxxxx && zeroBasedAddressIndex == 0x00) 
                || (hardwareSubType == HardwareSubType.RMC82_FISGRT_xxxxx && zeroBasedAddressIndex == 0x00)
                || (hardwareSubType == HardwareSubType.WGD82_DISGRT_xxxxx && zeroBasedAddressIndex == 0x00)
                || (hardwareSubType == HardwareSubType.MXDoorRelayControl && zeroBasedAddressIndex == 0x00);
        }
    }
}
