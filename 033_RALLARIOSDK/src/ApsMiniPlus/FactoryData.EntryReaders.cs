/*
 * Answers one yes-or-no question for FactoryData with a single static predicate: is the given
 * hardware subtype in a fixed set of subtypes, and is the zero-based address index exactly 0? It
 * holds no fields and no shared state, so its result depends only on its two arguments, and
 * callers can invoke it in any order and as often as they like. The accepted subtypes are written
 * inline in the method, so this method is the one place where that set is defined.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
	public partial class FactoryData
	{
		/// <summary>
		/// Returns true only when zeroBasedAddressIndex is 0 and hardwareSubType equals one of the
		/// enum values listed below; every other combination returns false. For example, (REM58__,
		/// 0) gives true, (REM58__, 1) gives false, and a subtype missing from the list gives false
		/// even at index 0. Because the index is a byte, every value from 1 to 255 is rejected
		/// without an exception. An undefined numeric value cast to HardwareSubType also falls
		/// through to false. A new subtype therefore reports false here until a matching clause is
		/// added.
		/// </summary>
		public static bool EntryReaderConnectionAvailable(HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
		{
			// Each clause reads as (subtype == X && index == 0), because C# gives && higher
			// precedence than ||. The whole expression therefore equals index == 0 together with
			// membership of the subtype in the listed set. Evaluation short-circuits left to right
			// and stops at the first clause that matches. A subtype near the end of the list, such
			// as REM67MF__, is compared against every earlier entry before it matches. When adding
			// a subtype, copy the full pattern, including the "&& zeroBasedAddressIndex == 0"
			// part. A clause written without it would accept that subtype at any index, which
			// would make the rule inconsistent across subtypes. Duplicate entries do not change
			// the result.
			return (
				hardwareSubType == HardwareSubType.DEM31__ && zeroBasedAddressIndex == 0
				||
				hardwareSubType == HardwareSubType.DEM31__IP && zeroBasedAddressIndex == 0
				||
				hardwareSubType == HardwareSubType.REM58__ && zeroBasedAddressIndex == 0
				||
				hardwareSubType == HardwareSubType.REM58_SferAN_ && zeroBasedAddressIndex == 0
				||
				hardwareSubType == HardwareSubType.REM58_SferUN_ && zeroBasedAddressIndex == 0
				||
				hardwareSubType == HardwareSubType.REM58_SferON_ && zeroBasedAddressIndex == 0
				||
				hardwareSubType == HardwareSubType.REM59__ && zeroBasedAddressIndex == 0
				||
				hardwareSubType == HardwareSubType.REM64_BK_ && zeroBasedAddressIndex == 0
				||
				hardwareSubType == HardwareSubType.REM64_GR_ && zeroBasedAddressIndex == 0
				||
				hardwareSubType == HardwareSubType.REM65_BK_ && zeroBasedAddressIndex == 0
				||
				hardwareSubType == HardwareSubType.REM65_GR_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM66_BK_ && zeroBasedAddressIndex == 0
				||
				hardwareSubType == HardwareSubType.REM66_GR_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM67__ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM73__ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RED73__ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP73__ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM76__ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM76_E_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM76_BTS_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM76_BTW_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM76_SintSI_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM76_LK_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_EISGRP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NOPBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NIPBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NOGBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NIGBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REB77MF_NOGBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NOPBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NIPBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NOGBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NIGBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP77MF_NIGBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RED77MF_NIGBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NOPBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NIPBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NOGBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NIGBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NOGBKP_xWBxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NOPBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NIPBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NOGBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NIGBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP77MF_NIGBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RED77MF_NIGBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77EM_EISGRP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_EISGRP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_EISGRT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NOPBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NIPBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NIGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REB77MF_NOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NOPBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NIPBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NIGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP77MF_NIGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RED77MF_NIGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NOPBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NIPBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NOGBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NIGBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_NOGBKT_xWBxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NOPBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NIPBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NOGBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_NIGBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP77MF_NIGBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RED77MF_NIGBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77EM_EISGRT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_EISGRT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_EOGBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_EOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_EOPBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_EOPBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_EOGBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_EOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_EOPBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_EOPBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77EM_EOGBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77EM_EOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77EM_EOPBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77EM_EOPBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_FISGRT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77EM_FISGRT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_FISGRT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP77MF_NOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP77MF_NOGBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RED77MF_NOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RED77MF_NOGBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77EM_NIGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_EISGRP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_EISGRT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_EOGBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_EOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_EOPBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_EOPBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_FISGRT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NIGBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NIGBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NIGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NIGBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NIPBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NIPBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NIPBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NIPBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NOGBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NOGBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NOGBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NOPBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NOPBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NOPBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_NOPBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCP77MF_NOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCP77MF_NOGBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCP77MF_NOGBKP_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCP77MF_NOGBKP_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77MF_NOPBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77MF_NOPBKT_xWxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_LIGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77EM_LIGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_LIGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77_LOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77EM_LOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM77MF_LOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_LIGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM77_LOGBKT_xxxxx && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP78__ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP78_X_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP78_E_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP78_R_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM79__ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM81_MTM_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM81_MTMVR_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82MF_MTM_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82MF_MTMVR_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82MF_HIK_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82MF_MTMBOX_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82MF_PRF_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_MTM_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_MTMVR_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_HIK_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_MTMBOX_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_PRF_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP82_MTM_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82MF__ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_UNIa_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_TeslaVR_VIS && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_TeslaVR_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82MF_UNIa_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_UNIb_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82MF_UNIb_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_UNIb_ABB && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82MF_UNIb_ABB && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82EM_UNIb_ABB && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82EM_HIK_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82EM_MTM_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82EM_MTMVR_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82MF_NOGBKP_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82EM_NOGBKP_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_NOGBKP_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82EM_UNIa_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82EM_UNIb_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_NIGBKP_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82EM_NIGBKP_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82MF_NIGBKP_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM82_NIGBKP_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.RCM82_NOGBKP_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_UNIb_ComelitUltra && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82EM_UNIb_ComelitUltra && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82MF_UNIb_ComelitUltra && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP82_MTMBOX_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP82MF_MTMBOX_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP82EM_MTMBOX_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP82MF_MTM_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REP82EM_MTM_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82MF_NOGWHP_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82EM_NOGWHP_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_NOGWHP_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82_NIGWHP_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82EM_NIGWHP_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM82MF_NIGWHP_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM58MF__ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM66MF_BK_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM66MF_GR_ && zeroBasedAddressIndex == 0 
				||
				hardwareSubType == HardwareSubType.REM67MF__ && zeroBasedAddressIndex == 0 
			);
		}
	}
}
