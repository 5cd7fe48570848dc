// A stand-in for SQL Server for this project's tests and local runs: splits a T-SQL batch into statements
// (a pragmatic splitter that knows where statements start, not a full grammar).
namespace SqlServerStub
{
    public abstract class Node { }
    public sealed class SqlNode : Node { public List<Tok> Toks; }            // SELECT/INSERT/UPDATE/DELETE/DDL
    public sealed class BlockNode : Node { public List<Node> Body = new List<Node>(); }
    public sealed class IfNode : Node { public List<Tok> Cond; public Node Then, Else; }
    public sealed class KwNode : Node { public string Kw; public List<Tok> Toks; }  // DECLARE, SET, EXEC, RETURN

    public sealed class Parser
    {
        readonly List<Tok> t;
        int p;
        static readonly HashSet<string> Starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT","INSERT","UPDATE","DELETE","DECLARE","SET","IF","ELSE","BEGIN","END","EXEC","EXECUTE","RETURN","CREATE","DROP"
        };

        public Parser(List<Tok> toks) { t = toks; }

        public static BlockNode ParseBatch(List<Tok> toks)
        {
            var ps = new Parser(toks);
            var b = new BlockNode();
            // A batch that begins with a bare procedure name is an EXEC of it.
            if (toks.Count > 0 && (toks[0].Kind == TokKind.QIdent || toks[0].Kind == TokKind.Ident && !Starters.Contains(toks[0].Text)))
            {
                var ex = ps.Scan("EXEC", 0);
                b.Body.Add(new KwNode { Kw = "EXEC", Toks = ex });
            }
            while (ps.p < toks.Count)
            {
                var n = ps.Statement();
                if (n != null) b.Body.Add(n);
            }
            return b;
        }

        // A statement list (procedure body); a leading bare name is not taken as a call.
        public static BlockNode ParseStatements(List<Tok> toks)
        {
            var ps = new Parser(toks);
            var b = new BlockNode();
            while (ps.p < toks.Count)
            {
                var n = ps.Statement();
                if (n != null) b.Body.Add(n);
            }
            return b;
        }

        Tok Peek(int k = 0) => p + k < t.Count ? t[p + k] : null;

        Node Statement()
        {
            while (p < t.Count && t[p].IsP(";")) p++;
            if (p >= t.Count) return null;
            var tk = t[p];
            // BEGIN always opens a statement block, so BEGIN TRAN, BEGIN TRANSACTION and BEGIN TRY
            // are not read the way SQL Server reads them.
            if (tk.Is("BEGIN"))
            {
                p++;
                return Block();
            }
            if (tk.Is("IF"))
            {
                p++;
                var cond = ScanRaw();
                var n = new IfNode { Cond = cond, Then = Statement() };
                while (p < t.Count && t[p].IsP(";")) p++;
                if (Peek() != null && Peek().Is("ELSE")) { p++; n.Else = Statement(); }
                return n;
            }
            if (tk.Is("CREATE"))
            {
                var what = Peek(1);
                if (what != null && (what.Is("PROCEDURE") || what.Is("PROC") || what.Is("VIEW")))
                {
                    // The rest of the batch becomes the definition wherever CREATE PROC or VIEW
                    // appears. This skips SQL Server's check that it is the first statement of the
                    // batch.
                    var all = t.GetRange(p, t.Count - p); p = t.Count;
                    return new SqlNode { Toks = all };
                }
            }
            string kw = tk.Kind == TokKind.Ident ? tk.Upper : "";
            if (kw == "EXECUTE") kw = "EXEC";
            if (kw == "DECLARE" || kw == "SET" || kw == "EXEC" || kw == "RETURN")
            {
                int st = p;
                var toks = Scan(kw, p);
                return new KwNode { Kw = kw, Toks = toks.GetRange(1, toks.Count - 1) };
            }
            var s = Scan(kw, p);
            return new SqlNode { Toks = s };
        }

        BlockNode Block()
        {
            var b = new BlockNode();
            while (p < t.Count)
            {
                while (p < t.Count && t[p].IsP(";")) p++;
                // A block that reaches the end of the tokens without END is closed quietly, where
                // SQL Server reports a syntax error.
                if (p >= t.Count) break;
                if (t[p].Is("END"))
                {
                    p++;
                    break;
                }
                var n = Statement();
                if (n != null) b.Body.Add(n);
            }
            return b;
        }

        // Tokens of one IF condition: up to the first statement start at depth 0.
        List<Tok> ScanRaw()
        {
            int st = p, depth = 0, cas = 0;
            while (p < t.Count)
            {
                var x = t[p];
                if (x.IsP("(")) depth++;
                else if (x.IsP(")")) depth--;
                else if (depth == 0 && x.Is("CASE")) cas++;
                else if (depth == 0 && cas > 0 && x.Is("END")) cas--;
                else if (depth == 0 && cas == 0 && x.Kind == TokKind.Ident && Starters.Contains(x.Text) && p > st) break;
                p++;
            }
            return t.GetRange(st, p - st);
        }

        // One statement starting at `start` (the keyword itself included), ending before the next statement.
        List<Tok> Scan(string kw, int start)
        {
            p = start + 1;
            int depth = 0, cas = 0;
            bool insertSource = false, updateSet = false;
            while (p < t.Count)
            {
                var x = t[p];
                if (x.IsP("(")) { depth++; p++; continue; }
                if (x.IsP(")")) { depth--; p++; continue; }
                if (depth > 0) { p++; continue; }
                if (x.IsP(";")) break;
                if (x.Is("CASE")) { cas++; p++; continue; }
                if (x.Is("END") && cas > 0) { cas--; p++; continue; }
                if (cas > 0 || x.Kind != TokKind.Ident) { p++; continue; }
                var prev = t[p - 1];
                if (x.Is("SELECT") && (prev.Is("UNION") || prev.Is("ALL"))) { p++; continue; }
                if (kw == "INSERT" && !insertSource && x.Is("SELECT"))
                { insertSource = true; p++; continue; }
                if (kw == "INSERT" && (x.Is("VALUES") || x.Is("DEFAULT"))) insertSource = true;
                if (kw == "UPDATE" && !updateSet && x.Is("SET")) { updateSet = true; p++; continue; }
                if (Starters.Contains(x.Text)) break;
                p++;
            }
            return t.GetRange(start, p - start);
        }
    }
}
