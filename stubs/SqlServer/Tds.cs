// Stand-in for Microsoft SQL Server (test/CI use only): the TDS side of the stand-in. One TdsSession per
// client connection reads pre-login, login7, SQL batch, RPC and attention messages and writes the answers
// (LOGINACK, ENVCHANGE, COLMETADATA/ROW, DONE*, RETURNSTATUS, RETURNVALUE, ERROR/INFO). The T-SQL itself
// runs in Engine (Engine.cs) on SQLite.
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

/// <summary>The client sent an attention (cancel) while the request ran.</summary>
public class CancelledSignal : ControlSignal { }

/// <summary>A T-SQL error raised to the client as an ERROR token (arrives as SqlException).</summary>
public class SqlError : Exception
{
    public int Number, Class, State;
    public SqlError(string message, int number = 50000, int cls = 16, int state = 1) : base(message) { Number = number; Class = cls; State = state; }
}

/// <summary>Builds a tabular response (token stream) and sends it in packets.</summary>
public class TdsWriter
{
    readonly MemoryStream _ms = new MemoryStream();
    public long Length => _ms.Length;
    public void Byte(int b) => _ms.WriteByte((byte)b);
    public void UShort(int v) { Byte(v & 0xff); Byte((v >> 8) & 0xff); }
    public void Int(int v) { UShort(v & 0xffff); UShort((v >> 16) & 0xffff); }
    public void Long(long v) { Int((int)(v & 0xffffffff)); Int((int)(v >> 32)); }
    public void Bytes(byte[] b) => _ms.Write(b, 0, b.Length);
    public void BVarchar(string s) { s ??= ""; Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarchar(string s) { s ??= ""; UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    public void Done(int token, int status, int curCmd, long count) { Byte(token); UShort(status); UShort(curCmd); Long(count); }

    public void EnvChange(int type, string newValue, string oldValue)
    {
        var body = new TdsWriter();
        body.Byte(type); body.BVarchar(newValue); body.BVarchar(oldValue);
        var b = body.ToArray();
        Byte(0xE3); UShort(b.Length); Bytes(b);
    }

    public void Message(bool error, int number, int state, int cls, string text, string proc, int line)
    {
        var body = new TdsWriter();
        // The server name is always "STANDIN" here, whereas SQL Server puts its own server name in
        // every ERROR and INFO token.
        body.Int(number); body.Byte(state); body.Byte(cls); body.UsVarchar(text); body.BVarchar("STANDIN"); body.BVarchar(proc ?? ""); body.Int(line);
        var b = body.ToArray();
        Byte(error ? 0xAA : 0xAB); UShort(b.Length); Bytes(b);
    }

    public byte[] ToArray() => _ms.ToArray();
    public void Clear() => _ms.SetLength(0);
}

public class TdsSession
{
    static int _nextSpid = 51;
    readonly TcpClient _client;
    readonly NetworkStream _stream;
    readonly Engine _engine;
    int _packetSize = 4096;
    readonly int _spid = Interlocked.Increment(ref _nextSpid);
    public static readonly byte[] Collation = { 0x05, 0x04, 0xD0, 0x00, 0x00 }; // Czech_CI_AS (code page 1250)
    public static readonly Encoding CodePage = CodePagesEncodingProvider.Instance.GetEncoding(1250);

    public TdsSession(TcpClient client, string dataFile)
    {
        _client = client;
        _stream = client.GetStream();
        _engine = new Engine(dataFile);
    }

    // Messages are read on their own thread, so that an attention (cancel) arriving while a request runs is
    // seen at once: the engine stops between statements and the request is answered with DONE(ATTN) alone.
    readonly System.Collections.Concurrent.BlockingCollection<(int type, byte[] payload, int status, int attn)> _queue = new();
    int _attnReceived, _attnAnswered;
    public bool Cancelled => Volatile.Read(ref _attnReceived) > _attnAnswered;

    void ReadLoop()
    {
        try
        {
            while (true)
            {
                var (type, payload, status) = ReadMessage();
                if (type < 0) break;
                int attn = type == 0x06 ? Interlocked.Increment(ref _attnReceived) : 0;
                if (Environment.GetEnvironmentVariable("STANDIN_TRACE") != null) Console.Error.WriteLine($"message 0x{type:X2} ({payload.Length} bytes)");
                _queue.Add((type, payload, status, attn));
            }
        }
        catch (Exception) { }
        _queue.CompleteAdding();
    }

    public void Run()
    {
        try
        {
            _engine.Cancelled = () => Cancelled;
            new Thread(ReadLoop) { IsBackground = true }.Start();
            foreach (var (type, payload, status, attn) in _queue.GetConsumingEnumerable())
            {
                if (type == 0x06)
                {
                    if (attn > _attnAnswered) { _attnAnswered = attn; var a = new TdsWriter(); a.Done(0xFD, 0x20, 0, 0); Send(a.ToArray()); }
                    continue;
                }
                if ((status & 0x18) != 0) _engine.ResetConnection((status & 0x10) != 0);
                var w = new TdsWriter();
                try
                {
                    switch (type)
                    {
                        case 0x12: PreLogin(w); break;
                        case 0x10: Login(payload, w); break;
                        case 0x01: Batch(payload, w); break;
                        case 0x03: Rpc(payload, w); break;
                        case 0x0E: TransactionManager(payload, w); break;
                        // Any other message type, such as bulk load (0x07), gets this error here,
                        // whereas SQL Server accepts bulk load.
                        default: w.Message(true, 40000, 1, 20, "Unsupported TDS message type " + type, null, 0); w.Done(0xFD, 2, 0, 0); break;
                    }
                }
                catch (CancelledSignal) { }
                catch (Exception e) when (e is not IOException && e is not SocketException)
                {
                    // a request the stand-in can't take apart: an error, and the connection stays usable
                    w.Message(true, 50000, 1, 16, "The SQL Server stand-in could not run this request: " + e.Message, null, 1);
                    w.Done(type == 0x03 ? 0xFE : 0xFD, 0x02, 0, 0);
                }
                int received = Volatile.Read(ref _attnReceived);
                if (received > _attnAnswered)
                {
                    _attnAnswered = received;
                    w.Clear();
                    w.Done(0xFD, 0x20, 0, 0);
                }
                Send(w.ToArray());
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        catch (Exception e) { Console.Error.WriteLine("session: " + e); }
        finally
        {
            _engine.Dispose();
            _client.Close();
        }
    }

    (int type, byte[] payload, int status) ReadMessage()
    {
        var ms = new MemoryStream();
        int type = -1, firstStatus = 0;
        var header = new byte[8];
        while (true)
        {
            if (!ReadExact(header, 8)) return (-1, null, 0);
            if (type < 0) { type = header[0]; firstStatus = header[1]; }
            int len = (header[2] << 8) | header[3];
            var body = new byte[len - 8];
            if (!ReadExact(body, body.Length)) return (-1, null, 0);
            ms.Write(body, 0, body.Length);
            if ((header[1] & 0x01) != 0) break;
        }
        return (type, ms.ToArray(), firstStatus);
    }

    bool ReadExact(byte[] buf, int count)
    {
        int off = 0;
        while (off < count)
        {
            int n = _stream.Read(buf, off, count - off);
            if (n <= 0) return false;
            off += n;
        }
        return true;
    }

    void Send(byte[] data)
    {
        int max = _packetSize - 8, off = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off);
            var p = new byte[n + 8];
            p[0] = 0x04;
            p[1] = (byte)(off + n >= data.Length ? 0x01 : 0x00);
            p[2] = (byte)((n + 8) >> 8); p[3] = (byte)((n + 8) & 0xff);
            p[4] = (byte)(_spid >> 8); p[5] = (byte)(_spid & 0xff);
            p[6] = id++; p[7] = 0;
            Buffer.BlockCopy(data, off, p, 8, n);
            _stream.Write(p, 0, p.Length);
            off += n;
        } while (off < data.Length);
    }

    /// <summary>
    /// Encryption is always answered as not supported and MARS as off, so clients must connect
    /// without either, whereas SQL Server can offer both.
    /// </summary>
    void PreLogin(TdsWriter w)
    {
        // VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS, then the terminator.
        var opts = new (int token, byte[] data)[]
        {
            (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }),
            (1, new byte[] { 2 }),
            (2, new byte[] { 0 }),
            (3, new byte[0]),
            (4, new byte[] { 0 }),
        };
        int offset = opts.Length * 5 + 1;
        foreach (var o in opts)
        {
            w.Byte(o.token);
            w.Byte(offset >> 8); w.Byte(offset & 0xff);
            w.Byte(o.data.Length >> 8); w.Byte(o.data.Length & 0xff);
            offset += o.data.Length;
        }
        w.Byte(0xFF);
        foreach (var o in opts) w.Bytes(o.data);
    }

    static string LoginString(byte[] p, int at)
    {
        int off = BitConverter.ToUInt16(p, at), len = BitConverter.ToUInt16(p, at + 2);
        return len == 0 ? "" : Encoding.Unicode.GetString(p, off, len * 2);
    }

    void Login(byte[] p, TdsWriter w)
    {
        // Only the packet size and the database are read: user name and password are never
        // checked, so any login succeeds, and LOGINACK always claims TDS 7.4 whatever the client
        // asked for, unlike SQL Server.
        int packetSize = BitConverter.ToInt32(p, 8);
        string database = LoginString(p, 68);
        try
        {
            _engine.UseDatabase(string.IsNullOrEmpty(database) ? "master" : database);
            _engine.LoginDatabase = _engine.Database;
        }
        catch (SqlError e)
        {
            w.Message(true, 4060, 1, 11, e.Message, null, 1);
            w.Done(0xFD, 2, 0, 0);
            return;
        }
        w.EnvChange(1, _engine.Database, "master");
        // LOGINACK: interface 1 (SQL), TDS 7.4, program name and version.
        var ack = new TdsWriter();
        ack.Byte(1); ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); ack.BVarchar("Microsoft SQL Server"); ack.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
        var a = ack.ToArray();
        w.Byte(0xAD); w.UShort(a.Length); w.Bytes(a);
        // collation
        var env = new TdsWriter();
        env.Byte(7); env.Byte(5); env.Bytes(Collation); env.Byte(0);
        var e7 = env.ToArray();
        w.Byte(0xE3); w.UShort(e7.Length); w.Bytes(e7);
        w.EnvChange(2, "us_english", "");
        if (packetSize >= 512 && packetSize <= 32767) _packetSize = packetSize;
        w.EnvChange(4, _packetSize.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
    }

    static int SkipAllHeaders(byte[] p)
    {
        if (p.Length >= 4)
        {
            int total = BitConverter.ToInt32(p, 0);
            if (total >= 4 && total <= p.Length && total < 1024) return total;
        }
        return 0;
    }

    void Batch(byte[] p, TdsWriter w)
    {
        int start = SkipAllHeaders(p);
        string sql = Encoding.Unicode.GetString(p, start, p.Length - start);
        var output = new TokenOutput(w, false);
        string dbBefore = _engine.Database;
        _engine.ExecuteBatch(sql, output);
        if (_engine.Database != dbBefore) w.EnvChange(1, _engine.Database, dbBefore);
        output.Finish();
    }

    /// <summary>SqlConnection.BeginTransaction / Commit / Rollback (TM_BEGIN_XACT 5, TM_COMMIT_XACT 7, TM_ROLLBACK_XACT 8).</summary>
    void TransactionManager(byte[] p, TdsWriter w)
    {
        int start = SkipAllHeaders(p);
        int request = BitConverter.ToUInt16(p, start);
        var env = new TdsWriter();
        try
        {
            switch (request)
            {
                case 5:
                    _engine.BeginTransaction();
                    env.Byte(8); env.Byte(8); env.Long(_spid); env.Byte(0);
                    break;
                case 7: case 8:
                    if (request == 7) _engine.CommitTransaction(); else _engine.RollbackTransaction();
                    env.Byte(request == 7 ? 9 : 10); env.Byte(0); env.Byte(8); env.Long(_spid);
                    break;
                default:
                    w.Done(0xFD, 0, 0, 0);
                    return;
            }
        }
        catch (SqlError e)
        {
            w.Message(true, e.Number, e.State, e.Class, e.Message, null, 1);
            w.Done(0xFD, 2, 0, 0);
            return;
        }
        var b = env.ToArray();
        w.Byte(0xE3); w.UShort(b.Length); w.Bytes(b);
        w.Done(0xFD, 0, 0, 0);
    }

    void Rpc(byte[] p, TdsWriter w)
    {
        var r = new TdsReader(p, SkipAllHeaders(p));
        string dbBefore = _engine.Database;
        var output = new TokenOutput(w, true);
        while (r.Pos < r.Length)
        {
            string proc;
            int nameLen = r.UShort();
            if (nameLen == 0xFFFF)
            {
                int id = r.UShort();
                proc = id switch { 10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare", _ => "sp_" + id };
            }
            else proc = r.Chars(nameLen);
            r.UShort(); // option flags
            var pars = new List<RpcParam>();
            while (r.Pos < r.Length && r.Peek() != 0x80 && r.Peek() != 0xFF && r.Peek() != 0xFE)
                pars.Add(r.Param());
            _engine.ExecuteRpc(proc, pars, output);
            if (r.Pos < r.Length) r.Byte(); // batch separator
        }
        if (_engine.Database != dbBefore) w.EnvChange(1, _engine.Database, dbBefore);
        output.Finish();
    }
}

public class RpcParam
{
    public string Name;
    public bool Output;
    public SqlType Type;
    public object Value; // engine (SQLite) representation
}

/// <summary>Reads RPC parameters (TYPE_INFO and values) as the client sends them.</summary>
public class TdsReader
{
    readonly byte[] _p;
    public int Pos;
    public int Length => _p.Length;
    public TdsReader(byte[] p, int pos) { _p = p; Pos = pos; }
    public int Peek() => _p[Pos];
    public int Byte() => _p[Pos++];
    public int UShort() { int v = BitConverter.ToUInt16(_p, Pos); Pos += 2; return v; }
    public int Int() { int v = BitConverter.ToInt32(_p, Pos); Pos += 4; return v; }
    public long Long() { long v = BitConverter.ToInt64(_p, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(_p, Pos, b, 0, n); Pos += n; return b; }
    public string Chars(int n) { var s = Encoding.Unicode.GetString(_p, Pos, n * 2); Pos += n * 2; return s; }

    public RpcParam Param()
    {
        var prm = new RpcParam();
        prm.Name = Chars(Byte());
        prm.Output = (Byte() & 1) != 0;
        int type = Byte();
        SqlType t; object v;
        switch (type)
        {
            case 0x26: // INTN
            {
                int len = Byte();
                t = SqlType.Of(len == 8 ? "bigint" : len == 2 ? "smallint" : len == 1 ? "tinyint" : "int");
                int l = Byte();
                v = l == 0 ? null : l == 1 ? (long)Byte() : l == 2 ? (long)(short)UShort() : l == 4 ? (long)Int() : (object)Long();
                break;
            }
            case 0x30: t = SqlType.Of("tinyint"); v = (long)Byte(); break;
            case 0x34: t = SqlType.Of("smallint"); v = (long)(short)UShort(); break;
            case 0x38: t = SqlType.Of("int"); v = (long)Int(); break;
            case 0x7F: t = SqlType.Of("bigint"); v = Long(); break;
            case 0x32: t = SqlType.Of("bit"); v = (long)Byte(); break;
            case 0x68: { Byte(); t = SqlType.Of("bit"); int l = Byte(); v = l == 0 ? null : (long)Byte(); break; }
            case 0x6D: // FLTN
            {
                int len = Byte(); t = SqlType.Of(len == 4 ? "real" : "float");
                int l = Byte();
                v = l == 0 ? null : l == 4 ? (double)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0);
                break;
            }
            case 0x6E: // MONEYN
            {
                Byte(); t = SqlType.Of("money"); int l = Byte();
                if (l == 0) v = null;
                else if (l == 4) v = (double)(Int() / 10000m);
                else { long hi = (uint)Int(), lo = (uint)Int(); v = (double)(((hi << 32) | lo) / 10000m); }
                break;
            }
            case 0x6A: case 0x6C: // DECIMALN / NUMERICN
            {
                Byte(); int prec = Byte(), scale = Byte();
                t = SqlType.Of($"decimal({prec},{scale})");
                int l = Byte();
                if (l == 0) v = null;
                else
                {
                    int sign = Byte();
                    var mag = new System.Numerics.BigInteger(Bytes(l - 1).Concat(new byte[] { 0 }).ToArray());
                    decimal d = (decimal)mag / (decimal)Math.Pow(10, scale);
                    // Decimal and money values become double here and may lose digits, whereas SQL
                    // Server keeps them exact.
                    v = (double)(sign == 1 ? d : -d);
                }
                break;
            }
            case 0x6F: // DATETIMN
            {
                Byte(); t = SqlType.Of("datetime"); int l = Byte();
                if (l == 0) v = null;
                else if (l == 4) { int days = UShort(), mins = UShort(); v = Values.DateToText(new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins)); }
                else { int days = Int(); uint ticks = (uint)Int(); v = Values.DateToText(new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0))); }
                break;
            }
            case 0x28: // DATEN
            {
                t = SqlType.Of("date"); int l = Byte();
                v = l == 0 ? null : Values.DateToText(new DateTime(1, 1, 1).AddDays(Bytes(3).Select((b, i) => b << (8 * i)).Sum()));
                break;
            }
            case 0x29: case 0x2A: case 0x2B: // TIMEN, DATETIME2N, DATETIMEOFFSETN
            {
                int scale = Byte(); t = SqlType.Of(type == 0x29 ? "time" : "datetime2"); int l = Byte();
                if (l == 0) { v = null; break; }
                int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                var tb = Bytes(tl); long ticks = 0;
                for (int i = 0; i < tl; i++) ticks |= (long)tb[i] << (8 * i);
                ticks *= (long)Math.Pow(10, 7 - scale);
                var dt = new DateTime(1, 1, 1);
                if (type != 0x29) { var db = Bytes(3); dt = dt.AddDays(db[0] | db[1] << 8 | db[2] << 16); }
                // The two offset bytes of a datetimeoffset are skipped and the value is kept as a
                // datetime2, whereas SQL Server keeps the offset.
                if (type == 0x2B) Bytes(2);
                v = Values.DateToText(dt.AddTicks(ticks));
                break;
            }
            case 0x24: // GUID
            {
                Byte(); t = SqlType.Of("uniqueidentifier"); int l = Byte();
                v = l == 0 ? null : new Guid(Bytes(16)).ToString().ToUpperInvariant();
                break;
            }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: // varchar, char, nvarchar, nchar
            {
                int max = UShort(); Bytes(5);
                bool unicode = type == 0xE7 || type == 0xEF;
                t = SqlType.Of((unicode ? "nvarchar" : "varchar") + (max == 0xFFFF ? "(max)" : "(" + (unicode ? max / 2 : max) + ")"));
                byte[] data = max == 0xFFFF ? Plp() : VarBytes();
                v = data == null ? null : unicode ? Encoding.Unicode.GetString(data) : TdsSession.CodePage.GetString(data);
                break;
            }
            case 0xA5: case 0xAD: // varbinary, binary
            {
                int max = UShort();
                t = SqlType.Of("varbinary" + (max == 0xFFFF ? "(max)" : "(" + max + ")"));
                v = max == 0xFFFF ? Plp() : VarBytes();
                break;
            }
            case 0x23: case 0x63: case 0x22: // text, ntext, image
            {
                Int();
                if (type != 0x22) Bytes(5);
                t = SqlType.Of(type == 0x23 ? "text" : type == 0x63 ? "ntext" : "image");
                int l = Int();
                if (l == -1) v = null;
                else { var data = Bytes(l); v = type == 0x22 ? data : type == 0x63 ? Encoding.Unicode.GetString(data) : (object)TdsSession.CodePage.GetString(data); }
                break;
            }
            case 0xF1: // xml
            {
                int schema = Byte();
                if (schema != 0) { Chars(Byte()); Chars(Byte()); Chars(UShort()); }
                t = SqlType.Of("nvarchar(max)");
                var data = Plp();
                v = data == null ? null : Encoding.Unicode.GetString(data);
                break;
            }
            default:
                // Types such as sql_variant, table-valued parameters and CLR user types end here
                // with an error, whereas SQL Server accepts them.
                throw new SqlError("Unsupported parameter type 0x" + type.ToString("X2"), 8000);
        }
        prm.Type = t; prm.Value = v;
        return prm;
    }

    byte[] VarBytes()
    {
        int l = UShort();
        return l == 0xFFFF ? null : Bytes(l);
    }

    byte[] Plp()
    {
        ulong total = (ulong)Long();
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        while (true)
        {
            int chunk = Int();
            if (chunk == 0) break;
            ms.Write(Bytes(chunk), 0, chunk);
        }
        return ms.ToArray();
    }
}

/// <summary>What the engine hands its answers to: result sets, counts, messages, return values.</summary>
public class TokenOutput
{
    readonly TdsWriter _w;
    readonly bool _rpc;
    bool _error;
    public TokenOutput(TdsWriter w, bool rpc) { _w = w; _rpc = rpc; }

    public virtual void ResultSet(List<Column> cols, List<object[]> rows)
    {
        // written aside first, so that a value that can't be sent as its column's type leaves no half result set
        var w = new TdsWriter();
        for (int i = 0; i < cols.Count; i++) cols[i].Type = cols[i].Type.Fit(rows, i);
        w.Byte(0x81); w.UShort(cols.Count);
        foreach (var c in cols)
        {
            w.Int(0);
            // Every column is sent as nullable, whereas SQL Server marks NOT NULL columns as not
            // nullable.
            w.UShort(0x0001 | 0x0008); // nullable, updateable unknown
            c.Type.WriteTypeInfo(w);
            w.BVarchar(c.Name);
        }
        foreach (var row in rows)
        {
            w.Byte(0xD1);
            for (int i = 0; i < cols.Count; i++) cols[i].Type.WriteValue(w, row[i]);
        }
        _w.Bytes(w.ToArray());
    }

    /// <summary>A statement's DONE (DONEINPROC inside RPC); curCmd 0xC1 marks a SELECT, whose count is no rows-affected count.</summary>
    public void Done(long? count, bool select = false) => _w.Done(_rpc ? 0xFF : 0xFD, 0x01 | (count.HasValue ? 0x10 : 0), select ? 0xC1 : 0xC3, count ?? 0);

    public virtual void Error(SqlError e, string proc, int line)
    {
        _error |= e.Class > 10;
        _w.Message(e.Class > 10, e.Number, e.State, e.Class, e.Message, proc, line);
    }

    public void Info(string text) => _w.Message(false, 0, 1, 0, text, null, 1);

    public void ReturnStatus(int v) { _w.Byte(0x79); _w.Int(v); }

    public void ReturnValue(int ordinal, string name, SqlType type, object value)
    {
        _w.Byte(0xAC); _w.UShort(ordinal); _w.BVarchar(name); _w.Byte(0x01); _w.Int(0); _w.UShort(0x0001);
        type = type.Fit(new List<object[]> { new[] { value } }, 0);
        type.WriteTypeInfo(_w); type.WriteValue(_w, value);
    }

    public void Finish()
    {
        if (_rpc) _w.Done(0xFE, _error ? 0x02 : 0, 0, 0);
        else _w.Done(0xFD, _error ? 0x02 : 0, 0, 0);
    }
}
