// Stand-in for IBM's DB2 .NET provider (IBM.Data.DB2) over Npgsql and PostgreSQL: rewrites the DB2 syntax
// that PostgreSQL lacks on the way through. String literals, quoted names and comments are kept apart and
// left alone, except a DB2 timestamp literal ('2008-01-01-00.00.00', '2008-1-1-0.00.00') which becomes
// PostgreSQL's form, as does such text given as a parameter's value (see DB2Parameter).
// DB2 functions that PostgreSQL can take under their own name (DAYS, YEAR, VALUE, ...) are defined in
// HisServer/db/schema.sql; the cast functions whose names are PostgreSQL keywords (CHAR, INT, DECIMAL,
// ...) are renamed here to the DB2_ functions that the schema defines.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace IBM.Data.DB2
{
    internal static class Db2Sql
    {
        private const RegexOptions Opt = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

        private static readonly Regex Pieces = new Regex(@"'(?:[^']|'')*'|""(?:[^""]|"""")*""|--[^\n]*|/\*.*?\*/", RegexOptions.Singleline);
        // DB2's timestamp text, whose month, day and hour may go without a leading zero
        private static readonly Regex Db2TimestampText = new Regex(@"^(\d{4}-\d{1,2}-\d{1,2})-(\d{1,2})\.(\d{2})\.(\d{2})(\.\d{1,12})?$");

        private static readonly KeyValuePair<Regex, string>[] Rules = new KeyValuePair<Regex, string>[]
        {
            Rule(@"\bCURRENT\s+TIMESTAMP\b", "LOCALTIMESTAMP"),
            Rule(@"\bCURRENT\s+DATE\b", "CURRENT_DATE"),
            Rule(@"\bCURRENT\s+TIME\b", "LOCALTIME"),
            // DELETE T_X WHERE ... -> DELETE FROM T_X WHERE ...
            Rule(@"\bDELETE\s+(?!FROM\b)(?=[A-Za-z_])", "DELETE FROM "),
            // Labeled durations: + 3 DAYS, - @N DAYS, - (expr) MONTHS
            Rule(@"(?<=[+\-]\s*)(\d+(?:\.\d+)?)\s+(YEAR|MONTH|DAY|HOUR|MINUTE|SECOND|MICROSECOND)S?\b", "INTERVAL '$1 $2'"),
            Rule(@"(?<=[+\-]\s*)(@\w+|\([^()]*\))\s+(YEAR|MONTH|DAY|HOUR|MINUTE|SECOND|MICROSECOND)S?\b", "($1) * INTERVAL '1 $2'"),
            Rule(@"\bROWNUMBER\s*\(\s*\)", "ROW_NUMBER()"),
            // STATE !=-1: DB2 reads != and a signed number, PostgreSQL one operator !=-
            Rule(@"!=(?=[+\-])", "!= "),
            // A name without AS after a column that PostgreSQL takes only after AS: MONTH(D) MONTH, DAY(D) DAY
            Rule(@"(?<=(?:\)|\uE001|(?<![\w.@:])(?!(?:SELECT|DISTINCT|ALL|BY|AND|OR|NOT|ON|WHEN|THEN|ELSE|IN|IS|AS)\b)\w+)\s+)(YEAR|MONTH|DAY|HOUR|MINUTE|SECOND)(?=\s*(?:,|\bFROM\b))", "AS $1"),
            // Cast functions named by PostgreSQL keywords (not the types after AS in CAST)
            Rule(@"(?<!\bAS\s*)(?<![\w.])(CHAR|VARCHAR|INT|INTEGER|BIGINT|SMALLINT|DECIMAL|DEC|DOUBLE|REAL|FLOAT|TIME|TIMESTAMP|CLOB)\s*\(", "DB2_$1("),
            Rule(@"\bAS\s+DOUBLE\b(?!\s+PRECISION)", "AS DOUBLE PRECISION"),
            Rule(@"\bAS\s+CHAR\s*\)", "AS VARCHAR)"),
            Rule(@"\bAS\s+CLOB\b(\s*\(\s*\d+\s*[KMG]?\s*\))?", "AS TEXT"),
            Rule(@"\b(NEXTVAL|NEXT\s+VALUE)\s+FOR\s+([\w.]+)", "nextval('$2')"),
            Rule(@"\b(PREVVAL|PREVIOUS\s+VALUE)\s+FOR\s+([\w.]+)", "currval('$2')"),
            Rule(@"\bWITH\s+(UR|CS|RS|RR)\b", ""),
            Rule(@"\bFOR\s+(READ|FETCH)\s+ONLY\b", ""),
            Rule(@"\bOPTIMIZE\s+FOR\s+\d+\s+ROWS?\b", ""),
            // The tables live in PostgreSQL's default schema
            Rule(@"\bDB2ADMIN\.", ""),
            // A parameter marker with a blank after its colon (": INHOSMODEID", which DB2DataAccess makes
            // "@ INHOSMODEID"): DB2 has no @ operator, so the name belongs to the marker
            Rule(@"@\s+(?=[A-Za-z_])", "@"),
            // DB2 takes the ideographic space for a blank
            Rule("\u3000", " "),
        };

        // Words PostgreSQL reserves that DB2 lets stand as names: the columns CHECK and GROUP (the schema quotes
        // them too), the correlation names TO and TABLE; a parameter @CHECK stays, and so do CHECK (...),
        // GROUP BY, CREATE TABLE ... and TABLE (...)
        private static readonly Regex ReservedName = new Regex(@"(?<![\w""@:.])(CHECK(?!\s*\()|GROUP(?!\s+BY\b)|TO|(?<!\b(CREATE|DROP|ALTER|LOCK|TRUNCATE|TEMPORARY)\s+)TABLE(?!\s*\())\b", Opt);
        private static readonly Regex GroupBy = new Regex(@"\bGROUP\s+BY\b", Opt);
        private static readonly Regex GroupByEnd = new Regex(@"\G(?<![\w\uE001])(HAVING|ORDER|UNION|EXCEPT|INTERSECT|FETCH|LIMIT|OFFSET|WITH|FOR)\b", Opt);
        private static readonly Regex Constant = new Regex(@"^\s*(\uE000\d+\uE001|[+\-]?\d+(\.\d+)?)\s*$");
        private static readonly Regex SubqueryStart = new Regex(@"\b(FROM|JOIN)\s*\(\s*SELECT\b", Opt);
        private static readonly Regex AfterSubquery = new Regex(@"^\s*(\)|,|;|$|(WHERE|ORDER|GROUP|HAVING|UNION|EXCEPT|INTERSECT|FETCH|LIMIT|LEFT|RIGHT|INNER|FULL|CROSS|JOIN|ON|WITH|FOR)\b)", Opt);

        private static KeyValuePair<Regex, string> Rule(string pattern, string replacement)
        {
            return new KeyValuePair<Regex, string>(new Regex(pattern, Opt), replacement);
        }

        /// <summary>
        /// The statement in PostgreSQL's syntax.
        /// </summary>
        public static string Rewrite(string sql)
        {
            List<string> kept = new List<string>();
            string code = Pieces.Replace(sql, delegate(Match m)
            {
                kept.Add(Piece(m.Value));
                return "\uE000" + (kept.Count - 1) + "\uE001";
            });
            foreach (KeyValuePair<Regex, string> rule in Rules)
            {
                code = rule.Key.Replace(code, rule.Value);
            }
            code = ReservedName.Replace(code, delegate(Match m) { return "\"" + m.Value.ToLowerInvariant() + "\""; });
            code = CastGroupByConstants(code, kept);
            code = NameSubqueries(code);
            return Regex.Replace(code, "\uE000(\\d+)\uE001", delegate(Match m) { return kept[int.Parse(m.Groups[1].Value)]; });
        }

        /// <summary>
        /// DB2's timestamp text in PostgreSQL's form ('2008-1-1-0.00.00' gives '2008-1-1 0:00:00'); other text as it is.
        /// </summary>
        internal static string Timestamp(string text)
        {
            Match m = Db2TimestampText.Match(text);
            if (!m.Success) return text;
            return m.Groups[1].Value + " " + m.Groups[2].Value + ":" + m.Groups[3].Value + ":" + m.Groups[4].Value + m.Groups[5].Value;
        }

        /// <summary>
        /// A literal, quoted name or comment: DB2 timestamp literals in PostgreSQL's form, quoted upper
        /// case names (which DB2 folds to) in lower case (which PostgreSQL folds to).
        /// </summary>
        private static string Piece(string text)
        {
            if (text.StartsWith("'")) return "'" + Timestamp(text.Substring(1, text.Length - 2)) + "'";
            if (text.StartsWith("\"") && Regex.IsMatch(text, "^\"[A-Z0-9_]+\"$")) return text.ToLowerInvariant();
            return text;
        }

        /// <summary>
        /// DB2 groups by a constant ('挂号费', 1) as by any expression, where PostgreSQL takes an integer for a
        /// column's position and refuses other constants: each constant in a GROUP BY list gets a cast.
        /// </summary>
        private static string CastGroupByConstants(string code, List<string> kept)
        {
            StringBuilder result = new StringBuilder();
            int done = 0;
            foreach (Match start in GroupBy.Matches(code))
            {
                if (start.Index < done) continue;
                int item = start.Index + start.Length, depth = 0, i = item;
                for (; i <= code.Length; i++)
                {
                    bool end = i == code.Length || depth == 0 && (code[i] == ')' || code[i] == ';' || GroupByEnd.IsMatch(code, i));
                    if (end || depth == 0 && code[i] == ',')
                    {
                        Match c = Constant.Match(code, item, i - item);
                        if (c.Success && c.Length == i - item && (!c.Groups[1].Value.StartsWith("\uE000") || kept[int.Parse(c.Groups[1].Value.Trim('\uE000', '\uE001'))].StartsWith("'")))
                        {
                            Group g = c.Groups[1];
                            result.Append(code, done, g.Index - done).Append("CAST(").Append(g.Value).Append(g.Value.StartsWith("\uE000") ? " AS VARCHAR)" : " AS DECIMAL)");
                            done = g.Index + g.Length;
                        }
                        if (end) break;
                        item = i + 1;
                    }
                    else if (code[i] == '(') depth++;
                    else if (code[i] == ')') depth--;
                }
            }
            return result.Append(code, done, code.Length - done).ToString();
        }

        /// <summary>
        /// PostgreSQL wants a name for each subquery in FROM, which DB2 does not: one is added where missing.
        /// </summary>
        private static string NameSubqueries(string code)
        {
            List<int> ends = new List<int>();
            foreach (Match start in SubqueryStart.Matches(code))
            {
                int open = code.IndexOf('(', start.Index);
                int depth = 0, close = -1;
                for (int i = open; i < code.Length && close < 0; i++)
                {
                    if (code[i] == '(') depth++;
                    else if (code[i] == ')' && --depth == 0) close = i;
                }
                if (close >= 0 && AfterSubquery.IsMatch(code.Substring(close + 1))) ends.Add(close + 1);
            }
            // From the last position to the first, so that the earlier ones stay valid
            ends.Sort();
            StringBuilder result = new StringBuilder(code);
            for (int k = ends.Count - 1; k >= 0; k--)
            {
                result.Insert(ends[k], " AS DB2_SUB" + (k + 1));
            }
            return result.ToString();
        }
    }
}
