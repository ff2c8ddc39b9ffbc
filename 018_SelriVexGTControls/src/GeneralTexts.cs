/*
 * Holds the texts shared by the guard tour controls as static Translatable fields, which the
 * translation manager reads and loads through GetNames and LoadStrings; until then, the English
 * defaults below apply.
 */
using System.Collections.Specialized;
using RALLARIO.Winform.Translations;

namespace SelriVex.GT.Controls
{
	/// <summary>
	/// Texts the guard tour controls share.
	/// </summary>
	public class GeneralTexts : ITranslatable
	{
		[Translatable]
		public static string rsNotFound = "(not found)";
		[Translatable]
		public static string rsDirect = "Direct";
		[Translatable]
		public static string rsReverse = "Reverse";
		[Translatable]
		public static string rsRandom = "Random";

		public NameValueCollection GetNames() { return TranslationManager.GetNames(this); }
		public void LoadStrings() { TranslationManager.LoadStrings(this); }
	}
}
