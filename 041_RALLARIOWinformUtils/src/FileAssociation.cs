using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace RALLARIO.Winform.Utils
{
	/// <summary>
	/// Registers and queries file-type associations under HKEY_CLASSES_ROOT.
	/// </summary>
	public class FileAssociation
	{
		[DllImport("Kernel32.dll")]
		static extern uint GetShortPathName(
			string lpszLongPath,
			[Out] System.Text.StringBuilder lpszShortPath,
			uint cchBuffer);
		/// <summary>
		/// Associates a file extension to an application.
		/// </summary>
		/// <param name="extension">e.g.: ".pdf" </param>
		/// <param name="progID">e.g.: "AcroExch.Document" or "myprog.mag" can be names for the existing programm whereas </param>
		/// <param name="description">Any text that a user can see</param>
		/// <param name="icon">Full path of the icon e.g.: "C:\Program Files\Adobe\Acrobat 7.0\Reader\AcroRd32.exe,0"</param>
		/// <param name="application">Path + parameter how the application is to be called e.g.: "C:\Program Files\Adobe\Acrobat 7.0\Reader\AcroRd32.exe"</param>
		public static void Associate(string extension, string progID, string description, string icon, string application)
		{
			// Define extension in registry
			Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@extension).SetValue("", progID);
			// The extension key always gets progID as its default value. Only a non-empty progID
			// gets its own key with description, icon and open command.
			if (progID != null && progID.Length > 0)
			{
				using (RegistryKey Key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(progID))
				{
					if (description != null)
						Key.SetValue("", description);
					if (icon != null)
						Key.CreateSubKey("DefaultIcon").SetValue("", ToShortPathName(icon));
					// The shell replaces "%1" with the opened file's path. The quotes keep a path
					// with spaces as one argument.
					if (application != null)
						Key.CreateSubKey(@"Shell\Open\Command").SetValue("", ToShortPathName(application) + " \"%1\"");
				}
			}
		}

		/// <summary>
		/// Returns true whenever the extension key exists, whatever values it holds. The value
		/// names are only written to debug output.
		/// </summary>
		public static bool IsAssociated(string extension)
		{
			RegistryKey Key;
			Key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@extension, false);
			if (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@extension, false) != null)
			{
				string[] list = Key.GetValueNames();
				Dictionary<string, Object> liste = new Dictionary<string, object>();
				foreach (string s in list)
				{
					liste.Add(s, Key.GetValue(s));
					Debug.WriteLine(string.Format("{0} = {1}", s, Key.GetValue(s)));
				}

				return true;
				
			} else {
				return false;	
			}
		}

		private static string ToShortPathName(string longName)
		{
			StringBuilder s = new StringBuilder(1000);
			uint iSize = (uint)s.Capacity;
			uint iRetVal = GetShortPathName(longName, s, iSize);
			// 0 means the call failed. A result above the buffer size is the length needed, so the
			// buffer was too short. In both cases the long name is kept unchanged.
			if (iRetVal == 0 || iRetVal > iSize)
				return longName;
			return s.ToString();
		}
	}
}
