// Stand-in for Microsoft SQL Server (test/CI use only): runs T-SQL batches, stored procedures and
// sp_executesql on SQLite. ScriptDom parses the T-SQL; DDL is turned into SQLite tables/views/indexes (with
// the declared SQL Server types kept as the SQLite column types, identity columns kept by triggers);
// procedures and functions are stored as text and interpreted statement by statement (DECLARE, SET,
// SELECT @v =, IF/ELSE, WHILE, BEGIN/END, RETURN, EXEC, PRINT, RAISERROR, transactions); queries and DML go
// to SQLite through Translator. All databases share the one SQLite file: CREATE DATABASE and USE only keep
// the names.
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public class Var
{
    public SqlType Type;
    public object Value;
}

/// <summary>The variables of one batch or procedure call.</summary>
public class Frame
{
    static int _next;
    public readonly int Id = Interlocked.Increment(ref _next);
    public string ProcName;
    public readonly Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
    public readonly Dictionary<string, string> TableVars = new(StringComparer.OrdinalIgnoreCase);
    public Frame(string procName) { ProcName = procName; }
    public SqlType TypeOf(string name) => Vars.TryGetValue(name, out var v) ? v.Type : null;
}

/// <summary>Control flow (RETURN, BREAK, CONTINUE, CATCH, cancel) passed up as exceptions; no error.</summary>
public class ControlSignal : Exception { public ControlSignal(string m = null) : base(m) { } }
class ReturnSignal : ControlSignal { public long? Value; public ReturnSignal(long? v) { Value = v; } }
class BreakSignal : ControlSignal { }
class ContinueSignal : ControlSignal { }

public class Engine : IDisposable
{
    static int _schemaVersion;
    static readonly object SchemaLock = new();
    static readonly Dictionary<string, TSqlStatement> ProcCache = new(StringComparer.OrdinalIgnoreCase);

    readonly string _dataFile;
    readonly SqliteConnection _master;
    SqliteConnection _db; // the current database's
    readonly Dictionary<string, SqliteConnection> _open = new(StringComparer.OrdinalIgnoreCase);
    int _seenSchema = -1;
    readonly Dictionary<string, List<(string name, SqlType type)>> _columns = new(StringComparer.OrdinalIgnoreCase);
    HashSet<string> _functions;

    public string Database { get; private set; } = "master";
    public Func<bool> Cancelled = () => false;
    long? _identity;
    long _rowcount;
    long _error;
    string _errorMessage;
    int _tranCount;
    bool _noCount;
    int _depth;

    public Engine(string dataFile)
    {
        _dataFile = dataFile;
        _master = _db = OpenFile(dataFile, true);
    }

    /// <summary>Each database is a SQLite file of its own: DATAFILE for master, DATAFILE's name + '.' + database for the others.</summary>
    string FileOf(string database) =>
        Path.Combine(Path.GetDirectoryName(_dataFile), Path.GetFileNameWithoutExtension(_dataFile) + "." + database.ToLowerInvariant() + ".db");

    SqliteConnection OpenFile(string path, bool master)
    {
        var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false, DefaultTimeout = 60 }.ToString());
        c.Open();
        var db = _db;
        _db = c;
        try
        {
            // Foreign key checks are switched off, so no FOREIGN KEY constraint is enforced here;
            // SQL Server rejects rows that break one.
            Raw("PRAGMA journal_mode=WAL; PRAGMA synchronous=NORMAL; PRAGMA busy_timeout=60000; PRAGMA foreign_keys=OFF;");
            Raw("CREATE TABLE IF NOT EXISTS __procs (name TEXT PRIMARY KEY COLLATE NOCASE, kind TEXT, text TEXT);" +
                "CREATE TABLE IF NOT EXISTS __identity (tbl TEXT PRIMARY KEY COLLATE NOCASE, col TEXT, seq INTEGER, incr INTEGER);");
            if (master) Raw("CREATE TABLE IF NOT EXISTS __databases (name TEXT PRIMARY KEY COLLATE NOCASE);");
            else Raw($"ATTACH DATABASE '{_dataFile.Replace("'", "''")}' AS mst");
            string registry = master ? "main" : "mst";
            // sys.databases lists master as 1 and each created database as its rowid + 4, so the
            // first one gets 5. tempdb, model and msdb get no rows, whereas in SQL Server they
            // hold ids 2 to 4.
            Raw($"CREATE TEMP VIEW __sys_databases AS SELECT 'master' AS name, 1 AS database_id UNION ALL SELECT name, rowid + 4 FROM {registry}.__databases;" +
                "CREATE TEMP VIEW __sysdatabases AS SELECT name, database_id AS dbid FROM __sys_databases;");
            Functions.Register(c, this);
            if (Scalar("SELECT name FROM sqlite_master WHERE name = '__sysobjects'") == null)
                try { Raw(SystemViews); } catch (SqliteException) { } // another session made them first
        }
        finally { _db = db; }
        return c;
    }

    /// <summary>The catalog views the programs read (sysobjects, sys.*, INFORMATION_SCHEMA.*, msdb backup history), over SQLite's own catalog.</summary>
    const string SystemViews =
        "CREATE VIEW IF NOT EXISTS __sysobjects AS SELECT name, rowid AS id, CASE type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' ELSE 'K' END AS xtype, CASE type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' ELSE 'K' END AS type, 1 AS uid, 0 AS parent_obj, NULL AS crdate FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE '\\_\\_%' ESCAPE '\\' " +
        "UNION ALL SELECT name, rowid + 1000000, CASE kind WHEN 'P' THEN 'P' ELSE 'FN' END, CASE kind WHEN 'P' THEN 'P' ELSE 'FN' END, 1, 0, NULL FROM __procs;" +
        "CREATE VIEW IF NOT EXISTS __sys_objects AS SELECT name, id AS object_id, rtrim(xtype) AS type, CASE xtype WHEN 'U' THEN 'USER_TABLE' WHEN 'V' THEN 'VIEW' WHEN 'P' THEN 'SQL_STORED_PROCEDURE' ELSE 'SQL_SCALAR_FUNCTION' END AS type_desc, 1 AS schema_id FROM __sysobjects;" +
        "CREATE VIEW IF NOT EXISTS __sys_tables AS SELECT name, object_id, schema_id FROM __sys_objects WHERE type = 'U';" +
        "CREATE VIEW IF NOT EXISTS __sys_views AS SELECT name, object_id, schema_id FROM __sys_objects WHERE type = 'V';" +
        "CREATE VIEW IF NOT EXISTS __sys_procedures AS SELECT name, object_id, schema_id FROM __sys_objects WHERE type = 'P';" +
        "CREATE VIEW IF NOT EXISTS __sys_columns AS SELECT o.id AS object_id, CAST(c.name AS nvarchar) AS name, c.cid + 1 AS column_id FROM __sysobjects o JOIN pragma_table_info(o.name) c WHERE o.xtype IN ('U','V');" +
        "CREATE VIEW IF NOT EXISTS __syscolumns AS SELECT object_id AS id, name, column_id AS colid FROM __sys_columns;" +
        "CREATE VIEW IF NOT EXISTS __is_tables AS SELECT NULL AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, CASE xtype WHEN 'U' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE FROM __sysobjects WHERE xtype IN ('U','V');" +
        "CREATE VIEW IF NOT EXISTS __is_columns AS SELECT NULL AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, o.name AS TABLE_NAME, CAST(c.name AS nvarchar) AS COLUMN_NAME, c.cid + 1 AS ORDINAL_POSITION, CAST(c.type AS nvarchar) AS DATA_TYPE, CASE c.\"notnull\" WHEN 1 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE FROM __sysobjects o JOIN pragma_table_info(o.name) c WHERE o.xtype IN ('U','V');" +
        "CREATE VIEW IF NOT EXISTS __is_routines AS SELECT NULL AS ROUTINE_CATALOG, 'dbo' AS ROUTINE_SCHEMA, name AS ROUTINE_NAME, CASE kind WHEN 'P' THEN 'PROCEDURE' ELSE 'FUNCTION' END AS ROUTINE_TYPE FROM __procs;" +
        "CREATE TABLE IF NOT EXISTS __msdb_backupset (backup_finish_date datetime, user_name nvarchar(128), database_name nvarchar(128));";

    /// <summary>The stand-in's name for a system table or view (sysobjects, sys.objects, INFORMATION_SCHEMA.TABLES, msdb..backupset), else null.</summary>
    public static string SystemName(SchemaObjectName n)
    {
        string b = n.BaseIdentifier.Value.ToLowerInvariant(), schema = n.SchemaIdentifier?.Value.ToLowerInvariant(), db = n.DatabaseIdentifier?.Value.ToLowerInvariant();
        if (db == "msdb") return "__msdb_" + b;
        if (schema == "sys") return "__sys_" + b;
        if (schema == "information_schema") return "__is_" + b;
        if (b is "sysobjects" or "syscolumns" or "sysdatabases") return "__" + b;
        return null;
    }

    public void Dispose()
    {
        foreach (var c in _open.Values) c.Dispose();
        _master.Dispose();
    }

    void Raw(string sql)
    {
        using var cmd = _db.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    object Scalar(string sql, params (string, object)[] pars)
    {
        using var cmd = _db.CreateCommand();
        cmd.CommandText = sql;
        foreach (var (n, v) in pars) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
        var r = cmd.ExecuteScalar();
        return r is DBNull ? null : r;
    }

    static void SchemaChanged() { lock (SchemaLock) { _schemaVersion++; ProcCache.Clear(); } }

    void CheckSchema()
    {
        if (_seenSchema == _schemaVersion) return;
        _seenSchema = _schemaVersion;
        _columns.Clear();
        _functions = null;
    }

    object MasterScalar(string sql, string name)
    {
        using var cmd = _master.CreateCommand();
        cmd.CommandText = sql;
        cmd.Parameters.AddWithValue("@n", name);
        var r = cmd.ExecuteScalar();
        return r is DBNull ? null : r;
    }

    public void UseDatabase(string name)
    {
        // tempdb is the master file here, so objects made after USE tempdb land in master; SQL
        // Server keeps tempdb as a database of its own.
        if (name.Equals("master", StringComparison.OrdinalIgnoreCase) || name.Equals("tempdb", StringComparison.OrdinalIgnoreCase))
        {
            _db = _master;
            Database = "master";
        }
        else
        {
            var found = MasterScalar("SELECT name FROM __databases WHERE name = @n", name) as string;
            if (found == null) throw new SqlError($"Cannot open database \"{name}\" requested by the login. The login failed.", 4060, 11);
            if (!_open.TryGetValue(found, out var c)) _open[found] = c = OpenFile(FileOf(found), false);
            _db = c;
            Database = found;
        }
        _columns.Clear();
        _functions = null;
    }

    void CreateDatabase(string name)
    {
        if (name.Equals("master", StringComparison.OrdinalIgnoreCase) || MasterScalar("SELECT name FROM __databases WHERE name = @n", name) != null)
            throw new SqlError($"Database '{name}' already exists. Choose a different database name.", 1801);
        foreach (var ext in new[] { "", "-wal", "-shm" }) File.Delete(FileOf(name) + ext);
        MasterScalar("INSERT INTO __databases (name) VALUES (@n)", name);
    }

    void DropDatabase(string name)
    {
        if (name.Equals(Database, StringComparison.OrdinalIgnoreCase))
            throw new SqlError($"Cannot drop database \"{name}\" because it is currently in use.", 3702);
        if (MasterScalar("DELETE FROM __databases WHERE name = @n RETURNING name", name) == null)
            throw new SqlError($"Cannot drop the database '{name}', because it does not exist or you do not have permission.", 3701);
        if (_open.Remove(name, out var c)) c.Dispose();
        foreach (var ext in new[] { "", "-wal", "-shm" }) File.Delete(FileOf(name) + ext);
        SchemaChanged();
    }

    public void BeginTransaction()
    {
        // BEGIN IMMEDIATE takes SQLite's write lock for the whole file at once. Another session's
        // writes then wait, up to the 60 s busy timeout, until COMMIT or ROLLBACK; SQL Server
        // locks only the rows or pages touched.
        if (_tranCount == 0) Raw("BEGIN IMMEDIATE");
        _tranCount++;
    }

    public void CommitTransaction()
    {
        if (_tranCount == 0) throw new SqlError("The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3902);
        if (_tranCount == 1) Raw("COMMIT");
        _tranCount--;
    }

    public void RollbackTransaction()
    {
        if (_tranCount == 0) throw new SqlError("The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3903);
        Raw("ROLLBACK");
        _tranCount = 0;
    }

    /// <summary>The database the login asked for; a connection reset (a pooled connection taken again) returns to it.</summary>
    public string LoginDatabase = "master";

    public void ResetConnection(bool keepTransaction)
    {
        if (!keepTransaction && _tranCount > 0) { try { Raw("ROLLBACK"); } catch (SqliteException) { } _tranCount = 0; }
        _noCount = false;
        try { UseDatabase(LoginDatabase); } catch (SqlError) { }
    }

    // ---- schema lookups ----

    public string TableAlias(string name, Frame f)
    {
        if (name.StartsWith("@"))
        {
            if (f != null && f.TableVars.TryGetValue(name, out var t)) return t;
            throw new SqlError($"Must declare the table variable \"{name}\".", 1087, 15);
        }
        return name;
    }

    /// <summary>A table's (or view's) columns in order, with their declared types (null where none).</summary>
    public List<(string name, SqlType type)> Columns(string table)
    {
        CheckSchema();
        if (!_columns.TryGetValue(table, out var cols))
        {
            cols = new List<(string, SqlType)>();
            foreach (var schema in new[] { "temp", "main" })
            {
                using var cmd = _db.CreateCommand();
                cmd.CommandText = $"PRAGMA {schema}.table_info({Translator.Quote(table)})";
                using var r = cmd.ExecuteReader();
                while (r.Read()) cols.Add((r.GetString(1), !r.IsDBNull(2) && r.GetString(2) != "" ? SqlType.Of(r.GetString(2)) : null));
                if (cols.Count > 0) break;
            }
            _columns[table] = cols;
        }
        return cols;
    }

    public SqlType ColumnType(string table, string column) =>
        Columns(table).FirstOrDefault(c => c.name.Equals(column, StringComparison.OrdinalIgnoreCase)).type;

    public bool IsUserFunction(string name)
    {
        CheckSchema();
        if (_functions == null)
        {
            _functions = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using var cmd = _db.CreateCommand();
            cmd.CommandText = "SELECT name FROM __procs WHERE kind = 'F'";
            using var r = cmd.ExecuteReader();
            while (r.Read()) _functions.Add(r.GetString(0));
        }
        return _functions.Contains(name);
    }

    public SqlType UserFunctionType(string name) =>
        LoadModule(name) is FunctionStatementBody fb && fb.ReturnType is ScalarFunctionReturnType sr ? Translator.TypeOf(sr.DataType) : null;

    TSqlStatement LoadModule(string name)
    {
        lock (SchemaLock)
        {
            if (ProcCache.TryGetValue(Database + "." + name, out var s)) return s;
        }
        var text = (string)Scalar("SELECT text FROM __procs WHERE name = @n", ("@n", name));
        if (text == null) return null;
        var script = Parse(text, out _);
        var stmt = script?.Batches.FirstOrDefault()?.Statements.FirstOrDefault();
        lock (SchemaLock) ProcCache[Database + "." + name] = stmt;
        return stmt;
    }

    // ---- entry points ----

    static TSqlScript Parse(string sql, out IList<ParseError> errors)
    {
        var parser = new TSql160Parser(true);
        using var reader = new StringReader(sql);
        return parser.Parse(reader, out errors) as TSqlScript;
    }

    public void ExecuteBatch(string sql, TokenOutput o) => RunText(sql, new Frame(null), o);

    void RunText(string sql, Frame f, TokenOutput o)
    {
        var script = Parse(sql, out var errors);
        if (errors.Count > 0)
        {
            var e = errors[0];
            o.Error(new SqlError(e.Message, 102, 15), f.ProcName, e.Line);
            return;
        }
        try
        {
            foreach (var batch in script.Batches)
                RunList(batch.Statements, f, o);
        }
        catch (ReturnSignal) { }
        catch (BreakSignal) { }
        catch (ContinueSignal) { }
        finally { DropTableVars(f); }
    }

    void DropTableVars(Frame f)
    {
        foreach (var t in f.TableVars.Values)
            try { Raw("DROP TABLE IF EXISTS temp." + Translator.Quote(t)); } catch (SqliteException) { }
        f.TableVars.Clear();
    }

    public void ExecuteRpc(string proc, List<RpcParam> pars, TokenOutput o)
    {
        if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || proc.EndsWith(".sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            var f = new Frame(null);
            foreach (var p in pars.Skip(2)) f.Vars[p.Name] = new Var { Type = p.Type, Value = p.Value };
            RunText(pars.Count > 0 ? Values.ToText(pars[0].Value) ?? "" : "", f, o);
            int ord = 0;
            foreach (var p in pars)
            {
                if (p.Output && f.Vars.TryGetValue(p.Name, out var v)) o.ReturnValue(ord, p.Name, v.Type, v.Value);
                ord++;
            }
            o.ReturnStatus(0);
            return;
        }
        var args = pars.Select(p => new Arg { Name = string.IsNullOrEmpty(p.Name) ? null : p.Name, Value = p.Value, Type = p.Type, Output = p.Output }).ToList();
        try
        {
            long status = CallProcedure(proc, args, o, out var declared);
            o.ReturnStatus((int)status);
            for (int i = 0; i < args.Count; i++)
                if (args[i].Output)
                    o.ReturnValue(i, pars[i].Name, declared.TryGetValue(args[i].Name ?? "", out var t) ? t : args[i].Type, args[i].Value);
        }
        catch (SqlError e)
        {
            o.Error(e, proc, 1);
        }
    }

    public class Arg
    {
        public string Name;
        public object Value;
        public SqlType Type;
        public bool Output;
    }

    long CallProcedure(string name, List<Arg> args, TokenOutput o, out Dictionary<string, SqlType> declared)
    {
        declared = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);
        // Only the last part of the name counts, so EXEC otherdb.dbo.p runs p of the current
        // database; SQL Server looks for p in otherdb.
        name = name.Split('.').Last().Trim('[', ']');
        var sys = SystemProcedures.Run(this, name, args, o);
        if (sys.HasValue) return sys.Value;
        if (!(LoadModule(name) is ProcedureStatementBody body))
            throw new SqlError($"Could not find stored procedure '{name}'.", 2812);
        if (++_depth > 32) { _depth = 0; throw new SqlError("Maximum stored procedure nesting level exceeded (limit 32).", 217); }
        var f = new Frame(name);
        bool noCount = _noCount;
        try
        {
            for (int i = 0; i < body.Parameters.Count; i++)
            {
                var p = body.Parameters[i];
                var type = Translator.TypeOf(p.DataType);
                declared[p.VariableName.Value] = type;
                var arg = args.FirstOrDefault(a => a.Name != null && a.Name.Equals(p.VariableName.Value, StringComparison.OrdinalIgnoreCase))
                          ?? (i < args.Count && args[i].Name == null ? args[i] : null);
                object value;
                if (arg != null && !(arg.Value is DefaultMarker)) value = arg.Value;
                else if (p.Value != null) value = Evaluate(p.Value, f);
                else throw new SqlError($"Procedure or function '{name}' expects parameter '{p.VariableName.Value}', which was not supplied.", 201);
                f.Vars[p.VariableName.Value] = new Var { Type = type, Value = Values.Coerce(value, type) };
            }
            long status = 0;
            try { RunList(body.StatementList?.Statements ?? new List<TSqlStatement>(), f, o); }
            catch (ReturnSignal r) { status = r.Value ?? 0; }
            foreach (var a in args.Where(a => a.Output))
            {
                var p = body.Parameters.FirstOrDefault(x => a.Name != null && x.VariableName.Value.Equals(a.Name, StringComparison.OrdinalIgnoreCase))
                        ?? (args.IndexOf(a) < body.Parameters.Count ? body.Parameters[args.IndexOf(a)] : null);
                // An argument passed as OUTPUT to a parameter not declared OUTPUT is left
                // unchanged and raises no error; SQL Server raises error 8162 for it.
                if (p != null && p.Modifier == ParameterModifier.Output) { a.Value = f.Vars[p.VariableName.Value].Value; a.Type = f.Vars[p.VariableName.Value].Type; }
            }
            return status;
        }
        finally
        {
            _depth--;
            _noCount = noCount;
            DropTableVars(f);
        }
    }

    public class DefaultMarker { }

    public object CallFunction(string name, object[] args)
    {
        if (!(LoadModule(name) is FunctionStatementBody body)) throw new SqlError($"Cannot find either column \"dbo\" or the user-defined function \"{name}\".", 4121);
        var f = new Frame(name);
        for (int i = 0; i < body.Parameters.Count; i++)
        {
            var p = body.Parameters[i];
            var type = Translator.TypeOf(p.DataType);
            // A missing argument becomes NULL, and parameter defaults are never read; SQL Server
            // raises error 313 when too few arguments are given.
            f.Vars[p.VariableName.Value] = new Var { Type = type, Value = Values.Coerce(i < args.Length ? args[i] : null, type) };
        }
        var sink = new TokenOutput(new TdsWriter(), true);
        try { RunList(body.StatementList.Statements, f, sink, true); }
        catch (FunctionReturn r) { return Values.Coerce(r.Value, (body.ReturnType as ScalarFunctionReturnType)?.DataType is { } dt ? Translator.TypeOf(dt) : null); }
        // A function body that ends without RETURN gives NULL here; SQL Server refuses to create
        // such a function.
        return null;
    }

    class FunctionReturn : ControlSignal { public object Value; public FunctionReturn(object v) { Value = v; } }

    // ---- statements ----

    void RunList(IList<TSqlStatement> list, Frame f, TokenOutput o, bool function = false)
    {
        foreach (var s in list)
        {
            if (Cancelled()) throw new CancelledSignal();
            if (function && s is ReturnStatement rs) throw new FunctionReturn(rs.Expression == null ? null : Evaluate(rs.Expression, f));
            Run(s, f, o, function);
        }
    }

    void Run(TSqlStatement s, Frame f, TokenOutput o, bool function = false)
    {
        try
        {
            Exec(s, f, o, function);
        }
        catch (SqlError e)
        {
            Fail(e, s, f, o);
        }
        catch (SqliteException e)
        {
            Fail(MapError(e), s, f, o);
        }
        catch (Exception e) when (e is not ControlSignal)
        {
            Fail(new SqlError("The SQL Server stand-in could not run this statement: " + e.Message, 50000), s, f, o);
        }
    }

    void Fail(SqlError e, TSqlStatement s, Frame f, TokenOutput o)
    {
        _error = e.Number;
        _errorMessage = e.Message;
        if (_catch > 0) throw new CaughtError(e);
        // An error reported here ends only the failing statement, and the batch goes on with the
        // next one. SQL Server ends the whole batch for some errors, and for all of them under
        // XACT_ABORT ON.
        o.Error(e, f.ProcName, s.StartLine);
    }

    int _catch;
    class CaughtError : ControlSignal { public SqlError Error; public CaughtError(SqlError e) : base(e.Message) { Error = e; } }

    static SqlError MapError(SqliteException e)
    {
        var m = e.Message;
        // Every unique violation becomes error 2627; SQL Server gives 2601 when a unique index,
        // rather than a constraint, is broken.
        if (m.Contains("UNIQUE constraint failed")) return new SqlError("Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key. (" + m + ")", 2627, 14);
        if (m.Contains("NOT NULL constraint failed")) return new SqlError("Cannot insert the value NULL into column; column does not allow nulls. (" + m + ")", 515, 16);
        if (m.Contains("CHECK constraint failed")) return new SqlError("The statement conflicted with the CHECK constraint. (" + m + ")", 547, 16);
        if (m.Contains("no such table")) return new SqlError("Invalid object name. (" + m + ")", 208, 16);
        if (m.Contains("no such column")) return new SqlError("Invalid column name. (" + m + ")", 207, 16);
        if (m.Contains("already exists")) return new SqlError("There is already an object with that name in the database. (" + m + ")", 2714, 16);
        return new SqlError(m, 50000, 16);
    }

    void Exec(TSqlStatement s, Frame f, TokenOutput o, bool function)
    {
        switch (s)
        {
            case BeginEndBlockStatement b:
                RunList(b.StatementList.Statements, f, o, function);
                return;
            case IfStatement i:
            {
                bool cond = Predicate(i.Predicate, f);
                _error = 0;
                if (cond) RunList(new[] { i.ThenStatement }, f, o, function);
                else if (i.ElseStatement != null) RunList(new[] { i.ElseStatement }, f, o, function);
                return;
            }
            case WhileStatement w:
                for (int guard = 0; Predicate(w.Predicate, f); guard++)
                {
                    _error = 0;
                    // After ten million passes a WHILE loop ends with error 50000; SQL Server sets
                    // no such limit.
                    if (guard > 10_000_000) throw new SqlError("WHILE loop runs too long.", 50000);
                    try { RunList(new[] { w.Statement }, f, o, function); }
                    catch (BreakSignal) { break; }
                    catch (ContinueSignal) { }
                }
                return;
            case BreakStatement: throw new BreakSignal();
            case ContinueStatement: throw new ContinueSignal();
            case ReturnStatement r:
                throw new ReturnSignal(r.Expression == null ? null : Values.ToLong(Evaluate(r.Expression, f) ?? 0L));
            case TryCatchStatement tc:
                _catch++;
                try { RunList(tc.TryStatements.Statements, f, o, function); _catch--; }
                catch (CaughtError)
                {
                    _catch--;
                    RunList(tc.CatchStatements.Statements, f, o, function);
                }
                catch { _catch--; throw; }
                return;
            case DeclareVariableStatement d:
                foreach (var el in d.Declarations)
                {
                    var type = Translator.TypeOf(el.DataType);
                    f.Vars[el.VariableName.Value] = new Var { Type = type, Value = el.Value == null ? null : Values.Coerce(Evaluate(el.Value, f), type) };
                }
                return;
            case DeclareTableVariableStatement dt:
            {
                var name = dt.Body.VariableName.Value;
                var table = "@" + f.Id + "_" + name.TrimStart('@');
                f.TableVars[name] = table;
                CreateTable(table, dt.Body.Definition, f, true);
                return;
            }
            case SetVariableStatement sv:
                Assign(sv.Variable.Name, Evaluate(sv.Expression, f), sv.AssignmentKind, f);
                _error = 0;
                _rowcount = 1;
                return;
            case SelectStatement sel: Select(sel, f, o); return;
            case InsertStatement ins: Dml(ins, ins.InsertSpecification.Target, true, f, o); return;
            case UpdateStatement up: Dml(up, up.UpdateSpecification.Target, false, f, o); return;
            case DeleteStatement del: Dml(del, del.DeleteSpecification.Target, false, f, o); return;
            case ExecuteStatement ex: Execute(ex.ExecuteSpecification, f, o); _error = 0; return;
            case PrintStatement p:
                o.Info(Values.ToText(Evaluate(p.Expression, f)) ?? "");
                return;
            case RaiseErrorStatement re:
            {
                var first = Evaluate(re.FirstParameter, f);
                int severity = (int)Values.ToLong(Evaluate(re.SecondParameter, f) ?? 16L);
                int state = (int)Values.ToLong(Evaluate(re.ThirdParameter, f) ?? 1L);
                string msg = first is string fs ? Format(fs, re.OptionalParameters.Select(x => Evaluate(x, f)).ToArray()) : "Error " + first;
                // RAISERROR with a message number gives the text "Error n" here; SQL Server takes
                // the text for that number from sys.messages.
                var err = new SqlError(msg, first is string ? 50000 : (int)Values.ToLong(first), severity, state);
                if (severity > 10) throw err;
                o.Info(msg);
                return;
            }
            case ThrowStatement th:
                // THROW with no arguments rethrows the last error even outside a CATCH block; SQL
                // Server allows it only inside CATCH.
                if (th.ErrorNumber == null) throw new SqlError(_errorMessage ?? "", (int)_error);
                throw new SqlError(Values.ToText(Evaluate(th.Message, f)), (int)Values.ToLong(Evaluate(th.ErrorNumber, f)), 16, (int)Values.ToLong(Evaluate(th.State, f)));
            case BeginTransactionStatement: BeginTransaction(); _error = 0; return;
            case CommitTransactionStatement: CommitTransaction(); _error = 0; return;
            case RollbackTransactionStatement: RollbackTransaction(); _error = 0; return;
            // SAVE TRANSACTION sets no savepoint, so ROLLBACK TRANSACTION with a savepoint name
            // rolls back the whole transaction here, unlike SQL Server.
            case SaveTransactionStatement: return;
            case PredicateSetStatement ps:
                // Of the ON/OFF options only NOCOUNT is kept; XACT_ABORT, ANSI_NULLS and the rest
                // change nothing here.
                if ((ps.Options & SetOptions.NoCount) != 0) _noCount = ps.IsOn;
                return;
            // SET ROWCOUNT, isolation levels, the other SET options, GOTO and labels have no
            // effect here; SQL Server applies them, and a GOTO jumps.
            case SetOnOffStatement: case SetTransactionIsolationLevelStatement: case SetRowCountStatement: case SetCommandStatement:
            case GoToStatement: case LabelStatement: case SetErrorLevelStatement:
                return;
            case UseStatement u: UseDatabase(u.DatabaseName.Value); return;
            case BackupDatabaseStatement bd: Backup(bd, f); return;
            // Only WAITFOR DELAY runs here; WAITFOR TIME reaches the default case and fails,
            // though SQL Server supports it.
            case WaitForStatement wf when wf.WaitForOption == WaitForOption.Delay:
            {
                var until = DateTime.Now + TimeSpan.Parse(Values.ToText(Evaluate(wf.Parameter, f)), System.Globalization.CultureInfo.InvariantCulture);
                while (DateTime.Now < until && !Cancelled()) Thread.Sleep(20);
                return;
            }
            case CreateDatabaseStatement cd: CreateDatabase(cd.DatabaseName.Value); return;
            case DropDatabaseStatement dd:
                foreach (var n in dd.Databases)
                    if (!dd.IsIfExists || MasterScalar("SELECT name FROM __databases WHERE name = @n", n.Value) != null) DropDatabase(n.Value);
                return;
            case CreateTableStatement ct:
                if (ct.Definition == null) throw new SqlError("CREATE TABLE without a column list is not supported by the stand-in.", 50000);
                CreateTable(Translator.TableName(ct.SchemaObjectName), ct.Definition, f, Translator.TableName(ct.SchemaObjectName).StartsWith("#"));
                return;
            case AlterTableAddTableElementStatement at:
            {
                var table = Translator.TableName(at.SchemaObjectName);
                foreach (var cd in at.Definition.ColumnDefinitions)
                {
                    var tr = new Translator(this, f);
                    var def = ColumnSql(cd, tr, out bool identity, out _, addColumn: true);
                    Raw($"ALTER TABLE {Translator.Quote(table)} ADD COLUMN {def}");
                    // Rows already in the table keep NULL in the new identity column, because the
                    // triggers act only on inserts; SQL Server numbers the existing rows.
                    if (identity) AddIdentity(table, cd, false);
                }
                foreach (var c in at.Definition.TableConstraints)
                {
                    switch (c)
                    {
                        case DefaultConstraintDefinition dc when dc.Column != null:
                            RewriteColumn(table, dc.Column.Value, m => m + " DEFAULT (" + new Translator(this, f).Sql(dc.Expression) + ")");
                            break;
                        case UniqueConstraintDefinition u:
                            var name = u.ConstraintIdentifier?.Value ?? (u.IsPrimaryKey ? "PK" : "UQ") + "_" + table + "_" + string.Join("_", u.Columns.Select(x => x.Column.MultiPartIdentifier.Identifiers.Last().Value));
                            // The constraint becomes a unique index, which lets several rows hold
                            // NULL and leaves primary key columns nullable. SQL Server allows one
                            // NULL in a UNIQUE constraint and none in a primary key.
                            Raw($"CREATE UNIQUE INDEX {Translator.Quote(table + "." + name)} ON {Translator.Quote(table)} ({string.Join(", ", u.Columns.Select(x => Translator.Quote(x.Column.MultiPartIdentifier.Identifiers.Last().Value)))})");
                            break;
                    }
                }
                SchemaChanged();
                return;
            }
            case AlterTableDropTableElementStatement adt:
            {
                var table = Translator.TableName(adt.SchemaObjectName);
                // Only dropped columns change anything; DROP CONSTRAINT is accepted and does
                // nothing here.
                foreach (var el in adt.AlterTableDropTableElements)
                    if (el.TableElementType == TableElementType.Column)
                    {
                        // Indexes on the column are dropped along with it; SQL Server refuses to
                        // drop a column that an index uses.
                        foreach (var idx in IndexesOn(table, el.Name.Value)) Raw("DROP INDEX " + Translator.Quote(idx));
                        Raw($"ALTER TABLE {Translator.Quote(table)} DROP COLUMN {Translator.Quote(el.Name.Value)}");
                    }
                SchemaChanged();
                return;
            }
            case AlterTableAlterColumnStatement ac:
                AlterColumnType(Translator.TableName(ac.SchemaObjectName), ac.ColumnIdentifier.Value, Translator.TypeOf(ac.DataType));
                return;
            case AlterTableStatement:
                return; // constraints, triggers on/off, ...
            case DropTableStatement dt:
                foreach (var n in dt.Objects)
                {
                    var name = Translator.TableName(n);
                    if (!dt.IsIfExists && Scalar("SELECT name FROM sqlite_master WHERE type='table' AND name = @n COLLATE NOCASE UNION ALL SELECT name FROM sqlite_temp_master WHERE name = @n COLLATE NOCASE", ("@n", name)) == null)
                        throw new SqlError($"Cannot drop the table '{name}', because it does not exist or you do not have permission.", 3701, 11);
                    Raw("DROP TABLE IF EXISTS " + Translator.Quote(name));
                    Scalar("DELETE FROM __identity WHERE tbl = @n", ("@n", name));
                }
                SchemaChanged();
                return;
            case CreateIndexStatement ci:
            {
                var table = Translator.TableName(ci.OnName);
                // INCLUDE columns and the CLUSTERED or NONCLUSTERED choice are dropped. The index
                // name gets the table name in front, because SQLite index names are unique across
                // the database while SQL Server's are unique per table.
                var cols = string.Join(", ", ci.Columns.Select(c => Translator.Quote(c.Column.MultiPartIdentifier.Identifiers.Last().Value) + (c.SortOrder == SortOrder.Descending ? " DESC" : "")));
                var where = ci.FilterPredicate != null ? " WHERE " + new Translator(this, f).Sql(ci.FilterPredicate) : "";
                Raw($"CREATE {(ci.Unique ? "UNIQUE " : "")}INDEX {Translator.Quote(table + "." + ci.Name.Value)} ON {Translator.Quote(table)} ({cols}){where}");
                return;
            }
            case DropIndexStatement di:
                foreach (var c in di.DropIndexClauses)
                {
                    string idx = c is DropIndexClause dc ? Translator.TableName(dc.Object) + "." + dc.Index.Value
                        : c is BackwardsCompatibleDropIndexClause bc ? bc.Index.BaseIdentifier.Value + "." + bc.Index.ChildIdentifier.Value : null;
                    // A missing index is skipped without error even without IF EXISTS; SQL Server
                    // raises error 3701.
                    if (idx != null) Raw("DROP INDEX IF EXISTS " + Translator.Quote(idx));
                }
                return;
            case CreateViewStatement cv: CreateView(cv.SchemaObjectName, cv.Columns, cv.SelectStatement, f, false); return;
            // ALTER VIEW on a view that does not exist creates it; SQL Server raises an error.
            case AlterViewStatement av: CreateView(av.SchemaObjectName, av.Columns, av.SelectStatement, f, true); return;
            case CreateOrAlterViewStatement cav: CreateView(cav.SchemaObjectName, cav.Columns, cav.SelectStatement, f, true); return;
            case DropViewStatement dv:
                // A missing view is skipped without error even without IF EXISTS; SQL Server
                // raises error 3701.
                foreach (var n in dv.Objects) Raw("DROP VIEW IF EXISTS " + Translator.Quote(Translator.TableName(n)));
                SchemaChanged();
                return;
            case CreateProcedureStatement cp: StoreModule(cp.ProcedureReference.Name, "P", s, false); return;
            // ALTER PROCEDURE and ALTER FUNCTION create the module when it does not exist; SQL
            // Server raises an error.
            case AlterProcedureStatement ap: StoreModule(ap.ProcedureReference.Name, "P", s, true); return;
            case CreateOrAlterProcedureStatement cap: StoreModule(cap.ProcedureReference.Name, "P", s, true); return;
            case CreateFunctionStatement cf: StoreModule(cf.Name, "F", s, false); return;
            case AlterFunctionStatement af: StoreModule(af.Name, "F", s, true); return;
            case CreateOrAlterFunctionStatement caf: StoreModule(caf.Name, "F", s, true); return;
            case DropProcedureStatement dp:
                foreach (var n in dp.Objects) DropModule(Translator.TableName(n), dp.IsIfExists, "procedure");
                return;
            case DropFunctionStatement df:
                foreach (var n in df.Objects) DropModule(Translator.TableName(n), df.IsIfExists, "function");
                return;
            case TruncateTableStatement tt:
                // TRUNCATE TABLE deletes the rows but leaves the __identity counter alone, so
                // numbering goes on where it stopped; SQL Server resets an identity column to its
                // seed.
                Raw("DELETE FROM " + Translator.Quote(Translator.TableName(tt.TableName)));
                return;
            case CreateTriggerStatement: case AlterTriggerStatement: case DropTriggerStatement:
            case GrantStatement: case RevokeStatement: case DenyStatement: case CreateUserStatement: case CreateLoginStatement:
            case DropUserStatement: case DropLoginStatement: case AlterDatabaseStatement: case CheckpointStatement: case DbccStatement:
            // Triggers, permissions, logins, users and statistics are accepted and discarded, so
            // no trigger ever fires here.
            case CreateStatisticsStatement: case UpdateStatisticsStatement:
                return; // nothing to keep on SQLite
            default:
                throw new SqlError($"The SQL Server stand-in does not run '{s.GetType().Name}' statements.", 50000);
        }
    }

    static string Format(string msg, object[] args)
    {
        int k = 0;
        // Each %-placeholder takes the next argument as plain text, so width, precision and flags
        // are dropped. For example, '%5d' with 7 gives '7', where SQL Server's RAISERROR gives '
        // 7'.
        return System.Text.RegularExpressions.Regex.Replace(msg, @"%[-+ 0#]*\d*(\.\d+)?(l|h)?[disuxXoc]", m => k < args.Length ? Values.ToText(args[k++]) ?? "(null)" : m.Value);
    }

    void Assign(string name, object value, AssignmentKind kind, Frame f)
    {
        if (!f.Vars.TryGetValue(name, out var v)) throw new SqlError($"Must declare the scalar variable \"{name}\".", 137, 15);
        if (kind != AssignmentKind.Equals && v.Value != null && value != null)
        {
            // Compound assignments other than string += are computed in double before Coerce, not
            // in the variables' own types as in SQL Server.
            value = kind switch
            {
                AssignmentKind.AddEquals => v.Type?.Kind == Kind.String ? Values.ToText(v.Value) + Values.ToText(value) : (object)(Values.ToDouble(v.Value) + Values.ToDouble(value)),
                AssignmentKind.SubtractEquals => Values.ToDouble(v.Value) - Values.ToDouble(value),
                AssignmentKind.MultiplyEquals => Values.ToDouble(v.Value) * Values.ToDouble(value),
                AssignmentKind.DivideEquals => Values.ToDouble(v.Value) / Values.ToDouble(value),
                _ => value,
            };
        }
        else if (kind != AssignmentKind.Equals) value = null;
        v.Value = Values.Coerce(value, v.Type);
    }

    // ---- expressions ----

    object Global(string key)
    {
        switch (key)
        {
            case "v__identity": return _identity;
            case "v__rowcount": return _rowcount;
            case "v__error": return _error;
            case "v__trancount": return (long)_tranCount;
            case "v__error_message": return _errorMessage;
            // @@VERSION, @@SERVERNAME and @@SERVICENAME are fixed texts, the same for every
            // database and session.
            case "v__version": return "Microsoft SQL Server 2019 (stand-in on SQLite)";
            case "v__servername": case "v__servicename": return "STANDIN";
            // @@SPID is 51 for every session. @@FETCH_STATUS is always -1, as cursor statements
            // reach the default case and fail.
            case "v__spid": return 51L;
            case "v__fetch_status": return -1L;
            case "v__language": return "us_english";
            case "v__datefirst": return 7L;
            case "v__nestlevel": return (long)_depth;
        }
        return null;
    }

    SqliteCommand Command(string sql, Translator tr, Frame f)
    {
        var cmd = _db.CreateCommand();
        cmd.CommandText = sql;
        foreach (var key in tr.Params)
        {
            object value;
            if (key.StartsWith("v__")) value = Global(key);
            else
            {
                var v = f.Vars.FirstOrDefault(x => Translator.ParamKey(x.Key) == key).Value;
                if (v == null) throw new SqlError($"Must declare the scalar variable \"@{key.Substring(2)}\".", 137, 15);
                value = v.Value;
            }
            cmd.Parameters.AddWithValue("@" + key, value ?? DBNull.Value);
        }
        return cmd;
    }

    public object Evaluate(ScalarExpression e, Frame f)
    {
        switch (e)
        {
            case null: return null;
            case NullLiteral: return null;
            case IntegerLiteral i: return long.Parse(i.Value);
            case StringLiteral s: return s.Value;
            case BinaryLiteral bl: return Convert.FromHexString(bl.Value.Substring(2).Length % 2 == 1 ? "0" + bl.Value.Substring(2) : bl.Value.Substring(2));
            case VariableReference v:
                if (!f.Vars.TryGetValue(v.Name, out var variable)) throw new SqlError($"Must declare the scalar variable \"{v.Name}\".", 137, 15);
                return variable.Value;
            case GlobalVariableExpression g: return Global(Translator.ParamKey(g.Name));
            case DefaultLiteral: return new DefaultMarker();
        }
        var tr = new Translator(this, f);
        var sql = "SELECT " + tr.Sql(e);
        using var cmd = Command(sql, tr, f);
        var r = cmd.ExecuteScalar();
        return r is DBNull ? null : r;
    }

    bool Predicate(BooleanExpression b, Frame f)
    {
        var tr = new Translator(this, f);
        var sql = "SELECT CASE WHEN " + tr.Sql(b) + " THEN 1 ELSE 0 END";
        using var cmd = Command(sql, tr, f);
        return Convert.ToInt64(cmd.ExecuteScalar()) == 1;
    }

    // ---- queries ----

    /// <summary>Runs a query and returns its columns (typed) and rows.</summary>
    (List<Column> cols, List<object[]> rows) Query(TSqlFragment stmt, QueryExpression q, Translator tr, string sql, Frame f)
    {
        var ast = q != null ? tr.QueryColumns(q) : null;
        using var cmd = Command(sql, tr, f);
        using var r = cmd.ExecuteReader();
        var cols = new List<Column>();
        bool aligned = ast != null && ast.Count == r.FieldCount;
        for (int i = 0; i < r.FieldCount; i++)
        {
            string name = aligned ? ast[i].name : r.GetName(i);
            SqlType t = aligned ? ast[i].type : null;
            if (t == null)
            {
                string decl = null;
                try { decl = r.GetDataTypeName(i); } catch (Exception) { }
                if (!string.IsNullOrEmpty(decl) && decl != "INTEGER" && decl != "REAL" && decl != "TEXT" && decl != "BLOB") t = SqlType.Of(decl);
            }
            cols.Add(new Column { Name = name, Type = t });
        }
        var rows = new List<object[]>();
        while (r.Read())
        {
            var row = new object[r.FieldCount];
            for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
            rows.Add(row);
        }
        // A column with no declared type whose rows are all NULL, or which has no rows, is
        // reported as int; SQL Server always knows a result column's type.
        for (int i = 0; i < cols.Count; i++)
            if (cols[i].Type == null)
                cols[i].Type = rows.Select(x => Values.TypeOfValue(x[i])).FirstOrDefault(x => x != null) ?? SqlType.Of("int");
        return (cols, rows);
    }

    void Select(SelectStatement s, Frame f, TokenOutput o)
    {
        var tr = new Translator(this, f);
        if (s.Into != null) tr.SkipWithKeyword(s.Into, TSqlTokenType.Into);
        var spec = Translator.FirstSpec(s.QueryExpression);
        var sql = tr.Sql(s);
        var (cols, rows) = Query(s, s.QueryExpression, tr, sql, f);
        _rowcount = rows.Count;
        if (spec != null && spec.SelectElements.Any(e => e is SelectSetVariable))
        {
            if (rows.Count > 0)
            {
                var last = rows[^1];
                for (int i = 0; i < spec.SelectElements.Count; i++)
                    if (spec.SelectElements[i] is SelectSetVariable sv) Assign(sv.Variable.Name, last[i], sv.AssignmentKind, f);
            }
            _error = 0;
            return;
        }
        if (s.Into != null)
        {
            var name = Translator.TableName(s.Into);
            // An unnamed column becomes Column1, Column2 and so on by position; SQL Server refuses
            // SELECT INTO with an unnamed column.
            var defs = string.Join(", ", cols.Select((c, i) => Translator.Quote(c.Name == "" ? "Column" + (i + 1) : c.Name) + " " + c.Type.DeclText + (c.Type.IsString ? " COLLATE NOCASE" : "")));
            Raw($"CREATE {(name.StartsWith("#") ? "TEMP " : "")}TABLE {Translator.Quote(name)} ({defs})");
            SchemaChanged();
            foreach (var row in rows)
            {
                using var ins = _db.CreateCommand();
                ins.CommandText = $"INSERT INTO {Translator.Quote(name)} VALUES ({string.Join(", ", row.Select((_, i) => "@p" + i))})";
                for (int i = 0; i < row.Length; i++) ins.Parameters.AddWithValue("@p" + i, row[i] ?? DBNull.Value);
                ins.ExecuteNonQuery();
            }
            if (!_noCount) o.Done(rows.Count);
            _error = 0;
            return;
        }
        o.ResultSet(cols, rows);
        o.Done(rows.Count, true);
        _error = 0;
    }

    void Dml(TSqlStatement s, TableReference target, bool insert, Frame f, TokenOutput o)
    {
        if (s is InsertStatement ins && ins.InsertSpecification.InsertSource is ExecuteInsertSource eis)
        {
            InsertExec(ins.InsertSpecification, eis, f, o);
            return;
        }
        if ((s as UpdateStatement)?.UpdateSpecification.TopRowFilter != null || (s as DeleteStatement)?.DeleteSpecification.TopRowFilter != null)
            throw new SqlError("UPDATE/DELETE TOP is not supported by the SQL Server stand-in.", 50000);
        if (s is UpdateStatement us && us.UpdateSpecification.FromClause != null) { UpdateFrom(us.UpdateSpecification, f, o); return; }
        if (s is DeleteStatement ds && ds.DeleteSpecification.FromClause != null) { DeleteFrom(ds.DeleteSpecification, f, o); return; }
        var tr = new Translator(this, f);
        var sql = tr.Sql(s);
        long rows;
        using (var cmd = Command(sql, tr, f)) rows = cmd.ExecuteNonQuery();
        AfterDml(target, insert, rows, f, o);
    }

    void AfterDml(TableReference target, bool insert, long rows, Frame f, TokenOutput o)
    {
        _rowcount = rows;
        if (insert && rows > 0 && target is NamedTableReference nt)
        {
            var table = TableAlias(Translator.TableName(nt.SchemaObject), f);
            var col = Scalar("SELECT col FROM __identity WHERE tbl = @t", ("@t", table)) as string;
            if (col != null) _identity = Convert.ToInt64(Scalar($"SELECT {Translator.Quote(col)} FROM {Translator.Quote(table)} WHERE rowid = last_insert_rowid()"));
        }
        if (!_noCount) o.Done(rows);
        _error = 0;
    }

    /// <summary>UPDATE t SET ... FROM t JOIN ... WHERE ...: the rows are picked by the FROM query, then updated one by one.</summary>
    void UpdateFrom(UpdateSpecification u, Frame f, TokenOutput o)
    {
        var (table, alias) = Target(u.Target, u.FromClause, f);
        var tr = new Translator(this, f);
        var sets = u.SetClauses.OfType<AssignmentSetClause>().ToList();
        var exprs = string.Join(", ", sets.Select(c => tr.Sql(c.NewValue)));
        var sql = $"SELECT {Translator.Quote(alias)}.rowid{(exprs.Length > 0 ? ", " + exprs : "")} {tr.Sql(u.FromClause)} {(u.WhereClause != null ? tr.Sql(u.WhereClause) : "")}";
        var rows = new List<object[]>();
        using (var cmd = Command(sql, tr, f))
        using (var r = cmd.ExecuteReader())
            while (r.Read()) { var row = new object[r.FieldCount]; r.GetValues(row); rows.Add(row); }
        var done = new HashSet<long>();
        foreach (var row in rows)
        {
            if (!done.Add(Convert.ToInt64(row[0]))) continue;
            using var cmd = _db.CreateCommand();
            cmd.CommandText = $"UPDATE {Translator.Quote(table)} SET {string.Join(", ", sets.Select((c, i) => Translator.Quote(c.Column.MultiPartIdentifier.Identifiers.Last().Value) + " = @p" + i))} WHERE rowid = @rid";
            for (int i = 0; i < sets.Count; i++) cmd.Parameters.AddWithValue("@p" + i, row[i + 1]);
            cmd.Parameters.AddWithValue("@rid", row[0]);
            cmd.ExecuteNonQuery();
        }
        AfterDml(null, false, done.Count, f, o);
    }

    void DeleteFrom(DeleteSpecification d, Frame f, TokenOutput o)
    {
        var (table, alias) = Target(d.Target, d.FromClause, f);
        var tr = new Translator(this, f);
        var sql = $"DELETE FROM {Translator.Quote(table)} WHERE rowid IN (SELECT {Translator.Quote(alias)}.rowid {tr.Sql(d.FromClause)} {(d.WhereClause != null ? tr.Sql(d.WhereClause) : "")})";
        long rows;
        using (var cmd = Command(sql, tr, f)) rows = cmd.ExecuteNonQuery();
        AfterDml(null, false, rows, f, o);
    }

    (string table, string alias) Target(TableReference target, FromClause from, Frame f)
    {
        var name = target is NamedTableReference nt ? Translator.TableName(nt.SchemaObject) : target is VariableTableReference vt ? vt.Variable.Name : throw new SqlError("Unsupported UPDATE/DELETE target.", 50000);
        var scope = new Translator(this, f).BuildScope(from.TableReferences);
        if (scope.Tables.TryGetValue(name, out var real))
        {
            // the target names an alias (or the table itself) of the FROM clause
            return (real, name);
        }
        return (TableAlias(name, f), TableAlias(name, f));
    }

    void InsertExec(InsertSpecification spec, ExecuteInsertSource eis, Frame f, TokenOutput o)
    {
        var capture = new CaptureOutput();
        Execute(eis.Execute, f, capture);
        var table = TableAlias(Translator.TableName(((NamedTableReference)spec.Target).SchemaObject), f);
        long n = 0;
        foreach (var row in capture.Rows)
        {
            using var cmd = _db.CreateCommand();
            var cols = spec.Columns.Count > 0 ? " (" + string.Join(", ", spec.Columns.Select(c => Translator.Quote(c.MultiPartIdentifier.Identifiers.Last().Value))) + ")" : "";
            cmd.CommandText = $"INSERT INTO {Translator.Quote(table)}{cols} VALUES ({string.Join(", ", row.Select((_, i) => "@p" + i))})";
            for (int i = 0; i < row.Length; i++) cmd.Parameters.AddWithValue("@p" + i, row[i] ?? DBNull.Value);
            n += cmd.ExecuteNonQuery();
        }
        AfterDml(spec.Target, true, n, f, o);
    }

    class CaptureOutput : TokenOutput
    {
        public readonly List<object[]> Rows = new();
        public CaptureOutput() : base(new TdsWriter(), true) { }
        public override void ResultSet(List<Column> cols, List<object[]> rows) => Rows.AddRange(rows);
    }

    void Execute(ExecuteSpecification spec, Frame f, TokenOutput o)
    {
        switch (spec.ExecutableEntity)
        {
            case ExecutableProcedureReference pr:
            {
                string name = pr.ProcedureReference.ProcedureReference != null
                    ? Translator.TableName(pr.ProcedureReference.ProcedureReference.Name)
                    : Values.ToText(Evaluate(pr.ProcedureReference.ProcedureVariable, f));
                var args = pr.Parameters.Select(p => new Arg
                {
                    Name = p.Variable?.Name,
                    Value = p.ParameterValue is ColumnReferenceExpression cr && cr.ColumnType == Microsoft.SqlServer.TransactSql.ScriptDom.ColumnType.Regular ? cr.MultiPartIdentifier.Identifiers.Last().Value : Evaluate(p.ParameterValue, f),
                    Type = new Translator(this, f).InferType(p.ParameterValue),
                    Output = p.IsOutput,
                }).ToList();
                if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    var nf = new Frame(null);
                    var decl = args.Count > 1 ? Values.ToText(args[1].Value) ?? "" : "";
                    var declared = ParseParamDeclarations(decl);
                    for (int i = 2; i < args.Count; i++)
                    {
                        var pname = args[i].Name ?? (i - 2 < declared.Count ? declared[i - 2].name : "@p" + i);
                        var type = declared.FirstOrDefault(d => d.name.Equals(pname, StringComparison.OrdinalIgnoreCase)).type ?? args[i].Type;
                        nf.Vars[pname] = new Var { Type = type, Value = Values.Coerce(args[i].Value, type) };
                    }
                    RunText(Values.ToText(args[0].Value) ?? "", nf, o);
                    for (int i = 2; i < args.Count; i++)
                        if (args[i].Output && pr.Parameters[i].ParameterValue is VariableReference ov1)
                            Assign(ov1.Name, nf.Vars[args[i].Name ?? declared[i - 2].name].Value, AssignmentKind.Equals, f);
                    // On this path EXEC @r = sp_executesql leaves @r unchanged; SQL Server stores
                    // the return status in it.
                    return;
                }
                long status = CallProcedure(name, args, o, out _);
                for (int i = 0; i < args.Count; i++)
                    if (args[i].Output && pr.Parameters[i].ParameterValue is VariableReference ov2)
                        Assign(ov2.Name, args[i].Value, AssignmentKind.Equals, f);
                if (spec.Variable != null) Assign(spec.Variable.Name, status, AssignmentKind.Equals, f);
                return;
            }
            case ExecutableStringList sl:
                RunText(string.Concat(sl.Strings.Select(x => Values.ToText(Evaluate(x, f)))), new Frame(null), o);
                return;
        }
        throw new SqlError("Unsupported EXEC form.", 50000);
    }

    static List<(string name, SqlType type)> ParseParamDeclarations(string decl)
    {
        var list = new List<(string, SqlType)>();
        foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(decl, @"(@\w+)\s+([a-zA-Z]+\s*(\([^)]*\))?)"))
            list.Add((m.Groups[1].Value, SqlType.Of(m.Groups[2].Value)));
        return list;
    }

    // ---- DDL ----

    string ColumnSql(ColumnDefinition cd, Translator tr, out bool identity, out bool pk, bool addColumn = false)
    {
        var type = Translator.TypeOf(cd.DataType) ?? SqlType.Of("int");
        identity = cd.IdentityOptions != null;
        pk = false;
        var sb = new System.Text.StringBuilder(Translator.Quote(cd.ColumnIdentifier.Value)).Append(' ').Append(type.DeclText);
        if (cd.ComputedColumnExpression != null)
            return Translator.Quote(cd.ColumnIdentifier.Value) + " GENERATED ALWAYS AS (" + tr.Sql(cd.ComputedColumnExpression) + ") VIRTUAL";
        foreach (var c in cd.Constraints)
        {
            switch (c)
            {
                // For ALTER TABLE ADD, the NOT NULL, PRIMARY KEY, UNIQUE and CHECK clauses are
                // dropped, and so are non-constant defaults below. The added column therefore
                // enforces less than SQL Server would.
                case NullableConstraintDefinition n when !n.Nullable && !identity && !addColumn: sb.Append(" NOT NULL"); break;
                case UniqueConstraintDefinition u when u.IsPrimaryKey: pk = true; if (!addColumn) sb.Append(" PRIMARY KEY"); break;
                // A UNIQUE column here accepts several NULLs; SQL Server's UNIQUE constraint
                // allows only one.
                case UniqueConstraintDefinition when !addColumn: sb.Append(" UNIQUE"); break;
                case CheckConstraintDefinition ch when !addColumn: sb.Append(" CHECK (").Append(tr.Sql(ch.CheckCondition)).Append(')'); break;
            }
        }
        if (cd.DefaultConstraint != null)
        {
            var d = cd.DefaultConstraint.Expression;
            while (d is ParenthesisExpression pe) d = pe.Expression;
            bool constant = d is Literal || (d is UnaryExpression ue && ue.Expression is Literal);
            if (constant || !addColumn) sb.Append(" DEFAULT (").Append(tr.Sql(d)).Append(')');
        }
        // NOCASE folds only ASCII letters, so 'É' and 'é' compare unequal here; SQL Server's usual
        // case-insensitive collations treat them as equal.
        if (type.IsString) sb.Append(" COLLATE NOCASE");
        return sb.ToString();
    }

    void CreateTable(string name, TableDefinition def, Frame f, bool temp)
    {
        var tr = new Translator(this, f);
        var parts = new List<string>();
        ColumnDefinition identityCol = null;
        foreach (var cd in def.ColumnDefinitions)
        {
            parts.Add(ColumnSql(cd, tr, out bool identity, out _));
            if (identity) identityCol = cd;
        }
        foreach (var c in def.TableConstraints)
        {
            switch (c)
            {
                case UniqueConstraintDefinition u:
                    parts.Add((u.IsPrimaryKey ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", u.Columns.Select(x => Translator.Quote(x.Column.MultiPartIdentifier.Identifiers.Last().Value))) + ")");
                    break;
                case CheckConstraintDefinition ch:
                    parts.Add("CHECK (" + tr.Sql(ch.CheckCondition) + ")");
                    break;
                case DefaultConstraintDefinition dc when dc.Column != null:
                    int k = def.ColumnDefinitions.ToList().FindIndex(x => x.ColumnIdentifier.Value.Equals(dc.Column.Value, StringComparison.OrdinalIgnoreCase));
                    if (k >= 0) parts[k] += " DEFAULT (" + tr.Sql(dc.Expression) + ")";
                    break;
            }
        }
        Raw($"CREATE {(temp ? "TEMP " : "")}TABLE {Translator.Quote(name)} ({string.Join(", ", parts)})");
        if (identityCol != null) AddIdentity(name, identityCol, temp);
        SchemaChanged();
    }

    void AddIdentity(string table, ColumnDefinition cd, bool temp)
    {
        long seed = cd.IdentityOptions.IdentitySeed != null ? Values.ToLong(Evaluate(cd.IdentityOptions.IdentitySeed, new Frame(null))) : 1;
        long incr = cd.IdentityOptions.IdentityIncrement != null ? Values.ToLong(Evaluate(cd.IdentityOptions.IdentityIncrement, new Frame(null))) : 1;
        Scalar("INSERT OR REPLACE INTO __identity (tbl, col, seq, incr) VALUES (@t, @c, @s, @i)", ("@t", table), ("@c", cd.ColumnIdentifier.Value), ("@s", seed - incr), ("@i", incr));
        IdentityTriggers(table, cd.ColumnIdentifier.Value, temp);
    }

    /// <summary>An identity column is kept by two triggers: a row inserted without it takes the next value of __identity, one inserted with it moves the seed on.</summary>
    void IdentityTriggers(string table, string col, bool temp)
    {
        string qt = Translator.Quote(table), qc = Translator.Quote(col), lit = "'" + table.Replace("'", "''") + "'", tt = temp ? "TEMP " : "";
        // __identity is updated inside the open transaction, so a ROLLBACK hands used numbers out
        // again; SQL Server does not reuse identity values after a rollback.
        Raw($"CREATE {tt}TRIGGER {Translator.Quote("identity." + table)} AFTER INSERT ON {qt} FOR EACH ROW WHEN NEW.{qc} IS NULL BEGIN " +
            $"UPDATE __identity SET seq = seq + incr WHERE tbl = {lit}; UPDATE {qt} SET {qc} = (SELECT seq FROM __identity WHERE tbl = {lit}) WHERE rowid = NEW.rowid; END");
        // Explicit values for the identity column are accepted without SET IDENTITY_INSERT ON,
        // which SQL Server requires.
        Raw($"CREATE {tt}TRIGGER {Translator.Quote("identity_insert." + table)} AFTER INSERT ON {qt} FOR EACH ROW WHEN NEW.{qc} IS NOT NULL BEGIN " +
            $"UPDATE __identity SET seq = MAX(seq, NEW.{qc}) WHERE tbl = {lit}; END");
    }

    /// <summary>sp_rename: a table (objName 'T') or a column (objName 'T.C').</summary>
    public void Rename(string table, string column, string to)
    {
        var col = Scalar("SELECT col FROM __identity WHERE tbl = @t", ("@t", table)) as string;
        if (col != null)
        {
            Raw("DROP TRIGGER IF EXISTS " + Translator.Quote("identity." + table) + "; DROP TRIGGER IF EXISTS " + Translator.Quote("identity_insert." + table));
        }
        if (column == null)
        {
            Raw($"ALTER TABLE {Translator.Quote(table)} RENAME TO {Translator.Quote(to)}");
            if (col != null) Scalar("UPDATE __identity SET tbl = @n WHERE tbl = @t", ("@n", to), ("@t", table));
            table = to;
        }
        else
        {
            Raw($"ALTER TABLE {Translator.Quote(table)} RENAME COLUMN {Translator.Quote(column)} TO {Translator.Quote(to)}");
            if (col != null && col.Equals(column, StringComparison.OrdinalIgnoreCase)) { Scalar("UPDATE __identity SET col = @n WHERE tbl = @t", ("@n", to), ("@t", table)); col = to; }
        }
        if (col != null) IdentityTriggers(table, col, false);
        SchemaChanged();
    }

    List<string> IndexesOn(string table, string column)
    {
        var list = new List<string>();
        using var cmd = _db.CreateCommand();
        cmd.CommandText = "SELECT name FROM sqlite_master WHERE type = 'index' AND tbl_name = @t COLLATE NOCASE AND sql IS NOT NULL";
        cmd.Parameters.AddWithValue("@t", table);
        using (var r = cmd.ExecuteReader()) while (r.Read()) list.Add(r.GetString(0));
        return list.Where(i =>
        {
            using var c2 = _db.CreateCommand();
            c2.CommandText = $"PRAGMA index_info({Translator.Quote(i)})";
            using var r2 = c2.ExecuteReader();
            while (r2.Read()) if (string.Equals(r2.GetString(2), column, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }).ToList();
    }

    /// <summary>ALTER TABLE ... ALTER COLUMN: SQLite keeps the declared type in the table's SQL text; that text is rewritten.</summary>
    void AlterColumnType(string table, string column, SqlType type) =>
        RewriteColumn(table, column, m => m.Substring(0, m.IndexOf('"', 1) + 1) + " " + type.DeclText + KeptDefault(m) + (type.IsString ? " COLLATE NOCASE" : ""), true);

    /// <summary>The DEFAULT (...) clause of a column definition, which ALTER COLUMN keeps.</summary>
    static string KeptDefault(string definition)
    {
        int i = definition.IndexOf(" DEFAULT (", StringComparison.Ordinal);
        if (i < 0) return "";
        int depth = 0, j = i + 9;
        for (; j < definition.Length; j++)
        {
            if (definition[j] == '(') depth++;
            else if (definition[j] == ')' && --depth == 0) break;
        }
        return definition.Substring(i, Math.Min(j + 1, definition.Length) - i);
    }

    /// <summary>Edits one column's definition in the table's SQL text (sqlite_master), as SQLite has no ALTER COLUMN.</summary>
    void RewriteColumn(string table, string column, Func<string, string> edit, bool wholeDefinition = false)
    {
        var sql = Scalar("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @t COLLATE NOCASE", ("@t", table)) as string;
        if (sql == null) throw new SqlError($"Cannot find the object \"{table}\".", 4902);
        // the column's name and type, or (wholeDefinition) its whole definition up to the next ',' or ')' at depth 0
        var re = new System.Text.RegularExpressions.Regex("\"" + System.Text.RegularExpressions.Regex.Escape(column) + "\"\\s+[a-z0-9_]+(\\([^)]*\\))?", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        var m = re.Match(sql);
        if (!m.Success) throw new SqlError($"Invalid column name '{column}'.", 207);
        int end = m.Index + m.Length;
        if (wholeDefinition)
        {
            int depth = 0;
            while (end < sql.Length && !(depth == 0 && (sql[end] == ',' || sql[end] == ')')))
            {
                if (sql[end] == '(') depth++;
                if (sql[end] == ')') depth--;
                end++;
            }
        }
        var newSql = sql.Substring(0, m.Index) + edit(sql.Substring(m.Index, end - m.Index)) + sql.Substring(end);
        var version = Convert.ToInt64(Scalar("PRAGMA schema_version"));
        Raw("PRAGMA writable_schema=ON");
        Scalar("UPDATE sqlite_master SET sql = @s WHERE type = 'table' AND name = @t COLLATE NOCASE", ("@s", newSql), ("@t", table));
        Raw($"PRAGMA schema_version={version + 1}; PRAGMA writable_schema=OFF;");
        SchemaChanged();
    }

    void CreateView(SchemaObjectName name, IList<Identifier> columns, SelectStatement select, Frame f, bool replace)
    {
        var n = Translator.TableName(name);
        var tr = new Translator(this, f);
        var sql = tr.Sql(select);
        if (tr.Params.Count > 0) throw new SqlError("A view can't use variables.", 50000);
        if (replace) Raw("DROP VIEW IF EXISTS " + Translator.Quote(n));
        var cols = columns != null && columns.Count > 0 ? " (" + string.Join(", ", columns.Select(c => Translator.Quote(c.Value))) + ")" : "";
        Raw($"CREATE VIEW {Translator.Quote(n)}{cols} AS {sql}");
        SchemaChanged();
    }

    void StoreModule(SchemaObjectName name, string kind, TSqlStatement s, bool replace)
    {
        var n = Translator.TableName(name);
        var text = string.Concat(Enumerable.Range(s.FirstTokenIndex, s.LastTokenIndex - s.FirstTokenIndex + 1).Select(i => s.ScriptTokenStream[i].Text));
        // Only procedures and functions are checked, so a procedure can take a table's name; SQL
        // Server forbids that.
        if (!replace && Scalar("SELECT name FROM __procs WHERE name = @n", ("@n", n)) != null)
            throw new SqlError($"There is already an object named '{n}' in the database.", 2714);
        Scalar("INSERT OR REPLACE INTO __procs (name, kind, text) VALUES (@n, @k, @t)", ("@n", n), ("@k", kind), ("@t", text));
        SchemaChanged();
    }

    void DropModule(string name, bool ifExists, string what)
    {
        // The name is looked up among procedures and functions alike, so DROP PROCEDURE removes a
        // function of that name; SQL Server raises error 3705 instead.
        var n = Convert.ToInt64(Scalar("SELECT COUNT(*) FROM __procs WHERE name = @n", ("@n", name)));
        if (n == 0 && !ifExists) throw new SqlError($"Cannot drop the {what} '{name}', because it does not exist or you do not have permission.", 3701, 11);
        Scalar("DELETE FROM __procs WHERE name = @n", ("@n", name));
        SchemaChanged();
    }

    /// <summary>BACKUP DATABASE name TO DISK = 'file': a copy of the database's SQLite file (VACUUM INTO).</summary>
    void Backup(BackupDatabaseStatement b, Frame f)
    {
        string name = b.DatabaseName.Identifier?.Value ?? Values.ToText(Evaluate(b.DatabaseName.ValueExpression, f));
        var device = b.Devices.FirstOrDefault()?.PhysicalDevice;
        if (device == null) throw new SqlError("BACKUP DATABASE needs TO DISK = 'file' here.", 3201);
        string path = Values.ToText(Evaluate(device, f));
        var db = _db;
        try
        {
            UseDatabase(name);
            // An existing file is replaced, whereas SQL Server by default (NOINIT) appends the
            // backup to it. The file is a SQLite copy, and this method writes no backup history
            // row.
            if (File.Exists(path)) File.Delete(path);
            Scalar("VACUUM main INTO @p", ("@p", path));
        }
        finally
        {
            _db = db;
            _columns.Clear();
        }
    }

    public string DataFolder => Path.GetDirectoryName(_dataFile);

    // for system procedures
    public SqliteConnection Connection => _db;
}
