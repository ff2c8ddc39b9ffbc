/*
 * Holds one filter condition over credit records: up to three optional ids (user, operation type,
 * operator), each unset while negative, plus an include/exclude type. Changing an id or the type
 * goes through a setter that sets Changed, which raises OnChanged, while the paired display
 * strings only feed ToString. GetWhereClause turns the set ids into a parameterized SQL fragment
 * joined with "and", and adds the caller's index to every parameter name so several conditions can
 * share one command. Each instance subscribes to the translation manager's language-change event
 * and reloads its translatable labels when the event fires.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using RALLARIO.XmlLoadSave;
using RALLARIO.Winform.Translations;
using System.Diagnostics;

namespace VallaFen.Core
{
    public class CRKreditViewCondition : XmlLoadSave, IChanged, ITranslatable, IComparable
    {
        #region Data members

        /// <summary>
        /// Starts true, so a newly built condition counts as changed until something stores false.
        /// </summary>
        private bool _changed = true;

        private bool _enabled = true;

        /// <summary>
        /// -1 marks "not set"; Empty, ToString and GetWhereClause all test for a negative value
        /// rather than for -1 exactly.
        /// </summary>
        private int _idUser = -1;

        /// <summary>
        /// Display text for IdUser; ToString shows it, but GetWhereClause and CompareTo never read
        /// it.
        /// </summary>
        private string _userString = string.Empty;

        private int _idOperationType = -1;

        private string _operationTypeString = string.Empty;

        private int _idOperator = -1;

        private string _operatorString = string.Empty;

        private ConditionTypes _conditionType = ConditionTypes.Include;

        private string _name = string.Empty;

        #endregion


        #region Method members

        public CRKreditViewCondition()
        {
            // The handler delegate holds a reference to this instance, so the static manager keeps
            // the condition reachable for as long as the subscription lasts.
            TranslationManager.Manager.ActiveLanguageChanged += new EventHandler(Manager_ActiveLanguageChanged);
        }

        private void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            LoadStrings();
        }

        public CRKreditViewCondition(string name): this()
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
            // Setting true always stores it and raises OnChanged, even when the flag is already
            // true; setting false only stores it, so clearing the flag notifies no one. The Debug
            // line runs in debug builds only.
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
        /// True when none of the three ids is set; ConditionType plays no part, so an empty Exclude
        /// condition is still Empty.
        /// </summary>
        public bool Empty
        {
            get { return _idUser < 0 && _idOperationType < 0 && _idOperator < 0; }
        }

        /// <summary>
        /// Enabled is saved, but unlike the id setters, changing it does not set Changed.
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
                // Because of the equality check, assigning the current value raises no OnChanged
                // event.
                if (_idUser != value)
                {
                    _idUser = value;
                    this.Changed = true;
                    Debug.WriteLine(String.Format("{0} - {1}", this.Name, "IdUser"));
                }
            }
        }

        /// <summary>
        /// Carries no XmlSerializable attribute, unlike IdUser, and its setter leaves Changed
        /// alone.
        /// </summary>
        public string UserString
        {
            get { return _userString; }
            set { _userString = value; }
        }

        [XmlSerializable]
        public int IdOperationType
        {
            get { return _idOperationType; }
            set
            {
                if (_idOperationType != value)
                {
                    _idOperationType = value;
                    this.Changed = true;
                    Debug.WriteLine(String.Format("{0} - {1}", this.Name, "IdOperationType"));
                }
            }
        }

        public string OperationTypeString
        {
            get { return _operationTypeString; }
            set { _operationTypeString = value; }
        }

        [XmlSerializable]
        public int IdOperator
        {
            get { return _idOperator; }
            set
            {
                if (_idOperator != value)
                {
                    _idOperator = value;
                    this.Changed = true;
                    Debug.WriteLine(String.Format("{0} - {1}", this.Name, "IdOperator"));
                }
            }
        }

        public string OperatorString
        {
            get { return _operatorString; }
            set { _operatorString = value; }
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
        /// Name is saved and appears in the debug lines, but CompareTo ignores it and setting it
        /// does not set Changed.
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
        /// The Translatable statics hold the English defaults that ToString uses; because they are
        /// static, one set serves every instance.
        /// </summary>
        [Translatable]
        private static string rsUser = "user:";

        [Translatable]
        private static string rsOperationType = "operation type:";

        [Translatable]
        private static string rsOperator = "operator:";

        [Translatable]
        private static string rsType = "type:";

        [Translatable]
        private static string rsInclude = "include";

        [Translatable]
        private static string rsExclude = "exclude";

        /// <summary>
        /// Builds the first line from the type, then adds a "\r\n" line for each set id. Example:
        /// Include, IdUser 5 with UserString "admin", and IdOperator 3 give "type: include\r\nuser:
        /// admin\r\noperator: 3"; the operator line prints the id number itself.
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

            if (_idOperationType >= 0)
                rv = rv + "\r\n" + rsOperationType + " " + _operationTypeString;

            if (_idOperator >= 0)
                rv = rv + "\r\n" + rsOperator + " " + _idOperator.ToString();

            return rv;
        }

        public CRKreditWhereClause GetWhereClause(IDPerson loggedInUser, int index)
        {
            var rv = new CRKreditWhereClause();

            // The type only travels with the fragment; nothing here changes the SQL text for
            // Exclude.
            rv.ConditionType = ConditionType;

            if (_idUser >= 0)
            {
                rv.Clause = string.Format("[ID_Osoba] = @IDOsoba{0}", index);
                rv.Parameters.Add(new KeyValuePair<string, object>(string.Format("@IDOsoba{0}", index), _idUser));
            }

            if (_idOperationType >= 0)
            {
                // In the second format string, {1} is the clause built so far and {0} is the
                // index, so the existing text comes first.
                rv.Clause =
                    rv.Clause == string.Empty
                        ? string.Format("[Id_KreditTypOperace] = @KreditTypOperace{0}", index)
                        : string.Format("{1} and [Id_KreditTypOperace] = @KreditTypOperace{0}", index, rv.Clause);
                rv.Parameters.Add(new KeyValuePair<string, object>(string.Format("@KreditTypOperace{0}", index),
                                                                   _idOperationType));
            }

            if (_idOperator >= 0)
            {
                rv.Clause =
                    rv.Clause == string.Empty
                        ? string.Format("[Id_Operator] = @IdOperator{0}", index)
                        : string.Format("{1} and [Id_Operator] = @IdOperator{0}", index, rv.Clause);
                rv.Parameters.Add(new KeyValuePair<string, object>(string.Format("@IdOperator{0}", index), _idOperator));
            }

            return rv;
        }

        /// <summary>
        /// Returns 0 when the three ids and the type all match, and 1 otherwise, never a negative
        /// value, so it works as an equality test rather than an ordering; Enabled, Name and the
        /// display strings are ignored. Any argument that is not a CRKreditViewCondition, null
        /// included, throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is CRKreditViewCondition)
            {
                var cmp = (CRKreditViewCondition) obj;

                if (_idUser == cmp.IdUser && _idOperationType == cmp.IdOperationType && _idOperator == cmp.IdOperator &&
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
