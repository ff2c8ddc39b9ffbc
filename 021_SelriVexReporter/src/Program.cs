using System;
using System.Windows.Forms;

namespace SelriVex.Reporter
{
	static class Program
	{
		/// <summary>
		/// Two arguments are login name and password for automatic login; "translate" turns
		/// translation on.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();

			if (args.Length == 2)
				Application.Run(new MainWindow(args[0], args[1], false));
			else
				Application.Run(new MainWindow("", "", args.Length == 1 && String.Compare(args[0], "translate", true) == 0));
		}
	}
}
