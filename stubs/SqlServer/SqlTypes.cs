// A stand-in for SQL Server for this project's tests and local runs: SQL Server type names, how their values are
// stored in SQLite (datetime as ISO text, bit as 0/1, uniqueidentifier as text) and converted back.
using System.Globalization;

namespace SqlServerStub
{
    public enum SType { TinyInt, SmallInt, Int, BigInt, Bit, Decimal, Float, Real, DateTime, Guid, NVarChar, VarBinary }

    public sealed class ColType
    {
        public SType T;
        public byte Prec = 18, Scale;
        public ColType(SType t, byte prec = 18, byte scale = 0) { T = t; Prec = prec; Scale = scale; }
        public bool IsText => T == SType.NVarChar;

        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // Maps a declared SQL Server type name ("nvarchar(128)", "decimal(18, 2)", "int") to a column type, or null.
        public static ColType FromName(string decl)
        {
            if (string.IsNullOrWhiteSpace(decl)) return null;
            var d = decl.Trim().ToLowerInvariant();
            string args = null;
            int lp = d.IndexOf('(');
            if (lp >= 0) { args = d.Substring(lp + 1).TrimEnd(')', ' '); d = d.Substring(0, lp).Trim(); }
            switch (d)
            {
                case "tinyint": return new ColType(SType.TinyInt);
                case "smallint": return new ColType(SType.SmallInt);
                case "int": case "integer": return new ColType(SType.Int);
                case "bigint": return new ColType(SType.BigInt);
                case "bit": return new ColType(SType.Bit);
                case "money": return new ColType(SType.Decimal, 19, 4);
                case "smallmoney": return new ColType(SType.Decimal, 10, 4);
                case "decimal": case "numeric": case "dec":
                    {
                        byte pr = 18, sc = 0;
                        if (args != null)
                        {
                            var a = args.Split(',');
                            byte.TryParse(a[0].Trim(), out pr);
                            if (a.Length > 1) byte.TryParse(a[1].Trim(), out sc);
                            if (pr == 0) pr = 18;
                        }
                        return new ColType(SType.Decimal, pr, sc);
                    }
                case "float": case "double": return new ColType(SType.Float);
                case "real": return new ColType(SType.Real);
                // All five date types share one type kept as text to milliseconds, so datetime2
                // precision past that and the offset of datetimeoffset are lost, while SQL Server
                // keeps each type's own range and precision.
                case "datetime": case "smalldatetime": case "date": case "datetime2": case "datetimeoffset": return new ColType(SType.DateTime);
                case "uniqueidentifier": return new ColType(SType.Guid);
                // Any length in parentheses is dropped, so no string is too long for its column,
                // whereas SQL Server rejects an over-long value with a truncation error; time is
                // treated as text here.
                case "nvarchar": case "varchar": case "nchar": case "char": case "ntext": case "text": case "sysname": case "xml": case "time": case "character":
                    return new ColType(SType.NVarChar);
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion":
                    return new ColType(SType.VarBinary);
            }
            return null;
        }

        // A CLR value (from a client parameter) to the value SQLite stores.
        public static object ToStore(object v)
        {
            switch (v)
            {
                case null: return null;
                case DBNull _: return null;
                case bool b: return b ? 1L : 0L;
                case byte x: return (long)x;
                case short x: return (long)x;
                case int x: return (long)x;
                case long x: return x;
                // decimal is stored as double, so values with more than about 15 significant
                // digits can change, unlike SQL Server's exact decimal storage.
                case decimal x: return (double)x;
                case float x: return (double)x;
                case double x: return x;
                case DateTime x: return x.ToString(DateFormat, Inv);
                case DateTimeOffset x: return x.DateTime.ToString(DateFormat, Inv);
                case Guid g: return g.ToString("D").ToUpperInvariant();
                case TimeSpan ts: return ts.ToString();
                default: return v;
            }
        }

        // A stored value coerced to this type, still in its stored form (for variables).
        public object Coerce(object v)
        {
            if (v == null || v is DBNull) return null;
            try
            {
                var clr = ToClr(v);
                return clr == null ? null : ToStore(clr);
            }
            catch { return v; }
        }

        // A stored value converted to the CLR type this column sends.
        public object ToClr(object v)
        {
            if (v == null || v is DBNull) return null;
            switch (T)
            {
                // No range check comes before these casts, while SQL Server raises an arithmetic
                // overflow error, for example for 300 as tinyint.
                case SType.TinyInt: return (byte)ToLong(v);
                case SType.SmallInt: return (short)ToLong(v);
                case SType.Int: return (int)ToLong(v);
                case SType.BigInt: return ToLong(v);
                case SType.Bit: return ToLong(v) != 0;
                // Only the scale is applied; a value with more digits than the precision allows is
                // not rejected, while SQL Server raises an arithmetic overflow error.
                case SType.Decimal: return Math.Round(ToDecimal(v), Scale);
                case SType.Float: return ToDouble(v);
                case SType.Real: return (float)ToDouble(v);
                case SType.DateTime: return ToDateTime(v);
                case SType.Guid: return v is byte[] gb && gb.Length == 16 ? new Guid(gb) : Guid.Parse(Convert.ToString(v, Inv).Trim());
                case SType.NVarChar:
                    if (v is double dd) return dd.ToString("R", Inv);
                    if (v is byte[] bb) return System.Text.Encoding.Unicode.GetString(bb);
                    return Convert.ToString(v, Inv);
                case SType.VarBinary:
                    if (v is byte[] b) return b;
                    if (v is string s) return System.Text.Encoding.Unicode.GetBytes(s);
                    return BitConverter.GetBytes(ToLong(v));
            }
            return v;
        }

        public static long ToLong(object v)
        {
            switch (v)
            {
                case long l: return l;
                case double d: return (long)Math.Truncate(d);
                case string s:
                    s = s.Trim();
                    if (long.TryParse(s, NumberStyles.Integer, Inv, out var l2)) return l2;
                    if (double.TryParse(s, NumberStyles.Float, Inv, out var d2)) return (long)Math.Truncate(d2);
                    if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1;
                    if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0;
                    throw new SqlError(245, "Conversion failed when converting the varchar value '" + s + "' to data type int.");
                case bool b: return b ? 1 : 0;
                default: return Convert.ToInt64(v, Inv);
            }
        }

        public static double ToDouble(object v)
        {
            switch (v)
            {
                case long l: return l;
                case double d: return d;
                case string s:
                    if (double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d2)) return d2;
                    throw new SqlError(8114, "Error converting data type nvarchar to float.");
                default: return Convert.ToDouble(v, Inv);
            }
        }

        public static decimal ToDecimal(object v)
        {
            switch (v)
            {
                case long l: return l;
                case double d: return (decimal)d;
                case string s:
                    if (decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out var m)) return m;
                    throw new SqlError(8114, "Error converting data type nvarchar to numeric.");
                default: return Convert.ToDecimal(v, Inv);
            }
        }

        static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.fff",
            "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyyMMdd", "yyyyMMdd HH:mm:ss"
        };

        public static DateTime ToDateTime(object v)
        {
            if (v is string s)
            {
                s = s.Trim();
                if (DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.None, out var dt)) return dt;
                if (DateTime.TryParse(s, Inv, DateTimeStyles.None, out dt)) return dt;
                throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
            }
            if (v is double d) return new DateTime(1900, 1, 1).AddDays(d);
            if (v is long l) return new DateTime(1900, 1, 1).AddDays(l);
            return Convert.ToDateTime(v, Inv);
        }

        public static bool LooksLikeDate(string s) =>
            s.Length >= 19 && s.Length <= 27 && s[4] == '-' && s[7] == '-' && (s[10] == ' ' || s[10] == 'T') && s[13] == ':'
            && DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.None, out _);
    }

    public sealed class SqlError : Exception
    {
        public int Number;
        public byte Class = 16, State = 1;
        public SqlError(int number, string msg, byte cls = 16) : base(msg) { Number = number; Class = cls; }
    }
}
