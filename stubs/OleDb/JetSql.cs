// Stand-in for Jet/OleDb in this project: Access (Jet) cannot run here, so the System.Data.OleDb
// types in stubs/OleDb hand the SQL on to SQLite (Mono.Data.Sqlite). This file translates the
// Access SQL that the program uses into SQLite SQL: TOP n -> LIMIT n, MOD -> %, CDate(x) -> (x),
// msysobjects -> sqlite_master, Jet DDL types, multi-column ALTER TABLE, "...;select
// SCOPE_IDENTITY()", [;database=path].Table, reserved words after a dot. It also numbers the
// ? and @name placeholders by position, as Jet binds them.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        internal enum K { Space, Word, Number, Str, Bracket, Param, Punct, Raw }

        internal sealed class Tok
        {
            public K Kind; public string Text;
            public Tok(K kind, string text) { Kind = kind; Text = text; }
            public bool Is(string word) { return Kind == K.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
            public bool IsP(string p) { return Kind == K.Punct && Text == p; }
        }

        /// <summary>One SQLite statement; placeholders are written @p0, @p1... in the order of
        /// the whole command text, Params holds the positions this statement uses.</summary>
        internal sealed class Stmt
        {
            public string Sql; public List<int> Params = new List<int>();
        }

        internal static List<Stmt> Translate(string sql)
        {
            List<Tok> toks = Lex(sql ?? "");
            var result = new List<Stmt>();
            int paramNo = 0;
            foreach (List<Tok> st in Split(toks))
            {
                List<List<Tok>> parts = Ddl(st);
                foreach (List<Tok> p in parts)
                {
                    Rewrite(p);
                    Top(p);
                    var s = new Stmt();
                    var sb = new StringBuilder();
                    foreach (Tok t in p)
                    {
                        if (t.Kind == K.Param) { s.Params.Add(paramNo); sb.Append("@p").Append(paramNo++); }
                        else sb.Append(t.Text);
                    }
                    s.Sql = sb.ToString().Trim();
                    result.Add(s);
                }
            }
            return result;
        }

        static List<Tok> Lex(string s)
        {
            var list = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int j = i + 1;
                K kind;
                if (char.IsWhiteSpace(c)) { while (j < s.Length && char.IsWhiteSpace(s[j])) j++; kind = K.Space; }
                else if (c == '\'')
                {
                    for (; j < s.Length; j++)
                        if (s[j] == c) { if (j + 1 < s.Length && s[j + 1] == c) j++; else break; }
                    j = Math.Min(j + 1, s.Length); kind = K.Str;
                }
                else if (c == '[' || c == '"')
                {
                    // A double-quoted run is lexed here as a bracketed name, but Jet reads it as a
                    // text literal. SQLite then takes it as a column name, and treats it as text
                    // only when no column has that name.
                    char end = c == '[' ? ']' : '"';
                    while (j < s.Length && s[j] != end) j++;
                    j = Math.Min(j + 1, s.Length); kind = K.Bracket;
                }
                else if (c == '?') kind = K.Param;
                else if (c == '@' && j < s.Length && IsWordChar(s[j])) { while (j < s.Length && IsWordChar(s[j])) j++; kind = K.Param; }
                else if (char.IsDigit(c)) { while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '.')) j++; kind = K.Number; }
                else if (IsWordChar(c)) { while (j < s.Length && (IsWordChar(s[j]) || s[j] == '$')) j++; kind = K.Word; }
                else kind = K.Punct;
                list.Add(new Tok(kind, s.Substring(i, j - i)));
                i = j;
            }
            return list;
        }

        static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_'; }

        /// <summary>Splits on ';' outside parentheses and drops empty statements.</summary>
        static IEnumerable<List<Tok>> Split(List<Tok> toks)
        {
            var cur = new List<Tok>();
            int depth = 0;
            foreach (Tok t in toks)
            {
                if (t.IsP("(")) depth++;
                else if (t.IsP(")")) depth--;
                if (t.IsP(";") && depth <= 0)
                {
                    if (cur.Exists(x => x.Kind != K.Space)) yield return cur;
                    cur = new List<Tok>(); depth = 0;
                }
                else cur.Add(t);
            }
            if (cur.Exists(x => x.Kind != K.Space)) yield return cur;
        }

        static int Next(List<Tok> p, int i)
        {
            for (i++; i < p.Count && p[i].Kind == K.Space; i++) { }
            return i;
        }

        /// <summary>Word-level rewrites that apply to any statement.</summary>
        static void Rewrite(List<Tok> p)
        {
            for (int i = 0; i < p.Count; i++)
            {
                Tok t = p[i];
                if (t.Kind == K.Bracket && t.Text.StartsWith("[;"))
                {
                    // Jet cross-database reference [;database=path].Table: the program runs it on a
                    // connection to that same file, so only the table is kept.
                    int n = Next(p, i);
                    p.RemoveRange(i, (n < p.Count && p[n].IsP(".") ? n + 1 : i + 1) - i);
                    i--;
                }
                else if (t.Kind != K.Word) continue;
                else if (i > 0 && p[i - 1].IsP(".")) t.Kind = K.Bracket; // a.Check, RecInfo.Desc
                else if (t.Is("MOD")) { t.Kind = K.Punct; t.Text = "%"; }
                else if (t.Is("CDate") && Next(p, i) < p.Count && p[Next(p, i)].IsP("(")) { t.Kind = K.Space; t.Text = ""; }
                else if (t.Is("SCOPE_IDENTITY")) t.Text = "last_insert_rowid";
                else if (t.Is("msysobjects")) { t.Kind = K.Raw; t.Text = "(select name as Name, type as Type from sqlite_master where type='table') as msysobjects"; }
                else if (t.Is("Time")) t.Kind = K.Bracket;
                if (t.Kind == K.Bracket && !t.Text.StartsWith("[") && !t.Text.StartsWith("\"")) t.Text = "[" + t.Text + "]";
            }
        }

        /// <summary>SELECT [DISTINCT] TOP n ... becomes SELECT [DISTINCT] ... LIMIT n, with the
        /// LIMIT placed at the end of that SELECT (before the ')' that closes a derived table).</summary>
        static void Top(List<Tok> p)
        {
            var pending = new Dictionary<int, string>();
            int depth = 0;
            for (int i = 0; i < p.Count; i++)
            {
                Tok t = p[i];
                if (t.IsP("(")) depth++;
                else if (t.IsP(")"))
                {
                    string n;
                    if (pending.TryGetValue(depth, out n)) { p.Insert(i++, new Tok(K.Raw, " LIMIT " + n)); pending.Remove(depth); }
                    depth--;
                }
                else if (t.Is("select"))
                {
                    int k = Next(p, i);
                    if (k < p.Count && (p[k].Is("distinct") || p[k].Is("all"))) k = Next(p, k);
                    int num = Next(p, k);
                    if (k < p.Count && p[k].Is("top") && num < p.Count && p[num].Kind == K.Number)
                    {
                        // Jet's TOP n also returns every row that ties with the n-th row under
                        // ORDER BY, so it can return more than n rows. LIMIT n stops at exactly n
                        // rows.
                        pending[depth] = p[num].Text;
                        p.RemoveRange(k, num + 1 - k);
                    }
                }
            }
            foreach (string n in pending.Values) p.Add(new Tok(K.Raw, " LIMIT " + n));
        }

        /// <summary>CREATE TABLE gets SQLite types; ALTER TABLE t ADD [COLUMN] a x, b y[)] becomes
        /// one ALTER TABLE per column. Other statements pass unchanged.</summary>
        static List<List<Tok>> Ddl(List<Tok> p)
        {
            var res = new List<List<Tok>> { p };
            int a = Next(p, -1), b = Next(p, a), name = Next(p, b);
            if (name >= p.Count || !p[b].Is("table")) return res;
            if (p[a].Is("create"))
            {
                int open = Next(p, name);
                if (open >= p.Count || !p[open].IsP("(")) return res;
                var defs = Defs(p, open + 1, true);
                var outp = p.GetRange(0, open + 1);
                for (int d = 0; d < defs.Count; d++)
                {
                    if (d > 0) outp.Add(new Tok(K.Punct, ","));
                    outp.AddRange(ColumnDef(defs[d]));
                }
                outp.Add(new Tok(K.Punct, ")"));
                res[0] = outp;
            }
            else if (p[a].Is("alter"))
            {
                int add = Next(p, name);
                if (add >= p.Count || !p[add].Is("add")) return res;
                int first = Next(p, add);
                if (first < p.Count && p[first].Is("column")) add = first;
                res.Clear();
                foreach (List<Tok> def in Defs(p, add + 1, false))
                {
                    var one = new List<Tok> { new Tok(K.Raw, "ALTER TABLE "), p[name], new Tok(K.Raw, " ADD COLUMN ") };
                    one.AddRange(ColumnDef(def));
                    res.Add(one);
                }
            }
            return res;
        }

        /// <summary>Column definitions split on top-level commas. With inParens the list ends at
        /// the ')' that closes it; otherwise an unmatched ')' (Jet tolerated one) is dropped.</summary>
        static List<List<Tok>> Defs(List<Tok> p, int start, bool inParens)
        {
            var defs = new List<List<Tok>>();
            var cur = new List<Tok>();
            int depth = 0;
            for (int i = start; i < p.Count; i++)
            {
                Tok t = p[i];
                if (t.IsP("(")) depth++;
                if (t.IsP(")") && depth-- == 0) { if (inParens) break; depth = 0; continue; }
                if (t.IsP(",") && depth == 0) { defs.Add(cur); cur = new List<Tok>(); continue; }
                cur.Add(t);
            }
            defs.Add(cur);
            defs.RemoveAll(d => !d.Exists(x => x.Kind != K.Space));
            return defs;
        }

        /// <summary>Maps the Jet type that follows the column name (with its size) to the declared
        /// SQLite type; the rest of the definition (NOT NULL, ...) is kept.</summary>
        static List<Tok> ColumnDef(List<Tok> def)
        {
            int n = Next(def, -1);
            if (n >= def.Count || def[n].Is("constraint") || def[n].Is("primary") || def[n].Is("unique")) return def;
            int t = Next(def, n);
            if (t >= def.Count || def[t].Kind != K.Word) return def;
            string size = null;
            int end = t + 1, open = Next(def, t);
            if (open < def.Count && def[open].IsP("("))
            {
                int close = def.FindIndex(open, x => x.IsP(")"));
                if (close < 0) close = def.Count - 1;
                int num = Next(def, open);
                if (num < close && def[num].Kind == K.Number) size = def[num].Text;
                end = close + 1;
            }
            string mapped = MapType(def[t].Text, size);
            if (mapped == null) return def;
            var res = def.GetRange(0, t);
            res.Add(new Tok(K.Raw, mapped));
            res.AddRange(def.GetRange(end, def.Count - end));
            return res;
        }

        internal static string MapType(string jet, string size)
        {
            switch (jet.ToUpperInvariant())
            {
                case "AUTOINCREMENT": case "COUNTER": case "IDENTITY": return "INTEGER PRIMARY KEY AUTOINCREMENT";
                case "INT": case "INTEGER": case "LONG": case "INTEGER4": return "INTEGER";
                case "SMALLINT": case "SHORT": case "INTEGER2": case "TINYINT": case "BYTE": case "INTEGER1": return "SMALLINT";
                case "REAL": case "SINGLE": case "FLOAT4": case "IEEESINGLE": return "REAL";
                case "FLOAT": case "DOUBLE": case "FLOAT8": case "IEEEDOUBLE": case "NUMBER": case "MONEY":
                case "CURRENCY": case "DECIMAL": case "NUMERIC": return "DOUBLE";
                case "DATETIME": case "DATE": case "TIME": case "TIMESTAMP": case "SMALLDATETIME": return "DATETIME";
                case "BIT": case "YESNO": case "LOGICAL": case "LOGICAL1": case "BOOLEAN": return "BIT";
                case "TEXT": case "NTEXT": return size == null ? "TEXT" : "VARCHAR(" + size + ")";
                case "VARCHAR": case "NVARCHAR": case "CHAR": case "NCHAR": case "CHARACTER": case "STRING":
                case "ALPHANUMERIC": return "VARCHAR(" + (size ?? "255") + ")";
                case "MEMO": case "LONGTEXT": case "LONGCHAR": case "NOTE": return "TEXT";
                case "IMAGE": case "BINARY": case "VARBINARY": case "LONGBINARY": case "OLEOBJECT": case "GENERAL": return "BLOB";
                case "UNIQUEIDENTIFIER": case "GUID": return "VARCHAR(38)";
                default: return null;
            }
        }

        /// <summary>OLE DB type code and maximum length (0 for long text) that Jet reports in the
        /// Columns schema rowset for a declared SQLite type.</summary>
        internal static int OleDbTypeCode(string decl, out long maxLength)
        {
            maxLength = 0;
            string d = (decl ?? "").ToUpperInvariant();
            int paren = d.IndexOf('(');
            string word = (paren >= 0 ? d.Substring(0, paren) : d).Trim();
            if (word.StartsWith("INTEGER") || word == "INT" || word == "LONG" || word == "BIGINT") return 3;
            if (word == "SMALLINT" || word == "TINYINT") return 2;
            if (word == "REAL" || word == "SINGLE") return 4;
            if (word == "DOUBLE" || word == "FLOAT" || word == "NUMERIC" || word == "DECIMAL") return 5;
            if (word == "MONEY" || word == "CURRENCY") return 6;
            if (word.StartsWith("DATE") || word == "TIME" || word == "TIMESTAMP") return 7;
            if (word == "BIT" || word == "BOOLEAN" || word == "YESNO") return 11;
            if (word == "BLOB" || word == "IMAGE" || word.EndsWith("BINARY")) return 128;
            if (paren >= 0 && word.Contains("CHAR"))
                long.TryParse(d.Substring(paren + 1).TrimEnd(')', ' '), NumberStyles.Integer, CultureInfo.InvariantCulture, out maxLength);
            return 130;
        }
    }
}
