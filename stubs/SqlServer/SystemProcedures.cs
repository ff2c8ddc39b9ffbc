// Stand-in for Microsoft SQL Server (test/CI use only): the system procedures the programs call
// (sp_spaceused, sp_helpuser, sp_tables, sp_stored_procedures, sp_rename; logins and grants have nothing to
// keep on SQLite and return 0).
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public static class SystemProcedures
{
    static Column C(string name, string type) => new Column { Name = name, Type = SqlType.Of(type) };

    static List<object[]> Rows(SqliteConnection db, string sql)
    {
        var rows = new List<object[]>();
        using var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        using var r = cmd.ExecuteReader();
        while (r.Read()) { var row = new object[r.FieldCount]; r.GetValues(row); rows.Add(row.Select(v => v is DBNull ? null : v).ToArray()); }
        return rows;
    }

    const string UserObjects = "SELECT name, type FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE '\\_\\_%' ESCAPE '\\' ORDER BY name";

    /// <summary>Runs a system procedure; null when the name is none of them.</summary>
    public static long? Run(Engine eng, string name, List<Engine.Arg> args, TokenOutput o)
    {
        var db = eng.Connection;
        string Arg(string n, int pos) => Values.ToText((args.FirstOrDefault(a => string.Equals(a.Name, n, StringComparison.OrdinalIgnoreCase)) ?? (pos < args.Count && args[pos].Name == null ? args[pos] : null))?.Value);
        switch (name.ToLowerInvariant())
        {
            case "sp_spaceused":
            {
                long pages = Convert.ToInt64(Rows(db, "PRAGMA page_count")[0][0]), size = Convert.ToInt64(Rows(db, "PRAGMA page_size")[0][0]);
                long free = Convert.ToInt64(Rows(db, "PRAGMA freelist_count")[0][0]);
                o.ResultSet(new List<Column> { C("database_name", "nvarchar(128)"), C("database_size", "varchar(18)"), C("unallocated space", "varchar(18)") },
                    new List<object[]> { new object[] { eng.Database, $"{pages * size / 1048576.0:0.00} MB".Replace(',', '.'), $"{free * size / 1048576.0:0.00} MB".Replace(',', '.') } });
                o.Done(1);
                o.ResultSet(new List<Column> { C("reserved", "varchar(18)"), C("data", "varchar(18)"), C("index_size", "varchar(18)"), C("unused", "varchar(18)") },
                    new List<object[]> { new object[] { $"{pages * size / 1024} KB", $"{pages * size / 1024} KB", "0 KB", $"{free * size / 1024} KB" } });
                o.Done(1);
                return 0;
            }
            case "sp_helpuser":
                // One fixed row for dbo is sent whatever users exist, whereas SQL Server lists the
                // database's actual users.
                o.ResultSet(new List<Column> { C("UserName", "sysname"), C("RoleName", "sysname"), C("LoginName", "sysname"), C("DefDBName", "sysname"), C("DefSchemaName", "sysname"), C("UserID", "smallint"), C("SID", "varbinary(85)") },
                    new List<object[]> { new object[] { "dbo", "db_owner", "sa", "master", "dbo", 1L, new byte[] { 1 } } });
                o.Done(1);
                return 0;
            case "sp_tables":
            {
                var rows = Rows(db, UserObjects).Select(r => new object[] { eng.Database, "dbo", r[0], (string)r[1] == "view" ? "VIEW" : "TABLE", null }).ToList();
                o.ResultSet(new List<Column> { C("TABLE_QUALIFIER", "sysname"), C("TABLE_OWNER", "sysname"), C("TABLE_NAME", "sysname"), C("TABLE_TYPE", "varchar(32)"), C("REMARKS", "varchar(254)") }, rows);
                o.Done(rows.Count);
                return 0;
            }
            case "sp_stored_procedures":
            {
                var rows = Rows(db, "SELECT name FROM __procs WHERE kind = 'P' ORDER BY name").Select(r => new object[] { eng.Database, "dbo", r[0] + ";1", -1L, -1L, -1L, null, 2L }).ToList();
                o.ResultSet(new List<Column> { C("PROCEDURE_QUALIFIER", "sysname"), C("PROCEDURE_OWNER", "sysname"), C("PROCEDURE_NAME", "nvarchar(134)"), C("NUM_INPUT_PARAMS", "int"),
                    C("NUM_OUTPUT_PARAMS", "int"), C("NUM_RESULT_SETS", "int"), C("REMARKS", "varchar(254)"), C("PROCEDURE_TYPE", "smallint") }, rows);
                o.Done(rows.Count);
                return 0;
            }
            case "sp_rename":
            {
                string obj = Arg("@objname", 0), to = Arg("@newname", 1);
                var parts = obj.Split('.').Select(p => p.Trim('[', ']')).ToArray();
                // @objtype is ignored: a two-part name whose first part is not dbo is renamed as
                // table.column, whereas SQL Server renames a column only when @objtype is
                // 'COLUMN'.
                if (parts.Length >= 2 && !string.Equals(parts[0], "dbo", StringComparison.OrdinalIgnoreCase)) eng.Rename(parts[^2], parts[^1], to);
                else eng.Rename(parts[^1], null, to);
                return 0;
            }
            case "sp_grantlogin": case "sp_grantdbaccess": case "sp_revokedbaccess": case "sp_addlogin": case "sp_droplogin": case "sp_password":
            case "sp_addrolemember": case "sp_droprolemember": case "sp_adduser": case "sp_dropuser": case "sp_defaultdb": case "sp_configure": case "sp_dboption":
            case "sp_changedbowner": case "sp_addsrvrolemember": case "sp_recompile": case "sp_updatestats": case "sp_settriggerorder": case "xp_instance_regread":
                // These return 0 and change nothing, whereas SQL Server really adds or drops
                // logins, users and role members, and changes settings.
                return 0;
        }
        return null;
    }
}
