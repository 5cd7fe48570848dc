// A stand-in for SQL Server for this project's tests and local runs: CREATE/DROP of tables, views and procedures,
// turned into SQLite DDL (procedure text is stored and run by the engine).
using System.Text;

namespace SqlServerStub
{
    public static class Ddl
    {
        /// <summary>
        /// Only the last part of a dotted name is returned, so database and schema prefixes are
        /// dropped and dbo.T and sales.T name the same object, whereas SQL Server keeps objects
        /// apart by schema.
        /// </summary>
        static string Name(List<Tok> t, ref int i)
        {
            var parts = new List<string>();
            while (i < t.Count && (t[i].IsName || t[i].IsP(".")))
            {
                if (t[i].IsName) parts.Add(t[i].Text);
                i++;
                if (i < t.Count && t[i].IsName && !t[i - 1].IsP(".")) break;
            }
            return parts.Count > 0 ? parts[parts.Count - 1] : "";
        }

        static string Join(IEnumerable<Tok> t) => string.Join(" ", t.Select(x => x.ToString()));

        public static void Run(Session ses, Engine eng, List<Tok> t, Scope s)
        {
            var schema = eng.Schema;
            int i = 1;
            var what = t[i].Upper;
            i++;
            if (t[0].Is("DROP"))
            {
                foreach (var part in Rewriter.SplitTop(t, i, t.Count))
                {
                    int k = 0; var nm = Name(part, ref k);
                    // Only TABLE and PROCEDURE/PROC are handled. DROP VIEW and other object kinds
                    // match no case, so nothing is dropped and no error is raised, whereas SQL
                    // Server drops the view.
                    switch (what)
                    {
                        case "TABLE":
                            ses.RunDdlSql("DROP TABLE " + Rewriter.Q(nm));
                            break;
                        case "PROCEDURE": case "PROC":
                            {
                                using var c = schema.Db.CreateCommand();
                                c.CommandText = "DELETE FROM __stub_procs WHERE name = $n"; c.Parameters.AddWithValue("$n", nm);
                                if (c.ExecuteNonQuery() == 0) throw new SqlError(3701, "Cannot drop the procedure '" + nm + "', because it does not exist or you do not have permission.");
                                eng.ForgetProc(nm);
                                break;
                            }
                    }
                }
                schema.Reload();
                return;
            }
            switch (what)
            {
                case "TABLE":
                    {
                        int k = i; var nm = Name(t, ref k);
                        CreateTable(ses, eng, t, i);
                        schema.Refresh(nm);
                        return;
                    }
                case "VIEW":
                    {
                        int k = i; var nm = Name(t, ref k);
                        CreateView(ses, eng, t, i);
                        schema.Refresh(nm);
                        return;
                    }
                case "PROCEDURE": case "PROC":
                    {
                        int k = i; var nm = Name(t, ref k);
                        Engine.ParseProc(t); // syntax check now rather than at the first call
                        using var c = schema.Db.CreateCommand();
                        c.CommandText = "INSERT INTO __stub_procs(name, text) VALUES ($n, $t)";
                        c.Parameters.AddWithValue("$n", nm); c.Parameters.AddWithValue("$t", Join(t));
                        try { c.ExecuteNonQuery(); }
                        catch (Microsoft.Data.Sqlite.SqliteException) { throw new SqlError(2714, "There is already an object named '" + nm + "' in the database."); }
                        eng.ForgetProc(nm);
                        schema.Refresh(nm);
                        return;
                    }
            }
        }

        static string ColumnDef(Engine eng, List<Tok> c)
        {
            var name = c[0].Text;
            bool identity = false;
            var sb = new StringBuilder(Rewriter.Q(name));
            int k = 1;
            int ts = k; k++;
            if (k < c.Count && c[k].IsP("(")) k = Rewriter.Match(c, k) + 1;
            var typeToks = c.GetRange(ts, k - ts);
            var typeName = string.Join("", typeToks.Select(x => x.Text)).ToLowerInvariant().Replace("(max)", "");
            var ct = ColType.FromName(typeName);
            var rest = new List<string>();
            while (k < c.Count)
            {
                var x = c[k];
                // The seed and increment in IDENTITY(seed, increment) are skipped, and the column
                // becomes an SQLite INTEGER PRIMARY KEY AUTOINCREMENT. On an empty table numbering
                // starts at 1 and steps by 1, and the column is always the table's key. SQL Server
                // instead honours the seed and increment and does not make an identity column a
                // key.
                if (x.Is("IDENTITY")) { identity = true; k++; if (k < c.Count && c[k].IsP("(")) k = Rewriter.Match(c, k) + 1; continue; }
                if (x.Is("PRIMARY") && k + 1 < c.Count && c[k + 1].Is("KEY"))
                {
                    k += 2;
                    if (!identity) rest.Add("PRIMARY KEY");
                    else rest.Add("__PK__");
                    continue;
                }
                if (x.Is("DEFAULT"))
                {
                    k++;
                    int ds = k;
                    if (k < c.Count && c[k].IsP("(")) k = Rewriter.Match(c, k) + 1;
                    else { if (k < c.Count && (c[k].IsP("-") || c[k].IsP("+"))) k++; k++; }
                    var rw = new Rewriter(eng.Schema, _ => null);
                    var expr = rw.Rewrite(c, ds, k);
                    rest.Add("DEFAULT " + (expr.StartsWith("(") ? expr : "(" + expr + ")"));
                    continue;
                }
                rest.Add(x.Upper);
                k++;
            }
            if (identity)
            {
                rest.Remove("__PK__");
                return Rewriter.Q(name) + " INTEGER PRIMARY KEY AUTOINCREMENT " + string.Join(" ", rest.Where(r => r != "NULL" && r != "NOT" && r != "PRIMARY KEY"));
            }
            rest.Remove("__PK__");
            sb.Append(" " + (ct == null ? typeName : typeName.Replace(" ", "")));
            if (ct != null && ct.IsText && ct.T == SType.NVarChar) sb.Append(" COLLATE NOCASE");
            if (ct?.T == SType.DateTime) sb.Append(" COLLATE T_DATE");
            if (rest.Count > 0) sb.Append(" " + string.Join(" ", rest));
            return sb.ToString();
        }

        static void CreateTable(Session ses, Engine eng, List<Tok> t, int i)
        {
            var nm = Name(t, ref i);
            if (!t[i].IsP("(")) throw new SqlError(102, "Incorrect syntax near '" + nm + "'.");
            int close = Rewriter.Match(t, i);
            var defs = Rewriter.SplitTop(t, i + 1, close);
            var cols = new List<string>();
            var cons = new List<string>();
            foreach (var d in defs)
            {
                if (d.Count == 0) continue;
                int k = 0;
                if (d[k].Is("PRIMARY"))
                {
                    while (k < d.Count && !d[k].IsP("(")) k++;
                    int m = Rewriter.Match(d, k);
                    var keyCols = Rewriter.SplitTop(d, k + 1, m).Select(z => z[0].Text).ToList();
                    cons.Add("PRIMARY KEY (" + string.Join(", ", keyCols.Select(Rewriter.Q)) + ")");
                    continue;
                }
                cols.Add(ColumnDef(eng, d));
            }
            var sql = "CREATE TABLE " + Rewriter.Q(nm) + " (" + string.Join(", ", cols.Concat(cons)) + ")";
            try { ses.RunDdlSql(sql); }
            catch (Microsoft.Data.Sqlite.SqliteException e) when (e.Message.Contains("already exists"))
            { throw new SqlError(2714, "There is already an object named '" + nm + "' in the database."); }
        }

        static void CreateView(Session ses, Engine eng, List<Tok> t, int i)
        {
            var nm = Name(t, ref i);
            while (i < t.Count && !t[i].Is("AS")) i++;
            i++;
            var body = t.GetRange(i, t.Count - i);
            while (body.Count > 0 && body[body.Count - 1].IsP(";")) body.RemoveAt(body.Count - 1);
            var rw = new Rewriter(eng.Schema, _ => null);
            var sql = rw.Rewrite(body);
            // column type hints for expression columns (CAST, CASE of CASTs, ISNULL of a column)
            var hints = new Dictionary<string, string>();
            var items = Rewriter.SelectItems(body);
            if (items != null)
                for (int k = 0; k < items.Count; k++)
                {
                    var it = items[k];
                    if (it.Count == 0) continue;
                    string alias = AliasOf(it);
                    if (alias == null) continue;
                    var h = rw.ItemHint(it);
                    if (h != null) hints[alias] = TypeName(h);
                }
            try { ses.RunDdlSql("CREATE VIEW " + Rewriter.Q(nm) + " AS " + sql); }
            catch (Microsoft.Data.Sqlite.SqliteException e) when (e.Message.Contains("already exists"))
            { throw new SqlError(2714, "There is already an object named '" + nm + "' in the database."); }
            eng.Schema.SetViewHints(nm, hints);
        }

        static string AliasOf(List<Tok> it)
        {
            var last = it[it.Count - 1];
            if (it.Count >= 2 && it[it.Count - 2].Is("AS")) return last.Text;
            if (it.Count >= 3 && it[1].IsP("=") && it[0].IsName) return it[0].Text;
            if ((last.IsName || last.Kind == TokKind.Str) && (it.Count == 1 || !it[it.Count - 2].IsP("."))) return it.Count == 1 ? last.Text : (last.IsName || last.Kind == TokKind.Str ? last.Text : null);
            if (last.IsName) return last.Text;
            return null;
        }

        static string TypeName(ColType c) => c.T switch
        {
            SType.TinyInt => "tinyint", SType.SmallInt => "smallint", SType.Int => "int", SType.BigInt => "bigint", SType.Bit => "bit",
            SType.Decimal => "decimal(" + c.Prec + "," + c.Scale + ")", SType.Float => "float", SType.Real => "real", SType.DateTime => "datetime",
            SType.Guid => "uniqueidentifier", SType.VarBinary => "varbinary", _ => "nvarchar"
        };
    }
}
