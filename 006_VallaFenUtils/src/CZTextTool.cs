/*
 * Static helpers that turn program values into display text. Module types and alert levels map to
 * UtilsText strings, and month numbers map to current-culture month names. Item counts become a
 * phrase that follows Czech plural forms when the active language code is CS-CZ. A TimeSpan
 * becomes a signed hours-and-minutes string rounded to the minute. The methods share no state and
 * can be called in any order.
 */
using System;
using System.Globalization;
using VallaFen.Core;

namespace VallaFen.Utils
{
   public class CZTextTool
    {
        /// <summary>
        /// Each listed module type has its own text; any other value, such as a cast number with no
        /// case, returns an empty string instead of throwing.
        /// </summary>
        public static string ModuleTypeNames(IDModuleDefinition.IDModuleType type)
        {
          
            switch (type)
            {
                case IDModuleDefinition.IDModuleType.Controller:
                    return UtilsText.rsControlModule;
                case IDModuleDefinition.IDModuleType.IDSPartition:
                    return UtilsText.rsEZSModule;
                case IDModuleDefinition.IDModuleType.IOModule:
                    return UtilsText.rsInOutPutModule;
                case IDModuleDefinition.IDModuleType.PowerSupplyUnit:
                    return UtilsText.rsPowerModule;
                case IDModuleDefinition.IDModuleType.Reader:
                    return UtilsText.rsReaderModule;
                case IDModuleDefinition.IDModuleType.SoftwareModule:
                    return UtilsText.rsProgramingModule;
                case IDModuleDefinition.IDModuleType.Unknown:
                    return UtilsText.rsUnknownModule;
                case IDModuleDefinition.IDModuleType.KeyReader:
                    return UtilsText.rsKeyReader;
                case IDModuleDefinition.IDModuleType.CRT571:
                    return UtilsText.rsCRT571;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Takes a raw int, which is compared with the SecurityLevel members cast to int; any other
        /// number returns an empty string.
        /// </summary>
        public static string AlertLevelNames(int level)
        {
            switch (level)
            {
                case (int)IDAlerts.SecurityLevel.slNoAlert:
                    return UtilsText.rsAlertNone;
                case (int)IDAlerts.SecurityLevel.slInformation:
                    return UtilsText.rsAlertInfo;
                case (int)IDAlerts.SecurityLevel.slWarning:
                    return UtilsText.rsAlertVaring;
                case (int)IDAlerts.SecurityLevel.slAlarm:
                    return UtilsText.rsAlertAlarm;
                default:
                    return "";
            }
        }
        public static string MonthNames(int month)
        {
            // Month is 1-based: the pre-decrement turns 1 into index 0, so 1 gives the first
            // month, while a value below 1 gives a negative index and throws
            // IndexOutOfRangeException.
            return DateTimeFormatInfo.CurrentInfo.MonthNames[--month];
        }
        public static string DeleteItemsConfirmation(int count)
        {
            // A single item gets rsItem alone, without the number, in every language.
            if (count == 1)
            {
                return UtilsText.rsItem;
            }
            
            // Exact, case-sensitive comparison; a differently cased code takes the else branch.
            if (RALLARIO.Winform.Translations.TranslationManager.Manager.ActiveLanguage.Code == "CS-CZ")
            {
                // The tens digit is checked first, so 11 to 19 (and 111 to 119) take rsItems
                // although their last digit is 1 to 4: 12 gives "12 " + rsItems, while 22 reaches
                // the rsItems2 branch.
                if ((count / 10) % 10 == 1)
                {
                    return count.ToString() + " " + UtilsText.rsItems;
                }
                if (count % 10 == 1)
                {
                    return count.ToString() + " " + UtilsText.rsItems;
                }
                else if ((count % 10 == 2) || (count % 10 == 3) || (count % 10 == 4))
                {
                    // Last digit 2, 3 or 4 outside the teens, e.g. 2, 23 or 104.
                    return count.ToString() + " " + UtilsText.rsItems2;
                }
                else
                {
                    return count.ToString() + " " + UtilsText.rsItems;
                }
            }
            else 
            {
                // Outside CS-CZ only the text is returned, without the count.
                return UtilsText.rsItems;
            }
        }
        /// <summary>
        /// Rounds using only the Seconds component, then prints total hours and minutes with the
        /// opposite of the span's own sign.
        /// </summary>
        public static string TimeSpanToHHMM(TimeSpan ts)
        {
            // Under 30 seconds the seconds are dropped: 1h 5m 20s becomes 1h 5m.
            if (Math.Abs(ts.Seconds) < 30)
            {
                if (ts.Seconds > 0)
                {
                    ts -= TimeSpan.FromSeconds(ts.Seconds);
                }
                else
                {
                    ts += TimeSpan.FromSeconds(ts.Seconds);
                }
            }
            else
            {
                if (ts.Seconds > 0)
                {
                    // 1h 5m 40s gets 20s added and becomes 1h 6m.
                    ts += TimeSpan.FromSeconds(60 - ts.Seconds);
                }
                else
                {
                    // Here Seconds is -30 or less, so 60 + Seconds is the gap to the next whole
                    // minute: -5m 40s loses 20 more seconds and becomes -6m.
                    ts -= TimeSpan.FromSeconds(60 + ts.Seconds);
                }
            }
            if (ts < TimeSpan.Zero)
            {
                // Days fold into the hours, so 1 day 2h 5m prints 26:05; "00" pads to at least two
                // digits and allows more.
                return "+" + 
                    ((Math.Abs(ts.Days * 24) + Math.Abs(ts.Hours)).ToString("00")
                    + ":" + Math.Abs(ts.Minutes).ToString("00"));
            }
            else if (ts > TimeSpan.Zero)
            {
                // 1h 5m 40s ends as "-01:06".
                return "-" + 
                    ((Math.Abs(ts.Days * 24) + Math.Abs(ts.Hours)).ToString("00")
                    + ":" + Math.Abs(ts.Minutes).ToString("00"));
            }
            else
            {
                return "00:00";
            }
        }
    }
}
