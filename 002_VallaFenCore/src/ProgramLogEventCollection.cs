/*
 * Typed list of ProgramLogEvent items built on CollectionBase, whose inner List does the actual
 * storage.
 */
using System;
using System.Collections.Generic;

namespace VallaFen.Core
{
	/// <summary>
	/// Reprezentuje kolekci objektù Event.
	/// </summary>
	public class ProgramLogEventCollection
		: System.Collections.CollectionBase
	{
		public ProgramLogEventCollection()
		{

		}

		/// <summary>
		/// Returns IndexOf after adding, which finds the first match. Adding an instance that is
		/// already stored at index 2 therefore returns 2, not the new position.
		/// </summary>
		public int Add(ProgramLogEvent item)
		{
			this.List.Add(item);
			return IndexOf(item);
		}

		public void Remove(ProgramLogEvent item)
		{
			this.List.Remove(item);
		}

		public void Remove(int index)
		{
			this.List.Remove(this.List[index]);
		}

		public void Insert(int index, ProgramLogEvent item)
		{
			this.List.Insert(index, item);
		}

		public bool Contains(ProgramLogEvent item)
		{
			return (this.List.Contains(item));
		}

		public ProgramLogEvent this[int index]
		{
			get { return this.List[index] as ProgramLogEvent; }
		}

		public int IndexOf(ProgramLogEvent item)
		{
			return (this.List.IndexOf(item));
		}
	}
}
