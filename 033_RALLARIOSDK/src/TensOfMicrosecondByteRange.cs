/*
 * Defines 255 enum members, Value_001 through Value_255, with integer values 1 to 255. Their
 * display names run from "10 µs" to "2550 µs" in steps of 10, so a member with value N stands for
 * N × 10 microseconds. Every member carries the same four attributes: a DevicePropertyValue whose
 * Order equals the member's value and whose Description is "microseconds", a
 * MinFWVersionAvailability of zero, and availability set to true for both DeviceType.WRE120 and
 * DeviceType.WRE121K. The enum holds no logic of its own. The factor of ten appears only inside
 * the Name strings, so any code that turns a member into a time, or a time into a member, has to
 * apply that rule itself.
 */
using RALLARIO.Localization;

namespace RALLARIO.SDK
{
    /// <summary>
    /// No underlying type is declared, so the enum is int-backed even though every value fits in a
    /// byte. A cast from any int compiles. Values outside 1..255, including the default 0, give an
    /// unnamed value: Enum.IsDefined returns false for it and ToString returns its digits rather
    /// than a member name. The Translatable marker comes from the RALLARIO.Localization namespace
    /// imported above.
    /// </summary>
    [Translatable]
    public enum TensOfMicrosecondByteRange
    {

        /// <summary>
        /// Lowest member: value 1 is a single step of ten, shown as "10 µs". No member has the
        /// value 0, so default(TensOfMicrosecondByteRange) and a zero cast to this type have no
        /// name.
        /// </summary>
        [DevicePropertyValue(Order = 1, Name="10 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_001 = 1,

        /// <summary>
        /// Value 2 gives 2 × 10 = 20 µs. Order is 2, the same as the value, and that equality holds
        /// for every member down to 255. Sorting by Order and sorting by numeric value therefore
        /// give the same sequence, and a change to one number without the other would break that
        /// agreement.
        /// </summary>
        [DevicePropertyValue(Order = 2, Name = "20 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_002 = 2,

        /// <summary>
        /// Going from a microsecond figure back to a member means dividing by 10, so 30 / 10 = 3
        /// gives this member. Only the multiples of 10 from 10 to 2550 land on a named member.
        /// </summary>
        [DevicePropertyValue(Order = 3, Name = "30 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_003 = 3,

        /// <summary>
        /// A figure such as 45 µs has no member. C# integer division truncates toward zero, so 45 /
        /// 10 = 4 names Value_004 (40 µs), not Value_005.
        /// </summary>
        [DevicePropertyValue(Order = 4, Name = "40 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_004 = 4,

        /// <summary>
        /// Value 5 gives 50 µs. The values run one apart with no gaps, so the member count equals
        /// the highest value, 255, and value − 1 is a zero-based index into the whole list, here 4.
        /// </summary>
        [DevicePropertyValue(Order = 5, Name = "50 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_005 = 5,

        /// <summary>
        /// Each Name holds a number, a space and "µs". The micro sign is not an ASCII character, so
        /// these literals keep their text only if the file is saved in an encoding that holds it.
        /// </summary>
        [DevicePropertyValue(Order = 6, Name = "60 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_006 = 6,

        /// <summary>
        /// Value 7 gives 70 µs. Description is the same "microseconds" on every member, so it names
        /// only the unit; the figure that tells members apart sits only in Name.
        /// </summary>
        [DevicePropertyValue(Order = 7, Name = "70 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_007 = 7,

        /// <summary>
        /// Value 8, which is 0x08 in hex, gives 80 µs.
        /// </summary>
        [DevicePropertyValue(Order = 8, Name = "80 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_008 = 8,

        /// <summary>
        /// Value 9 gives 90 µs. The three-digit zero padding in the member names (Value_009, not
        /// Value_9) makes the names sort as text in the same order as their values.
        /// </summary>
        [DevicePropertyValue(Order = 9, Name = "90 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_009 = 9,

        /// <summary>
        /// Value 10 gives 100 µs, which is 0.1 ms. This is the first Name with three digits before
        /// the unit.
        /// </summary>
        [DevicePropertyValue(Order = 10, Name = "100 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_010 = 10,

        /// <summary>
        /// Value 11 gives 110 µs. If a member is renamed, Enum.Parse and ToString change their text
        /// with it, while the stored number stays the same. If the number is changed, any value
        /// already stored or sent changes meaning even though the name stays.
        /// </summary>
        [DevicePropertyValue(Order = 11, Name = "110 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_011 = 11,

        /// <summary>
        /// Value 12 gives 120 µs. C# allows two members to share a value. If that happened here,
        /// ToString for that value could return either name, and the one-to-one match between
        /// Order, value and Name would no longer hold.
        /// </summary>
        [DevicePropertyValue(Order = 12, Name = "120 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_012 = 12,

        /// <summary>
        /// Value 13 gives 130 µs.
        /// </summary>
        [DevicePropertyValue(Order = 13, Name = "130 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_013 = 13,

        /// <summary>
        /// Value 14 gives 140 µs. The same zero firmware figure and the same two availability
        /// entries appear on every member, so none of these attributes tells one member apart from
        /// another.
        /// </summary>
        [DevicePropertyValue(Order = 14, Name = "140 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_014 = 14,

        /// <summary>
        /// Value 15, which is 0x0F in hex, gives 150 µs. It is the largest value that fits in four
        /// bits.
        /// </summary>
        [DevicePropertyValue(Order = 15, Name = "150 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_015 = 15,

        /// <summary>
        /// Value 16 is 0x10, the first value that needs a fifth bit. It gives 160 µs.
        /// </summary>
        [DevicePropertyValue(Order = 16, Name = "160 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_016 = 16,

        /// <summary>
        /// Value 17 gives 170 µs.
        /// </summary>
        [DevicePropertyValue(Order = 17, Name = "170 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_017 = 17,

        /// <summary>
        /// Value 18 gives 180 µs.
        /// </summary>
        [DevicePropertyValue(Order = 18, Name = "180 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_018 = 18,

        /// <summary>
        /// Value 19 gives 190 µs.
        /// </summary>
        [DevicePropertyValue(Order = 19, Name = "190 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_019 = 19,

        /// <summary>
        /// Value 20 gives 200 µs, which is 0.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 20, Name = "200 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_020 = 20,

        /// <summary>
        /// Value 21 gives 210 µs.
        /// </summary>
        [DevicePropertyValue(Order = 21, Name = "210 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_021 = 21,

        /// <summary>
        /// Value 22 gives 220 µs.
        /// </summary>
        [DevicePropertyValue(Order = 22, Name = "220 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_022 = 22,

        /// <summary>
        /// Value 23 gives 230 µs.
        /// </summary>
        [DevicePropertyValue(Order = 23, Name = "230 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_023 = 23,

        /// <summary>
        /// Value 24 gives 240 µs.
        /// </summary>
        [DevicePropertyValue(Order = 24, Name = "240 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_024 = 24,

        /// <summary>
        /// Value 25 gives 250 µs. This is the last member whose microsecond figure still fits in a
        /// byte: 25 × 10 = 250, which is at most 255.
        /// </summary>
        [DevicePropertyValue(Order = 25, Name = "250 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_025 = 25,

        /// <summary>
        /// Value 26 gives 260 µs. From here on, value × 10 no longer fits in a byte. Multiplying in
        /// byte arithmetic with a cast back to byte would wrap 260 to 4 in an unchecked context, so
        /// any code that converts a member to microseconds has to widen to int or larger first.
        /// </summary>
        [DevicePropertyValue(Order = 26, Name = "260 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_026 = 26,

        /// <summary>
        /// Value 27 gives 270 µs.
        /// </summary>
        [DevicePropertyValue(Order = 27, Name = "270 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_027 = 27,

        /// <summary>
        /// Value 28 gives 280 µs.
        /// </summary>
        [DevicePropertyValue(Order = 28, Name = "280 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_028 = 28,

        /// <summary>
        /// Value 29 gives 290 µs.
        /// </summary>
        [DevicePropertyValue(Order = 29, Name = "290 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_029 = 29,

        /// <summary>
        /// Value 30 gives 300 µs.
        /// </summary>
        [DevicePropertyValue(Order = 30, Name = "300 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_030 = 30,

        /// <summary>
        /// Value 31, which is 0x1F in hex, gives 310 µs. It is the largest value that fits in five
        /// bits.
        /// </summary>
        [DevicePropertyValue(Order = 31, Name = "310 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_031 = 31,

        /// <summary>
        /// Value 32 is 0x20. It gives 320 µs.
        /// </summary>
        [DevicePropertyValue(Order = 32, Name = "320 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_032 = 32,

        /// <summary>
        /// Value 33 gives 330 µs.
        /// </summary>
        [DevicePropertyValue(Order = 33, Name = "330 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_033 = 33,

        /// <summary>
        /// Value 34 gives 340 µs.
        /// </summary>
        [DevicePropertyValue(Order = 34, Name = "340 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_034 = 34,

        /// <summary>
        /// Value 35 gives 350 µs.
        /// </summary>
        [DevicePropertyValue(Order = 35, Name = "350 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_035 = 35,

        /// <summary>
        /// Value 36 gives 360 µs.
        /// </summary>
        [DevicePropertyValue(Order = 36, Name = "360 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_036 = 36,

        /// <summary>
        /// Value 37 gives 370 µs. The step from one member to the next is always 10 µs, so the
        /// difference between two members is (b − a) × 10. For example, Value_037 minus Value_030
        /// is 7 × 10 = 70 µs.
        /// </summary>
        [DevicePropertyValue(Order = 37, Name = "370 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_037 = 37,

        /// <summary>
        /// Value 38 gives 380 µs.
        /// </summary>
        [DevicePropertyValue(Order = 38, Name = "380 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_038 = 38,

        /// <summary>
        /// Value 39 gives 390 µs.
        /// </summary>
        [DevicePropertyValue(Order = 39, Name = "390 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_039 = 39,

        /// <summary>
        /// Value 40 gives 400 µs, which is 0.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 40, Name = "400 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_040 = 40,

        /// <summary>
        /// Value 41 gives 410 µs.
        /// </summary>
        [DevicePropertyValue(Order = 41, Name = "410 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_041 = 41,

        /// <summary>
        /// Value 42 gives 420 µs.
        /// </summary>
        [DevicePropertyValue(Order = 42, Name = "420 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_042 = 42,

        /// <summary>
        /// Value 43 gives 430 µs.
        /// </summary>
        [DevicePropertyValue(Order = 43, Name = "430 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_043 = 43,

        /// <summary>
        /// Value 44 gives 440 µs.
        /// </summary>
        [DevicePropertyValue(Order = 44, Name = "440 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_044 = 44,

        /// <summary>
        /// Value 45 gives 450 µs.
        /// </summary>
        [DevicePropertyValue(Order = 45, Name = "450 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_045 = 45,

        /// <summary>
        /// Value 46 gives 460 µs.
        /// </summary>
        [DevicePropertyValue(Order = 46, Name = "460 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_046 = 46,

        /// <summary>
        /// Value 47 gives 470 µs.
        /// </summary>
        [DevicePropertyValue(Order = 47, Name = "470 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_047 = 47,

        /// <summary>
        /// Value 48 gives 480 µs.
        /// </summary>
        [DevicePropertyValue(Order = 48, Name = "480 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_048 = 48,

        /// <summary>
        /// Value 49 gives 490 µs.
        /// </summary>
        [DevicePropertyValue(Order = 49, Name = "490 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_049 = 49,

        /// <summary>
        /// Value 50 gives 500 µs, which is 0.5 ms. To get milliseconds, divide the value by 100, so
        /// 50 / 100.0 = 0.5. Integer division would give 0 here.
        /// </summary>
        [DevicePropertyValue(Order = 50, Name = "500 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_050 = 50,

        /// <summary>
        /// Value 51 gives 510 µs.
        /// </summary>
        [DevicePropertyValue(Order = 51, Name = "510 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_051 = 51,

        /// <summary>
        /// Value 52 gives 520 µs.
        /// </summary>
        [DevicePropertyValue(Order = 52, Name = "520 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_052 = 52,

        /// <summary>
        /// Value 53 gives 530 µs.
        /// </summary>
        [DevicePropertyValue(Order = 53, Name = "530 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_053 = 53,

        /// <summary>
        /// Value 54 gives 540 µs.
        /// </summary>
        [DevicePropertyValue(Order = 54, Name = "540 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_054 = 54,

        /// <summary>
        /// Value 55 gives 550 µs.
        /// </summary>
        [DevicePropertyValue(Order = 55, Name = "550 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_055 = 55,

        /// <summary>
        /// Value 56 gives 560 µs.
        /// </summary>
        [DevicePropertyValue(Order = 56, Name = "560 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_056 = 56,

        /// <summary>
        /// Value 57 gives 570 µs.
        /// </summary>
        [DevicePropertyValue(Order = 57, Name = "570 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_057 = 57,

        /// <summary>
        /// Value 58 gives 580 µs.
        /// </summary>
        [DevicePropertyValue(Order = 58, Name = "580 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_058 = 58,

        /// <summary>
        /// Value 59 gives 590 µs.
        /// </summary>
        [DevicePropertyValue(Order = 59, Name = "590 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_059 = 59,

        /// <summary>
        /// Value 60 gives 600 µs, which is 0.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 60, Name = "600 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_060 = 60,

        /// <summary>
        /// Value 61 gives 610 µs.
        /// </summary>
        [DevicePropertyValue(Order = 61, Name = "610 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_061 = 61,

        /// <summary>
        /// Value 62 gives 620 µs.
        /// </summary>
        [DevicePropertyValue(Order = 62, Name = "620 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_062 = 62,

        /// <summary>
        /// Value 63, which is 0x3F in hex, gives 630 µs. It is the largest value that fits in six
        /// bits.
        /// </summary>
        [DevicePropertyValue(Order = 63, Name = "630 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_063 = 63,

        /// <summary>
        /// Value 64 is 0x40, the first value that needs a seventh bit. It gives 640 µs.
        /// </summary>
        [DevicePropertyValue(Order = 64, Name = "640 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_064 = 64,

        /// <summary>
        /// Value 65 gives 650 µs.
        /// </summary>
        [DevicePropertyValue(Order = 65, Name = "650 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_065 = 65,

        /// <summary>
        /// Value 66 gives 660 µs.
        /// </summary>
        [DevicePropertyValue(Order = 66, Name = "660 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_066 = 66,

        /// <summary>
        /// Value 67 gives 670 µs.
        /// </summary>
        [DevicePropertyValue(Order = 67, Name = "670 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_067 = 67,

        /// <summary>
        /// Value 68 gives 680 µs.
        /// </summary>
        [DevicePropertyValue(Order = 68, Name = "680 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_068 = 68,

        /// <summary>
        /// Value 69 gives 690 µs.
        /// </summary>
        [DevicePropertyValue(Order = 69, Name = "690 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_069 = 69,

        /// <summary>
        /// Value 70 gives 700 µs, which is 0.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 70, Name = "700 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_070 = 70,

        /// <summary>
        /// Value 71 gives 710 µs.
        /// </summary>
        [DevicePropertyValue(Order = 71, Name = "710 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_071 = 71,

        /// <summary>
        /// Value 72 gives 720 µs.
        /// </summary>
        [DevicePropertyValue(Order = 72, Name = "720 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_072 = 72,

        /// <summary>
        /// Value 73 gives 730 µs.
        /// </summary>
        [DevicePropertyValue(Order = 73, Name = "730 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_073 = 73,

        /// <summary>
        /// Value 74 gives 740 µs.
        /// </summary>
        [DevicePropertyValue(Order = 74, Name = "740 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_074 = 74,

        /// <summary>
        /// Value 75 gives 750 µs. This is three quarters of a millisecond and the midpoint of the
        /// 10 to 1500 µs span of the first 150 members.
        /// </summary>
        [DevicePropertyValue(Order = 75, Name = "750 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_075 = 75,

        /// <summary>
        /// Value 76 gives 760 µs.
        /// </summary>
        [DevicePropertyValue(Order = 76, Name = "760 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_076 = 76,

        /// <summary>
        /// Value 77 gives 770 µs.
        /// </summary>
        [DevicePropertyValue(Order = 77, Name = "770 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_077 = 77,

        /// <summary>
        /// Value 78 gives 780 µs.
        /// </summary>
        [DevicePropertyValue(Order = 78, Name = "780 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_078 = 78,

        /// <summary>
        /// Value 79 gives 790 µs.
        /// </summary>
        [DevicePropertyValue(Order = 79, Name = "790 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_079 = 79,

        /// <summary>
        /// Value 80 gives 800 µs, which is 0.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 80, Name = "800 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_080 = 80,

        /// <summary>
        /// Value 81 gives 810 µs.
        /// </summary>
        [DevicePropertyValue(Order = 81, Name = "810 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_081 = 81,

        /// <summary>
        /// Value 82 gives 820 µs.
        /// </summary>
        [DevicePropertyValue(Order = 82, Name = "820 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_082 = 82,

        /// <summary>
        /// Value 83 gives 830 µs.
        /// </summary>
        [DevicePropertyValue(Order = 83, Name = "830 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_083 = 83,

        /// <summary>
        /// Value 84 gives 840 µs.
        /// </summary>
        [DevicePropertyValue(Order = 84, Name = "840 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_084 = 84,

        /// <summary>
        /// Value 85 gives 850 µs.
        /// </summary>
        [DevicePropertyValue(Order = 85, Name = "850 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_085 = 85,

        /// <summary>
        /// Value 86 gives 860 µs.
        /// </summary>
        [DevicePropertyValue(Order = 86, Name = "860 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_086 = 86,

        /// <summary>
        /// Value 87 gives 870 µs.
        /// </summary>
        [DevicePropertyValue(Order = 87, Name = "870 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_087 = 87,

        /// <summary>
        /// Value 88 gives 880 µs.
        /// </summary>
        [DevicePropertyValue(Order = 88, Name = "880 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_088 = 88,

        /// <summary>
        /// Value 89 gives 890 µs.
        /// </summary>
        [DevicePropertyValue(Order = 89, Name = "890 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_089 = 89,

        /// <summary>
        /// Value 90 gives 900 µs, which is 0.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 90, Name = "900 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_090 = 90,

        /// <summary>
        /// Value 91 gives 910 µs.
        /// </summary>
        [DevicePropertyValue(Order = 91, Name = "910 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_091 = 91,

        /// <summary>
        /// Value 92 gives 920 µs.
        /// </summary>
        [DevicePropertyValue(Order = 92, Name = "920 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_092 = 92,

        /// <summary>
        /// Value 93 gives 930 µs.
        /// </summary>
        [DevicePropertyValue(Order = 93, Name = "930 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_093 = 93,

        /// <summary>
        /// Value 94 gives 940 µs.
        /// </summary>
        [DevicePropertyValue(Order = 94, Name = "940 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_094 = 94,

        /// <summary>
        /// Value 95 gives 950 µs.
        /// </summary>
        [DevicePropertyValue(Order = 95, Name = "950 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_095 = 95,

        /// <summary>
        /// Value 96 gives 960 µs.
        /// </summary>
        [DevicePropertyValue(Order = 96, Name = "960 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_096 = 96,

        /// <summary>
        /// Value 97 gives 970 µs.
        /// </summary>
        [DevicePropertyValue(Order = 97, Name = "970 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_097 = 97,

        /// <summary>
        /// Value 98 gives 980 µs.
        /// </summary>
        [DevicePropertyValue(Order = 98, Name = "980 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_098 = 98,

        /// <summary>
        /// Value 99 gives 990 µs. This is the last Name below 1000. Names from here on are still
        /// written in microseconds and never switch to milliseconds.
        /// </summary>
        [DevicePropertyValue(Order = 99, Name = "990 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_099 = 99,

        /// <summary>
        /// Value 100 gives 1000 µs, which is exactly 1 ms. It is the first Name with four digits
        /// before the unit. Sorting the Name strings as text would put "1000 µs" before "110 µs",
        /// so ordering should use Order or the numeric value instead.
        /// </summary>
        [DevicePropertyValue(Order = 100, Name = "1000 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_100 = 100,

        /// <summary>
        /// Value 101 gives 1010 µs.
        /// </summary>
        [DevicePropertyValue(Order = 101, Name = "1010 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_101 = 101,

        /// <summary>
        /// Value 102 gives 1020 µs.
        /// </summary>
        [DevicePropertyValue(Order = 102, Name = "1020 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_102 = 102,

        /// <summary>
        /// Value 103 gives 1030 µs.
        /// </summary>
        [DevicePropertyValue(Order = 103, Name = "1030 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_103 = 103,

        /// <summary>
        /// Value 104 gives 1040 µs.
        /// </summary>
        [DevicePropertyValue(Order = 104, Name = "1040 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_104 = 104,

        /// <summary>
        /// Value 105 gives 1050 µs.
        /// </summary>
        [DevicePropertyValue(Order = 105, Name = "1050 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_105 = 105,

        /// <summary>
        /// Value 106 gives 1060 µs.
        /// </summary>
        [DevicePropertyValue(Order = 106, Name = "1060 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_106 = 106,

        /// <summary>
        /// Value 107 gives 1070 µs.
        /// </summary>
        [DevicePropertyValue(Order = 107, Name = "1070 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_107 = 107,

        /// <summary>
        /// Value 108 gives 1080 µs.
        /// </summary>
        [DevicePropertyValue(Order = 108, Name = "1080 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_108 = 108,

        /// <summary>
        /// Value 109 gives 1090 µs.
        /// </summary>
        [DevicePropertyValue(Order = 109, Name = "1090 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_109 = 109,

        /// <summary>
        /// Value 110 gives 1100 µs, which is 1.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 110, Name = "1100 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_110 = 110,

        /// <summary>
        /// Value 111 gives 1110 µs.
        /// </summary>
        [DevicePropertyValue(Order = 111, Name = "1110 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_111 = 111,

        /// <summary>
        /// Value 112 gives 1120 µs.
        /// </summary>
        [DevicePropertyValue(Order = 112, Name = "1120 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_112 = 112,

        /// <summary>
        /// Value 113 gives 1130 µs.
        /// </summary>
        [DevicePropertyValue(Order = 113, Name = "1130 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_113 = 113,

        /// <summary>
        /// Value 114 gives 1140 µs.
        /// </summary>
        [DevicePropertyValue(Order = 114, Name = "1140 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_114 = 114,

        /// <summary>
        /// Value 115 gives 1150 µs.
        /// </summary>
        [DevicePropertyValue(Order = 115, Name = "1150 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_115 = 115,

        /// <summary>
        /// Value 116 gives 1160 µs.
        /// </summary>
        [DevicePropertyValue(Order = 116, Name = "1160 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_116 = 116,

        /// <summary>
        /// Value 117 gives 1170 µs.
        /// </summary>
        [DevicePropertyValue(Order = 117, Name = "1170 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_117 = 117,

        /// <summary>
        /// Value 118 gives 1180 µs.
        /// </summary>
        [DevicePropertyValue(Order = 118, Name = "1180 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_118 = 118,

        /// <summary>
        /// Value 119 gives 1190 µs.
        /// </summary>
        [DevicePropertyValue(Order = 119, Name = "1190 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_119 = 119,

        /// <summary>
        /// Value 120 gives 1200 µs, which is 1.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 120, Name = "1200 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_120 = 120,

        /// <summary>
        /// Value 121 gives 1210 µs.
        /// </summary>
        [DevicePropertyValue(Order = 121, Name = "1210 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_121 = 121,

        /// <summary>
        /// Value 122 gives 1220 µs.
        /// </summary>
        [DevicePropertyValue(Order = 122, Name = "1220 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_122 = 122,

        /// <summary>
        /// Value 123 gives 1230 µs.
        /// </summary>
        [DevicePropertyValue(Order = 123, Name = "1230 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_123 = 123,

        /// <summary>
        /// Value 124 gives 1240 µs.
        /// </summary>
        [DevicePropertyValue(Order = 124, Name = "1240 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_124 = 124,

        /// <summary>
        /// Value 125 gives 1250 µs.
        /// </summary>
        [DevicePropertyValue(Order = 125, Name = "1250 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_125 = 125,

        /// <summary>
        /// Value 126 gives 1260 µs.
        /// </summary>
        [DevicePropertyValue(Order = 126, Name = "1260 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_126 = 126,

        /// <summary>
        /// Value 127, which is 0x7F in hex, gives 1270 µs. It is the largest value an sbyte can
        /// hold. Routing any later member through sbyte in an unchecked context makes it negative;
        /// for example, 128 becomes −128.
        /// </summary>
        [DevicePropertyValue(Order = 127, Name = "1270 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_127 = 127,

        /// <summary>
        /// Value 128 is 0x80, the first value with the top bit of a byte set. It gives 1280 µs.
        /// Every member from here to 255 has that bit set.
        /// </summary>
        [DevicePropertyValue(Order = 128, Name = "1280 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_128 = 128,

        /// <summary>
        /// Value 129 gives 1290 µs.
        /// </summary>
        [DevicePropertyValue(Order = 129, Name = "1290 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_129 = 129,

        /// <summary>
        /// Value 130 gives 1300 µs, which is 1.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 130, Name = "1300 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_130 = 130,

        /// <summary>
        /// Value 131 gives 1310 µs.
        /// </summary>
        [DevicePropertyValue(Order = 131, Name = "1310 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_131 = 131,

        /// <summary>
        /// Value 132 gives 1320 µs.
        /// </summary>
        [DevicePropertyValue(Order = 132, Name = "1320 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_132 = 132,

        /// <summary>
        /// Value 133 gives 1330 µs.
        /// </summary>
        [DevicePropertyValue(Order = 133, Name = "1330 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_133 = 133,

        /// <summary>
        /// Value 134 gives 1340 µs.
        /// </summary>
        [DevicePropertyValue(Order = 134, Name = "1340 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_134 = 134,

        /// <summary>
        /// Value 135 gives 1350 µs.
        /// </summary>
        [DevicePropertyValue(Order = 135, Name = "1350 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_135 = 135,

        /// <summary>
        /// Value 136 gives 1360 µs.
        /// </summary>
        [DevicePropertyValue(Order = 136, Name = "1360 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_136 = 136,

        /// <summary>
        /// Value 137 gives 1370 µs.
        /// </summary>
        [DevicePropertyValue(Order = 137, Name = "1370 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_137 = 137,

        /// <summary>
        /// Value 138 gives 1380 µs.
        /// </summary>
        [DevicePropertyValue(Order = 138, Name = "1380 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_138 = 138,

        /// <summary>
        /// Value 139 gives 1390 µs.
        /// </summary>
        [DevicePropertyValue(Order = 139, Name = "1390 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_139 = 139,

        /// <summary>
        /// Value 140 gives 1400 µs, which is 1.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 140, Name = "1400 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_140 = 140,

        /// <summary>
        /// Value 141 gives 1410 µs.
        /// </summary>
        [DevicePropertyValue(Order = 141, Name = "1410 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_141 = 141,

        /// <summary>
        /// Value 142 gives 1420 µs.
        /// </summary>
        [DevicePropertyValue(Order = 142, Name = "1420 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_142 = 142,

        /// <summary>
        /// Value 143 gives 1430 µs.
        /// </summary>
        [DevicePropertyValue(Order = 143, Name = "1430 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_143 = 143,

        /// <summary>
        /// Value 144 gives 1440 µs.
        /// </summary>
        [DevicePropertyValue(Order = 144, Name = "1440 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_144 = 144,

        /// <summary>
        /// Value 145 gives 1450 µs.
        /// </summary>
        [DevicePropertyValue(Order = 145, Name = "1450 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_145 = 145,

        /// <summary>
        /// Value 146 gives 1460 µs.
        /// </summary>
        [DevicePropertyValue(Order = 146, Name = "1460 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_146 = 146,

        /// <summary>
        /// Value 147 gives 1470 µs.
        /// </summary>
        [DevicePropertyValue(Order = 147, Name = "1470 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_147 = 147,

        /// <summary>
        /// Value 148 gives 1480 µs.
        /// </summary>
        [DevicePropertyValue(Order = 148, Name = "1480 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_148 = 148,

        /// <summary>
        /// Value 149 gives 1490 µs.
        /// </summary>
        [DevicePropertyValue(Order = 149, Name = "1490 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_149 = 149,

        /// <summary>
        /// Value 150 gives 1500 µs, which is 1.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 150, Name = "1500 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_150 = 150,

        /// <summary>
        /// Value 151 gives 1510 µs.
        /// </summary>
        [DevicePropertyValue(Order = 151, Name = "1510 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_151 = 151,

        /// <summary>
        /// Value 152 gives 1520 µs.
        /// </summary>
        [DevicePropertyValue(Order = 152, Name = "1520 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_152 = 152,

        /// <summary>
        /// Value 153 gives 1530 µs.
        /// </summary>
        [DevicePropertyValue(Order = 153, Name = "1530 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_153 = 153,

        /// <summary>
        /// Value 154 gives 1540 µs.
        /// </summary>
        [DevicePropertyValue(Order = 154, Name = "1540 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_154 = 154,

        /// <summary>
        /// Value 155 gives 1550 µs.
        /// </summary>
        [DevicePropertyValue(Order = 155, Name = "1550 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_155 = 155,

        /// <summary>
        /// Value 156 gives 1560 µs.
        /// </summary>
        [DevicePropertyValue(Order = 156, Name = "1560 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_156 = 156,

        /// <summary>
        /// Value 157 gives 1570 µs.
        /// </summary>
        [DevicePropertyValue(Order = 157, Name = "1570 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_157 = 157,

        /// <summary>
        /// Value 158 gives 1580 µs.
        /// </summary>
        [DevicePropertyValue(Order = 158, Name = "1580 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_158 = 158,

        /// <summary>
        /// Value 159 gives 1590 µs.
        /// </summary>
        [DevicePropertyValue(Order = 159, Name = "1590 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_159 = 159,

        /// <summary>
        /// Value 160 gives 1600 µs, which is 1.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 160, Name = "1600 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_160 = 160,

        /// <summary>
        /// Value 161 gives 1610 µs.
        /// </summary>
        [DevicePropertyValue(Order = 161, Name = "1610 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_161 = 161,

        /// <summary>
        /// Value 162 gives 1620 µs.
        /// </summary>
        [DevicePropertyValue(Order = 162, Name = "1620 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_162 = 162,

        /// <summary>
        /// Value 163 gives 1630 µs.
        /// </summary>
        [DevicePropertyValue(Order = 163, Name = "1630 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_163 = 163,

        /// <summary>
        /// Value 164 gives 1640 µs.
        /// </summary>
        [DevicePropertyValue(Order = 164, Name = "1640 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_164 = 164,

        /// <summary>
        /// Value 165 gives 1650 µs.
        /// </summary>
        [DevicePropertyValue(Order = 165, Name = "1650 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_165 = 165,

        /// <summary>
        /// Value 166 gives 1660 µs.
        /// </summary>
        [DevicePropertyValue(Order = 166, Name = "1660 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_166 = 166,

        /// <summary>
        /// Value 167 gives 1670 µs.
        /// </summary>
        [DevicePropertyValue(Order = 167, Name = "1670 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_167 = 167,

        /// <summary>
        /// Value 168 gives 1680 µs.
        /// </summary>
        [DevicePropertyValue(Order = 168, Name = "1680 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_168 = 168,

        /// <summary>
        /// Value 169 gives 1690 µs.
        /// </summary>
        [DevicePropertyValue(Order = 169, Name = "1690 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_169 = 169,

        /// <summary>
        /// Value 170 gives 1700 µs, which is 1.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 170, Name = "1700 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_170 = 170,

        /// <summary>
        /// Value 171 gives 1710 µs.
        /// </summary>
        [DevicePropertyValue(Order = 171, Name = "1710 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_171 = 171,

        /// <summary>
        /// Value 172 gives 1720 µs.
        /// </summary>
        [DevicePropertyValue(Order = 172, Name = "1720 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_172 = 172,

        /// <summary>
        /// Value 173 gives 1730 µs.
        /// </summary>
        [DevicePropertyValue(Order = 173, Name = "1730 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_173 = 173,

        /// <summary>
        /// Value 174 gives 1740 µs.
        /// </summary>
        [DevicePropertyValue(Order = 174, Name = "1740 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_174 = 174,

        /// <summary>
        /// Value 175 gives 1750 µs.
        /// </summary>
        [DevicePropertyValue(Order = 175, Name = "1750 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_175 = 175,

        /// <summary>
        /// Value 176 gives 1760 µs.
        /// </summary>
        [DevicePropertyValue(Order = 176, Name = "1760 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_176 = 176,

        /// <summary>
        /// Value 177 gives 1770 µs.
        /// </summary>
        [DevicePropertyValue(Order = 177, Name = "1770 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_177 = 177,

        /// <summary>
        /// Value 178 gives 1780 µs.
        /// </summary>
        [DevicePropertyValue(Order = 178, Name = "1780 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_178 = 178,

        /// <summary>
        /// Value 179 gives 1790 µs.
        /// </summary>
        [DevicePropertyValue(Order = 179, Name = "1790 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_179 = 179,

        /// <summary>
        /// Value 180 gives 1800 µs, which is 1.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 180, Name = "1800 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_180 = 180,

        /// <summary>
        /// Value 181 gives 1810 µs.
        /// </summary>
        [DevicePropertyValue(Order = 181, Name = "1810 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_181 = 181,

        /// <summary>
        /// Value 182 gives 1820 µs.
        /// </summary>
        [DevicePropertyValue(Order = 182, Name = "1820 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_182 = 182,

        /// <summary>
        /// Value 183 gives 1830 µs.
        /// </summary>
        [DevicePropertyValue(Order = 183, Name = "1830 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_183 = 183,

        /// <summary>
        /// Value 184 gives 1840 µs.
        /// </summary>
        [DevicePropertyValue(Order = 184, Name = "1840 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_184 = 184,

        /// <summary>
        /// Value 185 gives 1850 µs.
        /// </summary>
        [DevicePropertyValue(Order = 185, Name = "1850 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_185 = 185,

        /// <summary>
        /// Value 186 gives 1860 µs.
        /// </summary>
        [DevicePropertyValue(Order = 186, Name = "1860 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_186 = 186,

        /// <summary>
        /// Value 187 gives 1870 µs.
        /// </summary>
        [DevicePropertyValue(Order = 187, Name = "1870 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_187 = 187,

        /// <summary>
        /// Value 188 gives 1880 µs.
        /// </summary>
        [DevicePropertyValue(Order = 188, Name = "1880 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_188 = 188,

        /// <summary>
        /// Value 189 gives 1890 µs.
        /// </summary>
        [DevicePropertyValue(Order = 189, Name = "1890 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_189 = 189,

        /// <summary>
        /// Value 190 gives 1900 µs, which is 1.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 190, Name = "1900 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_190 = 190,

        /// <summary>
        /// Value 191 gives 1910 µs.
        /// </summary>
        [DevicePropertyValue(Order = 191, Name = "1910 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_191 = 191,

        /// <summary>
        /// Value 192, which is 0xC0 in hex, gives 1920 µs. Both of the top two bits of a byte are
        /// set from here to 255.
        /// </summary>
        [DevicePropertyValue(Order = 192, Name = "1920 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_192 = 192,

        /// <summary>
        /// Value 193 gives 1930 µs.
        /// </summary>
        [DevicePropertyValue(Order = 193, Name = "1930 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_193 = 193,

        /// <summary>
        /// Value 194 gives 1940 µs.
        /// </summary>
        [DevicePropertyValue(Order = 194, Name = "1940 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_194 = 194,

        /// <summary>
        /// Value 195 gives 1950 µs.
        /// </summary>
        [DevicePropertyValue(Order = 195, Name = "1950 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_195 = 195,

        /// <summary>
        /// Value 196 gives 1960 µs.
        /// </summary>
        [DevicePropertyValue(Order = 196, Name = "1960 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_196 = 196,

        /// <summary>
        /// Value 197 gives 1970 µs.
        /// </summary>
        [DevicePropertyValue(Order = 197, Name = "1970 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_197 = 197,

        /// <summary>
        /// Value 198 gives 1980 µs.
        /// </summary>
        [DevicePropertyValue(Order = 198, Name = "1980 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_198 = 198,

        /// <summary>
        /// Value 199 gives 1990 µs.
        /// </summary>
        [DevicePropertyValue(Order = 199, Name = "1990 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_199 = 199,

        /// <summary>
        /// Value 200 gives 2000 µs, which is 2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 200, Name = "2000 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_200 = 200,

        /// <summary>
        /// Value 201 gives 2010 µs.
        /// </summary>
        [DevicePropertyValue(Order = 201, Name = "2010 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_201 = 201,

        /// <summary>
        /// Value 202 gives 2020 µs.
        /// </summary>
        [DevicePropertyValue(Order = 202, Name = "2020 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_202 = 202,

        /// <summary>
        /// Value 203 gives 2030 µs.
        /// </summary>
        [DevicePropertyValue(Order = 203, Name = "2030 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_203 = 203,

        /// <summary>
        /// Value 204 gives 2040 µs.
        /// </summary>
        [DevicePropertyValue(Order = 204, Name = "2040 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_204 = 204,

        /// <summary>
        /// Value 205 gives 2050 µs.
        /// </summary>
        [DevicePropertyValue(Order = 205, Name = "2050 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_205 = 205,

        /// <summary>
        /// Value 206 gives 2060 µs.
        /// </summary>
        [DevicePropertyValue(Order = 206, Name = "2060 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_206 = 206,

        /// <summary>
        /// Value 207 gives 2070 µs.
        /// </summary>
        [DevicePropertyValue(Order = 207, Name = "2070 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_207 = 207,

        /// <summary>
        /// Value 208 gives 2080 µs.
        /// </summary>
        [DevicePropertyValue(Order = 208, Name = "2080 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_208 = 208,

        /// <summary>
        /// Value 209 gives 2090 µs.
        /// </summary>
        [DevicePropertyValue(Order = 209, Name = "2090 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_209 = 209,

        /// <summary>
        /// Value 210 gives 2100 µs, which is 2.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 210, Name = "2100 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_210 = 210,

        /// <summary>
        /// Value 211 gives 2110 µs.
        /// </summary>
        [DevicePropertyValue(Order = 211, Name = "2110 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_211 = 211,

        /// <summary>
        /// Value 212 gives 2120 µs.
        /// </summary>
        [DevicePropertyValue(Order = 212, Name = "2120 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_212 = 212,

        /// <summary>
        /// Value 213 gives 2130 µs.
        /// </summary>
        [DevicePropertyValue(Order = 213, Name = "2130 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_213 = 213,

        /// <summary>
        /// Value 214 gives 2140 µs.
        /// </summary>
        [DevicePropertyValue(Order = 214, Name = "2140 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_214 = 214,

        /// <summary>
        /// Value 215 gives 2150 µs.
        /// </summary>
        [DevicePropertyValue(Order = 215, Name = "2150 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_215 = 215,

        /// <summary>
        /// Value 216 gives 2160 µs.
        /// </summary>
        [DevicePropertyValue(Order = 216, Name = "2160 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_216 = 216,

        /// <summary>
        /// Value 217 gives 2170 µs.
        /// </summary>
        [DevicePropertyValue(Order = 217, Name = "2170 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_217 = 217,

        /// <summary>
        /// Value 218 gives 2180 µs.
        /// </summary>
        [DevicePropertyValue(Order = 218, Name = "2180 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_218 = 218,

        /// <summary>
        /// Value 219 gives 2190 µs.
        /// </summary>
        [DevicePropertyValue(Order = 219, Name = "2190 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_219 = 219,

        /// <summary>
        /// Value 220 gives 2200 µs, which is 2.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 220, Name = "2200 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_220 = 220,

        /// <summary>
        /// Value 221 gives 2210 µs.
        /// </summary>
        [DevicePropertyValue(Order = 221, Name = "2210 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_221 = 221,

        /// <summary>
        /// Value 222 gives 2220 µs.
        /// </summary>
        [DevicePropertyValue(Order = 222, Name = "2220 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_222 = 222,

        /// <summary>
        /// Value 223 gives 2230 µs.
        /// </summary>
        [DevicePropertyValue(Order = 223, Name = "2230 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_223 = 223,

        /// <summary>
        /// Value 224 gives 2240 µs.
        /// </summary>
        [DevicePropertyValue(Order = 224, Name = "2240 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_224 = 224,

        /// <summary>
        /// Value 225 gives 2250 µs.
        /// </summary>
        [DevicePropertyValue(Order = 225, Name = "2250 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_225 = 225,

        /// <summary>
        /// Value 226 gives 2260 µs.
        /// </summary>
        [DevicePropertyValue(Order = 226, Name = "2260 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_226 = 226,

        /// <summary>
        /// Value 227 gives 2270 µs.
        /// </summary>
        [DevicePropertyValue(Order = 227, Name = "2270 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_227 = 227,

        /// <summary>
        /// Value 228 gives 2280 µs.
        /// </summary>
        [DevicePropertyValue(Order = 228, Name = "2280 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_228 = 228,

        /// <summary>
        /// Value 229 gives 2290 µs.
        /// </summary>
        [DevicePropertyValue(Order = 229, Name = "2290 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_229 = 229,

        /// <summary>
        /// Value 230 gives 2300 µs, which is 2.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 230, Name = "2300 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_230 = 230,

        /// <summary>
        /// Value 231 gives 2310 µs.
        /// </summary>
        [DevicePropertyValue(Order = 231, Name = "2310 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_231 = 231,

        /// <summary>
        /// Value 232 gives 2320 µs.
        /// </summary>
        [DevicePropertyValue(Order = 232, Name = "2320 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_232 = 232,

        /// <summary>
        /// Value 233 gives 2330 µs.
        /// </summary>
        [DevicePropertyValue(Order = 233, Name = "2330 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_233 = 233,

        /// <summary>
        /// Value 234 gives 2340 µs.
        /// </summary>
        [DevicePropertyValue(Order = 234, Name = "2340 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_234 = 234,

        /// <summary>
        /// Value 235 gives 2350 µs.
        /// </summary>
        [DevicePropertyValue(Order = 235, Name = "2350 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_235 = 235,

        /// <summary>
        /// Value 236 gives 2360 µs.
        /// </summary>
        [DevicePropertyValue(Order = 236, Name = "2360 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_236 = 236,

        /// <summary>
        /// Value 237 gives 2370 µs.
        /// </summary>
        [DevicePropertyValue(Order = 237, Name = "2370 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_237 = 237,

        /// <summary>
        /// Value 238 gives 2380 µs.
        /// </summary>
        [DevicePropertyValue(Order = 238, Name = "2380 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_238 = 238,

        /// <summary>
        /// Value 239 gives 2390 µs.
        /// </summary>
        [DevicePropertyValue(Order = 239, Name = "2390 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_239 = 239,

        /// <summary>
        /// Value 240 gives 2400 µs, which is 2.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 240, Name = "2400 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_240 = 240,

        /// <summary>
        /// Value 241 gives 2410 µs.
        /// </summary>
        [DevicePropertyValue(Order = 241, Name = "2410 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_241 = 241,

        /// <summary>
        /// Value 242 gives 2420 µs.
        /// </summary>
        [DevicePropertyValue(Order = 242, Name = "2420 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_242 = 242,

        /// <summary>
        /// Value 243 gives 2430 µs.
        /// </summary>
        [DevicePropertyValue(Order = 243, Name = "2430 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_243 = 243,

        /// <summary>
        /// Value 244 gives 2440 µs.
        /// </summary>
        [DevicePropertyValue(Order = 244, Name = "2440 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_244 = 244,

        /// <summary>
        /// Value 245 gives 2450 µs.
        /// </summary>
        [DevicePropertyValue(Order = 245, Name = "2450 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_245 = 245,

        /// <summary>
        /// Value 246 gives 2460 µs.
        /// </summary>
        [DevicePropertyValue(Order = 246, Name = "2460 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_246 = 246,

        /// <summary>
        /// Value 247 gives 2470 µs.
        /// </summary>
        [DevicePropertyValue(Order = 247, Name = "2470 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_247 = 247,

        /// <summary>
        /// Value 248 gives 2480 µs.
        /// </summary>
        [DevicePropertyValue(Order = 248, Name = "2480 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_248 = 248,

        /// <summary>
        /// Value 249 gives 2490 µs.
        /// </summary>
        [DevicePropertyValue(Order = 249, Name = "2490 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_249 = 249,

        /// <summary>
        /// Value 250 gives 2500 µs, which is 2.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 250, Name = "2500 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_250 = 250,

        /// <summary>
        /// Value 251 gives 2510 µs.
        /// </summary>
        [DevicePropertyValue(Order = 251, Name = "2510 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_251 = 251,

        /// <summary>
        /// Value 252 gives 2520 µs.
        /// </summary>
        [DevicePropertyValue(Order = 252, Name = "2520 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_252 = 252,

        /// <summary>
        /// Value 253 gives 2530 µs.
        /// </summary>
        [DevicePropertyValue(Order = 253, Name = "2530 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_253 = 253,

        /// <summary>
        /// Value 254 gives 2540 µs.
        /// </summary>
        [DevicePropertyValue(Order = 254, Name = "2540 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_254 = 254,

        /// <summary>
        /// Highest member: value 255, which is 0xFF and the largest byte, gives 2550 µs, or 2.55
        /// ms. It has no trailing comma, so a member added after it needs one. Any value above 255
        /// would no longer fit a single byte.
        /// </summary>
        [DevicePropertyValue(Order = 255, Name = "2550 µs", Description = "microseconds")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        Value_255 = 255
    }
}
