/*
 * Holds a transaction definition with the ids of the events for a successful and a failed attempt,
 * plus a list of TransactionEvent steps. Setters set Changed only on a real difference. Changed
 * starts true, raises no notification, and can be set back to false directly.
 */
using System;
using System.Collections.Generic;

namespace VallaFen.Core
{

	/// <summary>
	/// Reprezentuje objekt Transaction.
	/// </summary>
	public class Transaction
	{
		public Transaction()
		{
		}

		public Transaction(int id,
			 string name,
			 int idSystem,
			 int idEventOk,
			 int idEventKo,
			 int flags)
			: this()
		{
			// Fields are assigned directly, so constructing never runs a setter and Changed stays
			// true.
			_id = id;
			_name = name;
			_idSystem = idSystem;
			_idEventOk = idEventOk;
			_idEventKo = idEventKo;
			_flags = flags;
		}

		private bool _changed = true;
		public bool Changed
		{
			get { return _changed; }
			set { _changed = value; }
		}

		private int _id;
		public int Id
		{
			get { return _id; }
			set
			{
				if (_id != value)
				{
					_id = value;
					Changed = true;
				}
			}
		}

		private string _name = string.Empty;
		public string Name
		{
			get { return _name; }
			set
			{
				if (_name != value)
				{
					_name = value;
					Changed = true;
				}
			}
		}

		private int _flags = 0;
		public int Flags
		{
			get { return _flags; }
			set
			{
				if (_flags != value)
				{
					_flags = value;
					Changed = true;
				}
			}
		}

		private int _idSystem = 0;
		public int IdSystem
		{
			get { return _idSystem; }
			set
			{
				if (_idSystem != value)
				{
					_idSystem = value;
					Changed = true;
				}
			}
		}

		private int _idEventOk = 0;
		/// <summary>
		/// Event při úspěšném pokusu o průchod.
		/// </summary>
		public int IdEventOk
		{
			get { return _idEventOk; }
			set
			{
				if (_idEventOk != value)
				{
					_idEventOk = value;
					Changed = true;
				}
			}
		}

		private int _idEventKo = 0;
		/// <summary>
		/// Event při neúspěšném pokusu o průchod.
		/// </summary>
		public int IdEventKo
		{
			get { return _idEventKo; }
			set
			{
				// Compares through the property getter, which returns the same field, so it
				// behaves like the other setters.
				if (IdEventKo != value)
				{
					_idEventKo = value;
					Changed = true;
				}
			}
		}

		/// <summary>
		/// Getter-only and created once per instance, so the list cannot be swapped out, but its
		/// contents can be edited without touching Changed.
		/// </summary>
		public List<TransactionEvent> TransactionEvents { get; } = new List<TransactionEvent>();
	}
}
