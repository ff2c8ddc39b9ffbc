using System;

namespace VallaFen.Core {
	/// <summary>
	/// This interface allows to flag object as unsaved or changed
	/// </summary>
	public interface IChanged {
		/// <summary>
		/// Setting this is how callers mark an object unsaved or clear it after saving.
		/// </summary>
		bool Changed { get; set; }

		event EventHandler OnChanged;

	}
}
