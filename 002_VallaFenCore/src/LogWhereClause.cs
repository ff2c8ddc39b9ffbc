/*
 * Two plain result holders, one for each condition class, each carrying a SQL fragment, the
 * parameter name/value pairs it refers to, and the include/exclude type, all filled by the
 * matching GetWhereClause. Clause starts empty, and GetWhereClause tests for that to decide
 * whether to prefix " and ".
 */
using System.Collections.Generic;

namespace VallaFen.Core
{
    public class CRKreditWhereClause
    {
        #region Data members

        private List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

        private string _clause = string.Empty;

        /// <summary>
        /// Defaults to the enum's first member, Include, until GetWhereClause copies the
        /// condition's type.
        /// </summary>
        private CRKreditViewCondition.ConditionTypes _conditionType;

        #endregion

        #region Public properties members

        /// <summary>
        /// Get-only: the list is created with the instance, and callers add to it rather than
        /// replace it.
        /// </summary>
        public List<KeyValuePair<string, object>> Parameters
        {
            get { return _parameters; }
        }

        public string Clause
        {
            get { return _clause; }
            set { _clause = value; }
        }

        public CRKreditViewCondition.ConditionTypes ConditionType
        {
            get { return _conditionType; }
            set { _conditionType = value; }
        }

        #endregion
    }

    public class LogWhereClause
    {
        #region Data members

        private List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

        private string _clause = string.Empty;

        private LogViewCondition.ConditionTypes _conditionType;

        #endregion

        #region Public properties members

        public List<KeyValuePair<string, object>> Parameters
        {
            get { return _parameters; }
        }

        public string Clause
        {
            get { return _clause; }
            set { _clause = value; }
        }

        public LogViewCondition.ConditionTypes ConditionType
        {
            get { return _conditionType; }
            set { _conditionType = value; }
        }

        #endregion
    }
}
