/*
 * Stand-in for SQL Server's type system and catalog: the T-SQL types the schema declares (kept in
 * the __columns table of each SQLite file), the tables and columns the translator resolves names
 * against, and the conversions between SQLite's stored values and SQL Server's (DATETIME at 1/300 s,
 * VARBINARY and BINARY as BLOBs).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>SQL Server types, in ascending data type precedence.</summary>
    internal enum Kind { Null, Binary, VarBinary, Char, VarChar, NChar, NVarChar, Bit, TinyInt, SmallInt, Int, BigInt, Money, Decimal, Real, Float, DateTime }

    /// <summary>One SQL Server type: kind, length in characters or bytes (-1 = MAX), precision and scale.</summary>
    internal sealed class SqlType
    {
        public readonly Kind Kind;
        public readonly int Len, Prec, Scale;

        public SqlType(Kind kind, int len = 0, int prec = 0, int scale = 0)
        {
            Kind = kind; Len = len; Prec = prec; Scale = scale;
        }

        public static readonly SqlType Null = new SqlType(Kind.Null), Int = new SqlType(Kind.Int), BigInt = new SqlType(Kind.BigInt),
            Bit = new SqlType(Kind.Bit), Float = new SqlType(Kind.Float), DateTime = new SqlType(Kind.DateTime),
            NVarChar = new SqlType(Kind.NVarChar, 4000), Identity = new SqlType(Kind.Decimal, 0, 38, 0);

        public bool IsString { get { return Kind >= Kind.Char && Kind <= Kind.NVarChar; } }
        public bool IsBinary { get { return Kind == Kind.Binary || Kind == Kind.VarBinary; } }
        public bool IsInteger { get { return Kind >= Kind.Bit && Kind <= Kind.BigInt; } }
        public bool IsApprox { get { return Kind == Kind.Real || Kind == Kind.Float; } }
        public bool IsExact { get { return Kind == Kind.Money || Kind == Kind.Decimal; } }

        /// <summary>The type a T-SQL type name with its arguments stands for (null: unknown name).</summary>
        public static SqlType FromName(string name, int a, int b)
        {
            switch (name.ToUpperInvariant())
            {
                case "BIT": return Bit;
                case "TINYINT": return new SqlType(Kind.TinyInt);
                case "SMALLINT": return new SqlType(Kind.SmallInt);
                case "INT": case "INTEGER": return Int;
                case "BIGINT": return BigInt;
                case "FLOAT": return a > 0 && a <= 24 ? new SqlType(Kind.Real) : Float;
                case "REAL": return new SqlType(Kind.Real);
                case "MONEY": case "SMALLMONEY": return new SqlType(Kind.Money, 0, 19, 4);
                case "DECIMAL": case "NUMERIC": return new SqlType(Kind.Decimal, 0, a > 0 ? a : 18, b);
                case "DATETIME": case "SMALLDATETIME": case "DATETIME2": return DateTime;
                case "DATE": return new SqlType(Kind.DateTime, 0, 1);
                case "NVARCHAR": return new SqlType(Kind.NVarChar, a == 0 ? 1 : a);
                case "VARCHAR": return new SqlType(Kind.VarChar, a == 0 ? 1 : a);
                case "NCHAR": return new SqlType(Kind.NChar, a == 0 ? 1 : a);
                case "CHAR": return new SqlType(Kind.Char, a == 0 ? 1 : a);
                case "NTEXT": return new SqlType(Kind.NVarChar, -1);
                case "TEXT": return new SqlType(Kind.VarChar, -1);
                case "VARBINARY": return new SqlType(Kind.VarBinary, a == 0 ? 1 : a);
                case "BINARY": return new SqlType(Kind.Binary, a == 0 ? 1 : a);
                case "IMAGE": return new SqlType(Kind.VarBinary, -1);
                default: return null;
            }
        }

        /// <summary>The type of an arithmetic or CASE result: the operand of higher precedence.</summary>
        public static SqlType Higher(SqlType a, SqlType b)
        {
            if (a.Kind == b.Kind && (a.IsString || a.IsBinary)) return new SqlType(a.Kind, a.Len < 0 || b.Len < 0 ? -1 : Math.Max(a.Len, b.Len));
            return a.Kind >= b.Kind ? a : b;
        }

        /// <summary>The SQLite column type that stores values of this type.</summary>
        public string Storage
        {
            get { return IsInteger ? "INTEGER" : Kind >= Kind.Money && Kind <= Kind.Float ? "REAL" : IsBinary ? "BLOB" : "TEXT"; }
        }

        /// <summary>The T-SQL spelling, as kept in the metadata table.</summary>
        public override string ToString()
        {
            string n = Kind.ToString().ToUpperInvariant();
            if (IsString || IsBinary) return n + "(" + (Len < 0 ? "MAX" : Len.ToString(CultureInfo.InvariantCulture)) + ")";
            return Kind == Kind.Decimal ? n + "(" + Prec + "," + Scale + ")" : Kind == Kind.DateTime && Prec == 1 ? "DATE" : n;
        }

        /// <summary>Parses the metadata spelling back.</summary>
        public static SqlType Parse(string text)
        {
            int p = text.IndexOf('(');
            if (p < 0) return FromName(text, 0, 0);
            string[] args = text.Substring(p + 1, text.Length - p - 2).Split(',');
            int a = args[0] == "MAX" ? -1 : int.Parse(args[0], CultureInfo.InvariantCulture);
            int b = args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 0;
            return FromName(text.Substring(0, p), a, b);
        }
    }

    /// <summary>A column of a table or of a result: name, type and the IDENTITY flags.</summary>
    internal sealed class Column
    {
        public string Name;
        public SqlType Type;
        public bool Nullable = true, Identity, RowId;
    }

    /// <summary>A table (or derived table) the translator resolves column names against.</summary>
    internal sealed class TableInfo
    {
        public string Name;
        public List<Column> Columns = new List<Column>();

        public Column Find(string name)
        {
            return Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>The declared tables of one database, read from its __columns metadata table.</summary>
    internal sealed class Catalog
    {
        public const string MetaTable = "__columns";
        private readonly Dictionary<string, TableInfo> tables = new Dictionary<string, TableInfo>(StringComparer.OrdinalIgnoreCase);

        public TableInfo Find(string name)
        {
            lock (tables) { TableInfo t; return tables.TryGetValue(name, out t) ? t : null; }
        }

        public void Add(TableInfo t)
        {
            lock (tables) tables[t.Name] = t;
        }

        /// <summary>Reads every table's columns from the metadata table (created when missing).</summary>
        public void Load(SqliteConnection db)
        {
            using (var cmd = db.CreateCommand())
            {
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS " + MetaTable
                    + " (tbl TEXT, ord INTEGER, name TEXT, type TEXT, nullable INTEGER, ident INTEGER, rowid INTEGER)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT tbl, name, type, nullable, ident, rowid FROM " + MetaTable + " ORDER BY tbl, ord";
                var loaded = new Dictionary<string, TableInfo>(StringComparer.OrdinalIgnoreCase);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        string tn = r.GetString(0);
                        TableInfo t;
                        if (!loaded.TryGetValue(tn, out t)) loaded[tn] = t = new TableInfo { Name = tn };
                        t.Columns.Add(new Column
                        {
                            Name = r.GetString(1), Type = SqlType.Parse(r.GetString(2)), Nullable = Convert.ToInt64(r.GetValue(3)) != 0,
                            Identity = Convert.ToInt64(r.GetValue(4)) != 0, RowId = Convert.ToInt64(r.GetValue(5)) != 0
                        });
                    }
                lock (tables) foreach (var t in loaded.Values) tables[t.Name] = t;
            }
        }

        /// <summary>Records a created table in the metadata table.</summary>
        public static void Save(SqliteConnection db, TableInfo t)
        {
            using (var cmd = db.CreateCommand())
            {
                cmd.CommandText = "INSERT INTO " + MetaTable + " VALUES (@t, @o, @n, @y, @u, @i, @r)";
                for (int i = 0; i < t.Columns.Count; i++)
                {
                    Column c = t.Columns[i];
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqliteParameter("@t", t.Name));
                    cmd.Parameters.Add(new SqliteParameter("@o", (long)i));
                    cmd.Parameters.Add(new SqliteParameter("@n", c.Name));
                    cmd.Parameters.Add(new SqliteParameter("@y", c.Type.ToString()));
                    cmd.Parameters.Add(new SqliteParameter("@u", c.Nullable ? 1L : 0L));
                    cmd.Parameters.Add(new SqliteParameter("@i", c.Identity ? 1L : 0L));
                    cmd.Parameters.Add(new SqliteParameter("@r", c.RowId ? 1L : 0L));
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }

    /// <summary>DATETIME values: stored as 'yyyy-MM-dd HH:mm:ss.fff' text at SQL Server's 1/300 s.</summary>
    internal static class Dt
    {
        public static readonly DateTime Base = new DateTime(1900, 1, 1);

        /// <summary>Days since 1900 and 1/300 s ticks since midnight, as TDS and SQL Server keep them.</summary>
        public static void Split(DateTime d, out int days, out int ticks)
        {
            days = (int)(d.Date - Base).TotalDays;
            ticks = (int)Math.Round(d.TimeOfDay.Ticks / 10000.0 * 0.3, MidpointRounding.AwayFromZero);
            if (ticks >= 25920000) { days++; ticks = 0; }
        }

        public static DateTime Join(int days, int ticks)
        {
            return Base.AddDays(days).AddMilliseconds(Math.Round(ticks * 10.0 / 3.0));
        }

        /// <summary>The stored text of a value, rounded to 1/300 s.</summary>
        public static string Text(DateTime d)
        {
            int days, ticks;
            Split(d, out days, out ticks);
            return Join(days, ticks).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        private static readonly string[] IsoFormats =
        {
            "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss",
            "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss.FFFFFFF"
        };

        /// <summary>Parses stored text or a T-SQL date string (style 103: dd/mm/yyyy; else mdy).</summary>
        public static DateTime? Parse(string s, int style = 0)
        {
            s = s.Trim();
            DateTime d;
            if (DateTime.TryParseExact(s, IsoFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            var culture = style == 103 || style == 104 || style == 105 ? CultureInfo.GetCultureInfo("en-GB") : CultureInfo.InvariantCulture;
            if (DateTime.TryParse(s, culture, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            return null;
        }

        /// <summary>The text CONVERT(NVARCHAR, datetime, style) gives.</summary>
        public static string Format(DateTime d, int style)
        {
            string f;
            switch (style)
            {
                case 101: f = "MM/dd/yyyy"; break;
                case 103: f = "dd/MM/yyyy"; break;
                case 104: f = "dd.MM.yyyy"; break;
                case 112: f = "yyyyMMdd"; break;
                case 108: f = "HH:mm:ss"; break;
                case 120: f = "yyyy-MM-dd HH:mm:ss"; break;
                case 121: f = "yyyy-MM-dd HH:mm:ss.fff"; break;
                case 126: f = "yyyy-MM-ddTHH:mm:ss.fff"; break;
                default:
                    int h = d.Hour % 12 == 0 ? 12 : d.Hour % 12;
                    return d.ToString("MMM", CultureInfo.InvariantCulture) + " " + d.Day.ToString(CultureInfo.InvariantCulture).PadLeft(2) + " "
                        + d.Year + " " + h.ToString(CultureInfo.InvariantCulture).PadLeft(2) + d.ToString(":mm", CultureInfo.InvariantCulture) + (d.Hour < 12 ? "AM" : "PM");
            }
            return d.ToString(f, CultureInfo.InvariantCulture);
        }
    }
}
