/*
 * Static lookup predicates that answer whether a given hardware subtype has a capability: a 13.56
 * MHz reader, a 433 MHz reader, an Aperio interface, or a Wiegand or ABA controller role, and
 * whether it belongs to the V12 or V24 WGD/ABA families. Some checks also take a zero-based
 * address index, so one subtype can qualify at one address and not at another. No member keeps
 * state, and none depends on another being called first. The HardwareType overloads turn a type
 * into its subtype list through GetHardwareSubTypes and judge the type by the list's first entry.
 * Any subtype not matched by a check falls through to false.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
	public partial class FactoryData
	{
		/// <summary>
		/// Reports 13.56 MHz reader support only for address index 0; every other index returns
		/// false whatever the subtype.
		/// </summary>
		public static bool Reader1356MHzAvailable(HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
		{
			// The index test runs before the subtype switch, so a listed subtype at index 1 still
			// ends at the final return false.
			if (zeroBasedAddressIndex == 0)
			{
				// Subtypes absent from this case list leave the switch without returning and reach
				// the return false below. Adding a new reader-capable subtype means adding a case
				// here.
				switch (hardwareSubType)
				{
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
				case HardwareSubType.REM77_EISGRT_xxxxx:
				case HardwareSubType.REM77MF_EOGBKP_xxxxx:
				case HardwareSubType.REM77MF_EOGBKT_xxxxx:
				case HardwareSubType.REM77MF_EOPBKP_xxxxx:
				case HardwareSubType.REM77MF_EOPBKT_xxxxx:
				case HardwareSubType.REM77_EOGBKP_xxxxx:
				case HardwareSubType.REM77_EOGBKT_xxxxx:
				case HardwareSubType.REM77_EOPBKP_xxxxx:
				case HardwareSubType.REM77_EOPBKT_xxxxx:
				case HardwareSubType.REM77_FISGRT_xxxxx:
				case HardwareSubType.REM77MF_FISGRT_xxxxx:
				case HardwareSubType.REP77MF_NOGBKT_xxxxx:
				case HardwareSubType.REP77MF_NOGBKT_xWxxx:
				case HardwareSubType.RED77MF_NOGBKT_xxxxx:
				case HardwareSubType.RED77MF_NOGBKT_xWxxx:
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
				case HardwareSubType.REM77_LIGBKT_xxxxx:
				case HardwareSubType.REM77MF_LIGBKT_xxxxx:
				case HardwareSubType.REM77_LOGBKT_xxxxx:
				case HardwareSubType.REM77MF_LOGBKT_xxxxx:
				case HardwareSubType.RCM77_LIGBKT_xxxxx:
				case HardwareSubType.RCM77_LOGBKT_xxxxx:
				case HardwareSubType.REM82MF_MTM_:
				case HardwareSubType.REM82MF_MTMVR_:
				case HardwareSubType.REM82MF_HIK_:
				case HardwareSubType.REM82MF_MTMBOX_:
				case HardwareSubType.REM82MF_PRF_:
				case HardwareSubType.REM82_MTM_:
				case HardwareSubType.REM82_MTMVR_:
				case HardwareSubType.REM82_HIK_:
				case HardwareSubType.REM82_MTMBOX_:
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
				case HardwareSubType.REM82MF_NOGBKP_:
				case HardwareSubType.REM82_NOGBKP_:
				case HardwareSubType.REM82_NIGBKP_:
				case HardwareSubType.REM82MF_NIGBKP_:
				case HardwareSubType.RCM82_NIGBKP_:
				case HardwareSubType.RCM82_NOGBKP_:
				case HardwareSubType.REM82_UNIb_ComelitUltra:
				case HardwareSubType.REM82MF_UNIb_ComelitUltra:
				case HardwareSubType.REP82_MTMBOX_:
				case HardwareSubType.REP82MF_MTMBOX_:
				case HardwareSubType.REP82MF_MTM_:
				case HardwareSubType.REM82MF_NOGWHP_:
				case HardwareSubType.REM82_NOGWHP_:
				case HardwareSubType.REM82_NIGWHP_:
				case HardwareSubType.REM82MF_NIGWHP_:
				case HardwareSubType.REM58MF__:
				case HardwareSubType.REM66MF_BK_:
				case HardwareSubType.REM66MF_GR_:
				case HardwareSubType.REM67MF__:
				case HardwareSubType.REM80MF_ThanGH_:
				case HardwareSubType.REM80MF_LithGH_:
				case HardwareSubType.REM80MF_TargGR_:
				case HardwareSubType.REM80MF_TargGH_:
				case HardwareSubType.REM80MF_SmylTR_:
				case HardwareSubType.REM80MF_AgorGR_:
					return true;
				}
			}
			// Reached for any nonzero index, and for index 0 with an unlisted subtype.
			return false;
		}

		/// <summary>
		/// Unlike the 13.56 MHz check, this takes no address index, so the answer depends on the
		/// subtype alone.
		/// </summary>
		public static bool Reader433MHzAvailable(HardwareSubType hardwareSubType)
		{
			HardwareSubType hardwareSubType2 = hardwareSubType;
			// Only these two subtypes qualify; all others return false.
			if (hardwareSubType2 == HardwareSubType.RRF12__ || hardwareSubType2 == HardwareSubType.RRF12_BNC_)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The list holds the plain, IP, XT and XT_IP variants of the WGD46, WGD46V24, ABA46 and
		/// ABA46V24 families, sixteen subtypes in all. None of the Lift variants appear, so those
		/// return false here even though the family checks below accept them.
		/// </summary>
		public static bool AperioInterfaceAvailable(HardwareSubType hardwareSubType)
		{
			switch (hardwareSubType)
			{
			case HardwareSubType.WGD46V24__:
			case HardwareSubType.WGD46V24__IP:
			case HardwareSubType.WGD46V24_XT_:
			case HardwareSubType.WGD46V24_XT_IP:
			case HardwareSubType.WGD46__:
			case HardwareSubType.WGD46__IP:
			case HardwareSubType.WGD46_XT_:
			case HardwareSubType.WGD46_XT_IP:
			case HardwareSubType.ABA46__:
			case HardwareSubType.ABA46__IP:
			case HardwareSubType.ABA46_XT_:
			case HardwareSubType.ABA46_XT_IP:
			case HardwareSubType.ABA46V24__:
			case HardwareSubType.ABA46V24__IP:
			case HardwareSubType.ABA46V24_XT_:
			case HardwareSubType.ABA46V24_XT_IP:
				return true;
			}
			// Also the result for every subtype outside the sixteen listed.
			return false;
		}

		/// <summary>
		/// The address index decides which ports count as Wiegand. The checks run in order and the
		/// first match returns true; a subtype that fails its own test falls through to the later
		/// checks and the switch.
		/// </summary>
		public static bool IsWiegandController(HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
		{
			// Plain WGD46V24 and its IP variant accept address indexes 0 and 1. Any other index
			// falls through and ends at false.
			if (hardwareSubType == HardwareSubType.WGD46V24__ && (zeroBasedAddressIndex == 0 || zeroBasedAddressIndex == 1))
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.WGD46V24__IP && (zeroBasedAddressIndex == 0 || zeroBasedAddressIndex == 1))
			{
				return true;
			}
			// Both conditions must hold, so for the XT and Lift variants only index 0 passes.
			// Example: WGD46V24_XT_ at index 2 fails here and at every later check, and the switch
			// default then returns false.
			if (hardwareSubType == HardwareSubType.WGD46V24_XT_ && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.WGD46V24_XT_IP && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.WGD46V24_Lift_ && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.WGD46V24_Lift_IP && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			// The V12 WGD46 family follows the same pattern as the V24 checks above: indexes 0 and
			// 1 for plain and IP, index 0 alone for XT and Lift.
			if (hardwareSubType == HardwareSubType.WGD46__ && (zeroBasedAddressIndex == 0 || zeroBasedAddressIndex == 1))
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.WGD46__IP && (zeroBasedAddressIndex == 0 || zeroBasedAddressIndex == 1))
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.WGD46_XT_ && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.WGD46_XT_IP && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.WGD46_Lift_ && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.WGD46_Lift_IP && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			// These three RMC82 subtypes count as Wiegand only at index 0.
			if (hardwareSubType == HardwareSubType.RMC82_DISGRT_xxxxx && zeroBasedAddressIndex == 0)
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.RMC82_EISGRT_xxxxx && zeroBasedAddressIndex == 0)
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.RMC82_FISGRT_xxxxx && zeroBasedAddressIndex == 0)
			{
				return true;
			}
			// WGD82_DISGRT_xxxxx and MXDoorControlSingle return true at any address index.
			// Example: MXDoorControlSingle at index 7 returns true.
			switch (hardwareSubType)
			{
			case HardwareSubType.WGD82_DISGRT_xxxxx:
			case HardwareSubType.MXDoorControlSingle:
				return true;
			default:
				// MXDoorRelayControl needs index 0; every other subtype not matched above returns
				// false here.
				if (hardwareSubType != HardwareSubType.MXDoorRelayControl || zeroBasedAddressIndex != 0)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Mirrors the WGD checks in IsWiegandController for the ABA46 and ABA46V24 families. Plain
		/// and IP variants accept indexes 0 and 1, and XT and Lift variants accept index 0 alone.
		/// </summary>
		public static bool IsABAController(HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
		{
			if (hardwareSubType == HardwareSubType.ABA46__ && (zeroBasedAddressIndex == 0 || zeroBasedAddressIndex == 1))
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.ABA46__IP && (zeroBasedAddressIndex == 0 || zeroBasedAddressIndex == 1))
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.ABA46_XT_ && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.ABA46_XT_IP && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.ABA46_Lift_ && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.ABA46_Lift_IP && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			// The V24 ABA variants repeat the same index rules as the V12 ABA variants above.
			if (hardwareSubType == HardwareSubType.ABA46V24__ && (zeroBasedAddressIndex == 0 || zeroBasedAddressIndex == 1))
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.ABA46V24__IP && (zeroBasedAddressIndex == 0 || zeroBasedAddressIndex == 1))
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.ABA46V24_XT_ && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.ABA46V24_XT_IP && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			if (hardwareSubType == HardwareSubType.ABA46V24_Lift_ && zeroBasedAddressIndex == 0 && zeroBasedAddressIndex < 4)
			{
				return true;
			}
			// The last check is written in inverted form: it returns false unless the subtype is
			// ABA46V24_Lift_IP at index 0. Any subtype not matched earlier also ends here with
			// false.
			if (hardwareSubType != HardwareSubType.ABA46V24_Lift_IP || zeroBasedAddressIndex != 0 || zeroBasedAddressIndex >= 4)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Membership test for the V12 WGD46 and ABA46 families, Lift variants included. No address
		/// index is involved.
		/// </summary>
		public static bool IsWgdOrAbaV12(HardwareSubType hardwareSubType)
		{
			switch (hardwareSubType)
			{
			case HardwareSubType.WGD46__:
			case HardwareSubType.WGD46__IP:
			case HardwareSubType.WGD46_XT_:
			case HardwareSubType.WGD46_XT_IP:
			case HardwareSubType.WGD46_Lift_:
			case HardwareSubType.WGD46_Lift_IP:
			case HardwareSubType.ABA46__:
			case HardwareSubType.ABA46__IP:
			case HardwareSubType.ABA46_XT_:
			case HardwareSubType.ABA46_XT_IP:
			case HardwareSubType.ABA46_Lift_:
			case HardwareSubType.ABA46_Lift_IP:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Judges a whole hardware type by a single subtype, so the result depends on the order in
		/// which GetHardwareSubTypes lists them.
		/// </summary>
		public static bool IsWgdOrAbaV12(HardwareType hardwareType)
		{
			HardwareSubType[] hardwareSubTypes = GetHardwareSubTypes(hardwareType);
			// An empty subtype list returns false instead of indexing into it.
			if (hardwareSubTypes.Length != 0)
			{
				// Only the first subtype is checked. Later entries in the list are never examined.
				return IsWgdOrAbaV12(hardwareSubTypes[0]);
			}
			return false;
		}

		/// <summary>
		/// Same membership test as the V12 version, covering the six V24 variants of both WGD46V24
		/// and ABA46V24.
		/// </summary>
		public static bool IsWgdOrAbaV24(HardwareSubType hardwareSubType)
		{
			switch (hardwareSubType)
			{
			case HardwareSubType.WGD46V24__:
			case HardwareSubType.WGD46V24__IP:
			case HardwareSubType.WGD46V24_XT_:
			case HardwareSubType.WGD46V24_XT_IP:
			case HardwareSubType.WGD46V24_Lift_:
			case HardwareSubType.WGD46V24_Lift_IP:
			case HardwareSubType.ABA46V24__:
			case HardwareSubType.ABA46V24__IP:
			case HardwareSubType.ABA46V24_XT_:
			case HardwareSubType.ABA46V24_XT_IP:
			case HardwareSubType.ABA46V24_Lift_:
			case HardwareSubType.ABA46V24_Lift_IP:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Like the V12 overload, this looks only at the first subtype GetHardwareSubTypes returns,
		/// and returns false when the list is empty.
		/// </summary>
		public static bool IsWgdOrAbaV24(HardwareType hardwareType)
		{
			HardwareSubType[] hardwareSubTypes = GetHardwareSubTypes(hardwareType);
			if (hardwareSubTypes.Length != 0)
			{
				return IsWgdOrAbaV24(hardwareSubTypes[0]);
			}
			return false;
		}
	}
}
