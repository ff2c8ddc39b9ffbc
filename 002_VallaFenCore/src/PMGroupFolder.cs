/*
 * Holds one group-to-folder link as three integers, with change tracking for XML load and save.
 * Each property setter sets Changed only when its value really differs. The Changed setter raises
 * OnChanged only when it switches from false to true, so a listener hears nothing more until
 * Changed is set back to false.
 */
using System;

using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
	/// <summary>
	/// Reprezentuje asociaci mezi skupinou pøístupù a pøiøazenou složkou. Non-database class.
	/// </summary>
	public class PMGroupFolder : XmlLoadSave
	{
		private int _id_Group = 0;
		private int _id_Folder = 0;
		private int _flags = 0;

		/// <summary>
		/// Starts true, so a newly built object already counts as changed, including one made by
		/// the three-argument constructor, which writes fields directly.
		/// </summary>
		private bool _changed = true;
		public event EventHandler OnChanged;

		public bool Changed
		{
			get { return _changed; }
			set
			{
				if (_changed != value)
				{
					_changed = value;
					if ((OnChanged != null) & value) OnChanged(this, EventArgs.Empty);
				}
			}
		}

		[XmlSerializable]
		public int Id_Group
		{
			get { return _id_Group; }
			set
			{
				if (_id_Group != value)
				{
					_id_Group = value;
					Changed = true;
				}
			}
		}

		[XmlSerializable]
		public int Id_Folder
		{
			get { return _id_Folder; }
			set
			{
				if (_id_Folder != value)
				{
					_id_Folder = value;
					Changed = true;
				}
			}
		}


		[XmlSerializable]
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

		public PMGroupFolder()
		{

		}

		public PMGroupFolder(int id_Group, int id_Folder, int flags)
			: this()
		{
			_id_Group = id_Group;
			_id_Folder = id_Folder;
			_flags = flags;
		}

	}
}
