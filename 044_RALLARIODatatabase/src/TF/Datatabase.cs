/*
 * Re-exposes the RALLARIO.Datatabase connection-string parsing and SQL Server helpers under
 * TF.Datatabase, forwarding each call unchanged.
 */
namespace TF.Datatabase
{
    /// <summary>
    /// The same API under the name 001 uses.
    /// </summary>
    public class ConnectionString : RALLARIO.Datatabase.ConnectionString
    {
        public static new bool TryParse(string s, out ConnectionString cs)
        {
            // The instance is created before Parse runs, so cs is never null, even when parsing
            // fails.
            cs = new ConnectionString();
            return cs.Parse(s);
        }
    }

    public static class SqlServerHelper
    {
        public static bool IsLocalServer(RALLARIO.Datatabase.ConnectionString cs) => RALLARIO.Datatabase.SqlServerHelper.IsLocalServer(cs);

        public static string GetBackupPath(RALLARIO.Datatabase.ConnectionString cs) => RALLARIO.Datatabase.SqlServerHelper.GetBackupPath(cs);
    }
}
