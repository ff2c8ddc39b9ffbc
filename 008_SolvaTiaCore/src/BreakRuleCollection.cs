using System;
using System.Collections;

namespace SolvaTia.Core
{
	/// <summary>
	/// Summary description for BreakRuleCollection.
	/// </summary>
	public class BreakRuleCollection : CollectionBase
	{
		/// <summary>
		/// Typed list of BreakRule items.
		/// </summary>
		public BreakRuleCollection()
		{
		}

		public int Add(BreakRule item)
		{
			List.Add(item);
			return IndexOf(item);
		}

		public void Remove(BreakRule item)
		{
			List.Remove(item);
		}

		public void Remove(int index)
		{
			List.Remove(List[index]);
		}		

		public bool Contains(BreakRule item)
		{
            return List.Contains(item);
        }		

		/// <summary>
		/// Vráti pravidlo s rovnakými vlastnosťami.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public BreakRule ContainsRule(BreakRule item)
		{
			// CompareTo compares only Order, so this returns the first rule with the same Order,
			// not one with identical properties.
			foreach(BreakRule rule in List)
				if (rule.CompareTo(item) == 0)
					return rule;

			return null;
		}

		/// <summary>
		/// Vráti pravidlo s takým ID.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public BreakRule ContainsRuleID(int id)
		{
			// Returns the first rule with this Id, or null when there is none.
			foreach(BreakRule rule in List)
				if (rule.Id == id)
					return rule;

			return null;
		}

		public BreakRule this[int index] 
		{
			get{ return List[index] as BreakRule; }
		}

		public int IndexOf(BreakRule item)
		{
			return List.IndexOf(item);
		}

	}
}
