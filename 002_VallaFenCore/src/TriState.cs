using System.ComponentModel;
using System.Reflection;

namespace VallaFen.Core {
	/// <summary>
	/// Define true/flase/unknown state
	/// </summary>
#if !DEBUG
		[ObfuscationAttribute(Exclude = true)]
#endif
	public enum TriState {
		/// <summary>
		/// State is broken or not yet known
		/// </summary>
		[Description("(unknown)")]
		Unknown = 0,
		/// <summary>
		/// False/No/Off
		/// </summary>
		[Description("(false)")]
		False = 1,
		/// <summary>
		/// True/Yes/On
		/// </summary>
		[Description("(true)")]
		True = 2,
	}
}
