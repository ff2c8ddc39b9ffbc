/*
 * Holds the display texts for event types in static fields marked Translatable and maps numeric
 * event type ids to them. An instance serves as the ITranslatable object that is handed to
 * TranslationManager. The static GetEventDescription reads the fields on each call, so it returns
 * whatever text they hold at that moment.
 */
using System.Collections.Specialized;
using RALLARIO.Winform.Translations;

namespace SelriVex.PM.Controls
{
	public class GeneralTexts : ITranslatable
	{
		/// <summary>
		/// Fallback text, used only by the default branch of GetEventDescription for ids outside 1
		/// to 17.
		/// </summary>
		[Translatable]
		private static string rsDescriptionNotAvailable = "Event description not avalable";

		[Translatable]
		private static string rsEntryGranted = "Entry granted";
		[Translatable]
		private static string rsEntryDeniedFull = "Entry denied (full)";
		[Translatable]
		private static string rsExitGranted = "Exit granted";
		[Translatable]
		private static string rsExitDenied = "Exit denied";
		[Translatable]
		private static string rsEntryGrantedByOperator = "Entry granted by operator";
		[Translatable]
		private static string rsExitGrantedByOperator = "Exit granted by operator";
		[Translatable]
		private static string rsEntryDeniedUserIsNotMemberOfParkingGroup = "Entry denied (user is not a member of any parking group)";
		[Translatable]
		private static string rsExitDeniedUserIsNotMemberOfParkingGroup = "Exit denied (user is not a member of any parking group)";
		[Translatable]
		private static string rsEntryDeniedParkingGroupNotAllowedToTseThisParking = "Entry denied (parking group is not allowed to use this parking)";
		[Translatable]
		private static string rsExitDeniedParkingGroupNotAllowedToUseThisParking = "Exit denied (parking group is not allowed to use this parking)";
		[Translatable]
		private static string rsPMAuthorizationModuleStarted = "PM authorization module started";
		[Translatable]
		private static string rsPMAuthorizationModuleStopped = "PM authorization module stopped";
		[Translatable]
		private static string rsAccessDenied = "Access denied";
		[Translatable]
		private static string rsUserLoggedIn = "User logged in";
		[Translatable]
		private static string rsUserLoggedOut = "User logged out";
		[Translatable]
		private static string rsUserEventExecuted = "User event executed";
		[Translatable]
		private static string rsInventory = "Inventory";

		/// <summary>
		/// Both members pass the instance itself to TranslationManager, but the fields are static,
		/// so every instance shares the same strings.
		/// </summary>
		public NameValueCollection GetNames() { return TranslationManager.GetNames(this); }
		public void LoadStrings() { TranslationManager.LoadStrings(this); }
		/// <summary>
		/// Ids 1 to 10 are entry and exit outcomes, with even ids paired to the odd one before
		/// them; 11 to 17 cover module, login and other events. Each known id returns its field
		/// unchanged.
		/// </summary>
		public static string GetEventDescription(int idEventType)
		{
			switch (idEventType)
			{
				case 1: return rsEntryGranted;
				case 2: return rsEntryDeniedFull;

				case 3: return rsExitGranted;
				case 4: return rsExitDenied;

				case 5: return rsEntryGrantedByOperator;
				case 6: return rsExitGrantedByOperator;

				case 7: return rsEntryDeniedUserIsNotMemberOfParkingGroup;
				case 8: return rsExitDeniedUserIsNotMemberOfParkingGroup;

				case 9: return rsEntryDeniedParkingGroupNotAllowedToTseThisParking;
				case 10: return rsExitDeniedParkingGroupNotAllowedToUseThisParking;

				case 11: return rsPMAuthorizationModuleStarted;
				case 12: return rsPMAuthorizationModuleStopped;

				case 13: return rsAccessDenied;

				case 14: return rsUserLoggedIn;
				case 15: return rsUserLoggedOut;

				case 16: return rsUserEventExecuted;
				case 17: return rsInventory;

				default:
					// Unknown ids, including zero and negatives, keep the number in the text with
					// no space before it: id 42 gives the fallback text followed by "(42)".
					return rsDescriptionNotAvailable + "(" + idEventType.ToString() + ")";
			}
		}
	}
}
