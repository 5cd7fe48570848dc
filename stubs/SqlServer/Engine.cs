// A stand-in for SQL Server for this project's tests and local runs: runs T-SQL batches and stored procedures
// statement by statement against SQLite and writes their results as TDS tokens.
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStub
{
    public sealed class Var { public ColType Type; public object Value; public bool IsOutput; }

    public sealed class Scope
    {
        public readonly Dictionary<string, Var> Vars = new Dictionary<string, Var>();
        public Var Get(string n) => Vars.TryGetValue(n.ToLowerInvariant(), out var v) ? v : null;
        public void Declare(string n, ColType t, object v = null) => Vars[n.ToLowerInvariant()] = new Var { Type = t, Value = t == null ? v : t.Coerce(v) };
    }

    public sealed class ProcDef
    {
        public string Name;
        public List<(string name, ColType type, List<Tok> def, bool output)> Params = new();
        public BlockNode Body;
    }

    sealed class ReturnSignal : Exception { public int Value; public ReturnSignal(int v) { Value = v; } }
    public sealed class AttentionSignal : Exception { }

    public sealed class Engine
    {
        public readonly Schema Schema;
        public readonly object Lock = new object();
        readonly Dictionary<string, ProcDef> procCache = new(StringComparer.OrdinalIgnoreCase);
        public static bool Verbose = Environment.GetEnvironmentVariable("SQLSTUB_VERBOSE") == "1";
        long nextTranId = 1;
        public long NewTranId() => Interlocked.Increment(ref nextTranId);

        public Engine(Schema s) { Schema = s; }

        public ProcDef GetProc(string name)
        {
            name = Rewriter.ObjName(name.Trim()).Trim('"');
            lock (procCache)
                if (procCache.TryGetValue(name, out var p)) return p;
            using var c = Schema.Db.CreateCommand();
            c.CommandText = "SELECT text FROM __stub_procs WHERE name = $n";
            c.Parameters.AddWithValue("$n", name);
            var text = c.ExecuteScalar() as string;
            if (text == null) return null;
            var def = ParseProc(Lexer.Lex(text));
            lock (procCache) procCache[name] = def;
            return def;
        }

        public void ForgetProc(string name) { lock (procCache) procCache.Remove(name); }

        // CREATE PROC[EDURE] name [(] @p type [= default] [OUT|OUTPUT], ... [)] AS body
        public static ProcDef ParseProc(List<Tok> t)
        {
            int i = 2; // after PROC/PROCEDURE
            int st = i;
            var parts = new List<string>();
            while (i < t.Count && (t[i].IsName || t[i].IsP(".")) && !(t[i].Is("AS") && parts.Count > 0)) { if (t[i].IsName) parts.Add(t[i].Text); i++; }
            var def = new ProcDef { Name = parts.Count > 0 ? parts[parts.Count - 1] : "" };
            int end = i;
            while (end < t.Count && !t[end].Is("AS")) { if (t[end].IsP("(")) end = Rewriter.Match(t, end); end++; }
            int ps = i, pe = end;
            if (ps < pe && t[ps].IsP("(") && Rewriter.Match(t, ps) == pe - 1) { ps++; pe--; }
            foreach (var item in Rewriter.SplitTop(t, ps, pe))
            {
                if (item.Count == 0 || item[0].Kind != TokKind.Var) continue;
                int k = 1;
                if (k < item.Count && item[k].Is("AS")) k++;
                int ts = k; k++;
                if (k < item.Count && item[k].IsP("(")) k = Rewriter.Match(item, k) + 1;
                var typeName = string.Join("", item.GetRange(ts, k - ts).Select(x => x.Text));
                List<Tok> dflt = null; bool output = false;
                while (k < item.Count)
                {
                    if (item[k].IsP("=")) { k++; int ds = k; while (k < item.Count && !item[k].Is("OUTPUT") && !item[k].Is("OUT")) k++; dflt = item.GetRange(ds, k - ds); continue; }
                    if (item[k].Is("OUTPUT") || item[k].Is("OUT")) output = true;
                    k++;
                }
                def.Params.Add((item[0].Text.ToLowerInvariant(), ColType.FromName(typeName.Replace("(max)", "").Replace("(MAX)", "")) ?? new ColType(SType.NVarChar), dflt, output));
            }
            var body = t.GetRange(end + 1, t.Count - end - 1);
            def.Body = Parser.ParseStatements(body);
            return def;
        }
    }

    public sealed class Session
    {
        readonly Engine eng;
        Schema schema => eng.Schema;
        SqliteConnection Db => eng.Schema.Db;
        public TdsOut Out;
        public long RowCount, Identity;
        public int TranCount;
        public long TranId;
        public bool NoCount;
        int procDepth;
        public bool RpcMode;
        public Func<bool> AttentionPending = () => false;
        public bool HadError;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public Session(Engine e) { eng = e; }

        // A pooled connection was handed to a new user: options back to their defaults, open transaction rolled back.
        public void Reset()
        {
            // Only NOCOUNT and the open transaction are reset here. SQL Server's connection reset
            // also restores the other SET options and drops the session's temporary tables.
            NoCount = false;
            if (TranCount > 0) RollbackTran();
        }

        byte DoneToken => procDepth > 0 || RpcMode ? (byte)0xFF : (byte)0xFD;

        // ---------- transactions ----------
        public void BeginTran()
        {
            if (TranCount == 0)
            {
                // Each transaction holds the one engine-wide lock until it ends, so only one
                // transaction runs at a time across all sessions, and a second waits up to 60
                // seconds before error 1222. SQL Server instead locks rows, pages or tables and
                // waits as LOCK_TIMEOUT says, which by default is without limit.
                if (!Monitor.TryEnter(eng.Lock, TimeSpan.FromSeconds(60))) throw new SqlError(1222, "Lock request time out period exceeded.");
                Raw("BEGIN");
                TranId = eng.NewTranId();
                Out.EnvChangeBytes(8, BitConverter.GetBytes(TranId), new byte[0]);
            }
            TranCount++;
        }

        public void CommitTran()
        {
            // A COMMIT with no open transaction is not checked here and takes the count below
            // zero, whereas SQL Server raises an error.
            TranCount--;
            if (TranCount == 0)
            {
                try { Raw("COMMIT"); }
                finally { Out.EnvChangeBytes(9, new byte[0], BitConverter.GetBytes(TranId)); Monitor.Exit(eng.Lock); }
            }
        }

        public void RollbackTran()
        {
            TranCount = 0;
            try { Raw("ROLLBACK"); }
            finally { Out?.EnvChangeBytes(10, new byte[0], BitConverter.GetBytes(TranId)); Monitor.Exit(eng.Lock); }
        }

        void Raw(string sql) { using var c = Db.CreateCommand(); c.CommandText = sql; c.ExecuteNonQuery(); }

        // ---------- entry points ----------
        public void RunBatch(string sql, Scope scope)
        {
            var toks = Lexer.Lex(sql);
            var block = Parser.ParseBatch(toks);
            try { ExecBlock(block, scope); }
            catch (ReturnSignal) { }
        }

        public string LastError;

        public void Error(SqlError e)
        {
            HadError = true;
            LastError = e.Message;
            Out.Message(true, e.Number, e.State, e.Class, e.Message, "", 1);
            Out.Done(DoneToken, (ushort)(TdsConst.DoneMore | TdsConst.DoneError), 0, 0);
        }

        public static SqlError Map(Exception ex)
        {
            if (ex is SqlError se) return se;
            var m = ex.Message;
            if (ex is SqliteException sq)
            {
                m = sq.Message;
                int p = m.IndexOf("'", StringComparison.Ordinal);
                if (m.StartsWith("SQLite Error ") && p > 0) m = m.Substring(p + 1).TrimEnd('.', '\'');
                if (m.StartsWith("no such table: ")) return new SqlError(208, "Invalid object name '" + m.Substring(15).Replace("main.", "") + "'.");
                if (m.StartsWith("no such column: ")) return new SqlError(207, "Invalid column name '" + m.Substring(16).Split('.').Last() + "'.");
                if (m.StartsWith("no such function: ")) return new SqlError(195, "'" + m.Substring(18) + "' is not a recognized built-in function name.");
                if (m.StartsWith("UNIQUE constraint failed")) return new SqlError(2627, "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key (" + m + ").", 14);
                if (m.StartsWith("NOT NULL constraint failed: "))
                {
                    var tc = m.Substring(28).Split('.');
                    return new SqlError(515, "Cannot insert the value NULL into column '" + tc.Last() + "', table '" + tc[0] + "'; column does not allow nulls. INSERT fails.");
                }
                if (m.StartsWith("FOREIGN KEY constraint failed")) return new SqlError(547, "The statement conflicted with a FOREIGN KEY constraint.");
                // Any other SQLite error becomes number 102 with SQLite's own text, where SQL
                // Server would raise its own specific error.
                return new SqlError(102, "Incorrect syntax or unsupported construct for the SQL Server stand-in: " + m);
            }
            return new SqlError(50000, m);
        }

        // ---------- statements ----------
        void ExecBlock(BlockNode b, Scope s)
        {
            foreach (var n in b.Body) Exec(n, s);
        }

        void Exec(Node n, Scope s)
        {
            if (AttentionPending()) throw new AttentionSignal();
            switch (n)
            {
                case BlockNode b: ExecBlock(b, s); return;
                case IfNode i:
                    if (Truth(i.Cond, s)) Exec(i.Then, s); else if (i.Else != null) Exec(i.Else, s);
                    return;
                case KwNode k: ExecKw(k, s); return;
                case SqlNode q: ExecSql(q.Toks, s); return;
            }
        }

        bool Truth(List<Tok> cond, Scope s)
        {
            var v = Scalar(new List<Tok> { new Tok(TokKind.Ident, "CASE"), new Tok(TokKind.Ident, "WHEN") }.Concat(cond)
                .Concat(new[] { new Tok(TokKind.Ident, "THEN"), new Tok(TokKind.Num, "1"), new Tok(TokKind.Ident, "ELSE"), new Tok(TokKind.Num, "0"), new Tok(TokKind.Ident, "END") }).ToList(), s);
            return v is long l && l == 1;
        }

        public object Scalar(List<Tok> expr, Scope s)
        {
            var rw = NewRewriter(s);
            var sql = "SELECT " + rw.Rewrite(expr);
            using var c = Command(sql, rw, s);
            var r = c.ExecuteScalar();
            return r is DBNull ? null : r;
        }

        Rewriter NewRewriter(Scope s) => new Rewriter(schema, n => s.Get(n)?.Type);

        SqliteCommand Command(string sql, Rewriter rw, Scope s)
        {
            if (Engine.Verbose) Console.Error.WriteLine("[sqlite] " + sql);
            if (sql.IndexOf("sys_", StringComparison.OrdinalIgnoreCase) >= 0) schema.EnsureCatalog();
            var c = Db.CreateCommand();
            c.CommandText = sql;
            foreach (var v in rw.Vars)
            {
                object val;
                switch (v)
                {
                    case "@__identity": val = Identity == 0 ? null : (object)Identity; break;
                    default:
                        var vr = s.Get(v);
                        if (vr == null) { c.Dispose(); throw new SqlError(137, "Must declare the scalar variable \"" + v + "\"."); }
                        val = vr.Value; break;
                }
                c.Parameters.AddWithValue(v, val ?? DBNull.Value);
            }
            return c;
        }

        void Done(ushort cmd, long count, bool counted)
        {
            ushort st = TdsConst.DoneMore;
            if (counted && !NoCount) st |= TdsConst.DoneCount;
            Out.Done(DoneToken, st, cmd, count);
        }

        void ExecSql(List<Tok> t, Scope s)
        {
            if (t.Count == 0) return;
            var f = t[0];
            if (f.Is("SELECT")) { Select(t, s); return; }
            if (f.Is("INSERT") || f.Is("UPDATE") || f.Is("DELETE")) { Dml(t, s); return; }
            if (f.Is("CREATE") || f.Is("DROP")) { Ddl.Run(this, eng, t, s); return; }
            // Other statements here, such as MERGE, TRUNCATE TABLE or a WITH query, fail with
            // error 102, although SQL Server runs them.
            throw new SqlError(102, "Incorrect syntax near '" + f.Text + "'.");
        }

        public int RunDdlSql(string sql)
        {
            if (Engine.Verbose) Console.Error.WriteLine("[sqlite] " + sql);
            using var c = Db.CreateCommand(); c.CommandText = sql; return c.ExecuteNonQuery();
        }

        void Dml(List<Tok> t, Scope s)
        {
            var rw = NewRewriter(s);
            var text = rw.Rewrite(t);
            using var cmd = Command(text, rw, s);
            int n = cmd.ExecuteNonQuery();
            RowCount = n;
            ushort cmdId = t[0].Is("INSERT") ? TdsConst.CmdInsert : t[0].Is("DELETE") ? TdsConst.CmdDelete : TdsConst.CmdUpdate;
            if (t[0].Is("INSERT") && n > 0)
            {
                using var li = Db.CreateCommand(); li.CommandText = "SELECT last_insert_rowid()";
                var target = t.Count > 2 ? (t[1].Is("INTO") ? t[2] : t[1]) : null;
                if (target != null && rw.Objects.Any(o => schema.IdentityTables.Contains(o))) Identity = (long)li.ExecuteScalar();
            }
            Done(cmdId, n, true);
        }

        void Select(List<Tok> t, Scope s)
        {
            var items = Rewriter.SelectItems(t);
            // SELECT @v = expr, ... : assignment, no result set
            if (items != null && items.Count > 0 && items[0].Count > 1 && items[0][0].Kind == TokKind.Var && items[0][1].IsP("=") && items[0][1].Kind == TokKind.Op)
            {
                var remove = new HashSet<Tok>();
                var targets = new List<string>();
                foreach (var it in items)
                    if (it.Count > 1 && it[0].Kind == TokKind.Var && it[1].IsP("=")) { remove.Add(it[0]); remove.Add(it[1]); targets.Add(it[0].Text); }
                var stripped = t.Where(x => !remove.Contains(x)).ToList();
                var rw2 = NewRewriter(s);
                using var c2 = Command(rw2.Rewrite(stripped), rw2, s);
                using var r2 = c2.ExecuteReader();
                object[] last = null; long cnt = 0;
                while (r2.Read()) { last = new object[r2.FieldCount]; r2.GetValues(last); cnt++; }
                if (last != null)
                    for (int i = 0; i < targets.Count && i < last.Length; i++) Assign(s, targets[i], last[i] is DBNull ? null : last[i]);
                RowCount = cnt;
                return;
            }
            var rw = NewRewriter(s);
            var sql = rw.Rewrite(t);
            using var cmd = Command(sql, rw, s);
            using var r = cmd.ExecuteReader();
            var rows = new List<object[]>();
            while (r.Read()) { var a = new object[r.FieldCount]; r.GetValues(a); for (int i = 0; i < a.Length; i++) if (a[i] is DBNull) a[i] = null; rows.Add(a); }
            var cols = TypeColumns(r, rows, rw, items);
            RowCount = rows.Count;
            if (cols.Count == 0) return;
            Out.ColMetadata(cols);
            foreach (var row in rows) Out.Row(cols, row);
            Done(TdsConst.CmdSelect, rows.Count, true);
        }

        List<Column> TypeColumns(SqliteDataReader r, List<object[]> rows, Rewriter rw, List<List<Tok>> items)
        {
            var cols = new List<Column>();
            System.Data.DataTable schemaTable = null;
            bool itemsUsable = items != null && items.Count == r.FieldCount && !items.Any(it => it.Count > 0 && it[it.Count - 1].IsP("*"));
            for (int i = 0; i < r.FieldCount; i++)
            {
                var name = r.GetName(i);
                // A name the reader reports with any other character, or starting with a digit, @
                // or a quote, is sent as an empty column name, whereas SQL Server keeps an alias
                // as written.
                if (!IsPlainName(name)) name = "";
                ColType ct = null;
                string decl = null;
                try { decl = r.GetDataTypeName(i); } catch { }
                if (decl != null && decl != "INTEGER" && decl != "REAL" && decl != "TEXT" && decl != "BLOB") ct = ColType.FromName(decl);
                if (ct != null && ct.T == SType.Decimal && (decl == "decimal" || decl == "numeric" || decl == "dec"))
                {
                    // the reader drops "(p,s)" from the declared type: take it from the base column, else from the values
                    ColType full = null;
                    try
                    {
                        schemaTable ??= r.GetSchemaTable();
                        var row = schemaTable.Rows[i];
                        if (row["BaseTableName"] is string bt && row["BaseColumnName"] is string bc) full = schema.ColumnTypeByName(bc, new[] { bt });
                    }
                    catch { }
                    // With no base column, precision is fixed at 38 and the scale is taken from
                    // the values, from 2 to 10: 3.14159 gives 5 and 1.5 gives 2. SQL Server
                    // reports the declared precision and scale.
                    ct = full != null && full.T == SType.Decimal ? full : new ColType(SType.Decimal, 38, ScaleOf(rows, i));
                }
                if (ct == null && itemsUsable) ct = rw.ItemHint(items[i]);
                if (ct == null && name != "") ct = schema.ViewHint(name, rw.Objects);
                if (ct == null) ct = Infer(rows, i);
                cols.Add(new Column { Name = name, Type = ct });
            }
            return cols;
        }

        static byte ScaleOf(List<object[]> rows, int i)
        {
            int sc = 2;
            foreach (var row in rows)
                if (row[i] is double d)
                {
                    var s = ((decimal)d).ToString(CultureInfo.InvariantCulture);
                    int p = s.IndexOf('.');
                    if (p >= 0) sc = Math.Max(sc, Math.Min(10, s.Length - p - 1));
                }
            return (byte)sc;
        }

        static bool IsPlainName(string n)
        {
            if (string.IsNullOrEmpty(n) || char.IsDigit(n[0]) || n[0] == '@' || n[0] == '\'') return false;
            foreach (var ch in n) if (!(char.IsLetterOrDigit(ch) || ch == '_' || ch == ' ' || ch == '#' || ch == '$' || ch == '-')) return false;
            return true;
        }

        /// <summary>
        /// Where no declared type is found, the type is guessed from the values. No non-null value
        /// gives nvarchar, text that all looks like dates gives datetime, and a long outside the
        /// int range gives bigint. SQL Server reports each column's declared or derived type.
        /// </summary>
        static ColType Infer(List<object[]> rows, int i)
        {
            bool anyDouble = false, anyText = false, anyBlob = false, big = false, allDates = true, anyVal = false;
            foreach (var row in rows)
            {
                var v = row[i];
                if (v == null) continue;
                anyVal = true;
                switch (v)
                {
                    case long l: if (l > int.MaxValue || l < int.MinValue) big = true; allDates = false; break;
                    case double _: anyDouble = true; allDates = false; break;
                    case string s: anyText = true; if (!ColType.LooksLikeDate(s)) allDates = false; break;
                    case byte[] _: anyBlob = true; allDates = false; break;
                }
            }
            if (!anyVal) return new ColType(SType.NVarChar);
            if (anyText) return allDates ? new ColType(SType.DateTime) : new ColType(SType.NVarChar);
            if (anyBlob) return new ColType(SType.VarBinary);
            if (anyDouble) return new ColType(SType.Float);
            return new ColType(big ? SType.BigInt : SType.Int);
        }

        void Assign(Scope s, string name, object value)
        {
            var v = s.Get(name);
            if (v == null) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".");
            v.Value = v.Type == null ? value : v.Type.Coerce(value);
        }

        static ColType ParseType(List<Tok> toks, ref int k)
        {
            int ts = k; k++;
            if (k < toks.Count && toks[k].IsP("(")) k = Rewriter.Match(toks, k) + 1;
            var name = string.Join("", toks.GetRange(ts, k - ts).Select(x => x.Text)).Replace("(max)", "").Replace("(MAX)", "");
            return ColType.FromName(name) ?? new ColType(SType.NVarChar);
        }

        void ExecKw(KwNode k, Scope s)
        {
            var t = k.Toks;
            switch (k.Kw)
            {
                case "DECLARE":
                    foreach (var item in Rewriter.SplitTop(t, 0, t.Count))
                    {
                        if (item.Count < 2 || item[0].Kind != TokKind.Var) continue;
                        int i = 1;
                        if (item[i].Is("AS")) i++;
                        var ct = ParseType(item, ref i);
                        object val = null;
                        if (i < item.Count && item[i].IsP("=")) val = Scalar(item.GetRange(i + 1, item.Count - i - 1), s);
                        // A repeated DECLARE of a name replaces the variable, unlike SQL Server,
                        // which rejects a second declaration of the same variable in a batch.
                        s.Declare(item[0].Text, ct, val);
                    }
                    return;
                case "SET":
                    {
                        if (t.Count == 0) return;
                        if (t[0].Kind == TokKind.Var && t.Count > 2)
                        {
                            Assign(s, t[0].Text, Scalar(t.GetRange(2, t.Count - 2), s));
                            RowCount = 1;
                            return;
                        }
                        var opt = t[0].Upper;
                        bool on = t.Count > 1 && t[t.Count - 1].Is("ON");
                        // SET options other than NOCOUNT are accepted and ignored, while SQL
                        // Server applies them, for example XACT_ABORT.
                        if (opt == "NOCOUNT") NoCount = on;
                        return;
                    }
                case "RETURN":
                    throw new ReturnSignal(t.Count > 0 ? Convert.ToInt32(Scalar(t, s) ?? 0L) : 0);
                case "EXEC": Execute(t, s); return;
            }
        }

        // EXEC [@rc =] proc args (positional)
        void Execute(List<Tok> t, Scope s)
        {
            if (t.Count == 0) return;
            int i = 0;
            string rcVar = null;
            if (t[0].Kind == TokKind.Var && t.Count > 1 && t[1].IsP("=")) { rcVar = t[0].Text; i = 2; }
            var nameParts = new List<string>();
            while (i < t.Count && (t[i].IsName || t[i].IsP(".")))
            {
                if (t[i].IsName) nameParts.Add(t[i].Text); else if (i + 1 < t.Count && t[i + 1].IsP(".")) nameParts.Add("");
                i++;
                if (i < t.Count && t[i].IsName && nameParts.Count > 0 && !t[i - 1].IsP(".")) break;
            }
            // Only the last part of the name is kept, so a schema or database prefix plays no part
            // in finding the procedure, unlike SQL Server.
            var procName = nameParts.Count > 0 ? nameParts[nameParts.Count - 1] : "";
            var args = new List<(List<Tok> expr, bool output)>();
            foreach (var a in Rewriter.SplitTop(t, i, t.Count))
            {
                if (a.Count == 0) continue;
                bool output = a[a.Count - 1].Is("OUTPUT") || a[a.Count - 1].Is("OUT");
                args.Add((a.GetRange(0, a.Count - (output ? 1 : 0)), output));
            }
            var proc = eng.GetProc(procName);
            if (proc == null) throw new SqlError(2812, "Could not find stored procedure '" + procName + "'.");
            var supplied = new Dictionary<string, object>();
            var outMap = new List<(string param, string outer)>();
            for (int ai = 0; ai < args.Count; ai++)
            {
                var a = args[ai];
                if (ai >= proc.Params.Count) throw new SqlError(8144, "Procedure or function " + procName + " has too many arguments specified.");
                string pn = proc.Params[ai].name;
                supplied[pn] = Scalar(a.expr, s);
                // An argument marked OUTPUT is copied back even when the procedure did not declare
                // that parameter OUTPUT, which SQL Server rejects with an error.
                if (a.output && a.expr.Count == 1 && a.expr[0].Kind == TokKind.Var) outMap.Add((pn, a.expr[0].Text));
            }
            var (ret, scope) = CallProc(proc, supplied);
            foreach (var o in outMap) if (scope.Get(o.param) != null) Assign(s, o.outer, scope.Get(o.param).Value);
            if (rcVar != null) Assign(s, rcVar, (long)ret);
        }

        public static void DeclareParams(Scope scope, string decl)
        {
            var toks = Lexer.Lex(decl ?? "");
            foreach (var item in Rewriter.SplitTop(toks, 0, toks.Count))
            {
                if (item.Count < 2 || item[0].Kind != TokKind.Var) continue;
                int k = 1;
                if (item[k].Is("AS")) k++;
                var ct = ParseType(item, ref k);
                scope.Declare(item[0].Text, ct);
            }
        }

        // Runs a procedure with values by (lower-case) parameter name; returns its RETURN value and final scope.
        public (int ret, Scope scope) CallProc(ProcDef proc, Dictionary<string, object> supplied)
        {
            var scope = new Scope();
            foreach (var p in proc.Params)
            {
                if (supplied.TryGetValue(p.name, out var v)) scope.Declare(p.name, p.type, v);
                else if (p.def != null) scope.Declare(p.name, p.type, Scalar(p.def, scope));
                else throw new SqlError(201, "Procedure or function '" + proc.Name + "' expects parameter '" + p.name + "', which was not supplied.");
            }
            foreach (var k in supplied.Keys)
                if (!proc.Params.Any(p => p.name == k)) throw new SqlError(8145, k + " is not a parameter for procedure " + proc.Name + ".");
            int ret = 0;
            procDepth++;
            bool noCount = NoCount; // SET options made inside a procedure end with it
            try { ExecBlock(proc.Body, scope); }
            catch (ReturnSignal r) { ret = r.Value; }
            finally { procDepth--; NoCount = noCount; }
            if (!RpcMode || procDepth > 0) Out.Done(0xFE, TdsConst.DoneMore, 0, 0);
            return (ret, scope);
        }
    }
}
