// Stand-in for SQL Server Compact (System.Data.SqlServerCe), which hands the work on to SQLite: this part turns
// the T-SQL that Ralvorix sends into SQLite's. A small tokenizer-based rewriter: string literals are read as
// whole tokens and never rewritten, comments are dropped, [names] become "names".
//   TOP n / TOP (n) / TOP @p      -> LIMIT at the end of that SELECT (a SELECT ends at its closing parenthesis,
//                                    ';', UNION/EXCEPT/INTERSECT or the end; before UNION it is wrapped in
//                                    SELECT * FROM (...)); TOP n PERCENT is dropped
//   GETDATE()                     -> datetime('now','localtime'), text 'yyyy-MM-dd HH:mm:ss' as stored
//   DATEADD, DATEDIFF (boundaries crossed, as SQL Server counts them), DATEPART, YEAR, MONTH, DAY
//                                    -> strftime/datetime; the date 0 is 1900-01-01 and a DATEDIFF given as a
//                                    date counts days from it (the dateadd(x, datediff(x, 0, d), 0) idiom)
//   date - n, date + n            -> n days, where date is GETDATE()/DATEADD(..) and n a number or parameter
//   a - date                      -> the difference as a 1900-based date (SQL Server's datetime subtraction)
//   CONVERT(type, x[, style]), CAST(x AS type) -> SQLite types; date styles 101-126 through strftime
//   ISNULL -> IFNULL, LEN -> LENGTH(RTRIM()), CHARINDEX -> INSTR, SUBSTRING -> SUBSTR, LEFT/RIGHT -> SUBSTR,
//   @@IDENTITY / SCOPE_IDENTITY() -> last_insert_rowid(), INSERT t -> INSERT INTO t, DELETE t -> DELETE FROM t,
//   N'..' -> '..', '... 00:00:00.000' -> '... 00:00:00', WITH (NOLOCK ...) table hints dropped,
//   MySQL's COLLATE x_ci (the last assets widget's utf8_unicode_ci) -> COLLATE NOCASE, SQLite's case-insensitive one,
//   UPDATE t SET t.col = .. -> SET col = .., and nested joins (A JOIN B JOIN C ON c1 ON c2, whose ON binds to
//   the nearest open JOIN) -> A JOIN (B JOIN C ON c1) ON c2.
// String +: a chain a + b + c becomes a || b || c when one of its operands is text: a string literal, a
// CAST/CONVERT to a char type, a text function (SUBSTRING, LEFT, RIGHT, LTRIM, RTRIM, UPPER, LOWER, REPLACE ...),
// ISNULL/COALESCE whose first argument is text, a CASE whose first THEN is a literal, or a parenthesis starting
// with one. A chain of columns and parameters only becomes tsql_add(tsql_add(a, b), c), which joins two strings
// and adds numbers (a numeric string next to a number counts as a number, as in SQL Server). Other chains stay +.
// CAST(.. AS BIT) / CONVERT(BIT, ..) in an item of the outer select list marks that result column as bool, and so
// does a CASE item whose branches mix a 'true'/'false' literal with a column (SQL Server converts to bit by type
// precedence; the literal is written 1/0). An item whose value is a date (GETDATE, DATEADD, a CONVERT/CAST to a date type,
// date arithmetic, a column that the database declares a date; through a CASE's branches, ISNULL's first argument,
// COALESCE, MAX, MIN) marks that column as DateTime, as SQL Server types it (a date outranks text); other computed items
// are read as SQLite gives them. ORDER BY name, where name is the column of one table.name item of the
// select list, becomes ORDER BY table.name: SQL Server orders by the item, SQLite finds name ambiguous when several
// joined tables have it. INFORMATION_SCHEMA.TABLES (TABLE_NAME) and INFORMATION_SCHEMA.INDEXES (TABLE_NAME,
// PRIMARY_KEY, CARDINALITY as bigint: one primary key row per table, the rows counted from its pages) come from
// sqlite_master.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    internal sealed class TSql
    {
        sealed class Tok { public string S, Pre = "", Post = ""; public char K; } // K: s string, w name, n number, p parameter, o operator, r rewritten

        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "AND", "OR", "NOT", "IN", "EXISTS", "ON", "WHERE", "WHEN", "THEN", "ELSE", "AS", "VALUES", "SELECT", "FROM", "JOIN",
            "BY", "HAVING", "LIKE", "IS", "SET", "INTO", "TOP", "ALL", "ANY", "SOME", "UNION", "CASE", "BETWEEN", "RETURN" };
        static readonly HashSet<string> TextFuncs = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "SUBSTRING", "SUBSTR", "LEFT", "RIGHT", "LTRIM", "RTRIM", "UPPER", "LOWER", "REPLACE", "STR", "CHAR", "NCHAR", "SPACE" };
        static readonly HashSet<string> Hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "NOLOCK", "ROWLOCK", "UPDLOCK", "HOLDLOCK", "PAGLOCK", "TABLOCK", "TABLOCKX", "READPAST", "READUNCOMMITTED", "XLOCK", "INDEX" };
        static readonly Dictionary<string, string> Styles = new Dictionary<string, string> {
            ["101"] = "%m/%d/%Y", ["102"] = "%Y.%m.%d", ["103"] = "%d/%m/%Y", ["104"] = "%d.%m.%Y", ["105"] = "%d-%m-%Y",
            ["8"] = "%H:%M:%S", ["108"] = "%H:%M:%S", ["110"] = "%m-%d-%Y", ["111"] = "%Y/%m/%d", ["112"] = "%Y%m%d",
            ["20"] = "%Y-%m-%d %H:%M:%S", ["120"] = "%Y-%m-%d %H:%M:%S", ["21"] = "%Y-%m-%d %H:%M:%f",
            ["121"] = "%Y-%m-%d %H:%M:%f", ["23"] = "%Y-%m-%d", ["126"] = "%Y-%m-%dT%H:%M:%f" };
        const string Tables = "SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite\\_%' ESCAPE '\\'";
        static readonly Dictionary<string, string> Views = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
            ["INFORMATION_SCHEMA.TABLES"] = "(" + Tables + ")",
            ["INFORMATION_SCHEMA.INDEXES"] = "(SELECT TABLE_NAME, 1 AS PRIMARY_KEY, (SELECT SUM(ncell) FROM dbstat WHERE dbstat.name = TABLE_NAME"
                + " AND pagetype = 'leaf') AS CARDINALITY FROM (" + Tables + "))" };

        readonly List<Tok> t = new List<Tok>();
        readonly int[] m; // index of the matching parenthesis
        readonly Dictionary<int, Type> types = new Dictionary<int, Type>();
        Func<string, bool> dateColumn; // a column's name: the database declares it a date
        bool outerSeen;

        /// <summary>The SQLite text of a T-SQL command; columnTypes are the result columns to read as bool, long or DateTime.</summary>
        public static string Translate(string sql, out Dictionary<int, Type> columnTypes, Func<string, bool> dateColumn = null)
        {
            var x = new TSql(sql ?? "") { dateColumn = dateColumn };
            x.NestedJoins();
            x.UpdateSet();
            x.DateArithmetic();
            x.Concatenation();
            columnTypes = x.types;
            return x.Tr(0, x.t.Count);
        }

        static bool WordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';

        TSql(string q)
        {
            int i = 0, n = q.Length;
            while (i < n)
            {
                char c = q[i];
                int s = i;
                if (char.IsWhiteSpace(c)) i++;
                else if (c == '-' && i + 1 < n && q[i + 1] == '-') while (i < n && q[i] != '\n') i++;
                else if (c == '/' && i + 1 < n && q[i + 1] == '*') { int e = q.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && q[i + 1] == '\''))
                {
                    if (c != '\'') s = ++i;
                    for (i++; i < n; i++) if (q[i] == '\'') { if (i + 1 < n && q[i + 1] == '\'') i++; else { i++; break; } }
                    Add('s', Regex.Replace(q.Substring(s, i - s), @"^'(\d{4}-\d\d-\d\d \d\d:\d\d:\d\d)\.0+'$", "'$1'"));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(q[i + 1])))
                {
                    // as in T-SQL a number ends at a letter ("spam <> 1GROUP BY"): only 0x.. and an exponent hold letters
                    bool hex = c == '0' && i + 1 < n && (q[i + 1] == 'x' || q[i + 1] == 'X');
                    if (hex) i += 2;
                    while (i < n && (char.IsDigit(q[i]) || q[i] == '.' || (hex && System.Uri.IsHexDigit(q[i])) || (!hex && (q[i] == 'e' || q[i] == 'E') && i + 1 < n && char.IsDigit(q[i + 1])))) i++;
                    Add('n', q.Substring(s, i - s));
                }
                else if (c == '@')
                {
                    for (i++; i < n && (WordChar(q[i]) || q[i] == '@'); i++) { }
                    Add('p', q.Substring(s, i - s));
                }
                else if (WordChar(c) || c == '[' || c == '"')
                {
                    var name = new StringBuilder(); // a dotted name is one token: a.[b], t.*
                    while (true)
                    {
                        if (q[i] == '[')
                        {
                            int e = i + 1;
                            var part = new StringBuilder();
                            for (; e < n && !(q[e] == ']' && (e + 1 >= n || q[e + 1] != ']')); e++) { part.Append(q[e]); if (q[e] == ']') e++; }
                            name.Append('"').Append(part.Replace("\"", "\"\"")).Append('"');
                            i = e + 1;
                        }
                        else if (q[i] == '"') { int e = q.IndexOf('"', i + 1); if (e < 0) e = n - 1; name.Append(q, i, e - i + 1); i = e + 1; }
                        else if (q[i] == '*') { name.Append('*'); i++; }
                        else { int b = i; while (i < n && WordChar(q[i])) i++; name.Append(q, b, i - b); }
                        if (i + 1 < n && q[i] == '.' && (WordChar(q[i + 1]) || "[\"*".IndexOf(q[i + 1]) >= 0)) { name.Append('.'); i++; }
                        else break;
                    }
                    Add('w', name.ToString());
                }
                else
                {
                    string op = i + 1 < n ? q.Substring(i, 2) : "";
                    if (op == "<>" || op == "<=" || op == ">=" || op == "!=" || op == "||" || op == "!<" || op == "!>") i += 2; else { op = c.ToString(); i++; }
                    Add('o', op);
                }
            }
            m = new int[t.Count];
            var open = new Stack<int>();
            for (int k = 0; k < t.Count; k++)
            {
                m[k] = -1;
                if (O(k, "(")) open.Push(k);
                else if (O(k, ")") && open.Count > 0) { int o = open.Pop(); m[o] = k; m[k] = o; }
            }
            foreach (int o in open) m[o] = t.Count;
        }

        void Add(char k, string s) => t.Add(new Tok { K = k, S = s });
        bool W(int i, string w) => i >= 0 && i < t.Count && t[i].K == 'w' && string.Equals(t[i].S, w, StringComparison.OrdinalIgnoreCase);
        bool O(int i, string o) => i >= 0 && i < t.Count && t[i].K == 'o' && t[i].S == o;
        bool Call(int i) => i >= 0 && t[i].K == 'w' && O(i + 1, "(") && !Keywords.Contains(t[i].S);
        // A binary + or -: the token before it ends an operand.
        bool Binary(int i) => i > 0 && (t[i - 1].K == 'o' ? t[i - 1].S == ")" : !(t[i - 1].K == 'w' && Keywords.Contains(t[i - 1].S)));

        int OpEnd(int i)
        {
            if (i >= t.Count) return t.Count - 1;
            if (O(i, "(")) return Math.Min(m[i], t.Count - 1);
            if (Call(i)) return Math.Min(m[i + 1], t.Count - 1);
            if (W(i, "CASE")) for (int d = 0, k = i; k < t.Count; k++) { if (W(k, "CASE")) d++; else if (W(k, "END") && --d == 0) return k; }
            return i;
        }

        int OpStart(int j)
        {
            if (O(j, ")") && m[j] >= 0) return Call(m[j] - 1) ? m[j] - 1 : m[j];
            if (W(j, "END")) for (int d = 0, k = j; k >= 0; k--) { if (W(k, "END")) d++; else if (W(k, "CASE") && --d == 0) return k; }
            return j;
        }

        bool JoinStart(int k) => W(k, "JOIN") || (W(k, "INNER") || W(k, "CROSS") || W(k, "LEFT") || W(k, "RIGHT") || W(k, "FULL")) && (W(k + 1, "JOIN") || W(k + 1, "OUTER"));
        bool FromEnd(int k) => k >= t.Count || O(k, ")") || O(k, ";") || O(k, ",") || W(k, "ON") || JoinStart(k) || W(k, "WHERE") || W(k, "GROUP")
            || W(k, "ORDER") || W(k, "HAVING") || W(k, "UNION") || W(k, "EXCEPT") || W(k, "INTERSECT");
        void Skip(ref int k) { while (!FromEnd(k)) k = O(k, "(") ? Math.Min(m[k] + 1, t.Count) : k + 1; } // a table or a join condition

        void NestedJoins()
        {
            for (int f = 0; f < t.Count; f++) if (W(f, "FROM")) { int k = f + 1; Source(ref k, false); }
        }

        // A table and the joins after it; on the right of a JOIN (nested) they are put in parentheses.
        void Source(ref int k, bool nested)
        {
            int start = k;
            bool joined = false;
            Skip(ref k);
            while (JoinStart(k))
            {
                bool cross = W(k, "CROSS");
                while (k < t.Count && !W(k, "JOIN")) k++;
                k++;
                joined = true;
                if (cross) Skip(ref k);
                else { Source(ref k, true); if (W(k, "ON")) { k++; Skip(ref k); } }
            }
            if (nested && joined) { t[start].Pre = "(" + t[start].Pre; t[k - 1].Post += ")"; }
        }

        void UpdateSet()
        {
            for (int k = 0; k < t.Count; k++)
            {
                if (!W(k, "SET") || !t.Take(k).Any(x => x.K == 'w' && x.S.Equals("UPDATE", StringComparison.OrdinalIgnoreCase))) continue;
                for (int j = k + 1; j < t.Count && !W(j, "WHERE") && !W(j, "FROM") && !O(j, ";") && !O(j, ")"); j = O(j, "(") ? m[j] + 1 : j + 1)
                    if ((j == k + 1 || O(j - 1, ",")) && t[j].K == 'w' && O(j + 1, "=")) t[j].S = t[j].S.Substring(t[j].S.LastIndexOf('.') + 1);
            }
        }

        bool IsDate(int i) => Call(i) && (W(i, "GETDATE") || W(i, "DATEADD"));

        void DateArithmetic()
        {
            for (int i = 1; i + 1 < t.Count; i++)
            {
                if (!(O(i, "-") || O(i, "+")) || !Binary(i)) continue;
                int ls = OpStart(i - 1), re = OpEnd(i + 1);
                if (IsDate(ls) && re == i + 1 && (t[re].K == 'n' || t[re].K == 'p'))
                {
                    t[ls].Pre = "datetime(" + t[ls].Pre;
                    t[i].S = ", '" + t[i].S + "' ||";
                    t[re].Post += " || ' days')";
                }
                else if (O(i, "-") && (IsDate(ls) || IsDate(i + 1)))
                {
                    t[ls].Pre = "datetime(julianday(" + t[ls].Pre;
                    t[i].S = ") - julianday(";
                    t[re].Post += ") + 2415020.5)"; // julianday('1900-01-01 00:00:00')
                    DateCase(i);
                }
                else continue;
                t[i].K = 'r';
            }
        }

        // T-SQL types a CASE by its date branch: its '' branches are the date 0, 1900-01-01 (the CASE that holds token i).
        void DateCase(int i)
        {
            for (int d = 0, k = i; k >= 0; k--)
            {
                if (W(k, "END")) d++;
                else if (W(k, "CASE") && d-- == 0)
                {
                    for (int j = k + 1, end = OpEnd(k); j + 2 <= end; j++)
                        if ((W(j, "THEN") || W(j, "ELSE")) && t[j + 1].K == 's' && t[j + 1].S == "''" && (W(j + 2, "WHEN") || W(j + 2, "ELSE") || W(j + 2, "END")))
                            t[j + 1].S = "'1900-01-01 00:00:00'";
                    return;
                }
            }
        }

        void Concatenation()
        {
            var done = new bool[t.Count];
            for (int i = 1; i < t.Count; i++)
            {
                if (!O(i, "+") || done[i] || !Binary(i)) continue;
                var ops = new List<int[]> { new[] { OpStart(i - 1), i - 1 } };
                var plus = new List<int>();
                for (int j = i; O(j, "+") && j + 1 < t.Count; j = ops[ops.Count - 1][1] + 1)
                {
                    plus.Add(j);
                    ops.Add(new[] { j + 1, OpEnd(j + 1) });
                }
                foreach (int p in plus) done[p] = true;
                int first = ops[0][0], last = ops[ops.Count - 1][1];
                if (ops.Any(o => IsText(o[0], o[1])))
                    foreach (int p in plus) t[p].S = "||";
                else if (ops.All(o => o[0] == o[1] && (t[o[0]].K == 'p' || t[o[0]].K == 'w' && !Keywords.Contains(t[o[0]].S)))
                    && !(first > 0 && t[first - 1].K == 'o' && "*/%-".Contains(t[first - 1].S)) && !(last + 1 < t.Count && t[last + 1].K == 'o' && "*/%".Contains(t[last + 1].S)))
                {
                    // columns and parameters only: their values tell sum from concatenation (SqlCeConnection.Add)
                    t[first].Pre = string.Concat(Enumerable.Repeat("tsql_add(", plus.Count)) + t[first].Pre;
                    foreach (int p in plus) { t[p].S = ","; t[p].K = 'r'; }
                    foreach (var o in ops.Skip(1)) t[o[1]].Post += ")";
                }
            }
        }

        static bool CharType(string type)
        {
            type = type.ToLowerInvariant();
            return type.Contains("char") || type == "text" || type == "ntext" || type == "sysname";
        }

        bool IsText(int s, int e)
        {
            if (s >= t.Count || s > e) return false;
            if (t[s].K == 's') return true;
            if (O(s, "(")) return s + 1 < e && IsText(s + 1, OpEnd(s + 1));
            if (W(s, "CASE")) { for (int k = s; k < e; k++) if (W(k, "THEN")) return t[k + 1].K == 's'; return false; }
            if (!Call(s)) return false;
            string f = t[s].S.ToUpperInvariant();
            if (TextFuncs.Contains(f)) return true;
            if (f == "CONVERT") return s + 2 < t.Count && CharType(t[s + 2].S);
            if (f == "ISNULL" || f == "COALESCE" || f == "IFNULL") return IsText(s + 2, OpEnd(s + 2));
            if (f == "CAST") { int a = CastAs(s + 1); return a > 0 && CharType(t[a + 1].S); }
            return false;
        }

        // The AS of CAST(x AS type), given the index of its parenthesis.
        int CastAs(int open)
        {
            for (int k = open + 1; k < m[open] && k < t.Count; k++) { if (O(k, "(")) k = m[k]; else if (W(k, "AS")) return k; }
            return -1;
        }

        List<int[]> Args(int open)
        {
            var r = new List<int[]>();
            int s = open + 1, end = Math.Min(m[open], t.Count);
            for (int k = s; k < end; k++) { if (O(k, "(")) k = m[k]; else if (O(k, ",")) { r.Add(new[] { s, k }); s = k + 1; } }
            if (end > open + 1) r.Add(new[] { s, end });
            return r;
        }

        static void Emit(StringBuilder sb, string s) { if (sb.Length > 0) sb.Append(' '); sb.Append(s); }

        string Tr(int a, int b)
        {
            var sb = new StringBuilder();
            for (int i = a; i < b; i++)
            {
                var x = t[i];
                string s = x.S;
                if (x.K == 'w')
                {
                    if (W(i, "SELECT")) { i = Select(i, b, sb) - 1; continue; }
                    if (Call(i) && m[i + 1] < b)
                    {
                        string r = Func(x.S.ToUpperInvariant(), i + 1, Args(i + 1));
                        if (r != null) { Emit(sb, x.Pre + r + t[m[i + 1]].Post); i = m[i + 1]; continue; }
                    }
                    if (W(i, "INSERT") && !W(i + 1, "INTO")) s = "INSERT INTO";
                    else if (W(i, "DELETE") && !W(i + 1, "FROM")) s = "DELETE FROM";
                    else if (W(i, "WITH") && O(i + 1, "(") && i + 2 < t.Count && Hints.Contains(t[i + 2].S))
                    {
                        i = m[i + 1];
                        if (x.Pre + t[i].Post != "") Emit(sb, x.Pre + t[i].Post);
                        continue;
                    }
                    else if (Views.TryGetValue(x.S.Replace("\"", ""), out string view)) s = view;
                    else if (W(i - 1, "COLLATE") && x.S.EndsWith("_ci", StringComparison.OrdinalIgnoreCase)) s = "NOCASE";
                }
                else if (x.K == 'p' && s.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) s = "last_insert_rowid()";
                Emit(sb, x.Pre + s + x.Post);
            }
            return sb.ToString();
        }

        int Select(int i, int b, StringBuilder sb)
        {
            int end = i + 1;
            for (; end < b; end++)
            {
                if (O(end, "(")) end = m[end];
                else if (O(end, ")") || O(end, ";") || W(end, "UNION") || W(end, "EXCEPT") || W(end, "INTERSECT")) break;
            }
            end = Math.Min(end, b);
            int k = i + 1;
            string head = "SELECT", limit = null;
            if (W(k, "DISTINCT") || W(k, "ALL")) head += " " + t[k++].S;
            if (W(k, "TOP"))
            {
                k++;
                if (O(k, "(")) { limit = Tr(k + 1, m[k]); k = m[k] + 1; } else if (k < end) limit = t[k++].S;
                if (W(k, "PERCENT")) { limit = null; k++; }
                if (W(k, "WITH") && W(k + 1, "TIES")) k += 2;
            }
            if (!outerSeen) { outerSeen = true; MarkTypes(k, end); }
            OrderNames(i, k, end);
            string s = head + " " + Tr(k, end);
            if (limit != null) s += " LIMIT " + limit;
            if (limit != null && end < b && t[end].K == 'w') s = "SELECT * FROM (" + s + ")";
            Emit(sb, t[i].Pre + s);
            return end;
        }

        // Items of the outer select list holding CAST(.. AS BIT) / CONVERT(BIT, ..) or a CASE that BitCase takes: bool;
        // the CARDINALITY of INFORMATION_SCHEMA.INDEXES: long; a date (DateValue, its alias left out): DateTime. Stops at a * item.
        void MarkTypes(int k, int end)
        {
            bool indexes = t.Any(y => y.K == 'w' && y.S.Replace("\"", "").Equals("INFORMATION_SCHEMA.INDEXES", StringComparison.OrdinalIgnoreCase));
            for (int x = k, col = 0; x < end && !W(x, "FROM"); x++)
            {
                bool item = x == k || O(x - 1, ",");
                if (item)
                {
                    int e = x;
                    while (e < end && !O(e, ",") && !W(e, "FROM")) e = O(e, "(") ? m[e] + 1 : W(e, "CASE") ? OpEnd(e) + 1 : e + 1;
                    if (W(e - 2, "AS")) e -= 2;
                    else if (e - x > 1 && t[e - 1].K == 'w' && !Keywords.Contains(t[e - 1].S) && !W(e - 1, "END")
                        && (O(e - 2, ")") || W(e - 2, "END") || t[e - 2].K == 'w' && !Keywords.Contains(t[e - 2].S))) e--; // a bare alias
                    if (DateValue(x, e)) types[col] = typeof(DateTime);
                }
                if (O(x, "(") && m[x] < end)
                {
                    for (int y = x + 1; y < m[x]; y++)
                        if (W(y, "BIT") && (W(y - 1, "AS") || (O(y - 1, "(") && W(y - 2, "CONVERT")))) types[col] = typeof(bool);
                    x = m[x];
                }
                else if (O(x, ",")) col++;
                else if ((t[x].S == "*" || t[x].S.EndsWith(".*")) && item) return;
                else if (item && W(x, "CASE") && BitCase(x, end)) types[col] = typeof(bool);
                else if (item && indexes && t[x].K == 'w' && Last(t[x].S) == "CARDINALITY") types[col] = typeof(long);
            }
        }

        // The value of the tokens [s, e) is a date (SQL Server's type precedence: a date outranks text).
        bool DateValue(int s, int e)
        {
            while (s < e && O(s, "(") && m[s] == e - 1) { s++; e--; }
            if (s >= e || W(s, "SELECT")) return false;
            if (W(s, "CASE") && OpEnd(s) == e - 1)
            {
                var marks = new List<int>();
                for (int k = s + 1; k < e; k = O(k, "(") ? m[k] + 1 : W(k, "CASE") ? OpEnd(k) + 1 : k + 1)
                    if (W(k, "WHEN") || W(k, "THEN") || W(k, "ELSE") || W(k, "END")) marks.Add(k);
                for (int j = 0; j + 1 < marks.Count; j++)
                    if ((W(marks[j], "THEN") || W(marks[j], "ELSE")) && DateValue(marks[j] + 1, marks[j + 1])) return true;
                return false;
            }
            if (Call(s) && m[s + 1] == e - 1)
            {
                Func<int, bool> date = k => W(k, "DATETIME") || W(k, "SMALLDATETIME") || W(k, "DATETIME2") || W(k, "DATE");
                var g = Args(s + 1);
                switch (t[s].S.ToUpperInvariant())
                {
                    case "GETDATE": case "DATEADD": return true;
                    case "CONVERT": return date(s + 2);
                    case "CAST": int a = CastAs(s + 1); return a > 0 && date(a + 1);
                    case "ISNULL": return g.Count > 0 && DateValue(g[0][0], g[0][1]);
                    case "COALESCE": case "MAX": case "MIN": return g.Any(r => DateValue(r[0], r[1]));
                }
                return false;
            }
            if (e - s == 1) return t[s].K == 'w' && dateColumn != null && dateColumn(Last(t[s].S));
            for (int k = s; k < e; k = O(k, "(") ? m[k] + 1 : k + 1) if (t[k].K == 'r' && t[k].S != ",") return true; // DateArithmetic's date ± n, a - date
            return false;
        }

        static string Last(string name) => name.Substring(name.LastIndexOf('.') + 1).Trim('"').ToUpperInvariant();

        // A whole select item CASE whose branches are 'true'/'false' literals, NULL and at least one column or other
        // expression: SQL Server gives it the type bit (bit outranks the strings by type precedence): the literals 1/0.
        bool BitCase(int c, int end)
        {
            int e = OpEnd(c);
            if (e + 1 < end && t[e + 1].K == 'o' && !O(e + 1, ",")) return false; // part of a larger expression
            var literals = new List<int>();
            bool other = false;
            for (int k = c + 1; k < e; k++)
            {
                if (O(k, "(")) k = m[k];
                else if (W(k, "CASE")) k = OpEnd(k);
                else if (W(k, "THEN") || W(k, "ELSE"))
                {
                    bool single = k + 2 == e || W(k + 2, "WHEN") || W(k + 2, "ELSE");
                    if (single && t[k + 1].K == 's')
                    {
                        if (!Regex.IsMatch(t[k + 1].S, "^'(true|false)'$", RegexOptions.IgnoreCase)) return false;
                        literals.Add(k + 1);
                    }
                    else if (!(single && W(k + 1, "NULL"))) other = true;
                }
            }
            if (literals.Count == 0 || !other) return false;
            foreach (int l in literals) { t[l].S = t[l].S.Equals("'true'", StringComparison.OrdinalIgnoreCase) ? "1" : "0"; t[l].K = 'n'; }
            return true;
        }

        // ORDER BY name (a whole item) where no item is aliased name and exactly one item is a qualified column
        // t.name: ORDER BY t.name. Not after UNION, where ORDER BY sorts the whole result by its column names.
        void OrderNames(int i, int k, int end)
        {
            if (W(i - 1, "UNION") || W(i - 1, "ALL") || W(i - 1, "EXCEPT") || W(i - 1, "INTERSECT")) return;
            var items = new List<int[]>();
            int from = k, s = k, by;
            for (; from < end && !W(from, "FROM"); from++) { if (O(from, "(")) from = m[from]; else if (O(from, ",")) { items.Add(new[] { s, from }); s = from + 1; } }
            items.Add(new[] { s, from });
            for (by = from; by + 1 < end && !(W(by, "ORDER") && W(by + 1, "BY")); by++) if (O(by, "(")) by = m[by];
            for (int x = by + 2; x < end; x++)
            {
                if (O(x, "(")) { x = m[x]; continue; }
                if (t[x].K != 'w' || t[x].S.Contains(".") || Keywords.Contains(t[x].S) || !(O(x - 1, ",") || W(x - 1, "BY"))
                    || !(x + 1 >= end || O(x + 1, ",") || W(x + 1, "ASC") || W(x + 1, "DESC"))) continue;
                string name = Last(t[x].S);
                if (items.Any(r => r[1] - r[0] > 1 && t[r[1] - 1].K == 'w' && !Keywords.Contains(t[r[1] - 1].S) && Last(t[r[1] - 1].S) == name)) continue;
                var cols = items.Where(r => r[1] - r[0] == 1 && t[r[0]].K == 'w' && t[r[0]].S.Contains(".") && Last(t[r[0]].S) == name).ToList();
                if (cols.Count == 1) t[x].S = t[cols[0][0]].S;
            }
        }

        string A(int[] r) => Tr(r[0], r[1]);
        string Join(List<int[]> g) => string.Join(", ", g.Select(A));

        // A date argument: the number 0 is 1900-01-01, a DATEDIFF(..) counts days from it.
        string D(int[] r)
        {
            if (r[1] - r[0] == 1 && t[r[0]].S == "0") return "'1900-01-01 00:00:00'";
            if (W(r[0], "DATEDIFF")) return "datetime('1900-01-01', (" + A(r) + ") || ' days')";
            return A(r);
        }

        static string Unit(string p)
        {
            switch (p.ToLowerInvariant())
            {
                case "yy": case "yyyy": return "year";
                case "qq": case "q": return "quarter";
                case "mm": case "m": return "month";
                case "dy": case "y": return "dayofyear";
                case "dd": case "d": return "day";
                case "wk": case "ww": return "week";
                case "dw": case "w": return "weekday";
                case "hh": return "hour";
                case "mi": case "n": return "minute";
                case "ss": case "s": return "second";
                case "ms": return "millisecond";
                default: return p.ToLowerInvariant();
            }
        }

        static string F(string f, string d) => "CAST(strftime('" + f + "', " + d + ") AS INTEGER)";

        static string DatePart(string unit, string d)
        {
            switch (unit)
            {
                case "year": return F("%Y", d);
                case "quarter": return "((" + F("%m", d) + " + 2) / 3)";
                case "month": return F("%m", d);
                case "dayofyear": return F("%j", d);
                case "day": return F("%d", d);
                case "week": return "((" + F("%j", d) + " - 1 + " + F("%w", "strftime('%Y-01-01', " + d + ")") + ") / 7 + 1)";
                case "weekday": return "(" + F("%w", d) + " + 1)";
                case "hour": return F("%H", d);
                case "minute": return F("%M", d);
                case "second": return F("%S", d);
                case "millisecond": return "CAST(substr(strftime('%f', " + d + "), 4) AS INTEGER)";
            }
            return null;
        }

        static string DateAdd(string unit, string n, string d)
        {
            string mod = unit + "s", mul = "";
            switch (unit)
            {
                case "quarter": mod = "months"; mul = " * 3"; break;
                case "dayofyear": case "weekday": mod = "days"; break;
                case "week": mod = "days"; mul = " * 7"; break;
                case "millisecond": mod = "seconds"; mul = " / 1000.0"; break;
            }
            return "datetime(" + d + ", (CAST((" + n + ") AS INTEGER)" + mul + ") || ' " + mod + "')";
        }

        static string DateDiff(string unit, string a, string b)
        {
            Func<string, string> y = d => F("%Y", d), mo = d => F("%m", d),
                sec = d => "(CAST(strftime('%s', " + d + ") AS INTEGER) + 62135596800)"; // seconds from 0001-01-01, a Monday
            switch (unit)
            {
                case "year": return "(" + y(b) + " - " + y(a) + ")";
                case "quarter": return "((" + y(b) + " * 4 + (" + mo(b) + " - 1) / 3) - (" + y(a) + " * 4 + (" + mo(a) + " - 1) / 3))";
                case "month": return "((" + y(b) + " * 12 + " + mo(b) + ") - (" + y(a) + " * 12 + " + mo(a) + "))";
                case "week": return "((" + sec(b) + " / 86400 + 1) / 7 - (" + sec(a) + " / 86400 + 1) / 7)"; // weeks start on Sunday
                case "millisecond": return "CAST(ROUND((julianday(" + b + ") - julianday(" + a + ")) * 86400000) AS INTEGER)";
            }
            int u = unit == "hour" ? 3600 : unit == "minute" ? 60 : unit == "second" ? 1 : 86400;
            return "(" + sec(b) + " / " + u + " - " + sec(a) + " / " + u + ")";
        }

        // CONVERT(type, x[, style]) and CAST(x AS type); type spans the tokens [ts, te).
        string Cast(int ts, int te, int[] x, string style)
        {
            string type = t[ts].S.ToLowerInvariant(), v = A(x), f;
            if (CharType(type))
                return style != null && Styles.TryGetValue(style.Trim(), out f) ? "strftime('" + f + "', " + v + ")" : "CAST(" + v + " AS TEXT)";
            switch (type)
            {
                case "int": case "integer": case "bigint": case "smallint": case "tinyint": case "bit": return "CAST(" + v + " AS INTEGER)";
                case "float": case "real": case "money": case "smallmoney": return "CAST(" + v + " AS REAL)";
                case "decimal": case "numeric":
                    int comma = Enumerable.Range(ts, te - ts).FirstOrDefault(k => O(k, ","));
                    return "ROUND(CAST(" + v + " AS REAL), " + (comma > 0 ? t[comma + 1].S : "0") + ")";
                case "datetime": case "smalldatetime": case "datetime2": return "datetime(" + D(x) + ")";
                case "date": return "datetime(date(" + D(x) + "))";
            }
            return "CAST(" + v + " AS " + Tr(ts, te) + ")";
        }

        string Func(string f, int open, List<int[]> g)
        {
            if (g.Count < (f == "DATEADD" || f == "DATEDIFF" ? 3 : f == "DATEPART" || f == "CONVERT" || f == "CHARINDEX" ? 2 : 1)
                && f != "GETDATE" && f != "SCOPE_IDENTITY") return null;
            switch (f)
            {
                case "GETDATE": return "datetime('now','localtime')";
                case "SCOPE_IDENTITY": return "last_insert_rowid()";
                case "ISNULL": return "IFNULL(" + Join(g) + ")";
                case "SUBSTRING": return "SUBSTR(" + Join(g) + ")";
                case "LEN": return "LENGTH(RTRIM(" + Join(g) + "))";
                case "LEFT": return g.Count == 2 ? "SUBSTR(" + A(g[0]) + ", 1, " + A(g[1]) + ")" : null;
                case "RIGHT": return g.Count == 2 ? "SUBSTR(" + A(g[0]) + ", -(" + A(g[1]) + "))" : null;
                case "CHARINDEX":
                    if (g.Count == 2) return "INSTR(" + A(g[1]) + ", " + A(g[0]) + ")";
                    string found = "INSTR(SUBSTR(" + A(g[1]) + ", " + A(g[2]) + "), " + A(g[0]) + ")";
                    return "(CASE WHEN " + found + " > 0 THEN " + found + " + " + A(g[2]) + " - 1 ELSE 0 END)";
                case "YEAR": case "MONTH": case "DAY": return DatePart(f.ToLowerInvariant(), D(g[0]));
                case "DATEPART": return DatePart(Unit(t[g[0][0]].S), D(g[1]));
                case "DATEADD": return DateAdd(Unit(t[g[0][0]].S), A(g[1]), D(g[2]));
                case "DATEDIFF": return DateDiff(Unit(t[g[0][0]].S), D(g[1]), D(g[2]));
                case "CONVERT": return Cast(g[0][0], g[0][1], g[1], g.Count > 2 ? A(g[2]) : null);
                case "CAST":
                    int a = CastAs(open);
                    return a < 0 ? null : Cast(a + 1, m[open], new[] { open + 1, a }, null);
            }
            return null;
        }
    }
}
