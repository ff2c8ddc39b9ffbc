/*
 * Holds the options for a CSV export: a header row on by default, Encoding.Unicode (UTF-16) and a
 * semicolon field separator, each settable on its own.
 */
using System.Text;

namespace SolvaTia.Core
{
	/// <summary>
	/// Summary description for CSVExportSetting.
	/// </summary>
	public class CSVExportSetting
	{
		private bool _header = true;
		public bool Header
		{
			get{ return _header;}
			set{ _header = value;}
		}

		private System.Text.Encoding _encoding = System.Text.Encoding.Unicode;
		public Encoding Encoding
		{
			get{ return _encoding;}
			set{ _encoding = value;}
		}

		private char _splitChar = ';';
		public char SplitChar
		{
			get{ return _splitChar;}
			set{ _splitChar = value;}
		}		
	}
}
