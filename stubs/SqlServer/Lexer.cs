// A stand-in for SQL Server for this project's tests and local runs: splits T-SQL text into tokens.
using System.Text;

namespace SqlServerStub
{
    public enum TokKind { Ident, QIdent, Str, Num, Var, Op, Punct }

    public sealed class Tok
    {
        public TokKind Kind;
        public string Text;      // identifier name (unquoted), literal contents, operator text
        public bool National;    // N'...'
        public Tok(TokKind k, string t) { Kind = k; Text = t; }
        public bool Is(string kw) => Kind == TokKind.Ident && string.Equals(Text, kw, StringComparison.OrdinalIgnoreCase);
        public bool IsP(string p) => (Kind == TokKind.Punct || Kind == TokKind.Op) && Text == p;
        public bool IsName => Kind == TokKind.Ident || Kind == TokKind.QIdent;
        public string Upper => Text.ToUpperInvariant();
        public override string ToString() => Kind switch
        {
            TokKind.QIdent => "[" + Text + "]",
            TokKind.Str => (National ? "N'" : "'") + Text.Replace("'", "''") + "'",
            _ => Text
        };
    }

    public static class Lexer
    {
        public static List<Tok> Lex(string s)
        {
            var list = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                bool national = false;
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { national = true; i++; c = '\''; }
                if (c == '\'')
                {
                    var sb = new StringBuilder(); i++;
                    // A string with no closing quote runs to the end of the text without error.
                    // SQL Server reports an unclosed quotation mark.
                    while (i < n)
                    {
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    list.Add(new Tok(TokKind.Str, sb.ToString()) { National = national });
                    continue;
                }
                if (c == '[')
                {
                    var sb = new StringBuilder(); i++;
                    while (i < n)
                    {
                        if (s[i] == ']') { if (i + 1 < n && s[i + 1] == ']') { sb.Append(']'); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    list.Add(new Tok(TokKind.QIdent, sb.ToString()));
                    continue;
                }
                if (c == '@' || char.IsLetter(c) || c == '_')
                {
                    int st = i; i++;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                    list.Add(new Tok(c == '@' ? TokKind.Var : TokKind.Ident, s.Substring(st, i - st)));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                    {
                        i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                        list.Add(new Tok(TokKind.Num, s.Substring(st, i - st))); continue;
                    }
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                    { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                    list.Add(new Tok(TokKind.Num, s.Substring(st, i - st)));
                    continue;
                }
                string[] ops = { "<>", "!=", ">=", "<=" };
                string op = null;
                foreach (var o in ops) if (string.CompareOrdinal(s, i, o, 0, 2) == 0) { op = o; break; }
                if (op != null) { list.Add(new Tok(TokKind.Op, op)); i += 2; continue; }
                if ("(),;.".IndexOf(c) >= 0) { list.Add(new Tok(TokKind.Punct, c.ToString())); i++; continue; }
                // A double quote becomes a one-character Op token, whereas SQL Server with
                // QUOTED_IDENTIFIER ON reads "name" as an identifier.
                list.Add(new Tok(TokKind.Op, c.ToString())); i++;
            }
            return list;
        }
    }
}
