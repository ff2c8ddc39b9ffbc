using System;
using System.Data.SqlClient;
using System.Linq;
using System.Net;

namespace RALLARIO.Datatabase
{
    public static class SqlServerHelper
    {
        /// <summary>
        /// True when the server named in the connection string runs on this machine.
        /// </summary>
        public static bool IsLocalServer(ConnectionString cs)
        {
            string host = cs.ServerName.Trim();
            int i = host.IndexOf(':');
            // Strips a protocol prefix whose colon is at index 1 to 3. For example,
            // "tcp:srv\SQL,1433" becomes "srv\SQL,1433".
            if (i > 0 && i < 4) // tcp:, np:, lpc:
                host = host.Substring(i + 1);
            // Drops the instance name and port: "srv\SQL,1433" becomes "srv".
            host = host.Split('\\', ',')[0].Trim();

            // An empty host means the default instance on this machine.
            if (host == string.Empty || host == "." || host.Equals("(local)", StringComparison.OrdinalIgnoreCase) || host.StartsWith("(localdb)", StringComparison.OrdinalIgnoreCase)
                || host.Equals("localhost", StringComparison.OrdinalIgnoreCase) || host.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                return true;

            IPAddress address;
            // Host names not listed above are not resolved, so another alias of this machine gives
            // false.
            if (!IPAddress.TryParse(host, out address))
                return false;
            if (IPAddress.IsLoopback(address))
                return true;
            try
            {
                // DNS failure counts as remote.
                return Dns.GetHostAddresses(Dns.GetHostName()).Contains(address);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The server's own default backup folder.
        /// </summary>
        public static string GetBackupPath(ConnectionString cs)
        {
            using (SqlConnection cn = new SqlConnection(cs.ToString()))
            using (SqlCommand cmd = new SqlCommand(
                "DECLARE @path nvarchar(4000) = CAST(SERVERPROPERTY('InstanceDefaultBackupPath') AS nvarchar(4000)); " +
                "IF @path IS NULL EXEC master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'Software\\Microsoft\\MSSQLServer\\MSSQLServer', N'BackupDirectory', @path OUTPUT; " +
                "SELECT @path", cn))
            {
                cn.Open();
                object path = cmd.ExecuteScalar();
                // Trailing separators are cut so that callers can append a file name: "D:\Backup\"
                // becomes "D:\Backup". The result is empty when neither source has a folder.
                return path == null || path == DBNull.Value ? string.Empty : ((string)path).TrimEnd('\\', '/');
            }
        }
    }
}
