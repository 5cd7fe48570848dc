// A stand-in for SQL Server for this project's tests and local runs: rewrites one T-SQL statement or expression
// into SQLite's dialect (a pragmatic token rewriter, not a full parser).
using System.Text;

namespace SqlServerStub
{
    /// <summary>
    /// Turns a token list into SQLite text in one left-to-right pass, collecting the variables and
    /// object names it meets in Vars and Objects, with function arguments rewritten by nested
    /// Rewriters whose sets are merged back. Whether an operand is text, and the type of a select
    /// item, is judged from token shapes and schema lookups by name, not by SQL Server's type
    /// rules.
    /// </summary>
    public sealed class Rewriter
    {
        readonly Schema schema;
        readonly Func<string, ColType> varType;
        public readonly HashSet<string> Vars = new HashSet<string>();   // lower-case @names used (incl. @__identity)
        public readonly HashSet<string> Objects = new HashSet<string>(StringComparer.OrdinalIgnoreCase); // object names seen

        public Rewriter(Schema s, Func<string, ColType> varType) { schema = s; this.varType = varType; }

        static readonly Dictionary<string, string> Renamed = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["ISNULL"] = "ifnull", ["NEWID"] = "t_newid", ["SERVERPROPERTY"] = "t_serverproperty"
        };

        static readonly HashSet<string> StringFuncs = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "LTRIM", "RTRIM", "REPLACE", "NEWID" };

        public static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        // Joins a name chain: drops server/database/dbo parts, maps sys.* to the catalog tables.
        static List<string> NameChain(List<Tok> t, ref int i)
        {
            var parts = new List<string> { t[i].Text };
            int j = i + 1;
            while (j < t.Count && t[j].IsP("."))
            {
                if (j + 1 < t.Count && t[j + 1].IsP(".")) { parts.Add(""); j++; continue; }
                if (j + 1 < t.Count && (t[j + 1].IsName || t[j + 1].IsP("*") || t[j + 1].Kind == TokKind.Ident)) { parts.Add(t[j + 1].Kind == TokKind.Op ? "*" : t[j + 1].Text); j += 2; }
                else break;
            }
            i = j - 1;
            return parts;
        }

        public static string ObjName(string raw)
        {
            var toks = Lexer.Lex(raw ?? "");
            if (toks.Count == 0) return raw;
            int i = 0;
            var parts = NameChain(toks, ref i);
            return Normalize(parts, out _);
        }

        static string Normalize(List<string> parts, out bool qualifiedColumn)
        {
            qualifiedColumn = false;
            if (parts.Count == 1) return parts[0];
            for (int k = 0; k < parts.Count - 1; k++)
            {
                var p = parts[k];
                if (p.Equals("sys", StringComparison.OrdinalIgnoreCase))
                {
                    var n = p.ToLowerInvariant() + "_" + parts[k + 1].ToLowerInvariant();
                    var rest = parts.Skip(k + 2).ToList(); rest.Insert(0, n);
                    return string.Join(".", rest.Select(Q));
                }
                if (p.Equals("dbo", StringComparison.OrdinalIgnoreCase) || p == "")
                {
                    var rest = parts.Skip(k + 1).ToList();
                    return string.Join(".", rest.Select(x => x == "*" ? "*" : Q(x)));
                }
            }
            qualifiedColumn = true;
            return string.Join(".", parts.Select(x => x == "*" ? "*" : Q(x)));
        }

        public static int Match(List<Tok> t, int open)
        {
            int d = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].IsP("(")) d++;
                else if (t[i].IsP(")")) { d--; if (d == 0) return i; }
            }
            return t.Count - 1;
        }

        public static List<List<Tok>> SplitTop(List<Tok> t, int from, int to, string sep = ",")
        {
            var res = new List<List<Tok>>();
            var cur = new List<Tok>();
            int d = 0;
            for (int i = from; i < to; i++)
            {
                if (t[i].IsP("(")) d++;
                if (t[i].IsP(")")) d--;
                if (d == 0 && t[i].IsP(sep)) { res.Add(cur); cur = new List<Tok>(); continue; }
                cur.Add(t[i]);
            }
            if (cur.Count > 0 || res.Count > 0) res.Add(cur);
            return res;
        }

        public string Rewrite(List<Tok> t) => Rewrite(t, 0, t.Count);

        // Maps a CAST target type to an SQLite expression around `inner`.
        string CastTo(string inner, List<Tok> typeToks)
        {
            var tn = string.Join("", typeToks.Select(x => x.Text)).ToLowerInvariant();
            var lenMatch = System.Text.RegularExpressions.Regex.Match(tn, @"^n?(var)?char\((\d+)\)$");
            if (lenMatch.Success)
                return "substr(t_tostring(" + inner + "), 1, " + lenMatch.Groups[2].Value + ")";
            var ct = ColType.FromName(tn.Replace("(max)", ""));
            if (ct == null) return "CAST(" + inner + " AS TEXT)";
            switch (ct.T)
            {
                case SType.DateTime: return "t_todatetime(" + inner + ")";
                case SType.Guid: return "upper(CAST(" + inner + " AS TEXT))";
                case SType.Bit: return "t_tobit(" + inner + ")";
                // A decimal target becomes a rounded double, so digits past about 15 significant
                // ones are lost and precision is never checked, unlike SQL Server's exact decimal,
                // which raises an overflow error when a value does not fit.
                case SType.Decimal: return "round(CAST(" + inner + " AS REAL), " + ct.Scale + ")";
                case SType.Float: case SType.Real: return "CAST(" + inner + " AS REAL)";
                case SType.NVarChar: return "t_tostring(" + inner + ")";
                case SType.VarBinary: return "CAST(" + inner + " AS BLOB)";
                default: return "t_toint(" + inner + ")";
            }
        }

        bool IsStringy(List<Tok> t, int i, bool left)
        {
            if (i < 0 || i >= t.Count) return false;
            var x = t[i];
            if (x.Kind == TokKind.Str) return true;
            if (x.Kind == TokKind.Var) { var vt = varType(x.Text.ToLowerInvariant()); return vt != null && vt.IsText; }
            if (left && x.IsP(")"))
            {
                int d = 0, j = i;
                for (; j >= 0; j--) { if (t[j].IsP(")")) d++; else if (t[j].IsP("(")) { d--; if (d == 0) break; } }
                if (j <= 0) return false;
                var fn = t[j - 1];
                if (fn.Is("CAST"))
                {
                    var typeName = i - 1 >= 0 ? TypeBefore(t, i) : "";
                    var ct = ColType.FromName(typeName); return ct != null && ct.IsText;
                }
                if (fn.Is("ISNULL")) return IsStringy(t, j + 1, false);
                return fn.Kind == TokKind.Ident && StringFuncs.Contains(fn.Text);
            }
            if (!left && x.Kind == TokKind.Ident && i + 1 < t.Count && t[i + 1].IsP("("))
            {
                if (x.Is("CAST")) { int m = Match(t, i + 1); return IsStringy(t, m, true); }
                if (x.Is("ISNULL")) return IsStringy(t, i + 2, false);
                return StringFuncs.Contains(x.Text);
            }
            if (x.IsName)
            {
                // right operand a.b: look at the last part; left operand: it is already the last part
                int k = i;
                if (!left) while (k + 2 < t.Count && t[k + 1].IsP(".") && t[k + 2].IsName) k += 2;
                return schema.IsTextColumnName(t[k].Text);
            }
            return false;
        }

        static string TypeBefore(List<Tok> t, int close)
        {
            // CAST(expr AS type[(n)]) : find the AS at depth 1 before `close`
            int d = 0;
            for (int j = close - 1; j >= 0; j--)
            {
                if (t[j].IsP(")")) d++;
                else if (t[j].IsP("(")) { if (d == 0) break; d--; }
                else if (d == 0 && t[j].Is("AS")) return j + 1 < t.Count ? t[j + 1].Text : "";
            }
            return "";
        }

        public string Rewrite(List<Tok> t, int from, int to)
        {
            if (t.Skip(from).Take(to - from).Any(x => x.Is("APPLY"))) { t = Unapply(t.GetRange(from, to - from)); from = 0; to = t.Count; }
            var sb = new StringBuilder();
            // pending LIMIT clauses from TOP, keyed by the paren depth of their SELECT
            var pending = new Stack<(int depth, string limit)>();
            int depth = 0;
            void Emit(string s) { if (sb.Length > 0 && s.Length > 0 && !(s == "," || s == ")" || s == ".") && sb[sb.Length - 1] != '(' && sb[sb.Length - 1] != '.') sb.Append(' '); sb.Append(s); }

            for (int i = from; i < to; i++)
            {
                var x = t[i];
                var next = i + 1 < to ? t[i + 1] : null;

                if (x.IsP("(")) { depth++; Emit("("); continue; }
                if (x.IsP(")"))
                {
                    while (pending.Count > 0 && pending.Peek().depth == depth) Emit("LIMIT " + pending.Pop().limit);
                    depth--; Emit(")"); continue;
                }
                if (x.Kind == TokKind.Str) { Emit("'" + x.Text.Replace("'", "''") + "'"); continue; }
                if (x.Kind == TokKind.Num)
                {
                    if (x.Text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) Emit("X'" + (x.Text.Length % 2 == 1 ? "0" : "") + x.Text.Substring(2) + "'");
                    else Emit(x.Text);
                    continue;
                }
                if (x.Kind == TokKind.Var) { var v = x.Text.ToLowerInvariant(); Vars.Add(v); Emit(v); continue; }
                if (x.Kind == TokKind.Op)
                {
                    // Concatenation is chosen only when a neighbour looks textual: a literal, a
                    // text variable, a CAST to a text type, ISNULL, a listed string function, or a
                    // name that is a text column in any loaded object; so SUBSTRING(x, 1, 2) +
                    // RIGHT(y, 3) stays a numeric + here, where SQL Server concatenates the two
                    // strings.
                    if (x.Text == "+" && (IsStringy(t, i - 1, true) || IsStringy(t, i + 1, false))) { Emit("||"); continue; }
                    Emit(x.Text); continue;
                }
                if (x.Kind == TokKind.Punct) { Emit(x.Text); continue; }

                // identifiers and keywords
                if (x.Kind == TokKind.Ident && next != null && next.IsP("("))
                {
                    var fn = x.Text.ToUpperInvariant();
                    int close = Match(t, i + 1);
                    var args = SplitTop(t, i + 2, close);
                    string R(List<Tok> a) => new Func<string>(() => { var r = new Rewriter(schema, varType); var s = r.Rewrite(a); Vars.UnionWith(r.Vars); Objects.UnionWith(r.Objects); return s; })();
                    switch (fn)
                    {
                        case "CAST":
                            {
                                var inner = t.GetRange(i + 2, close - i - 2);
                                int asAt = -1, d = 0;
                                for (int k = 0; k < inner.Count; k++) { if (inner[k].IsP("(")) d++; else if (inner[k].IsP(")")) d--; else if (d == 0 && inner[k].Is("AS")) asAt = k; }
                                if (asAt < 0) break;
                                Emit(CastTo(R(inner.GetRange(0, asAt)), inner.GetRange(asAt + 1, inner.Count - asAt - 1)));
                                i = close; continue;
                            }
                        case "GETDATE": Emit("t_getdate()"); i = close; continue;
                        case "SCOPE_IDENTITY": Vars.Add("@__identity"); Emit("@__identity"); i = close; continue;
                        // Only the first argument is used, so a second argument such as 'U' or 'P'
                        // does not filter by object type as in SQL Server; the name matches
                        // without case after any dbo or server/database prefix is dropped.
                        case "OBJECT_ID": Emit("(SELECT object_id FROM sys_objects WHERE name = t_objname(" + R(args[0]) + ") COLLATE NOCASE)"); i = close; continue;
                    }
                    // SQLite's ifnull returns the replacement unchanged, while SQL Server's ISNULL
                    // converts it to the first argument's type, so ISNULL(@c, 'abcdef') with @c
                    // nvarchar(3) NULL gives 'abc' there and 'abcdef' here.
                    if (Renamed.TryGetValue(x.Text, out var nn))
                    {
                        Emit(nn + "(" + string.Join(", ", args.Select(R)) + ")"); i = close; continue;
                    }
                }

                if (x.Kind == TokKind.Ident)
                {
                    var u = x.Upper;
                    if (u == "SELECT")
                    {
                        Emit("SELECT");
                        int j = i + 1;
                        if (j < to && (t[j].Is("DISTINCT") || t[j].Is("ALL"))) { Emit(t[j].Upper); j++; }
                        if (j < to && t[j].Is("TOP"))
                        {
                            j++;
                            string lim;
                            if (t[j].IsP("(")) { int m = Match(t, j); lim = "(" + new Func<string>(() => { var r = new Rewriter(schema, varType); var s = r.Rewrite(t, j + 1, m); Vars.UnionWith(r.Vars); return s; })() + ")"; j = m + 1; }
                            else { lim = t[j].Text; j++; }
                            // The limit is emitted at the closing parenthesis of this SELECT's
                            // level or at the end of the text, so in SELECT TOP 1 a FROM t UNION
                            // SELECT b FROM u it limits the whole union, where SQL Server limits
                            // only the first SELECT; PERCENT and WITH TIES are not handled.
                            pending.Push((depth, lim));
                        }
                        i = j - 1; continue;
                    }
                    if (u == "INSERT" && next != null && !next.Is("INTO")) { Emit("INSERT INTO"); continue; }
                    if (u == "DELETE" && next != null && !next.Is("FROM") && i == from) { Emit("DELETE FROM"); continue; }
                }

                if (x.IsName)
                {
                    var parts = NameChain(t, ref i);
                    var nm = Normalize(parts, out bool qc);
                    if (!qc && parts.Count > 0) Objects.Add(parts[parts.Count - 1]);
                    if (parts.Count == 1) Objects.Add(parts[0]);
                    if (parts.Count == 1) Emit(x.Kind == TokKind.Ident ? x.Text : Q(x.Text)); else Emit(nm);
                    continue;
                }
                Emit(x.Text);
            }
            while (pending.Count > 0) Emit("LIMIT " + pending.Pop().limit);
            return sb.ToString();
        }

        // SQLite has no APPLY: `OUTER APPLY (SELECT TOP (1) items FROM rest) AS a` is dropped and each a.name becomes
        // the correlated `(SELECT TOP (1) item FROM rest)`.
        static List<Tok> Unapply(List<Tok> t)
        {
            for (int k = 0; k + 1 < t.Count; k++)
            {
                // Only OUTER APPLY is rewritten; CROSS APPLY passes through unchanged.
                if (!t[k].Is("OUTER") || !t[k + 1].Is("APPLY")) continue;
                int o = k + 2, j = k + 5, close = o < t.Count && t[o].IsP("(") ? Match(t, o) : -1, fromAt = -1, d = 0;
                if (close > j + 2 && t[o + 1].Is("SELECT") && t[o + 2].Is("TOP"))
                {
                    if (t[j].IsP("(") && t[j + 1].Text == "1" && t[j + 2].IsP(")")) j += 3;
                    else if (t[j].Text == "1" && t[j].Kind == TokKind.Num) j++;
                    else j = -1;
                    for (int m = j; j > 0 && m < close && fromAt < 0; m++)
                    { if (t[m].IsP("(")) d++; else if (t[m].IsP(")")) d--; else if (d == 0 && t[m].Is("FROM")) fromAt = m; }
                }
                int a = close + 1 < t.Count && t[close + 1].Is("AS") ? close + 2 : close + 1;
                if (fromAt < 0 || a >= t.Count || !t[a].IsName)
                    throw new SqlError(102, "The SQL Server stand-in supports OUTER APPLY only as OUTER APPLY (SELECT TOP (1) ... FROM ...) AS alias.");
                var rest = t.GetRange(fromAt + 1, close - fromAt - 1);
                var cols = new Dictionary<string, List<Tok>>(StringComparer.OrdinalIgnoreCase);
                foreach (var e in SplitTop(t, j, fromAt))
                {
                    if (e.Count >= 2 && e[e.Count - 2].Is("AS")) cols[e[e.Count - 1].Text] = e.GetRange(0, e.Count - 2);
                    else if (e.Count >= 2 && e[e.Count - 1].IsName && !e[e.Count - 2].IsP(".")) cols[e[e.Count - 1].Text] = e.GetRange(0, e.Count - 1);
                    else if (e.Count > 0) cols[e[e.Count - 1].Text] = e;
                }
                var u = t.Take(k).Concat(t.Skip(a + 1)).ToList();
                var res = new List<Tok>();
                for (int i = 0; i < u.Count; i++)
                {
                    if (u[i].IsName && u[i].Text.Equals(t[a].Text, StringComparison.OrdinalIgnoreCase) && i + 2 < u.Count && u[i + 1].IsP(".") && (i == 0 || !u[i - 1].IsP(".")))
                    {
                        // Each alias.column reference becomes its own subquery, so with ties in
                        // the inner ORDER BY two columns may come from different rows, where SQL
                        // Server's APPLY takes them all from one row.
                        if (!cols.TryGetValue(u[i + 2].Text, out var ce)) throw new SqlError(207, "Invalid column name '" + u[i + 2].Text + "'.");
                        res.AddRange(Lexer.Lex("(SELECT TOP (1)")); res.AddRange(ce); res.AddRange(Lexer.Lex("FROM")); res.AddRange(rest); res.AddRange(Lexer.Lex(")"));
                        i += 2; continue;
                    }
                    res.Add(u[i]);
                }
                t = res; k = -1;
            }
            return t;
        }

        // Type hint of one select-list item (CAST target, a CASE of CASTs, ISNULL of a column, a plain column of a view).
        public ColType ItemHint(List<Tok> item)
        {
            if (item.Count == 0) return null;
            // strip alias
            var e = item;
            if (e.Count >= 2 && e[e.Count - 2].Is("AS")) e = e.GetRange(0, e.Count - 2);
            else if (e.Count >= 2 && (e[e.Count - 1].IsName || e[e.Count - 1].Kind == TokKind.Str) && !e[e.Count - 2].IsP(".")) e = e.GetRange(0, e.Count - 1);
            if (e.Count == 0) return null;
            var f = e[0];
            if (f.Is("CAST") && e.Count > 1 && e[1].IsP("(") && Match(e, 1) == e.Count - 1)
                return ColType.FromName(TypeBefore(e, e.Count - 1) + TypeArgs(e, e.Count - 1));
            if (f.Is("ISNULL") && e.Count > 1 && e[1].IsP("(") && Match(e, 1) == e.Count - 1)
            {
                var a = SplitTop(e, 2, e.Count - 1);
                return ItemHint(a[0]);
            }
            if (f.Is("CASE"))
            {
                // Only the first THEN branch is read, whereas SQL Server types a CASE by the
                // highest-precedence type among all its branches.
                for (int k = 0; k < e.Count; k++)
                    if (e[k].Is("THEN"))
                    {
                        int st = k + 1, d = 0, j = st;
                        for (; j < e.Count; j++) { if (e[j].IsP("(")) d++; else if (e[j].IsP(")")) d--; else if (d == 0 && (e[j].Is("WHEN") || e[j].Is("ELSE") || e[j].Is("END"))) break; }
                        var h = ItemHint(e.GetRange(st, j - st));
                        if (h != null) return h;
                        break;
                    }
                return null;
            }
            // plain column reference
            if (e[e.Count - 1].IsName && (e.Count == 1 || (e.Count == 3 && e[1].IsP(".")) || (e.Count == 5 && e[3].IsP("."))))
                return schema.ColumnTypeByName(e[e.Count - 1].Text, Objects);
            return null;
        }

        static string TypeArgs(List<Tok> t, int close)
        {
            // the "(p,s)" after the type name in CAST(x AS decimal(p,s))
            int d = 0;
            for (int j = close - 1; j >= 0; j--)
            {
                if (t[j].IsP(")")) d++;
                else if (t[j].IsP("(")) { if (d == 0) break; d--; }
                else if (d == 0 && t[j].Is("AS"))
                {
                    if (j + 2 < close && t[j + 2].IsP("(")) return "(" + string.Join("", t.GetRange(j + 3, close - j - 4).Select(z => z.Text)) + ")";
                    return "";
                }
            }
            return "";
        }

        // The select-list items of the outermost SELECT of a statement (null when there is none or it has '*').
        public static List<List<Tok>> SelectItems(List<Tok> t)
        {
            int i = 0;
            while (i < t.Count && !t[i].Is("SELECT")) { if (t[i].IsP("(")) i = Match(t, i); i++; }
            if (i >= t.Count) return null;
            i++;
            if (i < t.Count && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
            if (i < t.Count && t[i].Is("TOP"))
            {
                i++;
                if (i < t.Count && t[i].IsP("(")) i = Match(t, i) + 1; else i++;
            }
            int st = i, d = 0;
            for (; i < t.Count; i++)
            {
                if (t[i].IsP("(")) d++;
                else if (t[i].IsP(")")) d--;
                else if (d == 0 && (t[i].Is("FROM") || t[i].Is("INTO") || t[i].Is("WHERE") || t[i].Is("UNION") || t[i].Is("ORDER") || t[i].Is("GROUP") || t[i].Is("EXCEPT") || t[i].Is("INTERSECT") || t[i].IsP(";"))) break;
            }
            var items = SplitTop(t, st, i);
            return items;
        }
    }
}
