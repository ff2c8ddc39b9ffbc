namespace RALLARIO.SDK.Aps400Network
{
    /// <summary>
    /// Each value is the HardwareType byte in the high byte with a variant index in the low byte,
    /// e.g. WGD46__IP 0x1D01 is WGD46 (0x1D) variant 1.
    /// </summary>
    public enum HardwareSubType
    {
        /// <summary>
        /// Unknown__ is 0 and NotSet__ is 0xFFFF, which keeps them apart from real subtypes.
        /// </summary>
        Unknown__ = 0,
        RRF12__ = 7936, // 0x00001F00
        RRF12_BNC_ = 7937, // 0x00001F01
        DEM31__ = 8448, // 0x00002100
        DEM31__IP = 8449, // 0x00002101
        RIF32__ = 9472, // 0x00002500
        RIF32__IP = 9473, // 0x00002501
        WGD46__ = 7424, // 0x00001D00
        WGD46__IP = 7425, // 0x00001D01
        WGD46_XT_ = 8704, // 0x00002200
        WGD46_XT_IP = 8705, // 0x00002201
        WGD46_Lift_ = 8960, // 0x00002300
        WGD46_Lift_IP = 8961, // 0x00002301
        ABA46__ = 7680, // 0x00001E00
        ABA46__IP = 7681, // 0x00001E01
        ABA46_XT_ = 11776, // 0x00002E00
        ABA46_XT_IP = 11777, // 0x00002E01
        ABA46_Lift_ = 12032, // 0x00002F00
        ABA46_Lift_IP = 12033, // 0x00002F01
        /// <summary>
        /// REM53, RED53 and REP53 share the high byte 0x18 and differ only in the low byte 0 to 2.
        /// </summary>
        REM53__ = 6144, // 0x00001800
        RED53__ = 6145, // 0x00001801
        REP53__ = 6146, // 0x00001802
        REM54__ = 6400, // 0x00001900
        REM55_GR_ = 6656, // 0x00001A00
        REM55_GH_ = 6657, // 0x00001A01
        REM56__ = 6912, // 0x00001B00
        REM56_E_ = 6913, // 0x00001B01
        REM56_BTS_ = 6914, // 0x00001B02
        REM56_BTW_ = 6915, // 0x00001B03
        REM57__ = 14592, // 0x00003900
        REM57_U_ = 14593, // 0x00003901
        REM57_L_ = 14594, // 0x00003902
        REM58__ = 14848, // 0x00003A00
        REM58_SferAN_ = 14849, // 0x00003A01
        REM58_SferUN_ = 14850, // 0x00003A02
        REM58_SferON_ = 14851, // 0x00003A03
        REM59__ = 15104, // 0x00003B00
        REM63_BK_ = 7168, // 0x00001C00
        REM63_GR_ = 7169, // 0x00001C01
        REM64_BK_ = 16384, // 0x00004000
        REM64_GR_ = 16385, // 0x00004001
        REM65_BK_ = 16640, // 0x00004100
        REM65_GR_ = 16641, // 0x00004101
        REM66_BK_ = 16896, // 0x00004200
        REM66_GR_ = 16897, // 0x00004201
        REM67__ = 17152, // 0x00004300
        REM73__ = 18688, // 0x00004900
        RED73__ = 18689, // 0x00004901
        REP73__ = 18690, // 0x00004902
        REM76__ = 19456, // 0x00004C00
        REM76_E_ = 19457, // 0x00004C01
        REM76_BTS_ = 19458, // 0x00004C02
        REM76_BTW_ = 19459, // 0x00004C03
        REM76_SintSI_ = 19460, // 0x00004C04
        REM76_LK_ = 19461, // 0x00004C05
        /// <summary>
        /// The REM77 family all use high byte 0x4D and run as variants 0x01 to 0x46 with no variant
        /// 0.
        /// </summary>
        REM77MF_EISGRP_xxxxx = 19713, // 0x00004D01
        REM77MF_NOPBKP_xxxxx = 19714, // 0x00004D02
        REM77MF_NIPBKP_xxxxx = 19715, // 0x00004D03
        REM77MF_NOGBKP_xxxxx = 19716, // 0x00004D04
        REM77MF_NIGBKP_xxxxx = 19717, // 0x00004D05
        REB77MF_NOGBKP_xxxxx = 19718, // 0x00004D06
        REM77_NOPBKP_xxxxx = 19719, // 0x00004D07
        REM77_NIPBKP_xxxxx = 19720, // 0x00004D08
        REM77_NOGBKP_xxxxx = 19721, // 0x00004D09
        REM77_NIGBKP_xxxxx = 19722, // 0x00004D0A
        REP77MF_NIGBKP_xxxxx = 19723, // 0x00004D0B
        RED77MF_NIGBKP_xxxxx = 19724, // 0x00004D0C
        REM77MF_NOPBKP_xWxxx = 19725, // 0x00004D0D
        REM77MF_NIPBKP_xWxxx = 19726, // 0x00004D0E
        REM77MF_NOGBKP_xWxxx = 19727, // 0x00004D0F
        REM77MF_NIGBKP_xWxxx = 19728, // 0x00004D10
        REM77MF_NOGBKP_xWBxx = 19729, // 0x00004D11
        REM77_NOPBKP_xWxxx = 19730, // 0x00004D12
        REM77_NIPBKP_xWxxx = 19731, // 0x00004D13
        REM77_NOGBKP_xWxxx = 19732, // 0x00004D14
        REM77_NIGBKP_xWxxx = 19733, // 0x00004D15
        REP77MF_NIGBKP_xWxxx = 19734, // 0x00004D16
        RED77MF_NIGBKP_xWxxx = 19735, // 0x00004D17
        REM77EM_EISGRP_xxxxx = 19736, // 0x00004D18
        REM77_EISGRP_xxxxx = 19737, // 0x00004D19
        REM77MF_EISGRT_xxxxx = 19738, // 0x00004D1A
        REM77MF_NOPBKT_xxxxx = 19739, // 0x00004D1B
        REM77MF_NIPBKT_xxxxx = 19740, // 0x00004D1C
        REM77MF_NOGBKT_xxxxx = 19741, // 0x00004D1D
        REM77MF_NIGBKT_xxxxx = 19742, // 0x00004D1E
        REB77MF_NOGBKT_xxxxx = 19743, // 0x00004D1F
        REM77_NOPBKT_xxxxx = 19744, // 0x00004D20
        REM77_NIPBKT_xxxxx = 19745, // 0x00004D21
        REM77_NOGBKT_xxxxx = 19746, // 0x00004D22
        REM77_NIGBKT_xxxxx = 19747, // 0x00004D23
        REP77MF_NIGBKT_xxxxx = 19748, // 0x00004D24
        RED77MF_NIGBKT_xxxxx = 19749, // 0x00004D25
        REM77MF_NOPBKT_xWxxx = 19750, // 0x00004D26
        REM77MF_NIPBKT_xWxxx = 19751, // 0x00004D27
        REM77MF_NOGBKT_xWxxx = 19752, // 0x00004D28
        REM77MF_NIGBKT_xWxxx = 19753, // 0x00004D29
        REM77MF_NOGBKT_xWBxx = 19754, // 0x00004D2A
        REM77_NOPBKT_xWxxx = 19755, // 0x00004D2B
        REM77_NIPBKT_xWxxx = 19756, // 0x00004D2C
        REM77_NOGBKT_xWxxx = 19757, // 0x00004D2D
        REM77_NIGBKT_xWxxx = 19758, // 0x00004D2E
        REP77MF_NIGBKT_xWxxx = 19759, // 0x00004D2F
        RED77MF_NIGBKT_xWxxx = 19760, // 0x00004D30
        REM77EM_EISGRT_xxxxx = 19761, // 0x00004D31
        REM77_EISGRT_xxxxx = 19762, // 0x00004D32
        REM77MF_EOGBKP_xxxxx = 19763, // 0x00004D33
        REM77MF_EOGBKT_xxxxx = 19764, // 0x00004D34
        REM77MF_EOPBKP_xxxxx = 19765, // 0x00004D35
        REM77MF_EOPBKT_xxxxx = 19766, // 0x00004D36
        REM77_EOGBKP_xxxxx = 19767, // 0x00004D37
        REM77_EOGBKT_xxxxx = 19768, // 0x00004D38
        REM77_EOPBKP_xxxxx = 19769, // 0x00004D39
        REM77_EOPBKT_xxxxx = 19770, // 0x00004D3A
        REM77EM_EOGBKP_xxxxx = 19771, // 0x00004D3B
        REM77EM_EOGBKT_xxxxx = 19772, // 0x00004D3C
        REM77EM_EOPBKP_xxxxx = 19773, // 0x00004D3D
        REM77EM_EOPBKT_xxxxx = 19774, // 0x00004D3E
        REM77_FISGRT_xxxxx = 19775, // 0x00004D3F
        REM77EM_FISGRT_xxxxx = 19776, // 0x00004D40
        REM77MF_FISGRT_xxxxx = 19777, // 0x00004D41
        REP77MF_NOGBKT_xxxxx = 19778, // 0x00004D42
        REP77MF_NOGBKT_xWxxx = 19779, // 0x00004D43
        RED77MF_NOGBKT_xxxxx = 19780, // 0x00004D44
        RED77MF_NOGBKT_xWxxx = 19781, // 0x00004D45
        REM77EM_NIGBKT_xxxxx = 19782, // 0x00004D46
        REP78__ = 19968, // 0x00004E00
        REP78_X_ = 19969, // 0x00004E01
        REP78_E_ = 19970, // 0x00004E02
        REP78_R_ = 19971, // 0x00004E03
        REM79__ = 20224, // 0x00004F00
        REM80_ThanGH_ = 20480, // 0x00005000
        REM80_LithGH_ = 20481, // 0x00005001
        REM80_TargGR_ = 20482, // 0x00005002
        REM80_TargGH_ = 20483, // 0x00005003
        REM80_SmylTR_ = 20484, // 0x00005004
        REM80_AgorGR_ = 20485, // 0x00005005
        REM81_MTM_ = 20736, // 0x00005100
        REM82MF_MTM_ = 20992, // 0x00005200
        REM82MF_MTMVR_ = 20993, // 0x00005201
        REM82MF_HIK_ = 20994, // 0x00005202
        REM82MF_MTMBOX_ = 20995, // 0x00005203
        REM82MF_PRF_ = 20996, // 0x00005204
        /// <summary>
        /// Under high byte 0x52 (REM82MF) the low byte runs from 0x00 to 0x27 and covers several
        /// prefixes.
        /// </summary>
        RMC82_DISGRT_xxxxx = 20997, // 0x00005205
        RMC82_EISGRT_xxxxx = 20998, // 0x00005206
        RMC82_FISGRT_xxxxx = 20999, // 0x00005207
        WGD82_DISGRT_xxxxx = 21000, // 0x00005208
        REM82_MTM_ = 21001, // 0x00005209
        REM82_MTMVR_ = 21002, // 0x0000520A
        REM82_HIK_ = 21003, // 0x0000520B
        REM82_MTMBOX_ = 21004, // 0x0000520C
        REM82_PRF_ = 21005, // 0x0000520D
        REP82_MTM_ = 21006, // 0x0000520E
        REM82MF__ = 21007, // 0x0000520F
        REM82_UNIa_ = 21008, // 0x00005210
        REM82_TeslaVR_VIS = 21009, // 0x00005211
        REM82_TeslaVR_ = 21010, // 0x00005212
        /// <summary>
        /// MXDoorControlSingle and MXDoorRelayControl share the 0x52 high byte even though their
        /// names do not begin with REM82.
        /// </summary>
        MXDoorControlSingle = 21011, // 0x00005213
        REM82MF_UNIa_ = 21012, // 0x00005214
        REM82_UNIb_ = 21013, // 0x00005215
        REM82MF_UNIb_ = 21014, // 0x00005216
        MXDoorRelayControl = 21015, // 0x00005217
        REM82_UNIb_ABB = 21016, // 0x00005218
        REM82MF_UNIb_ABB = 21017, // 0x00005219
        REM82EM_UNIb_ABB = 21018, // 0x0000521A
        REM82EM_HIK_ = 21019, // 0x0000521B
        REM82EM_MTM_ = 21020, // 0x0000521C
        REM82EM_MTMVR_ = 21021, // 0x0000521D
        REM82MF_NOGBKP_ = 21022, // 0x0000521E
        REM82EM_NOGBKP_ = 21023, // 0x0000521F
        REM82_NOGBKP_ = 21024, // 0x00005220
        REM82EM_UNIa_ = 21025, // 0x00005221
        REM82EM_UNIb_ = 21026, // 0x00005222
        REM82_NIGBKP_ = 21027, // 0x00005223
        REM82EM_NIGBKP_ = 21028, // 0x00005224
        REM82MF_NIGBKP_ = 21029, // 0x00005225
        RCM82_NIGBKP_ = 21030, // 0x00005226
        RCM82_NOGBKP_ = 21031, // 0x00005227
        /// <summary>
        /// REF163 uses high byte 0xA3, a value that does not appear as a member of HardwareType.
        /// </summary>
        REF163__ = 41728, // 0x0000A300
        REM66MF_BK_ = 42496, // 0x0000A600
        REM66MF_GR_ = 42497, // 0x0000A601
        /// <summary>
        /// REM66MF__ uses high byte 0xA7, which HardwareType names REM67MF, not REM66MF (0xA6).
        /// </summary>
        REM66MF__ = 42752, // 0x0000A700
        REM80MF_ThanGH_ = 46080, // 0x0000B400
        REM80MF_LithGH_ = 46081, // 0x0000B401
        REM80MF_TargGR_ = 46082, // 0x0000B402
        REM80MF_TargGH_ = 46083, // 0x0000B403
        REM80MF_SmylTR_ = 46084, // 0x0000B404
        REM80MF_AgorGR_ = 46085, // 0x0000B405
        /// <summary>
        /// RIF232 variants use high byte 0x20, matching HardwareType.RIF232 (32).
        /// </summary>
        RIF232_GP_ = 8192, // 0x00002000
        RIF232_IB_ = 8193, // 0x00002001
        RIF232_BCE13_ = 8194, // 0x00002002
        RIF232_BCI8_ = 8195, // 0x00002003
        /// <summary>
        /// NIO22 uses high byte 0x24, which HardwareType names IO22.
        /// </summary>
        NIO22__ = 9216, // 0x00002400
        NAC22__ = 31232, // 0x00007A00
        /// <summary>
        /// The V24 models use the base type code plus 0x64, e.g. WGD46 0x1D becomes 0x81.
        /// </summary>
        WGD46V24__ = 33024, // 0x00008100
        WGD46V24__IP = 33025, // 0x00008101
        WGD46V24_XT_ = 34304, // 0x00008600
        WGD46V24_XT_IP = 34305, // 0x00008601
        WGD46V24_Lift_ = 34560, // 0x00008700
        WGD46V24_Lift_IP = 34561, // 0x00008701
        ABA46V24__ = 33280, // 0x00008200
        ABA46V24__IP = 33281, // 0x00008201
        ABA46V24_XT_ = 37376, // 0x00009200
        ABA46V24_XT_IP = 37377, // 0x00009201
        ABA46V24_Lift_ = 37632, // 0x00009300
        ABA46V24_Lift_IP = 37633, // 0x00009301
        XAC22__ = 56832, // 0x0000DE00
        /// <summary>
        /// 0xFFFF is the largest 16-bit value and marks a subtype that has not been set.
        /// </summary>
        Basic = 65534, // 0x0000FFFE
        NotSet__ = 65535, // 0x0000FFFF
    }
}
