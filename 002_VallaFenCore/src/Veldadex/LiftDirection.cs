using System.ComponentModel;
using System.Reflection;


namespace VallaFen.Core.Veldadex {
	/// <summary>
	/// Describes states of Veldadex protocol
	/// </summary>
#if !DEBUG
		[ObfuscationAttribute(Exclude = true)]
#endif
	public enum LiftDirection {
		/// <summary>
		/// Going up
		/// </summary>
		[Description("Up")]
		Up = 0,
		/// <summary>
		/// Going down
		/// </summary>
		[Description("Down")]
		Down = 1,
	};
}
