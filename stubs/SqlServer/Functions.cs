// Stand-in for Microsoft SQL Server (test/CI use only): the T-SQL built-in functions that SQLite lacks,
// registered on each SQLite connection (GETDATE, DATEADD, DATEDIFF, DATEPART, LEN, CHARINDEX, ...).
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public static class Functions
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    static object N(object v) => v is DBNull ? null : v;

    static void F(SqliteConnection c, string name, Func<object[], object> f, bool det = true) =>
        c.CreateFunction<object>(name, a => f(a.Select(N).ToArray()) ?? DBNull.Value, det);

    public static void Register(SqliteConnection c, Engine eng)
    {
        F(c, "GETDATE", a => Values.DateToText(DateTime.Now), false);
        F(c, "SYSDATETIME", a => Values.DateToText(DateTime.Now), false);
        F(c, "GETUTCDATE", a => Values.DateToText(DateTime.UtcNow), false);
        F(c, "NEWID", a => Guid.NewGuid().ToString().ToUpperInvariant(), false);
        F(c, "LEN", a => a[0] == null ? null : (long)Values.ToText(a[0]).TrimEnd(' ').Length);
        F(c, "DATALENGTH", a => a[0] == null ? null : a[0] is byte[] b ? b.Length : a[0] is string s ? (long)Encoding.Unicode.GetByteCount(s) : 8L);
        F(c, "CHARINDEX", a =>
        {
            if (a[0] == null || a[1] == null) return null;
            int start = a.Length > 2 && a[2] != null ? Math.Max(0, (int)Values.ToLong(a[2]) - 1) : 0;
            string s = Values.ToText(a[1]);
            if (start > s.Length) return 0L;
            // Matching here is always case-insensitive by ordinal rules, unlike SQL Server, where
            // case sensitivity follows the collation.
            return (long)(s.IndexOf(Values.ToText(a[0]), start, StringComparison.OrdinalIgnoreCase) + 1);
        });
        F(c, "PATINDEX", a =>
        {
            if (a[0] == null || a[1] == null) return null;
            // Leading and trailing % are stripped, so the pattern is found anywhere in the string;
            // SQL Server anchors a pattern without a leading % at the first character. Brackets
            // such as [a-z] are escaped here as literal text, while SQL Server treats them as
            // character ranges.
            var m = System.Text.RegularExpressions.Regex.Match(Values.ToText(a[1]), LikeToRegex(Values.ToText(a[0]).Trim('%')), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return m.Success ? (long)m.Index + 1 : 0L;
        });
        F(c, "SUBSTRING", a =>
        {
            if (a[0] == null || a[1] == null || a[2] == null) return null;
            string s = Values.ToText(a[0]);
            long start = Values.ToLong(a[1]), len = Values.ToLong(a[2]);
            long from = Math.Max(start, 1), to = Math.Min(start + len - 1, s.Length);
            // A negative length gives an empty string in this stub, whereas SQL Server raises an
            // invalid length error.
            return to < from ? "" : s.Substring((int)from - 1, (int)(to - from + 1));
        });
        F(c, "TSQL_LEFT", a => a[0] == null || a[1] == null ? null : Values.ToText(a[0]).Substring(0, (int)Math.Clamp(Values.ToLong(a[1]), 0, Values.ToText(a[0]).Length)));
        F(c, "TSQL_RIGHT", a =>
        {
            if (a[0] == null || a[1] == null) return null;
            var s = Values.ToText(a[0]);
            int n = (int)Math.Clamp(Values.ToLong(a[1]), 0, s.Length);
            return s.Substring(s.Length - n);
        });
        F(c, "UPPER", a => a[0] == null ? null : Values.ToText(a[0]).ToUpperInvariant());
        F(c, "LOWER", a => a[0] == null ? null : Values.ToText(a[0]).ToLowerInvariant());
        F(c, "LTRIM", a => a[0] == null ? null : Values.ToText(a[0]).TrimStart(' '));
        F(c, "RTRIM", a => a[0] == null ? null : Values.ToText(a[0]).TrimEnd(' '));
        // A negative count gives an empty string here, while SQL Server returns NULL.
        F(c, "SPACE", a => a[0] == null ? null : new string(' ', (int)Math.Max(0, Values.ToLong(a[0]))));
        // A negative count gives an empty string here, while SQL Server's REPLICATE returns NULL.
        F(c, "REPLICATE", a => a[0] == null || a[1] == null ? null : string.Concat(Enumerable.Repeat(Values.ToText(a[0]), (int)Math.Max(0, Values.ToLong(a[1])))));
        F(c, "REVERSE", a => a[0] == null ? null : new string(Values.ToText(a[0]).Reverse().ToArray()));
        F(c, "STUFF", a =>
        {
            if (a[0] == null || a[1] == null || a[2] == null) return null;
            var s = Values.ToText(a[0]);
            int start = (int)Values.ToLong(a[1]) - 1, len = (int)Values.ToLong(a[2]);
            if (start < 0 || start > s.Length) return null;
            len = Math.Min(len, s.Length - start);
            return s.Remove(start, len).Insert(start, Values.ToText(a[3]) ?? "");
        });
        F(c, "STR", a =>
        {
            if (a[0] == null) return null;
            int len = a.Length > 1 ? (int)Values.ToLong(a[1]) : 10, dec = a.Length > 2 ? (int)Values.ToLong(a[2]) : 0;
            var s = Math.Round(Values.ToDouble(a[0]), dec).ToString("F" + dec, Inv);
            return s.Length > len ? new string('*', len) : s.PadLeft(len);
        });
        F(c, "ASCII", a => a[0] == null || Values.ToText(a[0]).Length == 0 ? null : (long)Values.ToText(a[0])[0]);
        F(c, "NCHAR", a => a[0] == null ? null : ((char)Values.ToLong(a[0])).ToString());
        F(c, "ISNUMERIC", a => a[0] is long || a[0] is double ? 1L : a[0] is string s && double.TryParse(s, NumberStyles.Any, Inv, out _) ? 1L : 0L);
        F(c, "ISDATE", a => Values.TryDate(a[0] is string ? a[0] : null, out _) ? 1L : 0L);
        F(c, "FLOOR", a => a[0] == null ? null : a[0] is long ? a[0] : Math.Floor(Values.ToDouble(a[0])));
        F(c, "CEILING", a => a[0] == null ? null : a[0] is long ? a[0] : Math.Ceiling(Values.ToDouble(a[0])));
        F(c, "POWER", a => a[0] == null || a[1] == null ? null : Math.Pow(Values.ToDouble(a[0]), Values.ToDouble(a[1])));
        F(c, "SQRT", a => a[0] == null ? null : Math.Sqrt(Values.ToDouble(a[0])));
        F(c, "SIGN", a => a[0] == null ? null : (long)Math.Sign(Values.ToDouble(a[0])));
        F(c, "TSQL_XOR", a => a[0] == null || a[1] == null ? null : Values.ToLong(a[0]) ^ Values.ToLong(a[1]));
        F(c, "TSQL_BIT", a => a[0] == null ? null : a[0] is string s ? (s.Trim().Equals("false", StringComparison.OrdinalIgnoreCase) || s.Trim() == "0" ? 0L : 1L) : Values.ToDouble(a[0]) != 0 ? 1L : 0L);
        F(c, "TSQL_ADD", a =>
        {
            if (a[0] == null || a[1] == null) return null;
            if (a[0] is string || a[1] is string) return Values.ToText(a[0]) + Values.ToText(a[1]);
            if (a[0] is long x && a[1] is long y) return x + y;
            return Values.ToDouble(a[0]) + Values.ToDouble(a[1]);
        });
        F(c, "TSQL_OBJNAME", a => a[0] == null ? null : Values.ToText(a[0]).Split('.').Last().Trim('[', ']', '"'));
        F(c, "TSQL_FLOATSTR", a => a[0] == null ? null : Values.ToDouble(a[0]).ToString(Inv));
        F(c, "TSQL_BINSTR", a => a[0] == null ? null : a[0] is byte[] b ? (a.Length > 1 && a[1] != null && Values.ToLong(a[1]) != 0 ? "0x" + Convert.ToHexString(b) : TdsSession.CodePage.GetString(b)) : Values.ToText(a[0]));
        F(c, "TSQL_TODATE", a =>
        {
            if (a[0] == null) return null;
            DateTime d;
            if (a[0] is string s && a[1] != null && StyleFormats.TryGetValue((int)Values.ToLong(a[1]), out var f)
                && DateTime.TryParseExact(s.Trim(), f.Split('|'), Inv, DateTimeStyles.AllowWhiteSpaces, out d)) { }
            else d = Values.ToDate(a[0]);
            return Values.DateToText(a.Length > 2 && Values.ToText(a[2]) == "date" ? d.Date : d);
        });
        F(c, "TSQL_DATESTR", a =>
        {
            if (a[0] == null) return null;
            var d = Values.ToDate(a[0]);
            int style = a[1] == null ? 0 : (int)Values.ToLong(a[1]);
            if (StyleFormats.TryGetValue(style, out var f)) return d.ToString(f.Split('|')[0], Inv);
            return d.ToString("MMM d yyyy h:mmtt", Inv).Replace(" ", "  ").Replace("  ", " ");
        });
        F(c, "TSQL_DATENUM", a => a[0] == null ? null : (Values.ToDate(a[0]) - new DateTime(1900, 1, 1)).TotalDays);
        F(c, "YEAR", a => a[0] == null ? null : (long)Values.ToDate(a[0]).Year);
        F(c, "MONTH", a => a[0] == null ? null : (long)Values.ToDate(a[0]).Month);
        F(c, "DAY", a => a[0] == null ? null : (long)Values.ToDate(a[0]).Day);
        F(c, "DATEADD", a =>
        {
            if (a[1] == null || a[2] == null) return null;
            var d = Values.ToDate(a[2]);
            double n = Values.ToDouble(a[1]);
            int i = (int)n;
            // A datepart name that is not recognized falls through to adding days, whereas SQL
            // Server rejects it with an error.
            d = Part(Values.ToText(a[0])) switch
            {
                "year" => d.AddYears(i), "quarter" => d.AddMonths(3 * i), "month" => d.AddMonths(i), "week" => d.AddDays(7 * i),
                "hour" => d.AddHours(i), "minute" => d.AddMinutes(i), "second" => d.AddSeconds(i), "millisecond" => d.AddMilliseconds(i),
                _ => d.AddDays(i),
            };
            return Values.DateToText(d);
        });
        F(c, "DATEDIFF", a =>
        {
            if (a[1] == null || a[2] == null) return null;
            DateTime x = Values.ToDate(a[1]), y = Values.ToDate(a[2]);
            return Part(Values.ToText(a[0])) switch
            {
                "year" => (long)(y.Year - x.Year),
                "quarter" => (long)((y.Year * 4 + (y.Month - 1) / 3) - (x.Year * 4 + (x.Month - 1) / 3)),
                "month" => (long)(y.Year * 12 + y.Month - x.Year * 12 - x.Month),
                "week" => (long)Math.Floor(((y.Date.AddDays(-(int)y.DayOfWeek)) - x.Date.AddDays(-(int)x.DayOfWeek)).TotalDays / 7),
                "hour" => (long)(new DateTime(y.Year, y.Month, y.Day, y.Hour, 0, 0) - new DateTime(x.Year, x.Month, x.Day, x.Hour, 0, 0)).TotalHours,
                "minute" => (long)(Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute)).TotalMinutes,
                "second" => (long)(Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond)).TotalSeconds,
                "millisecond" => (long)(y - x).TotalMilliseconds,
                _ => (long)(y.Date - x.Date).TotalDays,
            };
        });
        F(c, "DATEPART", a => a[1] == null ? null : (object)DatePart(Values.ToText(a[0]), Values.ToDate(a[1])));
        F(c, "DATENAME", a =>
        {
            if (a[1] == null) return null;
            var d = Values.ToDate(a[1]);
            // Month and weekday names are always English here, while SQL Server follows the
            // session language.
            return Part(Values.ToText(a[0])) switch
            {
                "month" => d.ToString("MMMM", Inv),
                "weekday" => d.DayOfWeek.ToString(),
                _ => DatePart(Values.ToText(a[0]), d).ToString(Inv),
            };
        });
        // The user and login functions below return fixed values and the membership checks always
        // return 1; SQL Server answers them for the actual session.
        F(c, "USER_NAME", a => "dbo");
        F(c, "IS_SRVROLEMEMBER", a => 1L); // the one login is sa
        F(c, "IS_MEMBER", a => 1L);
        F(c, "HAS_DBACCESS", a => 1L);
        F(c, "TSQL_OBJPROP", a => a[0] == null ? null : (Values.ToText(a[1]) ?? "").ToLowerInvariant() switch
        {
            "isprocedure" => Values.ToText(a[0]) == "P" ? 1L : 0L,
            "isusertable" or "istable" => Values.ToText(a[0]) == "U" ? 1L : 0L,
            "isview" => Values.ToText(a[0]) == "V" ? 1L : 0L,
            "isscalarfunction" or "isfunction" => Values.ToText(a[0]) == "FN" ? 1L : 0L,
            _ => 0L,
        });
        // Each property returns a fixed value here, not the real server's settings; unknown names
        // give NULL, as in SQL Server.
        F(c, "SERVERPROPERTY", a => (Values.ToText(a[0]) ?? "").ToLowerInvariant() switch
        {
            "productversion" => "15.0.2000.5", "productlevel" => "RTM", "edition" => "Express Edition (stand-in)", "engineedition" => 4L,
            "servername" or "machinename" => "STANDIN", "collation" => "Czech_CI_AS", "isintegratedsecurityonly" => 0L,
            "instancedefaultbackuppath" or "instancedefaultdatapath" or "instancedefaultlogpath" => eng.DataFolder, _ => null,
        });
        F(c, "SUSER_SNAME", a => "sa");
        F(c, "SUSER_NAME", a => "sa");
        F(c, "HOST_NAME", a => Environment.MachineName);
        F(c, "APP_NAME", a => "");
        F(c, "QUOTENAME", a => a[0] == null ? null : "[" + Values.ToText(a[0]).Replace("]", "]]") + "]");
        F(c, "ROUND", a =>
        {
            if (a[0] == null) return null;
            int digits = a.Length > 1 && a[1] != null ? (int)Values.ToLong(a[1]) : 0;
            bool truncate = a.Length > 2 && a[2] != null && Values.ToLong(a[2]) != 0;
            double v = Values.ToDouble(a[0]), f = Math.Pow(10, digits);
            double r = truncate ? Math.Truncate(v * f) / f : Math.Round(v * f, MidpointRounding.AwayFromZero) / f;
            // A long input rounded to negative digits comes back as a double here, while SQL
            // Server keeps the integer type.
            return a[0] is long && digits >= 0 ? (object)(long)r : r;
        });
        F(c, "TSQL_UDF", a => eng.CallFunction(Values.ToText(a[0]), a.Skip(1).ToArray()), false);
    }

    static DateTime Trunc(DateTime d, long ticks) => new DateTime(d.Ticks - d.Ticks % ticks);

    static readonly Dictionary<int, string> StyleFormats = new()
    {
        [1] = "MM/dd/yy", [101] = "MM/dd/yyyy", [2] = "yy.MM.dd", [102] = "yyyy.MM.dd", [3] = "dd/MM/yy", [103] = "dd/MM/yyyy",
        [4] = "dd.MM.yy", [104] = "dd.MM.yyyy|d.M.yyyy|dd.MM.yyyy HH:mm:ss|d.M.yyyy H:mm:ss|d.M.yyyy H:mm", [5] = "dd-MM-yy", [105] = "dd-MM-yyyy", [10] = "MM-dd-yy", [110] = "MM-dd-yyyy",
        [11] = "yy/MM/dd", [111] = "yyyy/MM/dd", [12] = "yyMMdd", [112] = "yyyyMMdd", [8] = "HH:mm:ss", [108] = "HH:mm:ss", [14] = "HH:mm:ss:fff", [114] = "HH:mm:ss:fff",
        [20] = "yyyy-MM-dd HH:mm:ss", [120] = "yyyy-MM-dd HH:mm:ss", [21] = "yyyy-MM-dd HH:mm:ss.fff", [121] = "yyyy-MM-dd HH:mm:ss.fff", [23] = "yyyy-MM-dd",
        [126] = "yyyy-MM-ddTHH:mm:ss.fff", [127] = "yyyy-MM-ddTHH:mm:ss.fff",
    };

    static string Part(string p)
    {
        p = (p ?? "").Trim('\'').ToLowerInvariant();
        return p switch
        {
            "yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
            "dy" or "y" or "dayofyear" => "dayofyear", "dd" or "d" or "day" => "day", "wk" or "ww" or "week" => "week",
            "dw" or "w" or "weekday" => "weekday", "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute",
            "ss" or "s" or "second" => "second", "ms" or "millisecond" => "millisecond", _ => p,
        };
    }

    /// <summary>
    /// Week and weekday always count Sunday as the first day, while SQL Server follows SET
    /// DATEFIRST.
    /// </summary>
    static long DatePart(string part, DateTime d) => Part(part) switch
    {
        "year" => d.Year, "quarter" => (d.Month - 1) / 3 + 1, "month" => d.Month, "dayofyear" => d.DayOfYear, "day" => d.Day,
        "week" => Inv.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday), "weekday" => (int)d.DayOfWeek + 1,
        "hour" => d.Hour, "minute" => d.Minute, "second" => d.Second, "millisecond" => d.Millisecond,
        _ => throw new SqlError($"'{part}' is not a recognized datepart option.", 155, 15),
    };

    static string LikeToRegex(string like)
    {
        var sb = new StringBuilder();
        foreach (var ch in like)
            sb.Append(ch == '%' ? ".*" : ch == '_' ? "." : System.Text.RegularExpressions.Regex.Escape(ch.ToString()));
        return sb.ToString();
    }
}
