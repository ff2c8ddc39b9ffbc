/*
 * Decides whether a device's first output can be used as a holding magnet, from its hardware
 * subtype and its firmware version, as part of the partial FactoryData class. The static method
 * reads no instance fields and keeps no state, so callers can use it before any factory data has
 * been loaded, and repeated calls with the same arguments give the same answer. The decision takes
 * two steps: a firmware floor is checked first, and only firmware at or above it reaches a fixed
 * allow-list of subtypes. The static import of HardwareSubType lets the list name enum members
 * without a type prefix.
 */
using RALLARIO.SDK.Utilities;
using static RALLARIO.SDK.ApsMiniPlus.HardwareSubType;

namespace RALLARIO.SDK.ApsMiniPlus
{
	public partial class FactoryData
	{
		// static

		public static bool Output1HoldingMagnetAvailable(HardwareSubType hardwareSubType, uint firmwareVersion)
		{
			// The firmware floor is checked first and is strict: a version equal to 1797 passes,
			// and anything lower fails. Because firmwareVersion is unsigned, no negative value can
			// slip under the check, and zero always fails. For example, firmwareVersion 1796 with
			// WGD46__ returns false here without looking at the subtype, while 1797 with the same
			// subtype goes on to the list below. Raising or lowering this constant changes the
			// answer for every subtype at once. To gate a single subtype on a different version,
			// that subtype would need its own check, since the list below has no version logic.
			if (firmwareVersion < 1797u)
			{
				// Firmware below the floor returns false even for subtypes that the list below
				// would accept, including Unknown__ and NotSet__. A caller that gets false cannot
				// tell from this result alone whether the firmware or the hardware subtype caused
				// it.
				return false;
			}
			else
			{
				// The result is a chain of equality tests joined by short-circuit OR, so
				// evaluation stops at the first match, and the order of entries does not change
				// the result, only how soon it is found. Any subtype that is not written here
				// yields false, including an integer cast to HardwareSubType that matches no named
				// member. To report a subtype as available, it must be added to this chain.
				// Unknown__ and NotSet__ are in the list, so a device whose subtype is
				// unidentified or unset is treated as supporting the feature once its firmware
				// passes the floor. For example, NotSet__ with firmwareVersion 2000 returns true.
				// Removing those two entries would make unidentified hardware report false
				// instead. Each entry is a plain enum comparison, so listing a member twice is
				// harmless and changes nothing.
				return hardwareSubType == Unknown__ ||
					hardwareSubType == WGD46V24__ ||
					hardwareSubType == WGD46V24__IP ||
					hardwareSubType == WGD46V24_XT_ ||
					hardwareSubType == WGD46V24_XT_IP ||
					hardwareSubType == WGD46V24_Lift_ ||
					hardwareSubType == WGD46V24_Lift_IP ||
					hardwareSubType == RRF12__ ||
					hardwareSubType == RRF12_BNC_ ||
					hardwareSubType == IO22__ ||
					hardwareSubType == DEM31__ ||
					hardwareSubType == DEM31__IP ||
					hardwareSubType == RIF32__ ||
					hardwareSubType == RIF32__IP ||
					hardwareSubType == WGD46__ ||
					hardwareSubType == WGD46__IP ||
					hardwareSubType == WGD46_XT_ ||
					hardwareSubType == WGD46_XT_IP ||
					hardwareSubType == WGD46_Lift_ ||
					hardwareSubType == WGD46_Lift_IP ||
					hardwareSubType == REM53__ ||
					hardwareSubType == RED53__ ||
					hardwareSubType == REP53__ ||
					hardwareSubType == REM54__ ||
					hardwareSubType == REM55_GR_ ||
					hardwareSubType == REM55_GH_ ||
					hardwareSubType == REM56__ ||
					hardwareSubType == REM56_E_ ||
					hardwareSubType == REM56_BTS_ ||
					hardwareSubType == REM56_BTW_ ||
					hardwareSubType == REM57__ ||
					hardwareSubType == REM57_U_ ||
					hardwareSubType == REM57_L_ ||
					hardwareSubType == REM58__ ||
					hardwareSubType == REM58_SferAN_ ||
					hardwareSubType == REM58_SferUN_ ||
					hardwareSubType == REM58_SferON_ ||
					hardwareSubType == REM59__ ||
					hardwareSubType == REM63_BK_ ||
					hardwareSubType == REM63_GR_ ||
					hardwareSubType == REM64_BK_ ||
					hardwareSubType == REM64_GR_ ||
					hardwareSubType == REM65_BK_ ||
					hardwareSubType == REM65_GR_ ||
					hardwareSubType == REM66_BK_ ||
					hardwareSubType == REM66_GR_ ||
					hardwareSubType == REM67__ ||
					hardwareSubType == REM73__ ||
					hardwareSubType == RED73__ ||
					hardwareSubType == REP73__ ||
					hardwareSubType == REM76__ ||
					hardwareSubType == REM76_E_ ||
					hardwareSubType == REM76_BTS_ ||
					hardwareSubType == REM76_BTW_ ||
					hardwareSubType == REM76_SintSI_ ||
					hardwareSubType == REM76_LK_ ||
					hardwareSubType == REM77MF_EISGRP_xxxxx ||
					hardwareSubType == REM77MF_NOPBKP_xxxxx ||
					hardwareSubType == REM77MF_NIPBKP_xxxxx ||
					hardwareSubType == REM77MF_NOGBKP_xxxxx ||
					hardwareSubType == REM77MF_NIGBKP_xxxxx ||
					hardwareSubType == REB77MF_NOGBKP_xxxxx ||
					hardwareSubType == REM77_NOPBKP_xxxxx ||
					hardwareSubType == REM77_NIPBKP_xxxxx ||
					hardwareSubType == REM77_NOGBKP_xxxxx ||
					hardwareSubType == REM77_NIGBKP_xxxxx ||
					hardwareSubType == REP77MF_NIGBKP_xxxxx ||
					hardwareSubType == RED77MF_NIGBKP_xxxxx ||
					hardwareSubType == REM77MF_NOPBKP_xWxxx ||
					hardwareSubType == REM77MF_NIPBKP_xWxxx ||
					hardwareSubType == REM77MF_NOGBKP_xWxxx ||
					hardwareSubType == REM77MF_NIGBKP_xWxxx ||
					hardwareSubType == REM77MF_NOGBKP_xWBxx ||
					hardwareSubType == REM77_NOPBKP_xWxxx ||
					hardwareSubType == REM77_NIPBKP_xWxxx ||
					hardwareSubType == REM77_NOGBKP_xWxxx ||
					hardwareSubType == REM77_NIGBKP_xWxxx ||
					hardwareSubType == REP77MF_NIGBKP_xWxxx ||
					hardwareSubType == RED77MF_NIGBKP_xWxxx ||
					hardwareSubType == REM77EM_EISGRP_xxxxx ||
					hardwareSubType == REM77_EISGRP_xxxxx ||
					hardwareSubType == REM77MF_EISGRT_xxxxx ||
					hardwareSubType == REM77MF_NOPBKT_xxxxx ||
					hardwareSubType == REM77MF_NIPBKT_xxxxx ||
					hardwareSubType == REM77MF_NOGBKT_xxxxx ||
					hardwareSubType == REM77MF_NIGBKT_xxxxx ||
					hardwareSubType == REB77MF_NOGBKT_xxxxx ||
					hardwareSubType == REM77_NOPBKT_xxxxx ||
					hardwareSubType == REM77_NIPBKT_xxxxx ||
					hardwareSubType == REM77_NOGBKT_xxxxx ||
					hardwareSubType == REM77_NIGBKT_xxxxx ||
					hardwareSubType == REP77MF_NIGBKT_xxxxx ||
					hardwareSubType == RED77MF_NIGBKT_xxxxx ||
					hardwareSubType == REM77MF_NOPBKT_xWxxx ||
					hardwareSubType == REM77MF_NIPBKT_xWxxx ||
					hardwareSubType == REM77MF_NOGBKT_xWxxx ||
					hardwareSubType == REM77MF_NIGBKT_xWxxx ||
					hardwareSubType == REM77MF_NOGBKT_xWBxx ||
					hardwareSubType == REM77_NOPBKT_xWxxx ||
					hardwareSubType == REM77_NIPBKT_xWxxx ||
					hardwareSubType == REM77_NOGBKT_xWxxx ||
					hardwareSubType == REM77_NIGBKT_xWxxx ||
					hardwareSubType == REP77MF_NIGBKT_xWxxx ||
					hardwareSubType == RED77MF_NIGBKT_xWxxx ||
					hardwareSubType == REM77EM_EISGRT_xxxxx ||
					hardwareSubType == REM77_EISGRT_xxxxx ||
					hardwareSubType == REM77MF_EOGBKP_xxxxx ||
					hardwareSubType == REM77MF_EOGBKT_xxxxx ||
					hardwareSubType == REM77MF_EOPBKP_xxxxx ||
					hardwareSubType == REM77MF_EOPBKT_xxxxx ||
					hardwareSubType == REM77_EOGBKP_xxxxx ||
					hardwareSubType == REM77_EOGBKT_xxxxx ||
					hardwareSubType == REM77_EOPBKP_xxxxx ||
					hardwareSubType == REM77_EOPBKT_xxxxx ||
					hardwareSubType == REM77EM_EOGBKP_xxxxx ||
					hardwareSubType == REM77EM_EOGBKT_xxxxx ||
					hardwareSubType == REM77EM_EOPBKP_xxxxx ||
					hardwareSubType == REM77EM_EOPBKT_xxxxx ||
					hardwareSubType == REM77_FISGRT_xxxxx ||
					hardwareSubType == REM77EM_FISGRT_xxxxx ||
					hardwareSubType == REM77MF_FISGRT_xxxxx ||
					hardwareSubType == REP77MF_NOGBKT_xxxxx ||
					hardwareSubType == REP77MF_NOGBKT_xWxxx ||
					hardwareSubType == RED77MF_NOGBKT_xxxxx ||
					hardwareSubType == RED77MF_NOGBKT_xWxxx ||
					hardwareSubType == REM77EM_NIGBKT_xxxxx ||
					hardwareSubType == REM77_LIGBKT_xxxxx ||
					hardwareSubType == REM77EM_LIGBKT_xxxxx ||
					hardwareSubType == REM77MF_LIGBKT_xxxxx ||
					hardwareSubType == REM77_LOGBKT_xxxxx ||
					hardwareSubType == REM77EM_LOGBKT_xxxxx ||
					hardwareSubType == REM77MF_LOGBKT_xxxxx ||
					hardwareSubType == REP78__ ||
					hardwareSubType == REP78_X_ ||
					hardwareSubType == REP78_E_ ||
					hardwareSubType == REP78_R_ ||
					hardwareSubType == REM79__ ||
					hardwareSubType == REM80_ThanGH_ ||
					hardwareSubType == REM80_LithGH_ ||
					hardwareSubType == REM80_TargGR_ ||
					hardwareSubType == REM80_TargGH_ ||
					hardwareSubType == REM80_SmylTR_ ||
					hardwareSubType == REM80_AgorGR_ ||
					hardwareSubType == REM81_MTM_ ||
					hardwareSubType == REM81_MTMVR_ ||
					hardwareSubType == REM82MF_MTM_ ||
					hardwareSubType == REM82MF_MTMVR_ ||
					hardwareSubType == REM82MF_HIK_ ||
					hardwareSubType == REM82MF_PRF_ ||
					hardwareSubType == WGD82_DISGRT_xxxxx ||
					hardwareSubType == REM82_MTM_ ||
					hardwareSubType == REM82_MTMVR_ ||
					hardwareSubType == REM82_HIK_ ||
					hardwareSubType == REM82_PRF_ ||
					hardwareSubType == REP82_MTM_ ||
					hardwareSubType == REM82MF__ ||
					hardwareSubType == REM82_UNIa_ ||
					hardwareSubType == REM82_TeslaVR_VIS ||
					hardwareSubType == REM82_TeslaVR_ ||
					hardwareSubType == MXDoorControlSingle ||
					hardwareSubType == REM82MF_UNIa_ ||
					hardwareSubType == REM82_UNIb_ ||
					hardwareSubType == REM82MF_UNIb_ ||
					hardwareSubType == REM82_UNIb_ABB ||
					hardwareSubType == REM82MF_UNIb_ABB ||
					hardwareSubType == REM82EM_UNIb_ABB ||
					hardwareSubType == REM82EM_HIK_ ||
					hardwareSubType == REM82EM_MTM_ ||
					hardwareSubType == REM82EM_MTMVR_ ||
					hardwareSubType == REM82MF_NOGBKP_ ||
					hardwareSubType == REM82EM_NOGBKP_ ||
					hardwareSubType == REM82_NOGBKP_ ||
					hardwareSubType == REM82EM_UNIa_ ||
					hardwareSubType == REM82EM_UNIb_ ||
					hardwareSubType == REM82_NIGBKP_ ||
					hardwareSubType == REM82EM_NIGBKP_ ||
					hardwareSubType == REM82MF_NIGBKP_ ||
					hardwareSubType == REM82_UNIb_ComelitUltra ||
					hardwareSubType == REM82EM_UNIb_ComelitUltra ||
					hardwareSubType == REM82MF_UNIb_ComelitUltra ||
					hardwareSubType == REP82MF_MTM_ ||
					hardwareSubType == REP82EM_MTM_ ||
					hardwareSubType == REM82MF_NOGWHP_ ||
					hardwareSubType == REM82EM_NOGWHP_ ||
					hardwareSubType == REM82_NOGWHP_ ||
					hardwareSubType == REM82_NIGWHP_ ||
					hardwareSubType == REM82EM_NIGWHP_ ||
					hardwareSubType == REM82MF_NIGWHP_ ||
					hardwareSubType == ABA46__ ||
					hardwareSubType == ABA46__IP ||
					hardwareSubType == ABA46_XT_ ||
					hardwareSubType == ABA46_XT_IP ||
					hardwareSubType == ABA46_Lift_ ||
					hardwareSubType == ABA46_Lift_IP ||
					hardwareSubType == REM58MF__ ||
					hardwareSubType == REF163__ ||
					hardwareSubType == REM66MF_BK_ ||
					hardwareSubType == REM66MF_GR_ ||
					hardwareSubType == REM67MF__ ||
					hardwareSubType == REM80MF_ThanGH_ ||
					hardwareSubType == REM80MF_LithGH_ ||
					hardwareSubType == REM80MF_TargGR_ ||
					hardwareSubType == REM80MF_TargGH_ ||
					hardwareSubType == REM80MF_SmylTR_ ||
					hardwareSubType == REM80MF_AgorGR_ ||
					hardwareSubType == CON211__USB ||
					hardwareSubType == KER222__ ||
					hardwareSubType == KEY222__ ||
					hardwareSubType == RIF232_GP_ ||
					hardwareSubType == RIF232_IB_ ||
					hardwareSubType == RIF232_BCE13_ ||
					hardwareSubType == RIF232_BCI8_ ||
					hardwareSubType == ABA46V24__ ||
					hardwareSubType == ABA46V24__IP ||
					hardwareSubType == ABA46V24_XT_ ||
					hardwareSubType == ABA46V24_XT_IP ||
					hardwareSubType == ABA46V24_Lift_ ||
					hardwareSubType == ABA46V24_Lift_IP ||
					hardwareSubType == TESTER_KER222_ ||
					hardwareSubType == NotSet__;
			}
		}
	}
}
