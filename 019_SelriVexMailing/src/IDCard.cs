/*
 * Holds an identification card record: id, card code, text, owning person id, raw data bytes, key
 * type, validity index, write date and a flag word whose bits back Deleted, Visitors, OneShot,
 * APSKey and two user flags. The change flag starts true, and tracked setters set it only when the
 * new value differs from the stored one, while Tag, PlainData, PersonText and the two status texts
 * are stored without touching it. Flag bits are updated in two ways: Deleted and the user flags go
 * through the Flags setter, while Visitors, OneShot and APSKey write the field and set Changed
 * themselves. The nested APSKeyCardData holds one card sector of 4 blocks of 16 bytes and renders
 * it as a hex dump or as a flat 64-byte array.
 */
using System;

namespace SelriVex.Mailing
{
    /// <summary>
    /// Trida pro pracovni objekt 'Identifikacni karta'
    /// </summary>
    class IDCard
    {
        #region vnitrni promenne

        private object _tag;
        
        private int _id;
        /// <summary>
        /// Starts as a new IDCardCode rather than null, so the Code setter takes the comparing
        /// branch on the first assignment.
        /// </summary>
        private IDCardCode _code = new IDCardCode();
        private string _text = "";
        private int _flags;
        private int _idPerson;
        private string _personText = "";
        private byte[] _plainData;
        /// <summary>
        /// True from construction, so a new card counts as changed until a caller sets Changed to
        /// false.
        /// </summary>
        private bool _changed = true;

        private byte _keyType;
        private int _validityIndex;
        /// <summary>
        /// DateTime.MinValue is the starting value of the write date; setting any other date marks
        /// the card changed.
        /// </summary>
        private DateTime _dataWritten = DateTime.MinValue;
        private string _apsKeyCardStatusText = string.Empty;
        private string _apsKeyCardStatusDescription = string.Empty;
        #endregion vnitrni promenne

        #region constructor

        /// <summary>
        /// Konstruktor
        /// </summary>
        public IDCard()
        {

        }

        #endregion constructor

        #region public

        /// <summary>
        /// Uzivatelsky objekt
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// ID v databazi
        /// </summary>
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (this._id != value)
                {
                    this._id = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Kod IDCardCode (nespravny kod je IDCardCode.EmptyCode, nebo null)
        /// </summary>
        public IDCardCode Code
        {
            get
            {
                return _code;
            }
            set
            {
                // A null current code cannot be compared, so any new value, even null, is taken
                // and marks the card changed.
                if (_code != null)
                {
                    // Otherwise the stored code decides equality through CompareTo with the new
                    // value; a result of 0 leaves both the code and the change flag untouched.
                    if (_code.CompareTo(value) != 0)
                    {
                        _code = value;
                        _changed = true;
                    }
                }
                else
                {
                    _code = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Popis objektu
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                // Marks the card changed only when the new text differs from the current one;
                // a null text can be replaced later.
                if (this._text != value)
                {
                    this._text = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Priznaky
        /// </summary>
        public int Flags
        {
            get
            {
                return _flags;
            }
            set
            {
                if (_flags != value)
                {
                    _flags = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Plain data
        /// </summary>
        public byte[] PlainData
        {
            // Raw bytes are stored as the given array reference, and assigning them does not mark
            // the card changed.
            get { return _plainData; }
            set { _plainData = value; }
        }

        /// <summary>
        /// mazany priznak
        /// </summary>
        public bool Deleted
        {
            get
            {
                return (_flags & 0x1) == 1;
            }
            set
            {
                if (value)
                {
                    // Through the Flags setter, so Changed is set only when the bit was not
                    // already set.
                    Flags = Flags | 0x1;
                }
                else
                {
                    Flags = Flags & (~0x1);
                }
            }
        }

        /// <summary>
        /// Id vazaneho uzivatele
        /// </summary>
        public int IDPerson
        {
            get
            {
                return _idPerson;
            }
            set
            {
                if (_idPerson != value)
                {
                    _idPerson = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Text o identifikacni karte
        /// </summary>
        public string PersonText
        {
            get { return _personText; }
            set { _personText = value; }
        }

        /// <summary>
        /// Zmena
        /// </summary>
        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        /// <summary>
        /// Navsteva
        /// </summary>
        public bool Visitors
        {
            get
            {
                // Bit 0x2: Flags 3 gives true and Flags 1 gives false.
                return (_flags & 0x2) == 2;
            }
            set
            {
                if (value != ((_flags & 0x2) == 2))
                {
                    // Changed is set before the bit, and only when the requested state differs
                    // from the current one.
                    Changed = true;
                    // Writes _flags directly; for example Flags 3 with Visitors set to false
                    // becomes 3 & 0xFD = 1, and Flags 1 with true becomes 1 | 0x2 = 3.
                    _flags = value ? _flags | 0x2 : _flags & 0xFD;
                }
                
            }
        }

        /// <summary>
        /// Jednorazovy
        /// </summary>
        public bool OneShot
        {
            get
            {
                return (_flags & 0x4) == 4;
            }
            set
            {
                if (value != ((_flags & 0x4) == 4))
                {
                    Changed = true;
                    // Same pattern for bit 0x4: Flags 5 with OneShot set to false becomes 5 & 0xFB
                    // = 1.
                    _flags = value ? _flags | 0x4 : _flags & 0xFB;
                }
                
            }
        }

        /// <summary>
        /// APS klic
        /// </summary>
        public bool APSKey
        {
            get
            {
                return (_flags & 0x8) == 8;
            }
            set
            {
                if (value != ((_flags & 0x8) == 8))
                {
                    Changed = true;
                    // Same pattern for bit 0x8: Flags 0 with APSKey set to true becomes 8.
                    _flags = value ? _flags | 0x8 : _flags & 0xF7;
                }
            }
        }

        /// <summary>
        /// Uzivatelsky priznak 1
        /// </summary>
        public bool UserFlag1
        {
            get
            {
                return (_flags & 0x10) == 16;
            }
            set
            {
                // Compares with the current bit first, then changes it through Flags, whose own
                // equality check sets Changed.
                if (value != UserFlag1)
                {
                    if (value)
                    {
                        // Bit 0x10, value 16: Flags 1 becomes 17.
                        Flags|=0x10;                        
                    }
                    else
                    {
                        Flags &= ~0x10;
                    }
                }
            }
        }

        /// <summary>
        /// Uzivatelsky priznak 2
        /// </summary>
        public bool UserFlag2
        {
            get
            {
                return (_flags & 0x20)==32;
            }
            set
            {
                if (value != UserFlag2)
                {
                    if (value)
                    {
                        // Bit 0x20, value 32; clearing it keeps all other bits.
                        Flags |= 0x20;
                    }
                    else
                    {
                        Flags &= ~0x20;
                    }
                }
            }
        }

        /// <summary>
        /// Typ klice identifikacni karty
        /// </summary>
        public byte KeyType
        {
            get
            {
                return _keyType;
            }
            set
            {
                if (value != _keyType)
                {
                    _changed = true;
                    _keyType = value;
                }
            }
        }

        /// <summary>
        /// Textová reprezentace karty
        /// </summary>
        public string APSKeyCardStatusText
        {
            get
            {
                return _apsKeyCardStatusText;
            }
            set
            {
                // Status texts are display data only; assigning them does not mark the card
                // changed.
                _apsKeyCardStatusText = value;
            }
        }
        /// <summary>
        /// Description of KP card status
        /// </summary>
        public string APSKeyCardStatusDescription
        {
            get
            {
                return _apsKeyCardStatusDescription;
            }
            set
            {
                _apsKeyCardStatusDescription = value;
            }
        }
        /// <summary>
        /// Index platnosti karty
        /// </summary>
        public int ValidityIndex
        {
            get
            {
                return _validityIndex;
            }
            set
            {
                if (value != _validityIndex)
                {
                    _changed = true;
                    _validityIndex = value;
                }
            }
        }

        /// <summary>
        /// Datum zapisu
        /// </summary>
        public DateTime DataWritten
        {
            get
            {
                return _dataWritten;
            }
            set
            {
                if (value != _dataWritten)
                {
                    _changed = true;
                    _dataWritten = value;
                }
            }
        }

        /// <summary>
        /// Jednoznacny popis
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns Text as it is, so a card whose Text was set to null yields null.
            return Text;
        }

        /// <summary>
        /// Jednoznacna identifikacni karta a kod
        /// </summary>
        /// <returns></returns>
        public string AutoCompleteString()
        {
            // A null Code, which the Code setter allows, gives an empty code part.
            return string.Format("{0} ({1})", Text, Code);
        }
        #endregion public

        /// <summary>
        /// Uzitna data APS Key karty
        /// </summary>
        public class APSKeyCardData
        {
            /// <summary>
            /// Cislo sektoru karty
            /// </summary>
            private int _sectorNumber;
            /// <summary>
            /// Data sektoru
            /// </summary>
            private byte[,] _sectorData;
            /// <summary>
            /// Konstruktor
            /// </summary>
            public APSKeyCardData()
            {
                // Allocates 4 blocks of 16 bytes, all zero, which is the shape ToString and
                // PlainData index into.
                _sectorData= new byte[4,16];
            }
            /// <summary>
            /// Data sektoru
            /// </summary>
            public byte[,] SectorData
            {
                get
                {
                    return _sectorData;
                }
                set
                {
                    // Any array is accepted, but ToString and PlainData read indexes [0..3,
                    // 0..15], so a smaller array makes them throw IndexOutOfRangeException.
                    _sectorData = value;
                }
            }
            /// <summary>
            /// Cislo sektoru karty
            /// </summary>
            public int SectorNumber
            {
                get
                {
                    return _sectorNumber;
                }
                set
                {
                    _sectorNumber = value;
                }
            }

            /// <summary>
            /// Textovy vypis sektoru karty
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                string txt = string.Empty;
                // The first line names the sector and the second is a fixed header of column
                // indexes 00 to 0F.
                txt += string.Format("Sector {0}\r\n", _sectorNumber.ToString());  
                txt += "000102030405060708090A0B0C0D0E0F (INDEXY)\r\n";
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 16; j++)
                    {
                        // Each byte becomes two upper-case hex digits, e.g. 10 gives 0A, so each
                        // block row is 32 characters followed by its block number.
                        txt += _sectorData[i, j].ToString("X2");
                    }
                    txt += string.Format(" (BLOK {0})\r\n", i);
                }
                
                return  txt ;
            }

            /// <summary>
            /// Data sektoru jako 64 bajtove pole
            /// </summary>
            public byte[] PlainData
            {
                get
                {
                    // Builds a new array on each read, so changes to the returned bytes do not
                    // reach SectorData.
                    byte[] plainData = new byte[4 * 16];
                    //pro vsechny bloky
                    for (int block = 0; block < 4; block++)
                    {
                        //vsechny byty v bloku
                        for (int i = 0; i < 16; i++)
                        {
                            // Row-major order: block 2, byte 5 lands at 2 * 16 + 5 = 37.
                            plainData[block * 16 + i] = _sectorData[block, i];
                        }
                    }
                    return plainData;

                }
            }
            
        }
    }
}
