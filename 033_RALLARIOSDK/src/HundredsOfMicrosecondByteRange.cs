/*
 * Maps every whole count of tenths of a millisecond from 1 to 255 to a named enum member, so a
 * setting held in one byte can be chosen and shown as a time. A member's numeric value is the
 * count itself, and its time is that count times 0.1 ms. For example, Value_150 = 150 stands for
 * 150 × 0.1 ms = 15 ms, and Value_255 = 255 gives the top of the range, 25.5 ms. Each member
 * carries the same four attributes. DevicePropertyValue gives an Order equal to the member's
 * number, a Name that is the time as text and the Description "milliseconds". Two availability
 * attributes mark both WRE120 and WRE121K as available, and a MinFWVersionAvailability attribute
 * holds the same firmware value on every member. Because Order always equals the numeric value,
 * sorting by Order and sorting by time give the same sequence.
 */
using RALLARIO.Localization;

namespace RALLARIO.SDK
{
    /// <summary>
    /// No underlying type is declared, so the enum is stored as int even though all of its values
    /// fit in a byte. No member has the value 0. A zero or default value, or a cast from any
    /// integer outside 1 to 255, produces a value with no member name, and Enum.IsDefined returns
    /// false for it. When adding or editing a member, keep the number, the Order, the Name text and
    /// the member name consistent: for example, 42 needs Order = 42, Name "4.2 ms" and Value_042.
    /// </summary>
    [Translatable]
    public enum HundredsOfMicrosecondByteRange
    {
        #region 1 to 255 (0.1 to 25.5 ms)

        /// <summary>
        /// 0.1 ms.
        /// </summary>
        [DevicePropertyValue(Order =  1, Name = "0.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_001 = 001,
        
        /// <summary>
        /// 0.2 ms.
        /// </summary>
        [DevicePropertyValue(Order =  2, Name = "0.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_002 = 002,

        /// <summary>
        /// 0.3 ms.
        /// </summary>
        [DevicePropertyValue(Order =  3, Name = "0.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_003 = 003,

        /// <summary>
        /// 0.4 ms.
        /// </summary>
        [DevicePropertyValue(Order =  4, Name = "0.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_004 = 004,

        /// <summary>
        /// 0.5 ms.
        /// </summary>
        [DevicePropertyValue(Order =  5, Name = "0.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_005 = 005,

        /// <summary>
        /// 0.6 ms.
        /// </summary>
        [DevicePropertyValue(Order =  6, Name = "0.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_006 = 006,

        /// <summary>
        /// 0.7 ms.
        /// </summary>
        [DevicePropertyValue(Order =  7, Name = "0.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_007 = 007,

        /// <summary>
        /// 0.8 ms.
        /// </summary>
        [DevicePropertyValue(Order =  8, Name = "0.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_008 = 008,

        /// <summary>
        /// 0.9 ms.
        /// </summary>
        [DevicePropertyValue(Order =  9, Name = "0.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_009 = 009,

        /// <summary>
        /// 1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 10, Name = "1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_010 = 010,

        /// <summary>
        /// 1.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 11, Name = "1.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_011 = 011,

        /// <summary>
        /// 1.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 12, Name = "1.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_012 = 012,

        /// <summary>
        /// 1.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 13, Name = "1.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_013 = 013,

        /// <summary>
        /// 1.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 14, Name = "1.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_014 = 014,

        /// <summary>
        /// 1.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 15, Name = "1.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_015 = 015,

        /// <summary>
        /// 1.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 16, Name = "1.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_016 = 016,

        /// <summary>
        /// 1.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 17, Name = "1.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_017 = 017,

        /// <summary>
        /// 1.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 18, Name = "1.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_018 = 018,

        /// <summary>
        /// 1.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 19, Name = "1.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_019 = 019,

        /// <summary>
        /// 2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 20, Name = "2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_020 = 020,

        /// <summary>
        /// 2.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 21, Name = "2.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_021 = 021,

        /// <summary>
        /// 2.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 22, Name = "2.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_022 = 022,

        /// <summary>
        /// 2.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 23, Name = "2.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_023 = 023,

        /// <summary>
        /// 2.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 24, Name = "2.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_024 = 024,

        /// <summary>
        /// 2.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 25, Name = "2.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_025 = 025,

        /// <summary>
        /// 2.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 26, Name = "2.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_026 = 026,

        /// <summary>
        /// 2.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 27, Name = "2.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_027 = 027,

        /// <summary>
        /// 2.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 28, Name = "2.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_028 = 028,

        /// <summary>
        /// 2.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 29, Name = "2.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_029 = 029,

        /// <summary>
        /// 3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 30, Name = "3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_030 = 030,

        /// <summary>
        /// 3.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 31, Name = "3.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_031 = 031,

        /// <summary>
        /// 3.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 32, Name = "3.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_032 = 032,

        /// <summary>
        /// 3.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 33, Name = "3.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_033 = 033,

        /// <summary>
        /// 3.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 34, Name = "3.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_034 = 034,

        /// <summary>
        /// 3.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 35, Name = "3.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_035 = 035,

        /// <summary>
        /// 3.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 36, Name = "3.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_036 = 036,

        /// <summary>
        /// 3.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 37, Name = "3.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_037 = 037,

        /// <summary>
        /// 3.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 38, Name = "3.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_038 = 038,

        /// <summary>
        /// 3.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 39, Name = "3.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_039 = 039,

        /// <summary>
        /// 4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 40, Name = "4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_040 = 040,

        /// <summary>
        /// 4.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 41, Name = "4.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_041 = 041,

        /// <summary>
        /// 4.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 42, Name = "4.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_042 = 042,

        /// <summary>
        /// 4.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 43, Name = "4.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_043 = 043,

        /// <summary>
        /// 4.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 44, Name = "4.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_044 = 044,

        /// <summary>
        /// 4.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 45, Name = "4.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_045 = 045,

        /// <summary>
        /// 4.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 46, Name = "4.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_046 = 046,

        /// <summary>
        /// 4.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 47, Name = "4.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_047 = 047,

        /// <summary>
        /// 4.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 48, Name = "4.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_048 = 048,

        /// <summary>
        /// 4.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 49, Name = "4.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_049 = 049,

        /// <summary>
        /// 5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 50, Name = "5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_050 = 050,

        /// <summary>
        /// 5.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 51, Name = "5.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_051 = 051,

        /// <summary>
        /// 5.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 52, Name = "5.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_052 = 052,

        /// <summary>
        /// 5.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 53, Name = "5.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_053 = 053,

        /// <summary>
        /// 5.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 54, Name = "5.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_054 = 054,

        /// <summary>
        /// 5.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 55, Name = "5.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_055 = 055,

        /// <summary>
        /// 5.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 56, Name = "5.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_056 = 056,

        /// <summary>
        /// 5.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 57, Name = "5.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_057 = 057,

        /// <summary>
        /// 5.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 58, Name = "5.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_058 = 058,

        /// <summary>
        /// 5.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 59, Name = "5.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_059 = 059,

        /// <summary>
        /// 6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 60, Name = "6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_060 = 060,

        /// <summary>
        /// 6.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 61, Name = "6.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_061 = 061,

        /// <summary>
        /// 6.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 62, Name = "6.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_062 = 062,

        /// <summary>
        /// 6.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 63, Name = "6.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_063 = 063,

        /// <summary>
        /// 6.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 64, Name = "6.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_064 = 064,

        /// <summary>
        /// 6.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 65, Name = "6.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_065 = 065,

        /// <summary>
        /// 6.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 66, Name = "6.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_066 = 066,

        /// <summary>
        /// 6.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 67, Name = "6.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_067 = 067,

        /// <summary>
        /// 6.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 68, Name = "6.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_068 = 068,

        /// <summary>
        /// 6.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 69, Name = "6.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_069 = 069,

        /// <summary>
        /// 7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 70, Name = "7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_070 = 070,

        /// <summary>
        /// 7.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 71, Name = "7.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_071 = 071,

        /// <summary>
        /// 7.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 72, Name = "7.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_072 = 072,

        /// <summary>
        /// 7.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 73, Name = "7.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_073 = 073,

        /// <summary>
        /// 7.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 74, Name = "7.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_074 = 074,

        /// <summary>
        /// 7.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 75, Name = "7.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_075 = 075,

        /// <summary>
        /// 7.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 76, Name = "7.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_076 = 076,

        /// <summary>
        /// 7.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 77, Name = "7.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_077 = 077,

        /// <summary>
        /// 7.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 78, Name = "7.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_078 = 078,

        /// <summary>
        /// 7.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 79, Name = "7.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_079 = 079,

        /// <summary>
        /// 8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 80, Name = "8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_080 = 080,

        /// <summary>
        /// 8.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 81, Name = "8.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_081 = 081,

        /// <summary>
        /// 8.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 82, Name = "8.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_082 = 082,

        /// <summary>
        /// 8.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 83, Name = "8.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_083 = 083,

        /// <summary>
        /// 8.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 84, Name = "8.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_084 = 084,

        /// <summary>
        /// 8.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 85, Name = "8.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_085 = 085,

        /// <summary>
        /// 8.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 86, Name = "8.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_086 = 086,

        /// <summary>
        /// 8.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 87, Name = "8.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_087 = 087,

        /// <summary>
        /// 8.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 88, Name = "8.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_088 = 088,

        /// <summary>
        /// 8.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 89, Name = "8.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_089 = 089,

        /// <summary>
        /// 9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 90, Name = "9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_090 = 090,

        /// <summary>
        /// 9.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 91, Name = "9.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_091 = 091,

        /// <summary>
        /// 9.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 92, Name = "9.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_092 = 092,

        /// <summary>
        /// 9.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 93, Name = "9.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_093 = 093,

        /// <summary>
        /// 9.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 94, Name = "9.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_094 = 094,

        /// <summary>
        /// 9.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 95, Name = "9.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_095 = 095,

        /// <summary>
        /// 9.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 96, Name = "9.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_096 = 096,

        /// <summary>
        /// 9.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 97, Name = "9.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_097 = 097,

        /// <summary>
        /// 9.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 98, Name = "9.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_098 = 098,

        /// <summary>
        /// 9.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 99, Name = "9.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_099 = 099,

        /// <summary>
        /// 10 ms.
        /// </summary>
        [DevicePropertyValue(Order = 100, Name = "10 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_100 = 100,

        /// <summary>
        /// 10.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 101, Name = "10.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_101 = 101,

        /// <summary>
        /// 10.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 102, Name = "10.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_102 = 102,

        /// <summary>
        /// 10.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 103, Name = "10.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_103 = 103,

        /// <summary>
        /// 10.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 104, Name = "10.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_104 = 104,

        /// <summary>
        /// 10.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 105, Name = "10.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_105 = 105,

        /// <summary>
        /// 10.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 106, Name = "10.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_106 = 106,

        /// <summary>
        /// 10.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 107, Name = "10.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_107 = 107,

        /// <summary>
        /// 10.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 108, Name = "10.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_108 = 108,

        /// <summary>
        /// 10.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 109, Name = "10.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_109 = 109,

        /// <summary>
        /// 11 ms.
        /// </summary>
        [DevicePropertyValue(Order = 110, Name = "11 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_110 = 110,

        /// <summary>
        /// 11.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 111, Name = "11.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_111 = 111,

        /// <summary>
        /// 11.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 112, Name = "11.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_112 = 112,

        /// <summary>
        /// 11.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 113, Name = "11.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_113 = 113,

        /// <summary>
        /// 11.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 114, Name = "11.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_114 = 114,

        /// <summary>
        /// 11.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 115, Name = "11.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_115 = 115,

        /// <summary>
        /// 11.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 116, Name = "11.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_116 = 116,

        /// <summary>
        /// 11.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 117, Name = "11.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_117 = 117,

        /// <summary>
        /// 11.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 118, Name = "11.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_118 = 118,

        /// <summary>
        /// 11.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 119, Name = "11.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_119 = 119,

        /// <summary>
        /// 12 ms.
        /// </summary>
        [DevicePropertyValue(Order = 120, Name = "12 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_120 = 120,

        /// <summary>
        /// 12.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 121, Name = "12.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_121 = 121,

        /// <summary>
        /// 12.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 122, Name = "12.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_122 = 122,

        /// <summary>
        /// 12.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 123, Name = "12.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_123 = 123,

        /// <summary>
        /// 12.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 124, Name = "12.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_124 = 124,

        /// <summary>
        /// 12.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 125, Name = "12.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_125 = 125,

        /// <summary>
        /// 12.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 126, Name = "12.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_126 = 126,

        /// <summary>
        /// 12.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 127, Name = "12.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_127 = 127,

        /// <summary>
        /// 12.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 128, Name = "12.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_128 = 128,

        /// <summary>
        /// 12.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 129, Name = "12.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_129 = 129,

        /// <summary>
        /// 13 ms.
        /// </summary>
        [DevicePropertyValue(Order = 130, Name = "13 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_130 = 130,

        /// <summary>
        /// 13.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 131, Name = "13.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_131 = 131,

        /// <summary>
        /// 13.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 132, Name = "13.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_132 = 132,

        /// <summary>
        /// 13.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 133, Name = "13.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_133 = 133,

        /// <summary>
        /// 13.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 134, Name = "13.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_134 = 134,

        /// <summary>
        /// 13.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 135, Name = "13.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_135 = 135,

        /// <summary>
        /// 13.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 136, Name = "13.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_136 = 136,

        /// <summary>
        /// 13.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 137, Name = "13.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_137 = 137,

        /// <summary>
        /// 13.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 138, Name = "13.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_138 = 138,

        /// <summary>
        /// 13.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 139, Name = "13.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_139 = 139,

        /// <summary>
        /// 14 ms.
        /// </summary>
        [DevicePropertyValue(Order = 140, Name = "14 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_140 = 140,

        /// <summary>
        /// 14.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 141, Name = "14.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_141 = 141,

        /// <summary>
        /// 14.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 142, Name = "14.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_142 = 142,

        /// <summary>
        /// 14.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 143, Name = "14.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_143 = 143,

        /// <summary>
        /// 14.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 144, Name = "14.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_144 = 144,

        /// <summary>
        /// 14.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 145, Name = "14.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_145 = 145,

        /// <summary>
        /// 14.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 146, Name = "14.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_146 = 146,

        /// <summary>
        /// 14.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 147, Name = "14.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_147 = 147,

        /// <summary>
        /// 14.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 148, Name = "14.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_148 = 148,

        /// <summary>
        /// 14.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 149, Name = "14.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_149 = 149,

        /// <summary>
        /// 15 ms.
        /// </summary>
        [DevicePropertyValue(Order = 150, Name = "15 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_150 = 150,

        /// <summary>
        /// 15.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 151, Name = "15.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_151 = 151,

        /// <summary>
        /// 15.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 152, Name = "15.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_152 = 152,

        /// <summary>
        /// 15.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 153, Name = "15.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_153 = 153,

        /// <summary>
        /// 15.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 154, Name = "15.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_154 = 154,

        /// <summary>
        /// 15.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 155, Name = "15.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_155 = 155,

        /// <summary>
        /// 15.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 156, Name = "15.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_156 = 156,

        /// <summary>
        /// 15.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 157, Name = "15.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_157 = 157,

        /// <summary>
        /// 15.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 158, Name = "15.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_158 = 158,

        /// <summary>
        /// 15.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 159, Name = "15.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_159 = 159,

        /// <summary>
        /// 16 ms.
        /// </summary>
        [DevicePropertyValue(Order = 160, Name = "16 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_160 = 160,

        /// <summary>
        /// 16.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 161, Name = "16.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_161 = 161,

        /// <summary>
        /// 16.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 162, Name = "16.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_162 = 162,

        /// <summary>
        /// 16.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 163, Name = "16.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_163 = 163,

        /// <summary>
        /// 16.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 164, Name = "16.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_164 = 164,

        /// <summary>
        /// 16.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 165, Name = "16.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_165 = 165,
        
        /// <summary>
        /// 16.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 166, Name = "16.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_166 = 166,

        /// <summary>
        /// 16.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 167, Name = "16.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_167 = 167,

        /// <summary>
        /// 16.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 168, Name = "16.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_168 = 168,

        /// <summary>
        /// 16.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 169, Name = "16.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_169 = 169,

        /// <summary>
        /// 17 ms.
        /// </summary>
        [DevicePropertyValue(Order = 170, Name = "17 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_170 = 170,

        /// <summary>
        /// 17.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 171, Name = "17.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_171 = 171,

        /// <summary>
        /// 17.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 172, Name = "17.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_172 = 172,

        /// <summary>
        /// 17.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 173, Name = "17.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_173 = 173,

        /// <summary>
        /// 17.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 174, Name = "17.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_174 = 174,

        /// <summary>
        /// 17.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 175, Name = "17.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_175 = 175,

        /// <summary>
        /// 17.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 176, Name = "17.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_176 = 176,

        /// <summary>
        /// 17.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 177, Name = "17.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_177 = 177,

        /// <summary>
        /// 17.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 178, Name = "17.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_178 = 178,

        /// <summary>
        /// 17.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 179, Name = "17.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_179 = 179,

        /// <summary>
        /// 18 ms.
        /// </summary>
        [DevicePropertyValue(Order =180, Name = "18 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_180 = 180,

        /// <summary>
        /// 18.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 181, Name = "18.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_181 = 181,

        /// <summary>
        /// 18.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 182, Name = "18.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_182 = 182,

        /// <summary>
        /// 18.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 183, Name = "18.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_183 = 183,

        /// <summary>
        /// 18.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 184, Name = "18.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_184 = 184,

        /// <summary>
        /// 18.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 185, Name = "18.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_185 = 185,

        /// <summary>
        /// 18.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 186, Name = "18.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_186 = 186,

        /// <summary>
        /// 18.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 187, Name = "18.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_187 = 187,

        /// <summary>
        /// 18.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 188, Name = "18.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_188 = 188,

        /// <summary>
        /// 18.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 189, Name = "18.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_189 = 189,

        /// <summary>
        /// 19 ms.
        /// </summary>
        [DevicePropertyValue(Order =190, Name = "19 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_190 = 190,

        /// <summary>
        /// 19.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 191, Name = "19.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_191 = 191,

        /// <summary>
        /// 19.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 192, Name = "19.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_192 = 192,
        
        /// <summary>
        /// 19.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 193, Name = "19.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_193 = 193,

        /// <summary>
        /// 19.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 194, Name = "19.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_194 = 194,

        /// <summary>
        /// 19.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 195, Name = "19.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_195 = 195,

        /// <summary>
        /// 19.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 196, Name = "19.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_196 = 196,

        /// <summary>
        /// 19.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 197, Name = "19.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_197 = 197,

        /// <summary>
        /// 19.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 198, Name = "19.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_198 = 198,

        /// <summary>
        /// 19.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 199, Name = "19.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_199 = 199,

        /// <summary>
        /// 20 ms.
        /// </summary>
        [DevicePropertyValue(Order = 200, Name = "20 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_200 = 200,

        /// <summary>
        /// 20.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 201, Name = "20.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_201 = 201,

        /// <summary>
        /// 20.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 202, Name = "20.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_202 = 202,
        
        /// <summary>
        /// 20.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 203, Name = "20.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_203 = 203,

        /// <summary>
        /// 20.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 204, Name = "20.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_204 = 204,

        /// <summary>
        /// 20.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 205, Name = "20.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_205 = 205,

        /// <summary>
        /// 20.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 206, Name = "20.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_206 = 206,

        /// <summary>
        /// 20.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 207, Name = "20.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_207 = 207,

        /// <summary>
        /// 20.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 208, Name = "20.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_208 = 208,

        /// <summary>
        /// 20.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 209, Name = "20.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_209 = 209,

        /// <summary>
        /// 21 ms.
        /// </summary>
        [DevicePropertyValue(Order = 210, Name = "21 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_210 = 210,

        /// <summary>
        /// 21.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 211, Name = "21.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_211 = 211,

        /// <summary>
        /// 21.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 212, Name = "21.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_212 = 212,

        /// <summary>
        /// 21.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 213, Name = "21.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_213 = 213,

        /// <summary>
        /// 21.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 214, Name = "21.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_214 = 214,

        /// <summary>
        /// 21.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 215, Name = "21.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_215 = 215,

        /// <summary>
        /// 21.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 216, Name = "21.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_216 = 216,

        /// <summary>
        /// 21.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 217, Name = "21.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_217 = 217,

        /// <summary>
        /// 21.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 218, Name = "21.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_218 = 218,

        /// <summary>
        /// 21.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 219, Name = "21.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_219 = 219,

        /// <summary>
        /// 22 ms.
        /// </summary>
        [DevicePropertyValue(Order = 220, Name = "22 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_220 = 220,

        /// <summary>
        /// 22.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 221, Name = "22.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_221 = 221,

        /// <summary>
        /// 22.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 222, Name = "22.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_222 = 222,

        /// <summary>
        /// 22.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 223, Name = "22.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_223 = 223,

        /// <summary>
        /// 22.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 224, Name = "22.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_224 = 224,

        /// <summary>
        /// 22.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 225, Name = "22.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_225 = 225,

        /// <summary>
        /// 22.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 226, Name = "22.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_226 = 226,

        /// <summary>
        /// 22.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 227, Name = "22.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_227 = 227,

        /// <summary>
        /// 22.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 228, Name = "22.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_228 = 228,

        /// <summary>
        /// 22.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 229, Name = "22.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_229 = 229,

        /// <summary>
        /// 23 ms.
        /// </summary>
        [DevicePropertyValue(Order = 230, Name = "23 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_230 = 230,

        /// <summary>
        /// 23.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 231, Name = "23.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_231 = 231,
        
        /// <summary>
        /// 23.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 232, Name = "23.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_232 = 232,

        /// <summary>
        /// 23.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 233, Name = "23.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_233 = 233,

        /// <summary>
        /// 23.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 234, Name = "23.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_234 = 234,

        /// <summary>
        /// 23.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 235, Name = "23.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_235 = 235,

        /// <summary>
        /// 23.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 236, Name = "23.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_236 = 236,

        /// <summary>
        /// 23.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 237, Name = "23.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_237 = 237,

        /// <summary>
        /// 23.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 238, Name = "23.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_238 = 238,

        /// <summary>
        /// 23.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 239, Name = "23.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_239 = 239,

        /// <summary>
        /// 24 ms.
        /// </summary>
        [DevicePropertyValue(Order = 240, Name = "24 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_240 = 240,

        /// <summary>
        /// 24.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 241, Name = "24.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_241 = 241,

        /// <summary>
        /// 24.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 242, Name = "24.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_242 = 242,

        /// <summary>
        /// 24.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 243, Name = "24.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_243 = 243,

        /// <summary>
        /// 24.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 244, Name = "24.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_244 = 244,

        /// <summary>
        /// 24.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 245, Name = "24.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_245 = 245,

        /// <summary>
        /// 24.6 ms.
        /// </summary>
        [DevicePropertyValue(Order = 246, Name = "24.6 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_246 = 246,

        /// <summary>
        /// 24.7 ms.
        /// </summary>
        [DevicePropertyValue(Order = 247, Name = "24.7 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_247 = 247,

        /// <summary>
        /// 24.8 ms.
        /// </summary>
        [DevicePropertyValue(Order = 248, Name = "24.8 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_248 = 248,

        /// <summary>
        /// 24.9 ms.
        /// </summary>
        [DevicePropertyValue(Order = 249, Name = "24.9 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_249 = 249,

        /// <summary>
        /// 25 ms.
        /// </summary>
        [DevicePropertyValue(Order = 250, Name = "25 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_250 = 250,

        /// <summary>
        /// 25.1 ms.
        /// </summary>
        [DevicePropertyValue(Order = 251, Name = "25.1 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_251 = 251,

        /// <summary>
        /// 25.2 ms.
        /// </summary>
        [DevicePropertyValue(Order = 252, Name = "25.2 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_252 = 252,
        
        /// <summary>
        /// 25.3 ms.
        /// </summary>
        [DevicePropertyValue(Order = 253, Name = "25.3 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_253 = 253,
        
        /// <summary>
        /// 25.4 ms.
        /// </summary>
        [DevicePropertyValue(Order = 254, Name = "25.4 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_254 = 254,
        
        /// <summary>
        /// 25.5 ms.
        /// </summary>
        [DevicePropertyValue(Order = 255, Name = "25.5 ms", Description = "milliseconds")]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
        [DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000000)]
        Value_255 = 255,

        #endregion
    }
}
