/*
 * Models an access card and, for cards flagged as APS Key, works out the card's status and builds
 * the 64-byte sector image for it. Property setters raise _changed only when a value really
 * changes. The low bits of _flags carry the Deleted, Visitors, OneShot, APSKey and two user flags.
 * GetAPSKeyCardData builds an APSKeyCardData sector from the card, its person, folder and the
 * controller list. GetAPSKeyCardActualStatus compares an image passed in with the stored
 * PlainData, or checks validity indices instead. The static helpers map a status value to a
 * colour, a short text and a longer description.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using RALLARIO.Winform.Utils;
using RALLARIO.Winform.Translations;
using System.Collections.Specialized;
using System.Drawing;

namespace VallaFen.Core
{
    /// <summary>
    /// Implements ITranslatable through LoadStrings and GetNames, both of which hand this instance
    /// to TranslationManager.
    /// </summary>
    public class IDCard : ITranslatable
    {
        /// <summary>
        /// APSKeyCard status. Tells the software what action to perform.
        /// </summary>
        public enum APSKeyCardActualStatus
        {
            None,
            NoActionRequired,
            UpdateCardRequired,
            /// <summary>
            /// UpdateIndex0Required to UpdateIndex3Required match KeyType 0 to 3 in
            /// GetAPSKeyCardActualStatus. One is returned when the card's ValidityIndex is not
            /// below the current index for its type.
            /// </summary>
            UpdateIndex0Required,
            UpdateIndex1Required,
            UpdateIndex2Required,
            UpdateIndex3Required,
            Error,
            /// <summary>
            /// AllDataUnreadable and the Missing values have no case in the helpers below, so their
            /// text and description come back empty and their colour is white.
            /// </summary>
            AllDataUnreadable,
            MissingData,
            MissingValidity,
            MissingAggregationPlan,
            MissingPassword,
            MissingAuthorization
        }

        /// <summary>
        /// One card sector of 4 blocks with 16 bytes each, indexed [block, byte]. A new instance is
        /// all zeros, and GetAPSKeyCardData relies on that for every byte it does not write.
        /// </summary>
        public class APSKeyCardData
        {
            public APSKeyCardData()
            {
                _sectorData = new byte[4, 16];
            }

            int _sectorNumber;
            byte[,] _sectorData;

            public byte[,] SectorData
            {
                get { return _sectorData; }
                set { _sectorData = value; }
            }

            public int SectorNumber
            {
                get { return _sectorNumber; }
                set { _sectorNumber = value; }
            }

            /// <summary>
            /// Returns binary representation of current data 
            /// </summary>
            /// <returns>string with four blocks of 32 hex chars</returns>
            public override string ToString()
            {
                // Builds a header line, a ruler of column numbers 00 to 0F, then one line per
                // block with its 16 bytes as uppercase two-digit hex. For example, a block of all
                // 0xFF prints 32 F characters followed by the block label.
                string strData = string.Empty;

                strData += String.Format("Sector {0}\r\n", _sectorNumber.ToString());
                strData += "000102030405060708090A0B0C0D0E0F (INDEXY)\r\n";
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 16; j++)
                    {
                        strData += _sectorData[i, j].ToString("X2");
                    }
                    strData += String.Format(" (BLOK {0})\r\n", i);
                }

                return strData;
            }

            /// <summary>
            /// Plaindata representation of the card
            /// </summary>
            public byte[] PlainData
            {
                get
                {
                    // Flattens the blocks row by row: block i byte j lands at i*16+j, so block 2
                    // byte 5 becomes index 37.
                    byte[] plainData = new byte[64];

                    for (int i = 0; i < 4; i++)
                    {
                        for (int j = 0; j < 16; j++)
                        {
                            plainData[j + (i * 16)] = _sectorData[i, j];
                        }
                    }
                    return plainData;
                }
            }
        }

        private object _tag;
        /// <summary>
        /// Starts as an all-zero eight-byte code, so a new card already has a Code object before
        /// one is assigned.
        /// </summary>
        private IDCardCode _code = new IDCardCode();
        private string _text = "";
        private int _id;
        private string _personText = "";
        private int _flags;
        private int _idPerson;
        /// <summary>
        /// True on construction, so a new card counts as changed until a caller resets Changed.
        /// </summary>
        private bool _changed = true;
        /// <summary>
        /// Selects which of the four validity indices GetAPSKeyCardActualStatus compares against;
        /// values above 3 give Error.
        /// </summary>
        byte _keyType;
        int _validityIndex;
        /// <summary>
        /// MinValue means nothing has been written yet. For a card without an assigned, permitted
        /// person, GetAPSKeyCardActualStatus then returns NoActionRequired without looking at
        /// indices.
        /// </summary>
        DateTime _dataWritten = DateTime.MinValue;
        /// <summary>
        /// Stored sector image that GetAPSKeyCardActualStatus compares element by element with the
        /// image passed in.
        /// </summary>
        byte[] _plainData;
        string _apsKeyCardStatusText = string.Empty;
        string _apsKeyCardStatusDescription = string.Empty;

        /// <summary>
        /// Default status texts and descriptions, marked [Translatable] for TranslationManager. The
        /// static helpers call TranslationManager before reading them.
        /// </summary>
        [Translatable]
        static string rsAPSKeyCardStatusErrorText = "Chyba";
        [Translatable]
        static string rsAPSKeyCardStatusErrorDescription = "Chybný stav karty - kontaktujte technickou podporu";
        [Translatable]
        static string rsAPSKeyCardStatusNoActionRequiredText = "V pořádku";
        [Translatable]
        static string rsAPSKeyCardStatusNoActionRequiredDescription = "Karta nevyžaduje žádnou akci";
        [Translatable]
        static string rsAPSKeyCardStatusNoneText = "N/A";
        [Translatable]
        static string rsAPSKeyCardStatusNoneDescription = "Karta není ze systému APS Key";
        [Translatable]
        static string rsAPSKeyCardStatusUpdateCardRequiredText = "Aktualizace";
        [Translatable]
        static string rsAPSKeyCardStatusUpdateCardRequiredDescription = "Karta vyžaduje aktualizaci dat";
        [Translatable]
        static string rsAPSKeyCardStatusUpdateIndex0RequiredText = "Rezident";
        [Translatable]
        static string rsAPSKeyCardStatusUpdateIndex0RequiredDescription = "Tuto kartu je třeba vrátit. Pokud je ztracena, je třeba zvýšit index rezidentských karet.";
        [Translatable]
        static string rsAPSKeyCardStatusUpdateIndex1RequiredText = "Hotel";
        [Translatable]
        static string rsAPSKeyCardStatusUpdateIndex1RequiredDescription = "Tuto kartu je třeba vrátit. Pokud je ztracena, je třeba zvýšit index karet hotelových hostů.";
        [Translatable]
        static string rsAPSKeyCardStatusUpdateIndex2RequiredText = "Návštěva";
        [Translatable]
        static string rsAPSKeyCardStatusUpdateIndex2RequiredDescription = "Tuto kartu je třeba vrátit. Pokud je ztracena, je třeba zvýšit index návštěvnických karet.";
        [Translatable]
        static string rsAPSKeyCardStatusUpdateIndex3RequiredText = "Speciální";
        [Translatable]
        static string rsAPSKeyCardStatusUpdateIndex3RequiredDescription = "Tuto kartu je třeba vrátit. Pokud je ztracena, je třeba zvýšit index speciálních karet.";

        public IDCard()
        {
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }

        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            return names;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. The clone shares the same IDCardCode, Tag object
        /// and PlainData array, so changing a code byte through one card is seen by the other.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Asociativní tag (uživatelská informace)
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// Id karty
        /// </summary>
        public int Id
        {
            get { return _id; }
            set
            {
                // Each tracked setter raises _changed only on a real change, so assigning the
                // value already held leaves a saved card unchanged.
                if (_id != value)
                {
                    _id = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Kod karty
        /// </summary>
        [Importable("rsiCardCode", true, false)]
        public IDCardCode Code
        {
            get { return _code; }
            set 
            {
                // When no code is held yet, any assignment counts as a change. Otherwise the new
                // code replaces the old one only when CompareTo finds a differing byte, so an
                // equal but distinct IDCardCode instance is ignored and the old object is kept.
                if (_code != null)
                {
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
        /// Text karty
        /// </summary>
        [Importable("rsiCardDescription", true, false)]
        public string Text
        {
            get { return _text; }
            set 
            {
                if (_text != value)
                {
                    _text = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Priznaky
        /// </summary>
        public int Flags
        {
            get { return _flags; }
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
        /// Unlike the tracked properties, assigning PlainData does not mark the card changed.
        /// </summary>
        public byte[] PlainData
        {
            get { return _plainData; }
            set { _plainData = value; }
        }

        /// <summary>
        /// Returns Warning for all four UpdateIndex states, Information for UpdateCardRequired and
        /// Alert for Error; every other state, including the Missing ones and AllDataUnreadable, is
        /// white.
        /// </summary>
        public static Color GetBackgroundColor(APSKeyCardActualStatus status)
        {
            switch (status)
            {
                case APSKeyCardActualStatus.None:
                    return Color.White;
                case APSKeyCardActualStatus.Error:
                    return APSColors.Alert;
                case APSKeyCardActualStatus.NoActionRequired:
                    return Color.White;
                case APSKeyCardActualStatus.UpdateCardRequired:
                    return APSColors.Information;
                case APSKeyCardActualStatus.UpdateIndex0Required:
                    return APSColors.Warning;
                case APSKeyCardActualStatus.UpdateIndex1Required:
                    return APSColors.Warning;
                case APSKeyCardActualStatus.UpdateIndex2Required:
                    return APSColors.Warning;
                case APSKeyCardActualStatus.UpdateIndex3Required:
                    return APSColors.Warning;
                default:
                    return Color.White;
            }
        }

        public static string GetDefaultAPSKeyCardStatusText(APSKeyCardActualStatus status)
        {
            // Runs TranslationManager.LoadStrings on a throwaway instance on every call, and only
            // then reads the static strings, so the returned text reflects what the translation
            // manager supplies at that moment.
            TranslationManager.LoadStrings(new IDCard());
            switch (status)
            {
                case APSKeyCardActualStatus.Error:
                    return rsAPSKeyCardStatusErrorText;
                case APSKeyCardActualStatus.NoActionRequired:
                    return rsAPSKeyCardStatusNoActionRequiredText;
                case APSKeyCardActualStatus.None:
                    return rsAPSKeyCardStatusNoneText;
                case APSKeyCardActualStatus.UpdateCardRequired:
                    return rsAPSKeyCardStatusUpdateCardRequiredText;
                case APSKeyCardActualStatus.UpdateIndex0Required:
                    return rsAPSKeyCardStatusUpdateIndex0RequiredText;
                case APSKeyCardActualStatus.UpdateIndex1Required:
                    return rsAPSKeyCardStatusUpdateIndex1RequiredText;
                case APSKeyCardActualStatus.UpdateIndex2Required:
                    return rsAPSKeyCardStatusUpdateIndex2RequiredText;
                case APSKeyCardActualStatus.UpdateIndex3Required:
                    return rsAPSKeyCardStatusUpdateIndex3RequiredText;
                default:
                    return string.Empty;
            }
        }

        public static string GetDefaultAPSKeyCardStatusDescription(APSKeyCardActualStatus status)
        {
            TranslationManager.LoadStrings(new IDCard());
            switch (status)
            {
                case APSKeyCardActualStatus.Error:
                    return rsAPSKeyCardStatusErrorDescription;
                case APSKeyCardActualStatus.NoActionRequired:
                    return rsAPSKeyCardStatusNoActionRequiredDescription;
                case APSKeyCardActualStatus.None:
                    return rsAPSKeyCardStatusNoneDescription;
                case APSKeyCardActualStatus.UpdateCardRequired:
                    return rsAPSKeyCardStatusUpdateCardRequiredDescription;
                case APSKeyCardActualStatus.UpdateIndex0Required:
                    return rsAPSKeyCardStatusUpdateIndex0RequiredDescription;
                case APSKeyCardActualStatus.UpdateIndex1Required:
                    return rsAPSKeyCardStatusUpdateIndex1RequiredDescription;
                case APSKeyCardActualStatus.UpdateIndex2Required:
                    return rsAPSKeyCardStatusUpdateIndex2RequiredDescription;
                case APSKeyCardActualStatus.UpdateIndex3Required:
                    return rsAPSKeyCardStatusUpdateIndex3RequiredDescription;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Assigned cards whose person is not denied access are checked by content: actualPlainData
        /// must equal the stored PlainData element by element, else UpdateCardRequired. All other
        /// cards are judged by validity index, and only once personification has been written.
        /// </summary>
        public APSKeyCardActualStatus GetAPSKeyCardActualStatus(int index0, int index1, int index2,
                                                                int index3, byte[] actualPlainData,
                                                                IDPerson person)
        {
            // A card without flag bit 8 never gets an APS Key status.
            if (!APSKey)
                return APSKeyCardActualStatus.None;

            // person is dereferenced only when _idPerson is positive, because && skips the second
            // operand otherwise.
            if (_idPerson > 0 && !person.AccessDenied)
            {
                if (StructuralComparisons.StructuralEqualityComparer.Equals(actualPlainData, _plainData))
                    return APSKeyCardActualStatus.NoActionRequired;
                else
                    return APSKeyCardActualStatus.UpdateCardRequired;
            }
            else
            {
                if (DataWritten > DateTime.MinValue)
                {
                    // The card stays valid while its ValidityIndex is strictly below the current
                    // index for its type. KeyType 1 with ValidityIndex 3 and index1 of 5 gives
                    // NoActionRequired; once index1 is 3 or lower it gives UpdateIndex1Required.
                    switch (_keyType)
                    {
                        case 0:
                            if (_validityIndex < index0)
                                return APSKeyCardActualStatus.NoActionRequired;
                            else
                                return APSKeyCardActualStatus.UpdateIndex0Required;
                        case 1:
                            if (_validityIndex < index1)
                                return APSKeyCardActualStatus.NoActionRequired;
                            else
                                return APSKeyCardActualStatus.UpdateIndex1Required;
                        case 2:
                            if (_validityIndex < index2)
                                return APSKeyCardActualStatus.NoActionRequired;
                            else
                                return APSKeyCardActualStatus.UpdateIndex2Required;
                        case 3:
                            if (_validityIndex < index3)
                                return APSKeyCardActualStatus.NoActionRequired;
                            else
                                return APSKeyCardActualStatus.UpdateIndex3Required;
                        // A KeyType outside 0 to 3 is reported as Error.
                        default:
                            return APSKeyCardActualStatus.Error;
                    }
                }
                else
                    return APSKeyCardActualStatus.NoActionRequired;
            }
        }

        /// <summary>
        /// Karta je smazana?
        /// - kontrola bitu Deleted (1)
        /// </summary>
        public bool Deleted
        {
            // Bit 1 of Flags. The setter goes through the Flags property, so _changed rises only
            // when the bit actually flips.
            get { return ((_flags & 1) == 1); }
            set
            {
                if (value)
                    Flags |= 1;
                else
                    Flags &= ~1;
            }
        }

        /// <summary>
        /// Id prirazene osoby
        /// </summary>
        public int IDPerson
        {
            get { return _idPerson; }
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
        /// Text osoby, ktera je prirazena karte
        /// </summary>
        public string PersonText
        {
            get { return _personText; }
            set { _personText = value; }
        }

        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        /// <summary>
        /// Karta není karta osoby ale karta visitors - kontrola bitu Visitors (2)
        /// </summary>
        public bool Visitors
        {
            get { return ((_flags & 2) == 2); }
            set
            {
                if (value != ((_flags & 2) == 2))
                {
                    this.Changed = true;

                    // Setting ORs in bit 2 and clearing ANDs with 0xFD. Changed is raised just
                    // before, because the check above already proved the bit differs; OneShot and
                    // APSKey follow the same pattern with bits 4 and 8.
                    _flags = (value ? _flags |= 2 : _flags &= 0xFD);
                }
            }
        }

        /// <summary>
        /// Karta s jednorazovym pouzitim? - kontrola bitu OneShot (4)
        /// </summary>
        public bool OneShot
        {
            get { return ((_flags & 4) == 4); }
            set
            {
                if (value != ((this._flags & 4) == 4))
                {
                    this.Changed = true;

                    this._flags = (value ? this._flags |= 4 : this._flags &= 0xFB);
                }
            }
        }

        /// <summary>
        /// Karta je karta systemu APS Key? - kontrola bitu APSKey (8)
        /// </summary>
        public bool APSKey
        {
            get { return ((_flags & 8) == 8); }
            set
            {
                if (value != ((this._flags & 8) == 8))
                {
                    this.Changed = true;

                    this._flags = (value ? this._flags |= 8 : this._flags &= 0xF7);
                }
            }
        }
        
        /// <summary>
        /// User flag 1 bit pro mapovani na klavesy
        /// </summary>
        public bool UserFlag1
        {
            // Bits 16 and 32 are user flags. Like Deleted, they are written through Flags, whose
            // own check raises _changed.
            get { return ((_flags & 16) == 16); }
            set
            {
                if (value != this.UserFlag1)
                {
                    if (value)
                        this.Flags |= 16;
                    else
                        this.Flags &= ~16;
                }
            }
        }

        /// <summary>
        /// User flag 2 bit pro mapovani na klavesy
        /// </summary>
        public bool UserFlag2
        {
            get { return ((_flags & 32) == 32); }
            set
            {
                if (value != this.UserFlag2)
                {
                    if (value)
                        this.Flags |= 32;
                    else
                        this.Flags &= ~32;
                }
            }
        }
        /// <summary>
        /// Type of the key card used in APSKey system
        /// </summary>
        public byte KeyType
        {
            get { return _keyType; }
            set
            {
                if (value != _keyType)
                {
                    this._changed = true;
                    _keyType = value;
                }
            }
        }
        /// <summary>
        /// APS Key Card status description
        /// </summary>
        public string APSKeyCardStatusText
        {
            get { return _apsKeyCardStatusText; }
            set { _apsKeyCardStatusText = value; }
        }

        /// <summary>
        /// APS Key Card status longer description
        /// </summary>
        public string APSKeyCardStatusDescription
        {
            get { return _apsKeyCardStatusDescription; }
            set { _apsKeyCardStatusDescription = value; }
        }
        /// <summary>
        /// APSKey Card index type
        /// </summary>
        public int ValidityIndex
        {
            get { return _validityIndex; }
            set
            {
                if (value != _validityIndex)
                {
                    this._changed = true;
                    _validityIndex = value;
                }
            }
        }
        /// <summary>
        /// When the personification has been written to the APSKey Card
        /// </summary>
        public DateTime DataWritten
        {
            get { return _dataWritten; }
            set
            {
                if (value != _dataWritten)
                {
                    this._changed = true;
                    _dataWritten = value;
                }
            }
        }

        public override string ToString()
        {
            return Text;
        }

        public string AutoCompleteString()
        {
            // Combines the text with the hex code from IDCardCode.ToString, e.g. text Gate and UID
            // 1234 give "Gate (00000000000004D2)".
            return String.Format("{0} ({1})", Text, Code);
        }

        /// <summary>
        /// A card without the APSKey flag gets an all-zero sector, and one with no person or a
        /// denied person gets all 0xFF. Otherwise blocks 0 to 3 are filled as below, and unwritten
        /// bytes such as block 3 bytes 0 to 9 stay zero from the constructor.
        /// </summary>
        public APSKeyCardData GetAPSKeyCardData(bool UseExpiration, IDPerson person, IDFolder folder, IDControllerCollection systems, int APSKeyFolderIndex)
        {
            APSKeyCardData ret = new APSKeyCardData();
            if (APSKey)
            {
                if (this.IDPerson != 0 && !person.AccessDenied)
                {
                    // Block 0 bytes 0 to 7 are zero, and byte 8 is the folder's card group cast to
                    // byte.
                    ret.SectorData[0, 0] = 0x0;
                    ret.SectorData[0, 1] = 0x0;
                    ret.SectorData[0, 2] = 0x0;
                    ret.SectorData[0, 3] = 0x0;
                    ret.SectorData[0, 4] = 0x0;
                    ret.SectorData[0, 5] = 0x0;
                    ret.SectorData[0, 6] = 0x0;
                    ret.SectorData[0, 7] = 0x0;
                    ret.SectorData[0, 8] = (byte)folder.APSKeyCardGroup;
                    // Byte 9 packs OneShot as 0x01, office release as 0x02 and office lock as
                    // 0x04; a one-shot card with only lock enabled gives 0x05.
                    byte flags = 0;
                    if (OneShot)
                        flags |= 0x01;
                    if (person.OfficeReleaseEnabled)
                        flags |= 0x02;
                    if (person.OfficeLockEnabled)
                        flags |= 0x04;
                    ret.SectorData[0, 9] = flags;
                    // Stores the folder index as two bytes in BitConverter order, low byte first
                    // on little-endian hosts: 300 is 0x012C and gives 0x2C, 0x01. Convert.ToUInt16
                    // throws OverflowException outside 0 to 65535.
                    byte[] array = BitConverter.GetBytes(Convert.ToUInt16(APSKeyFolderIndex));
                    ret.SectorData[0, 10] = array[0];
                    ret.SectorData[0, 11] = array[1];
                    if (UseExpiration)
                    {
                        // Start of validity as seconds since 1970-01-01, rounded by
                        // Convert.ToUInt32. 1970-01-02 00:00 is 86400, which is 0x00015180 and is
                        // stored as 80 51 01 00 on little-endian hosts. A date before 1970 throws
                        // OverflowException; without expiration the field is zero.
                        TimeSpan ts = person.PermissionValidFrom - new DateTime(1970, 1, 1);
                        array = BitConverter.GetBytes(Convert.ToUInt32(ts.TotalSeconds));
                        ret.SectorData[0, 12] = array[0];
                        ret.SectorData[0, 13] = array[1];
                        ret.SectorData[0, 14] = array[2];
                        ret.SectorData[0, 15] = array[3];
                    }
                    else
                    {
                        ret.SectorData[0, 12] = 0x0;
                        ret.SectorData[0, 13] = 0x0;
                        ret.SectorData[0, 14] = 0x0;
                        ret.SectorData[0, 15] = 0x0;
                    }

                    // Collects (controller address, group number) pairs in the order of
                    // person.AccessGroups, keeping only groups whose controller is of type APSKey.
                    // The first controller in systems with the same HWAddress decides, and a group
                    // with no matching controller is dropped.
                    List<Tuple<byte, byte>> AccessGroupsCodes = new List<Tuple<byte, byte>>();
                    foreach (IDAccessGroup ag in person.AccessGroups)
                    {
                        bool APSKeySystem = false;
                        foreach (IDController ctrl in systems)
                        {
                            if (ag.HWController == ctrl.HWAddress)
                            {
                                APSKeySystem = ctrl.SystemType == SystemTypes.APSKey;
                                break;
                            }
                        }
                        if(APSKeySystem)
                            AccessGroupsCodes.Add(new Tuple<byte, byte>((byte)ag.HWController, ag.Number));
                    }

                    // Blocks 1 and 2 have 16 slots each, so a 17th pair cannot fit and the
                    // exception aborts the whole build.
                    if (AccessGroupsCodes.Count > 16)
                        throw new OverflowException("Too many APS Key access groups assigned (max. 16).");

                    // Slot i keeps the controller address in block 1 and the group number in block
                    // 2 at the same byte position; the unused slots are zeroed.
                    for (int i = 0; i < AccessGroupsCodes.Count; ++i)
                    {
                        ret.SectorData[1, i] = AccessGroupsCodes[i].Item1;
                        ret.SectorData[2, i] = AccessGroupsCodes[i].Item2;
                    }
                    for (int i = AccessGroupsCodes.Count; i < 16; ++i)
                    {
                        ret.SectorData[1, i] = 0x00;
                        ret.SectorData[2, i] = 0x00;
                    }

                    // A PIN that does not parse as Int32 leaves PinSubst at 0. The value goes into
                    // block 3 bytes 10 and 11, and a negative PIN or one above 65535 makes
                    // Convert.ToUInt16 throw OverflowException.
                    int PinSubst = 0;
                    Int32.TryParse(person.Pin, out PinSubst);
                    array = BitConverter.GetBytes(Convert.ToUInt16(PinSubst));
                    ret.SectorData[3, 10] = array[0];
                    ret.SectorData[3, 11] = array[1];
                    // Card expiry uses the same seconds-since-1970 encoding as block 0. Without
                    // expiration it becomes FF FF FF FF, the largest UInt32, unlike the zero used
                    // for the start date.
                    if (UseExpiration)
                    {
                        TimeSpan ts = person.CardExp - new DateTime(1970, 1, 1);
                        array = BitConverter.GetBytes(Convert.ToUInt32(ts.TotalSeconds));
                        ret.SectorData[3, 12] = array[0];
                        ret.SectorData[3, 13] = array[1];
                        ret.SectorData[3, 14] = array[2];
                        ret.SectorData[3, 15] = array[3];
                    }
                    else
                    {
                        ret.SectorData[3, 12] = 0xFF;
                        ret.SectorData[3, 13] = 0xFF;
                        ret.SectorData[3, 14] = 0xFF;
                        ret.SectorData[3, 15] = 0xFF;
                    }
                }
                else
                {
                    // An APS Key card with no person, or with a denied person, gets all 64 bytes
                    // set to 0xFF.
                    for (int i = 0; i < 4; ++i)
                        for (int j = 0; j < 16; ++j)
                            ret.SectorData[i, j] = 0xFF;
                }
            }
            return ret;
        }
    }
}
