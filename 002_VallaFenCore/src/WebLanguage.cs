/*
 * Holds an id, a shortcut, a name and a shortcut language definition for one web language as plain
 * settable values.
 */
namespace VallaFen.Core
{
	public class WebLanguage
	{
		/// <summary>
		/// This is the only constructor and it requires all four values, so there is no
		/// parameterless instance; null strings are stored as given.
		/// </summary>
		public WebLanguage(int id, string shortcut, string name, string shortcutLanguageDefinition)
		{
			_id = id;
			_shortcut = shortcut;
			_name = name;
			_shortcutLanguageDefinition = shortcutLanguageDefinition;
		}

		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Shortcut
		{
			get { return _shortcut; }
			set { _shortcut = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string ShortcutLanguageDefinition
		{
			get { return _shortcutLanguageDefinition; }
			set { _shortcutLanguageDefinition = value; }
		}

		private int _id;
		private string _shortcut;
		private string _shortcutLanguageDefinition;
		private string _name;

	}
}
