/*
 * Pairs a clause text with its list of named parameter values and a condition type from
 * EventsViewCondition.
 */
using System.Collections.Generic;

namespace VallaFen.Core
{
	/// <summary>
	/// Struktura reprezentující klausuli `Where` v SQL příkazu pro komponentu APS.Data.
	/// </summary>
	public class WhereClause
	{
		private List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
		/// <summary>
		/// The list reference cannot be replaced, but entries are added and removed through it
		/// directly.
		/// </summary>
		public List<KeyValuePair<string, object>> Parameters
		{
			get { return _parameters; }
		}

		private string _clause = string.Empty;
		public string Clause
		{
			get { return _clause; }
			set { _clause = value; }
		}

		/// <summary>
		/// Not initialized, so it starts at the enum's zero value.
		/// </summary>
		private EventsViewCondition.ConditionTypes _conditionType;
		public EventsViewCondition.ConditionTypes ConditionType
		{
			get { return _conditionType; }
			set { _conditionType = value; }
		}


		public WhereClause()
		{

		}
	}
}
