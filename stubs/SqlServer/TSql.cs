// SQLite side of SqlServerStandIn (see Program.cs): databases, statement execution, and the T-SQL -> SQLite rewrites.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
    enum ColType { Int, BigInt, Bit, Float, DateTime, NVarChar, Binary }

    class StmtResult
    {
        public string[] Columns; public ColType[] Types; public List<object[]> Rows; // null Columns: no result set
        public int Affected = -1; public int CurCmd;
    }

    class TSqlException : Exception { public TSqlException(string m) : base(m) { } }

    /// <summary>One SQLite file per database name; one shared connection, one request at a time.</summary>
    class Database
    {
        public static string DataDir;
        static readonly Dictionary<string, Database> all = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);
        public readonly string Name, FilePath;
        readonly object gate = new object();
        SqliteConnection conn;

        public static Database Get(string name)
        {
            // Database names are limited to letters, digits, underscores, dots and hyphens. A name
            // SQL Server accepts in brackets, such as one with a space, is rejected here.
            if (!Regex.IsMatch(name ?? "", @"^[\w.\-]+$") || name.StartsWith(".")) throw new TSqlException($"Invalid database name '{name}'.");
            lock (all)
            {
                if (!all.TryGetValue(name, out var d)) all[name] = d = new Database(name);
                return d;
            }
        }

        Database(string name) { Name = name; FilePath = Path.Combine(DataDir, name + ".db"); Open(); }

        void Open()
        {
            conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = FilePath, Pooling = false }.ToString());
            conn.Open();
            // SQL Server's default collation: case-insensitive, trailing spaces ignored (replaces SQLite's ASCII-only NOCASE)
            conn.CreateCollation("NOCASE", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
            // Now() drops the sub-second part, so getdate() returns local time in whole seconds.
            // SQL Server's GETDATE keeps fractions of a second.
            conn.CreateFunction("getdate", () => TSql.Iso(TSql.Now()));
            conn.CreateFunction<object, int?>("year", x => TSql.DatePart(x)?.Year);
            conn.CreateFunction<object, int?>("month", x => TSql.DatePart(x)?.Month);
            conn.CreateFunction<object, int?>("day", x => TSql.DatePart(x)?.Day);
        }

        public void Run(string sql, Dictionary<string, object> ps, List<StmtResult> results)
        {
            lock (gate)
            {
                foreach (var stmt in TSql.Split(sql))
                {
                    var s = TSql.Rewrite(stmt);
                    // BACKUP writes a plain SQLite copy of the database with VACUUM INTO, and
                    // RESTORE copies such a file back over the database file. Neither reads nor
                    // writes SQL Server's own backup format, so SQL Server .bak files can't be
                    // restored here.
                    if (s.Verb == "BACKUP") Get(Arg(s.Target, ps) ?? Name).BackupTo(Arg(s.Disk, ps));
                    else if (s.Verb == "RESTORE") Get(Arg(s.Target, ps) ?? Name).RestoreFrom(Arg(s.Disk, ps));
                    else { Exec(s, ps, results); continue; }
                    results.Add(new StmtResult { CurCmd = s.CurCmd });
                }
            }
        }

        static string Arg(TSql.Tok? t, Dictionary<string, object> ps)
        {
            if (t == null) return null;
            var k = t.Value;
            if (k.K == 'p') return ps.TryGetValue(k.T, out var v) ? v?.ToString() : throw new TSqlException($"Must declare the scalar variable \"{k.T}\".");
            return k.K == 'i' ? k.T.Trim('[', ']', '"') : k.T;
        }

        void BackupTo(string path)
        {
            if (string.IsNullOrEmpty(path)) throw new TSqlException("BACKUP needs TO DISK = path.");
            lock (gate)
            {
                var dir = Path.GetDirectoryName(Path.GetFullPath(path));
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                if (File.Exists(path)) File.Delete(path);
                using var cmd = conn.CreateCommand();
                cmd.CommandText = "VACUUM INTO $p"; cmd.Parameters.AddWithValue("$p", path);
                cmd.ExecuteNonQuery();
            }
        }

        void RestoreFrom(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) throw new TSqlException($"Cannot open backup device '{path}'.");
            lock (gate)
            {
                conn.Close(); conn.Dispose();
                try
                {
                    foreach (var ext in new[] { "-journal", "-wal", "-shm" }) if (File.Exists(FilePath + ext)) File.Delete(FilePath + ext);
                    File.Copy(path, FilePath, true);
                }
                finally { Open(); }
            }
        }

        void Exec(TSql.Stmt s, Dictionary<string, object> ps, List<StmtResult> results)
        {
            var h = conn.Handle;
            string rest = s.Sql;
            if (Environment.GetEnvironmentVariable("SQLSTANDIN_DEBUG") == "1") Console.Error.WriteLine("sqlite: " + rest);
            while (!string.IsNullOrWhiteSpace(rest))
            {
                int rc = raw.sqlite3_prepare_v2(h, rest, out sqlite3_stmt st, out string tail);
                if (rc != raw.SQLITE_OK) throw new TSqlException(raw.sqlite3_errmsg(h).utf8_to_string() + " [SQL: " + s.Sql + "]");
                rest = tail;
                if (st == null || st.IsInvalid) continue;
                using (st)
                {
                    for (int i = 1; i <= raw.sqlite3_bind_parameter_count(st); i++) Bind(st, i, ps);
                    int n = raw.sqlite3_column_count(st);
                    var r = new StmtResult { CurCmd = s.CurCmd };
                    string[] decl = null;
                    if (n > 0)
                    {
                        r.Columns = new string[n]; decl = new string[n]; r.Rows = new List<object[]>();
                        for (int i = 0; i < n; i++) { r.Columns[i] = raw.sqlite3_column_name(st, i).utf8_to_string(); decl[i] = raw.sqlite3_column_decltype(st, i).utf8_to_string(); }
                    }
                    while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
                    {
                        var row = new object[n];
                        for (int i = 0; i < n; i++)
                            row[i] = raw.sqlite3_column_type(st, i) switch
                            {
                                raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, i),
                                raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, i),
                                raw.SQLITE_TEXT => raw.sqlite3_column_text(st, i).utf8_to_string(),
                                raw.SQLITE_BLOB => raw.sqlite3_column_blob(st, i).ToArray(),
                                _ => null,
                            };
                        r.Rows?.Add(row);
                    }
                    if (rc != raw.SQLITE_DONE) throw new TSqlException(raw.sqlite3_errmsg(h).utf8_to_string());
                    if (n > 0) Shape(r, decl);
                    else if (s.Dml) r.Affected = raw.sqlite3_changes(h);
                    results.Add(r);
                }
            }
        }

        static void Bind(sqlite3_stmt st, int i, Dictionary<string, object> ps)
        {
            string name = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string();
            if (name == null || !ps.TryGetValue(name, out var v)) throw new TSqlException($"Must declare the scalar variable \"{name}\".");
            switch (v)
            {
                case null: case DBNull _: raw.sqlite3_bind_null(st, i); break;
                case string x: raw.sqlite3_bind_text(st, i, TSql.NormalizeDate(x)); break;
                case bool b: raw.sqlite3_bind_int64(st, i, b ? 1 : 0); break;
                case byte or short or int or long: raw.sqlite3_bind_int64(st, i, Convert.ToInt64(v)); break;
                case float or double or decimal: raw.sqlite3_bind_double(st, i, Convert.ToDouble(v)); break;
                case DateTime d: raw.sqlite3_bind_text(st, i, TSql.Iso(d)); break;
                case byte[] b: raw.sqlite3_bind_blob(st, i, b); break;
                default: raw.sqlite3_bind_text(st, i, Convert.ToString(v, CultureInfo.InvariantCulture)); break;
            }
        }

        /// <summary>Chooses each column's TDS type (declared type first, else the values) and converts the values to it.</summary>
        static void Shape(StmtResult r, string[] decl)
        {
            int n = r.Columns.Length;
            r.Types = new ColType[n];
            for (int c = 0; c < n; c++)
            {
                string d = (decl[c] ?? "").ToUpperInvariant();
                var vals = r.Rows.Select(x => x[c]).Where(x => x != null).ToList();
                ColType t;
                // DECIMAL, NUMERIC and MONEY columns fall through to Float and are returned as
                // double. Exact decimal values can lose precision here, unlike SQL Server.
                if (d.Contains("INT")) t = d.Contains("BIGINT") ? ColType.BigInt : ColType.Int;
                else if (d.StartsWith("BIT")) t = ColType.Bit;
                else if (d.Contains("DATE") || d.Contains("TIME")) t = ColType.DateTime;
                else if (d.Contains("CHAR") || d.Contains("TEXT") || d.Contains("CLOB") || d.Contains("XML")) t = ColType.NVarChar;
                else if (d.Contains("BLOB") || d.Contains("BINARY") || d.Contains("IMAGE")) t = ColType.Binary;
                else if (d.Contains("REAL") || d.Contains("FLOA") || d.Contains("DOUB") || d.Contains("DEC") || d.Contains("NUM") || d.Contains("MONEY")) t = ColType.Float;
                else if (vals.Count > 0 && vals.All(x => x is string v && IsoDate.IsMatch(v))) t = ColType.DateTime; // getdate(), max(time)
                else if (vals.Any(x => x is string)) t = ColType.NVarChar;
                else if (vals.Any(x => x is byte[])) t = ColType.Binary;
                else if (vals.Any(x => x is double)) t = ColType.Float;
                else t = ColType.Int;
                foreach (var row in r.Rows) row[c] = Coerce(row[c], ref t);
                if (t == ColType.BigInt) foreach (var row in r.Rows) if (row[c] is int) row[c] = (long)(int)row[c];
                r.Types[c] = t;
            }
            // Int columns hold long values; widen the column to BigInt when one does not fit.
            for (int c = 0; c < n; c++)
                if (r.Types[c] == ColType.Int && r.Rows.Any(x => x[c] is long l && (l < int.MinValue || l > int.MaxValue))) r.Types[c] = ColType.BigInt;
        }

        static readonly Regex IsoDate = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d+)?$");

        static object Coerce(object v, ref ColType t)
        {
            if (v == null) return null;
            var inv = CultureInfo.InvariantCulture;
            switch (t)
            {
                case ColType.Int: case ColType.BigInt:
                    if (v is long) return v;
                    if (v is double dd) return (long)dd;
                    if (v is string s) { s = s.Trim(); if (s == "") return 0L; if (long.TryParse(s, NumberStyles.Integer, inv, out var l)) return l; if (double.TryParse(s, NumberStyles.Float, inv, out var f)) return (long)f; }
                    return null;
                case ColType.Bit:
                    if (v is long b) return b != 0;
                    if (v is double bd) return bd != 0;
                    if (v is string bs) return bs == "1" || bs.Equals("true", StringComparison.OrdinalIgnoreCase);
                    return null;
                case ColType.Float:
                    if (v is double) return v;
                    if (v is long fl) return (double)fl;
                    if (v is string fs && double.TryParse(fs, NumberStyles.Float, inv, out var fd)) return fd;
                    return null;
                case ColType.DateTime:
                    return v is string ds && TSql.TryDate(ds, out var dt) ? dt : (DateTime?)null;
                case ColType.Binary:
                    return v as byte[] ?? Encoding.UTF8.GetBytes(System.Convert.ToString(v, inv));
                default:
                    return v is byte[] bb ? Encoding.UTF8.GetString(bb) : v is double d2 ? d2.ToString("R", inv) : System.Convert.ToString(v, inv);
            }
        }
    }

    /// <summary>T-SQL text -> SQLite statements.</summary>
    static class TSql
    {
        // K: ' ' whitespace/comment, 'w' word, 'n' number, 's' string literal (T = value), 'i' [ident]/"ident", 'p' @param, 'o' symbol
        public record struct Tok(char K, string T)
        {
            public bool Is(string word) => K == 'w' && T.Equals(word, StringComparison.OrdinalIgnoreCase);
            public bool Sym(string s) => K == 'o' && T == s;
        }

        public class Stmt { public string Sql, Verb; public int CurCmd; public bool Dml; public Tok? Target, Disk; }

        public static List<Tok> Lex(string s)
        {
            var r = new List<Tok>(); int i = 0;
            while (i < s.Length)
            {
                char c = s[i]; int st = i;
                if (char.IsWhiteSpace(c)) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; r.Add(new Tok(' ', s[st..i])); }
                else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; r.Add(new Tok(' ', " ")); }
                else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? s.Length : e + 2; r.Add(new Tok(' ', " ")); }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    var sb = new StringBuilder(); i++;
                    while (i < s.Length)
                    {
                        if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok('s', sb.ToString()));
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"'; i++;
                    while (i < s.Length && s[i] != close) i++;
                    i = Math.Min(i + 1, s.Length); r.Add(new Tok('i', s[st..i]));
                }
                else if (c == '@')
                {
                    i++; if (i < s.Length && s[i] == '@') i++;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                    r.Add(new Tok('p', s[st..i]));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    // digits only: "5pic" is the number 5 then the word pic, as T-SQL's tokenizer reads it
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i + 1 < s.Length && (s[i] == 'e' || s[i] == 'E') && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '+' || s[i + 1] == '-') && i + 2 < s.Length && char.IsDigit(s[i + 2]))))
                    { i += 2; while (i < s.Length && char.IsDigit(s[i])) i++; }
                    r.Add(new Tok('n', s[st..i]));
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                    r.Add(new Tok('w', s[st..i]));
                }
                else
                {
                    i++;
                    if (i < s.Length && ("<=".Contains(c) && "=>".Contains(s[i]) || c == '!' && s[i] == '=' || c == '|' && s[i] == '|')) i++;
                    r.Add(new Tok('o', s[st..i]));
                }
            }
            return r;
        }

        static string Emit(IEnumerable<Tok> toks)
        {
            var sb = new StringBuilder();
            foreach (var t in toks) sb.Append(t.K == 's' ? "'" + NormalizeDate(t.T).Replace("'", "''") + "'" : t.T);
            return sb.ToString();
        }

        static Tok FirstWord(List<Tok> t) => t.FirstOrDefault(x => x.K != ' ');

        /// <summary>Splits a batch at ';' and before a SELECT that follows INSERT ... VALUES (...) / UPDATE / DELETE without ';'.</summary>
        public static List<List<Tok>> Split(string sql)
        {
            var all = new List<List<Tok>>(); var cur = new List<Tok>(); int depth = 0; bool values = false;
            void Flush() { if (cur.Any(x => x.K != ' ')) all.Add(cur); cur = new List<Tok>(); values = false; }
            foreach (var t in Lex(sql))
            {
                if (t.Sym("(")) depth++;
                else if (t.Sym(")")) depth--;
                else if (depth == 0 && t.Sym(";")) { Flush(); continue; }
                else if (depth == 0 && t.Is("values")) values = true;
                else if (depth == 0 && t.Is("select"))
                {
                    var f = FirstWord(cur);
                    if ((f.Is("insert") && values) || f.Is("update") || f.Is("delete")) Flush();
                }
                cur.Add(t);
            }
            Flush();
            return all;
        }

        static readonly Regex TextType = new Regex(@"^(n?(var)?char|n?text|sysname|xml|uniqueidentifier)$", RegexOptions.IgnoreCase);

        public static Stmt Rewrite(List<Tok> toks)
        {
            var sig = toks.Where(x => x.K != ' ').ToList();
            string verb = sig[0].K == 'w' ? sig[0].T.ToUpperInvariant() : "";
            var s = new Stmt
            {
                Verb = verb, Dml = verb is "INSERT" or "UPDATE" or "DELETE",
                CurCmd = verb switch { "SELECT" => 0xC1, "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, "CREATE" => 0xC6, "DROP" => 0xC7, _ => 0xC0 },
            };
            if ((verb == "BACKUP" || verb == "RESTORE") && sig.Count > 2 && sig[1].Is("database"))
            {
                s.Target = sig[2];
                int k = sig.FindIndex(x => x.Is("disk"));
                if (k > 0 && k + 2 < sig.Count && sig[k + 1].Sym("=")) s.Disk = sig[k + 2];
                return s;
            }
            if (verb == "DELETE" && sig.Count > 1 && !sig[1].Is("from"))
                toks.InsertRange(toks.IndexOf(sig[0]) + 1, new[] { new Tok(' ', " "), new Tok('w', "FROM") });
            if (verb == "CREATE" && sig.Count > 2 && sig[1].Is("table")) toks = CreateTable(toks);
            s.Sql = Emit(Expressions(toks));
            return s;
        }

        /// <summary>TOP n -> LIMIT n; @@IDENTITY; 'lit' + x -> 'lit' || x; isnull/len.</summary>
        static List<Tok> Expressions(List<Tok> t)
        {
            var o = new List<Tok>(); int depth = 0; var limits = new Dictionary<int, string>();
            int Next(int i) { for (int j = i + 1; j < t.Count; j++) if (t[j].K != ' ') return j; return -1; }
            int Prev(int i) { for (int j = i - 1; j >= 0; j--) if (t[j].K != ' ') return j; return -1; }
            void Limit() { if (limits.Remove(depth, out var n)) o.Add(new Tok('w', " LIMIT " + n)); }
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                int p = Prev(i), nx = Next(i);
                if (x.Sym("(")) depth++;
                else if (x.Sym(")")) { Limit(); depth--; }
                else if (x.Is("top") && p >= 0 && (t[p].Is("select") || t[p].Is("distinct") || t[p].Is("all")) && nx >= 0)
                {
                    int j = nx; bool paren = t[j].Sym("(");
                    if (paren) j = Next(j);
                    if (j >= 0 && t[j].K == 'n')
                    {
                        limits[depth] = t[j].T;
                        if (paren) j = Next(j);
                        int pc = Next(j);
                        // PERCENT is skipped and LIMIT n still applies, so TOP 10 PERCENT returns
                        // at most 10 rows. SQL Server instead returns 10 percent of the rows.
                        if (pc >= 0 && t[pc].Is("percent")) j = pc;
                        i = j; // drop TOP n (the whitespace before TOP stays)
                        continue;
                    }
                }
                else if (x.K == 'p' && x.T.Equals("@@identity", StringComparison.OrdinalIgnoreCase)) x = new Tok('w', "last_insert_rowid()");
                else if (x.K == 'p' && x.T.Equals("@@rowcount", StringComparison.OrdinalIgnoreCase)) x = new Tok('w', "changes()");
                else if (x.Is("scope_identity")) x = new Tok('w', "last_insert_rowid");
                else if (x.Is("isnull") && nx >= 0 && t[nx].Sym("(")) x = new Tok('w', "ifnull");
                else if (x.Is("len") && nx >= 0 && t[nx].Sym("(")) x = new Tok('w', "length");
                else if (x.Sym("+") && ((p >= 0 && t[p].K == 's') || (nx >= 0 && t[nx].K == 's'))) x = new Tok('o', "||");
                o.Add(x);
            }
            Limit();
            return o;
        }

        /// <summary>identity column -> INTEGER PRIMARY KEY AUTOINCREMENT; text columns get COLLATE NOCASE (SQL Server's default is case-insensitive).</summary>
        static List<Tok> CreateTable(List<Tok> t)
        {
            int open = t.FindIndex(x => x.Sym("("));
            if (open < 0) return t;
            var o = t.Take(open + 1).ToList();
            var seg = new List<Tok>(); int depth = 0, i = open + 1;
            for (; i < t.Count; i++)
            {
                var x = t[i];
                if (x.Sym("(")) depth++;
                if (x.Sym(")") && depth-- == 0) break;
                if (depth == 0 && x.Sym(",")) { o.AddRange(Column(seg)); o.Add(x); seg = new List<Tok>(); }
                else seg.Add(x);
            }
            o.AddRange(Column(seg));
            o.AddRange(t.Skip(i));
            return o;
        }

        static List<Tok> Column(List<Tok> seg)
        {
            var sig = seg.Where(x => x.K != ' ').ToList();
            if (sig.Count < 2 || sig[0].K != 'w' && sig[0].K != 'i' ||
                new[] { "constraint", "primary", "unique", "foreign", "check", "index" }.Any(k => sig[0].Is(k))) return seg;
            if (sig.Any(x => x.Is("identity")))
                return new List<Tok> { new Tok(' ', " "), sig[0], new Tok('w', " INTEGER PRIMARY KEY AUTOINCREMENT") };
            var o = new List<Tok>(); bool collate = false;
            for (int i = 0; i < seg.Count; i++)
            {
                var x = seg[i];
                if (x.Is("clustered") || x.Is("nonclustered")) continue;
                if (x.Sym("(") && i + 2 < seg.Count && seg[i + 1].Is("max") && seg[i + 2].Sym(")")) { i += 2; continue; }
                // Any collation name is replaced by NOCASE. A case-sensitive collation such as one
                // ending _CS_AS still compares case-insensitively here.
                if (x.Is("collate")) { collate = true; o.Add(x); o.Add(new Tok('w', " NOCASE")); while (++i < seg.Count && seg[i].K == ' ') { } continue; }
                o.Add(x);
            }
            if (!collate && sig[1].K == 'w' && TextType.IsMatch(sig[1].T)) o.Add(new Tok('w', " COLLATE NOCASE"));
            return o;
        }

        static readonly Regex DateLike = new Regex(@"^\s*\d{1,4}[-/.]\d{1,2}[-/.]\d{1,4}(\s+|T)\d{1,2}:\d{1,2}(:\d{1,2}(\.\d{1,7})?)?(\s*[AaPp]\.?[Mm]\.?)?\s*$");

        /// <summary>Date-time text in any of the usual culture forms -> 'yyyy-MM-dd HH:mm:ss', so that ORDER BY and year() work.</summary>
        public static string NormalizeDate(string s) => s.Length <= 40 && DateLike.IsMatch(s) && TryDate(s, out var d) ? Iso(d) : s;

        public static bool TryDate(string s, out DateTime d) =>
            DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d) ||
            DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d);

        public static string Iso(DateTime d) => d.ToString(d.Millisecond != 0 ? "yyyy-MM-dd HH:mm:ss.fff" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        public static DateTime Now() { var n = DateTime.Now; return new DateTime(n.Ticks - n.Ticks % TimeSpan.TicksPerSecond); }

        public static DateTime? DatePart(object x) => x is string s && TryDate(s, out var d) ? d : (DateTime?)null;
    }
}
