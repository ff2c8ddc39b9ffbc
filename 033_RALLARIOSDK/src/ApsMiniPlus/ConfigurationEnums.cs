using System;

namespace RALLARIO.SDK.ApsMiniPlus
{
   /// <summary>
   /// Values are single bytes, and each one is the high byte of the matching HardwareSubType.
   /// Renumbering a member therefore also breaks every subtype that starts with it.
   /// </summary>
   public enum HardwareType : byte
   {
      /// <summary>
      /// Zero is the default of an uninitialized field. Any model has to use a non-zero value.
      /// </summary>
      Unknown = 0,

      /// <summary>
      /// RRF12
      /// </summary>
      RRF12 = 12,
      /// <summary>
      /// IO22
      /// </summary>
      IO22 = 22,
      /// <summary>
      /// DEM31
      /// </summary>
      DEM31 = 31,
      /// <summary>
      /// RIF32
      /// </summary>
      RIF32 = 32,
      

      /// <summary>
      /// WG D46
      /// </summary>
      WGD46 = 46,
      /// <summary>
      /// WG D46 XT
      /// </summary>
      WGD46XT = 47,
      /// <summary>
      /// WG D46 Lift
      /// </summary>
      WGD46Lift = 48,
      
      /// <summary>
      /// ABA 46
      /// </summary>
      ABA46 = 146,
      /// <summary>
      /// ABA 46 XT
      /// </summary>
      ABA46XT = 147,
      /// <summary>
      /// ABA46 Lift
      /// </summary>
      ABA46Lift = 148,

      /// <summary>
      /// REM105 Basic
      /// </summary>
      REM53 = 53,
      /// <summary>
      /// REM107 Plus
      /// </summary>
      REM54 = 54,
      /// <summary>
      /// REM90
      /// </summary>
      REM55 = 55,
      /// <summary>
      /// REM108 Plus
      /// </summary>
      REM56 = 56,
      /// <summary>
      /// REM108 XL
      /// </summary>
      REM57 = 57,
      /// <summary>
      /// REM104
      /// </summary>
      REM58 = 58,
      /// <summary>
      /// REM111 XL
      /// </summary>
      REM59 = 59,
      /// <summary>
      /// REM106G LC
      /// </summary>
      REM63 = 63,
      /// <summary>
      /// REM107G LC
      /// </summary>
      REM64 = 64,
      /// <summary>
      /// REM107H LC
      /// </summary>
      REM65 = 65,
      /// <summary>
      /// REM108H LC
      /// </summary>
      REM66 = 66,
      /// <summary>
      /// REM108M LC
      /// </summary>
      REM67 = 67,
      /// <summary>
      /// REM108G XSF
      /// </summary>
      REM73 = 73,
      /// <summary>
      /// REM114Plus
      /// </summary>
      REM76 = 76,
      /// <summary>
      /// REM90, Firmware 4.2 or higher
      /// </summary>
      REM77 = 77,
      /// <summary>
      /// REM1K-1, Firmware 4.2 or higher
      /// </summary>
      REM78 = 78,
      /// <summary>
      /// REM160
      /// </summary>
      REM79 = 79,
      /// <summary>
      /// REM119
      /// </summary>
      REM80 = 80,
      /// <summary>
      /// REM166
      /// </summary>
      REM81 = 81,
      /// <summary>
      /// REM81M/VR
      /// </summary>
      REM82MF = 82,

      /// <summary>
      /// These MF members sit 100 above their base model (58 → 158, 66 → 166, 67 → 167, 80 → 180).
      /// The same pattern moves ABA46 to 146 from WGD46 at 46, and gives the ABA V24 members
      /// 246–248.
      /// </summary>
      REM58MF = 158,
      REF63 = 163,
      REM66MF = 166,
      REM67MF = 167,
      REM80MF = 180,

      /// <summary>
      /// CON211
      /// </summary>
      CON211 = 211,
      /// <summary>
      /// KER222
      /// </summary>
      KER222 = 222,
      /// <summary>
      /// RIF232
      /// </summary>
      RIF232 = 232,

      // Supply voltage human detection sensor
      WGD46V24 = 6,
      // Supply voltage human detection sensor for XT models
      WGD46XTV24 = 7,
      // Supply voltage human detection sensor for Lift models
      WGD46LiftV24 = 8,
      // Supply voltage human detection sensor
      ABA46V24 = 246,
      // Supply voltage human detection sensor for XT models
      ABA46XTV24 = 247,
      // Supply voltage human detection sensor for Lift models
      ABA46LiftV24 = 248,

      // Tester
      TESTER = 254,
      /// <summary>
      /// 255 is the largest byte value. It pairs with HardwareSubType.NotSet__ = 65535 (255 × 256 +
      /// 255).
      /// </summary>
      NotSet = 255
   }

   /// <summary>
   /// Each value is the HardwareType byte times 256, plus a variant number in the low byte.
   /// Example: WGD46__IP = 46 × 256 + 1 = 11777, and RRF12_BNC_ = 12 × 256 + 1 = 3073. A new
   /// variant must stay below the next type's multiple of 256.
   /// </summary>
   public enum HardwareSubType : int
   {
      Unknown__ = 0,

      /// <summary>
      /// 1536 = 6 × 256, so these belong to HardwareType.WGD46V24 = 6.
      /// </summary>
      WGD46V24__ =1536,
      WGD46V24__IP =1537,

      WGD46V24_XT_ =1792,
      WGD46V24_XT_IP =1793,

      WGD46V24_Lift_ =2048,
      WGD46V24_Lift_IP =2049,

      RRF12__ =3072,
      RRF12_BNC_ =3073,

      IO22__ =5632,

      DEM31__ =7936,
      DEM31__IP =7937,

      RIF32__ =8192,
      RIF32__IP =8193,

      WGD46__ =11776,
      WGD46__IP =11777,

      WGD46_XT_ =12032,
      WGD46_XT_IP =12033,

      WGD46_Lift_ =12288,
      WGD46_Lift_IP =12289,

      REM53__ =13568,
      RED53__ =13569,
      REP53__ =13570,

      REM54__ =13824,

      REM55_GR_ =14080,
      REM55_GH_ =14081,

      REM56__ =14336,
      REM56_E_ =14337,
      REM56_BTS_ =14338,
      REM56_BTW_ =14339,

      REM57__ =14592,
      REM57_U_ =14593,
      REM57_L_ =14594,

      REM58__ =14848,
      REM58_SferAN_ =14849,
      REM58_SferUN_ =14850,
      REM58_SferON_ =14851,

      REM59__ =15104,

      REM63_BK_ =16128,
      REM63_GR_ =16129,

      REM64_BK_ =16384,
      REM64_GR_ =16385,

      REM65_BK_ =16640,
      REM65_GR_ =16641,
      
      REM66_BK_ =16896,
      REM66_GR_ =16897,

      REM67__ =17152,
      REM73__ =18688,
      RED73__ =18689,
      REP73__ =18690,

      REM76__ =19456,
      REM76_E_ =19457,
      REM76_BTS_ =19458,
      REM76_BTW_ =19459,
      REM76_SintSI_ =19460,
      REM76_LK_ =19461,

      /// <summary>
      /// The REM77 block starts at variant 1 (19712 + 1), not 0. Its low byte runs up to 107 at
      /// 19819, so there is room up to 255 before REM78 begins at 19968.
      /// </summary>
      REM77MF_EISGRP_xxxxx =19713,
      REM77MF_NOPBKP_xxxxx =19714,
      REM77MF_NIPBKP_xxxxx =19715,
      REM77MF_NOGBKP_xxxxx =19716,
      REM77MF_NIGBKP_xxxxx =19717,
      REB77MF_NOGBKP_xxxxx =19718,
      REM77_NOPBKP_xxxxx =19719,
      REM77_NIPBKP_xxxxx =19720,
      REM77_NOGBKP_xxxxx =19721,
      REM77_NIGBKP_xxxxx =19722,
      REP77MF_NIGBKP_xxxxx =19723,
      RED77MF_NIGBKP_xxxxx =19724,
      REM77MF_NOPBKP_xWxxx =19725,
      REM77MF_NIPBKP_xWxxx =19726,
      REM77MF_NOGBKP_xWxxx =19727,
      REM77MF_NIGBKP_xWxxx =19728,
      REM77MF_NOGBKP_xWBxx =19729,
      REM77_NOPBKP_xWxxx =19730,
      REM77_NIPBKP_xWxxx =19731,
      REM77_NOGBKP_xWxxx =19732,
      REM77_NIGBKP_xWxxx =19733,
      REP77MF_NIGBKP_xWxxx =19734,
      RED77MF_NIGBKP_xWxxx =19735,
      REM77EM_EISGRP_xxxxx =19736,
      REM77_EISGRP_xxxxx =19737,
      REM77MF_EISGRT_xxxxx =19738,
      REM77MF_NOPBKT_xxxxx =19739,
      REM77MF_NIPBKT_xxxxx =19740,
      REM77MF_NOGBKT_xxxxx =19741,
      REM77MF_NIGBKT_xxxxx =19742,
      REB77MF_NOGBKT_xxxxx =19743,
      REM77_NOPBKT_xxxxx =19744,
      REM77_NIPBKT_xxxxx =19745,
      REM77_NOGBKT_xxxxx =19746,
      REM77_NIGBKT_xxxxx =19747,
      REP77MF_NIGBKT_xxxxx =19748,
      RED77MF_NIGBKT_xxxxx =19749,
      REM77MF_NOPBKT_xWxxx =19750,
      REM77MF_NIPBKT_xWxxx =19751,
      REM77MF_NOGBKT_xWxxx =19752,
      REM77MF_NIGBKT_xWxxx =19753,
      REM77MF_NOGBKT_xWBxx =19754,
      REM77_NOPBKT_xWxxx =19755,
      REM77_NIPBKT_xWxxx =19756,
      REM77_NOGBKT_xWxxx =19757,
      REM77_NIGBKT_xWxxx =19758,
      REP77MF_NIGBKT_xWxxx =19759,
      RED77MF_NIGBKT_xWxxx =19760,
      REM77EM_EISGRT_xxxxx =19761,
      REM77_EISGRT_xxxxx =19762,

      /// <summary>
      /// REM77MF_E: REM 1K, ISO MF card reader, RS-485 800m, 0-10V, Stand-Alone, Green Barcode, Phone, 64KB
      /// </summary>
      REM77MF_EOGBKP_xxxxx = 19763,

      /// <summary>
      /// REM77MF_E: REM 1K, ISO MF card reader, RS-485 800m, 0-10V, Stand-Alone, Green Barcode, Tablet, 64KB
      /// </summary>
      REM77MF_EOGBKT_xxxxx = 19764,
      /// <summary>
      /// REM77MF_E: REM 1K, ISO MF card reader, RS-485 800m, 0-10V, Stand-Alone, Phone, 64KB
      /// </summary>
      REM77MF_EOPBKP_xxxxx = 19765,
      
      /// <summary>
      /// REM77MF_E: REM 1K, ISO MF card reader, RS-485 800m, 0-10V, Stand-Alone, Tablet, 64KB
      /// </summary>
      REM77MF_EOPBKT_xxxxx = 19766,

      /// <summary>
      /// REM77: REM 1K, ISO card reader, RS-485 800m, 0-10V, Stand-Alone, Green Barcode, Phone, 64KB
      /// </summary>
      REM77_EOGBKP_xxxxx = 19767,
      
      /// <summary>
      /// REM77: REM 1K, ISO card reader, RS-485 800m, 0-10V, Stand-Alone, Green Barcode, Tablet, 64KB
      /// </summary>
      REM77_EOGBKT_xxxxx = 19768,
      
      /// <summary>
      /// REM77: REM 1K, ISO card reader, RS-485 800m, 0-10V, Stand-Alone, Phone, 64KB
      /// </summary>
      REM77_EOPBKP_xxxxx = 19769,
      
      /// <summary>
      /// REM77: REM 1K, ISO card reader, RS-485 800m, 0-10V, Stand-Alone, Tablet, 64KB
      /// </summary>
      REM77_EOPBKT_xxxxx = 19770,
      
      REM77EM_EOGBKP_xxxxx = 19771,
      REM77EM_EOGBKT_xxxxx = 19772,
      REM77EM_EOPBKP_xxxxx = 19773,
      REM77EM_EOPBKT_xxxxx = 19774,
      REM77_FISGRT_xxxxx = 19775,
      REM77EM_FISGRT_xxxxx = 19776,
      REM77MF_FISGRT_xxxxx = 19777,
      REP77MF_NOGBKT_xxxxx = 19778,
      REP77MF_NOGBKT_xWxxx = 19779,
      RED77MF_NOGBKT_xxxxx = 19780,
      RED77MF_NOGBKT_xWxxx = 19781,
      REM77EM_NIGBKT_xxxxx = 19782,
      RCM77_EISGRP_xxxxx = 19783,
      RCM77_EISGRT_xxxxx = 19784,

      /// <summary>
      /// RCM77-E: REM 1K, ISO card reader, RS-485 800m, 0-10V, Stand-Alone, Green Barcode, Phone, 64KB
      /// </summary>
      RCM77_EOGBKP_xxxxx = 19785,
      
      /// <summary>
      /// RCM77: REM 1K, ISO card reader, RS-485 800m, 0-10V, Stand-Alone, Green Barcode, Tablet, 64KB
      /// </summary>
      RCM77_EOGBKT_xxxxx = 19786,
      
      /// <summary>
      /// RCM77: REM 1K, ISO card reader, RS-485 800m, 0-10V, Stand-Alone, Phone, 64KB
      /// </summary>
      RCM77_EOPBKP_xxxxx = 19787,
      
      /// <summary>
      /// RCM77: REM 1K, ISO card reader, RS-485 800m, 0-10V, Stand-Alone, Tablet, 64KB
      /// </summary>
      RCM77_EOPBKT_xxxxx = 19788,
      
      RCM77_FISGRT_xxxxx = 19789,
      RCM77_NIGBKP_xxxxx = 19790,
      RCM77_NIGBKP_xWxxx = 19791,
      RCM77_NIGBKT_xxxxx = 19792,
      RCM77_NIGBKT_xWxxx = 19793,
      RCM77_NIPBKP_xxxxx = 19794,
      RCM77_NIPBKP_xWxxx = 19795,
      RCM77_NIPBKT_xxxxx = 19796,
      RCM77_NIPBKT_xWxxx = 19797,
      RCM77_NOGBKP_xxxxx = 19798,
      RCM77_NOGBKP_xWxxx = 19799,
      RCM77_NOGBKT_xxxxx = 19800,
      RCM77_NOGBKT_xWxxx = 19801,
      RCM77_NOPBKP_xxxxx = 19802,
      RCM77_NOPBKP_xWxxx = 19803,
      RCM77_NOPBKT_xxxxx = 19804,
      RCM77_NOPBKT_xWxxx = 19805,
      RCP77MF_NOGBKT_xxxxx = 19806,
      RCP77MF_NOGBKT_xWxxx = 19807,
      RCP77MF_NOGBKP_xxxxx = 19808,
      RCP77MF_NOGBKP_xWxxx = 19809,
      RCM77MF_NOPBKT_xxxxx = 19810,
      RCM77MF_NOPBKT_xWxxx = 19811,

      REM77_LIGBKT_xxxxx = 19812,
      REM77EM_LIGBKT_xxxxx = 19813,
      REM77MF_LIGBKT_xxxxx = 19814,
      REM77_LOGBKT_xxxxx = 19815,
      REM77EM_LOGBKT_xxxxx = 19816,
      REM77MF_LOGBKT_xxxxx = 19817,
      RCM77_LIGBKT_xxxxx = 19818,

      RCM77_LOGBKT_xxxxx = 19819,

      REP78__ =19968,
      REP78_X_ =19969,
      REP78_E_ =19970,
      REP78_R_ =19971,

      REM79__ =20224,

      REM80_ThanGH_ =20480,
      REM80_LithGH_ =20481,
      REM80_TargGR_ =20482,
      REM80_TargGH_ =20483,
      REM80_SmylTR_ =20484,
      REM80_AgorGR_ =20485,

      REM81_MTM_ =20736,
      REM81_MTMVR_ =20737,

      REM82MF_MTM_ =20992,
      REM82MF_MTMVR_ =20993,
      REM82MF_HIK_ =20994,
      REM82MF_MTMBOX_ =20995,
      REM82MF_PRF_ =20996,
      /// <summary>
      /// The 82 block (base 20992) also holds members with other prefixes, such as RMC82, WGD82,
      /// MXDoorControlSingle and MXDoorRelayControl. A code in this range does not pin down the
      /// name prefix.
      /// </summary>
      RMC82_DISGRT_xxxxx =20997,
      RMC82_EISGRT_xxxxx =20998,
      RMC82_FISGRT_xxxxx =20999,
      WGD82_DISGRT_xxxxx =21000,
      REM82_MTM_ =21001,
      REM82_MTMVR_ =21002,
      REM82_HIK_ =21003,
      REM82_MTMBOX_ =21004,
      REM82_PRF_ =21005,
      REP82_MTM_ =21006,
      REM82MF__ =21007,
      REM82_UNIa_ =21008,
      REM82_TeslaVR_VIS =21009,
      REM82_TeslaVR_ =21010,
      MXDoorControlSingle =21011,

      REM82MF_UNIa_ =21012,
      REM82_UNIb_ =21013,
      REM82MF_UNIb_ =21014,
      MXDoorRelayControl =21015,
      REM82_UNIb_ABB =21016,
      REM82MF_UNIb_ABB =21017,
      REM82EM_UNIb_ABB =21018,
      REM82EM_HIK_ =21019,
      REM82EM_MTM_ =21020,
      REM82EM_MTMVR_ =21021,

      /// <summary>
      /// REM82MF: REM 2.0, ISO MF card reader, stand-alone, green barcode, phone, 64KB
      /// </summary>
      REM82MF_NOGBKP_ = 21022,

      /// <summary>
      /// REM82EM: REM 2.0, ISO EM card reader, stand-alone, green barcode, phone, 64KB
      /// </summary>
      REM82EM_NOGBKP_ = 21023,

      /// <summary>
      /// REM82: REM 2.0, ISO card reader, stand-alone, green barcode, phone, 64KB
      /// </summary>
      REM82_NOGBKP_ = 21024,

      REM82EM_UNIa_ =21025,
      REM82EM_UNIb_ =21026,

      /// <summary>
      /// REM 2.0: REM 2.0, ISO card reader, unlocking ISO card reader, green barcode, phone, 64KB
      /// </summary>
      REM82_NIGBKP_ = 21027,
      /// <summary>
      /// REM82EM_NIGBKP: REM 2.0, ISO EM card reader, unlocking ISO card reader, green barcode, phone, 64KB
      /// </summary>
      REM82EM_NIGBKP_ = 21028,
      /// <summary>
      /// REM82MF_NIGBKP: REM 2.0, ISO MF card reader, unlocking ISO card reader, green barcode, phone, 64KB
      /// </summary>
      REM82MF_NIGBKP_ = 21029,

      RCM82_NIGBKP_ =21030,
      RCM82_NOGBKP_ =21031,

      REM82_UNIb_ComelitUltra =21032,
      REM82EM_UNIb_ComelitUltra =21033,
      REM82MF_UNIb_ComelitUltra =21034,
      REP82_MTMBOX_ =21035,
      REP82MF_MTMBOX_ =21036,
      REP82EM_MTMBOX_ =21037,
      REP82MF_MTM_ =21038,
      REP82EM_MTM_ =21039,

      /// <summary>
      /// REM82MF: REM 2.0, ISO MF card reader, stand-alone, green barcode, phone, 64KB, North America carrier
      /// </summary>
      REM82MF_NOGWHP_ = 21040,
      /// <summary>
      /// REM82EM_NOGWHP: REM 2.0, ISO EM card reader, stand-alone, green barcode, phone, 64KB, North America carrier
      /// </summary>
      REM82EM_NOGWHP_ = 21041,
      /// <summary>
      /// REM82: REM 2.0, ISO card reader, stand-alone, green barcode, phone, 64KB, North America carrier
      /// </summary>
      REM82_NOGWHP_ = 21042,

      /// <summary>
      /// REM82: REM 2.0, ISO card reader, unlocking ISO card reader, green barcode, phone, 64KB, North America carrier
      /// </summary>
      REM82_NIGWHP_ = 21043,
      /// <summary>
      /// REM82EM_NIGWHP: REM 2.0, ISO EM card reader, unlocking ISO card reader, green barcode, phone, 64KB, North America carrier
      /// </summary>
      REM82EM_NIGWHP_ = 21044,
      /// <summary>
      /// REM82MF_NIGWHP: REM 2.0, ISO MF card reader, unlocking ISO card reader, green barcode, phone, 64KB, North America carrier
      /// </summary>
      REM82MF_NIGWHP_ = 21045,

      ABA46__ =37376,
      ABA46__IP =37377,

      ABA46_XT_ =37632,
      ABA46_XT_IP =37633,

      ABA46_Lift_ =37888,
      ABA46_Lift_IP =37889,

      REM58MF__ =40448,
      /// <summary>
      /// 41728 = 163 × 256, so this is HardwareType.REF63 = 163.
      /// </summary>
      REF163__ =41728,
      REM66MF_BK_ =42496,
      REM66MF_GR_ =42497,
      REM67MF__ =42752,
      REM80MF_ThanGH_ =46080,
      REM80MF_LithGH_ =46081,
      REM80MF_TargGR_ =46082,
      REM80MF_TargGH_ =46083,
      REM80MF_SmylTR_ =46084,
      REM80MF_AgorGR_ =46085,

      CON211__USB =54016,

      KER222__ =56832,
      KEY222__ =56833,

      RIF232_GP_ =59392,
      RIF232_IB_ =59393,
      RIF232_BCE13_ =59394,
      RIF232_BCI8_ =59395,

      ABA46V24__ =62976,
      ABA46V24__IP =62977,

      ABA46V24_XT_ =63232,
      ABA46V24_XT_IP =63233,

      ABA46V24_Lift_ =63488,
      ABA46V24_Lift_IP =63489,

      /// <summary>
      /// 65246 = 254 × 256 + 222. The high byte is TESTER, and the low byte matches the KER222
      /// model number.
      /// </summary>
      TESTER_KER222_ = 65246,

      NotSet__ = 65535,
   }

   /// <summary>
   /// The values are option indexes, not durations. After01hour is 7, not a count of seconds, so a
   /// mapping to real time is needed wherever a duration is used.
   /// </summary>
   public enum PowerSaveTimeout : byte
   {
      Off = 0,
      After05seconds = 1,
      After10seconds = 2,
      After30seconds = 3,
      After01minute = 4,
      After05minutes = 5,
      After15minutes = 6,
      After01hour = 7,
   }

   /// <summary>
   /// This is a bit mask with one bit per component. Components combine with |, and None (0) means
   /// no component is set.
   /// </summary>
   [Flags]
   public enum PowerSaveComponent : byte
   {
      /// <summary>
      /// With no explicit value this member is 0, which keeps None as the empty mask.
      /// </summary>
      None,
      KeypadBacklight = 1,
      KeypadFunction = 2,
      Reader1356MHz = 4,
      Reader125KHz = 8,
      LogoBacklight = 16,
      Ledbar = 32,
      LockBacklight = 64,
      /// <summary>
      /// Bit 7 completes the byte. Setting it still yields a valid enum value when the mask is cast
      /// from a byte.
      /// </summary>
      Reserved = 128
   }

   /// <summary>
   /// Triggers combine bitwise. The four reserved bits fill the byte, so any raw byte casts to a
   /// named set of flags.
   /// </summary>
   [Flags]
   public enum WakeupTrigger : byte
   {
      None,
      MediaDetected = 1,
      KeyPressed = 2,
      WiegandMediaRead = 4,
      WiegandKeyPressed = 8,
      Reserved1 = 16,
      Reserved2 = 32,
      Reserved3 = 64,
      Reserved4 = 128,
   }


   public enum Output2Function : byte
   {
      Alarm = 0,
      Pulse = 1,
      Toggle = 2,
      Alert = 3,
      CustomTrigger = 4,
   }

   /// <summary>
   /// OR the signals together. None = 0 means no confirmation is given.
   /// </summary>
   [Flags]
   public enum Output2FunctionResponseSignal : byte
   {
      None = 0,
      OpticalConfirmation = 1,
      AcousticConfirmation = 2,
      Reserved1 = 4,
      Reserved2 = 8,
      Reserved3 = 16,
      Reserved4 = 32,
      Reserved5 = 64,
      Reserved6 = 128,
   }

   public enum MasterSlaveRole
   {
      Master,
      Slave
   }

   public enum MemoryConfiguration
   {
      /// <summary>
      /// The explicit values are what gets exchanged, so do not reorder them.
      /// </summary>
      IDOnly32K = 0,
      IDAndFlags32K = 1,
      IDAndFlags64K = 2
   }

   public enum WiegandOutputModeInput2Control
   {
      LedYellow,
      LedGreen
   }

   public enum LockingDeviceMode
   {
      Standard = 0,
      Toggle = 1,
      Pulse = 2,
      HoldingMagnet = 3
   }

   public enum LockingDeviceControl
   {
      Direct = 0,
      Reverse = 1
   }

   /// <summary>
   /// The values are implicit, from 0 for StandardWithWIO to 13 for Wiegand44WithSync. Inserting or
   /// reordering a member shifts every later number.
   /// </summary>
   public enum OperatingMode
   {
      StandardWithWIO,
      StandardWithEntryReader,
      StandardWithExternalReader,
      StandardWithWIOandIDSControlPulse,
      StandardWithWIOandIDSControlStatus,
      Wiegand26,
      Wiegand32,
      Wiegand42,
      Wiegand44,
      Wiegand56,
      Wiegand26WithSync,
      Wiegand32WithSync,
      Wiegand42WithSync,
      Wiegand44WithSync,
   }


   /// <summary>
   /// Values are implicit: DoorContact = 0, REXButton = 1.
   /// </summary>
   public enum Input1Function
   {
      DoorContact,
      REXButton
   }


   /// <summary>
   /// The first two members are implicitly 0 and 1, and Tamper and Disable are fixed at 2 and 4. No
   /// member has the value 3, so a cast of 3 gives an unnamed value.
   /// </summary>
   public enum Input2Function
   {
      /// <summary>
      /// Rex
      /// </summary>
      REXButton,

      /// <summary>
      /// Handle Contact
      /// </summary>
      HandleContact,

      Tamper = 2,

      /// <summary>
      /// Disable
      /// </summary>
      Disable = 4
   }


   /// <summary>
   /// Values are implicit, 0 to 3 in declaration order, so do not reorder the members.
   /// </summary>
   public enum IOPort3Function
   {
      Tamper,
      Disable,
      SynchronizeRFID125kHz,
      REXButton,
   }

   public enum RFID1356MHzUIDFormat
   {
      Unknown = 0,
      Bits32 = 1,
      Bits56 = 2,
      BrasaDexMobileId = 3
   }

   /// <summary>
   /// Every member carries one availability attribute per RFID1356MHzUIDFormat, saying whether that
   /// option is allowed under that UID format. Add all three attributes to a new member so that no
   /// format is left unspecified.
   /// </summary>
   public enum RFID_1356bit_UID_Formats
   {
      /// <summary>
      /// The values start at 1, so a default of 0 is not a member of this enum.
      /// </summary>
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits32, Allowed = true)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits56, Allowed = true)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.BrasaDexMobileId, Allowed = true)]
      Disabled = 1,

      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits32, Allowed = true)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits56, Allowed = true)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.BrasaDexMobileId, Allowed = true)]
      MSB32Bits = 2,

      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits32, Allowed = true)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits56, Allowed = true)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.BrasaDexMobileId, Allowed = true)]
      LSB32Bits = 3,

      /// <summary>
      /// Not allowed under any UID format.
      /// </summary>
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits32, Allowed = false)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits56, Allowed = false)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.BrasaDexMobileId, Allowed = false)]
      MSB34Bits_Wiegand = 4,

      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits32, Allowed = false)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits56, Allowed = false)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.BrasaDexMobileId, Allowed = false)]
      LSB37Bits_Wiegand = 5,

      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits32, Allowed = true)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits56, Allowed = true)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.BrasaDexMobileId, Allowed = true)]
      CSN24Bits = 6,

      /// <summary>
      /// Same as CSN24Bits, except that it is not allowed with BrasaDexMobileId.
      /// </summary>
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits32, Allowed = true)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits56, Allowed = true)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.BrasaDexMobileId, Allowed = false)]
      CSN24Bits_FC1 = 7,

      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits32, Allowed = false)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits56, Allowed = false)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.BrasaDexMobileId, Allowed = false)]
      MSB40Bits_Wiegand = 8,

      /// <summary>
      /// Only the 56-bit and mobile ID formats allow the 56-bit options.
      /// </summary>
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits32, Allowed = false)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits56, Allowed = true)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.BrasaDexMobileId, Allowed = true)]
      MSB56Bits = 9,

      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits32, Allowed = false)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.Bits56, Allowed = true)]
      [RFID1356MHzUIDFormatAvailability(Format = RFID1356MHzUIDFormat.BrasaDexMobileId, Allowed = true)]
      LSB56Bits = 10,
   }
}
