/*
 * Carries an id, an optional date, a latency number and a free Tag, with no change tracking.
 */
using System;

namespace VallaFen.Core
{
	public class UnusedCardsSearchInfo
	{
		private int _id = 0;
		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Null only when the parameterless constructor is used; the three-argument constructor
		/// takes a non-nullable date, so it always sets a value.
		/// </summary>
		private DateTime? _date = null;
		public DateTime? Date
		{
			get { return _date; }
			set { _date = value; }
		}

		private int _latency = 0;
		public int Latency
		{
			get { return _latency; }
			set { _latency = value; }
		}

		private object _tag = null;
		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		public UnusedCardsSearchInfo()
		{
		}

		public UnusedCardsSearchInfo(int id,
			DateTime date,
			int latency)
			: this()
		{
			_id = id;
			_date = date;
			_latency = latency;
		}
	}
}
