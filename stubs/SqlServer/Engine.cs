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
        public string Proc;
        public object ErrorMessage, ErrorNumber;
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
    sealed class LoopSignal : Exception { public bool Break; public LoopSignal(bool b) { Break = b; } }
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

        // CREATE [OR ALTER] PROC[EDURE] name [(] @p type [= default] [OUT|OUTPUT], ... [)] [WITH ...] AS body
        public static ProcDef ParseProc(List<Tok> t)
        {
            int i = 1;
            if (t[i].Is("OR")) i += 2;
            i++; // PROC/PROCEDURE
            int st = i;
            var parts = new List<string>();
            while (i < t.Count && (t[i].IsName || t[i].IsP(".")) && !(t[i].Is("AS") && parts.Count > 0)) { if (t[i].IsName) parts.Add(t[i].Text); i++; }
            var def = new ProcDef { Name = parts.Count > 0 ? parts[parts.Count - 1] : "" };
            if (i < t.Count && t[i].IsP(";")) i += 2;
            int end = i;
            while (end < t.Count && !t[end].Is("AS")) { if (t[end].IsP("(")) end = Rewriter.Match(t, end); end++; }
            int ps = i, pe = end;
            // WITH RECOMPILE / EXECUTE AS before AS
            for (int k = ps; k < pe; k++) if (t[k].Is("WITH")) { pe = k; break; }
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
                    if (item[k].IsP("=")) { k++; int ds = k; while (k < item.Count && !item[k].Is("OUTPUT") && !item[k].Is("OUT") && !item[k].Is("READONLY")) k++; dflt = item.GetRange(ds, k - ds); continue; }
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
        public bool NoCount, FmtOnly;
        public string Database;
        int procDepth;
        public bool RpcMode;
        public Func<bool> AttentionPending = () => false;
        public bool HadError;
        public TryDepthCounter Try = new TryDepthCounter();
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public sealed class TryDepthCounter { public int Depth; }

        public Session(Engine e) { eng = e; }

        // A pooled connection was handed to a new user: options back to their defaults, open transaction rolled back.
        public void Reset()
        {
            NoCount = false; FmtOnly = false;
            if (TranCount > 0) RollbackTran();
        }

        byte DoneToken => procDepth > 0 || RpcMode ? (byte)0xFF : (byte)0xFD;

        // ---------- transactions ----------
        public void BeginTran()
        {
            if (TranCount == 0)
            {
                if (!Monitor.TryEnter(eng.Lock, TimeSpan.FromSeconds(60))) throw new SqlError(1222, "Lock request time out period exceeded.");
                Raw("BEGIN");
                TranId = eng.NewTranId();
                Out.EnvChangeBytes(8, BitConverter.GetBytes(TranId), new byte[0]);
            }
            TranCount++;
        }

        public void CommitTran()
        {
            if (TranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            TranCount--;
            if (TranCount == 0)
            {
                try { Raw("COMMIT"); }
                finally { Out.EnvChangeBytes(9, new byte[0], BitConverter.GetBytes(TranId)); Monitor.Exit(eng.Lock); }
            }
        }

        public void RollbackTran()
        {
            if (TranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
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
            catch (LoopSignal) { }
        }

        public bool LogErrors;
        public string LastError;

        public void Error(SqlError e)
        {
            HadError = true;
            LastError = e.Message;
            Out.Message(true, e.Number, e.State, e.Class, e.Message, procDepth > 0 ? "" : "", 1);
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
                case WhileNode w:
                    for (int guard = 0; guard < 1000000 && Truth(w.Cond, s); guard++)
                    {
                        try { Exec(w.Body, s); }
                        catch (LoopSignal ls) { if (ls.Break) break; }
                    }
                    return;
                case TryNode tn:
                    try { Try.Depth++; ExecBlock(tn.Try, s); }
                    catch (Exception ex) when (ex is SqlError || ex is SqliteException || ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                    {
                        Try.Depth--;
                        var e = Map(ex);
                        s.ErrorMessage = e.Message; s.ErrorNumber = (long)e.Number;
                        ExecBlock(tn.Catch, s);
                        return;
                    }
                    Try.Depth--;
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
            if (sql.IndexOf("sys_", StringComparison.OrdinalIgnoreCase) >= 0 || sql.IndexOf("information_schema_", StringComparison.OrdinalIgnoreCase) >= 0) schema.EnsureCatalog();
            var c = Db.CreateCommand();
            c.CommandText = sql;
            foreach (var v in rw.Vars)
            {
                object val;
                switch (v)
                {
                    case "@__rowcount": val = RowCount; break;
                    case "@__identity": val = Identity == 0 ? null : (object)Identity; break;
                    case "@__trancount": val = (long)TranCount; break;
                    case "@__error": val = 0L; break;
                    case "@__version": val = "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64) (stand-in over SQLite)"; break;
                    case "@__spid": val = 51L; break;
                    case "@__servername": val = "STUB"; break;
                    case "@__fetch": val = -1L; break;
                    case "@__language": val = "us_english"; break;
                    case "@__maxprec": val = 38L; break;
                    case "@__datefirst": val = 7L; break;
                    case "@__error_message": val = s.ErrorMessage; break;
                    case "@__error_number": val = s.ErrorNumber; break;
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
            if (f.Is("SELECT") || f.Is("WITH") || f.IsP("(")) { Select(t, s); return; }
            if (f.Is("INSERT") || f.Is("UPDATE") || f.Is("DELETE") || f.Is("MERGE")) { Dml(t, s); return; }
            if (f.Is("CREATE") || f.Is("ALTER") || f.Is("DROP") || f.Is("TRUNCATE")) { Ddl.Run(this, eng, t, s); return; }
            if (f.Is("GRANT") || f.Is("DENY") || f.Is("REVOKE") || f.Is("USE") || f.Is("CHECKPOINT") || f.Is("DBCC")) return;
            throw new SqlError(102, "Incorrect syntax near '" + f.Text + "'.");
        }

        public int RunDdlSql(string sql)
        {
            if (Engine.Verbose) Console.Error.WriteLine("[sqlite] " + sql);
            using var c = Db.CreateCommand(); c.CommandText = sql; return c.ExecuteNonQuery();
        }

        void Dml(List<Tok> t, Scope s)
        {
            // INSERT INTO t EXEC proc: run the procedure and insert its first result set
            int execAt = t.FindIndex(x => x.Is("EXEC") || x.Is("EXECUTE"));
            if (t[0].Is("INSERT") && execAt > 0)
            {
                var capture = new List<List<object[]>>();
                var saved = Out; Out = new TdsOut();
                collect = capture;
                try { ExecKw(new KwNode { Kw = "EXEC", Toks = t.GetRange(execAt + 1, t.Count - execAt - 1) }, s); }
                finally { collect = null; Out = saved; }
                var head = NewRewriter(s).Rewrite(t.GetRange(0, execAt));
                long total = 0;
                if (capture.Count > 0)
                    foreach (var row in capture[0])
                    {
                        var sql = head + " VALUES (" + string.Join(",", row.Select((_, i) => "$v" + i)) + ")";
                        using var c = Db.CreateCommand(); c.CommandText = sql;
                        for (int i = 0; i < row.Length; i++) c.Parameters.AddWithValue("$v" + i, row[i] ?? DBNull.Value);
                        total += c.ExecuteNonQuery();
                    }
                RowCount = total;
                Done(TdsConst.CmdInsert, total, true);
                return;
            }
            var rw = NewRewriter(s);
            var text = rw.Rewrite(t);
            if (FmtOnly) return;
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

        List<List<object[]>> collect; // when set, result sets are captured (INSERT ... EXEC)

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
            // SELECT ... INTO #t FROM ...
            var rw = NewRewriter(s);
            var sql = rw.Rewrite(t);
            using var cmd = Command(sql, rw, s);
            using var r = cmd.ExecuteReader();
            var rows = new List<object[]>();
            if (!FmtOnly)
                while (r.Read()) { var a = new object[r.FieldCount]; r.GetValues(a); for (int i = 0; i < a.Length; i++) if (a[i] is DBNull) a[i] = null; rows.Add(a); }
            var cols = TypeColumns(r, rows, rw, items);
            RowCount = rows.Count;
            if (collect != null) { collect.Add(rows); return; }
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
                        if (item[i].Is("TABLE") || item[i].Is("CURSOR")) throw new SqlError(102, "The SQL Server stand-in does not support table variables or cursors.");
                        var ct = ParseType(item, ref i);
                        object val = null;
                        if (i < item.Count && item[i].IsP("=")) val = Scalar(item.GetRange(i + 1, item.Count - i - 1), s);
                        s.Declare(item[0].Text, ct, val);
                    }
                    return;
                case "SET":
                    {
                        if (t.Count == 0) return;
                        if (t[0].Kind == TokKind.Var && t.Count > 2)
                        {
                            var op = t[1].Text;
                            var expr = t.GetRange(2, t.Count - 2);
                            if (op.Length == 2 && op[1] == '=')
                                expr = new List<Tok> { t[0], new Tok(TokKind.Op, op.Substring(0, 1)), new Tok(TokKind.Punct, "(") }.Concat(expr).Concat(new[] { new Tok(TokKind.Punct, ")") }).ToList();
                            Assign(s, t[0].Text, Scalar(expr, s));
                            RowCount = 1;
                            return;
                        }
                        var opt = t[0].Upper;
                        bool on = t.Count > 1 && t[t.Count - 1].Is("ON");
                        if (opt == "NOCOUNT") NoCount = on;
                        else if (opt == "FMTONLY") FmtOnly = on;
                        return;
                    }
                case "PRINT":
                    Out.Message(false, 0, 1, 0, Convert.ToString(Scalar(t, s), Inv) ?? "", "", 1);
                    return;
                case "RAISERROR":
                    {
                        int st = t.Count > 0 && t[0].IsP("(") ? 1 : 0;
                        int en = st == 1 ? Rewriter.Match(t, 0) : t.Count;
                        var args = Rewriter.SplitTop(t, st, en);
                        var msgv = Scalar(args[0], s);
                        string msg = msgv is long ln ? "Error " + ln : Convert.ToString(msgv, Inv) ?? "";
                        long sev = args.Count > 1 ? Convert.ToInt64(Scalar(args[1], s) ?? 16L) : 16;
                        long state = args.Count > 2 ? Convert.ToInt64(Scalar(args[2], s) ?? 1L) : 1;
                        int ai = 3;
                        msg = System.Text.RegularExpressions.Regex.Replace(msg, @"%[-+ 0#]*\d*(?:\.\d+)?(?:h|l)?[sdiuxXo]", m =>
                            ai < args.Count ? Convert.ToString(Scalar(args[ai++], s), Inv) ?? "(null)" : m.Value);
                        var err = new SqlError(50000, msg, (byte)Math.Min(25, sev)) { State = (byte)state };
                        if (sev < 11) { Out.Message(false, 50000, (byte)state, (byte)sev, msg, "", 1); return; }
                        if (Try.Depth > 0) throw err;
                        Error(err);
                        return;
                    }
                case "THROW":
                    {
                        if (t.Count == 0) throw new SqlError(Convert.ToInt32(s.ErrorNumber ?? 50000L), Convert.ToString(s.ErrorMessage) ?? "");
                        var args = Rewriter.SplitTop(t, 0, t.Count);
                        var num = Convert.ToInt32(Scalar(args[0], s));
                        var msg = Convert.ToString(Scalar(args[1], s), Inv);
                        throw new SqlError(num, msg);
                    }
                case "RETURN":
                    throw new ReturnSignal(t.Count > 0 ? Convert.ToInt32(Scalar(t, s) ?? 0L) : 0);
                case "BREAK": throw new LoopSignal(true);
                case "CONTINUE": throw new LoopSignal(false);
                case "BEGINTRAN": BeginTran(); return;
                case "COMMIT": CommitTran(); return;
                case "ROLLBACK": RollbackTran(); return;
                case "USE": return;
                case "EXEC": Execute(t, s); return;
            }
        }

        // EXEC [@rc =] proc args | EXEC (string) | EXEC sp_executesql ...
        void Execute(List<Tok> t, Scope s)
        {
            if (t.Count == 0) return;
            int i = 0;
            string rcVar = null;
            if (t[0].Kind == TokKind.Var && t.Count > 1 && t[1].IsP("=")) { rcVar = t[0].Text; i = 2; }
            if (t[i].IsP("("))
            {
                var text = Convert.ToString(Scalar(t.GetRange(i, t.Count - i), s), Inv);
                RunNested(text, new Scope());
                return;
            }
            var nameParts = new List<string>();
            if (t[i].Kind == TokKind.Var && rcVar == null && (i + 1 >= t.Count || !t[i + 1].IsP("=")))
            {
                // EXEC @sql  (dynamic)
                RunNested(Convert.ToString(s.Get(t[i].Text)?.Value, Inv), new Scope());
                return;
            }
            while (i < t.Count && (t[i].IsName || t[i].IsP(".")))
            {
                if (t[i].IsName) nameParts.Add(t[i].Text); else if (i + 1 < t.Count && t[i + 1].IsP(".")) nameParts.Add("");
                i++;
                if (i < t.Count && t[i].IsName && nameParts.Count > 0 && !t[i - 1].IsP(".")) break;
            }
            var procName = nameParts.Count > 0 ? nameParts[nameParts.Count - 1] : "";
            if (i < t.Count && t[i].IsP(";")) { i++; while (i < t.Count && t[i].Kind == TokKind.Num) i++; }
            var args = new List<(string name, List<Tok> expr, bool output)>();
            foreach (var a in Rewriter.SplitTop(t, i, t.Count))
            {
                if (a.Count == 0) continue;
                string pn = null; int k = 0;
                if (a.Count > 2 && a[0].Kind == TokKind.Var && a[1].IsP("=")) { pn = a[0].Text.ToLowerInvariant(); k = 2; }
                bool output = a[a.Count - 1].Is("OUTPUT") || a[a.Count - 1].Is("OUT");
                var ex = a.GetRange(k, a.Count - k - (output ? 1 : 0));
                args.Add((pn, ex, output));
            }
            if (procName.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var stmt = Convert.ToString(Scalar(args[0].expr, s), Inv);
                var inner = new Scope();
                var outs = new List<(string inner, string outer)>();
                if (args.Count > 1)
                {
                    DeclareParams(inner, Convert.ToString(Scalar(args[1].expr, s), Inv));
                    int pos = 0;
                    var declared = inner.Vars.Keys.ToList();
                    foreach (var a in args.Skip(2))
                    {
                        var target = a.name ?? (pos < declared.Count ? declared[pos] : null); pos++;
                        if (target == null) continue;
                        var v = inner.Get(target);
                        if (v == null) throw new SqlError(8145, target + " is not a parameter for procedure sp_executesql.");
                        v.Value = v.Type.Coerce(ArgValue(a.expr, s));
                        if (a.output && a.expr.Count == 1 && a.expr[0].Kind == TokKind.Var) outs.Add((target, a.expr[0].Text));
                    }
                }
                RunNested(stmt, inner);
                foreach (var o in outs) Assign(s, o.outer, inner.Get(o.inner).Value);
                return;
            }
            var proc = eng.GetProc(procName);
            if (proc == null) throw new SqlError(2812, "Could not find stored procedure '" + procName + "'.");
            var supplied = new Dictionary<string, object>();
            var outMap = new List<(string param, string outer)>();
            for (int ai = 0; ai < args.Count; ai++)
            {
                var a = args[ai];
                string pn = a.name;
                if (pn == null)
                {
                    if (ai >= proc.Params.Count) throw new SqlError(8144, "Procedure or function " + procName + " has too many arguments specified.");
                    pn = proc.Params[ai].name;
                }
                if (a.expr.Count == 1 && a.expr[0].Is("DEFAULT")) continue;
                supplied[pn] = ArgValue(a.expr, s);
                if (a.output && a.expr.Count == 1 && a.expr[0].Kind == TokKind.Var) outMap.Add((pn, a.expr[0].Text));
            }
            var (ret, scope) = CallProc(proc, supplied);
            foreach (var o in outMap) if (scope.Get(o.param) != null) Assign(s, o.outer, scope.Get(o.param).Value);
            if (rcVar != null) Assign(s, rcVar, (long)ret);
        }

        object ArgValue(List<Tok> expr, Scope s)
        {
            // an unquoted identifier argument is a string
            if (expr.Count == 1 && expr[0].Kind == TokKind.Ident && !expr[0].Is("NULL")) return expr[0].Text;
            return Scalar(expr, s);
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

        void RunNested(string sql, Scope inner)
        {
            var block = Parser.ParseBatch(Lexer.Lex(sql ?? ""));
            try { ExecBlock(block, inner); }
            catch (ReturnSignal) { }
        }

        // Runs a procedure with values by (lower-case) parameter name; returns its RETURN value and final scope.
        public (int ret, Scope scope) CallProc(ProcDef proc, Dictionary<string, object> supplied)
        {
            var scope = new Scope { Proc = proc.Name };
            foreach (var p in proc.Params)
            {
                if (supplied.TryGetValue(p.name, out var v)) scope.Declare(p.name, p.type, v);
                else if (p.def != null) scope.Declare(p.name, p.type, p.def.Count == 1 && p.def[0].Kind == TokKind.Ident && !p.def[0].Is("NULL") ? p.def[0].Text : Scalar(p.def, scope));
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
