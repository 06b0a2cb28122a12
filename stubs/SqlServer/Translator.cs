// Stands in for Microsoft SQL Server: turns the T-SQL the product sends into MariaDB SQL, with the values of
// sp_executesql parameters put in as literals converted the way SQL Server converts them for their column.
// Forms translated:
// - batches cut at top-level ";" and after SET <option> ON|OFF; SET FMTONLY / NO_BROWSETABLE kept as session state
//   (SchemaOnly and KeyInfo readers), other SET options ignored; USE db; CREATE DATABASE [x] (file options dropped);
//   ALTER DATABASE, CREATE USER/LOGIN/SCHEMA, GRANT/DENY/REVOKE, EXEC sp_... (not sp_executesql), PRINT: no-ops
// - a parameter or string literal compared with (=, <>, <, >, <=, >=, LIKE) or inserted into a column, converted
//   for its type: 'True'/'False' to bit, '' to 0 for int, date text to datetime ('' to 1900-01-01), text to time
// - [x] and "x" names; dbo. prefix dropped; TOP n / TOP (n) / TOP (@p) of SELECT, UPDATE, DELETE as LIMIT;
//   INSERT ... OUTPUT INSERTED.c VALUES as RETURNING c; table hints WITH (NOLOCK ...) dropped
// - GETDATE(), CURRENT_TIMESTAMP, GETUTCDATE(), SYSDATETIME(), SCOPE_IDENTITY(), @@IDENTITY, @@ROWCOUNT,
//   @@VERSION, NEWID(), DATEADD/DATEDIFF(part, ...), ISNULL, LEN, object_id('[dbo].[x]')
// - a bare LocalTime / LocalTimeStamp (a column name in T-SQL, a time function in MariaDB) as a quoted name
// - sysobjects (name, id, xtype, type) and INFORMATION_SCHEMA.COLUMNS/TABLES/VIEWS of the current database
// - CREATE/ALTER TABLE, CREATE INDEX, CREATE VIEW: types, IDENTITY, CLUSTERED, ON [PRIMARY], index options,
//   COLLATE, named defaults, ALTER COLUMN; ALTER TABLE t ADD CONSTRAINT n DEFAULT (x) FOR c
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public class TranslateException : Exception
    {
        public TranslateException(string message) : base(message)
        {
        }
    }

    public class Translation
    {
        public string Sql;
        public string Special;
        public string Use;
        public bool Ddl;
        public int CurCmd;
        public List<string> Names;
    }

    public enum K
    {
        Space,
        Str,
        Ident,
        Word,
        Var,
        Num,
        Sym,
    }

    public class Tok
    {
        public K Kind;
        public string Raw;
        public string Value;
        public string Out;

        public bool Is(string word)
        {
            return (Kind == K.Word || Kind == K.Ident) && string.Equals(Value, word, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsSym(string sym)
        {
            return Kind == K.Sym && Value == sym;
        }

        public bool IsName => Kind == K.Word || Kind == K.Ident;
    }

    public static class Translator
    {
        private static readonly CultureInfo Us = CultureInfo.GetCultureInfo("en-US");

        private static readonly HashSet<string> IgnoredSets = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ANSI_NULLS", "QUOTED_IDENTIFIER", "ANSI_PADDING", "ANSI_WARNINGS", "ARITHABORT", "CONCAT_NULL_YIELDS_NULL",
            "NUMERIC_ROUNDABORT", "XACT_ABORT", "NOCOUNT", "TEXTSIZE", "LANGUAGE", "DATEFORMAT", "DATEFIRST",
            "LOCK_TIMEOUT", "TRANSACTION", "IMPLICIT_TRANSACTIONS", "CURSOR_CLOSE_ON_COMMIT", "ANSI_NULL_DFLT_ON",
            "ANSI_NULL_DFLT_OFF", "ANSI_DEFAULTS", "DEADLOCK_PRIORITY", "STATISTICS", "ROWCOUNT",
        };

        public static bool IsMaster(string db)
        {
            return db.Equals("master", StringComparison.OrdinalIgnoreCase) || db.Equals("tempdb", StringComparison.OrdinalIgnoreCase) || db.Equals("msdb", StringComparison.OrdinalIgnoreCase) || db.Equals("model", StringComparison.OrdinalIgnoreCase);
        }

        public static List<Tok> Tokenize(string sql)
        {
            var list = new List<Tok>();
            int i = 0;
            while (i < sql.Length)
            {
                char ch = sql[i];
                int start = i;
                K kind;
                string value = null;
                if (char.IsWhiteSpace(ch))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i]))
                    {
                        i++;
                    }
                    kind = K.Space;
                }
                else if (ch == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n')
                    {
                        i++;
                    }
                    kind = K.Space;
                }
                else if (ch == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 2;
                    kind = K.Space;
                }
                else if (ch == '\'' || ((ch == 'N' || ch == 'n') && i + 1 < sql.Length && sql[i + 1] == '\''))
                {
                    i = ch == '\'' ? i : i + 1;
                    value = Quoted(sql, ref i, '\'');
                    kind = K.Str;
                }
                else if (ch == '[' || ch == '"' || ch == '`')
                {
                    value = Quoted(sql, ref i, ch == '[' ? ']' : ch);
                    kind = K.Ident;
                }
                else if (ch == '@')
                {
                    i++;
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$'))
                    {
                        i++;
                    }
                    kind = K.Var;
                }
                else if (char.IsDigit(ch) || (ch == '.' && i + 1 < sql.Length && char.IsDigit(sql[i + 1])))
                {
                    if (ch == '0' && i + 1 < sql.Length && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                    {
                        i += 2;
                        while (i < sql.Length && Uri.IsHexDigit(sql[i]))
                        {
                            i++;
                        }
                    }
                    else
                    {
                        while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.'))
                        {
                            i++;
                        }
                        if (i < sql.Length && (sql[i] == 'e' || sql[i] == 'E'))
                        {
                            i++;
                            if (i < sql.Length && (sql[i] == '+' || sql[i] == '-'))
                            {
                                i++;
                            }
                            while (i < sql.Length && char.IsDigit(sql[i]))
                            {
                                i++;
                            }
                        }
                    }
                    kind = K.Num;
                }
                else if (char.IsLetter(ch) || ch == '_' || ch == '#')
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$'))
                    {
                        i++;
                    }
                    kind = K.Word;
                }
                else
                {
                    i++;
                    if (i < sql.Length && ((ch == '<' && (sql[i] == '>' || sql[i] == '=')) || (ch == '>' && sql[i] == '=') || (ch == '!' && (sql[i] == '=' || sql[i] == '<' || sql[i] == '>'))))
                    {
                        i++;
                    }
                    kind = K.Sym;
                }
                string raw = sql.Substring(start, i - start);
                var t = new Tok { Kind = kind, Raw = raw, Value = value ?? raw };
                t.Out = kind == K.Ident ? "`" + t.Value.Replace("`", "``") + "`" : kind == K.Str ? Literal(t.Value) : raw;
                list.Add(t);
            }
            return list;
        }

        private static string Quoted(string sql, ref int i, char close)
        {
            var sb = new StringBuilder();
            i++;
            while (i < sql.Length)
            {
                if (sql[i] == close)
                {
                    if (i + 1 < sql.Length && sql[i + 1] == close)
                    {
                        sb.Append(close);
                        i += 2;
                        continue;
                    }
                    i++;
                    return sb.ToString();
                }
                sb.Append(sql[i++]);
            }
            throw new TranslateException("Unclosed quotation mark after the character string '" + sb + "'.");
        }

        public static string Literal(string s)
        {
            return "'" + s.Replace("'", "''") + "'";
        }

        /// <summary>Cuts a batch into statements: at top-level semicolons and after SET option ON/OFF.</summary>
        public static List<string> Split(string text)
        {
            var toks = Tokenize(text);
            var result = new List<string>();
            var sb = new StringBuilder();
            int depth = 0;
            for (int i = 0; i < toks.Count; i++)
            {
                var t = toks[i];
                if (t.IsSym("("))
                {
                    depth++;
                }
                else if (t.IsSym(")"))
                {
                    depth--;
                }
                if (depth == 0 && t.IsSym(";"))
                {
                    Flush(result, sb);
                    continue;
                }
                if (depth == 0 && t.Is("SET"))
                {
                    var next = Significant(toks.Skip(i + 1).Take(6).ToList());
                    if (next.Count >= 2 && next[0].Kind == K.Word && (next[1].Is("ON") || next[1].Is("OFF"))
                        && (IgnoredSets.Contains(next[0].Value) || next[0].Is("FMTONLY") || next[0].Is("NO_BROWSETABLE")))
                    {
                        Flush(result, sb);
                    }
                }
                sb.Append(t.Raw);
                if (depth == 0 && (t.Is("ON") || t.Is("OFF")))
                {
                    var sig = Significant(Tokenize(sb.ToString()));
                    if (sig.Count == 3 && sig[0].Is("SET"))
                    {
                        Flush(result, sb);
                    }
                }
            }
            Flush(result, sb);
            return result;
        }

        private static void Flush(List<string> result, StringBuilder sb)
        {
            if (sb.ToString().Trim() != "")
            {
                result.Add(sb.ToString());
            }
            sb.Clear();
        }

        private static List<Tok> Significant(List<Tok> toks)
        {
            return toks.Where(t => t.Kind != K.Space).ToList();
        }

        public static Translation Translate(string stmt, Dictionary<string, object> pars, Func<string, string, string> columnType, string database)
        {
            var all = Tokenize(stmt);
            var t = Significant(all);
            var tr = new Translation { Names = t.Where(x => x.IsName).Select(x => x.Value).ToList() };
            if (t.Count == 0)
            {
                tr.Special = "NOOP";
                return tr;
            }
            string first = t[0].Value.ToUpperInvariant();
            string second = t.Count > 1 ? t[1].Value.ToUpperInvariant() : "";

            // Statements with no MariaDB counterpart, or one of their own.
            if (first == "SET" && t.Count >= 2 && t[1].Kind == K.Word)
            {
                if (second == "FMTONLY" || second == "NO_BROWSETABLE")
                {
                    tr.Special = second + " " + t[2].Value.ToUpperInvariant();
                    return tr;
                }
                if (IgnoredSets.Contains(second))
                {
                    tr.Special = "NOOP";
                    return tr;
                }
            }
            // ALTER DATABASE, CREATE USER/LOGIN/SCHEMA, GRANT, DENY, REVOKE, EXEC of sp_ or sys.
            // procedures, PRINT and ALTER TABLE ... CHECK CONSTRAINT all succeed here without
            // doing anything. SQL Server instead applies them, and PRINT returns its text as a
            // message.
            if ((first == "ALTER" && second == "DATABASE") || (first == "CREATE" && (second == "USER" || second == "LOGIN" || second == "SCHEMA")) || first == "GRANT" || first == "DENY" || first == "REVOKE"
                || ((first == "EXEC" || first == "EXECUTE") && t.Count > 1 && t[1].Value.StartsWith("sp_", StringComparison.OrdinalIgnoreCase) && !t[1].Is("sp_executesql"))
                || (first == "EXEC" && t.Count > 3 && t[1].Is("sys") && t[2].IsSym(".")) || first == "PRINT"
                || (first == "ALTER" && second == "TABLE" && t.Any(x => x.Is("CHECK")) && !t.Any(x => x.Is("ADD"))))
            {
                tr.Special = "NOOP";
                return tr;
            }
            if (first == "USE" && t.Count == 2)
            {
                tr.Use = t[1].Value;
                tr.Sql = "USE `" + t[1].Value + "`";
                return tr;
            }
            if (first == "CREATE" && second == "DATABASE")
            {
                // Everything after the database name is dropped, including any COLLATE clause, so
                // the database always gets utf8mb4_general_ci whatever collation the T-SQL asked
                // for.
                tr.Sql = "CREATE DATABASE `" + t[2].Value + "` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci";
                tr.Ddl = true;
                return tr;
            }
            tr.Ddl = first == "CREATE" || first == "ALTER" || first == "DROP" || first == "TRUNCATE";
            tr.CurCmd = first == "SELECT" ? 0xC1 : first == "INSERT" ? 0xC3 : first == "DELETE" ? 0xC4 : first == "UPDATE" ? 0xC5 : 0xE0;

            Coerce(t, pars, columnType);
            Rewrite(t, tr);
            var sb = new StringBuilder();
            foreach (var x in all)
            {
                sb.Append(x.Out);
            }
            tr.Sql = tr.Sql ?? sb.ToString().Trim();
            return tr;
        }

        /// <summary>Matches each parameter and string literal to the column it is compared with or stored in,
        /// and writes it as the literal SQL Server's conversion to that column's type gives.</summary>
        private static void Coerce(List<Tok> t, Dictionary<string, object> pars, Func<string, string, string> columnType)
        {
            string table = null;
            var target = new Dictionary<int, string>();
            for (int i = 0; i < t.Count; i++)
            {
                if (table == null && i + 1 < t.Count && (t[i].Is("INTO") || t[i].Is("UPDATE") || t[i].Is("FROM")) && t[i + 1].IsName)
                {
                    int j = i + 1;
                    if (t[j].Is("TOP") && j + 1 < t.Count)
                    {
                        j = t[j + 1].IsSym("(") ? t.FindIndex(j, x => x.IsSym(")")) + 1 : j + 2;
                    }
                    while (j + 2 < t.Count && t[j + 1].IsSym(".") && t[j + 2].IsName)
                    {
                        j += 2;
                    }
                    if (j < t.Count && t[j].IsName)
                    {
                        table = t[j].Value;
                    }
                }
                if (t[i].IsName && i + 2 < t.Count && (t[i + 1].IsSym("=") || t[i + 1].IsSym("<>") || t[i + 1].IsSym("!=") || t[i + 1].IsSym("<") || t[i + 1].IsSym(">") || t[i + 1].IsSym("<=") || t[i + 1].IsSym(">=") || t[i + 1].Is("LIKE"))
                    && (t[i + 2].Kind == K.Var || t[i + 2].Kind == K.Str))
                {
                    target[i + 2] = t[i].Value;
                }
            }
            // INSERT INTO t (c1, c2) VALUES (v1, v2)
            int into = t.FindIndex(x => x.Is("INSERT"));
            int values = t.FindIndex(x => x.Is("VALUES"));
            if (into >= 0 && values > 0)
            {
                int open = t.FindIndex(into, x => x.IsSym("("));
                if (open > 0 && open < values)
                {
                    var cols = new List<string>();
                    for (int i = open + 1; i < values && !t[i].IsSym(")"); i++)
                    {
                        if (t[i].IsName)
                        {
                            cols.Add(t[i].Value);
                        }
                    }
                    int k = 0;
                    int depth = 0;
                    int startItem = -1;
                    for (int i = values + 1; i < t.Count; i++)
                    {
                        if (t[i].IsSym("("))
                        {
                            depth++;
                            if (depth == 1)
                            {
                                startItem = i + 1;
                                k = 0;
                                continue;
                            }
                        }
                        if (depth == 1 && (t[i].IsSym(",") || t[i].IsSym(")")))
                        {
                            if (i - startItem == 1 && k < cols.Count && (t[startItem].Kind == K.Var || t[startItem].Kind == K.Str))
                            {
                                target[startItem] = cols[k];
                            }
                            k++;
                            startItem = i + 1;
                        }
                        if (t[i].IsSym(")"))
                        {
                            depth--;
                        }
                    }
                }
            }
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                if (x.Kind == K.Var)
                {
                    if (pars != null && pars.TryGetValue(x.Value, out var v))
                    {
                        string type = table != null && target.TryGetValue(i, out var col) ? columnType(table, col) : null;
                        x.Out = Value(v, type);
                    }
                }
                else if (x.Kind == K.Str && table != null && target.TryGetValue(i, out var col))
                {
                    x.Out = Value(x.Value, columnType(table, col));
                }
            }
        }

        /// <summary>A value as a MariaDB literal; strings headed for a column of another type are converted first.</summary>
        public static string Value(object v, string columnType)
        {
            if (v == null || v is DBNull)
            {
                return "NULL";
            }
            if (v is string s && columnType != null)
            {
                string trimmed = s.Trim();
                if (columnType == "tinyint(1)" || columnType.StartsWith("bit"))
                {
                    if (trimmed.Equals("true", StringComparison.OrdinalIgnoreCase))
                    {
                        return "1";
                    }
                    if (trimmed.Equals("false", StringComparison.OrdinalIgnoreCase))
                    {
                        return "0";
                    }
                }
                if (Regex.IsMatch(columnType, "^(tinyint|smallint|mediumint|int|bigint)") && trimmed == "")
                {
                    return "0";
                }
                if (columnType.StartsWith("datetime") || columnType.StartsWith("timestamp") || columnType == "date")
                {
                    if (trimmed == "")
                    {
                        return "'1900-01-01 00:00:00'";
                    }
                    // Text dates are always read with en-US rules here, whatever SET DATEFORMAT or
                    // SET LANGUAGE asked for (those SETs are no-ops). So a day-first string is
                    // read month-first even where SQL Server would read it day-first.
                    if (DateTime.TryParse(trimmed, Us, DateTimeStyles.AllowWhiteSpaces, out var dt))
                    {
                        return "'" + dt.ToString("yyyy-MM-dd HH:mm:ss.fff") + "'";
                    }
                }
                if (columnType.StartsWith("time") && DateTime.TryParse(trimmed, Us, DateTimeStyles.AllowWhiteSpaces, out var tm))
                {
                    return "'" + tm.ToString("HH:mm:ss.fff") + "'";
                }
            }
            switch (v)
            {
                case string str:
                    return Literal(str);
                case bool b:
                    return b ? "1" : "0";
                case DateTime d:
                    return "'" + d.ToString("yyyy-MM-dd HH:mm:ss.fff") + "'";
                case TimeSpan ts:
                    return "'" + ts.ToString("c") + "'";
                case byte[] bytes:
                    return "X'" + Convert.ToHexString(bytes) + "'";
                case Guid g:
                    return "'" + g + "'";
                case double dbl:
                    return dbl.ToString("R", CultureInfo.InvariantCulture);
                case float f:
                    return f.ToString("R", CultureInfo.InvariantCulture);
                case IFormattable n:
                    return n.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return Literal(v.ToString());
            }
        }

        private static readonly Dictionary<string, string> DateParts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "yy", "YEAR" }, { "yyyy", "YEAR" }, { "year", "YEAR" }, { "qq", "QUARTER" }, { "q", "QUARTER" }, { "quarter", "QUARTER" },
            { "mm", "MONTH" }, { "m", "MONTH" }, { "month", "MONTH" }, { "dd", "DAY" }, { "d", "DAY" }, { "day", "DAY" },
            { "dy", "DAY" }, { "y", "DAY" }, { "dayofyear", "DAY" }, { "wk", "WEEK" }, { "ww", "WEEK" }, { "week", "WEEK" },
            { "hh", "HOUR" }, { "hour", "HOUR" }, { "mi", "MINUTE" }, { "n", "MINUTE" }, { "minute", "MINUTE" },
            { "ss", "SECOND" }, { "s", "SECOND" }, { "second", "SECOND" },
        };

        private static readonly Dictionary<string, string> Functions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "GETDATE", "NOW(3)" }, { "CURRENT_TIMESTAMP", "NOW(3)" }, { "GETUTCDATE", "UTC_TIMESTAMP(3)" }, { "SYSDATETIME", "NOW(6)" },
            { "SCOPE_IDENTITY", "LAST_INSERT_ID()" }, { "NEWID", "UUID()" },
        };

        private static void Rewrite(List<Tok> t, Translation tr)
        {
            bool ddl = tr.Ddl;
            var suffix = new Dictionary<int, string>();
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                // dbo. prefix
                if (x.Is("dbo") && i + 1 < t.Count && t[i + 1].IsSym("."))
                {
                    x.Out = "";
                    t[i + 1].Out = "";
                    continue;
                }
                if (x.Kind == K.Var && x.Out == x.Raw)
                {
                    if (x.Value.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase))
                    {
                        x.Out = "LAST_INSERT_ID()";
                    }
                    else if (x.Value.Equals("@@ROWCOUNT", StringComparison.OrdinalIgnoreCase))
                    {
                        x.Out = "ROW_COUNT()";
                    }
                    else if (x.Value.Equals("@@VERSION", StringComparison.OrdinalIgnoreCase))
                    {
                        // @@VERSION gives this fixed text, not SQL Server's description of
                        // product, version and operating system, so code that parses a version
                        // number out of it finds none.
                        x.Out = "'Microsoft SQL Server stand-in on MariaDB'";
                    }
                    continue;
                }
                if (x.Kind != K.Word)
                {
                    continue;
                }
                bool call = i + 1 < t.Count && t[i + 1].IsSym("(");
                if (Functions.TryGetValue(x.Value, out var fn) && (call || x.Is("CURRENT_TIMESTAMP")))
                {
                    x.Out = fn;
                    if (call && i + 2 < t.Count && t[i + 2].IsSym(")"))
                    {
                        t[i + 1].Out = "";
                        t[i + 2].Out = "";
                    }
                }
                else if (call && (x.Is("DATEADD") || x.Is("DATEDIFF")) && i + 2 < t.Count)
                {
                    // SQL Server's DATEDIFF counts the unit boundaries crossed, while
                    // TIMESTAMPDIFF counts whole units elapsed. DATEDIFF(day, ...) from 23:00 to
                    // 01:00 the next day gives 1 in SQL Server and 0 here. Date parts missing from
                    // DateParts, such as ms or weekday, pass through unchanged.
                    x.Out = x.Is("DATEADD") ? "TIMESTAMPADD" : "TIMESTAMPDIFF";
                    if (DateParts.TryGetValue(t[i + 2].Value, out var part))
                    {
                        t[i + 2].Out = part;
                    }
                }
                else if (call && x.Is("ISNULL"))
                {
                    x.Out = "IFNULL";
                }
                else if (!call && (x.Is("LOCALTIME") || x.Is("LOCALTIMESTAMP")))
                {
                    // A column in T-SQL (ORDER BY LocalTime), a time function in MariaDB.
                    x.Out = "`" + x.Value + "`";
                }
                else if (call && x.Is("LEN"))
                {
                    // SQL Server's LEN ignores trailing spaces; CHAR_LENGTH counts them, so
                    // LEN('ab  ') gives 4 here where SQL Server gives 2.
                    x.Out = "CHAR_LENGTH";
                }
                else if (call && x.Is("object_id") && i + 3 < t.Count && t[i + 2].Kind == K.Str && t[i + 3].IsSym(")"))
                {
                    // object_id here always gives the bare name as a string, even for a table that
                    // does not exist. SQL Server gives an integer object id, or NULL when there is
                    // no such object, so a test like object_id('x') IS NULL is never true here.
                    string name = t[i + 2].Value.Split('.').Last().Trim('[', ']', '"');
                    x.Out = Literal(name);
                    t[i + 1].Out = t[i + 2].Out = t[i + 3].Out = "";
                }
                else if (x.Is("sysobjects") && (i == 0 || !t[i - 1].IsSym(".") || t[i - 1].Out == ""))
                {
                    // The id column holds the table name, not an integer object id as in SQL
                    // Server. Only tables (U) and views (V) of the current database appear;
                    // procedures, constraints and system objects are absent.
                    x.Out = "(SELECT TABLE_NAME AS name, TABLE_NAME AS id, IF(TABLE_TYPE = 'VIEW', 'V', 'U') AS xtype, IF(TABLE_TYPE = 'VIEW', 'V', 'U') AS type FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()) AS sysobjects";
                }
                else if (x.Is("INFORMATION_SCHEMA") && i + 2 < t.Count && t[i + 1].IsSym(".") && (t[i + 2].Is("COLUMNS") || t[i + 2].Is("TABLES") || t[i + 2].Is("VIEWS")))
                {
                    string view = t[i + 2].Value.ToUpperInvariant();
                    x.Out = "(SELECT * FROM information_schema." + view + " WHERE TABLE_SCHEMA = DATABASE()) AS `" + view + "`";
                    t[i + 1].Out = t[i + 2].Out = "";
                }
                else if (x.Is("TOP") && i > 0 && (t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT") || t[i - 1].Is("ALL") || t[i - 1].Is("UPDATE") || t[i - 1].Is("DELETE")) && i + 1 < t.Count)
                {
                    // TOP n / TOP (n) / TOP (@p) becomes LIMIT n at the end of the statement or of its sub-query.
                    int end = i + 1;
                    string n;
                    if (t[end].IsSym("("))
                    {
                        int close = t.FindIndex(end, y => y.IsSym(")"));
                        n = string.Concat(t.Skip(end + 1).Take(close - end - 1).Select(y => y.Out));
                        end = close;
                    }
                    else
                    {
                        n = t[end].Out;
                    }
                    for (int k = i; k <= end; k++)
                    {
                        t[k].Out = "";
                    }
                    // With TOP n PERCENT, TOP and its count are blanked and no LIMIT is added, so
                    // every row comes back. SQL Server returns only that percentage of the rows.
                    bool percent = end + 1 < t.Count && t[end + 1].Is("PERCENT");
                    if (percent)
                    {
                        t[end + 1].Out = "";
                        continue;
                    }
                    int depth = 0;
                    int at = t.Count - 1;
                    for (int k = end + 1; k < t.Count; k++)
                    {
                        if (t[k].IsSym("("))
                        {
                            depth++;
                        }
                        else if (t[k].IsSym(")"))
                        {
                            if (depth == 0)
                            {
                                at = k - 1;
                                break;
                            }
                            depth--;
                        }
                    }
                    suffix[at] = (suffix.TryGetValue(at, out var prev) ? prev : "") + " LIMIT " + n;
                }
                else if ((x.Is("OUTPUT")) && i + 1 < t.Count && (t[i + 1].Is("INSERTED") || t[i + 1].Is("DELETED")))
                {
                    // INSERT ... OUTPUT INSERTED.c VALUES (...) becomes INSERT ... VALUES (...) RETURNING c.
                    int k = i;
                    var cols = new StringBuilder();
                    while (k < t.Count && !(t[k].Is("VALUES") || t[k].Is("SELECT") || t[k].Is("DEFAULT") || t[k].Is("WHERE")))
                    {
                        if (!(t[k].Is("OUTPUT") || t[k].Is("INSERTED") || t[k].Is("DELETED") || t[k].IsSym(".")))
                        {
                            cols.Append(t[k].Out);
                            cols.Append(t[k].IsSym(",") ? " " : "");
                        }
                        t[k].Out = "";
                        k++;
                    }
                    if (k < t.Count)
                    {
                        t[k].Out = " " + t[k].Out;
                    }
                    suffix[t.Count - 1] = (suffix.TryGetValue(t.Count - 1, out var prev) ? prev : "") + " RETURNING " + cols;
                }
                else if (x.Is("WITH") && i + 2 < t.Count && t[i + 1].IsSym("(") && (t[i + 2].Is("NOLOCK") || t[i + 2].Is("ROWLOCK") || t[i + 2].Is("READPAST") || t[i + 2].Is("UPDLOCK") || ddl))
                {
                    Drop(t, i + 1);
                    x.Out = "";
                }
                else if (x.IsSym("(") == false && x.Is("NOLOCK") && i > 0 && t[i - 1].IsSym("("))
                {
                    t[i - 1].Out = x.Out = "";
                    if (i + 1 < t.Count && t[i + 1].IsSym(")"))
                    {
                        t[i + 1].Out = "";
                    }
                }
            }
            if (ddl)
            {
                Ddl(t, tr);
            }
            foreach (var kv in suffix)
            {
                t[kv.Key].Out += kv.Value;
            }
        }

        /// <summary>Blanks the parenthesised group that starts at index open.</summary>
        private static int Drop(List<Tok> t, int open)
        {
            int depth = 0;
            for (int k = open; k < t.Count; k++)
            {
                if (t[k].IsSym("("))
                {
                    depth++;
                }
                else if (t[k].IsSym(")"))
                {
                    depth--;
                }
                t[k].Out = "";
                if (depth == 0)
                {
                    return k;
                }
            }
            return t.Count - 1;
        }
    
        private static readonly HashSet<string> NotColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "CONSTRAINT", "PRIMARY", "UNIQUE", "FOREIGN", "CHECK", "INDEX", "KEY",
        };

        /// <summary>CREATE/ALTER TABLE, CREATE INDEX and CREATE VIEW: SQL Server's types, IDENTITY, storage and
        /// index options, named defaults.</summary>
        private static void Ddl(List<Tok> t, Translation tr)
        {
            bool table = t.Count > 2 && t[1].Is("TABLE");
            string identity = null;
            bool identityKeyed = false;
            int depth = 0;
            int createOpen = -1;
            int createClose = -1;
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                if (x.IsSym("("))
                {
                    depth++;
                    if (createOpen < 0 && table && t[0].Is("CREATE"))
                    {
                        createOpen = i;
                    }
                }
                else if (x.IsSym(")"))
                {
                    depth--;
                    if (depth == 0 && createOpen >= 0 && createClose < 0)
                    {
                        createClose = i;
                    }
                }
                if (x.Is("CLUSTERED") || x.Is("NONCLUSTERED") || x.Is("ROWGUIDCOL") || x.Is("SPARSE"))
                {
                    x.Out = "";
                }
                else if ((x.Is("ON") || x.Is("TEXTIMAGE_ON")) && i + 1 < t.Count && t[i + 1].Is("PRIMARY") && !(i + 2 < t.Count && t[i + 2].Is("KEY")))
                {
                    x.Out = t[i + 1].Out = "";
                }
                else if (x.Is("WITH") && i + 1 < t.Count && (t[i + 1].Is("CHECK") || t[i + 1].Is("NOCHECK")))
                {
                    x.Out = t[i + 1].Out = "";
                }
                else if (x.Is("NOT") && i + 2 < t.Count && t[i + 1].Is("FOR") && t[i + 2].Is("REPLICATION"))
                {
                    x.Out = t[i + 1].Out = t[i + 2].Out = "";
                }
                else if (x.Is("COLLATE") && i + 1 < t.Count)
                {
                    // A column's COLLATE clause is dropped, so a column declared case- or
                    // accent-sensitive in SQL Server compares by the table's default collation
                    // here.
                    x.Out = t[i + 1].Out = "";
                }
                else if (x.Is("CONSTRAINT") && i + 2 < t.Count && t[i + 2].Is("DEFAULT") && !t[0].Is("ALTER"))
                {
                    x.Out = t[i + 1].Out = "";
                }
                else if (x.Is("IDENTITY"))
                {
                    // The seed and increment of IDENTITY(seed, increment) are dropped, so
                    // IDENTITY(100, 10) neither starts at 100 nor steps by 10 here as it would in
                    // SQL Server.
                    x.Out = "AUTO_INCREMENT";
                    if (i + 1 < t.Count && t[i + 1].IsSym("("))
                    {
                        Drop(t, i + 1);
                    }
                    int e = i - 1;
                    while (e > 0 && !(t[e - 1].IsSym(",") || t[e - 1].IsSym("(")))
                    {
                        e--;
                    }
                    identity = t[e].Value;
                }
                else if (x.Is("PRIMARY") && i + 1 < t.Count && t[i + 1].Is("KEY"))
                {
                    int open = i + 2;
                    if (open < t.Count && t[open].IsSym("("))
                    {
                        for (int k = open + 1; k < t.Count && !t[k].IsSym(")"); k++)
                        {
                            if (identity != null && t[k].Is(identity))
                            {
                                identityKeyed = true;
                            }
                        }
                    }
                    else
                    {
                        identityKeyed = true;
                    }
                }
                // A column definition: after "(" or "," of CREATE TABLE, after ADD / ALTER COLUMN of ALTER TABLE.
                bool columnStart = table && i > 0 && x.IsName && !NotColumns.Contains(x.Value) && i + 1 < t.Count && t[i + 1].IsName
                    && ((t[0].Is("CREATE") && depth == 1 && (t[i - 1].IsSym(",") || t[i - 1].IsSym("(")))
                        || (t[0].Is("ALTER") && depth == 0 && (t[i - 1].Is("ADD") || t[i - 1].IsSym(",") || t[i - 1].Is("COLUMN"))));
                if (columnStart)
                {
                    if (t[i - 1].Is("COLUMN") && t[i - 2].Is("ALTER") && i > 2)
                    {
                        t[i - 2].Out = "MODIFY";
                    }
                    bool bit = t[i + 1].Is("bit");
                    MapType(t, i + 1);
                    if (bit)
                    {
                        for (int k = i + 2; k < t.Count && !(t[k].IsSym(",") && depth <= 1); k++)
                        {
                            if (t[k].Kind == K.Str && (t[k].Value.Equals("true", StringComparison.OrdinalIgnoreCase) || t[k].Value.Equals("false", StringComparison.OrdinalIgnoreCase)))
                            {
                                t[k].Out = t[k].Value.Equals("true", StringComparison.OrdinalIgnoreCase) ? "1" : "0";
                            }
                        }
                    }
                }
            }
            if (identity != null && !identityKeyed && createClose > 0)
            {
                t[createClose].Out = ", KEY (`" + identity + "`))";
            }
            // ALTER TABLE t ADD CONSTRAINT n DEFAULT (x) FOR c
            int add = t.FindIndex(x => x.Is("ADD"));
            int dflt = t.FindIndex(x => x.Is("DEFAULT"));
            int forCol = t.FindLastIndex(x => x.Is("FOR"));
            if (t[0].Is("ALTER") && table && add > 0 && add + 3 < t.Count && t[add + 1].Is("CONSTRAINT") && dflt == add + 3 && forCol > dflt && forCol + 1 < t.Count)
            {
                var expr = t.Skip(dflt + 1).Take(forCol - dflt - 1).ToList();
                while (expr.Count > 2 && expr[0].IsSym("(") && expr[expr.Count - 1].IsSym(")") && (expr.Count == 3 || expr[1].IsSym("(")))
                {
                    expr = expr.Skip(1).Take(expr.Count - 2).ToList();
                }
                string e = string.Concat(expr.Select(y => y.Kind == K.Str && (y.Value.Equals("true", StringComparison.OrdinalIgnoreCase) || y.Value.Equals("false", StringComparison.OrdinalIgnoreCase)) ? (y.Value.Equals("true", StringComparison.OrdinalIgnoreCase) ? "1" : "0") : y.Out));
                if (expr.Count > 1)
                {
                    e = "(" + e + ")";
                }
                tr.Sql = "ALTER TABLE " + string.Concat(t.Skip(2).Take(add - 2).Select(y => y.Out)) + " ALTER COLUMN `" + t[forCol + 1].Value + "` SET DEFAULT " + e;
            }
        }

        private static void MapType(List<Tok> t, int i)
        {
            string name = t[i].Value.ToLowerInvariant();
            string arg = null;
            int close = i;
            if (i + 1 < t.Count && t[i + 1].IsSym("("))
            {
                close = t.FindIndex(i + 1, x => x.IsSym(")"));
                arg = string.Concat(t.Skip(i + 2).Take(close - i - 2).Select(x => x.Raw)).Trim();
            }
            bool max = arg != null && arg.Equals("max", StringComparison.OrdinalIgnoreCase);
            int n = arg != null && int.TryParse(arg, out var v) ? v : (arg == null ? 1 : 0);
            string mapped;
            switch (name)
            {
                case "nvarchar":
                case "varchar":
                case "nchar":
                case "char":
                case "sysname":
                    if (name == "sysname")
                    {
                        n = 128;
                    }
                    mapped = max || n > 255 ? "LONGTEXT" : (name.EndsWith("char") && !name.Contains("var") ? "CHAR(" : "VARCHAR(") + n + ")";
                    break;
                case "ntext":
                case "text":
                case "xml":
                case "sql_variant":
                    mapped = "LONGTEXT";
                    break;
                case "bit":
                    mapped = "TINYINT(1)";
                    break;
                case "tinyint":
                    mapped = "TINYINT UNSIGNED";
                    break;
                case "money":
                    mapped = "DECIMAL(19,4)";
                    break;
                case "smallmoney":
                    mapped = "DECIMAL(10,4)";
                    break;
                // float(n) with n up to 24 is a 4-byte real in SQL Server, but its argument is
                // blanked here, so every float becomes DOUBLE.
                case "float":
                    mapped = "DOUBLE";
                    break;
                case "real":
                    mapped = "FLOAT";
                    break;
                case "datetime":
                    mapped = "DATETIME(3)";
                    break;
                case "smalldatetime":
                    mapped = "DATETIME";
                    break;
                case "datetime2":
                // datetimeoffset keeps no offset here; the value is stored as a plain DATETIME(6),
                // unlike SQL Server, which keeps the time zone offset with it.
                case "datetimeoffset":
                    mapped = "DATETIME(6)";
                    break;
                case "time":
                    mapped = "TIME(6)";
                    break;
                case "uniqueidentifier":
                    mapped = "CHAR(36)";
                    break;
                case "varbinary":
                case "binary":
                    mapped = max || n > 8000 ? "LONGBLOB" : name.ToUpperInvariant() + "(" + n + ")";
                    break;
                case "image":
                    mapped = "LONGBLOB";
                    break;
                // timestamp and rowversion become a plain BIGINT. It is not filled or bumped on
                // each insert and update as SQL Server's rowversion is, and it is not an 8-byte
                // binary value.
                case "timestamp":
                case "rowversion":
                    mapped = "BIGINT";
                    break;
                default:
                    t[i].Out = t[i].Value;
                    return;
            }
            t[i].Out = mapped;
            for (int k = i + 1; k <= close; k++)
            {
                t[k].Out = "";
            }
        }
    }
}
