/*
 * Models logged credit operations and related records for display and export. CRKreditOperation
 * holds one operation: its ids, a flag word, the credit change and balance, optional resolved
 * texts for user, operation and operator, and a CRKreditOperationType. From these it builds grid
 * colours, icons, a CSV line and an HTML table row. CRKreditOperationType turns a numeric code
 * into an enum value and a description string, and keeps a lazily built static list with one
 * instance per known code. CRMonitor bundles a list of operations with a server time, a request
 * time and an exception, and CRPresentUser describes a present user and picks their row colour.
 */
using System;
using System.Collections.Generic;
using RALLARIO.Winform.Translations;
using System.Collections.Specialized;
using System.Drawing;
using RALLARIO.XmlLoadSave;
using RALLARIO.Winform.Utils;
using System.Linq;
using System.Xml.Serialization;
using SelriVex.DeviceStatus;
using VallaFen.Core.Properties;

namespace VallaFen.Core
{
    /// <summary>
    /// Most members read the same few fields, so changing a field through one setter changes
    /// several outputs. For example, Change, ChangeText, ZmenaKreditu and GetZmenaKreditu all use
    /// _zmenaKreditu. Members that read TypOperace need _typOperace to be set, either by a
    /// constructor that takes it or by the TypOperace setter.
    /// </summary>
    public class CRKreditOperation : ITranslatable
    {
        long _id_KreditOperation = 0;
        /// <summary>
        /// Id of the operation that this operation cancels; it is only stored and returned by
        /// IdStornovanaKreditOperace.
        /// </summary>
        long _id_CancelledKreditOperation=0;
        int _id_Osoba = 0;
        int _id_Operator = 0;
        int _id_KreditTypOperace = 0;
        DateTime _dateTime;
        int _zmenaKreditu = 0;
        string _poznamka;
        /// <summary>
        /// Bit flags tested by IsDeleted (0x01), IsArchived (0x02) and IsCancelled (0x04). For
        /// example, 6 means archived and cancelled but not deleted.
        /// </summary>
        int _priznaky = 0;
        int _zustatek = 0;
        /// <summary>
        /// Resolved user name. An empty string means no name is known, and UserText then falls back
        /// to the numeric id.
        /// </summary>
        string _osoba = string.Empty;
        /// <summary>
        /// Resolved operation text. An empty string makes OperationText fall back to the type id in
        /// parentheses.
        /// </summary>
        string _operationText = string.Empty;
        /// <summary>
        /// Resolved operator text. An empty string makes OperatorText fall back to the operator id,
        /// or to nothing when the id is 0.
        /// </summary>
        string _operatorText = string.Empty;
        CRKreditOperationType _typOperace;
        /// <summary>
        /// Holds any object the caller attaches; nothing in this class reads it.
        /// </summary>
        object _tag = null;
        System.Exception _exception;
        /// <summary>
        /// The three Found flags are set to true as a side effect when UserText, OperationText or
        /// OperatorText returns a stored text, and they can also be set directly. They never reset
        /// themselves.
        /// </summary>
        bool _userFound=false;
        bool _operationFound=false;
        bool _operatorFound=false;

        public NameValueCollection GetNames()
        {
            NameValueCollection list = TranslationManager.GetNames(this);
            return list;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }

        /// <summary>
        /// Default patterns for DateTime.ToString. They are static, so they apply to every instance
        /// of this class.
        /// </summary>
        [Translatable]
        static string rsDateTimeFormatString = "dd.MM.yyyy HH:mm:ss";

        [Translatable]
        static string rsDateFormatString = "dd.MM.yyyy";

        [Translatable]
        static string rsTimeFormatString = "HH:mm:ss";

        public Exception Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }


        public CRKreditOperation()
        {
        }

        /// <summary>
        /// Sets every stored value except the operator text, which stays empty, so OperatorText
        /// shows the operator id in parentheses unless the id is 0.
        /// </summary>
        public CRKreditOperation(long idKreditOperace, long idStornovanaKreditOperace, int idOsoba, int idOperator, int idKreditTypOperace,
                                 DateTime datumACas,int zmenaKreditu, string poznamka, int priznaky,int zustatek, CRKreditOperationType typOperace,
                                 string osoba)
        {
            _id_KreditOperation = idKreditOperace;
            _id_CancelledKreditOperation = idStornovanaKreditOperace;
            _id_Osoba = idOsoba;
            _id_Operator = idOperator;
            _id_KreditTypOperace = idKreditTypOperace;
            _dateTime = datumACas;
            _zmenaKreditu = zmenaKreditu;
            _poznamka = poznamka;
            _priznaky = priznaky;
            _zustatek = zustatek;
            _typOperace = typOperace;
            _osoba = osoba;
        }

        

        /// <summary>
        /// Same as the constructor above without the user name, so _osoba keeps its empty default
        /// and UserText falls back to the id.
        /// </summary>
        public CRKreditOperation(long idKreditOperace, long idStornovanaKreditOperace, int idOsoba, int idOperator, int idKreditTypOperace,
                                 DateTime datumACas, int zmenaKreditu, string poznamka, int priznaky, int zustatek, CRKreditOperationType typOperace)
        {
            _id_KreditOperation = idKreditOperace;
            _id_CancelledKreditOperation = idStornovanaKreditOperace;
            _id_Osoba = idOsoba;
            _id_Operator = idOperator;
            _id_KreditTypOperace = idKreditTypOperace;
            _dateTime = datumACas;
            _zmenaKreditu = zmenaKreditu;
            _poznamka = poznamka;
            _priznaky = priznaky;
            _zustatek = zustatek;
            _typOperace = typOperace;
        }

        /// <summary>
        /// Only the exception is stored. Every id and amount stays 0 and _typOperace stays null, so
        /// TypOperace must be assigned before GetZmenaKreditu, the colours or the export methods
        /// are used.
        /// </summary>
        public CRKreditOperation(System.Exception exception)
        {
            _exception = exception;
        }

        /// <summary>
        /// Takes the user and operator texts directly but no balance and no type. Zustatek stays 0
        /// and TypOperace must be assigned before members that read the type are used.
        /// </summary>
        public CRKreditOperation(long idKreditOperace, long idStornovanaKreditOperace, int idOsoba, String osoba, int idOperator, String operatorStr,
                                 int idKreditTypOperace, DateTime datumACas, int zmenaKreditu, string poznamka, int priznaky)
        {
            _id_KreditOperation = idKreditOperace;
            _id_CancelledKreditOperation = idStornovanaKreditOperace;
            _id_Osoba = idOsoba;
            _osoba = osoba;
            _id_Operator = idOperator;
            _operatorText = operatorStr;
            _id_KreditTypOperace = idKreditTypOperace;
            _dateTime = datumACas;
            _zmenaKreditu = zmenaKreditu;
            _poznamka = poznamka;
            _priznaky = priznaky;
        }

        public bool IsDeleted
        {
            get
            {
                return ((_priznaky & 0x01) == 0x01);
            }
        }

        public bool IsArchived
        {
            get
            {
                return ((_priznaky & 0x02) == 0x02);
            }
        }

        public bool IsCancelled
        {
            get
            {
                return ((_priznaky & 0x04) == 0x04);
            }
        }

        public long IdKreditOperace
        {
            get
            {
                return _id_KreditOperation;
            }
        }

        public long IdStornovanaKreditOperace
        {
            get
            {
                return _id_CancelledKreditOperation;
            }
        }

        public int IdOsoba
        {
            get
            {
                return _id_Osoba;
            }
        }

        public int IdOperator
        {
            get
            {
                return _id_Operator;
            }
        }

        public int IdKreditTypOperace
        {
            get
            {
                return _id_KreditTypOperace;
            }
        }

        public DateTime DatumACas
        {
            get
            {
                return _dateTime;
            }
        }

        /// <summary>
        /// Uses the translatable date-time pattern; with the default pattern, 3 Feb 2020 14:05:09
        /// becomes "03.02.2020 14:05:09".
        /// </summary>
        public string GetDatumACas
        {
            get
            {
                return _dateTime.ToString(rsDateTimeFormatString);
            }
        }

        public int ZmenaKreditu
        {
            get
            {
                return _zmenaKreditu;
            }
        }

        public string Poznamka
        {
            get
            {
                return _poznamka;
            }
        }

        public int Priznaky
        {
            get
            {
                return _priznaky;
            }
        }

        public int Zustatek
        {
            get
            {
                return _zustatek;
            }
        }

        /// <summary>
        /// Returns the stored user name (_osoba), the same value as UserString, not the operator
        /// text.
        /// </summary>
        public string GetOperator
        {
            get
            {
                return _osoba;
            }
        }

        /// <summary>
        /// Passes the type's code to CRKreditOperationType.GetDescription, so the result depends on
        /// the code rather than on any name given to the type.
        /// </summary>
        public string GetTypOperace
        {
            get
            {
                return _typOperace.Nazev;
            }
        }

        /// <summary>
        /// Shows an amount only for operation types that move credit; lock and access-denied types
        /// give an empty string.
        /// </summary>
        public string GetZmenaKreditu
        {
            get
            {
                // Types that carry an amount; all other codes, including codes with no enum
                // member, leave hasCredit false.
                bool hasCredit = false;
                switch (_typOperace.GetOperationType)
                {
                    case CRKreditOperationType.enOperationType.CancelOperation:         { hasCredit = true; break; }
                    case CRKreditOperationType.enOperationType.CreditChangedByOperator: { hasCredit = true; break; }
                    case CRKreditOperationType.enOperationType.CreditChangedBySystem:   { hasCredit = true; break; }
                    case CRKreditOperationType.enOperationType.CreditUsed:              { hasCredit = true; break; }
                }

                if (hasCredit)
                {
                    // Positive amounts get an explicit sign: 5 becomes "+5", while -3 stays "-3"
                    // and 0 gives "0".
                    if (_zmenaKreditu > 0)
                    {
                        return String.Format("+{0}", _zmenaKreditu);
                    }
                    return String.Format("{0}", _zmenaKreditu);
                }

                return String.Empty;
            }
        }

        public CRKreditOperationType TypOperace
        {
            get
            {
                return _typOperace;
            }
            set
            {
                _typOperace = value;
            }
        }

        public string DateText
        {
            get
            {
                return _dateTime.ToString(rsDateFormatString);
            }
        }

        public string TimeText
        {
            get
            {
                return _dateTime.ToString(rsTimeFormatString);
            }
        }

        public int Id_User
        {
            get
            {
                return _id_Osoba;
            }
            set
            {
                _id_Osoba = value;
            }
        }

        public bool UserFound
        {
            get
            {
                return _userFound;
            }
            set
            {
                _userFound = value;
            }
        }

        /// <summary>
        /// Gives a display string for the user in three steps. A stored name is returned as is and
        /// marks the user as found. Otherwise an id of 0 gives an empty string, and any other id
        /// gives it in parentheses, so id 42 shows as "(42)".
        /// </summary>
        public string UserText { 
            get
            {
                if (_osoba != string.Empty)
                {
                    _userFound = true;
                    return _osoba;
                }
                if (Id_User == 0)
                {
                    return string.Empty;
                }
                return string.Format("({0})",Id_User.ToString());
            }
            set
            {
                _osoba = value;
            }
        }

        /// <summary>
        /// Raw stored name with no fallback, unlike UserText; it is empty when no name is known.
        /// </summary>
        public string UserString { 
            get
            {
                return _osoba;
            }
        }

        /// <summary>
        /// Same field as IdKreditTypOperace. Changing it changes only the fallback text of
        /// OperationText, not TypOperace or the colours, which come from the separate type object.
        /// </summary>
        public int Id_Operation
        {
            get
            {
                return _id_KreditTypOperace;
            }
            set
            {
                _id_KreditTypOperace = value;
            }
        }

        public bool OperationFound
        {
            get
            {
                return _operationFound;
            }
            set
            {
                _operationFound = value;
            }
        }

        /// <summary>
        /// Returns the stored operation text and marks it as found. Without a stored text it
        /// returns the type id in parentheses, including "(0)" when the id is 0, unlike UserText
        /// and OperatorText.
        /// </summary>
        public string OperationText
        {
            get
            {
                if (_operationText != string.Empty)
                {
                    _operationFound = true;
                    return _operationText;
                }
                return string.Format("({0})",Id_Operation.ToString());
            }
            set
            {
                _operationText = value;
            }
        }

        public string OperationString
        {
            get
            {
                return _operationText;
            }
        }

        public int Id_Operator
        {
            get
            {
                return _id_Operator;
            }
            set
            {
                _id_Operator = value;
            }
        }

        public bool OperatorFound
        {
            get
            {
                return _operatorFound;
            }
            set
            {
                _operatorFound = value;
            }
        }

        /// <summary>
        /// Same fallback pattern as UserText: the stored text if present, otherwise an empty string
        /// for id 0 or the id in parentheses, for example "(7)".
        /// </summary>
        public string OperatorText
        {
            get
            {
                if (_operatorText != string.Empty)
                {
                    _operatorFound = true;
                    return _operatorText;
                }
                if (Id_Operator == 0)
                {
                    return string.Empty;
                }
                return string.Format("({0})",Id_Operator.ToString());
            }
            set
            {
                _operatorText = value;
            }
        }

        public string OperatorString
        {
            get
            {
                return _operatorText;
            }
        }

        public int Change
        {
            get
            {
                return _zmenaKreditu;
            }
            set
            {
                _zmenaKreditu = value;
            }
        }

        /// <summary>
        /// Uses GetZmenaKreditu, so the text depends on the operation type as well as on the
        /// amount.
        /// </summary>
        public string ChangeText
        {
            get 
            {
                return GetZmenaKreditu;                
            }
        }

        public int Remaining
        {
            get
            {
                return _zustatek;
            }
            set
            {
                _zustatek = value;
            }
        }

        /// <summary>
        /// Always a plain number with no sign prefix, unlike ChangeText.
        /// </summary>
        public string RemainingText
        {
            get
            {
                return _zustatek.ToString();
            }
        }

        public string Note
        {
            get
            {
                return _poznamka;
            }
            set
            {
                _poznamka = value;
            }
        }

        public string NoteText
        {
            get
            {
                return _poznamka;
            }
        }

        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }

        /// <summary>
        /// Builds one delimited line in this column order: archived mark, cancelled mark, date,
        /// time, user, operation, change, remaining, operator, note. When quoting is on, a field is
        /// wrapped only if it contains the delimiter, and any quote inside it is doubled. For
        /// example, with ';' the note a;"b" becomes "a;""b""". Fields without the delimiter are
        /// written bare even when quoting is on.
        /// </summary>
        public string ToCSVString(char delimiter, bool quoteStrings)
        {
            string quote = quoteStrings ? "\"" : string.Empty;
            // Single-character marks keep the first two columns the same width: "L" or a space for
            // archived, "X" or a space for cancelled.
            string archived = IsArchived ? "L" : " ";
            string cancelled = IsCancelled ? "X" : " ";
            // Placeholders 10 and 11 come first so the marks lead the line. Argument 1 is not
            // placed directly in the format and only affects the per-field wrapping below. An
            // archived, not cancelled row with ',' starts "L, ,".
            return string.Format("{10}{0}{11}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}{0}{9}", 
                delimiter,                                                                          //0
                quote,                                                                              //1
                DatumACas.ToString(rsDateFormatString),                                             //2
                DatumACas.ToString(rsTimeFormatString),                                             //3
                quote.Length > 0 && UserText.IndexOf(delimiter) > -1 ? quote + UserText.Replace(quote,quote+quote) + quote : UserText,                          //4
                quote.Length > 0 && OperationText.IndexOf(delimiter) > -1 ? quote + OperationText.Replace(quote,quote+quote) + quote : OperationText,          //5
                quote.Length > 0 && ChangeText.IndexOf(delimiter) > -1 ? quote + ChangeText.Replace(quote,quote+quote) + quote : ChangeText,                   //6
                quote.Length > 0 && RemainingText.IndexOf(delimiter) > -1 ? quote + RemainingText.Replace(quote, quote + quote) + quote : RemainingText,       //7
                quote.Length > 0 && OperatorText.IndexOf(delimiter) > -1 ? quote + OperatorText.Replace(quote,quote+quote) + quote : OperatorText,              //8
                quote.Length > 0 && NoteText.IndexOf(delimiter) > -1 ? quote + NoteText.Replace(quote,quote+quote) + quote : NoteText,                          //9
                quote.Length > 0 && archived.IndexOf(delimiter) > -1 ? quote + archived.Replace(quote,quote+quote) + quote : archived,                          //10
                quote.Length > 0 && cancelled.IndexOf(delimiter) > -1 ? quote + cancelled.Replace(quote,quote+quote) + quote : cancelled);                      //11
        }



        /// <summary>
        /// Produces one table row terminated by CRLF, with cells in the same column order as
        /// ToCSVString. Text fields and marks pass through Strings.EncodeHTMLEntities, while the
        /// date and time are inserted as formatted.
        /// </summary>
        public string ToHtmlTableRow()
        {
            string background = string.Empty;
            // Converts the grid background colour into an inline CSS hex colour, two uppercase hex
            // digits per channel. White gives "#FFFFFF".
            background = string.Format(" style=\"background-color:#{0}{1}{2};\"",GetDataGridViewBackColor().R.ToString("X2"),GetDataGridViewBackColor().G.ToString("X2"),GetDataGridViewBackColor().B.ToString("X2"));
            return string.Format("<tr{8}><td>{9}</td><td>{10}</td><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td></tr>\r\n",
                                            DatumACas.ToString(rsDateFormatString),
                                            DatumACas.ToString(rsTimeFormatString),
                                            Strings.EncodeHTMLEntities(UserText),
                                            Strings.EncodeHTMLEntities(OperationText),
                                            Strings.EncodeHTMLEntities(ChangeText),
                                            Strings.EncodeHTMLEntities(RemainingText),
                                            Strings.EncodeHTMLEntities(OperatorText),
                                            Strings.EncodeHTMLEntities(NoteText),
                                            background,
                                            Strings.EncodeHTMLEntities(IsArchived ? "L" : " "),
                                            Strings.EncodeHTMLEntities(IsCancelled ? "X" : " "));
        }

        /// <summary>
        /// Picks the grid row background from the operation type. The checks run in order and the
        /// first match wins. CreditChangedBySystem, CreditUsed and any undefined code fall through
        /// to white. It reads TypOperace.GetOperationType, so the type must be set.
        /// </summary>
        public Color GetDataGridViewBackColor()
        {
            if (TypOperace.GetOperationType == CRKreditOperationType.enOperationType.CreditOperationsLock)
            {
                return ((APSColors.MiddleGreen));
            }
            if (TypOperace.GetOperationType == CRKreditOperationType.enOperationType.CreditChangedByOperator)
            {
                return ((APSColors.Information));
            }
            if (TypOperace.GetOperationType == CRKreditOperationType.enOperationType.AccessDenied_InsufficientCredit)
            {
                return ((APSColors.LightOrange));
            }
            if (TypOperace.GetOperationType == CRKreditOperationType.enOperationType.CancelOperation)
            {
                return ((APSColors.MiddleRed));
            }
            // The three access-denied reasons other than insufficient credit share one colour.
            // Insufficient credit has its own colour above.
            if    (TypOperace.GetOperationType == CRKreditOperationType.enOperationType.AccessDenied_InvalidRights
                || TypOperace.GetOperationType == CRKreditOperationType.enOperationType.AccessDenied_APBRules
                || TypOperace.GetOperationType == CRKreditOperationType.enOperationType.AccessDenied_EntryConditionsInvalid)
            {
                return ((APSColors.Warning));
            }
            return ((System.Drawing.Color.White));
        }

        public Color GetDataGridViewForeColor()
        {
            return (Color.Black);
        }

        public Color GetDataGridViewLinkForeColor()
        {
            // A fixed RGB blue that does not depend on the operation.
            return (Color.FromArgb(6, 69, 173));
        }

        /// <summary>
        /// Returns a blank icon instead of null for rows that are not archived, so the column
        /// always gets an image.
        /// </summary>
        public Bitmap LockedPicture
        {
            get
            {
                if (!IsArchived)
                {
                    return (Properties.Resources.Blank_16);
                }
                return (Properties.Resources.lock_icon_16x16);
            }
        }

        /// <summary>
        /// Same pattern as LockedPicture, driven by the cancelled flag (0x04) instead of the
        /// archived flag.
        /// </summary>
        public Bitmap CancelledPicture
        {
            get
            {
                if (!IsCancelled)
                {
                    return (Properties.Resources.Blank_16);
                }
                return (Properties.Resources.Menu_16_Transparent_Erase);
            }
        }
    }

    /// <summary>
    /// Wraps a numeric operation-type code. GetOperationType casts the code to the enum without
    /// checking it, and Nazev always derives the description from the code through GetDescription.
    /// </summary>
    public class CRKreditOperationType : ITranslatable
    {
        /// <summary>
        /// The numeric values are the codes stored in _id_kreditOperationType and matched by
        /// GetDescription. Changing a value changes which stored codes map to which member.
        /// </summary>
        public enum enOperationType : int
        {
            CreditOperationsLock                = 1,
            CreditChangedByOperator             = 2,
            CreditChangedBySystem               = 3,
            CancelOperation                     = 4,
            AccessDenied_InsufficientCredit     = 5,
            AccessDenied_APBRules               = 6,
            AccessDenied_InvalidRights          = 7,
            AccessDenied_EntryConditionsInvalid = 8,
            CreditUsed                          = 9
        }

        int _id_kreditOperationType;
        string _nazev;
        string _poznamka;
        int _priznaky;
        /// <summary>
        /// Whether an operation of this type can be cancelled; it is only set by the five-argument
        /// constructor and read by IsCancelAble.
        /// </summary>
        bool _lzeStornovat;

        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            // Clears the cached list so the next Descriptions read creates new instances. The
            // list's Nazev values do not depend on the cache, because Nazev looks the text up on
            // each read.
            _descriptions = null;
        }

        /// <summary>
        /// Format for unknown codes; {0} receives the code, so code 12 yields this sentence with 12
        /// in place of {0}.
        /// </summary>
        [Translatable]
        static string rsNA = "Credit operation type description for code {0} is not avaialable";

        /// <summary>
        /// Built on first read with one instance per enum member, in enum order from 1 to 9. Each
        /// instance carries only its code, so its name, note and flags stay at their defaults. The
        /// same list object is returned until LoadStrings clears it.
        /// </summary>
        public static List<CRKreditOperationType> Descriptions
        {
            get
            {
                if (_descriptions == null)
                {
                    _descriptions = new List<CRKreditOperationType>();

                    _descriptions.Add(new CRKreditOperationType((int)enOperationType.CreditOperationsLock));
                    _descriptions.Add(new CRKreditOperationType((int)enOperationType.CreditChangedByOperator));
                    _descriptions.Add(new CRKreditOperationType((int)enOperationType.CreditChangedBySystem));
                    _descriptions.Add(new CRKreditOperationType((int)enOperationType.CancelOperation));
                    _descriptions.Add(new CRKreditOperationType((int)enOperationType.AccessDenied_InsufficientCredit));
                    _descriptions.Add(new CRKreditOperationType((int)enOperationType.AccessDenied_APBRules));
                    _descriptions.Add(new CRKreditOperationType((int)enOperationType.AccessDenied_InvalidRights));
                    _descriptions.Add(new CRKreditOperationType((int)enOperationType.AccessDenied_EntryConditionsInvalid));
                    _descriptions.Add(new CRKreditOperationType((int)enOperationType.CreditUsed));
                }
                return _descriptions;
            }
        }
        static List<CRKreditOperationType> _descriptions = null;
        [Translatable]
        static string rsCreditOperationsLock = "Credit operations lock";
        [Translatable]
        static string rsCreditChangedByOperator = "Credit sold by operator";
        [Translatable]
        static string rsCreditChangedBySystemEvent = "Credit subtracted by system event";
        [Translatable]
        static string rsCreditOperationCancelledByOperator = "Credit operation cancelled";
        [Translatable]
        static string rsAccessDenied_InsufficientCredit = "Access denied - insufficient credit";
        [Translatable]
        static string rsAccessDenied_APBRules = "Access denied - APB rules not fulfilled";
        [Translatable]
        static string rsAccessDenied_InvalidRights = "Access denied - invalid access permission";
        [Translatable]
        static string rsAccessDenied_EntryConditionsInvalid = "Access denied - entry conditions invalid";
        [Translatable]
        static string rsCreditUsedEnteredByOperator = "Credit subtracted by operator";

        /// <summary>
        /// Maps a code to its label and uses rsNA for any code outside 1–9, including 0 and
        /// negative codes. The labels are static fields, so every instance reads the same current
        /// values.
        /// </summary>
        public static string GetDescription(int operationCode)
        {
            switch (operationCode)
            {
                case (int)enOperationType.CreditOperationsLock:                     return rsCreditOperationsLock;
                case (int)enOperationType.CreditChangedByOperator:                  return rsCreditChangedByOperator;
                case (int)enOperationType.CreditChangedBySystem:                    return rsCreditChangedBySystemEvent;
                case (int)enOperationType.CancelOperation:                          return rsCreditOperationCancelledByOperator;
                case (int)enOperationType.AccessDenied_InsufficientCredit:          return rsAccessDenied_InsufficientCredit;
                case (int)enOperationType.AccessDenied_APBRules:                    return rsAccessDenied_APBRules;
                case (int)enOperationType.AccessDenied_InvalidRights:               return rsAccessDenied_InvalidRights;
                case (int)enOperationType.AccessDenied_EntryConditionsInvalid:      return rsAccessDenied_EntryConditionsInvalid;
                case (int)enOperationType.CreditUsed:                               return rsCreditUsedEnteredByOperator;
                default:                                                            return string.Format(rsNA, operationCode.ToString());
            }
        }



        public CRKreditOperationType()
        {
        }

        public CRKreditOperationType(int idKreditTypOperace)
        {
            _id_kreditOperationType = idKreditTypOperace;
        }

        public CRKreditOperationType(int idKreditTypOperace, string nazev)
        {
            _id_kreditOperationType = idKreditTypOperace;
            _nazev = nazev;
        }

        public CRKreditOperationType(int idKreditTypOperace, string nazev, string poznamka, int priznaky, bool lzeStornovat)
        {
            _id_kreditOperationType = idKreditTypOperace;
            _nazev = nazev;
            _poznamka = poznamka;
            _priznaky = priznaky;
            _lzeStornovat = lzeStornovat;
        }

        

        /// <summary>
        /// Returns the code as an enum value; an undefined code such as 12 becomes enum value 12
        /// with no exception, and such a value matches no case in the switches that use it.
        /// </summary>
        public enOperationType GetOperationType
        {
            get
            {
                return (enOperationType)_id_kreditOperationType;
            }
        }

        public int IdKreditTypOperace
        {
            get
            {
                return _id_kreditOperationType;
            }
        }

        public string Nazev
        {
            get
            {
                return GetDescription(_id_kreditOperationType);
            }
        }

        public string Poznamka
        {
            get
            {
                return _poznamka;
            }
        }

        public int Priznaky
        {
            get
            {
                return _priznaky;
            }
        }

        public bool IsCancelAble
        {
            get
            {
                return _lzeStornovat;
            }
        }

        /// <summary>
        /// Returns the name given to a constructor, not the description that Nazev produces.
        /// Instances built from a code alone, such as those in Descriptions, carry no name.
        /// </summary>
        public override string ToString()
        {
            return _nazev;
        }
    }

    /// <summary>
    /// A typed wrapper over CollectionBase that only accepts CRKreditOperationType through Add.
    /// Lookups use reference equality, because CRKreditOperationType does not override Equals.
    /// </summary>
    public class CRKreditOperationTypeCollection : System.Collections.CollectionBase
    {
        public CRKreditOperationTypeCollection()
        {
        }

        /// <summary>
        /// Returns the index of the first occurrence of the item. Adding the same instance twice
        /// returns 0 both times, even though the second copy sits at index 1.
        /// </summary>
        public int Add(CRKreditOperationType item)
        {
            List.Add(item);
            return IndexOf(item);
        }

        public void Remove(CRKreditOperationType item)
        {
            List.Remove(item);
        }

        /// <summary>
        /// Looks up the item at the index and then removes that item by value. With duplicate
        /// instances, this removes the first occurrence rather than necessarily the one at the
        /// index.
        /// </summary>
        public void Remove(int index)
        {
            List.Remove(List[index]);
        }

        public bool Contains(CRKreditOperationType item)
        {
            return List.Contains(item);
        }

        public CRKreditOperationType this[int index]
        {
            get
            {
                // The 'as' cast gives null for an element that is not a CRKreditOperationType,
                // rather than throwing.
                return List[index] as CRKreditOperationType;
            }
        }

        public int IndexOf(CRKreditOperationType item)
        {
            return List.IndexOf(item);
        }

    }

    /// <summary>
    /// Carries one batch of operations together with the server time, the request time and an
    /// exception. The list exists from construction and is never replaced, so callers fill it in
    /// place.
    /// </summary>
    public class CRMonitor
    {
        /// <summary>
        /// Stays DateTime.MinValue until a caller sets it.
        /// </summary>
        private DateTime _serverDateTime = DateTime.MinValue;
        /// <summary>
        /// The same list is reachable through this public field and through Operations, so changes
        /// made through either one are visible through both.
        /// </summary>
        public List<CRKreditOperation> _operations = new List<CRKreditOperation>();
        private double _requestTime;
        private System.Exception _exception;

        public CRMonitor()
        {
        }

        public DateTime ServerDateTime
        {
            get { return _serverDateTime; }
            set { _serverDateTime = value; }
        }

        public List<CRKreditOperation> Operations
        {
            get { return _operations; }
        }

        public double RequestTime
        {
            get { return _requestTime; }
            set { _requestTime = value; }
        }

        public System.Exception Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }
    }

    /// <summary>
    /// Holds one present user's data as set by the constructor. There are no setters, so an
    /// instance does not change after construction.
    /// </summary>
    public class CRPresentUser : ITranslatable
    {
        private int _idUser;
        private string _name;
        private DateTime _dt;
        private string _company;
        private bool _isCreditUser;
        private bool _isVisitor;

        /// <summary>
        /// Separate from CRKreditOperation's field of the same name, so each class's format is
        /// handled on its own.
        /// </summary>
        [Translatable]
        static string rsDateTimeFormatString = "dd.MM.yyyy HH:mm:ss";

        public NameValueCollection GetNames()
        {
            NameValueCollection list = TranslationManager.GetNames(this);
            return list;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }

        public int IdUser
        {
            get
            {
                return _idUser;
            }
        }

        public string GetName
        {
            get
            {
                return _name;
            }
        }

        public string GetDateTime
        {
            get
            {
                // With the default pattern, a time of 3 Feb 2020 08:00:00 reads "03.02.2020
                // 08:00:00".
                return _dt.ToString(rsDateTimeFormatString);
            }
        }

        public string GetCompany
        {
            get
            {
                return _company;
            }
        }

        public CRPresentUser(int idUser, string name, DateTime dateTime, string company, bool isKreditUser, bool isVisitor)
        {
            _idUser = idUser;
            _name = name;
            _dt = dateTime;
            _company = company;
            _isCreditUser = isKreditUser;
            _isVisitor = isVisitor;
        }

        public bool IsCreditUser
        {
            get
            {
                return _isCreditUser;
            }
        }

        public bool IsVisitor
        {
            get
            {
                return _isVisitor;
            }
        }


        /// <summary>
        /// A credit user is checked first, so a user who is both a credit user and a visitor gets
        /// the credit colour. A user who is neither gets white.
        /// </summary>
        public Color GetDatagirdviewRowBackgroundColor()
        {
            if (IsCreditUser)
            {
                return (APSColors.MiddleGreen);
            }
            if (IsVisitor)
            {
                return (APSColors.Information);
            }
            return (Color.White);
        }

    }
}
