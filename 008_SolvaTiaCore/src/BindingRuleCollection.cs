/*
 * Stores BindingRule objects in insertion order on CollectionBase, finds stored rules by comparing
 * them with a probe rule, and saves or loads the list as one XML element with a child per rule.
 */
using System;
using System.Collections;
using System.Xml;

namespace SolvaTia.Core
{
	/// <summary>
	/// Summary description for BindingRuleCollection.
	/// </summary>
	public class BindingRuleCollection : CollectionBase
	{
		public BindingRuleCollection()
		{
		}

		public int Add(BindingRule item)
		{
			List.Add(item);
			// List.IndexOf gives the first equal element, so if an equal item is already stored
			// this returns that earlier index.
			return IndexOf(item);
		}

		public void Remove(BindingRule item)
		{
			List.Remove(item);
		}

		public void Remove(int index)
		{
			// Removes the first element equal to the one at index, which can be an earlier
			// duplicate.
			List.Remove(List[index]);
		}		

		public bool Contains(BindingRule item)
		{
			return List.Contains(item);
		}		

		/// <summary>
		/// Vráti pravidlo s rovnakými vlastnosťami.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public BindingRule ContainsRule(BindingRule item)
		{
			// Returns the first rule whose CompareTo gives 0, else null, including on an empty
			// list.
			foreach(BindingRule rule in List)
				if (rule.CompareTo(item) == 0)
					return rule;
			
			return null;
		}

		public BindingRule ContainsRuleWOStatus(BindingRule item)
		{
			foreach(BindingRule rule in List)
				if (rule.CompareWOStatus(item) == 0)
					return rule;
			
			return null;
		}

		public BindingRule this[int index] 
		{
			get{ return List[index] as BindingRule; }
		}

		public int IndexOf(BindingRule item)
		{
			return List.IndexOf(item);
		}

		public XmlElement SaveToXml(XmlDocument doc)
		{
			XmlElement root = doc.CreateElement("BindingRuleCollection");

			foreach(BindingRule rule in List)
				root.AppendChild(rule.SaveToXml(doc));

			return root;
		}

		public void LoadFromXml(XmlNode xmlIn)
		{
			// Appends to the items already held without clearing them; child nodes with other
			// names are skipped.
			foreach(XmlNode xmlItem in xmlIn.ChildNodes)
				if (xmlItem.Name == "BindingRule")
					Add(new BindingRule(xmlItem));
		}
	}
}
