using System;
using System.Collections;

namespace SolvaTia.Core
{
	/// <summary>
	/// Summary description for IDStatusCollection.
	/// </summary>
	public class IDStatusCollection : CollectionBase
	{
		/// <summary>
		/// Typed list of IDStatus items.
		/// </summary>
		public IDStatusCollection()
		{
		}

		public int Add(IDStatus item)
		{
			List.Add(item);
			return IndexOf(item);
		}

		public void Remove(IDStatus item)
		{
			List.Remove(item);
		}

		public bool Contains(IDStatus item)
		{
			return List.Contains(item);
		}

		public IDStatus this[int index] 
		{
			get{ return List[index] as IDStatus; }
		}

		/// <summary>
		/// Returns the item from a given id.
		/// </summary>
		/// <param name="Id"></param>
		/// <returns></returns>
		public IDStatus GetItemFromID(int Id)
		{
			// First match wins; returns null when no status has this Id.
			IDStatus item = null;

			foreach(IDStatus i in List)
			{
				if (i.Id == Id)
				{
					item = i;
					break;
				}
			}

			return item;
		}

        /// <summary>
        /// Adds copies, so later edits to the target leave this collection untouched. Items already
        /// in the target are kept.
        /// </summary>
        public void CopyTo(IDStatusCollection collection)
        {
            foreach (IDStatus item in List)
                collection.Add(new IDStatus(item));
        }

		public int IndexOf(IDStatus item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// Copies a collection of statuses to an array of objects.
		/// </summary>
		/// <returns></returns>
		public object[] ToArray()
		{
			// Gives an object array, for example for list controls that take object items.
			object[] statuses = new object[Count];
			InnerList.CopyTo(statuses, 0);
			return statuses;
		}
	}
}
