// Stand-in for SQL Server Compact 4.0: rewrites the T-SQL forms the product's SQL and scripts use
// that SQLite does not take (TOP (n), INT IDENTITY(s,i) PRIMARY KEY, N'...').
namespace System.Data.SqlServerCe
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    internal static class TSqlRewriter
    {
        private static readonly Regex Top = new Regex(@"\bSELECT\s+(?:DISTINCT\s+)?(TOP\s*(?:\(\s*(\d+)\s*\)|(\d+))\s*)", RegexOptions.IgnoreCase);

        private static readonly Regex Identity = new Regex(@"\b(?:BIG)?INT(?:EGER)?(?:\s+NOT\s+NULL)?\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(?:\s+NOT\s+NULL)?\s+PRIMARY\s+KEY\b", RegexOptions.IgnoreCase);

        private static readonly Regex UnicodePrefix = new Regex(@"(?<![\w$@#])N(?=')", RegexOptions.IgnoreCase);

        /// <summary>
        /// Rewrites <paramref name="sql"/> outside its string literals, quoted names and comments.
        /// </summary>
        internal static string ToSqlite(string sql)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return sql;
            }

            var code = Mask(sql);
            var edits = new List<(int Index, int Length, string Text)>();
            foreach (Match match in UnicodePrefix.Matches(code))
            {
                edits.Add((match.Index, 1, string.Empty));
            }

            foreach (Match match in Identity.Matches(code))
            {
                edits.Add((match.Index, match.Length, "INTEGER PRIMARY KEY AUTOINCREMENT"));
            }

            foreach (Match match in Top.Matches(code))
            {
                var top = match.Groups[1];
                edits.Add((top.Index, top.Length, string.Empty));
                edits.Add((EndOfSelect(code, match.Index + match.Length), 0, " LIMIT " + (match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Value)));
            }

            var result = new StringBuilder(sql);
            foreach (var edit in edits.OrderByDescending(e => e.Index).ThenByDescending(e => e.Length))
            {
                result.Remove(edit.Index, edit.Length).Insert(edit.Index, edit.Text);
            }

            return result.ToString();
        }

        /// <summary>
        /// The SELECT ends at the bracket that closes its subquery, at a ';' or at the end of the text.
        /// </summary>
        private static int EndOfSelect(string code, int start)
        {
            var depth = 0;
            for (var i = start; i < code.Length; i++)
            {
                if (code[i] == '(')
                {
                    depth++;
                }
                else if (code[i] == ')' && depth-- == 0)
                {
                    return i;
                }
                else if (code[i] == ';' && depth == 0)
                {
                    return i;
                }
            }

            return code.TrimEnd().Length;
        }

        /// <summary>
        /// The text with the inside of string literals, quoted names and comments blanked out, so
        /// the patterns only see code; the quote characters themselves are kept.
        /// </summary>
        private static string Mask(string sql)
        {
            var code = sql.ToCharArray();
            for (var i = 0; i < code.Length; i++)
            {
                string end;
                if (code[i] == '\'' || code[i] == '"' || code[i] == '[')
                {
                    end = code[i] == '[' ? "]" : code[i].ToString();
                }
                else if (code[i] == '-' && i + 1 < code.Length && code[i + 1] == '-')
                {
                    end = "\n";
                }
                else if (code[i] == '/' && i + 1 < code.Length && code[i + 1] == '*')
                {
                    end = "*/";
                }
                else
                {
                    continue;
                }

                var close = sql.IndexOf(end, i + 1, StringComparison.Ordinal);
                var stop = close < 0 ? code.Length : close;
                for (var j = i + 1; j < stop; j++)
                {
                    code[j] = ' ';
                }

                i = close < 0 ? code.Length : close + end.Length - 1;
            }

            return new string(code);
        }
    }
}
