/*
 * Defines every selectable keypad backlight timeout as an Int32 enum member numbered 1 through
 * 255. Each member carries display data (an Order, a Name label and a Description), one
 * availability entry for each of two device types, and a minimum firmware number. Only Value_001
 * has an explicit value; each later member is the previous one plus one, so a member's stored
 * integer, its Order and the number in its label are always the same. Members 1 to 254 are
 * labelled as that many seconds, and 255 is labelled Always ON. Every member is marked available
 * on both WRE120 and WRE121K with a firmware minimum of 0u. No member has the value 0.
 */
using System;
using Newtonsoft.Json;
using RALLARIO.Localization;

namespace RALLARIO.SDK {
	/// <summary>
	/// Enumeration of supported values for the Keypad backlight timeout
	/// </summary>
	[Translatable]
	public enum KeypadBacklightTimeoutRange : Int32 {
		/// <summary>
		/// Ranges from value to value text and description
		/// </summary>
		[DevicePropertyValueAttribute(Order=1, Name="1 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_001 = 1,
		/// <summary>
		/// Value_002 has no initializer, so C# gives it the previous value plus one: 1 + 1 = 2.
		/// Every later member gets its value the same way. The numbers in the names, the Order
		/// values and the labels therefore match the stored integers only while members stay in
		/// this exact sequence with no gaps.
		/// </summary>
		[DevicePropertyValueAttribute(Order=2, Name="2 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_002,
		/// <summary>
		/// Order is 3 here, and the implicit value is also 3 (2 + 1). The whole table keeps Order
		/// equal to the integer value. Ranking by Order and ranking by numeric value give the same
		/// sequence, with Always ON last at 255.
		/// </summary>
		[DevicePropertyValueAttribute(Order=3, Name="3 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_003,
		/// <summary>
		/// For every member from 1 to 254, the Name text is the integer followed by " s" and the
		/// Description is "seconds"; only Value_255 differs. The label exists only as attribute
		/// data, so ToString on Value_004 returns the member name "Value_004", not "4 s".
		/// </summary>
		[DevicePropertyValueAttribute(Order=4, Name="4 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_004,
		/// <summary>
		/// Both availability attributes on this member, as on every member, set Available = true
		/// for WRE120 and for WRE121K. This table therefore removes no value for either device
		/// type. Limiting one value for one type means editing that member's own pair.
		/// </summary>
		[DevicePropertyValueAttribute(Order=5, Name="5 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_005,
		/// <summary>
		/// FWVersionUint32 is 0u on this member and on every other, which is the smallest value a
		/// uint can hold. No entry here sets a firmware minimum above zero. A value that needs
		/// newer firmware would need its own nonzero number on its own member.
		/// </summary>
		[DevicePropertyValueAttribute(Order=6, Name="6 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_006,
		/// <summary>
		/// Inserting a member anywhere before Value_255 shifts every following implicit value up by
		/// one. For example, a new member between Value_006 and Value_007 would take 7, and
		/// Value_007 would then store 8 while its label still reads "7 s". A new entry must keep
		/// the run contiguous or be given an explicit initializer.
		/// </summary>
		[DevicePropertyValueAttribute(Order=7, Name="7 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_007,
		/// <summary>
		/// No member maps to 0, yet default(KeypadBacklightTimeoutRange) and any field of this type
		/// left unset hold 0. Enum.IsDefined returns false for 0, and 0 has no attribute data
		/// attached. The smallest named choice is Value_001 at one second.
		/// </summary>
		[DevicePropertyValueAttribute(Order=8, Name="8 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_008,
		/// <summary>
		/// C# allows any Int32 to be cast to this type, so (KeypadBacklightTimeoutRange)256 or a
		/// negative number compiles and runs without error but matches no member. Only 1 through
		/// 255 resolve to a name, as 9 resolves to Value_009.
		/// </summary>
		[DevicePropertyValueAttribute(Order=9, Name="9 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_009,
		/// <summary>
		/// Names are zero-padded to three digits, so under ordinal string comparison "Value_009"
		/// sorts before "Value_010", matching numeric order. Without the padding, "Value_10" would
		/// sort before "Value_9" because '1' precedes '9'.
		/// </summary>
		[DevicePropertyValueAttribute(Order=10, Name="10 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_010,
		/// <summary>
		/// Enum.Parse accepts either the member name or a numeric string, so "Value_011" and "11"
		/// both give Value_011. The display label "11 s" is neither, and parsing it fails.
		/// </summary>
		[DevicePropertyValueAttribute(Order=11, Name="11 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_011,
		/// <summary>
		/// Enum.GetValues returns members sorted by their underlying value, so it yields Value_001
		/// first and Value_255 last. That is the same order the Order attribute gives.
		/// </summary>
		[DevicePropertyValueAttribute(Order=12, Name="12 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_012,
		[DevicePropertyValueAttribute(Order=13, Name="13 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_013,
		[DevicePropertyValueAttribute(Order=14, Name="14 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_014,
		/// <summary>
		/// Value_015 stores 15, from the explicit 1 plus 14 implicit increments. Casting it back,
		/// (int)KeypadBacklightTimeoutRange.Value_015 gives 15.
		/// </summary>
		[DevicePropertyValueAttribute(Order=15, Name="15 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_015,
		[DevicePropertyValueAttribute(Order=16, Name="16 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_016,
		[DevicePropertyValueAttribute(Order=17, Name="17 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_017,
		[DevicePropertyValueAttribute(Order=18, Name="18 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_018,
		[DevicePropertyValueAttribute(Order=19, Name="19 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_019,
		/// <summary>
		/// Value_020 stores 20, from 1 + 19 increments. Each member carries the same four
		/// attributes in the same layout. A new member stays consistent by copying a neighbour and
		/// changing only the name suffix, the Order and the number in the Name text.
		/// </summary>
		[DevicePropertyValueAttribute(Order=20, Name="20 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_020,
		[DevicePropertyValueAttribute(Order=21, Name="21 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_021,
		[DevicePropertyValueAttribute(Order=22, Name="22 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_022,
		[DevicePropertyValueAttribute(Order=23, Name="23 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_023,
		[DevicePropertyValueAttribute(Order=24, Name="24 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_024,
		[DevicePropertyValueAttribute(Order=25, Name="25 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_025,
		[DevicePropertyValueAttribute(Order=26, Name="26 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_026,
		[DevicePropertyValueAttribute(Order=27, Name="27 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_027,
		[DevicePropertyValueAttribute(Order=28, Name="28 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_028,
		[DevicePropertyValueAttribute(Order=29, Name="29 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_029,
		/// <summary>
		/// Value_030 holds 30, labelled "30 s", which is half a minute. For every member up to
		/// Value_254, the stored integer equals the number of seconds shown in its label.
		/// </summary>
		[DevicePropertyValueAttribute(Order=30, Name="30 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_030,
		[DevicePropertyValueAttribute(Order=31, Name="31 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_031,
		[DevicePropertyValueAttribute(Order=32, Name="32 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_032,
		[DevicePropertyValueAttribute(Order=33, Name="33 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_033,
		[DevicePropertyValueAttribute(Order=34, Name="34 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_034,
		[DevicePropertyValueAttribute(Order=35, Name="35 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_035,
		[DevicePropertyValueAttribute(Order=36, Name="36 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_036,
		[DevicePropertyValueAttribute(Order=37, Name="37 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_037,
		[DevicePropertyValueAttribute(Order=38, Name="38 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_038,
		[DevicePropertyValueAttribute(Order=39, Name="39 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_039,
		/// <summary>
		/// Value_040 stores 40, and its Order is also 40. A mismatch between these two anywhere in
		/// the table would be the first sign that the sequence has been broken.
		/// </summary>
		[DevicePropertyValueAttribute(Order=40, Name="40 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_040,
		[DevicePropertyValueAttribute(Order=41, Name="41 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_041,
		[DevicePropertyValueAttribute(Order=42, Name="42 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_042,
		[DevicePropertyValueAttribute(Order=43, Name="43 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_043,
		[DevicePropertyValueAttribute(Order=44, Name="44 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_044,
		[DevicePropertyValueAttribute(Order=45, Name="45 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_045,
		[DevicePropertyValueAttribute(Order=46, Name="46 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_046,
		[DevicePropertyValueAttribute(Order=47, Name="47 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_047,
		[DevicePropertyValueAttribute(Order=48, Name="48 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_048,
		[DevicePropertyValueAttribute(Order=49, Name="49 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_049,
		/// <summary>
		/// Value_050 stores 50 (1 + 49). Its label "50 s" and its Description "seconds" follow the
		/// same pattern as every other timed entry.
		/// </summary>
		[DevicePropertyValueAttribute(Order=50, Name="50 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_050,
		[DevicePropertyValueAttribute(Order=51, Name="51 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_051,
		[DevicePropertyValueAttribute(Order=52, Name="52 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_052,
		[DevicePropertyValueAttribute(Order=53, Name="53 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_053,
		[DevicePropertyValueAttribute(Order=54, Name="54 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_054,
		[DevicePropertyValueAttribute(Order=55, Name="55 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_055,
		[DevicePropertyValueAttribute(Order=56, Name="56 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_056,
		[DevicePropertyValueAttribute(Order=57, Name="57 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_057,
		[DevicePropertyValueAttribute(Order=58, Name="58 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_058,
		[DevicePropertyValueAttribute(Order=59, Name="59 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_059,
		/// <summary>
		/// Value_060 stores 60, which is exactly one minute. The label still says "60 s": the table
		/// never switches to minutes, even past this point.
		/// </summary>
		[DevicePropertyValueAttribute(Order=60, Name="60 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_060,
		[DevicePropertyValueAttribute(Order=61, Name="61 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_061,
		[DevicePropertyValueAttribute(Order=62, Name="62 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_062,
		[DevicePropertyValueAttribute(Order=63, Name="63 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_063,
		[DevicePropertyValueAttribute(Order=64, Name="64 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_064,
		[DevicePropertyValueAttribute(Order=65, Name="65 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_065,
		[DevicePropertyValueAttribute(Order=66, Name="66 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_066,
		[DevicePropertyValueAttribute(Order=67, Name="67 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_067,
		[DevicePropertyValueAttribute(Order=68, Name="68 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_068,
		[DevicePropertyValueAttribute(Order=69, Name="69 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_069,
		/// <summary>
		/// Value_070 stores 70, labelled "70 s", which equals 1 minute 10 seconds.
		/// </summary>
		[DevicePropertyValueAttribute(Order=70, Name="70 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_070,
		[DevicePropertyValueAttribute(Order=71, Name="71 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_071,
		[DevicePropertyValueAttribute(Order=72, Name="72 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_072,
		[DevicePropertyValueAttribute(Order=73, Name="73 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_073,
		[DevicePropertyValueAttribute(Order=74, Name="74 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_074,
		[DevicePropertyValueAttribute(Order=75, Name="75 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_075,
		[DevicePropertyValueAttribute(Order=76, Name="76 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_076,
		[DevicePropertyValueAttribute(Order=77, Name="77 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_077,
		[DevicePropertyValueAttribute(Order=78, Name="78 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_078,
		[DevicePropertyValueAttribute(Order=79, Name="79 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_079,
		/// <summary>
		/// Value_080 stores 80, which is 1 minute 20 seconds, and its Order is 80.
		/// </summary>
		[DevicePropertyValueAttribute(Order=80, Name="80 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_080,
		[DevicePropertyValueAttribute(Order=81, Name="81 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_081,
		[DevicePropertyValueAttribute(Order=82, Name="82 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_082,
		[DevicePropertyValueAttribute(Order=83, Name="83 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_083,
		[DevicePropertyValueAttribute(Order=84, Name="84 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_084,
		[DevicePropertyValueAttribute(Order=85, Name="85 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_085,
		[DevicePropertyValueAttribute(Order=86, Name="86 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_086,
		[DevicePropertyValueAttribute(Order=87, Name="87 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_087,
		[DevicePropertyValueAttribute(Order=88, Name="88 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_088,
		[DevicePropertyValueAttribute(Order=89, Name="89 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_089,
		/// <summary>
		/// Value_090 stores 90, labelled "90 s", which equals 1 minute 30 seconds.
		/// </summary>
		[DevicePropertyValueAttribute(Order=90, Name="90 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_090,
		[DevicePropertyValueAttribute(Order=91, Name="91 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_091,
		[DevicePropertyValueAttribute(Order=92, Name="92 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_092,
		[DevicePropertyValueAttribute(Order=93, Name="93 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_093,
		[DevicePropertyValueAttribute(Order=94, Name="94 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_094,
		[DevicePropertyValueAttribute(Order=95, Name="95 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_095,
		[DevicePropertyValueAttribute(Order=96, Name="96 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_096,
		[DevicePropertyValueAttribute(Order=97, Name="97 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_097,
		[DevicePropertyValueAttribute(Order=98, Name="98 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_098,
		[DevicePropertyValueAttribute(Order=99, Name="99 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_099,
		/// <summary>
		/// Value_100 is the first member whose label has three digits. The names were already
		/// padded to three digits, so "Value_100" follows "Value_099" with no change in format,
		/// both numerically and as an ordinal string.
		/// </summary>
		[DevicePropertyValueAttribute(Order=100, Name="100 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_100,
		[DevicePropertyValueAttribute(Order=101, Name="101 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_101,
		[DevicePropertyValueAttribute(Order=102, Name="102 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_102,
		[DevicePropertyValueAttribute(Order=103, Name="103 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_103,
		[DevicePropertyValueAttribute(Order=104, Name="104 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_104,
		[DevicePropertyValueAttribute(Order=105, Name="105 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_105,
		[DevicePropertyValueAttribute(Order=106, Name="106 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_106,
		[DevicePropertyValueAttribute(Order=107, Name="107 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_107,
		[DevicePropertyValueAttribute(Order=108, Name="108 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_108,
		[DevicePropertyValueAttribute(Order=109, Name="109 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_109,
		/// <summary>
		/// Value_110 stores 110 (1 + 109 increments), which equals 1 minute 50 seconds.
		/// </summary>
		[DevicePropertyValueAttribute(Order=110, Name="110 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_110,
		[DevicePropertyValueAttribute(Order=111, Name="111 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_111,
		[DevicePropertyValueAttribute(Order=112, Name="112 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_112,
		[DevicePropertyValueAttribute(Order=113, Name="113 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_113,
		[DevicePropertyValueAttribute(Order=114, Name="114 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_114,
		[DevicePropertyValueAttribute(Order=115, Name="115 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_115,
		[DevicePropertyValueAttribute(Order=116, Name="116 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_116,
		[DevicePropertyValueAttribute(Order=117, Name="117 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_117,
		[DevicePropertyValueAttribute(Order=118, Name="118 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_118,
		[DevicePropertyValueAttribute(Order=119, Name="119 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_119,
		/// <summary>
		/// Value_120 stores 120, which is exactly two minutes, still labelled in seconds as "120
		/// s".
		/// </summary>
		[DevicePropertyValueAttribute(Order=120, Name="120 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_120,
		[DevicePropertyValueAttribute(Order=121, Name="121 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_121,
		[DevicePropertyValueAttribute(Order=122, Name="122 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_122,
		[DevicePropertyValueAttribute(Order=123, Name="123 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_123,
		[DevicePropertyValueAttribute(Order=124, Name="124 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_124,
		[DevicePropertyValueAttribute(Order=125, Name="125 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_125,
		[DevicePropertyValueAttribute(Order=126, Name="126 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_126,
		/// <summary>
		/// 127 is the largest value a signed 8-bit integer can hold, and from Value_128 onward the
		/// values exceed it. The underlying type here is Int32, so the enum itself stores 128 to
		/// 255 just as it stores the smaller values. The full range 1 to 255 fits within one
		/// unsigned byte.
		/// </summary>
		[DevicePropertyValueAttribute(Order=127, Name="127 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_127,
		[DevicePropertyValueAttribute(Order=128, Name="128 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_128,
		[DevicePropertyValueAttribute(Order=129, Name="129 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_129,
		/// <summary>
		/// Value_130 stores 130, which equals 2 minutes 10 seconds.
		/// </summary>
		[DevicePropertyValueAttribute(Order=130, Name="130 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_130,
		[DevicePropertyValueAttribute(Order=131, Name="131 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_131,
		[DevicePropertyValueAttribute(Order=132, Name="132 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_132,
		[DevicePropertyValueAttribute(Order=133, Name="133 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_133,
		[DevicePropertyValueAttribute(Order=134, Name="134 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_134,
		[DevicePropertyValueAttribute(Order=135, Name="135 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_135,
		[DevicePropertyValueAttribute(Order=136, Name="136 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_136,
		[DevicePropertyValueAttribute(Order=137, Name="137 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_137,
		[DevicePropertyValueAttribute(Order=138, Name="138 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_138,
		[DevicePropertyValueAttribute(Order=139, Name="139 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_139,
		/// <summary>
		/// Value_140 stores 140, labelled "140 s", which equals 2 minutes 20 seconds.
		/// </summary>
		[DevicePropertyValueAttribute(Order=140, Name="140 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_140,
		[DevicePropertyValueAttribute(Order=141, Name="141 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_141,
		[DevicePropertyValueAttribute(Order=142, Name="142 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_142,
		[DevicePropertyValueAttribute(Order=143, Name="143 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_143,
		[DevicePropertyValueAttribute(Order=144, Name="144 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_144,
		[DevicePropertyValueAttribute(Order=145, Name="145 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_145,
		[DevicePropertyValueAttribute(Order=146, Name="146 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_146,
		[DevicePropertyValueAttribute(Order=147, Name="147 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_147,
		[DevicePropertyValueAttribute(Order=148, Name="148 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_148,
		[DevicePropertyValueAttribute(Order=149, Name="149 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_149,
		/// <summary>
		/// Value_150 stores 150 (1 + 149 increments), which equals 2 minutes 30 seconds.
		/// </summary>
		[DevicePropertyValueAttribute(Order=150, Name="150 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_150,
		[DevicePropertyValueAttribute(Order=151, Name="151 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_151,
		[DevicePropertyValueAttribute(Order=152, Name="152 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_152,
		[DevicePropertyValueAttribute(Order=153, Name="153 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_153,
		[DevicePropertyValueAttribute(Order=154, Name="154 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_154,
		[DevicePropertyValueAttribute(Order=155, Name="155 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_155,
		[DevicePropertyValueAttribute(Order=156, Name="156 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_156,
		[DevicePropertyValueAttribute(Order=157, Name="157 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_157,
		[DevicePropertyValueAttribute(Order=158, Name="158 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_158,
		[DevicePropertyValueAttribute(Order=159, Name="159 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_159,
		/// <summary>
		/// Value_160 stores 160, which equals 2 minutes 40 seconds, and its Order is also 160.
		/// </summary>
		[DevicePropertyValueAttribute(Order=160, Name="160 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_160,
		[DevicePropertyValueAttribute(Order=161, Name="161 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_161,
		[DevicePropertyValueAttribute(Order=162, Name="162 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_162,
		[DevicePropertyValueAttribute(Order=163, Name="163 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_163,
		[DevicePropertyValueAttribute(Order=164, Name="164 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_164,
		[DevicePropertyValueAttribute(Order=165, Name="165 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_165,
		[DevicePropertyValueAttribute(Order=166, Name="166 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_166,
		[DevicePropertyValueAttribute(Order=167, Name="167 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_167,
		[DevicePropertyValueAttribute(Order=168, Name="168 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_168,
		[DevicePropertyValueAttribute(Order=169, Name="169 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_169,
		/// <summary>
		/// Value_170 stores 170, which equals 2 minutes 50 seconds.
		/// </summary>
		[DevicePropertyValueAttribute(Order=170, Name="170 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_170,
		[DevicePropertyValueAttribute(Order=171, Name="171 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_171,
		[DevicePropertyValueAttribute(Order=172, Name="172 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_172,
		[DevicePropertyValueAttribute(Order=173, Name="173 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_173,
		[DevicePropertyValueAttribute(Order=174, Name="174 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_174,
		[DevicePropertyValueAttribute(Order=175, Name="175 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_175,
		[DevicePropertyValueAttribute(Order=176, Name="176 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_176,
		[DevicePropertyValueAttribute(Order=177, Name="177 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_177,
		[DevicePropertyValueAttribute(Order=178, Name="178 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_178,
		[DevicePropertyValueAttribute(Order=179, Name="179 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_179,
		/// <summary>
		/// Value_180 stores 180, which is exactly three minutes, labelled "180 s".
		/// </summary>
		[DevicePropertyValueAttribute(Order=180, Name="180 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_180,
		[DevicePropertyValueAttribute(Order=181, Name="181 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_181,
		[DevicePropertyValueAttribute(Order=182, Name="182 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_182,
		[DevicePropertyValueAttribute(Order=183, Name="183 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_183,
		[DevicePropertyValueAttribute(Order=184, Name="184 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_184,
		[DevicePropertyValueAttribute(Order=185, Name="185 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_185,
		[DevicePropertyValueAttribute(Order=186, Name="186 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_186,
		[DevicePropertyValueAttribute(Order=187, Name="187 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_187,
		[DevicePropertyValueAttribute(Order=188, Name="188 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_188,
		[DevicePropertyValueAttribute(Order=189, Name="189 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_189,
		/// <summary>
		/// Value_190 stores 190, which equals 3 minutes 10 seconds.
		/// </summary>
		[DevicePropertyValueAttribute(Order=190, Name="190 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_190,
		[DevicePropertyValueAttribute(Order=191, Name="191 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_191,
		[DevicePropertyValueAttribute(Order=192, Name="192 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_192,
		[DevicePropertyValueAttribute(Order=193, Name="193 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_193,
		[DevicePropertyValueAttribute(Order=194, Name="194 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_194,
		[DevicePropertyValueAttribute(Order=195, Name="195 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_195,
		[DevicePropertyValueAttribute(Order=196, Name="196 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_196,
		[DevicePropertyValueAttribute(Order=197, Name="197 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_197,
		[DevicePropertyValueAttribute(Order=198, Name="198 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_198,
		[DevicePropertyValueAttribute(Order=199, Name="199 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_199,
		/// <summary>
		/// Value_200 stores 200 (1 + 199 increments), which equals 3 minutes 20 seconds.
		/// </summary>
		[DevicePropertyValueAttribute(Order=200, Name="200 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_200,
		[DevicePropertyValueAttribute(Order=201, Name="201 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_201,
		[DevicePropertyValueAttribute(Order=202, Name="202 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_202,
		[DevicePropertyValueAttribute(Order=203, Name="203 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_203,
		[DevicePropertyValueAttribute(Order=204, Name="204 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_204,
		[DevicePropertyValueAttribute(Order=205, Name="205 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_205,
		[DevicePropertyValueAttribute(Order=206, Name="206 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_206,
		[DevicePropertyValueAttribute(Order=207, Name="207 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_207,
		[DevicePropertyValueAttribute(Order=208, Name="208 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_208,
		[DevicePropertyValueAttribute(Order=209, Name="209 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_209,
		/// <summary>
		/// Value_210 stores 210, which equals 3 minutes 30 seconds.
		/// </summary>
		[DevicePropertyValueAttribute(Order=210, Name="210 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_210,
		[DevicePropertyValueAttribute(Order=211, Name="211 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_211,
		[DevicePropertyValueAttribute(Order=212, Name="212 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_212,
		[DevicePropertyValueAttribute(Order=213, Name="213 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_213,
		[DevicePropertyValueAttribute(Order=214, Name="214 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_214,
		[DevicePropertyValueAttribute(Order=215, Name="215 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_215,
		[DevicePropertyValueAttribute(Order=216, Name="216 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_216,
		[DevicePropertyValueAttribute(Order=217, Name="217 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_217,
		[DevicePropertyValueAttribute(Order=218, Name="218 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_218,
		[DevicePropertyValueAttribute(Order=219, Name="219 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_219,
		/// <summary>
		/// Value_220 stores 220, labelled "220 s", which equals 3 minutes 40 seconds.
		/// </summary>
		[DevicePropertyValueAttribute(Order=220, Name="220 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_220,
		[DevicePropertyValueAttribute(Order=221, Name="221 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_221,
		[DevicePropertyValueAttribute(Order=222, Name="222 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_222,
		[DevicePropertyValueAttribute(Order=223, Name="223 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_223,
		[DevicePropertyValueAttribute(Order=224, Name="224 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_224,
		[DevicePropertyValueAttribute(Order=225, Name="225 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_225,
		[DevicePropertyValueAttribute(Order=226, Name="226 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_226,
		[DevicePropertyValueAttribute(Order=227, Name="227 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_227,
		[DevicePropertyValueAttribute(Order=228, Name="228 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_228,
		[DevicePropertyValueAttribute(Order=229, Name="229 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_229,
		/// <summary>
		/// Value_230 stores 230, which equals 3 minutes 50 seconds.
		/// </summary>
		[DevicePropertyValueAttribute(Order=230, Name="230 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_230,
		[DevicePropertyValueAttribute(Order=231, Name="231 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_231,
		[DevicePropertyValueAttribute(Order=232, Name="232 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_232,
		[DevicePropertyValueAttribute(Order=233, Name="233 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_233,
		[DevicePropertyValueAttribute(Order=234, Name="234 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_234,
		[DevicePropertyValueAttribute(Order=235, Name="235 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_235,
		[DevicePropertyValueAttribute(Order=236, Name="236 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_236,
		[DevicePropertyValueAttribute(Order=237, Name="237 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_237,
		[DevicePropertyValueAttribute(Order=238, Name="238 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_238,
		[DevicePropertyValueAttribute(Order=239, Name="239 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_239,
		/// <summary>
		/// Value_240 stores 240, which is exactly four minutes.
		/// </summary>
		[DevicePropertyValueAttribute(Order=240, Name="240 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_240,
		[DevicePropertyValueAttribute(Order=241, Name="241 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_241,
		[DevicePropertyValueAttribute(Order=242, Name="242 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_242,
		[DevicePropertyValueAttribute(Order=243, Name="243 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_243,
		[DevicePropertyValueAttribute(Order=244, Name="244 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_244,
		[DevicePropertyValueAttribute(Order=245, Name="245 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_245,
		[DevicePropertyValueAttribute(Order=246, Name="246 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_246,
		[DevicePropertyValueAttribute(Order=247, Name="247 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_247,
		[DevicePropertyValueAttribute(Order=248, Name="248 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_248,
		[DevicePropertyValueAttribute(Order=249, Name="249 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_249,
		/// <summary>
		/// Value_250 stores 250, which equals 4 minutes 10 seconds. Only four timed entries follow
		/// it.
		/// </summary>
		[DevicePropertyValueAttribute(Order=250, Name="250 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_250,
		[DevicePropertyValueAttribute(Order=251, Name="251 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_251,
		[DevicePropertyValueAttribute(Order=252, Name="252 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_252,
		[DevicePropertyValueAttribute(Order=253, Name="253 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_253,
		/// <summary>
		/// Value_254 is the last timed entry and the longest: 254 s, which is 4 minutes 14 seconds.
		/// Arithmetic that reads the stored integer as a count of seconds holds from 1 through 254
		/// only.
		/// </summary>
		[DevicePropertyValueAttribute(Order=254, Name="254 s", Description="seconds")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_254,
		/// <summary>
		/// Value_255 is the only member whose label is not a number of seconds; its Name is "Always
		/// ON" and its Description is a full sentence. Order 255 keeps it after the 254-second
		/// entry. It has no trailing comma, so a member added after it needs a comma here and, left
		/// implicit, would take 256.
		/// </summary>
		[DevicePropertyValueAttribute(Order=255, Name="Always ON", Description="The keypad backlight is always ON")]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE120, Available = true)]
		[DeviceTypePropertyValueAvailability(DeviceType = DeviceType.WRE121K, Available = true)]
		[MinFWVersionAvailability(FWVersionUint32 = 0u)]
		Value_255
	}
}
