/*
 * Turns one text command received over a pipe-delimited link protocol into a read-only object.
 * FromTCPData pulls the bytes between an STX and an ETX position out of a receive buffer and hands
 * the resulting string to Parse, which splits it on '|'. The first token picks the command type. A
 * LinkAlive command then reads its FS token into the link status, and the three key commands read
 * two-letter attribute tokens into the key fields. A bad attribute switches the type to
 * InvalidToken while parsing goes on, and most such failures append a message to
 * ParserErrorMessage; fields not named by any token keep the constructor's defaults.
 */
using System;

namespace VallaFen.Komunikace
{
    // <STX>LSFSAL<ETX>
    public class APS400FidelioCommand
    {
        /// <summary>
        /// Unknown (0) is what a command keeps when its first token matches none of the six codes.
        /// InvalidToken is never matched from input: Parse sets it over KeyRequest, KeyDelete or
        /// KeyAnswer as soon as one attribute token fails.
        /// </summary>
        public enum CommandTypes
        {
            Unknown = 0,
            KeyRequest = 1,
            KeyDelete = 2,
            KeyAnswer = 3,
            LinkStart = 4,
            LinkAlive = 5,
            LinkEnd = 6,
            InvalidToken = 7,
        }

        /// <summary>
        /// Filled only from the FS token of a LinkAlive command; every other command leaves it at
        /// Disconnected (0).
        /// </summary>
        public enum FidelioStatuses
        {
            Disconnected = 0,
            Connecting = 1,
            WaitForLS = 2,
            WaitForLA = 3,
            Alive = 4,
            Closing = 5,
            WaitingForReconnect = 6,
        }

        /// <summary>
        /// Taken from the KT attribute; Unknown (0) covers both a missing KT token and a value
        /// other than N, D or O.
        /// </summary>
        public enum KeyTypes
        {
            Unknown = 0,
            New = 1,
            Duplicate = 2,
            OneShot = 3,
        }

        FidelioStatuses _fidelioStatus;
        /// <summary>
        /// Grows by one sentence ending in ". " per failed token, so several errors in one command
        /// all stay readable, in token order.
        /// </summary>
        string _parserErrorMessage;
        string _rawCommand;

        //KEY REQUEST, DELETE, ANSWER
        //K#	Number of keys to be entered
        //KC	Card code
        //KT	'N' = new key; 'D' = duplicated key; 'O' = OneShot;
        //RN	Room number
        //WS	Workstation ID
        //DT	Departure time (6 digits) or HH:MM
        //G#	Guest number
        //GD	Date of Departure
        //KO	Key options
        int _keyCount;
        string _keyCoder;
        KeyTypes _keyType;
        string _roomNumber;
        string _workstationID;
        /// <summary>
        /// Departure date and time come from separate tokens (GD and DT) and are kept apart here;
        /// DepartureDateTime joins them, and only the hour and minute of _departureTime are ever
        /// used.
        /// </summary>
        DateTime _departureDate;
        DateTime _departureTime;
        int _reservationNumber;
        string _keyOptions;

        CommandTypes _commandType;

        public FidelioStatuses FidelioStatus
        {
            get { return _fidelioStatus; }
        }

        public string ParserErrorMessage
        {
            get { return _parserErrorMessage; }
        }

        public string RawCommand
        {
            get { return _rawCommand; }
        }
        #region KeyRequest
        public int KeyCount
        {
            get { return _keyCount; }
        }

        public string KeyCoder
        {
            get { return _keyCoder; }
        }

        public KeyTypes KeyType
        {
            get { return _keyType; }
        }

        public string RoomNumber
        {
            get { return _roomNumber; }
        }

        public string WorkstationID
        {
            get { return _workstationID; }
        }

        /// <summary>
        /// Adds the hour and minute of the DT value to the GD date, dropping seconds and the date
        /// part of _departureTime. Example: GD "250314" and DT "14:30" give 2025-03-14 14:30; with
        /// neither token the constructor defaults give 0001-01-01 12:00.
        /// </summary>
        public DateTime DepartureDateTime
        {
            get 
            {
                return _departureDate
                    .AddHours(_departureTime.Hour)
                    .AddMinutes(_departureTime.Minute);
            }
        }

        public int ReservationNumber
        {
            get { return _reservationNumber; }
        }

        public string KeyOptions
        {
            get { return _keyOptions; }
        }
        #endregion

        /// <summary>
        /// The only settable property. Parse goes through this setter for KD and KA and through the
        /// field for the other codes, with the same effect.
        /// </summary>
        public CommandTypes CommandType
        {
            get { return _commandType; }
            set { _commandType = value; }
        }

        /// <summary>
        /// Strings start empty rather than null, so every property of a partly parsed command can
        /// be read. The time defaults to noon, which becomes the departure time whenever a key
        /// command carries no valid DT token.
        /// </summary>
        public APS400FidelioCommand()
        {
            _parserErrorMessage = string.Empty;
            _rawCommand = string.Empty;
            _keyCoder = string.Empty;
            _roomNumber = string.Empty;
            _workstationID = string.Empty;
            _departureDate = DateTime.MinValue;
            _departureTime = DateTime.MinValue.AddHours(12);
            _keyOptions = string.Empty;
        }

        /// <summary>
        /// rawCommand must not be null, since Split is called on it directly. Empty entries are
        /// dropped, so doubled, leading or trailing pipes add no tokens: "|KR||RN12|" yields just
        /// "KR" and "RN12".
        /// </summary>
        public static APS400FidelioCommand Parse(string rawCommand)
        {
            APS400FidelioCommand result = new APS400FidelioCommand();
            result._rawCommand = rawCommand;
            string[] Tokens = rawCommand.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            // An empty string, or one made only of pipes, gives no tokens and returns a command of
            // type Unknown with all defaults.
            if (Tokens.Length > 0)
            {
                // Each code must be the whole first token, compared without regard to case, so
                // "kr" matches but "KRX" does not. The six checks are independent, and since the
                // codes differ at most one can match.
                if (string.Compare(Tokens[0], "LS", true) == 0)
                    result._commandType = CommandTypes.LinkStart;

                if (string.Compare(Tokens[0], "LA", true) == 0)
                    result._commandType = CommandTypes.LinkAlive;

                if (string.Compare(Tokens[0], "LE", true) == 0)
                    result._commandType = CommandTypes.LinkEnd;

                if(string.Compare(Tokens[0], "KR", true) == 0)
                    result._commandType = CommandTypes.KeyRequest;

                if(string.Compare(Tokens[0], "KD", true) == 0)
                    result.CommandType = CommandTypes.KeyDelete;

                if(string.Compare(Tokens[0], "KA", true) == 0)
                    result.CommandType = CommandTypes.KeyAnswer;

                // FS ->
                if (result.CommandType == CommandTypes.LinkAlive)
                {
                    // Tokens after the first are scanned for FS followed by at least one
                    // character; a bare "FS" is skipped. With several FS tokens the last one
                    // decides, and an unrecognized code such as "FSXX" yields Disconnected.
                    for (int i = 1; i < Tokens.Length; i++)
                    {
                        if (Tokens[i].Length > 2)
                        {
                            if (string.Compare(Tokens[i].Substring(0, 2), "FS", true) == 0)
                            {
                                //Link status
                                string linkStatus = Tokens[i].Substring(2, Tokens[i].Length - 2);

                                if (string.Compare("AL", linkStatus, true) == 0)
                                    result._fidelioStatus = FidelioStatuses.Alive;
                                else if (string.Compare("CL", linkStatus, true) == 0)
                                    result._fidelioStatus = FidelioStatuses.Closing;
                                else if (string.Compare("CO", linkStatus, true) == 0)
                                    result._fidelioStatus = FidelioStatuses.Connecting;
                                else if (string.Compare("WA", linkStatus, true) == 0)
                                    result._fidelioStatus = FidelioStatuses.WaitForLA;
                                else if (string.Compare("WS", linkStatus, true) == 0)
                                    result._fidelioStatus = FidelioStatuses.WaitForLS;
                                else if (string.Compare("RE", linkStatus, true) == 0)
                                    result._fidelioStatus = FidelioStatuses.WaitingForReconnect;
                                else
                                    result._fidelioStatus = FidelioStatuses.Disconnected;
                            }
                        }
                    }
                }

                // Only the key commands read attributes. This condition is evaluated once, before
                // the loop, so a token that later sets InvalidToken does not stop the remaining
                // tokens from being read.
                if (result.CommandType == CommandTypes.KeyRequest ||
                    result.CommandType == CommandTypes.KeyDelete || 
                    result.CommandType == CommandTypes.KeyAnswer)
                {
                    for (int i = 1; i < Tokens.Length; i++)
                    {
                        // After RemoveEmptyEntries only a one-character token can land here; it
                        // cannot hold an attribute code. The command is marked invalid but the
                        // loop continues, so later tokens are still stored and further errors
                        // still recorded.
                        if (Tokens[i].Length < 2)
                        {
                            result._commandType = CommandTypes.InvalidToken;
                            result._parserErrorMessage = result._parserErrorMessage + string.Format("Invalid token length ({0}). ", Tokens[i]);
                            continue;
                        }
                        else
                        {
                            // The first two characters are the attribute code and the rest is its
                            // value, which may be empty: "RN" alone sets an empty room number.
                            string value = Tokens[i].Substring(2);
                            string property = Tokens[i].Substring(0, 2);

                            if (string.Compare(property, "K#", true) == 0)
                            {
                                try
                                {
                                    // int.Parse throws on an empty value, non-digits or a number
                                    // too large for int; the catch turns any of these into
                                    // InvalidToken and keeps the earlier key count. Example: "K#2"
                                    // gives 2.
                                    result._keyCount = int.Parse(value);
                                }
                                catch
                                {
                                    result._commandType = CommandTypes.InvalidToken;
                                    result._parserErrorMessage = result._parserErrorMessage + string.Format("Invalid attribute value (Key Count = \"{0}\"). ", value);
                                }
                                continue;
                            }

                            if (string.Compare(property, "KC", true) == 0)
                            {
                                result._keyCoder = value;
                                continue;
                            }

                            // Compared case-insensitively as a single letter; anything else,
                            // including an empty value, sets Unknown without marking the command
                            // invalid.
                            if (string.Compare(property, "KT", true) == 0)
                            {
                                if (string.Compare(value, "N", true) == 0)
                                    result._keyType = KeyTypes.New;
                                else if (string.Compare(value, "D", true) == 0)
                                    result._keyType = KeyTypes.Duplicate;
                                else if (string.Compare(value, "O", true) == 0)
                                    result._keyType = KeyTypes.OneShot;
                                else
                                    //Undefined when not all cases are satisfied
                                    result._keyType = KeyTypes.Unknown;
                                continue;
                            }

                            if(string.Compare(property, "RN", true) == 0)
                            {
                                result._roomNumber = value;
                                continue;
                            }

                            if (string.Compare(property, "WS", true) == 0)
                            {
                                result._workstationID = value;
                                continue;
                            }

                            // The format is chosen by length alone. Six characters are read as
                            // HHMMSS, with the seconds cut out but never used; five are read as
                            // HH:MM, taking positions 0-1 and 3-4 and skipping position 2
                            // unchecked. Example: "143000" and "14:30" both give 14:30.
                            if (string.Compare(property, "DT", true) == 0)
                            {
                                if (value.Length == 6)
                                {
                                    string hh = value.Substring(0, 2);
                                    string mm = value.Substring(2, 2);
                                    string ss = value.Substring(4, 2);

                                    try
                                    {
                                        result._departureTime = DateTime.MinValue
                                            .AddHours(int.Parse(hh))
                                            .AddMinutes(int.Parse(mm));
                                    }
                                    catch
                                    {
                                        result._commandType = CommandTypes.InvalidToken;
                                        result._parserErrorMessage = result._parserErrorMessage + string.Format("Invalid attribute value (Departure Time = \"{0}\"). ", value);
                                    }
                                }
                                else if (value.Length == 5)    // HH:MM
                                {
                                    string hh = value.Substring(0, 2);
                                    string mm = value.Substring(3, 2);

                                    try
                                    {
                                        result._departureTime = DateTime.MinValue
                                            .AddHours(int.Parse(hh))
                                            .AddMinutes(int.Parse(mm));
                                    }
                                    catch
                                    {
                                        result._commandType = CommandTypes.InvalidToken;
                                        result._parserErrorMessage = result._parserErrorMessage + string.Format("Invalid attribute value (Departure Time = \"{0}\"). ", value);
                                    }
                                }
                                else
                                {
                                    // Any other length marks the command invalid but, unlike the
                                    // other failures, adds no text to ParserErrorMessage.
                                    result._commandType = CommandTypes.InvalidToken;
                                }
                                continue;
                            }

                            if (string.Compare(property, "G#", true) == 0)
                            {
                                try
                                {
                                    // A non-numeric or overflowing G# value keeps the earlier
                                    // reservation number and marks the command invalid.
                                    result._reservationNumber = int.Parse(value);
                                }
                                catch
                                {
                                    result._commandType = CommandTypes.InvalidToken;
                                    result._parserErrorMessage = result._parserErrorMessage + string.Format("Invalid attribute value (Reservation Number = \"{0}\"). ", value);
                                }
                                continue;
                            }

                            if (string.Compare(property, "GD", true) == 0)
                            {
                                // The date must be exactly six characters, read as YYMMDD; other
                                // lengths mark the command invalid without a message.
                                if (value.Length != 6)
                                {
                                    result._commandType = CommandTypes.InvalidToken;
                                    continue;
                                }

                                string yy = value.Substring(0, 2);
                                string mm = value.Substring(2, 2);
                                string dd = value.Substring(4, 2);

                                try
                                {
                                    // Two-digit years land in 2000-2099. A month or day out of
                                    // range makes the DateTime constructor throw, which the catch
                                    // turns into InvalidToken. Example: "250314" gives 2025-03-14.
                                    result._departureDate = new DateTime(
                                        int.Parse(yy) + 2000, int.Parse(mm), int.Parse(dd));
                                }
                                catch
                                {
                                    result._commandType = CommandTypes.InvalidToken;
                                    result._parserErrorMessage = result._parserErrorMessage + string.Format("Invalid attribute value (Departure Date = \"{0}\"). ", value);
                                }
                                continue;
                            }

                            // Attribute codes other than the nine handled above match no branch
                            // and are ignored without error.
                            if (string.Compare(property, "KO", true) == 0)
                            {
                                result._keyOptions = value;
                                continue;
                            }
                        }
                    }
                }

            }


            return result;
        }

        /// <summary>
        /// cmd has etxIndex - stxIndex slots and the loop starts at 1, so it copies buffer[stxIndex
        /// + 1] through buffer[etxIndex - 1], leaving out both delimiter bytes. Each byte becomes
        /// one char by its numeric value. Example: stxIndex 4 and etxIndex 8 copy buffer[5..7];
        /// with etxIndex = stxIndex + 1 the string is empty and Parse returns Unknown.
        /// </summary>
        public static APS400FidelioCommand FromTCPData(byte[] buffer, int stxIndex, int etxIndex)
        {
            string ss = string.Empty;
            byte[] cmd = new byte[etxIndex - stxIndex];
            for (int i = 1; i < cmd.Length; i++)
            {
                cmd[i] = buffer[i + stxIndex];
                ss += Convert.ToChar(cmd[i]);
            }

            return APS400FidelioCommand.Parse(ss);
        }
    }
}
