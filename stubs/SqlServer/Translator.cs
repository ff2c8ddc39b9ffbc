// Stand-in for Microsoft SQL Server (test/CI use only): turns parsed T-SQL (ScriptDom) into SQLite SQL.
// It re-emits the statement's own tokens and rewrites only what SQLite reads otherwise: [names], N'..',
// @variables (bound as parameters), TOP n (LIMIT n), ISNULL, CAST/CONVERT, DATEADD/DATEDIFF/DATEPART
// date parts, LEFT/RIGHT, '+' on strings (||), dbo./database prefixes and table hints. It also infers the
// SQL Server type of expressions, so that results are typed as the tables declare their columns.
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

/// <summary>
/// Rewrites T-SQL statements parsed by ScriptDom into SQLite SQL over the statement's token range.
/// Prepare indexes the collected nodes by first token. Emit copies tokens and hands each indexed
/// node to Rewrite, which returns replacement text, or null to have the node's tokens copied with
/// its children rewritten. The query, insert, update and delete cases push a Scope of tables, so
/// that InferType can type column references from the engine's table columns. Variables are
/// recorded in Params as they are emitted.
/// </summary>
public class Translator
{
    readonly Engine _eng;
    readonly Frame _frame;
    IList<TSqlParserToken> _tokens;
    readonly Dictionary<int, List<TSqlFragment>> _nodesAt = new();
    readonly HashSet<TSqlFragment> _active = new();
    readonly Dictionary<int, int> _skip = new();
    readonly Stack<Scope> _scopes = new();
    readonly HashSet<TSqlFragment> _blobs = new();
    readonly HashSet<TSqlFragment> _dateValues = new(); // values stored into / compared with datetime columns
    public readonly HashSet<string> Params = new(StringComparer.OrdinalIgnoreCase);

    public Translator(Engine eng, Frame frame) { _eng = eng; _frame = frame; }

    class Collector : TSqlFragmentVisitor
    {
        public readonly List<TSqlFragment> Nodes = new();
        public override void Visit(TSqlFragment node)
        {
            if (node is NamedTableReference || node is FunctionCall || node is LeftFunctionCall || node is RightFunctionCall
                || node is CastCall || node is ConvertCall || node is TryCastCall || node is TryConvertCall || node is BinaryExpression
                || node is QuerySpecification || node is SelectSetVariable || node is SelectScalarExpression || node is ParameterlessCall
                || node is IIfCall || node is ColumnReferenceExpression || node is UpdateSpecification || node is DeleteSpecification
                || node is InsertSpecification || node is VariableTableReference || node is TopRowFilter || node is AssignmentSetClause || node is OffsetClause || node is ExistsPredicate || node is StringLiteral || node is BooleanComparisonExpression || node is BooleanTernaryExpression)
                Nodes.Add(node);
        }
    }

    void Prepare(TSqlFragment f)
    {
        if (_tokens != null) return;
        _tokens = f.ScriptTokenStream;
        var c = new Collector();
        f.Accept(c);
        foreach (var n in c.Nodes)
            if (n is InsertSpecification ins && ins.InsertSource is ValuesInsertSource vs)
            {
                foreach (var row in vs.RowValues) foreach (var v in row.ColumnValues) if (v is BinaryLiteral) _blobs.Add(v);
            }
            else if (n is UpdateSpecification up)
            {
                foreach (var sc in up.SetClauses.OfType<AssignmentSetClause>()) if (sc.NewValue is BinaryLiteral) _blobs.Add(sc.NewValue);
            }
        foreach (var ex in c.Nodes.OfType<ExistsPredicate>())
        {
            // ScriptDom leaves the EXISTS keyword outside the predicate's tokens; the rewrite writes it
            for (int k = ex.FirstTokenIndex - 1; k >= 0; k--)
            {
                if (_tokens[k].TokenType == TSqlTokenType.WhiteSpace) continue;
                if (_tokens[k].TokenType == TSqlTokenType.Exists) _skip[k] = k;
                break;
            }
        }
        foreach (var b in _blobs) { if (!_nodesAt.TryGetValue(b.FirstTokenIndex, out var bl)) _nodesAt[b.FirstTokenIndex] = bl = new List<TSqlFragment>(); bl.Add(b); }
        foreach (var n in c.Nodes)
        {
            if (n.FirstTokenIndex < 0) continue;
            if (!_nodesAt.TryGetValue(n.FirstTokenIndex, out var l)) _nodesAt[n.FirstTokenIndex] = l = new List<TSqlFragment>();
            l.Add(n);
        }
    }

    /// <summary>Marks the tokens of a fragment (and a keyword before it) as left out.</summary>
    public void SkipWithKeyword(TSqlFragment f, TSqlTokenType keyword)
    {
        Prepare(f);
        int start = f.FirstTokenIndex;
        for (int i = start - 1; i >= 0; i--)
        {
            if (_tokens[i].TokenType == TSqlTokenType.WhiteSpace) continue;
            if (_tokens[i].TokenType == keyword) start = i;
            break;
        }
        _skip[start] = f.LastTokenIndex;
    }

    public string Sql(TSqlFragment f)
    {
        if (f == null) return "";
        Prepare(f);
        return Emit(f.FirstTokenIndex, f.LastTokenIndex);
    }

    string Emit(int from, int to)
    {
        var sb = new StringBuilder();
        int i = from;
        while (i <= to)
        {
            if (_skip.TryGetValue(i, out var end)) { i = end + 1; continue; }
            if (_nodesAt.TryGetValue(i, out var list))
            {
                TSqlFragment best = null;
                foreach (var n in list)
                    if (n.LastTokenIndex <= to && !_active.Contains(n) && (best == null || n.LastTokenIndex > best.LastTokenIndex))
                        best = n;
                if (best != null)
                {
                    _active.Add(best);
                    string r;
                    try { r = Rewrite(best); }
                    finally { _active.Remove(best); }
                    if (r != null)
                    {
                        sb.Append(r);
                        i = best.LastTokenIndex + 1;
                        continue;
                    }
                    // no rewrite: emit its tokens with its children rewritten
                    _active.Add(best);
                    try { sb.Append(Emit(best.FirstTokenIndex, best.LastTokenIndex)); }
                    finally { _active.Remove(best); }
                    i = best.LastTokenIndex + 1;
                    continue;
                }
            }
            sb.Append(MapToken(_tokens[i]));
            i++;
        }
        return sb.ToString();
    }

    public static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

    string MapToken(TSqlParserToken t)
    {
        switch (t.TokenType)
        {
            case TSqlTokenType.WhiteSpace: case TSqlTokenType.SingleLineComment: case TSqlTokenType.MultilineComment: return " ";
            case TSqlTokenType.QuotedIdentifier: return Quote(t.Text.Substring(1, t.Text.Length - 2).Replace("]]", "]").Replace("\"\"", "\""));
            case TSqlTokenType.Identifier: return t.Text.StartsWith("#") ? Quote(t.Text) : t.Text;
            case TSqlTokenType.Variable: return Param(t.Text);
            case TSqlTokenType.UnicodeStringLiteral: return t.Text.Substring(1);
            case TSqlTokenType.Semicolon: return " ";
            default:
                if (t.Text.StartsWith("@@")) return Param(t.Text);
                return t.Text;
        }
    }

    public string Param(string varName)
    {
        var key = ParamKey(varName);
        Params.Add(key);
        return "@" + key;
    }

    public static string ParamKey(string varName)
    {
        var sb = new StringBuilder();
        foreach (var ch in varName.ToLowerInvariant())
            sb.Append(ch == '@' ? "_" : char.IsLetterOrDigit(ch) || ch == '_' ? ch.ToString() : "_" + ((int)ch).ToString("x"));
        return "v" + sb;
    }

    string Args(IList<ScalarExpression> args, int skip = 0) => string.Join(", ", args.Skip(skip).Select(Sql));

    public static string TableName(SchemaObjectName n) => n.BaseIdentifier.Value;

    string Rewrite(TSqlFragment node)
    {
        switch (node)
        {
            case NamedTableReference t:
            {
                var name = Engine.SystemName(t.SchemaObject) ?? _eng.TableAlias(TableName(t.SchemaObject), _frame);
                return Quote(name) + (t.Alias != null ? " AS " + Quote(t.Alias.Value) : (name != TableName(t.SchemaObject) && !name.StartsWith("@") ? " AS " + Quote(TableName(t.SchemaObject)) : ""));
            }
            case VariableTableReference v:
                return Quote(_eng.TableAlias(v.Variable.Name, _frame)) + (v.Alias != null ? " AS " + Quote(v.Alias.Value) : "");
            case ColumnReferenceExpression c when c.MultiPartIdentifier != null && c.MultiPartIdentifier.Count > 2:
                return string.Join(".", c.MultiPartIdentifier.Identifiers.Skip(c.MultiPartIdentifier.Count - 2).Select(x => Quote(x.Value)));
            case ColumnReferenceExpression:
                return null;
            case SelectSetVariable sv:
                return Sql(sv.Expression);
            case SelectScalarExpression se:
                if (se.ColumnName != null && se.ColumnName.FirstTokenIndex < se.Expression.FirstTokenIndex)
                    return Sql(se.Expression) + " AS " + Quote(se.ColumnName.Value);
                return null;
            case TopRowFilter:
            case OffsetClause:
                return "";
            case StringLiteral sl when _dateValues.Contains(sl) && Values.TryDate(sl.Value, out var dt):
                return "'" + Values.DateToText(dt) + "'";
            case StringLiteral:
                return null;
            case ExistsPredicate ex:
                return "EXISTS (" + Sql(ex.Subquery.QueryExpression) + ")";
            case BooleanComparisonExpression bc:
                MarkDate(bc.FirstExpression, bc.SecondExpression);
                return null;
            case BooleanTernaryExpression bt:
                MarkDate(bt.FirstExpression, bt.SecondExpression);
                MarkDate(bt.FirstExpression, bt.ThirdExpression);
                return null;
            case AssignmentSetClause asc when asc.Column != null:
            {
                var col = Quote(asc.Column.MultiPartIdentifier.Identifiers.Last().Value);
                if (asc.NewValue is StringLiteral && InferType(asc.Column)?.Kind == Kind.Date) _dateValues.Add(asc.NewValue);
                var op = asc.AssignmentKind switch { AssignmentKind.AddEquals => "+", AssignmentKind.SubtractEquals => "-", AssignmentKind.MultiplyEquals => "*", AssignmentKind.DivideEquals => "/", _ => null };
                return col + " = " + (op == null ? Sql(asc.NewValue) : col + " " + op + " (" + Sql(asc.NewValue) + ")");
            }
            case BinaryLiteral bl:
                var hex = bl.Value.Substring(2);
                return "X'" + (hex.Length % 2 == 1 ? "0" : "") + hex + "'";
            case QuerySpecification q:
            {
                _scopes.Push(BuildScope(q.FromClause?.TableReferences));
                try
                {
                    var text = Emit(q.FirstTokenIndex, q.LastTokenIndex);
                    // For TOP n PERCENT no LIMIT is added, and the TopRowFilter case drops the TOP
                    // clause, so every row comes back; SQL Server returns only that share of the
                    // rows. WITH TIES is dropped the same way, giving plain LIMIT n.
                    if (q.TopRowFilter != null && !q.TopRowFilter.Percent)
                        text += " LIMIT " + Sql(q.TopRowFilter.Expression);
                    else if (q.OffsetClause != null)
                        text += " LIMIT " + (q.OffsetClause.FetchExpression != null ? Sql(q.OffsetClause.FetchExpression) : "-1") + " OFFSET " + Sql(q.OffsetClause.OffsetExpression);
                    return text;
                }
                finally { _scopes.Pop(); }
            }
            case UpdateSpecification u:
            {
                var tables = new List<TableReference> { u.Target };
                if (u.FromClause != null) tables.AddRange(u.FromClause.TableReferences);
                _scopes.Push(BuildScope(tables));
                try { return Emit(u.FirstTokenIndex, u.LastTokenIndex); }
                finally { _scopes.Pop(); }
            }
            case DeleteSpecification d:
            {
                _scopes.Push(BuildScope(new List<TableReference> { d.Target }));
                try { return Emit(d.FirstTokenIndex, d.LastTokenIndex); }
                finally { _scopes.Pop(); }
            }
            case InsertSpecification ins:
            {
                _scopes.Push(BuildScope(new List<TableReference> { ins.Target }));
                try
                {
                    var sb = new StringBuilder("INSERT INTO ").Append(Sql(ins.Target));
                    if (ins.Columns.Count > 0) sb.Append(" (").Append(string.Join(", ", ins.Columns.Select(c => Quote(c.MultiPartIdentifier.Identifiers.Last().Value)))).Append(")");
                    if (ins.InsertSource is ValuesInsertSource dvs && !dvs.IsDefaultValues && ins.Columns.Count > 0 && ins.Target is NamedTableReference tt)
                        foreach (var row in dvs.RowValues)
                            for (int k = 0; k < row.ColumnValues.Count && k < ins.Columns.Count; k++)
                                if (row.ColumnValues[k] is StringLiteral && _eng.ColumnType(_eng.TableAlias(TableName(tt.SchemaObject), _frame), ins.Columns[k].MultiPartIdentifier.Identifiers.Last().Value)?.Kind == Kind.Date)
                                    _dateValues.Add(row.ColumnValues[k]);
                    if (ins.InsertSource is ValuesInsertSource vs && vs.IsDefaultValues) sb.Append(" DEFAULT VALUES");
                    else sb.Append(" ").Append(Sql(ins.InsertSource));
                    return sb.ToString();
                }
                finally { _scopes.Pop(); }
            }
            case ParameterlessCall p:
                // Every parameterless call other than CURRENT_TIMESTAMP (CURRENT_USER,
                // SESSION_USER, SYSTEM_USER, USER) gives the fixed text 'dbo' here. SQL Server
                // returns the name of the current user or login.
                return p.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? "GETDATE()" : "'dbo'";
            case LeftFunctionCall l: return "TSQL_LEFT(" + Args(l.Parameters) + ")";
            case RightFunctionCall r: return "TSQL_RIGHT(" + Args(r.Parameters) + ")";
            case IIfCall iif: return "(CASE WHEN " + Sql(iif.Predicate) + " THEN " + Sql(iif.ThenExpression) + " ELSE " + Sql(iif.ElseExpression) + " END)";
            case CastCall c: return Convert(c.Parameter, c.DataType, null);
            // TRY_CAST and TRY_CONVERT translate like CAST and CONVERT. For numeric targets, text
            // that does not convert gives whatever SQLite's CAST gives, such as 0 for 'abc' to
            // INTEGER. SQL Server returns NULL for the TRY forms and raises a conversion error for
            // CAST itself.
            case TryCastCall c: return Convert(c.Parameter, c.DataType, null);
            case ConvertCall c: return Convert(c.Parameter, c.DataType, c.Style);
            case TryConvertCall c: return Convert(c.Parameter, c.DataType, c.Style);
            case FunctionCall f: return Function(f);
            case BinaryExpression b when b.BinaryExpressionType == BinaryExpressionType.Add:
            {
                var lt = InferType(b.FirstExpression);
                var rt = InferType(b.SecondExpression);
                string a = Sql(b.FirstExpression), c = Sql(b.SecondExpression);
                bool ls = lt?.Kind == Kind.String, rs = rt?.Kind == Kind.String;
                bool ln = lt != null && !ls && lt.Kind != Kind.Date, rn = rt != null && !rs && rt.Kind != Kind.Date;
                if ((ls && !rn) || (rs && !ln)) return "(" + a + " || " + c + ")";
                if (lt?.Kind == Kind.Date && rn) return "DATEADD('day', " + c + ", " + a + ")";
                if (rt?.Kind == Kind.Date && ln) return "DATEADD('day', " + a + ", " + c + ")";
                if (ln && rn) return "(" + a + " + " + c + ")";
                return "TSQL_ADD(" + a + ", " + c + ")";
            }
            case BinaryExpression b when b.BinaryExpressionType == BinaryExpressionType.Subtract:
            {
                var lt = InferType(b.FirstExpression);
                var rt = InferType(b.SecondExpression);
                if (lt?.Kind == Kind.Date && rt != null && rt.Kind != Kind.Date)
                    return "DATEADD('day', -(" + Sql(b.SecondExpression) + "), " + Sql(b.FirstExpression) + ")";
                return null;
            }
            case BinaryExpression b when b.BinaryExpressionType == BinaryExpressionType.BitwiseXor:
                return "TSQL_XOR(" + Sql(b.FirstExpression) + ", " + Sql(b.SecondExpression) + ")";
            case BinaryExpression:
                return null;
        }
        return null;
    }

    void MarkDate(ScalarExpression a, ScalarExpression b)
    {
        if (b is StringLiteral && InferType(a)?.Kind == Kind.Date) _dateValues.Add(b);
        if (a is StringLiteral && InferType(b)?.Kind == Kind.Date) _dateValues.Add(a);
    }

    static readonly HashSet<string> DatePartFunctions = new(StringComparer.OrdinalIgnoreCase) { "DATEADD", "DATEDIFF", "DATEPART", "DATENAME", "DATETRUNC", "DATEDIFF_BIG" };

    string Function(FunctionCall f)
    {
        string name = f.FunctionName.Value.ToUpperInvariant();
        var args = f.Parameters;
        if (f.OverClause != null || f.UniqueRowFilter == UniqueRowFilter.Distinct) return f.CallTarget == null ? null : Emit(f.FunctionName.FirstTokenIndex, f.LastTokenIndex);
        switch (name)
        {
            case "ISNULL": return "IFNULL(" + Args(args) + ")";
            // SCOPE_IDENTITY reads the same @@identity parameter as @@IDENTITY. SQL Server keeps
            // the two apart, and SCOPE_IDENTITY ignores identity values made in triggers and other
            // scopes.
            case "SCOPE_IDENTITY": return Param("@@identity");
            case "COUNT_BIG": return "COUNT(" + Args(args) + ")";
            case "IDENT_CURRENT": return "(SELECT seq FROM __identity WHERE tbl = TSQL_OBJNAME(" + Args(args) + "))";
            case "OBJECT_ID":
                return "COALESCE((SELECT id FROM __sysobjects WHERE name = TSQL_OBJNAME(" + Sql(args[0]) + ") COLLATE NOCASE LIMIT 1), (SELECT rowid + 2000000 FROM sqlite_temp_master WHERE name = TSQL_OBJNAME("
                    + Sql(args[0]) + ") COLLATE NOCASE AND type = 'table' LIMIT 1))";
            case "OBJECTPROPERTY":
                return "TSQL_OBJPROP((SELECT so.xtype FROM __sysobjects AS so WHERE so.id = " + Sql(args[0]) + "), " + Sql(args[1]) + ")";
            case "OBJECT_NAME":
                return "(SELECT so.name FROM __sysobjects AS so WHERE so.id = " + Sql(args[0]) + ")";
            // DB_NAME ignores any database id argument and always gives the engine's current
            // database name. SQL Server returns the name of the database with that id.
            case "DB_NAME": return "'" + _eng.Database.Replace("'", "''") + "'";
            case "ERROR_MESSAGE": return Param("@@error_message");
            case "ERROR_NUMBER": return Param("@@error");
        }
        if (DatePartFunctions.Contains(name) && args.Count > 0)
        {
            string part = args[0] is ColumnReferenceExpression cr ? cr.MultiPartIdentifier.Identifiers.Last().Value : Sql(args[0]).Trim('\'');
            return name + "('" + part.ToLowerInvariant() + "'" + (args.Count > 1 ? ", " + Args(args, 1) : "") + ")";
        }
        if (f.CallTarget != null || _eng.IsUserFunction(f.FunctionName.Value))
        {
            if (_eng.IsUserFunction(f.FunctionName.Value)) return "TSQL_UDF('" + f.FunctionName.Value.Replace("'", "''") + "'" + (args.Count > 0 ? ", " + Args(args) : "") + ")";
            return f.FunctionName.Value + "(" + Args(args) + ")";
        }
        return null;
    }

    string Convert(ScalarExpression arg, DataTypeReference dt, ScalarExpression style)
    {
        var target = CastType(dt);
        var src = InferType(arg);
        string e = Sql(arg);
        string st = style == null ? "NULL" : Sql(style);
        if (src?.Kind == Kind.Date && target.Kind is Kind.Int or Kind.Float or Kind.Decimal or Kind.Money)
            e = "TSQL_DATENUM(" + e + ")"; // datetime as days since 1900-01-01
        switch (target.Kind)
        {
            case Kind.Int: return "CAST(" + e + " AS INTEGER)";
            case Kind.Bit: return "TSQL_BIT(" + e + ")";
            // Money and decimal become SQLite REAL, so values carry floating-point error. Money is
            // not held to four decimal places. Decimal is rounded to its scale, but its precision
            // is never checked, so no overflow error is raised where SQL Server raises one.
            case Kind.Float: case Kind.Money: return "CAST(" + e + " AS REAL)";
            case Kind.Decimal: return "ROUND(CAST(" + e + " AS REAL), " + target.Scale + ")";
            case Kind.Date: return "TSQL_TODATE(" + e + ", " + st + ", '" + target.Base + "')";
            // Text converted to uniqueidentifier is only upper-cased. SQL Server rejects text that
            // is not a valid GUID with a conversion error.
            case Kind.Guid: return "UPPER(" + e + ")";
            case Kind.Binary: return "CAST(" + e + " AS BLOB)";
            default:
                string s = src?.Kind == Kind.Date ? "TSQL_DATESTR(" + e + ", " + st + ")"
                    : src?.Kind == Kind.Binary ? "TSQL_BINSTR(" + e + ", " + st + ")"
                    : src?.Kind == Kind.Float ? "TSQL_FLOATSTR(" + e + ")"
                    : "CAST(" + e + " AS TEXT)";
                int len = target.Length == 0 ? 30 : target.Length;
                return len > 0 ? "SUBSTR(" + s + ", 1, " + len + ")" : s;
        }
    }

    /// <summary>The type CAST/CONVERT gives: (n)char/(n)varchar with no length hold 30 characters, as on SQL Server.</summary>
    static SqlType CastType(DataTypeReference dt)
    {
        var t = TypeOf(dt);
        if (t.Kind == Kind.String && t.Length == 1 && !(dt is ParameterizedDataTypeReference { Parameters.Count: > 0 })) t.Length = 30;
        return t;
    }

    public static SqlType TypeOf(DataTypeReference dt)
    {
        if (dt == null) return null;
        var name = dt.Name.BaseIdentifier.Value;
        if (dt is ParameterizedDataTypeReference p && p.Parameters.Count > 0)
            name += "(" + string.Join(",", p.Parameters.Select(x => x is MaxLiteral ? "max" : x.Value)) + ")";
        return SqlType.Of(name);
    }

    // ---- type inference ----

    public class Scope
    {
        public readonly Dictionary<string, string> Tables = new(StringComparer.OrdinalIgnoreCase); // alias or name -> table
        public readonly List<string> Order = new();
        public readonly Dictionary<string, QueryExpression> Derived = new(StringComparer.OrdinalIgnoreCase);
    }

    public Scope BuildScope(IEnumerable<TableReference> refs)
    {
        var s = new Scope();
        void Add(TableReference r)
        {
            switch (r)
            {
                case NamedTableReference n:
                    var t = Engine.SystemName(n.SchemaObject) ?? _eng.TableAlias(TableName(n.SchemaObject), _frame);
                    s.Tables[n.Alias?.Value ?? TableName(n.SchemaObject)] = t;
                    s.Tables.TryAdd(TableName(n.SchemaObject), t);
                    s.Order.Add(t);
                    break;
                case VariableTableReference v:
                    var vt = _eng.TableAlias(v.Variable.Name, _frame);
                    s.Tables[v.Alias?.Value ?? v.Variable.Name] = vt;
                    s.Order.Add(vt);
                    break;
                case QualifiedJoin j: Add(j.FirstTableReference); Add(j.SecondTableReference); break;
                case UnqualifiedJoin u: Add(u.FirstTableReference); Add(u.SecondTableReference); break;
                case JoinParenthesisTableReference jp: Add(jp.Join); break;
                case QueryDerivedTable d when d.Alias != null: s.Derived[d.Alias.Value] = d.QueryExpression; break;
            }
        }
        if (refs != null) foreach (var r in refs) Add(r);
        return s;
    }

    public SqlType InferType(ScalarExpression e, Scope scope = null)
    {
        scope ??= _scopes.Count > 0 ? _scopes.Peek() : null;
        switch (e)
        {
            case null: return null;
            // Integer literals beyond the int range are typed bigint here. SQL Server types such
            // constants as decimal.
            case IntegerLiteral i: return SqlType.Of(long.TryParse(i.Value, out var l) && (l > int.MaxValue || l < int.MinValue) ? "bigint" : "int");
            case NumericLiteral n: { int dot = n.Value.IndexOf('.'); int sc = dot < 0 ? 0 : n.Value.Length - dot - 1; return SqlType.Of($"decimal({Math.Max(n.Value.Length - 1, 1)},{sc})"); }
            case RealLiteral: return SqlType.Of("float");
            case MoneyLiteral: return SqlType.Of("money");
            case StringLiteral s: return SqlType.Of((s.IsNational ? "nvarchar(" : "varchar(") + Math.Max(1, s.Value.Length) + ")");
            case BinaryLiteral: return SqlType.Of("varbinary(max)");
            case NullLiteral: return null;
            case VariableReference v: return _frame?.TypeOf(v.Name);
            case GlobalVariableExpression g:
                return g.Name.ToUpperInvariant() switch
                {
                    "@@IDENTITY" => SqlType.Of("numeric(38,0)"),
                    "@@VERSION" or "@@SERVERNAME" or "@@SERVICENAME" or "@@LANGUAGE" => SqlType.Of("nvarchar(256)"),
                    _ => SqlType.Of("int"),
                };
            case ParenthesisExpression p: return InferType(p.Expression, scope);
            case UnaryExpression u: return InferType(u.Expression, scope);
            case ColumnReferenceExpression c: return ColumnType(c, scope);
            case CastCall c: return CastType(c.DataType);
            case ConvertCall c: return CastType(c.DataType);
            case TryCastCall c: return CastType(c.DataType);
            case TryConvertCall c: return CastType(c.DataType);
            case ParameterlessCall p: return p.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? SqlType.Of("datetime") : SqlType.Of("nvarchar(128)");
            case LeftFunctionCall lf: return InferType(lf.Parameters[0], scope) ?? SqlType.Of("varchar(8000)");
            case RightFunctionCall rf: return InferType(rf.Parameters[0], scope) ?? SqlType.Of("varchar(8000)");
            // COALESCE, IIF and CASE take the type of the first argument or branch whose type is
            // known. SQL Server uses the highest-precedence type among them, so COALESCE(int_col,
            // 1.5) is decimal there but int here.
            case CoalesceExpression co: return co.Expressions.Select(x => InferType(x, scope)).FirstOrDefault(x => x != null);
            case NullIfExpression ni: return InferType(ni.FirstExpression, scope);
            case IIfCall iif: return InferType(iif.ThenExpression, scope) ?? InferType(iif.ElseExpression, scope);
            case SearchedCaseExpression sc: return sc.WhenClauses.Select(w => InferType(w.ThenExpression, scope)).Append(InferType(sc.ElseExpression, scope)).FirstOrDefault(x => x != null);
            case SimpleCaseExpression sc: return sc.WhenClauses.Select(w => InferType(w.ThenExpression, scope)).Append(InferType(sc.ElseExpression, scope)).FirstOrDefault(x => x != null);
            case ScalarSubquery sq: return QueryTypes(sq.QueryExpression).FirstOrDefault();
            case BinaryExpression b:
            {
                var lt = InferType(b.FirstExpression, scope);
                var rt = InferType(b.SecondExpression, scope);
                if (b.BinaryExpressionType == BinaryExpressionType.Add && (lt?.Kind == Kind.String || rt?.Kind == Kind.String))
                    return (lt?.Kind == Kind.String && rt?.Kind == Kind.String) || lt == null || rt == null ? SqlType.Of("nvarchar(4000)") : (lt.Kind == Kind.String ? rt : lt);
                if (lt?.Kind == Kind.Date || rt?.Kind == Kind.Date) return SqlType.Of("datetime");
                return Precedence(lt, rt);
            }
            case FunctionCall f:
            {
                var a = f.Parameters;
                SqlType A(int i) => a.Count > i ? InferType(a[i], scope) : null;
                switch (f.FunctionName.Value.ToUpperInvariant())
                {
                    // ROW_NUMBER, RANK and DENSE_RANK are typed int here. SQL Server returns
                    // bigint for them.
                    case "COUNT": case "LEN": case "DATALENGTH": case "CHARINDEX": case "PATINDEX": case "DATEDIFF": case "DATEPART": case "YEAR": case "MONTH": case "DAY":
                    case "OBJECT_ID": case "ISNUMERIC": case "ISDATE": case "ASCII": case "UNICODE": case "ROW_NUMBER": case "RANK": case "DENSE_RANK": case "@@ROWCOUNT": case "ERROR_NUMBER": case "SIGN":
                        return SqlType.Of("int");
                    case "COUNT_BIG": return SqlType.Of("bigint");
                    // SUM of a decimal keeps the argument's type here, whereas SQL Server widens
                    // decimal(p,s) to decimal(38,s). SUM of bit gives int here, while SQL Server
                    // rejects a bit operand in SUM.
                    case "SUM": { var t = A(0); return t?.Kind == Kind.Int && t.Base != "bigint" ? SqlType.Of("int") : t?.Kind == Kind.Bit ? SqlType.Of("int") : t; }
                    case "AVG": case "MAX": case "MIN": case "ABS": case "ROUND": case "FLOOR": case "CEILING": return A(0);
                    case "ISNULL": return A(0) ?? A(1);
                    // SYSDATETIME is typed datetime here, though SQL Server returns datetime2(7).
                    // DATEADD is always datetime here, where SQL Server gives the type of its date
                    // argument.
                    case "GETDATE": case "GETUTCDATE": case "SYSDATETIME": case "DATEADD": case "CURRENT_TIMESTAMP": return SqlType.Of("datetime");
                    case "NEWID": return SqlType.Of("uniqueidentifier");
                    case "SCOPE_IDENTITY": case "IDENT_CURRENT": return SqlType.Of("numeric(38,0)");
                    // POWER is typed float here. SQL Server gives it the type of its first
                    // argument, so POWER(2, 3) is int there.
                    case "POWER": case "SQRT": case "RAND": case "PI": case "LOG": case "EXP": return SqlType.Of("float");
                    case "SUBSTRING": case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "TRIM": case "REPLACE": case "STUFF": case "REVERSE": return A(0) ?? SqlType.Of("nvarchar(4000)");
                    case "STR": case "SPACE": case "REPLICATE": case "CHAR": case "NCHAR": case "CONCAT": case "DATENAME": case "FORMAT": case "QUOTENAME": case "ERROR_MESSAGE":
                    case "DB_NAME": case "USER_NAME": case "SUSER_SNAME": case "SUSER_NAME": case "HOST_NAME": case "APP_NAME": case "OBJECT_NAME":
                        return SqlType.Of("nvarchar(4000)");
                }
                if (_eng.IsUserFunction(f.FunctionName.Value)) return _eng.UserFunctionType(f.FunctionName.Value);
                return null;
            }
        }
        return null;
    }

    static readonly string[] Order = { "bit", "tinyint", "smallint", "int", "bigint", "money", "decimal", "float" };

    static SqlType Precedence(SqlType a, SqlType b)
    {
        if (a == null) return b;
        if (b == null) return a;
        int Rank(SqlType t) => t.Kind == Kind.Decimal ? 6 : t.Kind == Kind.Float ? 7 : t.Kind == Kind.Money ? 5 : Array.IndexOf(Order, t.Base);
        return Rank(a) >= Rank(b) ? a : b;
    }

    SqlType ColumnType(ColumnReferenceExpression c, Scope scope)
    {
        if (c.MultiPartIdentifier == null || scope == null) return null;
        var ids = c.MultiPartIdentifier.Identifiers;
        string col = ids.Last().Value;
        if (ids.Count >= 2)
        {
            string alias = ids[ids.Count - 2].Value;
            if (scope.Tables.TryGetValue(alias, out var t)) return _eng.ColumnType(t, col);
            if (scope.Derived.TryGetValue(alias, out var dq)) return DerivedColumnType(dq, col);
            return null;
        }
        foreach (var t in scope.Order)
        {
            var ty = _eng.ColumnType(t, col);
            if (ty != null) return ty;
        }
        foreach (var dq in scope.Derived.Values)
        {
            var ty = DerivedColumnType(dq, col);
            if (ty != null) return ty;
        }
        // an outer query's columns (correlated subquery)
        foreach (var outer in _scopes)
        {
            if (outer == scope) continue;
            foreach (var t in outer.Order)
            {
                var ty = _eng.ColumnType(t, col);
                if (ty != null) return ty;
            }
        }
        return null;
    }

    SqlType DerivedColumnType(QueryExpression q, string col)
    {
        var spec = FirstSpec(q);
        if (spec == null) return null;
        var scope = BuildScope(spec.FromClause?.TableReferences);
        foreach (var el in spec.SelectElements)
            if (el is SelectScalarExpression se && string.Equals(ElementName(se), col, StringComparison.OrdinalIgnoreCase))
                return InferType(se.Expression, scope);
        return null;
    }

    public static QuerySpecification FirstSpec(QueryExpression q) => q switch
    {
        QuerySpecification s => s,
        BinaryQueryExpression b => FirstSpec(b.FirstQueryExpression),
        QueryParenthesisExpression p => FirstSpec(p.QueryExpression),
        _ => null,
    };

    public static string ElementName(SelectScalarExpression se)
    {
        if (se.ColumnName != null) return se.ColumnName.Value;
        if (se.Expression is ColumnReferenceExpression c && c.MultiPartIdentifier != null) return c.MultiPartIdentifier.Identifiers.Last().Value;
        return "";
    }

    /// <summary>A query's output columns (names and types as far as the query tells them), with '*' expanded.</summary>
    public List<(string name, SqlType type)> QueryColumns(QueryExpression q)
    {
        var spec = FirstSpec(q);
        if (spec == null) return null;
        var scope = BuildScope(spec.FromClause?.TableReferences);
        var result = new List<(string, SqlType)>();
        foreach (var el in spec.SelectElements)
        {
            switch (el)
            {
                case SelectScalarExpression se:
                    result.Add((se.ColumnName != null || se.Expression is ColumnReferenceExpression ? ElementName(se) : "", InferType(se.Expression, scope)));
                    break;
                case SelectSetVariable sv:
                    result.Add(("", InferType(sv.Expression, scope)));
                    break;
                case SelectStarExpression star:
                    if (scope.Derived.Count > 0) return null;
                    var tables = star.Qualifier == null ? scope.Order
                        : scope.Tables.TryGetValue(star.Qualifier.Identifiers.Last().Value, out var t) ? new List<string> { t } : null;
                    if (tables == null) return null;
                    foreach (var table in tables) result.AddRange(_eng.Columns(table));
                    break;
            }
        }
        return result;
    }

    /// <summary>Types of a query's output columns as far as the query tells them (null where not; '*' gives nulls).</summary>
    public List<SqlType> QueryTypes(QueryExpression q)
    {
        var spec = FirstSpec(q);
        var result = new List<SqlType>();
        if (spec == null) return result;
        var scope = BuildScope(spec.FromClause?.TableReferences);
        foreach (var el in spec.SelectElements)
        {
            if (el is SelectScalarExpression se) result.Add(InferType(se.Expression, scope));
            else if (el is SelectSetVariable sv) result.Add(InferType(sv.Expression, scope));
            else result.Add(null);
        }
        return result;
    }
}
