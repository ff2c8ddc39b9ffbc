/*
 * Pairs a reason flag number with its description for selection lists; the default flag of -1
 * marks an entry without a number.
 */
using RALLARIO.Winform.Translations;
using RALLARIO.Winform.Controls;

namespace VallaFen.Core
{
	public class FlagDescription
	{
		public int Flag
		{
			get { return _flag; }
			set { _flag = value; }
		}
		
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public string ComboBoxString
		{
			get
			{
				// A flag of zero or more shows the number; a negative flag shows the description
				// instead.
				if (_flag >= 0)
				{
					return _flag.ToString();
				}
				return _description;
			}
		}
		private int _flag = -1;
		private string _description = string.Empty;
		public FlagDescription()
		{
		}

		public FlagDescription(int flag)
			: this()
		{
			_flag = flag;			
		}

		public FlagDescription(int flag, string description)
			: this(flag)
		{
			_description = description;
		}
	}
}
