/*
 * Describes one holiday as a day and month with an Id and a name, where Id, Day, Month and Name
 * are marked XmlSerializable for the XmlLoadSave base. Setters mark the holiday changed only when
 * the value differs. The static EasterMonday and EasterFriday methods compute the movable Easter
 * dates for a given year. They return holidays with Id 0, named from the translatable strings
 * after LoadStrings. BinaryData packs month and day into two bytes for the collection's plain-data
 * export.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using RALLARIO.Winform.Translations;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    #region IDHoliday

    public class IDHoliday : XmlLoadSave, IComparer, ITranslatable
    {
        #region Translatable

        [Translatable]
        public static string rsEaster = "Velikonoce";

        [Translatable]
        public static string rsEasterMonday = "Velikonoční pondělí";

        [Translatable]
        public static string rsEasterFriday = "Velký pátek";

        [Translatable]
        public static string rsErrorNoCompareHoliday = "Porovnání lze provést jen mezi instancemi třídy 'IDHoliday'.";
        #endregion

        #region Konstruktory

        public IDHoliday() : base()
        {
        }

        /// <summary>
        /// Writes the fields directly, so the holiday keeps its initial Changed value of true.
        /// </summary>
        public IDHoliday(int id, byte day, byte month, string name) : this()
        {
            _id = id;
            _day = day;
            _month = month;
            _name = name;
        }
        #endregion

        #region XmlSerializable photoperties Id, Day, Month, Name

        private int _id;

        [XmlSerializable]
        public int Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    _changed = true;
                }
            }
        }

        private byte _day;

        [XmlSerializable]
        public byte Day
        {
            get { return _day; }
            set
            {
                if (_day != value)
                {
                    _day = value;
                    _changed = true;
                }
            }
        }

        private byte _month;

        [XmlSerializable]
        public byte Month
        {
            get { return _month; }
            set
            {
                if (_month != value)
                {
                    _month = value;
                    _changed = true;
                }
            }
        }
        #endregion

        #region ITranslatable Members

        public NameValueCollection GetNames()
        {
            NameValueCollection names =
                TranslationManager.GetNames(this);

            return names;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }
        #endregion

        #region XmlSerializable Name

        private string _name = "";

        [XmlSerializable]
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    _changed = true;
                }
            }
        }
        #endregion

        #region Changed

        private bool _changed = true;
        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }
        #endregion

        #region IComparer Members

        /// <summary>
        /// Passes this as the first argument, so value must be an IDHoliday, or an
        /// ArgumentException naming parameter y is thrown.
        /// </summary>
        public int CompareTo(object value)
        {
            return Compare(this, value);
        }

        /// <summary>
        /// Orders by Id, then Day, then Month, then Name, returning at the first difference.
        /// Because Day comes before Month, two Id 0 holidays on 1 May and 2 January order 1 May
        /// first.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (!(x is IDHoliday))
                throw new ArgumentException(rsErrorNoCompareHoliday, "x");

            if (!(y is IDHoliday))
                throw new ArgumentException(rsErrorNoCompareHoliday, "y");

            int c = (x as IDHoliday).Id - (y as IDHoliday).Id;
            if (c != 0)
                return c;

            c = (x as IDHoliday).Day - (y as IDHoliday).Day;
            if (c != 0)
                return c;

            c = (x as IDHoliday).Month - (y as IDHoliday).Month;
            if (c != 0)
                return c;

            // string.Compare is culture-sensitive and treats null as smaller than any string.
            c = string.Compare((x as IDHoliday).Name, (y as IDHoliday).Name);
            return c;
        }
        #endregion

        #region EasterMonday

        public static IDHoliday EasterMonday(int year)
        {
            // Computes Easter Sunday as a month and date. For 2024 the steps give a 10, b 20, t 5,
            // q 6, m 4, r 4, x 1 and diff 3.
            int a = year % 19;
            int b = year / 100;
            int t = b / 4;
            int q = (8 * b + 13) / 25;
            int m = (b - t - q + 19 * a + 15) % 30;
            int r = m - (m / 28) * (1 - (m / 28) * (29 / (m + 1)) * ((21 - a) / 11));
            int x = (year + (year / 4) + r + 2 - b + t) % 7;
            int diff = r - x;
            // A diff of 4 or more moves the date into April, with Month 4 and Date equal to diff
            // minus 3. For 2024, diff 3 gives March 31.
            int Month = 3 + (diff + 40) / 44;
            int Date = diff + 28 - 31 * (Month / 4);

            int iYear = year;

            DateTime dtEasterMonday = new DateTime(iYear, Month, Date);

            // Metoda vraci datum Pondeli
            while ((int)dtEasterMonday.DayOfWeek != 0) // 0 - Nedele; 1 - Pondeli
                dtEasterMonday = dtEasterMonday.AddDays(1);

            // The loop leaves the date on its Sunday, and March 31, 2024 needs no step. This added
            // day gives Monday, April 1.
            dtEasterMonday = dtEasterMonday.AddDays(1);

            IDHoliday d = new IDHoliday(0, (byte)dtEasterMonday.Day, (byte)dtEasterMonday.Month, string.Empty);          
            // LoadStrings runs before Name is set, so the name is whatever rsEasterMonday holds
            // once the strings are loaded.
            d.LoadStrings();
            d.Name = IDHoliday.rsEasterMonday;

            return d;
        }
        #endregion

        #region EasterFriday

        public static IDHoliday EasterFriday(int year)
        {
            IDHoliday easterMonday = EasterMonday(year);

            // Rebuilds Monday's date in the requested year and steps back three days to Friday.
            // For 2024, April 1 becomes March 29.
            DateTime dtEasterMonday = new DateTime(year, easterMonday.Month, easterMonday.Day);
            DateTime dtEasterFriday = dtEasterMonday.AddDays(-3);
            
            IDHoliday d = new IDHoliday(0, (byte)dtEasterFriday.Day, (byte)dtEasterFriday.Month, string.Empty);
            d.LoadStrings();
            d.Name = IDHoliday.rsEasterFriday;

            return d;
        }
        #endregion

        public Byte[] BinaryData
        {
            get
            {
                Byte[] tmp = new byte[2];
                // Month comes first and day second, so 26 December gives the bytes 12 and 26.
                tmp[0] = (Byte)this.Month;
                tmp[1] = (Byte)this.Day;
                return tmp;
            }
        }
    }
    #endregion
}
