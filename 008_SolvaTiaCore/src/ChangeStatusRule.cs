/*
 * Holds one status-change rule as plain integers and a description, with a Changed flag that
 * tracks edits since the data was last marked as saved. Every setter compares first and raises
 * Changed only on a real difference, and only the Changed setter clears it, so the caller sets it
 * to false after storing. CompareTo gives an ordering by object hash code.
 */
using System;

namespace SolvaTia.Core
{
	/// <summary>
	/// Summary description for ChangeStatusRule.
	/// </summary>
	public class ChangeStatusRule : IComparable
	{
		private int _id;
		private int _id_StatusFrom;
		private int _id_StatusTo;
		private int _id_StatusSubstitute;
		private int _durationMinimum;
		private int _durationMaximum;
		private int _intervalWarning;
		private int _flags;

		/// <summary>
		/// Priznak, ci existuju nejake zmeny oproti DB.
		/// </summary>
		private bool _changed = true;
		/// <summary>
		/// Starts true, so a new rule counts as unsaved until a caller sets this to false.
		/// </summary>
		public bool Changed
		{
			get{ return _changed; }
			set{ _changed = value; }
		}

		public int Id
		{
			get{ return _id; }
			set
			{
				if (_id != value)
				{
					_id = value;
					_changed = true;
				}
			}
		}

		public int Id_StatusFrom
		{
			get{ return _id_StatusFrom; }
			set
			{
				if (_id_StatusFrom != value)
				{
					_id_StatusFrom = value;
					_changed = true;
				}				
			}
		}

		public int Id_StatusTo
		{
			get{ return _id_StatusTo; }
			set
			{
				if (_id_StatusTo != value)
				{
					_id_StatusTo = value;
					_changed = true;
				}				
			}
		}

		public int Id_StatusSubstitute
		{
			get{ return _id_StatusSubstitute; }
			set
			{
				if (_id_StatusSubstitute != value)
				{
					_id_StatusSubstitute = value;
					_changed = true;
				}				
			}
		}

		private string _description = string.Empty;
		public string Description
		{
			get{ return _description; }
			set
			{
				if (_description != value)
				{
					_description = value;
					_changed = true;
				}
			}
		}

		public int DurationMinimum
		{
			get{ return _durationMinimum; }
			set
			{
				if (_durationMinimum != value)
				{
					_durationMinimum = value;
					_changed = true;
				}
			}
		}

		public int DurationMaximum
		{
			get{ return _durationMaximum; }
			set
			{
				if (_durationMaximum != value)
				{
					_durationMaximum = value;
					_changed = true;
				}
			}
		}

		public int IntervalWarning
		{
			get{ return _intervalWarning; }
			set
			{
				if (_intervalWarning != value)
				{
					_intervalWarning = value;
					_changed = true;
				}  
			}
		}

		public int Flags
		{
			get{ return _flags; }
			set
			{
				if (_flags != value)
				{
					_flags = value;
					_changed = true;
				}   
			}
		}

		public ChangeStatusRule()
		{
		}

		/// <summary>
		/// Assigns fields directly, bypassing the setters, so Changed keeps its initial true.
		/// </summary>
		public ChangeStatusRule(int id, int id_StatusFrom, int id_StatusTo, int id_StatusSubstitute,
			string description, int durationMinimum, int durationMaximum, int intervalWarning, 
			int flags)
		{
			_id = id;
			_id_StatusFrom = id_StatusFrom;
			_id_StatusTo = id_StatusTo;
			_id_StatusSubstitute = id_StatusSubstitute;
			_description = description;
			_durationMinimum = durationMinimum;
			_durationMaximum = durationMaximum;
			_intervalWarning = intervalWarning;
			_flags = flags;
		}

		/// <summary>
		/// Any argument that is not a ChangeStatusRule, null included, gives -1. Otherwise the
		/// argument's hash is compared with this one's in reverse, so a larger hash on this rule
		/// sorts it earlier; the class does not override GetHashCode, so the order follows object
		/// identity and not the field values.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (!(obj is ChangeStatusRule))
				return -1;
			return ((ChangeStatusRule) obj).GetHashCode().CompareTo(this.GetHashCode());
		}
	}
}
