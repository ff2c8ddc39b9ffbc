/*
 * Models a weekly time plan as an eight-by-four grid of hour and minute pairs and converts that
 * grid to and from the flat 64-byte block. The default constructor creates every slot first, so
 * the day properties and the BinaryData setter write into existing objects rather than create
 * them. Id, Number and Text set Changed only on a real change, while assigning BinaryData always
 * sets it. Plans order by Number through CompareTo.
 */
using System;
using System.Collections.Specialized;
using RALLARIO.Winform.Translations;

namespace VallaFen.Core
{
    /// <summary>
    /// A weekly time plan: for each day Monday to Sunday and for holidays two intervals, held as
    /// four times (from 1, to 1, from 2, to 2). BinaryData is the 64-byte Definice block laid out as
    /// the readers' schedule: the eight days in the order Monday..Sunday, Holiday, each four times of
    /// two bytes, hour then minute.
    /// </summary>
    public class IDTimePlan : IComparable, ITranslatable
    {
        [Translatable]
        public static string rsErrorCompareTimePlan = "Porovnání lze provést jen mezi instancemi třídy 'IDTimePlan'.";

        /// <summary>
        /// One time of a plan day; Text reads and writes it as "HH:mm".
        /// </summary>
        public class IDTimePlanTime
        {
            public byte Hour;
            public byte Minute;

            public string Text
            {
                // Both parts are padded to two digits: Hour 7 and Minute 5 give "07:05".
                get { return string.Format("{0:00}:{1:00}", Hour, Minute); }
                set
                {
                    // "8:30" gives Hour 8 and Minute 30; "8" alone gives Minute 0. byte.Parse
                    // throws on text that is not a whole number from 0 to 255.
                    string[] parts = value.Split(':');
                    Hour = byte.Parse(parts[0]);
                    Minute = parts.Length > 1 ? byte.Parse(parts[1]) : (byte)0;
                }
            }

            public override string ToString()
            {
                return Text;
            }
        }

        private int _id;
        private int _number;
        private string _text = "";
        private bool _changed = true;
        private object _tag;
        private IDTimePlanTime[][] _days = new IDTimePlanTime[8][];

        public IDTimePlan()
        {
            for (int d = 0; d < 8; d++)
            {
                _days[d] = new IDTimePlanTime[4];
                for (int t = 0; t < 4; t++)
                    _days[d][t] = new IDTimePlanTime();
            }
        }

        /// <summary>
        /// Runs the default constructor first so the slots exist before BinaryData writes into
        /// them; binaryData must hold at least 64 bytes.
        /// </summary>
        public IDTimePlan(int id, int number, string text, byte[] binaryData) : this()
        {
            _id = id;
            _number = number;
            _text = text;
            BinaryData = binaryData;
        }

        public int Id
        {
            get { return _id; }
            set { if (_id != value) { _id = value; _changed = true; } }
        }

        public int Number
        {
            get { return _number; }
            set { if (_number != value) { _number = value; _changed = true; } }
        }

        public string Text
        {
            get { return _text; }
            set { if (_text != value) { _text = value; _changed = true; } }
        }

        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// These return the live arrays, so editing an element changes the plan without setting
        /// Changed.
        /// </summary>
        public IDTimePlanTime[] Monday { get { return _days[0]; } }
        public IDTimePlanTime[] Tuesday { get { return _days[1]; } }
        public IDTimePlanTime[] Wednesday { get { return _days[2]; } }
        public IDTimePlanTime[] Thursday { get { return _days[3]; } }
        public IDTimePlanTime[] Friday { get { return _days[4]; } }
        public IDTimePlanTime[] Saturday { get { return _days[5]; } }
        public IDTimePlanTime[] Sunday { get { return _days[6]; } }
        public IDTimePlanTime[] Holiday { get { return _days[7]; } }

        public byte[] BinaryData
        {
            get
            {
                byte[] data = new byte[64];
                for (int d = 0; d < 8; d++)
                    for (int t = 0; t < 4; t++)
                    {
                        // Day d starts at byte d*8 and time t at offset t*2: Tuesday's second "to"
                        // time (d 1, t 3) lands in bytes 14 and 15.
                        data[d * 8 + t * 2] = _days[d][t].Hour;
                        data[d * 8 + t * 2 + 1] = _days[d][t].Minute;
                    }
                return data;
            }
            set
            {
                // Only the first 64 bytes are read; a null or shorter array throws, possibly after
                // some slots have already been overwritten.
                for (int d = 0; d < 8; d++)
                    for (int t = 0; t < 4; t++)
                    {
                        _days[d][t].Hour = value[d * 8 + t * 2];
                        _days[d][t].Minute = value[d * 8 + t * 2 + 1];
                    }
                // Set even when the bytes equal the ones already held.
                _changed = true;
            }
        }

        public int CompareTo(object obj)
        {
            if (!(obj is IDTimePlan))
                throw new ArgumentException(rsErrorCompareTimePlan);
            // Orders by Number; a null argument also fails the type test and throws
            // ArgumentException.
            return _number - (obj as IDTimePlan).Number;
        }

        public override string ToString()
        {
            return _text;
        }

        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }
    }
}
