/*
 * Describes one entry of a transaction: the system, module and event ids it refers to, an Order
 * value, and the id of its transaction. Each setter sets Changed only when the value differs.
 * Changed starts true and has no change event.
 */
using System;

namespace VallaFen.Core
{
	/// <summary>
	/// Reprezentuje objekt TransactionEvent.
	/// </summary>
	public class TransactionEvent
	{
		public TransactionEvent()
		{
		}

		public TransactionEvent(int id_Transaction,
			 int idSystem,
			 int idModule,
			 int idEvent,
			 int order,
			int flags)
			: this()
		{
			// All six values, including Order, are written straight to fields, so Changed keeps
			// its initial true.
			_id_Transaction = id_Transaction;
			_idSystem = idSystem;
			_idModule = idModule;
			_idEvent = idEvent;
			_order = order;
			_flags = flags;
		}

		private bool _changed = true;
		public bool Changed
		{
			get { return _changed; }
			set { _changed = value; }
		}

		/// <summary>
		/// Has no initializer, so it starts at 0 like the other ids.
		/// </summary>
		private int _id_Transaction;
		public int Id_Transaction
		{
			get { return _id_Transaction; }
			set
			{
				if (_id_Transaction != value)
				{
					_id_Transaction = value;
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

		private int _idModule = 0;
		public int IdModule
		{
			get { return _idModule; }
			set
			{
				if (_idModule != value)
				{
					_idModule = value;
					Changed = true;
				}
			}
		}

		private int _idEvent = 0;
		public int IdEvent
		{
			get { return _idEvent; }
			set
			{
				if (_idEvent != value)
				{
					_idEvent = value;
					Changed = true;
				}
			}
		}

		private int _order = 0;
		public int Order
		{
			get { return _order; }
			set
			{
				if (_order != value)
				{
					_order = value;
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
	}
}
