// A stand-in for SQL Server for this project's tests and local runs: what the SQLite file holds (tables, views and
// their SQL Server column types), the catalog tables (sys.*, INFORMATION_SCHEMA.*) built from it, and the T-SQL
// functions SQLite lacks.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStub
{
    public sealed class Schema
    {
        public readonly SqliteConnection Db;
        public readonly string DbName;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // object (lower) -> column (lower) -> type
        Dictionary<string, Dictionary<string, ColType>> objects = new();
        Dictionary<string, Dictionary<string, ColType>> viewHints = new();
        HashSet<string> textCols = new(StringComparer.OrdinalIgnoreCase), numCols = new(StringComparer.OrdinalIgnoreCase);
        public HashSet<string> Views = new(StringComparer.OrdinalIgnoreCase);
        public HashSet<string> IdentityTables = new(StringComparer.OrdinalIgnoreCase);

        public Schema(SqliteConnection db, string dbName)
        {
            Db = db; DbName = dbName;
            Exec("CREATE TABLE IF NOT EXISTS __stub_procs(name TEXT PRIMARY KEY COLLATE NOCASE, text TEXT)");
            Exec("CREATE TABLE IF NOT EXISTS __stub_viewcols(view TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, type TEXT)");
            Functions.Register(db, this);
            Reload();
        }

        public void Exec(string sql)
        {
            using var c = Db.CreateCommand(); c.CommandText = sql; c.ExecuteNonQuery();
        }

        List<object[]> Query(string sql)
        {
            using var c = Db.CreateCommand(); c.CommandText = sql;
            using var r = c.ExecuteReader();
            var res = new List<object[]>();
            while (r.Read()) { var a = new object[r.FieldCount]; r.GetValues(a); res.Add(a); }
            return res;
        }

        void CreateCatalogTables()
        {
            Exec("DROP TABLE IF EXISTS temp.sys_objects; DROP TABLE IF EXISTS temp.sys_columns; DROP TABLE IF EXISTS temp.sys_types; " +
                 "DROP TABLE IF EXISTS temp.sys_databases; DROP TABLE IF EXISTS temp.sys_schemas; DROP TABLE IF EXISTS temp.sys_tables; DROP TABLE IF EXISTS temp.sys_views; " +
                 "DROP TABLE IF EXISTS temp.sys_procedures; DROP TABLE IF EXISTS temp.information_schema_tables; DROP TABLE IF EXISTS temp.information_schema_columns; " +
                 "DROP TABLE IF EXISTS temp.information_schema_routines; DROP TABLE IF EXISTS temp.information_schema_views");
            Exec("CREATE TEMP TABLE sys_objects(object_id int, name nvarchar(128) COLLATE NOCASE, schema_id int, parent_object_id int, type nchar(2), type_desc nvarchar(60), create_date datetime, modify_date datetime, is_ms_shipped bit)");
            Exec("CREATE TEMP TABLE sys_tables(object_id int, name nvarchar(128) COLLATE NOCASE, schema_id int, type nchar(2), type_desc nvarchar(60))");
            Exec("CREATE TEMP TABLE sys_views(object_id int, name nvarchar(128) COLLATE NOCASE, schema_id int, type nchar(2), type_desc nvarchar(60))");
            Exec("CREATE TEMP TABLE sys_procedures(object_id int, name nvarchar(128) COLLATE NOCASE, schema_id int, type nchar(2), type_desc nvarchar(60))");
            Exec("CREATE TEMP TABLE sys_columns(object_id int, name nvarchar(128) COLLATE NOCASE, column_id int, system_type_id tinyint, user_type_id int, max_length smallint, precision tinyint, scale tinyint, is_nullable bit, is_identity bit, is_computed bit)");
            Exec("CREATE TEMP TABLE sys_types(name nvarchar(128) COLLATE NOCASE, system_type_id tinyint, user_type_id int, schema_id int, max_length smallint, precision tinyint, scale tinyint, is_nullable bit, is_user_defined bit)");
            Exec("CREATE TEMP TABLE sys_schemas(name nvarchar(128) COLLATE NOCASE, schema_id int, principal_id int)");
            Exec("CREATE TEMP TABLE sys_databases(name nvarchar(128) COLLATE NOCASE, database_id int, create_date datetime, compatibility_level tinyint, collation_name nvarchar(128), state tinyint, state_desc nvarchar(60))");
            Exec("CREATE TEMP TABLE information_schema_tables(TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128) COLLATE NOCASE, TABLE_NAME nvarchar(128) COLLATE NOCASE, TABLE_TYPE varchar(10))");
            Exec("CREATE TEMP TABLE information_schema_views(TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128) COLLATE NOCASE, TABLE_NAME nvarchar(128) COLLATE NOCASE)");
            Exec("CREATE TEMP TABLE information_schema_routines(ROUTINE_CATALOG nvarchar(128), ROUTINE_SCHEMA nvarchar(128) COLLATE NOCASE, ROUTINE_NAME nvarchar(128) COLLATE NOCASE, ROUTINE_TYPE nvarchar(20))");
            Exec("CREATE TEMP TABLE information_schema_columns(TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128) COLLATE NOCASE, TABLE_NAME nvarchar(128) COLLATE NOCASE, COLUMN_NAME nvarchar(128) COLLATE NOCASE, ORDINAL_POSITION int, COLUMN_DEFAULT nvarchar(4000), IS_NULLABLE varchar(3), DATA_TYPE nvarchar(128), CHARACTER_MAXIMUM_LENGTH int, NUMERIC_PRECISION tinyint, NUMERIC_SCALE int)");
        }

        public bool IsTextColumnName(string n) => textCols.Contains(n);

        public ColType ColumnTypeByName(string col, IEnumerable<string> objs)
        {
            foreach (var o in objs)
            {
                if (viewHints.TryGetValue(o.ToLowerInvariant(), out var vh) && vh.TryGetValue(col.ToLowerInvariant(), out var h)) return h;
                if (objects.TryGetValue(o.ToLowerInvariant(), out var cols) && cols.TryGetValue(col.ToLowerInvariant(), out var ct)) return ct;
            }
            return null;
        }

        public ColType ViewHint(string col, IEnumerable<string> objs)
        {
            foreach (var o in objs)
                if (viewHints.TryGetValue(o.ToLowerInvariant(), out var vh) && vh.TryGetValue(col.ToLowerInvariant(), out var h)) return h;
            return null;
        }

        public bool TableHasColumn(string table, string col) =>
            objects.TryGetValue(table.ToLowerInvariant(), out var c) && c.ContainsKey(col.ToLowerInvariant());

        public void SetViewHints(string view, Dictionary<string, string> hints)
        {
            using (var d = Db.CreateCommand()) { d.CommandText = "DELETE FROM __stub_viewcols WHERE view = $v"; d.Parameters.AddWithValue("$v", view); d.ExecuteNonQuery(); }
            foreach (var kv in hints)
            {
                using var c = Db.CreateCommand();
                c.CommandText = "INSERT INTO __stub_viewcols(view, col, type) VALUES ($v, $c, $t)";
                c.Parameters.AddWithValue("$v", view); c.Parameters.AddWithValue("$c", kv.Key); c.Parameters.AddWithValue("$t", kv.Value);
                c.ExecuteNonQuery();
            }
        }

        bool catalogDirty = true;

        // Rebuilds the catalog tables if DDL ran since they were last built.
        public void EnsureCatalog()
        {
            if (!catalogDirty) return;
            catalogDirty = false;
            Build(true);
        }

        // Re-reads tables, views and their column types; the catalog tables are rebuilt when next queried.
        public void Reload()
        {
            Build(false);
            catalogDirty = true;
        }

        // Reads one new or changed table/view only (after CREATE/ALTER); the catalog tables are rebuilt when next queried.
        public void Refresh(string name)
        {
            Build(false, name);
            catalogDirty = true;
        }

        void Build(bool catalog, string only = null)
        {
            if (only == null) { objects = new(); textCols.Clear(); numCols.Clear(); Views.Clear(); IdentityTables.Clear(); }
            viewHints = new();
            var objs = Query("SELECT name, type, sql, rowid FROM main.sqlite_schema WHERE type IN ('table','view') AND name NOT LIKE 'sqlite_%' AND name NOT LIKE '__stub_%'"
                + (only == null ? "" : " AND name = '" + only.Replace("'", "''") + "' COLLATE NOCASE") + " ORDER BY rowid");
            foreach (var vh in Query("SELECT view, col, type FROM __stub_viewcols"))
            {
                var ct = ColType.FromName((string)vh[2]);
                if (ct == null) continue;
                var key = ((string)vh[0]).ToLowerInvariant();
                if (!viewHints.TryGetValue(key, out var d)) viewHints[key] = d = new();
                d[((string)vh[1]).ToLowerInvariant()] = ct;
            }
            if (catalog) CreateCatalogTables();
            var ins = new StringBuilder();

            var typeIds = new (string name, int id, int len, int prec, int scale)[]
            {
                ("bit",104,1,1,0),("tinyint",48,1,3,0),("smallint",52,2,5,0),("int",56,4,10,0),("bigint",127,8,19,0),("decimal",106,17,38,38),
                ("numeric",108,17,38,38),("money",60,8,19,4),("smallmoney",122,4,10,4),("float",62,8,53,0),("real",59,4,24,0),("datetime",61,8,23,3),
                ("smalldatetime",58,4,16,0),("date",40,3,10,0),("datetime2",42,8,27,7),("time",41,5,16,7),("datetimeoffset",43,10,34,7),
                ("uniqueidentifier",36,16,0,0),("char",175,8000,0,0),("varchar",167,8000,0,0),("nchar",239,8000,0,0),("nvarchar",231,8000,0,0),
                ("text",35,16,0,0),("ntext",99,16,0,0),("binary",173,8000,0,0),("varbinary",165,8000,0,0),("image",34,16,0,0),("xml",241,-1,0,0),
                ("sysname",231,256,0,0),("timestamp",189,8,0,0),("sql_variant",98,8016,0,0)
            };
            var tid = typeIds.ToDictionary(x => x.name, x => x);
            using var tx = catalog && SQLitePCL.raw.sqlite3_get_autocommit(Db.Handle) != 0 ? Db.BeginTransaction() : null;
            void Ins(string sql, params object[] vals)
            {
                if (!catalog) return;
                using var c = Db.CreateCommand(); c.Transaction = tx; c.CommandText = sql;
                for (int i = 0; i < vals.Length; i++) c.Parameters.AddWithValue("$" + i, vals[i] ?? DBNull.Value);
                c.ExecuteNonQuery();
            }
            foreach (var ty in typeIds)
                Ins("INSERT INTO sys_types VALUES ($0,$1,$2,4,$3,$4,$5,1,0)", ty.name, ty.id == 231 && ty.name == "sysname" ? 231 : ty.id, ty.name == "sysname" ? 256 : ty.id, ty.len, ty.prec, ty.scale);
            Ins("INSERT INTO sys_schemas VALUES ('dbo',1,1)");
            int dbid = 1;
            foreach (var dn in new[] { "master", "tempdb", "model", "msdb" }.Concat(new[] { DbName }).Distinct(StringComparer.OrdinalIgnoreCase))
                Ins("INSERT INTO sys_databases VALUES ($0,$1,'2020-01-01 00:00:00.000',150,'SQL_Latin1_General_CP1_CI_AS',0,'ONLINE')", dn, dbid++);
            foreach (var o in objs)
            {
                string name = (string)o[0], type = (string)o[1], sql = o[2] as string ?? "";
                long oid = 1000 + (long)o[3];
                bool view = type == "view";
                if (view) Views.Add(name);
                Ins("INSERT INTO sys_objects VALUES ($0,$1,1,0,$2,$3,'2020-01-01 00:00:00.000','2020-01-01 00:00:00.000',0)", oid, name, view ? "V" : "U", view ? "VIEW" : "USER_TABLE");
                Ins(view ? "INSERT INTO sys_views VALUES ($0,$1,1,'V','VIEW')" : "INSERT INTO sys_tables VALUES ($0,$1,1,'U','USER_TABLE')", oid, name);
                Ins("INSERT INTO information_schema_tables VALUES ($0,'dbo',$1,$2)", DbName, name, view ? "VIEW" : "BASE TABLE");
                if (view) Ins("INSERT INTO information_schema_views VALUES ($0,'dbo',$1)", DbName, name);
                var cols = new Dictionary<string, ColType>();
                objects[name.ToLowerInvariant()] = cols;
                if (sql.IndexOf("AUTOINCREMENT", StringComparison.OrdinalIgnoreCase) >= 0) IdentityTables.Add(name);
                foreach (var c in Query("SELECT cid, name, type, \"notnull\", pk FROM pragma_table_info(" + Rewriter.Q(name).Replace("\"", "'") + ")"))
                {
                    string cn = (string)c[1], decl = (c[2] as string ?? "").Trim();
                    bool ident = decl == "INTEGER" && Convert.ToInt64(c[4]) == 1;
                    if (ident) decl = "int";
                    var ct = ColType.FromName(decl);
                    if (view && viewHints.TryGetValue(name.ToLowerInvariant(), out var vh) && vh.TryGetValue(cn.ToLowerInvariant(), out var h)) ct = h;
                    if (ct != null)
                    {
                        cols[cn.ToLowerInvariant()] = ct;
                        if (ct.IsText) textCols.Add(cn); else numCols.Add(cn);
                    }
                    var baseName = decl.Split('(')[0].Trim().ToLowerInvariant();
                    if (ct != null && !tid.ContainsKey(baseName))
                        baseName = ct.T switch { SType.Int => "int", SType.BigInt => "bigint", SType.Bit => "bit", SType.Decimal => "decimal", SType.Float => "float", SType.DateTime => "datetime", SType.Guid => "uniqueidentifier", SType.VarBinary => "varbinary", _ => "nvarchar" };
                    if (!tid.TryGetValue(baseName, out var ti)) ti = tid["nvarchar"];
                    int maxLen = ti.len;
                    int? charLen = null;
                    var m = Regex.Match(decl, @"\(\s*(\d+|max)\s*(?:,\s*(\d+))?\s*\)", RegexOptions.IgnoreCase);
                    bool isChar = ti.name.EndsWith("char") || ti.name.EndsWith("binary") || ti.name == "sysname";
                    int prec = ti.prec, scale = ti.scale;
                    if (isChar)
                    {
                        if (m.Success && !m.Groups[1].Value.Equals("max", StringComparison.OrdinalIgnoreCase)) { charLen = int.Parse(m.Groups[1].Value); maxLen = ti.name.StartsWith("n") ? 2 * charLen.Value : charLen.Value; }
                        else if (m.Success || decl.Length == baseName.Length && !baseName.StartsWith("n") && false) { maxLen = -1; charLen = -1; }
                        else { maxLen = -1; charLen = -1; }
                    }
                    if ((ti.name == "decimal" || ti.name == "numeric") && ct != null) { prec = ct.Prec; scale = ct.Scale; maxLen = ct.Prec <= 9 ? 5 : ct.Prec <= 19 ? 9 : ct.Prec <= 28 ? 13 : 17; }
                    Ins("INSERT INTO sys_columns VALUES ($0,$1,$2,$3,$4,$5,$6,$7,$8,$9,0)", oid, cn, Convert.ToInt64(c[0]) + 1, ti.id, ti.id, maxLen, prec, scale, Convert.ToInt64(c[3]) == 0 && !ident ? 1 : 0, ident ? 1 : 0);
                    Ins("INSERT INTO information_schema_columns VALUES ($0,'dbo',$1,$2,$3,NULL,$4,$5,$6,$7,$8)", DbName, name, cn, Convert.ToInt64(c[0]) + 1,
                        Convert.ToInt64(c[3]) == 0 && !ident ? "YES" : "NO", ti.name, charLen.HasValue ? (object)charLen.Value : null, isChar ? null : (object)prec, isChar ? null : (object)scale);
                }
            }
            foreach (var p in Query("SELECT name, rowid FROM __stub_procs"))
            {
                long oid = 100000 + (long)p[1];
                Ins("INSERT INTO sys_objects VALUES ($0,$1,1,0,'P','SQL_STORED_PROCEDURE','2020-01-01 00:00:00.000','2020-01-01 00:00:00.000',0)", oid, p[0]);
                Ins("INSERT INTO sys_procedures VALUES ($0,$1,1,'P','SQL_STORED_PROCEDURE')", oid, p[0]);
                Ins("INSERT INTO information_schema_routines VALUES ($0,'dbo',$1,'PROCEDURE')", DbName, p[0]);
            }
            tx?.Commit();
        }
    }

    public static class Functions
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static object N(object v) => v ?? DBNull.Value;
        static bool IsNull(object v) => v == null || v is DBNull;
        static string S(object v) => IsNull(v) ? null : v is double d ? d.ToString("R", Inv) : v is byte[] b ? Encoding.Unicode.GetString(b) : Convert.ToString(v, Inv);
        static long L(object v) => ColType.ToLong(v);
        static double D(object v) => ColType.ToDouble(v);
        static string Date(DateTime d) => d.ToString(ColType.DateFormat, Inv);

        public static void Register(SqliteConnection db, Schema schema)
        {
            void F(string name, Func<object[], object> f, bool det = true) => db.CreateFunction<object>(name, a => N(f(a)), det);
            // As SQL Server: strings compare without trailing spaces, datetime values whatever text form they were stored in.
            db.CreateCollation("NOCASE", (x, y) => string.CompareOrdinal(x.TrimEnd(' ').ToLowerInvariant(), y.TrimEnd(' ').ToLowerInvariant()));
            db.CreateCollation("T_DATE", (x, y) => DateTime.TryParse(x, Inv, DateTimeStyles.None, out var a) && DateTime.TryParse(y, Inv, DateTimeStyles.None, out var b) ? a.CompareTo(b) : string.CompareOrdinal(x, y));
            F("t_len", a => IsNull(a[0]) ? null : (object)(long)S(a[0]).TrimEnd(' ').Length);
            F("t_datalength", a => IsNull(a[0]) ? null : a[0] is byte[] b ? b.Length : a[0] is string s ? 2L * s.Length : 8L);
            F("t_newid", a => Guid.NewGuid().ToString("D").ToUpperInvariant(), false);
            F("t_substring", a =>
            {
                if (IsNull(a[0]) || IsNull(a[1]) || IsNull(a[2])) return null;
                var s = S(a[0]); long st = L(a[1]), len = L(a[2]);
                long end = st + len; if (st < 1) st = 1; if (end > s.Length + 1) end = s.Length + 1;
                return end <= st ? "" : s.Substring((int)st - 1, (int)(end - st));
            });
            F("t_charindex", a =>
            {
                if (IsNull(a[0]) || IsNull(a[1])) return null;
                int start = a.Length > 2 && !IsNull(a[2]) ? Math.Max(1, (int)L(a[2])) : 1;
                var s = S(a[1]); if (start > s.Length) return 0L;
                return (long)(s.IndexOf(S(a[0]), start - 1, StringComparison.OrdinalIgnoreCase) + 1);
            });
            F("t_left", a => IsNull(a[0]) || IsNull(a[1]) ? null : S(a[0]).Substring(0, (int)Math.Max(0, Math.Min(L(a[1]), S(a[0]).Length))));
            F("t_right", a => { if (IsNull(a[0]) || IsNull(a[1])) return null; var s = S(a[0]); int n = (int)Math.Max(0, Math.Min(L(a[1]), s.Length)); return s.Substring(s.Length - n); });
            F("t_year", a => IsNull(a[0]) ? null : (object)(long)ColType.ToDateTime(a[0]).Year);
            F("t_month", a => IsNull(a[0]) ? null : (object)(long)ColType.ToDateTime(a[0]).Month);
            F("t_day", a => IsNull(a[0]) ? null : (object)(long)ColType.ToDateTime(a[0]).Day);
            F("t_ceiling", a => IsNull(a[0]) ? null : a[0] is long ? a[0] : Math.Ceiling(D(a[0])));
            F("t_floor", a => IsNull(a[0]) ? null : a[0] is long ? a[0] : Math.Floor(D(a[0])));
            F("t_power", a => IsNull(a[0]) || IsNull(a[1]) ? null : a[0] is long && a[1] is long ? (object)(long)Math.Pow(D(a[0]), D(a[1])) : Math.Pow(D(a[0]), D(a[1])));
            F("t_sqrt", a => IsNull(a[0]) ? null : Math.Sqrt(D(a[0])));
            F("t_square", a => IsNull(a[0]) ? null : D(a[0]) * D(a[0]));
            F("t_log", a => IsNull(a[0]) ? null : a.Length > 1 ? Math.Log(D(a[0]), D(a[1])) : Math.Log(D(a[0])));
            F("t_sign", a => IsNull(a[0]) ? null : (object)(long)Math.Sign(D(a[0])));
            F("t_space", a => IsNull(a[0]) ? null : new string(' ', (int)Math.Max(0, L(a[0]))));
            F("t_replicate", a => IsNull(a[0]) || IsNull(a[1]) ? null : string.Concat(Enumerable.Repeat(S(a[0]), (int)Math.Max(0, L(a[1])))));
            F("t_reverse", a => IsNull(a[0]) ? null : new string(S(a[0]).Reverse().ToArray()));
            F("t_stuff", a =>
            {
                if (IsNull(a[0]) || IsNull(a[1]) || IsNull(a[2])) return null;
                var s = S(a[0]); int st = (int)L(a[1]), len = (int)L(a[2]);
                if (st < 1 || st > s.Length || len < 0) return null;
                return s.Substring(0, st - 1) + (S(a[3]) ?? "") + s.Substring(Math.Min(s.Length, st - 1 + len));
            });
            F("t_isnumeric", a => IsNull(a[0]) ? 0L : a[0] is long || a[0] is double ? 1L : double.TryParse(S(a[0]), NumberStyles.Any, Inv, out _) ? 1L : 0L);
            F("t_isdate", a => { if (IsNull(a[0])) return 0L; try { ColType.ToDateTime(a[0]); return 1L; } catch { return 0L; } });
            F("t_str", a => IsNull(a[0]) ? null : D(a[0]).ToString("F" + (a.Length > 2 ? L(a[2]) : 0), Inv).PadLeft(a.Length > 1 ? (int)L(a[1]) : 10));
            F("t_quotename", a => IsNull(a[0]) ? null : "[" + S(a[0]).Replace("]", "]]") + "]");
            F("t_patindex", a =>
            {
                if (IsNull(a[0]) || IsNull(a[1])) return null;
                var pat = S(a[0]);
                var rx = Regex.Escape(pat.Trim('%')).Replace("_", ".");
                var m = Regex.Match(S(a[1]), rx, RegexOptions.IgnoreCase);
                return m.Success ? (long)m.Index + 1 : 0L;
            });
            F("t_concat", a => string.Concat(a.Select(x => S(x) ?? "")));
            F("t_format", a => IsNull(a[0]) ? null : a[0] is string s0 && ColType.LooksLikeDate(s0) ? ColType.ToDateTime(s0).ToString(S(a[1]), Inv) : D(a[0]).ToString(S(a[1]), Inv));
            F("t_eomonth", a => { if (IsNull(a[0])) return null; var d = ColType.ToDateTime(a[0]); return Date(new DateTime(d.Year, d.Month, DateTime.DaysInMonth(d.Year, d.Month))); });
            F("t_dbid", a => IsNull(a[0]) ? 5L : (object)(S(a[0]).ToLowerInvariant() switch { "master" => 1L, "tempdb" => 2L, "model" => 3L, "msdb" => 4L, _ => 5L }));
            F("t_serverproperty", a => (S(a[0]) ?? "").ToLowerInvariant() switch
            {
                "productversion" => "15.0.2000.5", "productlevel" => "RTM", "edition" => "Developer Edition (64-bit)", "engineedition" => (object)3L,
                "servername" => "STUB", "machinename" => "STUB", "collation" => "SQL_Latin1_General_CP1_CI_AS", "isfulltextinstalled" => 0L,
                "isintegratedsecurityonly" => 0L, "productmajorversion" => "15", _ => null
            });
            F("t_getdate", a => Date(DateTime.Now), false);
            F("t_getutcdate", a => Date(DateTime.UtcNow), false);
            F("t_objname", a => IsNull(a[0]) ? null : Rewriter.ObjName(S(a[0])).Trim('"'));
            F("t_todatetime", a => IsNull(a[0]) ? null : a[0] is string s && s.Trim() == "" ? Date(new DateTime(1900, 1, 1)) : Date(ColType.ToDateTime(a[0])));
            F("t_tobit", a => IsNull(a[0]) ? null : (object)(L(a[0]) != 0 ? 1L : 0L));
            F("t_toint", a => IsNull(a[0]) ? null : (object)L(a[0]));
            F("t_tostring", a => S(a[0]));
            F("t_tostyled", a =>
            {
                // CONVERT(char type, datetime, style)
                if (IsNull(a[0])) return null;
                if (!(a[0] is string ds && ColType.LooksLikeDate(ds)) || IsNull(a[1])) return S(a[0]);
                var d = ColType.ToDateTime(a[0]);
                string f = L(a[1]) switch
                {
                    101 => "MM/dd/yyyy", 103 => "dd/MM/yyyy", 104 => "dd.MM.yyyy", 105 => "dd-MM-yyyy", 106 => "dd MMM yyyy", 108 => "HH:mm:ss",
                    111 => "yyyy/MM/dd", 112 => "yyyyMMdd", 120 => "yyyy-MM-dd HH:mm:ss", 121 => "yyyy-MM-dd HH:mm:ss.fff", 23 => "yyyy-MM-dd",
                    126 => "yyyy-MM-ddTHH:mm:ss.fff", 1 => "MM/dd/yy", 3 => "dd/MM/yy", _ => "MMM d yyyy h:mmtt"
                };
                return d.ToString(f, Inv);
            });
            F("t_dateadd", a =>
            {
                if (IsNull(a[1]) || IsNull(a[2])) return null;
                var d = ColType.ToDateTime(a[2]); var n = D(a[1]);
                switch (Part(S(a[0])))
                {
                    case "year": d = d.AddYears((int)n); break;
                    case "quarter": d = d.AddMonths(3 * (int)n); break;
                    case "month": d = d.AddMonths((int)n); break;
                    case "week": d = d.AddDays(7 * (int)n); break;
                    case "hour": d = d.AddHours((int)n); break;
                    case "minute": d = d.AddMinutes((int)n); break;
                    case "second": d = d.AddSeconds((int)n); break;
                    case "millisecond": d = d.AddMilliseconds((int)n); break;
                    default: d = d.AddDays((int)n); break;
                }
                return Date(d);
            });
            F("t_datediff", a =>
            {
                if (IsNull(a[1]) || IsNull(a[2])) return null;
                var x = ColType.ToDateTime(a[1]); var y = ColType.ToDateTime(a[2]);
                switch (Part(S(a[0])))
                {
                    case "year": return (long)(y.Year - x.Year);
                    case "quarter": return (long)((y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3);
                    case "month": return (long)((y.Year - x.Year) * 12 + y.Month - x.Month);
                    case "week": return (long)Math.Floor((y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).TotalDays / 7);
                    case "hour": return (long)Math.Floor((Trunc(y, 60) - Trunc(x, 60)).TotalHours);
                    case "minute": return (long)((Trunc(y, 1) - Trunc(x, 1)).TotalMinutes);
                    case "second": return (long)(new DateTime(y.Ticks - y.Ticks % TimeSpan.TicksPerSecond) - new DateTime(x.Ticks - x.Ticks % TimeSpan.TicksPerSecond)).TotalSeconds;
                    case "millisecond": return (long)(y - x).TotalMilliseconds;
                    default: return (long)(y.Date - x.Date).TotalDays;
                }
            });
            F("t_datepart", a =>
            {
                if (IsNull(a[1])) return null;
                var d = ColType.ToDateTime(a[1]);
                return Part(S(a[0])) switch
                {
                    "year" => (long)d.Year, "quarter" => (long)((d.Month - 1) / 3 + 1), "month" => (long)d.Month, "dayofyear" => (long)d.DayOfYear,
                    "week" => (long)CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday),
                    "weekday" => (long)d.DayOfWeek + 1, "hour" => (long)d.Hour, "minute" => (long)d.Minute, "second" => (long)d.Second,
                    "millisecond" => (long)d.Millisecond, _ => (object)(long)d.Day
                };
            });
            F("t_datename", a =>
            {
                if (IsNull(a[1])) return null;
                var d = ColType.ToDateTime(a[1]);
                return Part(S(a[0])) switch { "month" => d.ToString("MMMM", Inv), "weekday" => d.ToString("dddd", Inv), "year" => d.Year.ToString(), "day" => d.Day.ToString(), _ => d.ToString(Inv) };
            });
        }

        static DateTime Trunc(DateTime d, int minutes) => new DateTime(d.Ticks - d.Ticks % (TimeSpan.TicksPerMinute * minutes));

        static string Part(string p)
        {
            switch ((p ?? "").ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "w": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
                default: return "day";
            }
        }
    }
}
