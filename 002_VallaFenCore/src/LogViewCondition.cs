/*
 * Holds one filter condition over log records: up to four optional ids (user, operation, record
 * type, record), each unset while negative, plus an include/exclude type. The setters for the ids
 * and the type set Changed, which raises OnChanged; the paired display strings feed only ToString.
 * GetWhereClause joins a test for each set id with "and" into a parameterized fragment whose
 * columns are qualified with alias A and whose parameter names carry the caller's index. Each
 * instance also reloads its translatable labels when the translation manager's active language
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using RALLARIO.XmlLoadSave;
using RALLARIO.Winform.Translations;
using System.Diagnostics;

namespace VallaFen.Core
{
    public class LogViewCondition : XmlLoadSave, IChanged, ITranslatable, IComparable
    {
        #region Data members

        /// <summary>
        /// Begins true, so a new condition reports Changed until the flag is cleared.
        /// </summary>
        private bool _changed = true;

        private bool _enabled = true;

        /// <summary>
        /// Negative means unset; every test in the class uses "&lt; 0" or "&gt;= 0", so any
        /// negative value behaves like -1.
        /// </summary>
        private int _idUser = -1;

        private string _userString = string.Empty;

        private int _idOperation = -1;

        private string _operationString = string.Empty;

        private int _idRecordType = -1;

        private string _recordTypeString = string.Empty;

        /// <summary>
        /// Record id; RecordString holds its display text.
        /// </summary>
        private int _idRecord = -1;

        private string _recordString = string.Empty;

        private ConditionTypes _conditionType = ConditionTypes.Include;

        private string _name = string.Empty;

        #endregion


        #region Method members

        public LogViewCondition()
        {
            // Subscribing to the static manager's event keeps this instance referenced by the
            // manager while the subscription lasts.
            TranslationManager.Manager.ActiveLanguageChanged += new EventHandler(Manager_ActiveLanguageChanged);
        }

        private void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            LoadStrings();
        }

        public LogViewCondition(string name): this()
        {
            _name = name;
        }

        public NameValueCollection GetNames()
        {
            var values = TranslationManager.GetNames(this);
            return values;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }

        #endregion

        #region Public properties members

        #region IChanged

        public bool Changed
        {
            get { return _changed; }
            // A true value is stored and OnChanged is raised every time, even when the flag was
            // already true; false is stored silently. Debug.WriteLine output appears only in debug
            // builds.
            set
            {
                if (value)
                {
                    _changed = value;
                    if (this.OnChanged != null)
                    {
                        OnChanged(this, EventArgs.Empty);
                    }
                }
                else
                    _changed = value;
                Debug.WriteLine(String.Format("{0} - Changed = {1}", this.Name, this.Changed.ToString()));
            }
        }

        #endregion

        #region IChanged

        public event EventHandler OnChanged;

        #endregion


        /// <summary>
        /// True only when all four ids are negative; the include/exclude type is not considered.
        /// </summary>
        public bool Empty
        {
            get { return _idUser < 0 && _idOperation < 0 && _idRecordType < 0 && _idRecord < 0; }
        }

        /// <summary>
        /// Saved with the condition, but toggling it neither sets Changed nor raises OnChanged.
        /// </summary>
        [XmlSerializable]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        [XmlSerializable]
        public int IdUser
        {
            get { return _idUser; }
            set
            {
                if (_idUser != value)
                {
                    _idUser = value;
                    this.Changed = true;
                    Debug.WriteLine(String.Format("{0} - {1}", this.Name, "IdUser"));
                }
            }
        }

        public string UserString
        {
            get { return _userString; }
            set { _userString = value; }
        }

        [XmlSerializable]
        public int IdOperation
        {
            get { return _idOperation; }
            set
            {
                // Assigning the same operation id again is ignored, so no change event fires.
                if (_idOperation != value)
                {
                    _idOperation = value;
                    this.Changed = true;
                    Debug.WriteLine(String.Format("{0} - {1}", this.Name, "IdOperation"));
                }
            }
        }

        /// <summary>
        /// This has no XmlSerializable attribute, and the setter does not mark the condition
        /// changed.
        /// </summary>
        public string OperationString
        {
            get { return _operationString; }
            set { _operationString = value; }
        }

        [XmlSerializable]
        public int IdRecordType
        {
            get { return _idRecordType; }
            set
            {
                if (_idRecordType != value)
                {
                    _idRecordType = value;
                    this.Changed = true;
                    Debug.WriteLine(String.Format("{0} - {1}", this.Name, "IdRecordType"));
                }
            }
        }

        public string RecordTypeString
        {
            get { return _recordTypeString; }
            set { _recordTypeString = value; }
        }

        [XmlSerializable]
        public int IdRecord
        {
            get { return _idRecord; }
            set
            {
                if (_idRecord != value)
                {
                    _idRecord = value;
                    this.Changed = true;
                    Debug.WriteLine(String.Format("{0} - {1}", this.Name, "IdRecord"));
                }
            }
        }

        public string RecordString
        {
            get { return _recordString; }
            set { _recordString = value; }
        }

        [XmlSerializable]
        public ConditionTypes ConditionType
        {
            get { return _conditionType; }
            set
            {
                if (_conditionType != value)
                {
                    _conditionType = value;
                    this.Changed = true;
                    Debug.WriteLine(String.Format("{0} - {1}", this.Name, "ConditionType"));
                }
            }
        }

        #region INameProperty

        /// <summary>
        /// Saved and used to label debug output; CompareTo does not compare it and Changed does not
        /// track it.
        /// </summary>
        [XmlSerializable]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        #endregion

        #endregion

        #region Override and overloaded methods

        /// <summary>
        /// Static English defaults for ToString, shared by every instance and marked Translatable.
        /// </summary>
        [Translatable]
        private static string rsUser = "user:";

        [Translatable]
        private static string rsOperation = "operation:";

        [Translatable]
        private static string rsRecordType = "record type:";

        [Translatable]
        private static string rsRecord = "record:";

        [Translatable]
        private static string rsType = "type:";

        [Translatable]
        private static string rsInclude = "include";

        [Translatable]
        private static string rsExclude = "exclude";

        /// <summary>
        /// Example: Exclude with IdOperation 12 (OperationString "login") and IdRecordType 3
        /// (RecordTypeString "orders") yields "type: exclude\r\noperation: login\r\nrecord type:
        /// orders"; unset ids add no line.
        /// </summary>
        public override string ToString()
        {
            string rv = string.Empty;

            if(_conditionType == ConditionTypes.Include)
                rv = rsType + " " + rsInclude;
            else
                rv = rsType + " " + rsExclude;

            if (_idUser >= 0)
                rv = rv + "\r\n" + rsUser + " " + _userString;

            if (_idOperation >= 0)
                rv = rv + "\r\n" + rsOperation + " " + _operationString;

            if(_idRecordType >= 0)
                rv = rv + "\r\n" + rsRecordType + " " + _recordTypeString;

            if (_idRecord >= 0)
                rv = rv + "\r\n" + rsRecord + " " + _recordString;

            return rv;
        }

        public LogWhereClause GetWhereClause(IDPerson loggedInUser, int index)
        {
            var rv = new LogWhereClause();

            rv.ConditionType = ConditionType;

            if (_idUser >= 0)
            {
                // The A. prefix means the fragment only fits a query that names its table alias A.
                rv.Clause = string.Format("A.[ID_Osoba] = @IDOsoba{0}", index);
                rv.Parameters.Add(new KeyValuePair<string, object>(string.Format("@IDOsoba{0}",index), _idUser));
            }

            if (_idOperation >= 0)
            {
                // An empty Clause means this is the first test, so no leading " and " is written;
                // in the second format, {1} is the existing text and {0} is the index.
                rv.Clause = rv.Clause == string.Empty
                                ? string.Format("A.[Kod] = @Kod{0}", index)
                                : string.Format("{1} and A.[Kod] = @Kod{0}", index, rv.Clause);
                rv.Parameters.Add(new KeyValuePair<string, object>(string.Format("@Kod{0}",index), _idOperation));
            }
            
            if (_idRecordType >= 0)
            {
                rv.Clause = rv.Clause == string.Empty
                                ? string.Format("A.[ID_Tabulka] = @IdTabulka{0}", index)
                                : string.Format("{1} and A.[ID_Tabulka] = @IdTabulka{0}", index, rv.Clause);
                rv.Parameters.Add(new KeyValuePair<string, object>(string.Format("@IdTabulka{0}", index), _idRecordType));
            }

            if (_idRecord >= 0)
            {
                rv.Clause = rv.Clause == string.Empty
                                ? string.Format("A.[ID_Polozka] = @IDPolozka{0}", index)
                                : string.Format("{1} and A.[ID_Polozka] = @IDPolozka{0}", index, rv.Clause);
                rv.Parameters.Add(new KeyValuePair<string, object>(string.Format("@IDPolozka{0}", index), _idRecord));
            }

            return rv;
        }

        /// <summary>
        /// Returns 0 (equal) when all four ids and the type match, and 1 otherwise, never a
        /// negative value, so it tests equality rather than order; other fields are ignored.
        /// Arguments that are not a LogViewCondition, null among them, throw ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is LogViewCondition)
            {
                var cmp = (LogViewCondition) obj;

                if (_idUser == cmp.IdUser && _idOperation == cmp.IdOperation && _idRecordType == cmp.IdRecordType && _idRecord == cmp.IdRecord &&
                    _conditionType == cmp._conditionType)
                    return 0;
                else
                    return 1;
            }

            throw new ArgumentException();
        }
        #endregion

        #region Inner enums members

        public enum ConditionTypes
        {
            Include,
            Exclude
        }
        #endregion
    }
}
