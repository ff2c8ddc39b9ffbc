using System;
using System.ComponentModel;

namespace VallaFen.Core {
	/// <summary>
	/// Types of available hardware modules
	/// </summary>
	public enum HardwareTypes {
		/// <summary>
		/// Hardware is not connected or type was not set yet.
		/// </summary>
		[Description("(not set)")]
		Unknown = 0,
		/// <summary>
		/// RRF12 card reader
		/// </summary>
		[Description("RRF12 - English / Czech")]
		RRF12 = 12,
		/// <summary>
		/// I/O module
		/// </summary>
		IO22 = 22,
		/// <summary>
		/// Object key module
		/// </summary>
		DEM31 = 31,
		/// <summary>
		/// RIF32 card reader
		/// </summary>
		RIF32 = 32,
		/// <summary>
		/// Wiegand Digital Gate module
		/// </summary>
		[Description("WGD46 - MLA200 + Wiegand Gate")]
		WGD46 = 46,
		/// <summary>
		/// Wiegand Halo module incl. eXtended Tamper
		/// </summary>
		[Description("WGD46XT - MLA200 + Wiegand Gate + eXtended Tamper")]
		WGD46XT = 47,
		/// <summary>
		/// Wiegand Lift Module
		/// </summary>
		[Description("WGD46Lift - MLA200 + Wiegand Gate + Lift Control")]
		WGD46Lift = 48,

		/// <summary>
		/// ABA module
		/// </summary>
		[Description("ABA46 - MLA200 + Aba Gate")]
		ABA46 = 146,
		/// <summary>
		/// ABA module incl. eXtended Tamper
		/// </summary>
		[Description("ABA46XT - MLA200 + Aba Gate + eXtended Tamper")]
		ABA46XT = 147,
		/// <summary>
		/// ABA Lift Module
		/// </summary>
		[Description("ABA46Lift - MLA200 + Aba Gate + Lift Control")]
		ABA46Lift = 148,

		/// <summary>
		/// Wiegand RS
		/// </summary>
		[Description("REM53 - MLA200 + Reader")]
		REM53 = 53,
		/// <summary>
		/// Wiegand RS incl. eXtended Tamper
		/// </summary>
		[Description("REM54 - MLA200 + Reader + eXtended Tamper")]
		REM54 = 54,
		/// <summary>
		/// Wiegand RS25 device based, Lift Control
		/// </summary>
		[Description("REM55 - MLA200 + Reader + Lift Control")]
		REM55 = 55,
		/// <summary>
		/// ABA/BCD RS
		/// </summary>
		[Description("REM56 - MLA200 + Reader + ABA/BCD")]
		REM56 = 56,
		/// <summary>
		/// ABA/BCD RS incl. eXtended Tamper
		/// </summary>
		[Description("REM57 - MLA200 + Reader + ABA/BCD + eXtended Tamper")]
		REM57 = 57,
		/// <summary>
		/// ABA/BCD RS25 device based, Lift Control
		/// </summary>
		[Description("REM58 - MLA200 + Reader + ABA/BCD + Lift Control")]
		REM58 = 58,
		/// <summary>
		/// Wiegand RS/Desfire incl. eXtended Tamper - removed
		/// </summary>
		[Description("REM59 - removed")]
		REM59 = 59,
		/// <summary>
		/// Wiegand RS/legi, Gate
		/// </summary>
		[Description("REM63 - MLA200 + Reader + MIFARE + Gate")]
		REM63 = 63,
		/// <summary>
		/// Wiegand RS/legi incl. eXtended Tamper
		/// </summary>
		[Description("REM64 - MLA200 + Reader + MIFARE + eXtended Tamper")]
		REM64 = 64,
		/// <summary>
		/// Wiegand RS/legi, Lift Control
		/// </summary>
		[Description("REM65 - MLA200 + Reader + MIFARE + Lift Control")]
		REM65 = 65,
		/// <summary>
		/// ABA/BCD RS/Legi, Gate
		/// </summary>
		[Description("REM66 - MLA200 + Reader + MIFARE + ABA/BCD + Gate")]
		REM66 = 66,
		/// <summary>
		/// ABA/BCD RS/Desfire incl. eXtended Tamper
		/// </summary>
		[Description("REM67 - MLA200 + Reader + MIFARE + ABA/BCD + eXtended Tamper")]
		REM67 = 67,
		/// <summary>
		/// Wiegand RS/legi/Desfire, Gate
		/// </summary>
		[Description("REM73 - MLA200 + Reader + MIFARE + Desfire + Gate")]
		REM73 = 73,
		/// <summary>
		/// ABA/BCD RS/Legi, Lift Control
		/// </summary>
		[Description("REM80 - MLA200 + Reader + MIFARE + ABA/BCD + Lift Control")]
		REM80 = 80,
		/// <summary>
		/// Values are module numbers, not a running sequence. Declaration order is not numeric
		/// order, and Enum.GetValues returns members sorted by value. Families follow fixed
		/// offsets. The eXtended Tamper variant is base + 1 and the Lift variant is base + 2:
		/// 46/47/48, 146/147/148, 6/7/8, 246/247/248. ABA gates sit 100 above their Wiegand
		/// counterparts, for example WGD46 46 against ABA46 146. Several MF variants are also the
		/// base model + 100: REM58MF 158, REM66MF 166, REM67MF 167, REM80MF 180. A new member must
		/// not reuse a value already taken here.
		/// </summary>
		REM81 = 81,
		/// <summary>
		/// Wiegand RS/legi/Desfire incl. eXtended tamper
		/// </summary>
		[Description("REM82MF - MLA200 + Reader + MIFARE + Desfire + eXtended Tamper")]
		REM82MF = 82,
		/// <summary>
		/// Desfire RS incl. eXtended Tamper
		/// </summary>
		[Description("REM76 - MLA200 + Reader + Desfire + eXtended Tamper")]
		REM76 = 76,
		/// <summary>
		/// Desfire RS, Gate
		/// </summary>
		[Description("REM78 - MLA200 + Reader + Desfire + Gate")]
		REM78 = 78,
		/// <summary>
		/// Desfire RS, Lift
		/// </summary>
		[Description("REM79 - MLA200 + Reader + Desfire + Lift Control")]
		REM79 = 79,

		/// <summary>
		/// ABA/BCD, Desfire, Gate
		/// </summary>
		[Description("REM58MF - MLA200 + Reader + MIFARE + Desfire + ABA/BCD + Gate")]
		REM58MF = 158,

		/// <summary>
		/// ABA/BCD, Desfire, eXtended Tamper
		/// </summary>
		[Description("REF63 - MLA200 + Reader + MIFARE + Desfire + ABA/BCD + eXtended Tamper")]
		REF63 = 163,

		/// <summary>
		/// REM66 Mifare Desfire
		/// </summary>
		[Description("REM66MF - MLA200 + Reader + MIFARE + Desfire + ABA/BCD + Gate")]
		REM66MF = 166,

		/// <summary>
		/// REM67 Mifare Desfire
		/// </summary>
		[Description("REM67MF - MLA200 + Reader + MIFARE + Desfire + ABA/BCD + eXtended Tamper")]
		REM67MF = 167,

		/// <summary>
		/// REM80 Mifare Desfire
		/// </summary>
		[Description("REM80MF - MLA200 + Reader + MIFARE + Desfire + ABA/BCD + Lift Control")]
		REM80MF = 180,


		/// <summary>
		/// Veldadex RIF32 + Card Reciever(Wiegand)
		/// </summary>
		[Description("KER222 - MLA200 + RIF32 + Wiegand Card Reciever")]
		KER222 = 222,

		/// <summary>
		/// RIF32 Reader + RS/Desfire incl. eXtended Tamper
		/// </summary>
		[Description("RIF32 +REM82 - RIF32 + Reader + MIFARE + Desfire + eXtended Tamper")]
		RIF232 = 232,


		#region WGD46 over WiFi
		/// <summary>
		/// Wiegand MLA200 + WGD over WiFi
		/// </summary>
		[Description("WGD46 - MLA200 + Wiegand Gate, WGD over WiFi")]
		WGD46V24 = 6,
		/// <summary>
		/// Wiegand MLA200 + WGD over WiFi incl. eXtended Tamper
		/// </summary>
		[Description("WGD46XT - MLA200 + Wiegand Gate, WGD over WiFi + eXtended Tamper")]
		WGD46XTV24 = 7,
		/// <summary>
		/// Wiegand MLA200 + WGD over WiFi
		/// </summary>
		[Description("WGD46Lift - MLA200 + Wiegand Gate, WGD over WiFi + Lift Control")]
		WGD46LiftV24 = 8,

		/// <summary>
		/// ABA MLA200 + ABA over WiFi
		/// </summary>
		[Description("ABA46 - MLA200 + ABA Gate, ABA over WiFi")]
		ABA46V24 = 246,
		/// <summary>
		/// ABA MLA200 + ABA over WiFi incl. eXtended Tamper
		/// </summary>
		[Description("ABA46XT - MLA200 + ABA Gate, ABA over WiFi + eXtended Tamper")]
		ABA46XTV24 = 247,
		/// <summary>
		/// ABA MLA200 + ABA over WiFi, Lift Control
		/// </summary>
		[Description("ABA46Lift - MLA200 + ABA Gate, ABA over WiFi + Lift Control")]
		ABA46LiftV24 = 248,

		#endregion

		/// <summary>
		/// Thermal camera
		/// </summary>
		[Description("MCA168")]
		MCA168 = 65536,


		/// <summary>
		/// Unknown (0) and NotSet (255) share the description "(not set)", so the displayed text
		/// cannot tell them apart. A check against only one of them misses the other. 255 is the
		/// largest value a byte holds. MCA168 (65536) is above it and does not fit in a byte.
		/// </summary>
		[Description("(not set)")]
		NotSet = 255,
	}


}
