// A stand-in for SQL Server for this project's tests and local runs: CREATE/ALTER/DROP of tables, views, indexes
// and procedures, turned into SQLite DDL (procedure text is stored and run by the engine).
using System.Text;

namespace SqlServerStub
{
    public static class Ddl
    {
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
            bool create = t[0].Is("CREATE"), alter = t[0].Is("ALTER");
            if (t[0].Is("TRUNCATE"))
            {
                i = 2; var tn = Name(t, ref i);
                ses.RunDdlSql("DELETE FROM " + Rewriter.Q(tn));
                return;
            }
            if (create && t[i].Is("OR") && t[i + 1].Is("ALTER")) { i += 2; alter = true; }
            var what = t[i].Upper;
            if (what == "UNIQUE" || what == "CLUSTERED" || what == "NONCLUSTERED")
            {
                bool unique = false;
                while (i < t.Count && !t[i].Is("INDEX")) { if (t[i].Is("UNIQUE")) unique = true; i++; }
                i++;
                if (create) CreateIndex(ses, t, i, unique);
                return;
            }
            i++;
            if (t[0].Is("DROP"))
            {
                bool ifExists = false;
                if (t[i].Is("IF") && t[i + 1].Is("EXISTS")) { ifExists = true; i += 2; }
                foreach (var part in Rewriter.SplitTop(t, i, t.Count))
                {
                    int k = 0; var nm = Name(part, ref k);
                    switch (what)
                    {
                        case "TABLE": case "VIEW":
                            ses.RunDdlSql("DROP " + what + (ifExists ? " IF EXISTS " : " ") + Rewriter.Q(nm));
                            if (what == "VIEW") schema.SetViewHints(nm, new Dictionary<string, string>());
                            break;
                        case "PROCEDURE": case "PROC":
                            {
                                using var c = schema.Db.CreateCommand();
                                c.CommandText = "DELETE FROM __stub_procs WHERE name = $n"; c.Parameters.AddWithValue("$n", nm);
                                if (c.ExecuteNonQuery() == 0 && !ifExists) throw new SqlError(3701, "Cannot drop the procedure '" + nm + "', because it does not exist or you do not have permission.");
                                eng.ForgetProc(nm);
                                break;
                            }
                        case "INDEX":
                            {
                                string tbl = "";
                                if (k < part.Count && part[k].Is("ON")) { k++; tbl = Name(part, ref k); }
                                ses.RunDdlSql("DROP INDEX IF EXISTS " + Rewriter.Q((tbl == "" ? "" : tbl + "_") + nm));
                                break;
                            }
                        default: break; // functions, triggers, types, users: nothing to drop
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
                        if (alter) AlterTable(ses, eng, t, i);
                        else CreateTable(ses, eng, t, i);
                        schema.Refresh(nm);
                        return;
                    }
                case "VIEW":
                    {
                        int k = i; var nm = Name(t, ref k);
                        CreateView(ses, eng, t, i, alter);
                        schema.Refresh(nm);
                        return;
                    }
                case "PROCEDURE": case "PROC":
                    {
                        int k = i; var nm = Name(t, ref k);
                        Engine.ParseProc(t); // syntax check now rather than at the first call
                        using var c = schema.Db.CreateCommand();
                        c.CommandText = (alter ? "INSERT OR REPLACE" : "INSERT") + " INTO __stub_procs(name, text) VALUES ($n, $t)";
                        c.Parameters.AddWithValue("$n", nm); c.Parameters.AddWithValue("$t", Join(t));
                        try { c.ExecuteNonQuery(); }
                        catch (Microsoft.Data.Sqlite.SqliteException) { throw new SqlError(2714, "There is already an object named '" + nm + "' in the database."); }
                        eng.ForgetProc(nm);
                        schema.Refresh(nm);
                        return;
                    }
                case "INDEX":
                    if (create) CreateIndex(ses, t, i, false);
                    return;
                case "FUNCTION":
                    throw new SqlError(102, "The SQL Server stand-in does not support CREATE FUNCTION.");
                default:
                    return; // TRIGGER, SCHEMA, USER, LOGIN, ROLE, TYPE, STATISTICS: accepted and ignored
            }
        }

        static void CreateIndex(Session ses, List<Tok> t, int i, bool unique)
        {
            var nm = Name(t, ref i);
            if (!t[i].Is("ON")) return;
            i++;
            var tbl = Name(t, ref i);
            if (!t[i].IsP("(")) return;
            int close = Rewriter.Match(t, i);
            var cols = Rewriter.SplitTop(t, i + 1, close).Select(c => Rewriter.Q(c[0].Text) + (c.Count > 1 && c[1].Is("DESC") ? " DESC" : ""));
            ses.RunDdlSql("CREATE " + (unique ? "UNIQUE " : "") + "INDEX IF NOT EXISTS " + Rewriter.Q(tbl + "_" + nm) + " ON " + Rewriter.Q(tbl) + " (" + string.Join(", ", cols) + ")");
        }

        static string ColumnDef(Engine eng, List<Tok> c, out bool identity, out string name)
        {
            name = c[0].Text;
            identity = false;
            var sb = new StringBuilder(Rewriter.Q(name));
            int k = 1;
            if (k < c.Count && c[k].Is("AS")) // computed column
            {
                var rw = new Rewriter(eng.Schema, _ => null);
                sb.Append(" GENERATED ALWAYS AS (" + rw.Rewrite(c, k + 1, c.Count) + ") VIRTUAL");
                return sb.ToString();
            }
            int ts = k; k++;
            if (k < c.Count && c[k].IsP("(")) k = Rewriter.Match(c, k) + 1;
            var typeToks = c.GetRange(ts, k - ts);
            var typeName = string.Join("", typeToks.Select(x => x.Text)).ToLowerInvariant().Replace("(max)", "");
            var ct = ColType.FromName(typeName);
            var rest = new List<string>();
            bool collate = false;
            while (k < c.Count)
            {
                var x = c[k];
                if (x.Is("IDENTITY")) { identity = true; k++; if (k < c.Count && c[k].IsP("(")) k = Rewriter.Match(c, k) + 1; continue; }
                if (x.Is("PRIMARY") && k + 1 < c.Count && c[k + 1].Is("KEY"))
                {
                    k += 2; while (k < c.Count && (c[k].Is("CLUSTERED") || c[k].Is("NONCLUSTERED") || c[k].Is("ASC") || c[k].Is("DESC"))) k++;
                    if (!identity) rest.Add("PRIMARY KEY");
                    else rest.Add("__PK__");
                    continue;
                }
                if (x.Is("ROWGUIDCOL") || x.Is("SPARSE") || x.Is("FILESTREAM")) { k++; continue; }
                if (x.Is("COLLATE")) { collate = true; rest.Add(x.Text + " " + (c[k + 1].Text.Contains("_CS_") ? "BINARY" : "NOCASE")); k += 2; continue; }
                if (x.Is("CONSTRAINT")) { k += 2; continue; }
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
                if (x.Is("CHECK") && k + 1 < c.Count && c[k + 1].IsP("(")) { k = Rewriter.Match(c, k + 1) + 1; continue; }
                if (x.Is("REFERENCES"))
                {
                    k++; var nm = Name(c, ref k);
                    var s = "REFERENCES " + Rewriter.Q(nm);
                    if (k < c.Count && c[k].IsP("(")) { int m = Rewriter.Match(c, k); s += " (" + string.Join(", ", Rewriter.SplitTop(c, k + 1, m).Select(z => Rewriter.Q(z[0].Text))) + ")"; k = m + 1; }
                    rest.Add(s);
                    continue;
                }
                if (x.Is("FOREIGN") && k + 1 < c.Count && c[k + 1].Is("KEY")) { k += 2; continue; }
                if (x.Is("ON") && k + 1 < c.Count && (c[k + 1].Is("DELETE") || c[k + 1].Is("UPDATE")))
                {
                    var s = "ON " + c[k + 1].Upper; k += 2;
                    while (k < c.Count && (c[k].Is("CASCADE") || c[k].Is("NO") || c[k].Is("ACTION") || c[k].Is("SET") || c[k].Is("NULL") || c[k].Is("DEFAULT"))) s += " " + c[k++].Upper;
                    rest.Add(s); continue;
                }
                if (x.Is("NOT") && k + 1 < c.Count && c[k + 1].Is("FOR")) { k += 3; continue; } // NOT FOR REPLICATION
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
            if (ct != null && ct.IsText && ct.T == SType.NVarChar && !collate) sb.Append(" COLLATE NOCASE");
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
            string identityCol = null;
            foreach (var d in defs)
            {
                if (d.Count == 0) continue;
                int k = 0;
                string cname = null;
                if (d[0].Is("CONSTRAINT")) { cname = d[1].Text; k = 2; }
                if (d[k].Is("PRIMARY") || d[k].Is("UNIQUE") || d[k].Is("FOREIGN") || d[k].Is("CHECK") || d[k].Is("INDEX"))
                {
                    if (d[k].Is("INDEX") || d[k].Is("CHECK")) continue;
                    var kind = d[k].Is("PRIMARY") ? "PRIMARY KEY" : d[k].Is("UNIQUE") ? "UNIQUE" : "FOREIGN KEY";
                    while (k < d.Count && !d[k].IsP("(")) k++;
                    int m = Rewriter.Match(d, k);
                    var keyCols = Rewriter.SplitTop(d, k + 1, m).Select(z => z[0].Text).ToList();
                    var s = (cname != null ? "CONSTRAINT " + Rewriter.Q(cname) + " " : "") + kind + " (" + string.Join(", ", keyCols.Select(Rewriter.Q)) + ")";
                    k = m + 1;
                    if (kind == "FOREIGN KEY")
                    {
                        while (k < d.Count && !d[k].Is("REFERENCES")) k++;
                        if (k < d.Count)
                        {
                            k++; var rt = Name(d, ref k);
                            s += " REFERENCES " + Rewriter.Q(rt);
                            if (k < d.Count && d[k].IsP("(")) { int m2 = Rewriter.Match(d, k); s += " (" + string.Join(", ", Rewriter.SplitTop(d, k + 1, m2).Select(z => Rewriter.Q(z[0].Text))) + ")"; k = m2 + 1; }
                            while (k + 1 < d.Count && d[k].Is("ON")) { s += " ON " + d[k + 1].Upper; k += 2; while (k < d.Count && !d[k].Is("ON")) s += " " + d[k++].Upper; }
                        }
                    }
                    if (kind == "PRIMARY KEY" && identityCol != null && keyCols.Count == 1 && keyCols[0].Equals(identityCol, StringComparison.OrdinalIgnoreCase)) continue;
                    cons.Add(s);
                    continue;
                }
                cols.Add(ColumnDef(eng, d, out bool ident, out string colName));
                if (ident) identityCol = colName;
            }
            // a table-level key that named the identity column before it was seen
            cons.RemoveAll(c => identityCol != null && c.EndsWith("PRIMARY KEY (" + Rewriter.Q(identityCol) + ")", StringComparison.OrdinalIgnoreCase));
            var sql = (nm.StartsWith("#") ? "CREATE TEMP TABLE " : "CREATE TABLE ") + Rewriter.Q(nm) + " (" + string.Join(", ", cols.Concat(cons)) + ")";
            try { ses.RunDdlSql(sql); }
            catch (Microsoft.Data.Sqlite.SqliteException e) when (e.Message.Contains("already exists"))
            { throw new SqlError(2714, "There is already an object named '" + nm + "' in the database."); }
        }

        static void AlterTable(Session ses, Engine eng, List<Tok> t, int i)
        {
            var nm = Name(t, ref i);
            if (i < t.Count && t[i].Is("WITH")) i += 2; // WITH CHECK / NOCHECK
            if (i >= t.Count) return;
            if (t[i].Is("ADD"))
            {
                i++;
                foreach (var d in Rewriter.SplitTop(t, i, t.Count))
                {
                    if (d.Count == 0 || d[0].Is("CONSTRAINT") || d[0].Is("PRIMARY") || d[0].Is("FOREIGN") || d[0].Is("UNIQUE") || d[0].Is("CHECK") || d[0].Is("DEFAULT")) continue;
                    ses.RunDdlSql("ALTER TABLE " + Rewriter.Q(nm) + " ADD COLUMN " + ColumnDef(eng, d, out _, out _));
                }
                return;
            }
            if (t[i].Is("DROP") && i + 1 < t.Count && t[i + 1].Is("COLUMN"))
            {
                foreach (var d in Rewriter.SplitTop(t, i + 2, t.Count)) ses.RunDdlSql("ALTER TABLE " + Rewriter.Q(nm) + " DROP COLUMN " + Rewriter.Q(d[0].Text));
                return;
            }
            // ALTER COLUMN, CHECK/NOCHECK CONSTRAINT, DROP CONSTRAINT: no effect on the stand-in
        }

        static void CreateView(Session ses, Engine eng, List<Tok> t, int i, bool alter)
        {
            var nm = Name(t, ref i);
            List<string> colNames = null;
            if (t[i].IsP("(")) { int m = Rewriter.Match(t, i); colNames = Rewriter.SplitTop(t, i + 1, m).Select(z => z[0].Text).ToList(); i = m + 1; }
            while (i < t.Count && !t[i].Is("AS")) i++;
            i++;
            var body = t.GetRange(i, t.Count - i);
            while (body.Count > 0 && body[body.Count - 1].IsP(";")) body.RemoveAt(body.Count - 1);
            var rw = new Rewriter(eng.Schema, _ => null);
            var sql = rw.Rewrite(body);
            // column type hints for expression columns (CAST/CONVERT, CASE of CASTs, ISNULL of a column)
            var hints = new Dictionary<string, string>();
            var items = Rewriter.SelectItems(body);
            if (items != null)
                for (int k = 0; k < items.Count; k++)
                {
                    var it = items[k];
                    if (it.Count == 0) continue;
                    string alias = colNames != null && k < colNames.Count ? colNames[k] : AliasOf(it);
                    if (alias == null) continue;
                    var h = rw.ItemHint(it);
                    if (h != null) hints[alias] = TypeName(h);
                }
            if (alter) ses.RunDdlSql("DROP VIEW IF EXISTS " + Rewriter.Q(nm));
            var cols = colNames != null ? " (" + string.Join(", ", colNames.Select(Rewriter.Q)) + ")" : "";
            try { ses.RunDdlSql("CREATE VIEW " + Rewriter.Q(nm) + cols + " AS " + sql); }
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
