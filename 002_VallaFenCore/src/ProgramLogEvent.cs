/*
 * Holds one entry of the program's audit log: when it happened, who did it, which operation and
 * which record. The two static collections are shared by every instance and must be filled with
 * texts before the description methods are used. RecordTypeDescription and OperationDescription
 * map a numeric code to a fixed key and look up the text under that key. Codes with no case fall
 * back to a generic text with the number appended.
 */
using System;
using System.Collections.Specialized;

namespace VallaFen.Core
{
	/// <summary>
	/// Reprezentuje objekt Event.
	/// </summary>
	public class ProgramLogEvent
	{
		private DateTime _eventDateTime = DateTime.MinValue;
		private int _userId = 0;
		private int _operation = 0;
		private int _recordType = 0;
		private int _recordId = 0;
		private string _recordName = String.Empty;
		private string _userName = String.Empty;

		/// <summary>
		/// Shared across the whole process. RecordTypeDescription reads it only when it holds
		/// exactly 11 entries, so a partly loaded set yields "?" for every code.
		/// </summary>
		static public NameValueCollection nvRecordTypeDescription = new NameValueCollection();
		/// <summary>
		/// No count check guards this collection. A missing key gives null from
		/// NameValueCollection, which concatenates as nothing, so while the collection is empty,
		/// code 99 turns into just " 99".
		/// </summary>
		static public NameValueCollection nvOperationDescription = new NameValueCollection();

		public ProgramLogEvent()
		{

		}

		/// <summary>
		/// RecordName and UserName are not parameters here and keep their empty defaults until set.
		/// </summary>
		public ProgramLogEvent(DateTime eventDateTime,
			 int userId,
			 int operation,
			 int recordType,
			 int recordId)
		{
			_eventDateTime = eventDateTime;
			_userId = userId;
			_operation = operation;
			_recordType = recordType;
			_recordId = recordId;
		}

		public DateTime EventDateTime
		{
			get { return _eventDateTime; }
			set { _eventDateTime = value; }
		}

		public int UserId
		{
			get { return _userId; }
			set { _userId = value; }
		}

		public int Operation
		{
			get { return _operation; }
			set { _operation = value; }
		}

		public int RecordType
		{
			get { return _recordType; }
			set { _recordType = value; }
		}

		public int RecordId
		{
			get { return _recordId; }
			set { _recordId = value; }
		}

		public string RecordName
		{
			get { return _recordName; }
			set { _recordName = value; }
		}

		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}

		/// <summary>
		/// Looks texts up by fixed key names rather than by position, so only the count and the
		/// keys matter, not the order of entries in the collection.
		/// </summary>
		static public string RecordTypeDescription(int index)
		{
			// The check is on count alone: 11 entries with one wrong key still pass, and that
			// key's lookup then returns null.
			if (nvRecordTypeDescription.Count != 11)
				return "?";
			switch (index)
			{
				case 0:
					return nvRecordTypeDescription["rtdSystem"];

				case 1:
					return nvRecordTypeDescription["rtdNode"];

				case (2):
					return nvRecordTypeDescription["rtdPerson"];

				case (3):
					return nvRecordTypeDescription["rtdKart"];

				case (4):
					return nvRecordTypeDescription["rtdReason"];

				case (5):
					return nvRecordTypeDescription["rtdAccessGroup"];

				case (6):
					return nvRecordTypeDescription["rtdTimePlan"];

				case (7):
					return nvRecordTypeDescription["rtdHoliday"];

				case (8):
					return nvRecordTypeDescription["rtdModule"];

				// Code 9 has no case. Like negatives and values above 10, it falls to the default
				// branch, so 9 gives the rtdOtherRecord text followed by " 9".
				case (10):
					return nvRecordTypeDescription["rtdCamera"];

				default:
					return nvRecordTypeDescription["rtdOtherRecord"] + " " + index;
			}
		}

		/// <summary>
		/// Codes are written in hex. Codes 8 to 10 (0x8 to 0xA) and 16 (0x10) have no case, and
		/// neither do 0, negatives or anything above 0x28; all of them take the default branch.
		/// </summary>
		static public string OperationDescription(int index)
		{
			switch (index)
			{
				case ((int)0x00000001): return nvOperationDescription["odNew"];
				case ((int)0x00000002): return nvOperationDescription["odEdit"];
				case ((int)0x00000003): return nvOperationDescription["odDelete"];
				case ((int)0x00000004): return nvOperationDescription["odJoinPersonNode"];
				case ((int)0x00000005): return nvOperationDescription["odJoinKart"];
				case ((int)0x00000006): return nvOperationDescription["odJoinNode"];
				case ((int)0x00000007): return nvOperationDescription["odDeleteKart"];
				case ((int)0x0000000B): return nvOperationDescription["odUnassignCard"];
				case ((int)0x0000000C): return nvOperationDescription["odJoinGroup"];
				case ((int)0x0000000D): return nvOperationDescription["odDeleteGroup"];
				case ((int)0x0000000E): return nvOperationDescription["odJoinPerson"];
				case ((int)0x0000000F): return nvOperationDescription["odDeletePerson"];
				case ((int)0x00000011): return nvOperationDescription["odDeleteNode"];
				case ((int)0x00000012): return nvOperationDescription["odChangeSetting"];
				case ((int)0x00000013): return nvOperationDescription["odLogin"];
				case ((int)0x00000014): return nvOperationDescription["odLogout"];
				case ((int)0x00000015): return nvOperationDescription["odRemoveAllGroups"];
				case ((int)0x00000016): return nvOperationDescription["odPWDChange"];
				case ((int)0x00000017): return nvOperationDescription["odAccessGroupAssignedToFolder"];
				case ((int)0x00000018): return nvOperationDescription["odFolderAssignedToAccessGroup"];
				case ((int)0x00000019): return nvOperationDescription["odAccessGroupRemovedFromFolder"];
				case ((int)0x0000001A): return nvOperationDescription["odFolderRemovedFromAccessGroup"];
				case ((int)0x0000001B): return nvOperationDescription["odScheduleAssignedToFolder"];
				case ((int)0x0000001C): return nvOperationDescription["odFolderAssignedToSchedule"];
				case ((int)0x0000001D): return nvOperationDescription["odScheduleRemovedFromFolder"];
				case ((int)0x0000001E): return nvOperationDescription["odFolderRemovedFromSchedule"];
				case ((int)0x0000001F): return nvOperationDescription["odUserRestored"];
				case ((int)0x00000020): return nvOperationDescription["odTourRemovedFromScenario"];
				case ((int)0x00000021): return nvOperationDescription["odGTReaderVisualizationChanged"];
				case ((int)0x00000022): return nvOperationDescription["odTourAssignedToScenario"];
				case ((int)0x00000023): return nvOperationDescription["odUserAssignedToTour"];
				case ((int)0x00000024): return nvOperationDescription["odCheckpointRouteAssignmentChanged"];
				case ((int)0x00000025): return nvOperationDescription["odTourCheckpointCanceled"];
				case ((int)0x00000026): return nvOperationDescription["odPathFromCheckpointDeleted"];
				case ((int)0x00000027): return nvOperationDescription["odPathFromChackpointSaved"];
				case ((int)0x00000028): return nvOperationDescription["odPathFromCheckpointChanged"];
				default: return nvOperationDescription["odOtherOperation"] + " " + index;
			}
		}
	}
}
