// Stand-in for Microsoft SQL Server (test/CI use only): SQL Server data types as the stand-in keeps them.
// Values live in SQLite as long / double / string / byte[] (datetime as 'yyyy-MM-dd HH:mm:ss.fff' text,
// uniqueidentifier as upper-case text, bit as 0/1); SqlType writes them to the wire as the declared type.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// SQL Server column types are parsed from declaration text into a SqlType. Values converts the
/// engine's stored long, double, string and byte[] values to and from each type, and SqlType writes
/// the TDS type info and each value.
/// </summary>
public class Column
{
    public string Name;
    public SqlType Type;
}

public enum Kind { Int, Bit, Float, Money, Decimal, Date, Guid, String, Binary }

public class SqlType
{
    public string Base;      // lower-case type name
    public int Length;       // declared length, -1 = max, 0 = none
    public int Precision = 18, Scale;
    public Kind Kind;
    int _wireLength;         // bytes for strings/binary, -1 = PLP

    public static SqlType Of(string text)
    {
        var t = new SqlType();
        text = (text ?? "int").Trim().ToLowerInvariant().Replace(" ", "");
        int p = text.IndexOf('(');
        t.Base = p < 0 ? text : text.Substring(0, p);
        if (p >= 0)
        {
            var args = text.Substring(p + 1).TrimEnd(')').Split(',');
            if (args[0] == "max") t.Length = -1;
            else if (int.TryParse(args[0], out var n)) { t.Length = n; t.Precision = n; }
            if (args.Length > 1 && int.TryParse(args[1], out var s)) t.Scale = s;
        }
        switch (t.Base)
        {
            case "tinyint": case "smallint": case "int": case "integer": case "bigint": t.Kind = Kind.Int; break;
            case "bit": t.Kind = Kind.Bit; break;
            case "float": case "real": case "double": t.Kind = Kind.Float; break;
            case "money": case "smallmoney": t.Kind = Kind.Money; break;
            case "decimal": case "numeric": t.Kind = Kind.Decimal; if (p < 0) { t.Precision = 18; t.Scale = 0; } break;
            // Every date and time type becomes Kind.Date and is sent as an 8-byte datetime. SQL
            // Server sends date, time, datetime2 and datetimeoffset columns with their own TDS
            // types.
            case "datetime": case "smalldatetime": case "date": case "datetime2": case "time": case "datetimeoffset": t.Kind = Kind.Date; break;
            case "uniqueidentifier": t.Kind = Kind.Guid; break;
            case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": case "blob": t.Kind = Kind.Binary; break;
            // Any name not listed above, including a misspelt or unknown one, is taken as a string
            // type. SQL Server instead rejects a type name it cannot find.
            default: t.Kind = Kind.String; break;
        }
        if (t.Base == "integer") t.Base = "int";
        if (t.Kind == Kind.String && (t.Base == "text" || t.Base == "ntext" || t.Base == "xml")) t.Length = -1;
        if (t.Base == "image") t.Length = -1;
        if (t.Base == "sysname") t.Length = 128;
        if (t.Kind == Kind.String && p < 0 && t.Length == 0 && (t.Base.EndsWith("char"))) t.Length = 1;
        return t;
    }

    public override string ToString() =>
        Kind == Kind.Decimal ? $"{Base}({Precision},{Scale})" : Length == -1 ? Base + "(max)" : Length > 0 ? $"{Base}({Length})" : Base;

    /// <summary>The type as a SQLite column declaration keeps it ((max) as (-1)).</summary>
    public string DeclText =>
        Kind == Kind.Decimal ? $"{Base}({Precision},{Scale})" : Base is "text" or "ntext" or "image" or "xml" or "sysname" ? Base
        : Length == -1 ? Base + "(-1)" : Length > 0 ? $"{Base}({Length})" : Base;

    public bool IsString => Kind == Kind.String;

    /// <summary>A copy whose wire length holds every value of column idx.</summary>
    public SqlType Fit(List<object[]> rows, int idx)
    {
        var t = (SqlType)MemberwiseClone();
        if (Kind == Kind.String || Kind == Kind.Binary)
        {
            int max = Length > 0 ? (Kind == Kind.String ? Length * 2 : Length) : Length == -1 ? -1 : 2;
            if (max != -1)
            {
                foreach (var r in rows)
                {
                    var v = r[idx];
                    if (v == null) continue;
                    int n = Kind == Kind.String ? Values.ToText(v).Length * 2 : Values.ToBytes(v).Length;
                    if (n > max) max = n;
                }
                if (max > 8000) max = -1;
            }
            t._wireLength = Math.Max(max, -1);
            if (t._wireLength == 0) t._wireLength = 2;
        }
        return t;
    }

    public void WriteTypeInfo(TdsWriter w)
    {
        switch (Kind)
        {
            case Kind.Int: w.Byte(0x26); w.Byte(Base == "bigint" ? 8 : Base == "smallint" ? 2 : Base == "tinyint" ? 1 : 4); break;
            case Kind.Bit: w.Byte(0x68); w.Byte(1); break;
            case Kind.Float: w.Byte(0x6D); w.Byte(Base == "real" ? 4 : 8); break;
            case Kind.Money: w.Byte(0x6E); w.Byte(8); break;
            // The decimal length is always 17 bytes, whatever the precision. SQL Server sizes it
            // by precision: 5, 9, 13 or 17 bytes.
            case Kind.Decimal: w.Byte(0x6A); w.Byte(17); w.Byte(Math.Clamp(Precision, 1, 38)); w.Byte(Scale); break;
            case Kind.Date: w.Byte(0x6F); w.Byte(8); break;
            case Kind.Guid: w.Byte(0x24); w.Byte(16); break;
            case Kind.String: w.Byte(0xE7); w.UShort(_wireLength == -1 ? 0xFFFF : _wireLength); w.Bytes(TdsSession.Collation); break;
            case Kind.Binary: w.Byte(0xA5); w.UShort(_wireLength == -1 ? 0xFFFF : _wireLength); break;
        }
    }

    public void WriteValue(TdsWriter w, object v)
    {
        if (v is DBNull) v = null;
        switch (Kind)
        {
            case Kind.Int:
            {
                int size = Base == "bigint" ? 8 : Base == "smallint" ? 2 : Base == "tinyint" ? 1 : 4;
                if (v == null) { w.Byte(0); return; }
                long l = Values.ToLong(v);
                w.Byte(size);
                for (int i = 0; i < size; i++) w.Byte((int)(l >> (8 * i)) & 0xff);
                return;
            }
            case Kind.Bit:
                if (v == null) { w.Byte(0); return; }
                w.Byte(1); w.Byte(Values.ToLong(v) != 0 ? 1 : 0); return;
            case Kind.Float:
                if (v == null) { w.Byte(0); return; }
                if (Base == "real") { w.Byte(4); w.Bytes(BitConverter.GetBytes((float)Values.ToDouble(v))); }
                else { w.Byte(8); w.Bytes(BitConverter.GetBytes(Values.ToDouble(v))); }
                return;
            case Kind.Money:
            {
                if (v == null) { w.Byte(0); return; }
                long m = (long)Math.Round(Values.ToDecimal(v) * 10000m);
                w.Byte(8); w.Int((int)(m >> 32)); w.Int((int)(m & 0xffffffff));
                return;
            }
            case Kind.Decimal:
            {
                if (v == null) { w.Byte(0); return; }
                decimal d = Math.Round(Values.ToDecimal(v), Math.Min(Scale, 28));
                var mag = BigInteger.Abs(new BigInteger(d * (decimal)Math.Pow(10, Scale)));
                var bytes = new byte[16];
                var mb = mag.ToByteArray();
                Buffer.BlockCopy(mb, 0, bytes, 0, Math.Min(16, mb.Length));
                w.Byte(17); w.Byte(d < 0 ? 0 : 1); w.Bytes(bytes);
                return;
            }
            case Kind.Date:
            {
                if (v == null) { w.Byte(0); return; }
                var dt = Values.ToDate(v);
                var basis = new DateTime(1900, 1, 1);
                int days = (int)Math.Floor((dt - basis).TotalDays);
                long ticks = (long)Math.Round((dt - basis.AddDays(days)).TotalMilliseconds * 0.3);
                if (ticks >= 25920000) { days++; ticks = 0; }
                w.Byte(8); w.Int(days); w.Int((int)ticks);
                return;
            }
            case Kind.Guid:
                if (v == null) { w.Byte(0); return; }
                w.Byte(16); w.Bytes(Values.ToGuid(v).ToByteArray()); return;
            case Kind.String:
            case Kind.Binary:
            {
                byte[] data = v == null ? null : Kind == Kind.String ? Encoding.Unicode.GetBytes(Values.ToText(v)) : Values.ToBytes(v);
                if (_wireLength != -1)
                {
                    if (data == null) w.UShort(0xFFFF);
                    else { w.UShort(data.Length); w.Bytes(data); }
                    return;
                }
                if (data == null) { w.Long(-1); return; }
                w.Long(data.Length);
                if (data.Length > 0) { w.Int(data.Length); w.Bytes(data); }
                w.Int(0);
                return;
            }
        }
    }
}

public static class Values
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

    public static string DateToText(DateTime d) => d.ToString(DateFormat, Inv);

    static readonly string[] Formats =
    {
        "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss",
        "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.fff", "yyyyMMdd HH:mm", "dd.MM.yyyy HH:mm:ss", "d.M.yyyy H:mm:ss", "d.M.yyyy H:mm", "d.M.yyyy",
        "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy.MM.dd", "yyyy.MM.dd HH:mm:ss", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss", "HH:mm:ss", "HH:mm",
    };

    public static bool TryDate(object v, out DateTime d)
    {
        d = default;
        switch (v)
        {
            case null: return false;
            case DateTime dt: d = dt; return true;
            case long l: d = new DateTime(1900, 1, 1).AddDays(l); return true;
            case double x: d = new DateTime(1900, 1, 1).AddDays(x); return true;
            case string s:
                s = s.Trim();
                if (DateTime.TryParseExact(s, Formats, Inv, DateTimeStyles.AllowWhiteSpaces, out d)) return true;
                return DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d)
                    || DateTime.TryParse(s, CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.AllowWhiteSpaces, out d);
        }
        return false;
    }

    public static DateTime ToDate(object v)
    {
        if (TryDate(v, out var d)) return d;
        throw new SqlError("Conversion failed when converting date and/or time from character string.", 241);
    }

    public static long ToLong(object v) => v switch
    {
        long l => l,
        int i => i,
        double d => (long)d,
        bool b => b ? 1 : 0,
        decimal m => (long)m,
        string s when long.TryParse(s.Trim(), NumberStyles.Any, Inv, out var l) => l,
        string s when double.TryParse(s.Trim(), NumberStyles.Any, Inv, out var d) => (long)d,
        string s when s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) => 1,
        string s when s.Trim().Equals("false", StringComparison.OrdinalIgnoreCase) => 0,
        byte[] b => b.Aggregate(0L, (a, x) => (a << 8) | x),
        _ => throw new SqlError($"Conversion failed when converting the value '{v}' to data type int.", 245),
    };

    public static double ToDouble(object v) => v switch
    {
        long l => l,
        double d => d,
        decimal m => (double)m,
        string s when double.TryParse(s.Trim(), NumberStyles.Any, Inv, out var d) => d,
        _ => throw new SqlError("Error converting data type varchar to float.", 8114),
    };

    public static decimal ToDecimal(object v) => v switch
    {
        long l => l,
        double d => (decimal)d,
        decimal m => m,
        string s when decimal.TryParse(s.Trim(), NumberStyles.Any, Inv, out var d) => d,
        string s when double.TryParse(s.Trim(), NumberStyles.Any, Inv, out var d) => (decimal)d,
        _ => throw new SqlError("Error converting data type varchar to numeric.", 8114),
    };

    public static Guid ToGuid(object v) => v switch
    {
        byte[] b when b.Length == 16 => new Guid(b),
        string s when Guid.TryParse(s, out var g) => g,
        _ => throw new SqlError("Conversion failed when converting from a character string to uniqueidentifier.", 8169),
    };

    public static string ToText(object v) => v switch
    {
        null => null,
        string s => s,
        double d => d.ToString("0.############", Inv),
        byte[] b => TdsSession.CodePage.GetString(b),
        _ => Convert.ToString(v, Inv),
    };

    public static byte[] ToBytes(object v) => v switch
    {
        byte[] b => b,
        string s => TdsSession.CodePage.GetBytes(s),
        long l => BitConverter.GetBytes(l).Reverse().ToArray(),
        _ => Encoding.UTF8.GetBytes(Convert.ToString(v, Inv)),
    };

    /// <summary>A value converted to the engine's representation of type t (assignment to a variable or parameter).</summary>
    public static object Coerce(object v, SqlType t)
    {
        if (v == null || v is DBNull || t == null) return v is DBNull ? null : v;
        switch (t.Kind)
        {
            case Kind.Int: return ToLong(v is string s && s.Trim() == "" ? 0L : v);
            case Kind.Bit: return ToLong(v) != 0 ? 1L : 0L;
            case Kind.Float: return ToDouble(v);
            case Kind.Money:
            // Money and decimal pass through double and come back as a double rounded to at most
            // 15 places, so digits beyond double precision are lost. SQL Server keeps these types
            // as exact decimals.
            case Kind.Decimal: return Math.Round(ToDouble(v), Math.Min(t.Scale > 0 || t.Kind == Kind.Decimal ? t.Scale : 4, 15));
            case Kind.Date:
                var d = ToDate(v);
                return DateToText(t.Base == "date" ? d.Date : d);
            case Kind.Guid: return ToGuid(v).ToString().ToUpperInvariant();
            case Kind.Binary:
                var bytes = ToBytes(v);
                // A number keeps its rightmost bytes in a binary(n), as SQL Server's conversion does.
                return v is long && t.Length > 0 && bytes.Length > t.Length ? bytes.Skip(bytes.Length - t.Length).ToArray() : bytes;
            default:
                var text = ToText(v);
                if (t.Length > 0 && text.Length > t.Length) text = text.Substring(0, t.Length);
                return text;
        }
    }

    /// <summary>The type a value of unknown origin is sent as.</summary>
    public static SqlType TypeOfValue(object v) => v switch
    {
        long l => SqlType.Of(l >= int.MinValue && l <= int.MaxValue ? "int" : "bigint"),
        double => SqlType.Of("float"),
        byte[] => SqlType.Of("varbinary(max)"),
        string => SqlType.Of("nvarchar(4000)"),
        _ => null,
    };
}
