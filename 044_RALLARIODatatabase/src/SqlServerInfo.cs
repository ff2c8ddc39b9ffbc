using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;

namespace RALLARIO.Datatabase
{
    /// <summary>
    /// A SQL Server instance found on the network.
    /// </summary>
    public class SqlServerInfo
    {
        public string ServerName { get; }

        public SqlServerInfo(string serverName)
        {
            ServerName = serverName;
        }

        public override string ToString()
        {
            return ServerName;
        }

        /// <summary>
        /// Browses the network for servers; empty where the runtime has no browser (Mono).
        /// </summary>
        public static SqlServerInfo[] Seek()
        {
            DataTable table;
            try
            {
                table = SqlDataSourceEnumerator.Instance.GetDataSources();
            }
            catch (NotImplementedException)
            {
                return new SqlServerInfo[0];
            }

            List<SqlServerInfo> servers = new List<SqlServerInfo>();
            foreach (DataRow row in table.Rows)
            {
                string instance = row["InstanceName"] as string;
                servers.Add(new SqlServerInfo(string.IsNullOrEmpty(instance) ? (string)row["ServerName"] : row["ServerName"] + "\\" + instance));
            }
            return servers.ToArray();
        }
    }
}
