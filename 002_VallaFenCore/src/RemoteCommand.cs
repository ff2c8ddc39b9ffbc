/*
 * Describes a command that can be sent to a system, with descriptive texts and an optional
 * confirmation prompt, and tracks edits through Changed. Each setter sets Changed only when the
 * value differs. There is no change event, and Changed can be set back to false directly.
 */
using System;

namespace VallaFen.Core
{
	public class RemoteCommand
	{
		public RemoteCommand()
		{
		}

		/// <summary>
		/// Assigns fields directly, so an object built here keeps Changed at its initial true.
		/// </summary>
		public RemoteCommand(int id,
			string assemblyName,
			int systemId,
			int commandCode,
			string shorDescription,
			string longDescription,
			bool confirmationRequired,
			string confirmationQuery,
			int flags)
			: this()
		{
			_id = id;
			_assemblyName = assemblyName;
			_systemId = systemId;
			_commandCode = commandCode;
			_shortDescription = shorDescription;
			_longDescription = longDescription;
			_confirmationRequired = confirmationRequired;
			_confirmationQuery = confirmationQuery;
			_flags = flags;
		}

		private bool _changed = true;
		public bool Changed
		{
			get { return _changed; }
			set { _changed = value; }
		}

		private int _id = 0;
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

		private string _assemblyName = string.Empty;
		public string AssemblyName
		{
			get { return _assemblyName; }
			set
			{
				// String comparison is by value, so assigning equal text again does not set
				// Changed.
				if (_assemblyName != value)
				{
					_assemblyName = value;
					Changed = true;
				}
			}
		}

		private int _systemId = 0;
		public int SystemId
		{
			get { return _systemId; }
			set
			{
				if (_systemId != value)
				{
					_systemId = value;
					Changed = true;
				}
			}
		}

		/// <summary>
		/// Starts at -1 rather than 0, so a parameterless instance can be told apart from one given
		/// code 0.
		/// </summary>
		private int _commandCode = -1;
		public int CommandCode
		{
			get { return _commandCode; }
			set
			{
				if (_commandCode != value)
				{
					_commandCode = value;
					Changed = true;
				}
			}
		}

		private string _shortDescription = string.Empty;
		public string ShortDescription
		{
			get { return _shortDescription; }
			set
			{
				if (_shortDescription != value)
				{
					_shortDescription = value;
					Changed = true;
				}
			}
		}

		private string _longDescription = string.Empty;
		public string LongDescription
		{
			get { return _longDescription; }
			set
			{
				if (_longDescription != value)
				{
					_longDescription = value;
					Changed = true;
				}
			}
		}

		/// <summary>
		/// Defaults to true while ConfirmationQuery starts empty, so a parameterless instance
		/// requires confirmation yet has no query text.
		/// </summary>
		private bool _confirmationRequired = true;
		public bool ConfirmationRequired
		{
			get { return _confirmationRequired; }
			set
			{
				if (_confirmationRequired != value)
				{
					_confirmationRequired = value;
					Changed = true;
				}
			}
		}

		private string _confirmationQuery = string.Empty;
		public string ConfirmationQuery
		{
			get { return _confirmationQuery; }
			set
			{
				if (_confirmationQuery != value)
				{
					_confirmationQuery = value;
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
