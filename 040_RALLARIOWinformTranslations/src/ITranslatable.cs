/*
 * Contract for objects that report their translatable strings and reload them.
 */
using System.Collections.Specialized;

namespace RALLARIO.Winform.Translations
{
	public interface ITranslatable
	{
		NameValueCollection GetNames();
		void LoadStrings();
	}
}
