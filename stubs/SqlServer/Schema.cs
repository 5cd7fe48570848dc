// A stand-in for SQL Server for this project's tests and local runs: what the SQLite file holds (tables, views and
// their SQL Server column types), the catalog tables (sys.objects/columns/types) built from it, and the T-SQL
// functions SQLite lacks.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStub
{
    /// <summary>
    /// Holds per-object column types read from the SQLite file, with stored view hints overriding a
    /// view's own column types, and rebuilds the temp sys_objects, sys_columns and sys_types tables
    /// lazily once DDL has marked them dirty. Only tables and views go into sys_objects, so
    /// procedures and constraints, which SQL Server lists there, are absent.
    /// </summary>
    public sealed class Schema
    {
        public readonly SqliteConnection Db;
        public readonly string DbName;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // object (lower) -> column (lower) -> type
        Dictionary<string, Dictionary<string, ColType>> objects = new();
        Dictionary<string, Dictionary<string, ColType>> viewHints = new();
        HashSet<string> textCols = new(StringComparer.OrdinalIgnoreCase);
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
            Exec("DROP TABLE IF EXISTS temp.sys_objects; DROP TABLE IF EXISTS temp.sys_columns; DROP TABLE IF EXISTS temp.sys_types");
            Exec("CREATE TEMP TABLE sys_objects(object_id int, name nvarchar(128) COLLATE NOCASE, schema_id int, parent_object_id int, type nchar(2), type_desc nvarchar(60), create_date datetime, modify_date datetime, is_ms_shipped bit)");
            Exec("CREATE TEMP TABLE sys_columns(object_id int, name nvarchar(128) COLLATE NOCASE, column_id int, system_type_id tinyint, user_type_id int, max_length smallint, precision tinyint, scale tinyint, is_nullable bit, is_identity bit, is_computed bit)");
            Exec("CREATE TEMP TABLE sys_types(name nvarchar(128) COLLATE NOCASE, system_type_id tinyint, user_type_id int, schema_id int, max_length smallint, precision tinyint, scale tinyint, is_nullable bit, is_user_defined bit)");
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
            if (only == null) { objects = new(); textCols.Clear(); IdentityTables.Clear(); }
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
            foreach (var o in objs)
            {
                string name = (string)o[0], type = (string)o[1], sql = o[2] as string ?? "";
                long oid = 1000 + (long)o[3];
                bool view = type == "view";
                // Every object gets the same fixed create_date and modify_date, and object_id is
                // 1000 plus its sqlite_schema rowid, unlike SQL Server's real timestamps and ids.
                Ins("INSERT INTO sys_objects VALUES ($0,$1,1,0,$2,$3,'2020-01-01 00:00:00.000','2020-01-01 00:00:00.000',0)", oid, name, view ? "V" : "U", view ? "VIEW" : "USER_TABLE");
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
                        if (ct.IsText) textCols.Add(cn);
                    }
                    var baseName = decl.Split('(')[0].Trim().ToLowerInvariant();
                    if (ct != null && !tid.ContainsKey(baseName))
                        baseName = ct.T switch { SType.Int => "int", SType.BigInt => "bigint", SType.Bit => "bit", SType.Decimal => "decimal", SType.Float => "float", SType.DateTime => "datetime", SType.Guid => "uniqueidentifier", SType.VarBinary => "varbinary", _ => "nvarchar" };
                    if (!tid.TryGetValue(baseName, out var ti)) ti = tid["nvarchar"];
                    int maxLen = ti.len;
                    var m = Regex.Match(decl, @"\(\s*(\d+|max)\s*(?:,\s*(\d+))?\s*\)", RegexOptions.IgnoreCase);
                    bool isChar = ti.name.EndsWith("char") || ti.name.EndsWith("binary") || ti.name == "sysname";
                    int prec = ti.prec, scale = ti.scale;
                    if (isChar)
                    {
                        if (m.Success && !m.Groups[1].Value.Equals("max", StringComparison.OrdinalIgnoreCase)) { int charLen = int.Parse(m.Groups[1].Value); maxLen = ti.name.StartsWith("n") ? 2 * charLen : charLen; }
                        else maxLen = -1;
                    }
                    if ((ti.name == "decimal" || ti.name == "numeric") && ct != null) { prec = ct.Prec; scale = ct.Scale; maxLen = ct.Prec <= 9 ? 5 : ct.Prec <= 19 ? 9 : ct.Prec <= 28 ? 13 : 17; }
                    Ins("INSERT INTO sys_columns VALUES ($0,$1,$2,$3,$4,$5,$6,$7,$8,$9,0)", oid, cn, Convert.ToInt64(c[0]) + 1, ti.id, ti.id, maxLen, prec, scale, Convert.ToInt64(c[3]) == 0 && !ident ? 1 : 0, ident ? 1 : 0);
                }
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
        static string Date(DateTime d) => d.ToString(ColType.DateFormat, Inv);

        public static void Register(SqliteConnection db, Schema schema)
        {
            void F(string name, Func<object[], object> f, bool det = true) => db.CreateFunction<object>(name, a => N(f(a)), det);
            // As SQL Server: strings compare without trailing spaces, datetime values whatever text form they were stored in.
            db.CreateCollation("NOCASE", (x, y) => string.CompareOrdinal(x.TrimEnd(' ').ToLowerInvariant(), y.TrimEnd(' ').ToLowerInvariant()));
            db.CreateCollation("T_DATE", (x, y) => DateTime.TryParse(x, Inv, DateTimeStyles.None, out var a) && DateTime.TryParse(y, Inv, DateTimeStyles.None, out var b) ? a.CompareTo(b) : string.CompareOrdinal(x, y));
            F("t_newid", a => Guid.NewGuid().ToString("D").ToUpperInvariant(), false);
            // Only EngineEdition is answered; any other property name gives null here, while SQL
            // Server answers many more.
            F("t_serverproperty", a => (S(a[0]) ?? "").ToLowerInvariant() == "engineedition" ? 3L : null);
            F("t_getdate", a => Date(DateTime.Now), false);
            F("t_objname", a => IsNull(a[0]) ? null : Rewriter.ObjName(S(a[0])).Trim('"'));
            F("t_todatetime", a => IsNull(a[0]) ? null : a[0] is string s && s.Trim() == "" ? Date(new DateTime(1900, 1, 1)) : Date(ColType.ToDateTime(a[0])));
            F("t_tobit", a => IsNull(a[0]) ? null : (object)(L(a[0]) != 0 ? 1L : 0L));
            F("t_toint", a => IsNull(a[0]) ? null : (object)L(a[0]));
            // Floats convert with round-trip precision, so 0.1e0 + 0.2e0 gives 0.30000000000000004
            // here, whereas SQL Server's default float-to-string conversion gives 0.3.
            F("t_tostring", a => S(a[0]));
        }
    }
}
