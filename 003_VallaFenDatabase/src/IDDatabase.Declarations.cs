/*
 * Declares the shared static state and nested types of the partial IDDatabase class. It holds
 * schema-version thresholds (the time-account methods compare _version with
 * _taMinDatabaseVersion), a logger reference and format strings for user-facing messages. It also
 * defines an in-memory counter model of 128 groups, each with 64 access bytes, plus enums for
 * archive search, system combination, credit-sale operation and time-period filters.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using RALLARIO.LogFile;
using VallaFen.Core;
using VallaFen.Utils;

namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {
        /// <summary>
        /// Schema-version thresholds checked against the connected database's version. The
        /// time-account methods, for example, skip all work while _version is below
        /// _taMinDatabaseVersion (77). The public ones are not readonly, so any code can change
        /// them for every instance.
        /// </summary>
        private static int _EHSminDatabaseVersion = 64;
        private static int _EHSminDatabaseVersionPlaceExtension = 76;
        public static int _minDatabaseVersion82 = 82;
        public static int _minDatabaseVersion84 = 84;
        public static int _minDatabaseVersion85 = 85;
        public static int _VeldadexMinDatabaseVersion = 79;
        private static int _taMinDatabaseVersion = 77;
        public static int TestCount = 10;

       private static Dictionary<string, string> _anonymizeCommands = null;

        // logovací třída
        private static LogFile _logFile = null;

        #region překladatelné texty

        /// <summary>
        /// Message templates in which {0} and {1} are string.Format placeholders, so each formatted
        /// use must supply that many arguments; rsErrorProcedure2, for example, needs a procedure
        /// name and a second value.
        /// </summary>
        [Translatable]
        static string rsErrorProcedure = "V proceduře \"{0}\" došlo k chybě.";
        [Translatable]
        static string rsNodeJoinNode = "Uzel nelze odstranit, jsou na něm závislé další uzly.";
        [Translatable]
        static string rsNodeJoinUser = "Uzel nelze odstranit, jsou na něm závislé osobní listy.";
        [Translatable]
        static string rsErrorProcedure2 = "V proceduře \"{0}\" došlo k chybě {1}.";
        [Translatable]
        static string rsErrorStoreProcedure = "Chyba při provádění uložené procedury ({0})";
        [Translatable]
        static string rsErrorExpire = "V databázi nebyl nalezen příznak používání expirační doby.";
        [Translatable]
        static string rsErrorInteli = "V databázi nebyl nalezen údaj definice použití inteligentního nahrávání karet.";
        [Translatable]
        static string rsErrorIPAdress = "V databázi nebyla nalezena IPAdresa iServeru.";
        [Translatable]
        static string rsErrorPort = "V databázi nebyl nalezen IP port iServeru.";
        [Translatable]
        static string rsErrorLenghtCode = "V databázi nebyla nalezena délka kódu identifikačních médií.";
        [Translatable]
        static string rsErrorNoTime = "Není zadána jedna z krajních hodnot časového intervalu.";
        [Translatable]
        static string rsSettingSystem = "nastavení systému";
        [Translatable]
        static string rsAbsence = "Nepřítomnost";
        [Translatable]
        static string rsPresence = "Přítomnost";
        [Translatable]
        static string rsPasswordsCannotBeUnhashed = "Passwords cannot be unhashed.";
        [Translatable]
        static string rsPatrolNameTemplate = "Patrol #{0}";
        #endregion

        public class GroupData
        {
            public byte Usr; 
            /// <summary>
            /// Holds one access byte per hardware address, 64 in all; GetAccessToAddress reads only
            /// the low seven bits of each byte.
            /// </summary>
            public byte[] AccessData = new byte[64]; //(přístupová práva)
            public GroupData()
            {
            }
        }

        public class Counter
        {
            public byte SystemID; //Identifikační číslo systému
            public int CardsCount; //Počet karet
            public int DisabledCardsCount; //Počet zablokovaných karet
            public int Flags; //Příznaky
            public byte GroupsCount; //Počet skupin
            public string Name = string.Empty;
            public GroupData[] Groups = new GroupData[128];
            public int[] ReaderCounters = new int[64];
            public int[] DisabledCounters = new int[64];
            public List<int> Readers = new List<int>();

            /// <summary>
            /// Fills all 128 group slots, so GetAccessToAddress never meets a null entry. It also
            /// starts each of the 64 reader counters at 2 and each disabled counter at 0.
            /// </summary>
            public Counter()
            {
                for (int i = 0; i < Groups.Length; i++)
                {
                    Groups[i] = new GroupData();
                }

                for (int i = 0; i < ReaderCounters.Length; i++)
                {
                    ReaderCounters[i] = 2;
                    DisabledCounters[i] = 0;
                }
            }

            /// <summary>
            /// Returns -1 for a group outside 0..127, which is the index range of Groups. Otherwise
            /// it returns the access byte with its top bit masked off, e.g. 0xC5 gives 0x45 (69).
            /// hwAddress is not range-checked, so a value outside 0..63 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public int GetAccessToAddress(int group, int hwAddress)
            {
                if (group < 0 || group > 127)
                {
                    return -1;
                }
                return Groups[@group].AccessData[hwAddress] & 0x7F;
            }
        }

        /// <summary>
        /// Members take implicit values 0 to 8 in declaration order, so inserting a member shifts
        /// the value of every later one.
        /// </summary>
        public enum ArchiveSearchType
        {
            General,
            Module,
            ControllerEvent,
            NetworkEvent,
            PartitionEvent,
            ModuleAndEvent,
            Person,
            Card,
            Controller
        }

        public enum SystemCombination
        {
            None,
            APSKeyOnly,
            NonAPSKeyOnly,
            Combined
        }

        /// <summary>
        /// The explicit values do not follow declaration order: Brutto is 1, Cancelled 2 and Netto
        /// 3. Reordering the members keeps these numbers.
        /// </summary>
        public enum CRCreditSellOperationType
        {
            Brutto = 1,
            Netto = 3,
            Cancelled = 2
        }

        /// <summary>
        /// Values are explicit, with Yesterday at 5 after Custom at 4, so a new member needs a free
        /// number rather than just a position.
        /// </summary>
        public enum TimePeriodFilterSettings
        {
            LastDay = 0,
            LastWeek = 1,
            LastMonth = 2,
            AllEvents = 3,
            Custom = 4,
            Yesterday = 5
        }
    }
}
