// Rewrites the T-SQL forms the site uses into SQLite. Works on tokens, so string literals,
// [bracketed] names and comments are never touched by a rewrite.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace MisDbServer
{
    enum K { Ws, Str, Word, Quoted, Num, Op, Raw }

    class Tok
    {
        public K K; public string S; public bool IsText;
        public Tok(K k, string s, bool isText = false) { K = k; S = s; IsText = isText; }
        public string U => S.ToUpperInvariant();
        public override string ToString() => S;
    }

    static class TSql
    {
        public static List<Tok> Tokenize(string s)
        {
            var t = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                int j = i + 1;
                if (char.IsWhiteSpace(c)) { while (j < n && char.IsWhiteSpace(s[j])) j++; t.Add(new Tok(K.Ws, s.Substring(i, j - i))); }
                else if (c == '-' && j < n && s[j] == '-') { while (j < n && s[j] != '\n') j++; t.Add(new Tok(K.Ws, " ")); }
                else if (c == '/' && j < n && s[j] == '*') { int e = s.IndexOf("*/", j + 1); j = e < 0 ? n : e + 2; t.Add(new Tok(K.Ws, " ")); }
                else if (c == '\'' || ((c == 'N' || c == 'n') && j < n && s[j] == '\''))
                {
                    int start = c == '\'' ? i : j; j = start + 1;
                    while (j < n) { if (s[j] == '\'') { if (j + 1 < n && s[j + 1] == '\'') j += 2; else break; } else j++; }
                    j = Math.Min(j + 1, n);
                    t.Add(new Tok(K.Str, s.Substring(start, j - start)));
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    while (j < n) { if (s[j] == close) { if (j + 1 < n && s[j + 1] == close) j += 2; else break; } else j++; }
                    j = Math.Min(j + 1, n);
                    t.Add(new Tok(K.Quoted, s.Substring(i, j - i)));
                }
                else if (char.IsDigit(c) || (c == '.' && j < n && char.IsDigit(s[j])))
                {
                    while (j < n && (char.IsLetterOrDigit(s[j]) || s[j] == '.' ||
                        ((s[j] == '+' || s[j] == '-') && (s[j - 1] == 'e' || s[j - 1] == 'E') && !s.Substring(i, j - i).StartsWith("0x")))) j++;
                    t.Add(new Tok(K.Num, s.Substring(i, j - i)));
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                {
                    while (j < n && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '@' || s[j] == '#' || s[j] == '$')) j++;
                    t.Add(new Tok(K.Word, s.Substring(i, j - i)));
                }
                else
                {
                    if (j < n && new[] { "<=", ">=", "<>", "!=", "||", "!<", "!>" }.Contains(s.Substring(i, 2))) j++;
                    t.Add(new Tok(K.Op, s.Substring(i, j - i)));
                }
                i = j;
            }
            return t;
        }

        static int Next(List<Tok> t, int i) { for (i++; i < t.Count; i++) if (t[i].K != K.Ws) return i; return -1; }
        static int Prev(List<Tok> t, int i) { for (i--; i >= 0; i--) if (t[i].K != K.Ws) return i; return -1; }
        static bool Is(List<Tok> t, int i, string s) => i >= 0 && i < t.Count && t[i].K != K.Str && t[i].K != K.Quoted && t[i].U == s;
        static int Match(List<Tok> t, int open)
        {
            int d = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (Is(t, i, "(")) d++;
                else if (Is(t, i, ")") && --d == 0) return i;
            }
            return t.Count - 1;
        }
        static string Join(IEnumerable<Tok> t) => string.Concat(t.Select(x => x.S)).Trim();
        static string Render(List<Tok> t)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < t.Count; i++)
            {
                if (i > 0 && t[i].S != "(" && t[i].S != ")" && t[i].S != "," && t[i - 1].S != "(") sb.Append(' ');
                sb.Append(t[i].S);
            }
            return sb.ToString();
        }
        static List<Tok> Sig(List<Tok> t) => t.Where(x => x.K != K.Ws).ToList();

        static List<List<Tok>> Args(List<Tok> t, int from, int to)
        {
            var r = new List<List<Tok>> { new List<Tok>() };
            int d = 0;
            for (int i = from; i < to; i++)
            {
                if (Is(t, i, "(")) d++;
                else if (Is(t, i, ")")) d--;
                else if (d == 0 && Is(t, i, ",")) { r.Add(new List<Tok>()); continue; }
                r[r.Count - 1].Add(t[i]);
            }
            return r;
        }

        static readonly string[] StmtStart = { "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "ALTER" };

        /// <summary>Splits a batch into statements at ';' and, as T-SQL allows, where a new
        /// statement plainly starts without one (INSERT ... VALUES (...) SELECT @@IDENTITY).</summary>
        public static List<List<Tok>> Split(string sql)
        {
            var all = Tokenize(sql);
            var res = new List<List<Tok>>();
            var cur = new List<Tok>();
            int depth = 0;
            foreach (var tok in all)
            {
                if (depth == 0 && tok.K == K.Word && cur.Any(x => x.K != K.Ws))
                {
                    var sig = Sig(cur);
                    string first = sig[0].U, last = sig[sig.Count - 1].U, u = tok.U;
                    bool split =
                        (first == "SET" && sig.Count >= 3 && (sig[1].U == "NOCOUNT" || sig[1].U == "ANSI_NULLS" || sig[1].U == "QUOTED_IDENTIFIER")) ||
                        (StmtStart.Contains(u) && last != "ON" && last != "FOR" && last != "INSTEAD" && last != "AFTER") ||
                        (u == "SELECT" && last != "UNION" && last != "ALL" && last != "EXCEPT" && last != "INTERSECT" &&
                            (first == "UPDATE" || first == "DELETE" || (first == "INSERT" && sig.Any(x => x.U == "VALUES"))));
                    if (split) { res.Add(cur); cur = new List<Tok>(); }
                }
                if (tok.K == K.Op && tok.S == ";" && depth == 0) { res.Add(cur); cur = new List<Tok>(); continue; }
                if (tok.K == K.Op && tok.S == "(") depth++;
                if (tok.K == K.Op && tok.S == ")") depth--;
                cur.Add(tok);
            }
            res.Add(cur);
            return res.Where(s => s.Any(x => x.K != K.Ws)).ToList();
        }

        /// <summary>Returns the SQLite text for one statement, or null for a statement that is a
        /// no-op here (SET, USE, transaction control, PRINT).</summary>
        public static string Rewrite(List<Tok> stmt, ISet<string> textParams)
        {
            var sig = Sig(stmt);
            string a = sig[0].U, b = sig.Count > 1 ? sig[1].U : "";
            // IF, SET, USE, PRINT and transaction statements return null and are dropped whole.
            // So, unlike T-SQL, an IF never runs its body and ROLLBACK undoes nothing. An ALTER
            // that names a CONSTRAINT is dropped too, so that constraint is never added.
            if (a == "SET" || a == "USE" || a == "IF" || a == "PRINT" || a == "GO" || a == "COMMIT" || a == "ROLLBACK" ||
                (a == "BEGIN" && (b == "TRAN" || b == "TRANSACTION")) || (a == "CREATE" && b == "DATABASE") ||
                (a == "ALTER" && sig.Any(x => x.U == "CONSTRAINT")))
                return null;
            if (a == "CREATE" && b == "TABLE") return CreateTable(stmt, textParams);
            return Join(Rw(stmt, textParams));
        }

        static string CreateTable(List<Tok> t, ISet<string> tp)
        {
            int open = t.FindIndex(x => x.S == "(");
            int close = Match(t, open);
            var defs = Args(t, open + 1, close).Select(Sig).ToList();
            string identity = null;
            var outDefs = new List<string>();
            foreach (var d in defs)
            {
                if (d.Any(x => x.U == "IDENTITY")) identity = d[0].S.Trim('[', ']', '"').ToLowerInvariant();
            }
            foreach (var d0 in defs)
            {
                var d = d0.Where(x => x.U != "CLUSTERED" && x.U != "NONCLUSTERED").ToList();
                string f = d[0].U;
                bool constraint = f == "CONSTRAINT" || f == "PRIMARY" || f == "UNIQUE" || f == "FOREIGN" || f == "CHECK";
                if (constraint)
                {
                    int pk = d.FindIndex(x => x.U == "PRIMARY");
                    var cols = d.Skip(pk + 1).Where(x => x.K == K.Word || x.K == K.Quoted).Where(x => x.U != "KEY" && x.U != "ASC" && x.U != "DESC").ToList();
                    if (pk >= 0 && identity != null && cols.Count == 1 && cols[0].S.Trim('[', ']', '"').ToLowerInvariant() == identity) continue;
                    outDefs.Add(Render(d));
                    continue;
                }
                var sb = new StringBuilder(d[0].S);
                int i = 1;
                if (d.Count > 1 && d[1].K == K.Quoted) d[1] = new Tok(K.Word, d[1].S.Trim('[', ']', '"'));
                string type = d.Count > 1 ? d[1].U : "";
                if (d.Any(x => x.U == "IDENTITY"))
                {
                    // An IDENTITY column becomes INTEGER PRIMARY KEY AUTOINCREMENT whatever type
                    // was declared. The seed and increment inside IDENTITY(seed, increment) are
                    // skipped, so numbering does not follow them as T-SQL would.
                    sb.Append(" INTEGER PRIMARY KEY AUTOINCREMENT");
                    i = 2;
                    if (i < d.Count && d[i].S == "(") i = Match(d, i) + 1;
                    for (; i < d.Count; i++)
                    {
                        if (d[i].U == "IDENTITY") { if (i + 1 < d.Count && d[i + 1].S == "(") i = Match(d, i + 1); continue; }
                        if (d[i].U == "PRIMARY" && i + 1 < d.Count && d[i + 1].U == "KEY") { i++; continue; }
                        sb.Append(' ').Append(d[i].S);
                    }
                }
                else
                {
                    var rest = new List<Tok>();
                    for (; i < d.Count; i++)
                    {
                        if (i == 2 && d[i].S == "(" && i + 1 < d.Count && d[i + 1].U == "MAX") { i = Match(d, i); continue; }
                        rest.Add(d[i]);
                    }
                    sb.Append(' ').Append(Regex.Replace(Render(Rw(rest, tp)), @"\bDEFAULT\s+(datetime\('now','localtime'\))", "DEFAULT ($1)", RegexOptions.IgnoreCase));
                    if (type.Contains("CHAR") || type.Contains("TEXT")) sb.Append(" COLLATE NOCASE");
                }
                outDefs.Add(sb.ToString());
            }
            return Join(Rw(t.Take(open).ToList(), tp)) + " (\n  " + string.Join(",\n  ", outDefs) + "\n)";
        }

        /// <summary>
        /// Only styles 20 and 120 are known here. CONVERT with any other style, such as 101, falls
        /// through to CastTo and ignores the style, where T-SQL would format the value by it.
        /// </summary>
        static readonly Dictionary<int, (string fmt, int len)> Styles = new Dictionary<int, (string, int)>
        {
            [20] = ("%Y-%m-%d %H:%M:%S", 19), [120] = ("%Y-%m-%d %H:%M:%S", 19),
        };
        static bool IsCharType(string u) => u.Contains("CHAR") || u.Contains("TEXT");

        /// <summary>CAST of a rewritten expression to a T-SQL type, as SQLite needs it.</summary>
        static Tok CastTo(List<Tok> type, string e)
        {
            var ty = Sig(type);
            string u = ty.Count > 0 ? ty[0].U : "";
            var nums = ty.Where(x => x.K == K.Num).Select(x => x.S).ToList();
            if (IsCharType(u)) return new Tok(K.Raw, $"CAST({e} AS TEXT)", true);
            // BIT is cast as INTEGER, so a nonzero value such as 5 stays 5, while T-SQL turns any
            // nonzero value into 1.
            if (u.Contains("INT") || u == "BIT") return new Tok(K.Raw, $"CAST({e} AS INTEGER)");
            // DECIMAL and NUMERIC become a rounded REAL, a binary float rather than an exact
            // decimal as in T-SQL. For example, CAST(x AS decimal(10,2)) becomes ROUND(CAST(x AS
            // REAL), 2).
            if (u == "DECIMAL" || u == "NUMERIC") return new Tok(K.Raw, $"ROUND(CAST({e} AS REAL), {(nums.Count > 1 ? nums[1] : "0")})");
            if (u == "FLOAT" || u == "REAL" || u.Contains("MONEY")) return new Tok(K.Raw, $"CAST({e} AS REAL)");
            if (u == "DATE") return new Tok(K.Raw, $"date({e})");
            // DATETIME leaves the expression as it is, so a string is neither checked nor
            // converted. T-SQL fails on text it cannot read as a date.
            if (u.Contains("DATETIME")) return new Tok(K.Raw, $"({e})");
            return new Tok(K.Raw, $"CAST({e} AS {Join(type)})");
        }

        /// <summary>A function call (name at t[i], '(' at t[open], ')' at t[close]) that needs
        /// rewriting, or null to keep it as it is.</summary>
        static Tok Call(string name, List<Tok> t, int open, int close, ISet<string> tp)
        {
            var args = Args(t, open + 1, close);
            string A(int k) => Join(Rw(args[k], tp));
            switch (name)
            {
                case "CONVERT":
                    {
                        if (args.Count < 2) return null;
                        var ty = Sig(args[0]);
                        string u = ty.Count > 0 ? ty[0].U : "";
                        int style = args.Count > 2 && int.TryParse(Join(args[2]), out var st) ? st : -1;
                        if (IsCharType(u) && Styles.TryGetValue(style, out var f))
                        {
                            string r = $"strftime('{f.fmt}', {A(1)})";
                            var n = ty.FirstOrDefault(x => x.K == K.Num);
                            if (n != null && int.Parse(n.S) < f.len) r = $"substr({r}, 1, {n.S})";
                            return new Tok(K.Raw, r, true);
                        }
                        return CastTo(args[0], A(1));
                    }
                case "CAST":
                    {
                        var all = args[0];
                        int asAt = -1, d = 0;
                        for (int k = 0; k < all.Count; k++)
                        {
                            if (Is(all, k, "(")) d++; else if (Is(all, k, ")")) d--;
                            else if (d == 0 && Is(all, k, "AS")) asAt = k;
                        }
                        if (asAt < 0 || args.Count != 1) return null;
                        return CastTo(all.Skip(asAt + 1).ToList(), Join(Rw(all.Take(asAt).ToList(), tp)));
                    }
                case "YEAR": return new Tok(K.Raw, $"CAST(strftime('%Y', {A(0)}) AS INTEGER)");
                case "MONTH": return new Tok(K.Raw, $"CAST(strftime('%m', {A(0)}) AS INTEGER)");
                case "DAY": return new Tok(K.Raw, $"CAST(strftime('%d', {A(0)}) AS INTEGER)");
                // GETDATE gives local time to the second only, without the fractional seconds that
                // T-SQL returns.
                case "GETDATE": return new Tok(K.Raw, "datetime('now','localtime')");
                case "SCOPE_IDENTITY": return new Tok(K.Raw, "last_insert_rowid()");
                case "LEN": return new Tok(K.Raw, $"LENGTH(RTRIM({A(0)}))");
                case "ISNULL":
                    {
                        // IFNULL keeps the type of whichever argument it returns, while T-SQL
                        // ISNULL converts the result to the type of its first argument.
                        bool text = args.Any(x => { var s = Sig(x); return s.Count == 1 && (s[0].K == K.Str || tp.Contains(s[0].S.ToLowerInvariant())); });
                        return new Tok(K.Raw, "IFNULL(" + string.Join(", ", args.Select(x => Join(Rw(x, tp)))) + ")", text);
                    }
            }
            return null;
        }

        static List<Tok> Rw(List<Tok> t, ISet<string> tp)
        {
            var o = new List<Tok>();
            var limits = new Dictionary<int, string>();
            for (int i = 0; i <= t.Count; i++)
            {
                if (limits.TryGetValue(i, out var lim)) o.Add(new Tok(K.Raw, " LIMIT " + lim + " "));
                if (i == t.Count) break;
                var k = t[i];
                if (k.K == K.Str) { o.Add(k); continue; }
                if (k.K == K.Quoted && k.S.Equals("[dbo]", StringComparison.OrdinalIgnoreCase) && Is(t, Next(t, i), ".")) { i = Next(t, i); continue; }
                if (k.K != K.Word) { o.Add(k); continue; }
                string u = k.U;
                int n = Next(t, i), p = Prev(t, i);
                if (u == "DBO" && Is(t, n, ".")) { i = n; continue; }
                if (u == "@@IDENTITY") { o.Add(new Tok(K.Raw, "last_insert_rowid()")); continue; }
                if (u == "@@ROWCOUNT") { o.Add(new Tok(K.Raw, "changes()")); continue; }
                if (u.StartsWith("@")) { string nm = k.S.ToLowerInvariant(); o.Add(new Tok(K.Word, nm, tp.Contains(nm))); continue; }
                if (Is(t, n, "(") && !Is(t, p, "."))
                {
                    int close = Match(t, n);
                    if (u == "WITH" && t.Skip(n).Take(close - n).Any(x => x.U == "NOLOCK")) { i = close; continue; }
                    var call = Call(u, t, n, close, tp);
                    if (call != null) { o.Add(call); i = close; continue; }
                }
                if ((u == "DELETE" || u == "INSERT") && n >= 0 && (t[n].K == K.Word || t[n].K == K.Quoted) &&
                    t[n].U != "FROM" && t[n].U != "INTO" && !Is(t, p, "ON"))
                {
                    o.Add(k); o.Add(new Tok(K.Raw, u == "DELETE" ? " FROM" : " INTO"));
                    continue;
                }
                if (u == "TOP" && (Is(t, p, "SELECT") || Is(t, p, "DISTINCT") || Is(t, p, "ALL")) && n >= 0)
                {
                    int last = Is(t, n, "(") ? Match(t, n) : n;
                    string count = Join(Rw(t.Skip(n).Take(last - n + 1).ToList(), tp));
                    int end = last + 1, d = 0;
                    for (; end < t.Count; end++)
                    {
                        if (Is(t, end, "(")) d++;
                        else if (Is(t, end, ")")) { if (--d < 0) break; }
                        else if (d == 0 && (Is(t, end, "UNION") || Is(t, end, "EXCEPT") || Is(t, end, "INTERSECT") || Is(t, end, ";"))) break;
                    }
                    limits[end] = count;
                    i = last;
                    continue;
                }
                o.Add(k);
            }
            // String concatenation: '+' next to a text operand becomes '||'; a chain carries on.
            for (int i = 0; i < o.Count; i++)
            {
                if (o[i].K != K.Op || o[i].S != "+") continue;
                int p = Prev(o, i), n = Next(o, i);
                bool Text(int x) => x >= 0 && (o[x].K == K.Str || o[x].IsText);
                if (p < 0 || n < 0 || !(Text(p) || Text(n))) continue;
                o[i] = new Tok(K.Op, "||");
                if (o[n].S == "(") o[Match(o, n)].IsText = true; else o[n].IsText = true;
            }
            return o;
        }
    }
}
