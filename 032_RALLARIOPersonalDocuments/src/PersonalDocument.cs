/*
 * Parses machine-readable-zone-style text, laid out in fixed character positions with '<' as
 * filler, into a PersonalDocument. TryParse is the only parsing entry point. It splits the input
 * into lines and maps the first two characters of the first line to a DocumentTypes and a
 * DocumentSubTypes value through the character constants. It then reads the issuing state, names
 * and document number from positions that depend on the line count: two-line input has names on
 * the first line and the number on the second, while three-line input has the number on the first
 * line and names on the third. The string fields start empty and TryParse fills them by appending
 * one character at a time.
 */
using System;

namespace RALLARIO.PersonalDocuments
{
    public class PersonalDocument
    {
        /// <summary>
        /// Chosen from the first character of the first line; Unknown stays when that character
        /// matches none of the type constants.
        /// </summary>
        public enum DocumentTypes
        {
            Unknown = 0,
            IdentityCard,
            Passport,
            Visa
        }

        /// <summary>
        /// TryParse never assigns General; Unknown remains when the second character matches no
        /// subtype constant under the chosen type.
        /// </summary>
        public enum DocumentSubTypes
        { 
            Unknown = 0,
            General, //1
            IdentityCard, //2
            PassportGeneral,
            PassportService,
            PassportDiplomatic,
            VisaTransitAirport,
            VisaTransit,
            VisaShortStay,
            VisaLongStay
        }

        private const char _charDocumentTypeIdentityCard = 'I';
        private const char _charDocumentTypePassport = 'P';
        private const char _charDocumentTypeVisa = 'V';

        /// <summary>
        /// Subtype codes are compared against the second character only inside the branch of their
        /// own type, so 'D' can mean identity card, diplomatic passport or long-stay visa without
        /// clashing.
        /// </summary>
        private const char _charDocumentSubtypeIdentityCard = 'D';

        /// <summary>
        /// '&lt;' is the filler character here, so a passport with no subtype letter counts as
        /// general.
        /// </summary>
        private const char _charDocumentSubtypePassportGeneral = '<';		
        private const char _charDocumentSubtypePassportService = 'S';
        private const char _charDocumentSubtypePassportDiplomatic = 'D';

        private const char _charDocumentSubtypeVisaTransitAirpot = 'A';
        private const char _charDocumentSubtypeVisaTransit = 'B';
        private const char _charDocumentSubtypeVisaShortStay = 'C';
        private const char _charDocumentSubtypeVisaLongStay = 'D';

        /// <summary>
        /// Both hold Unknown (0) until TryParse sets them.
        /// </summary>
        private DocumentTypes _documentType;
        private DocumentSubTypes _documentSubType;

        /// <summary>
        /// These start empty rather than null because TryParse builds the names and number with +=
        /// one character at a time.
        /// </summary>
        private string _issuingState = string.Empty;
        private string _documentNumber = string.Empty;
        /// <summary>
        /// A space means no letter was read; TryParse sets these only for two- or three-line input.
        /// </summary>
        private char _documentTypeChar = ' ';
        private char _documentSubTypeChar = ' ';
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;

        /// <summary>
        /// The properties store whatever is assigned, with no checks, including null strings.
        /// </summary>
        public DocumentTypes DocumentType
        {
            get { return _documentType; }
            set { _documentType = value; }
        }

        public DocumentSubTypes DocumentSubType
        {
            get { return _documentSubType; }
            set { _documentSubType = value; }
        }

        public string IssuingState
        {
            get { return _issuingState; }
            set { _issuingState = value; }
        }

        public string DocumentNumber
        {
            get { return _documentNumber; }
            set { _documentNumber = value; }
        }

        public char DocumentTypeChar
        {
            get { return _documentTypeChar; }
            set { _documentTypeChar = value; }
        }

        public char DocumentSubTypeChar
        {
            get { return _documentSubTypeChar; }
            set { _documentSubTypeChar = value; }
        }

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        public PersonalDocument()
        { 
        }
        
        /// <summary>
        /// Returns true whenever the first non-empty line is longer than five characters, even if
        /// its letters match no known type or the line count is neither two nor three; in that case
        /// only the type and subtype are set. document is always a new instance, so callers can
        /// read it after a false result. Split is called on value, so a null value throws.
        /// </summary>
        public static bool TryParse(string value, out PersonalDocument document)
        {
            bool result = false;

            document = new PersonalDocument();

            // CR and LF each count as a separator, and empty entries are dropped, so CRLF, LF and
            // blank lines all give the same array.
            string[] lineArray = value.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            // More than five characters ensures that the two type letters and the three-letter
            // issuing state at indexes 2 to 4 exist before they are indexed below.
            if (lineArray.Length > 0 && lineArray[0].Length > 5)
            {
                result = true;

                switch (lineArray[0][0])
                {
                    case _charDocumentTypeIdentityCard:
                        document.DocumentType = DocumentTypes.IdentityCard;
                        switch (lineArray[0][1])
                        {
                            case _charDocumentSubtypeIdentityCard:
                                document.DocumentSubType = DocumentSubTypes.IdentityCard;
                                break;
                        }
                        break;
                    case _charDocumentTypePassport:
                        document.DocumentType = DocumentTypes.Passport;
                        switch (lineArray[0][1])
                        {
                            case _charDocumentSubtypePassportGeneral:
                                document.DocumentSubType = DocumentSubTypes.PassportGeneral;
                                break;
                            case _charDocumentSubtypePassportService:
                                document.DocumentSubType = DocumentSubTypes.PassportService;
                                break;
                            case _charDocumentSubtypePassportDiplomatic:
                                document.DocumentSubType = DocumentSubTypes.PassportDiplomatic;
                                break;
                        }
                        break;
                    case _charDocumentTypeVisa:
                        document.DocumentType = DocumentTypes.Visa;
                        switch (lineArray[0][1])
                        {
                            case _charDocumentSubtypeVisaLongStay:
                                document.DocumentSubType = DocumentSubTypes.VisaLongStay;
                                break;
                            case _charDocumentSubtypeVisaShortStay:
                                document.DocumentSubType = DocumentSubTypes.VisaShortStay;
                                break;
                            case _charDocumentSubtypeVisaTransit:
                                document.DocumentSubType = DocumentSubTypes.VisaTransit;
                                break;
                            case _charDocumentSubtypeVisaTransitAirpot:
                                document.DocumentSubType = DocumentSubTypes.VisaTransitAirport;
                                break;
                        }
                        break;
                }

                // In two-line input the names follow the five-character header on the first line,
                // and the number starts the second line.
                if (lineArray.Length == 2)
                {
                    if (lineArray[0].Length > 5)
                    {
                        // The raw letters are kept beside the enum values, so an unrecognised code
                        // can still be read back.
                        document._documentTypeChar = lineArray[0][0];
                        document._documentSubTypeChar = lineArray[0][1];
                        document.IssuingState = lineArray[0].Substring(2,3);

                        // Letters go to LastName until a '<' is followed by another '<'; after
                        // that they go to FirstName. A single '<' inside the last name becomes a
                        // space, but inside the first names it is dropped. For example,
                        // 'VAN<DER<BERG<<ANNA<MARIA<<' gives LastName 'VAN DER BERG' and FirstName
                        // 'ANNAMARIA'.
                        bool isFirstName = false;
                        for (int i = 5; i < lineArray[0].Length; i++)
                        {
                            if (lineArray[0][i] != '<')
                            {
                                if (isFirstName == false)
                                {
                                    document.LastName += lineArray[0][i];
                                }
                                else
                                {
                                    document.FirstName += lineArray[0][i];
                                }
                            }
                            else if (i < lineArray[0].Length - 1)
                            {
                                // The bounds check before this line keeps the look-ahead inside
                                // the line, so a '<' in the final position adds nothing.
                                if (lineArray[0][i + 1] == '<')
                                {
                                    isFirstName = true;
                                }
                                else if (isFirstName == false)
                                {
                                    document.LastName += ' ';
                                }
                            }
                        }
                    }

                    // The number is at most nine characters from the start of the second line and
                    // ends earlier at the first '<'; 'AB1234<<<' gives 'AB1234'.
                    int lengthMax = lineArray[1].Length;
                    if (lengthMax > 9)
                    {
                        lengthMax = 9;
                    }
                    
                    for (int i = 0; i < lengthMax; i++)
                    { 
                        if (lineArray[1][i] == '<')
                        {
                           break;
                        }

                        document.DocumentNumber += lineArray[1][i];
                    }

                }
                else if (lineArray.Length == 3)
                {
                    if (lineArray[0].Length > 5)
                    {
                        document._documentTypeChar = lineArray[0][0];
                        document._documentSubTypeChar = lineArray[0][1];
                        document.IssuingState = lineArray[0].Substring(2, 3);

                        // In 3-line input the number follows the 5-character header on the first
                        // line, at most 9 characters, and ends at the first '<'. For example,
                        // "I<UTOD231458907<<<" gives "D23145890".
                        for (int i = 5; i < lineArray[0].Length && i < 14; i++)
                        { 
                            if (lineArray[0][i] == '<')
                            {
                                break;
                            }

                            document.DocumentNumber += lineArray[0][i];
                        }
                    }


                    // Names use the same rule as in two-line input but start at index 0 of the
                    // third line, so 'SMITH<<JOHN<<<' gives LastName 'SMITH' and FirstName 'JOHN'.
                    bool isFirstName = false;
                    for (int i = 0; i < lineArray[2].Length; i++)
                    {
                        if (lineArray[2][i] != '<')
                        {
                            if (isFirstName == false)
                            {
                                document.LastName += lineArray[2][i];
                            }
                            else
                            {
                                document.FirstName += lineArray[2][i];
                            }
                        }
                        else if (i < lineArray[2].Length - 1)
                        {
                            if (lineArray[2][i + 1] == '<')
                            {
                                isFirstName = true;
                            }
                            else if (isFirstName == false)
                            {
                                document.LastName += ' ';
                            }
                        }
                    }
                }
            }

            // False only when no non-empty line exists or the first line has five or fewer
            // characters, and document then keeps every default.
            return result;

        }

    }
}
