/*
 * Enumerations for the core's system types, licence options, load modes, layer-control statuses,
 * shortcut keys, archive deletion, statuses, genders, card types, results and click actions. Most
 * members carry a Description attribute whose text can differ from the member name, as with
 * APS400, which holds "MLA200". Every value is set explicitly. Most enums give 0 to an Unknown or
 * None member, so a field of that type that was never assigned reads as that member.
 */
using System.ComponentModel;
using System.Linq;

namespace VallaFen.Core {
	public enum SystemTypes {
		[Description("(unknown)")]
		Unknown = 0,
		/// <summary>
		/// The Description text here and on the next two members is not the member name, so code
		/// that shows this text will not print "APS400", "APSminiPlus" or "APSKey".
		/// </summary>
		[Description("MLA200")]
		APS400 = 1,
		[Description("MLA100")]
		APSminiPlus = 2,
		[Description("MLA001")]
		APSKey = 3,
		[Description("Issuing Machines")]
		IssuingMachines = 4,
		[Description("JA100")]
		JA100 = 5,
		[Description("Simple system")]
		SimpleSystem = 6,
		[Description("Access")]
		Access = 7,
		[Description("Alarm system")]
		AlarmSystem = 8,
		[Description("SC10")]
		SC10 = 9,
		[Description("SC12")]
		SC12 = 10,
		[Description("SC32")]
		SC32 = 11,
		[Description("GT")]
		GT = 12,
		[Description("GT400")]
		GT400 = 13,
		[Description("O2000")]
		O2000 = 14,
	}


	/// <summary>
	/// Each non-zero member is a distinct single bit, so several licences can be held in one value
	/// with bitwise OR and tested with AND. For example, MLE | GS is 0x81, and 0x81 &amp; GS is
	/// non-zero. The type has no Flags attribute, so ToString on a combined value does not list
	/// member names.
	/// </summary>
	public enum SoftwareLicenseTypes {
		[Description("(no license)")]
		None = 0x0,
	/// <summary>
	/// 0x0001 : Basic system - max. 8 lines of modules.
	/// </summary>
		[Description("Basic system - max. 8 lines of modules")]
		MLE = 0x1,
		[Description("Up to 4 network lines of modules")]
		MLA = 0x2,
		[Description("Up to 128 lines of modules")]
		MLC = 0x4,
		[Description("Custom Numbering of Cards")]
		NDW = 0x8,
		[Description("Timezones - 7 timezones for each user")]
		VIS = 0x10,
		[Description("Date and time control for all access sights")]
		STUD = 0x20,
		[Description("Open access and togles")]
		OPN = 0x40,
		[Description("Graphical supervision mode")]
		GS = 0x80,
		[Description("Online Supervision mode - AL module connection")]
		ONLINE = 0x100,
		[Description("Remote working and time attendance")]
		TA = 0x200,
		[Description("Time Attendance Records")]
		REC = 0x400,
		[Description("Guard tour")]
		GT = 0x800,
		[Description("Direct voice digital messages")]
		DV = 0x1000,
		[Description("Parking Management")]
		PM = 0x2000,
		[Description("HiTouch control module")]
		HiT = 0x4000,
		[Description("HiTouch Pratum access")]
		HTP = 0x8000,
		[Description("MLA Height measurement")]
		HEA = 0x10000,
		[Description("MLA Climaspeed card reader")]
		CR = 0x20000,
		[Description("Essential Health & Safety")]
		EHS = 0x80000
	}

	public enum LoadStatus {
		[Description("(none)")]
		None = 0,
		[Description("Short")]
		Short = 1,
		[Description("Full")]
		Full = 2,
		[Description("Without Portrait")]
		WithoutPortrait = 3,
	}

	public enum GSStatuses {
		OK = 0,
		Warning = 1,
		Alarm = 2,
	}

	/// <summary>
	/// The value of each key member equals its key number: F1 is 1 and F12 is 12. None is 0.
	/// </summary>
	public enum GSShortcuts {
		None = 0,
		F1 = 1,
		F2 = 2,
		F3 = 3,
		F4 = 4,
		F5 = 5,
		F6 = 6,
		F7 = 7,
		F8 = 8,
		F9 = 9,
		F10 = 10,
		F11 = 11,
		F12 = 12,
	}

	public enum DeleteArchiveTypes {
    [Description("Images from reader cameras and IP cameras")]
    Images = 0,
    [Description("Events and images from cameras")]
    ImagesAndEvents = 1,
	}

	public enum EHSStatuses {
		Unknown = 0,
		Edited = 1,
		Inserted = 2,
		Approved = 3,
		Started = 4,
		Deleted = 5,
		Finished = 6,
		Expired = 7,
	}

	public enum Genders {
		[Description("(gender UNKNOWN)")]
		Unknown = 0,
		[Description("Male")]
		Male = 1,
		[Description("Female")]
		Female = 2,
	}

	public enum PersonalCardTypes {
		[Description("Personal")]
		Person = 0,
		[Description("Vehicle")]
		Vehicle = 1,
	}

	public enum LtrResults {
		[Description("(Unknown)")]
		Unknown = 0,
		[Description("Negative")]
		Negative = 1,
		[Description("Positive")]
		Positive = 2,
	}

	/// <summary>
	/// IGSControl exposes a property of this type, which gives each layer control one of these
	/// three click actions.
	/// </summary>
	public enum OnClickFunction {
		None = 0,
		Activate400UserEventOrMiniPlusOpenDoor = 1,
		OpenLayer = 2,
	}
}
