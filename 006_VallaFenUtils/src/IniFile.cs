using System;
using System.Collections;
using System.IO;

namespace VallaFen.Utils
{
    /// <summary>
    /// Reads an INI file: [Section] headers and key=value lines. Blank lines and lines starting
    /// with ';' or '#' are skipped; any other line without '=' is a format error.
    /// </summary>
    public class IniFile
    {
        private string _fileName;

        public IniFile(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// Keys and values of one section (section name matched ignoring case); an absent section
        /// gives an empty table.
        /// </summary>
        public Hashtable GetSection(string name)
        {
            Hashtable section = new Hashtable();
            bool inSection = false;
            foreach (string rawLine in File.ReadAllLines(_fileName))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Compare(line.Substring(1, line.Length - 2).Trim(), name, true) == 0;
                    continue;
                }
                if (inSection)
                {
                    int i = line.IndexOf('=');
                    if (i <= 0)
                    {
                        throw new FormatException(UtilsText.rsErrorIniFile + " (" + line + ")");
                    }
                    section[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
            return section;
        }
    }
}
