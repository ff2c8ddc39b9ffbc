using System;
using System.Runtime.InteropServices;

namespace VallaFen.Database
{
    /// <summary>
    /// Thin wrapper over the ODBC installer API.
    /// </summary>
    public class DSNAdmin
    {
        // Declare function to be used later
        [DllImport("ODBCCP32.dll", EntryPoint = "SQLConfigDataSource")]
        private static extern bool SQLConfigDataSource(IntPtr parent, int request, string driver, string attributes);

        public DSNAdmin()
        {
        }

        /// <summary>
        /// Add a new system DSN (Data Source Name) to the ODBC Data Source Administrator.
        /// </summary>
        /// <param name="aliasName">The alias name</param>
        /// <param name="serverName">The SQL Server instance name</param>
        /// <param name="databaseName">The database name</param>
        public bool AddSystemDSN(string aliasName, string serverName, string databaseName)
        {
            // Parameters for SQLConfigDataSource
            // hwndParent = 0
            // fRequest = 4 -> Add system DSN
            // lpszDriver = The ODBC Driver to use
            // lpszAttributes = 'DSN=xxx\0Server=xxx\0Database=xxx\0Trusted_Connection=Yes\0'
            bool retVal;
            // Each key=value pair ends in a null character, and the string marshals with one more,
            // giving the double-null terminated list the ODBC installer expects. A null in any
            // argument cuts the list short. Request 4 adds a system DSN, so it is machine-wide and
            // usually needs administrator rights.
            retVal = SQLConfigDataSource((IntPtr)0, 4, "SQL Server\0", "DSN="
                   + aliasName + "\0"
                   + "Server=" + serverName + "\0"
                   + "Database=" + databaseName + "\0"
                   + "Trusted_Connection=Yes\0");
            // False means the installer refused the request.
            return retVal;
        }
    }
}
