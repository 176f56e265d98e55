// Stand-in for IBM's DB2 .NET provider (IBM.Data.DB2) over Npgsql and PostgreSQL: rewrites the DB2 syntax
// that PostgreSQL lacks on the way through. String literals, quoted names and comments are kept apart and
// left alone, except a DB2 timestamp literal ('2008-01-01-00.00.00') which becomes PostgreSQL's form.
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
        private static readonly Regex Db2TimestampLiteral = new Regex(@"^'(\d{4}-\d{2}-\d{2})-(\d{2})\.(\d{2})\.(\d{2})(\.\d{1,6})?'$");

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
            // A column named CHECK, a word PostgreSQL reserves (the schema quotes it too); a parameter @CHECK stays
            Rule(@"(?<![\w""@:])CHECK\b(?!\s*\()", "\"check\""),
            // DB2 takes the ideographic space for a blank
            Rule("\u3000", " "),
        };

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
            code = NameSubqueries(code);
            return Regex.Replace(code, "\uE000(\\d+)\uE001", delegate(Match m) { return kept[int.Parse(m.Groups[1].Value)]; });
        }

        /// <summary>
        /// A literal, quoted name or comment: DB2 timestamp literals in PostgreSQL's form, quoted upper
        /// case names (which DB2 folds to) in lower case (which PostgreSQL folds to).
        /// </summary>
        private static string Piece(string text)
        {
            Match m = Db2TimestampLiteral.Match(text);
            if (m.Success) return "'" + m.Groups[1].Value + " " + m.Groups[2].Value + ":" + m.Groups[3].Value + ":" + m.Groups[4].Value + m.Groups[5].Value + "'";
            if (text.StartsWith("\"") && Regex.IsMatch(text, "^\"[A-Z0-9_]+\"$")) return text.ToLowerInvariant();
            return text;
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
