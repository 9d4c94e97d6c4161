// A stand-in for Microsoft SQL Server (not the real thing): turns the T-SQL the project sends into MariaDB SQL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>What the session does with one translated statement.</summary>
    internal enum StatementKind { Query, NoCount, Ignore, Exec, Use, Begin, Commit, Rollback }

    internal enum TokKind { Space, Comment, Word, Quoted, Str, Num, Var, Op, Group, Raw }

    /// <summary>One statement of a batch after translation.</summary>
    internal sealed class Statement
    {
        public StatementKind Kind;
        public string Sql, Verb, Name;
        public bool Flag;
        public List<KeyValuePair<string, string>> Args;
    }

    /// <summary>Facts about the batch that steer the rewriting: string-typed parameters, renamed output parameters, text columns.</summary>
    internal sealed class TranslateContext
    {
        public HashSet<string> StringVars = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public HashSet<string> NumericVars = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> Renames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Func<string, bool> IsStringColumn = name => false;
    }

    /// <summary>A token, a parenthesised group of tokens, or rewritten raw text.</summary>
    internal sealed class Node
    {
        public TokKind Kind;
        public string Text;
        public List<Node> Items;
        public bool Stringy, Limited;

        public static Node Raw(string text, bool stringy = false) => new Node { Kind = TokKind.Raw, Text = text, Stringy = stringy };
    }

    /// <summary>A tokenizer-based T-SQL to MariaDB rewriter.</summary>
    internal static class Translator
    {
        private static readonly HashSet<string> Keywords = Set("select from where and or not in is like between exists as on join inner left right outer full cross "
            + "order group by having union all any some distinct top into values set update delete insert case when then else end asc desc with escape "
            + "limit percent over partition except intersect apply collate exec execute declare if begin");

        /// <summary>Words MariaDB reserves that T-SQL lets stand bare as names.</summary>
        private static readonly HashSet<string> Reserved = Set("rows range key keys condition usage lines div mod read write release match signal undo window");

        /// <summary>
        /// Table hints listed here are dropped by Tokens, so NOLOCK, UPDLOCK, HOLDLOCK, TABLOCKX
        /// and the rest change no locking here, unlike SQL Server, which honours them.
        /// </summary>
        private static readonly HashSet<string> Hints = Set("nolock readuncommitted readcommitted readpast rowlock updlock holdlock tablock tablockx paglock "
            + "xlock serializable repeatableread nowait forceseek index noexpand");

        private static readonly HashSet<string> IgnoredSet = Set("ansi_nulls quoted_identifier arithabort ansi_warnings ansi_padding concat_null_yields_null "
            + "numeric_roundabort xact_abort textsize dateformat datefirst language lock_timeout fmtonly no_browsetable implicit_transactions deadlock_priority "
            + "rowcount statistics cursor_close_on_commit ansi_null_dflt_on ansi_null_dflt_off ansi_defaults identity_insert showplan_all showplan_xml "
            + "showplan_text forceplan query_governor_cost_limit context_info");

        private static readonly HashSet<string> StringFunctions = Set("left right substring ltrim rtrim trim upper lower replace stuff replicate space reverse "
            + "char nchar str concat quotename format date_format datename");

        private static readonly HashSet<string> CharTypes = Set("varchar nvarchar char nchar text ntext");

        private static readonly Dictionary<string, string> DateStyles = new Dictionary<string, string>
        {
            { "0", "%b %e %Y %l:%i%p" }, { "100", "%b %e %Y %l:%i%p" }, { "1", "%m/%d/%y" }, { "101", "%m/%d/%Y" }, { "2", "%y.%m.%d" }, { "102", "%Y.%m.%d" },
            { "3", "%d/%m/%y" }, { "103", "%d/%m/%Y" }, { "4", "%d.%m.%y" }, { "104", "%d.%m.%Y" }, { "5", "%d-%m-%y" }, { "105", "%d-%m-%Y" },
            { "6", "%d %b %y" }, { "106", "%d %b %Y" }, { "7", "%b %d, %y" }, { "107", "%b %d, %Y" }, { "8", "%H:%i:%s" }, { "108", "%H:%i:%s" },
            { "24", "%H:%i:%s" }, { "10", "%m-%d-%y" }, { "110", "%m-%d-%Y" }, { "11", "%y/%m/%d" }, { "111", "%Y/%m/%d" }, { "12", "%y%m%d" },
            { "112", "%Y%m%d" }, { "20", "%Y-%m-%d %H:%i:%s" }, { "120", "%Y-%m-%d %H:%i:%s" }, { "21", "%Y-%m-%d %H:%i:%s.%f" },
            { "121", "%Y-%m-%d %H:%i:%s.%f" }, { "25", "%Y-%m-%d %H:%i:%s.%f" }, { "23", "%Y-%m-%d" }, { "126", "%Y-%m-%dT%H:%i:%s.%f" },
            { "127", "%Y-%m-%dT%H:%i:%s.%f" }
        };

        private static readonly Regex UsDate = new Regex(
            @"^(\d{1,2})/(\d{1,2})/(\d{4})(?:\s+(\d{1,2}):(\d{2})(?::(\d{2}))?(\.\d+)?\s*([AaPp][Mm])?)?$", RegexOptions.Compiled);

        /// <summary>The one OUTER APPLY ... FOR XML AUTO idiom the shop uses (comma-joined values), which becomes GROUP_CONCAT.</summary>
        private static readonly Regex ForXmlAuto = new Regex(
            @"^\s*SELECT\s+\*\s+FROM\s*(?<sub>\(.*\))\s*(?<a>\w+)\s+OUTER\s+APPLY\s*\(\s*SELECT\s+[\[`]?(?<col>\w+)[\]`]?\s*=\s*STUFF\s*\(\s*REPLACE\s*\(\s*REPLACE\s*\(\s*\(\s*"
            + @"SELECT\s+(?<val>[\w\.]+)\s+FROM\s+(?<tbl>[\w\.`]+)\s+(?<n>\w+)\s+WHERE\s+(?<cond>.*?)\s+FOR\s+XML\s+AUTO\s*\)\s*,\s*'[^']*'\s*,\s*'[^']*'\s*\)\s*,"
            + @"\s*'[^']*'\s*,\s*''\s*\)\s*,\s*1\s*,\s*1\s*,\s*''\s*\)\s*\)\s*\w+\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled);

        private static int aliasCounter;

        private static HashSet<string> Set(string words) => new HashSet<string>(words.Split(' '), StringComparer.OrdinalIgnoreCase);

        /// <summary>Splits a T-SQL batch into statements (at top-level semicolons) and translates each.</summary>
        public static List<Statement> Translate(string batch, TranslateContext ctx)
        {
            var result = new List<Statement>();
            var current = new List<Node>();
            foreach (var node in Tree(Tokenize(batch ?? "")))
            {
                if (node.Kind == TokKind.Op && node.Text == ";")
                {
                    AddStatement(result, current, ctx);
                    current = new List<Node>();
                }
                else
                {
                    current.Add(node);
                }
            }
            AddStatement(result, current, ctx);
            return result;
        }

        private static void AddStatement(List<Statement> result, List<Node> s, TranslateContext ctx)
        {
            int i = NextSig(s, 0);
            if (i < 0)
            {
                return;
            }
            string verb = s[i].Kind == TokKind.Word ? s[i].Text.ToLowerInvariant() : "";
            int j = NextSig(s, i + 1);
            string second = j >= 0 && (s[j].Kind == TokKind.Word || s[j].Kind == TokKind.Quoted) ? s[j].Text.ToLowerInvariant() : "";
            int k = NextSig(s, j + 1);
            Statement st = null;
            // PRINT yields no message here, unlike SQL Server, which sends the text to the client
            // as an informational message.
            if (verb == "set" && second == "nocount")
                st = new Statement { Kind = StatementKind.NoCount, Flag = k >= 0 && IsWord(s[k], "on") };
            else if ((verb == "set" && IgnoredSet.Contains(second)) || verb == "print" || verb == "go")
                st = new Statement { Kind = StatementKind.Ignore };
            else if (verb == "begin" && (second == "tran" || second == "transaction"))
                st = new Statement { Kind = StatementKind.Begin };
            else if (verb == "commit" || verb == "rollback")
                st = new Statement { Kind = verb == "commit" ? StatementKind.Commit : StatementKind.Rollback };
            else if (verb == "use" && j >= 0)
                st = new Statement { Kind = StatementKind.Use, Name = s[j].Text };
            else if (verb == "exec" || verb == "execute")
                st = Exec(s, j, ctx);
            if (st != null)
            {
                result.Add(st);
                return;
            }
            if (verb == "declare")
            {
                result.AddRange(Declare(s.Skip(Math.Max(j, 0)).ToList(), ctx));
                return;
            }
            var m = ForXmlAuto.Match(Render(s));
            if (m.Success)
            {
                // Only this one FOR XML AUTO shape is rewritten. Any other FOR XML query passes
                // through unchanged, and SQL Server would run it, but MariaDB has no FOR XML.
                s = Tree(Tokenize("SELECT " + m.Groups["a"] + ".*, (SELECT GROUP_CONCAT(" + m.Groups["val"] + " SEPARATOR ',') FROM " + m.Groups["tbl"] + " "
                    + m.Groups["n"] + " WHERE " + m.Groups["cond"] + ") AS " + m.Groups["col"] + " FROM " + m.Groups["sub"] + " " + m.Groups["a"]));
            }
            Rewrite(s, ctx, false);
            StatementLevel(s, verb);
            string sql = Render(s).Trim();
            if (verb == "set" && second == "transaction")
            {
                // MariaDB has no SNAPSHOT level, so it is swapped for REPEATABLE READ rather than
                // getting SQL Server's row-versioned snapshot isolation.
                sql = Regex.Replace(sql, "snapshot", "REPEATABLE READ", RegexOptions.IgnoreCase);
            }
            result.Add(new Statement { Kind = StatementKind.Query, Verb = verb, Sql = sql });
        }

        /// <summary>EXEC name arg, @p = arg, @x OUTPUT: the session puts the arguments in the procedure's order.</summary>
        private static Statement Exec(List<Node> s, int j, TranslateContext ctx)
        {
            var st = new Statement { Kind = StatementKind.Exec, Args = new List<KeyValuePair<string, string>>(), Name = "" };
            int k = Math.Max(j, 0);
            for (; k < s.Count && (s[k].Kind == TokKind.Word || s[k].Kind == TokKind.Quoted || IsOp(s[k], ".")); k++)
            {
                st.Name += s[k].Text;
            }
            var rest = s.Skip(k).ToList();
            Rewrite(rest, ctx, false);
            foreach (var arg in SplitByComma(rest))
            {
                var parts = arg.Where(IsSig).ToList();
                string name = null;
                if (parts.Count >= 2 && parts[0].Kind == TokKind.Var && IsOp(parts[1], "="))
                {
                    name = parts[0].Text;
                    parts = parts.Skip(2).ToList();
                }
                if (parts.Count > 1 && parts.Last().Kind == TokKind.Word && parts.Last().Text.StartsWith("out", StringComparison.OrdinalIgnoreCase))
                {
                    parts.RemoveAt(parts.Count - 1);
                }
                if (parts.Count > 0)
                {
                    st.Args.Add(new KeyValuePair<string, string>(name, Render(parts)));
                }
            }
            return st;
        }

        /// <summary>DECLARE @a int = 1, @b varchar(10): user variables need no declaration, so only the initial values are set.</summary>
        private static IEnumerable<Statement> Declare(List<Node> rest, TranslateContext ctx)
        {
            foreach (var part in SplitByComma(rest))
            {
                int v = NextSig(part, 0);
                if (v >= 0 && part[v].Kind == TokKind.Var)
                {
                    int eq = part.FindIndex(n => n.Kind == TokKind.Op && n.Text == "=");
                    var value = eq < 0 ? new List<Node> { Node.Raw("NULL") } : part.Skip(eq + 1).ToList();
                    Rewrite(value, ctx, false);
                    // The declared type is dropped and the value is stored as written. So DECLARE
                    // @i int = 1.7 keeps 1.7, where SQL Server converts it to 1. The resulting
                    // MariaDB user variable also outlives the batch, unlike a T-SQL local
                    // variable.
                    yield return new Statement { Kind = StatementKind.Query, Verb = "set", Sql = "SET " + part[v].Text + " = " + Render(value).Trim() };
                }
            }
        }

        /// <summary>Statement-wide fixes: DELETE without FROM, SELECT ... INTO table.</summary>
        private static void StatementLevel(List<Node> s, string verb)
        {
            int j = NextSig(s, NextSig(s, 0) + 1);
            if (verb == "delete" && j >= 0 && !s.Any(n => IsWord(n, "from")))
            {
                s.Insert(j, Node.Raw("FROM "));
            }
            int into = s.FindIndex(n => IsWord(n, "into")), from = s.FindIndex(n => IsWord(n, "from")), t = NextSig(s, into + 1);
            if (verb == "select" && into > 0 && (from < 0 || into < from) && t > 0)
            {
                string table = Render(new List<Node> { s[t] });
                s.RemoveRange(into, t - into + 1);
                s.Insert(0, Node.Raw((table.Contains("#") ? "CREATE TEMPORARY TABLE " : "CREATE TABLE ") + table + " AS "));
            }
        }

        /// <summary>Rewrites one nesting level, inner groups first; returns whether this level got a LIMIT from TOP.</summary>
        private static bool Rewrite(List<Node> list, TranslateContext ctx, bool valuesGroup)
        {
            bool previousValues = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Kind == TokKind.Group)
                {
                    int p = PrevSig(list, i - 1);
                    bool values = p >= 0 && (IsWord(list[p], "values") || (IsOp(list[p], ",") && previousValues));
                    list[i].Limited = Rewrite(list[i].Items, ctx, values);
                    previousValues = values;
                }
            }
            Tokens(list, ctx, valuesGroup);
            Functions(list);
            Concat(list, ctx);
            bool limited = Top(list);
            for (int i = 0; i < list.Count; i++)
            {
                int p = PrevSig(list, i - 1);
                if (list[i].Kind == TokKind.Group && list[i].Limited && p >= 0 && new[] { "in", "any", "all", "some" }.Any(w => IsWord(list[p], w)))
                {
                    list[i].Items.Insert(0, Node.Raw("SELECT * FROM ("));
                    list[i].Items.Add(Node.Raw(") AS _top" + Interlocked.Increment(ref aliasCounter)));
                }
            }
            return limited;
        }

        /// <summary>Single-token rewrites: @@ variables, dbo., table hints, 'true'/'false' against bit columns, output parameter names.</summary>
        private static void Tokens(List<Node> list, TranslateContext ctx, bool valuesGroup)
        {
            for (int i = 0; i < list.Count; i++)
            {
                var n = list[i];
                int next = NextSig(list, i + 1), prev = PrevSig(list, i - 1);
                string renamed;
                if (n.Kind == TokKind.Var)
                {
                    switch (n.Text.ToLowerInvariant())
                    {
                        case "@@identity": list[i] = Node.Raw("LAST_INSERT_ID()"); break;
                        case "@@rowcount": list[i] = Node.Raw("ROW_COUNT()"); break;
                        // @@ERROR and @@TRANCOUNT are fixed at 0, even after a failed statement or
                        // inside BEGIN TRAN. SQL Server reports the real error number and
                        // transaction nesting count.
                        case "@@error": case "@@trancount": list[i] = Node.Raw("0"); break;
                        case "@@version": list[i] = Node.Raw("VERSION()", true); break;
                        case "@@spid": list[i] = Node.Raw("CONNECTION_ID()"); break;
                        // @@DATEFIRST is fixed at 7, the us_english default. In SQL Server it
                        // follows SET DATEFIRST, which is ignored here.
                        case "@@datefirst": list[i] = Node.Raw("7"); break;
                        default:
                            if (ctx.Renames.TryGetValue(n.Text, out renamed)) list[i] = new Node { Kind = TokKind.Var, Text = renamed };
                            break;
                    }
                }
                else if ((n.Kind == TokKind.Word || n.Kind == TokKind.Quoted) && n.Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && next == i + 1 && IsOp(list[next], "."))
                {
                    list.RemoveRange(i, 2);
                    if (i > 0 && IsOp(list[i - 1], ".") && i < list.Count && IsOp(list[i], "."))
                    {
                        list.RemoveAt(i);
                    }
                    i--;
                }
                else if (IsOp(n, ".") && i + 1 < list.Count && IsOp(list[i + 1], "."))
                {
                    list.RemoveAt(i + 1);
                }
                else if (next >= 0 && list[next].Kind == TokKind.Group && IsHintGroup(list[next]) && (n.Kind == TokKind.Word || n.Kind == TokKind.Quoted))
                {
                    if (IsWord(n, "with"))
                    {
                        list.RemoveRange(i, next - i + 1);
                        i--;
                    }
                    else if (!Keywords.Contains(n.Text))
                    {
                        list.RemoveRange(i + 1, next - i);
                    }
                }
                else if (n.Kind == TokKind.Str && (n.Text.Equals("true", StringComparison.OrdinalIgnoreCase) || n.Text.Equals("false", StringComparison.OrdinalIgnoreCase))
                    && (IsCompare(list, prev) || IsCompare(list, next) || (valuesGroup && (prev < 0 || IsOp(list[prev], ",")) && (next < 0 || IsOp(list[next], ",")))))
                {
                    list[i] = Node.Raw(n.Text.Equals("true", StringComparison.OrdinalIgnoreCase) ? "1" : "0");
                }
            }
        }

        private static bool IsCompare(List<Node> list, int i) => i >= 0 && list[i].Kind == TokKind.Op && (list[i].Text == "=" || list[i].Text == "<>" || list[i].Text == "!=");

        private static bool IsHintGroup(Node g)
        {
            var sig = g.Items.Where(IsSig).ToList();
            return sig.Count > 0 && Hints.Contains(sig[0].Text ?? "")
                && sig.All(x => x.Kind == TokKind.Group || x.Kind == TokKind.Num || IsOp(x, ",") || (x.Kind == TokKind.Word && Hints.Contains(x.Text)));
        }

        /// <summary>Turns '+' chains into CONCAT(...) when an operand is known to be a string; numeric '+' stays.</summary>
        private static void Concat(List<Node> list, TranslateContext ctx)
        {
            int i = 0, end;
            while (i < list.Count)
            {
                if (!IsSig(list[i]) || !Operand(list, i, out end))
                {
                    i++;
                    continue;
                }
                var spans = new List<int[]> { new[] { i, end } };
                int j = NextSig(list, end + 1), k, e2;
                while (j >= 0 && list[j].Kind == TokKind.Op && list[j].Text == "+" && (k = NextSig(list, j + 1)) >= 0 && Operand(list, k, out e2))
                {
                    spans.Add(new[] { k, e2 });
                    j = NextSig(list, e2 + 1);
                }
                int start = spans[0][0], last = spans[spans.Count - 1][1];
                if (spans.Count > 1 && spans.Any(sp => Stringy(list, sp[0], sp[1], ctx)) && !spans.Any(sp => Numeric(list, sp[0], sp[1], ctx)))
                {
                    var parts = spans.Select(sp => Render(list.GetRange(sp[0], sp[1] - sp[0] + 1)).Trim()).ToList();
                    list.RemoveRange(start, last - start + 1);
                    list.Insert(start, Node.Raw("CONCAT(" + string.Join(", ", parts) + ")", true));
                    i = start + 1;
                }
                else
                {
                    i = last + 1;
                }
            }
        }

        /// <summary>A number or numeric parameter: by SQL Server's type precedence the whole '+' is then arithmetic.</summary>
        private static bool Numeric(List<Node> list, int start, int end, TranslateContext ctx)
        {
            var sig = list.GetRange(start, end - start + 1).Where(IsSig).ToList();
            var last = sig.Count == 2 && IsOp(sig[0], "-") ? sig[1] : sig.Count == 1 ? sig[0] : null;
            return last != null && (last.Kind == TokKind.Num || (last.Kind == TokKind.Var && ctx.NumericVars.Contains(last.Text)));
        }

        /// <summary>An operand of '+': primaries joined by * / % -.</summary>
        private static bool Operand(List<Node> list, int i, out int end)
        {
            if (!Primary(list, i, out end))
            {
                return false;
            }
            int j, k, e2;
            while ((j = NextSig(list, end + 1)) >= 0 && list[j].Kind == TokKind.Op && "*/%-".Contains(list[j].Text)
                && (k = NextSig(list, j + 1)) >= 0 && Primary(list, k, out e2))
            {
                end = e2;
            }
            return true;
        }

        /// <summary>A literal, variable, (group), CASE ... END, or a name (a.b) with an optional call group.</summary>
        private static bool Primary(List<Node> list, int i, out int end)
        {
            end = i;
            var n = list[i];
            if (n.Kind == TokKind.Str || n.Kind == TokKind.Num || n.Kind == TokKind.Var || n.Kind == TokKind.Group || n.Kind == TokKind.Raw)
            {
                return true;
            }
            if (IsWord(n, "case"))
            {
                for (int k = i, depth = 0; k < list.Count; k++)
                {
                    depth += IsWord(list[k], "case") ? 1 : IsWord(list[k], "end") ? -1 : 0;
                    if (depth == 0)
                    {
                        end = k;
                        return true;
                    }
                }
                return false;
            }
            if (n.Kind == TokKind.Quoted || (n.Kind == TokKind.Word && !Keywords.Contains(n.Text)))
            {
                while (end + 2 < list.Count && IsOp(list[end + 1], ".") && (list[end + 2].Kind == TokKind.Word || list[end + 2].Kind == TokKind.Quoted))
                {
                    end += 2;
                }
                int g = NextSig(list, end + 1);
                end = g >= 0 && list[g].Kind == TokKind.Group && n.Kind == TokKind.Word ? g : end;
                return true;
            }
            return false;
        }

        private static bool Stringy(List<Node> list, int start, int end, TranslateContext ctx)
        {
            Func<Node, bool> literal = x => x.Kind == TokKind.Str || (x.Kind == TokKind.Raw && x.Stringy) || (x.Kind == TokKind.Var && ctx.StringVars.Contains(x.Text));
            for (int i = start; i <= end; i++)
            {
                var n = list[i];
                if (literal(n) || (n.Kind == TokKind.Group && n.Items.Any(literal)))
                {
                    return true;
                }
                if (IsWord(n, "case"))
                {
                    return Enumerable.Range(i, end - i + 1).Any(k => (IsWord(list[k], "then") || IsWord(list[k], "else")) && NextSig(list, k + 1) >= 0 && literal(list[NextSig(list, k + 1)]));
                }
                if (n.Kind != TokKind.Word && n.Kind != TokKind.Quoted)
                {
                    continue;
                }
                int g = NextSig(list, i + 1);
                if (n.Kind == TokKind.Word && g >= 0 && g <= end && list[g].Kind == TokKind.Group)
                {
                    string f = n.Text.ToLowerInvariant();
                    var items = list[g].Items;
                    return StringFunctions.Contains(f)
                        || ((f == "cast" || f == "convert" || f == "try_cast" || f == "try_convert") && items.Any(x => x.Kind == TokKind.Word && CharTypes.Contains(x.Text)))
                        || ((f == "isnull" || f == "coalesce" || f == "ifnull" || f == "iif") && items.Any(literal));
                }
                while (i + 2 <= end && IsOp(list[i + 1], "."))
                {
                    i += 2;
                }
                if (ctx.IsStringColumn(list[i].Text))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Rewrites T-SQL function calls into MariaDB ones.</summary>
        private static void Functions(List<Node> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                int g = NextSig(list, i + 1);
                if (list[i].Kind != TokKind.Word || Keywords.Contains(list[i].Text) || g < 0 || list[g].Kind != TokKind.Group || (i > 0 && IsOp(list[i - 1], ".")))
                {
                    continue;
                }
                list.RemoveRange(i + 1, g - i - 1);
                Node replacement = Call(list[i].Text.ToLowerInvariant(), list[i + 1]);
                if (replacement != null)
                {
                    list.RemoveRange(i, 2);
                    list.Insert(i, replacement);
                }
            }
        }

        private static Node Call(string name, Node group)
        {
            var args = SplitByComma(group.Items).Select(a => Render(a).Trim()).ToList();
            string a0 = args.Count > 0 ? args[0] : "", a1 = args.Count > 1 ? args[1] : "", a2 = args.Count > 2 ? args[2] : "", all = string.Join(", ", args);
            switch (name)
            {
                case "getdate": return Node.Raw("NOW(3)");
                case "getutcdate": return Node.Raw("UTC_TIMESTAMP(3)");
                case "sysdatetime": return Node.Raw("NOW(6)");
                case "newid": return Node.Raw("UUID()", true);
                // IDENT_CURRENT's table argument is ignored, and it gives this connection's last
                // insert id. SQL Server returns the last identity value generated for that table
                // by any session.
                case "scope_identity": case "ident_current": return Node.Raw("LAST_INSERT_ID()");
                case "isnull": return Node.Raw("IFNULL(" + all + ")", group.Items.Any(x => x.Kind == TokKind.Str || (x.Kind == TokKind.Raw && x.Stringy)));
                case "len": return Node.Raw("CHAR_LENGTH(RTRIM(" + a0 + "))");
                case "datalength": return Node.Raw("LENGTH(" + a0 + ")");
                case "charindex": return Node.Raw("LOCATE(" + all + ")");
                case "stuff": return Node.Raw("INSERT(" + all + ")", true);
                case "replicate": return Node.Raw("REPEAT(" + all + ")", true);
                case "square": return Node.Raw("POW(" + a0 + ", 2)");
                case "count_big": return Node.Raw("COUNT(" + Render(group.Items) + ")");
                case "iif": return Node.Raw("IF(" + all + ")");
                case "db_name": return Node.Raw("DATABASE()", true);
                case "user_name": case "suser_sname": case "suser_name": return Node.Raw("CURRENT_USER()", true);
                case "atn2": return Node.Raw("ATAN2(" + all + ")");
                // EOMONTH's optional month offset is ignored here. SQL Server adds that many
                // months before taking the month end.
                case "eomonth": return Node.Raw("LAST_DAY(" + a0 + ")");
                case "round": return args.Count > 2 && a2 != "0" ? Node.Raw("TRUNCATE(" + a0 + ", " + a1 + ")") : null;
                case "dateadd": return Node.Raw(Unit(a0) == "MILLISECOND" ? "TIMESTAMPADD(MICROSECOND, (" + a1 + ") * 1000, " + a2 + ")" : "TIMESTAMPADD(" + Unit(a0) + ", " + a1 + ", " + a2 + ")");
                case "datediff": return Node.Raw(DateDiff(a0, a1, a2));
                case "datepart": return Node.Raw(DatePart(a0, a1));
                case "datename":
                    string unit = Unit(a0), part = a0.ToLowerInvariant();
                    return Node.Raw(unit == "MONTH" ? "MONTHNAME(" + a1 + ")" : part == "weekday" || part == "dw" ? "DAYNAME(" + a1 + ")" : "CAST(" + DatePart(a0, a1) + " AS CHAR)", true);
                case "cast": case "try_cast":
                    int at = group.Items.FindLastIndex(x => IsWord(x, "as"));
                    string type = at < 0 ? "" : Render(group.Items.Skip(at + 1).ToList()).Trim();
                    return at < 0 ? null : Node.Raw(Cast(Render(group.Items.Take(at).ToList()).Trim(), type), IsCharType(type));
                case "convert": case "try_convert":
                    return args.Count >= 2 ? Node.Raw(Convert(a0, a1, args.Count > 2 ? a2 : null), IsCharType(a0)) : null;
                default: return null;
            }
        }

        private static bool IsCharType(string type) => CharTypes.Contains(Regex.Match(type, @"^\s*(\w*)").Groups[1].Value);

        /// <summary>Maps a T-SQL type name to what MariaDB's CAST accepts.</summary>
        private static string MapType(string type)
        {
            var m = Regex.Match(type.Trim(), @"^(\w+)\s*(?:\(\s*(\w+)\s*(?:,\s*(\d+)\s*)?\))?$");
            string name = m.Groups[1].Value.ToLowerInvariant(), len = m.Groups[2].Value, scale = m.Groups[3].Value;
            switch (m.Success ? name : "")
            {
                case "int": case "integer": case "smallint": case "tinyint": case "bigint": return "SIGNED";
                // bit maps to UNSIGNED, so CAST(5 AS bit) gives 5 here, whereas SQL Server turns
                // any non-zero value into 1.
                case "bit": return "UNSIGNED";
                case "decimal": case "numeric": return "DECIMAL(" + (len == "" ? "18" : len) + "," + (scale == "" ? "0" : scale) + ")";
                case "money": case "smallmoney": return "DECIMAL(19,4)";
                case "float": case "real": return "DOUBLE";
                case "char": case "varchar": case "nchar": case "nvarchar": return len == "" ? "CHAR(30)" : len.Equals("max", StringComparison.OrdinalIgnoreCase) ? "CHAR" : "CHAR(" + len + ")";
                case "text": case "ntext": case "xml": case "sysname": return "CHAR";
                case "datetime": case "smalldatetime": case "datetime2": case "datetimeoffset": return "DATETIME(3)";
                case "date": return "DATE";
                case "time": return "TIME";
                case "uniqueidentifier": return "CHAR(36)";
                case "binary": case "varbinary": case "image": return "BINARY";
                default: return type;
            }
        }

        /// <summary>CAST to a MariaDB type; conversions to integer truncate, as SQL Server's do.</summary>
        private static string Cast(string expr, string type)
        {
            string mapped = MapType(type);
            return mapped == "SIGNED" ? "CAST(TRUNCATE(" + expr + ", 0) AS SIGNED)" : "CAST(" + expr + " AS " + mapped + ")";
        }

        /// <summary>CONVERT(type, expr [, style]); a date style becomes DATE_FORMAT cut to the declared length.</summary>
        private static string Convert(string type, string expr, string style)
        {
            var m = Regex.Match(type, @"^\s*(\w+)\s*(?:\(\s*(\w+)\s*\))?");
            string fmt;
            // A style is honoured only when converting to a character type with a style listed in
            // DateStyles. Otherwise it is dropped for a plain CAST, so CONVERT(datetime,
            // '31/12/2024', 103) loses the day-first style that SQL Server uses to parse the
            // string.
            if (style == null || !CharTypes.Contains(m.Groups[1].Value) || !DateStyles.TryGetValue(style.Trim(), out fmt))
            {
                return Cast(expr, type);
            }
            string len = m.Groups[2].Value;
            int n = len == "" ? 30 : len.Equals("max", StringComparison.OrdinalIgnoreCase) ? 8000 : int.Parse(len, CultureInfo.InvariantCulture);
            return "LEFT(DATE_FORMAT(" + expr + ", '" + fmt + "'), " + Math.Min(n, fmt.EndsWith("%f") ? 23 : 8000) + ")";
        }

        private static string Unit(string part)
        {
            switch (part.Trim().ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "YEAR";
                case "quarter": case "qq": case "q": return "QUARTER";
                case "month": case "mm": case "m": return "MONTH";
                case "week": case "wk": case "ww": return "WEEK";
                case "hour": case "hh": return "HOUR";
                case "minute": case "mi": case "n": return "MINUTE";
                case "second": case "ss": case "s": return "SECOND";
                case "millisecond": case "ms": return "MILLISECOND";
                // Unrecognised date parts fall back to DAY. So mcs and ns count days here, and a
                // misspelt part is accepted, where SQL Server supports those units and rejects an
                // invalid one with an error.
                default: return "DAY";
            }
        }

        /// <summary>DATEDIFF(part, start, end) counts boundaries crossed, as SQL Server does.</summary>
        private static string DateDiff(string part, string a, string b)
        {
            Func<string, string> floor = f => "DATE_FORMAT(" + a + ", '" + f + "'), DATE_FORMAT(" + b + ", '" + f + "'))";
            switch (Unit(part))
            {
                case "YEAR": return "(YEAR(" + b + ") - YEAR(" + a + "))";
                case "QUARTER": return "((YEAR(" + b + ") * 4 + QUARTER(" + b + ")) - (YEAR(" + a + ") * 4 + QUARTER(" + a + ")))";
                case "MONTH": return "((YEAR(" + b + ") * 12 + MONTH(" + b + ")) - (YEAR(" + a + ") * 12 + MONTH(" + a + ")))";
                case "WEEK": return "(((TO_DAYS(" + b + ") - DAYOFWEEK(" + b + ")) - (TO_DAYS(" + a + ") - DAYOFWEEK(" + a + "))) DIV 7)";
                case "HOUR": return "TIMESTAMPDIFF(HOUR, " + floor("%Y-%m-%d %H:00:00");
                case "MINUTE": return "TIMESTAMPDIFF(MINUTE, " + floor("%Y-%m-%d %H:%i:00");
                case "SECOND": return "TIMESTAMPDIFF(SECOND, " + floor("%Y-%m-%d %H:%i:%s");
                case "MILLISECOND": return "(TIMESTAMPDIFF(MICROSECOND, " + a + ", " + b + ") DIV 1000)";
                default: return "DATEDIFF(" + b + ", " + a + ")";
            }
        }

        private static string DatePart(string part, string d)
        {
            switch (part.Trim().ToLowerInvariant())
            {
                case "weekday": case "dw": case "w": return "DAYOFWEEK(" + d + ")";
                case "dayofyear": case "dy": case "y": return "DAYOFYEAR(" + d + ")";
                case "millisecond": case "ms": return "(MICROSECOND(" + d + ") DIV 1000)";
                case "week": case "wk": case "ww": return "(WEEK(" + d + ", 0) + (DAYOFWEEK(MAKEDATE(YEAR(" + d + "), 1)) <> 1))";
                default: return Unit(part) + "(" + d + ")";
            }
        }

        /// <summary>SELECT/UPDATE/DELETE TOP n: drops TOP and puts LIMIT n at the end of that query's level (a UNION member is parenthesised).</summary>
        private static bool Top(List<Node> list)
        {
            bool limited = false;
            Predicate<Node> setOp = x => IsWord(x, "union") || IsWord(x, "except") || IsWord(x, "intersect");
            for (int i = 0; i < list.Count; i++)
            {
                int j = NextSig(list, i + 1), k, m, t;
                if (!(IsWord(list[i], "select") || IsWord(list[i], "update") || IsWord(list[i], "delete")) || j < 0)
                {
                    continue;
                }
                j = IsWord(list[j], "distinct") || IsWord(list[j], "all") ? NextSig(list, j + 1) : j;
                if (j < 0 || !IsWord(list[j], "top") || (k = NextSig(list, j + 1)) < 0)
                {
                    continue;
                }
                string count = list[k].Kind == TokKind.Group ? Render(list[k].Items).Trim() : list[k].Text;
                int end = k;
                bool percent = (m = NextSig(list, k + 1)) >= 0 && IsWord(list[m], "percent");
                end = percent ? m : end;
                // WITH TIES is removed along with TOP, so rows tied with the last one are not
                // added as SQL Server adds them.
                if ((m = NextSig(list, end + 1)) >= 0 && IsWord(list[m], "with") && (t = NextSig(list, m + 1)) >= 0 && IsWord(list[t], "ties"))
                {
                    end = t;
                }
                list.RemoveRange(j, end - j + 1);
                list.Insert(j, new Node { Kind = TokKind.Space, Text = " " });
                int u = list.FindIndex(i + 1, setOp);
                // TOP n PERCENT is removed without any LIMIT, so every row comes back, unlike SQL
                // Server, which returns only that percentage of rows.
                if (percent)
                {
                    continue;
                }
                if (u < 0 && list.FindIndex(0, i, setOp) < 0)
                {
                    while (!IsSig(list[list.Count - 1]))
                    {
                        list.RemoveAt(list.Count - 1);
                    }
                    list.Add(Node.Raw(" LIMIT " + count));
                    limited = true;
                    continue;
                }
                int stop = u < 0 ? list.Count : u;
                var inner = list.GetRange(i, stop - i);
                inner.Add(Node.Raw(" LIMIT " + count + " "));
                list.RemoveRange(i, stop - i);
                list.Insert(i, new Node { Kind = TokKind.Group, Items = inner });
            }
            return limited;
        }

        /// <summary>Splits T-SQL text into tokens, keeping strings, [names], "names" and comments whole.</summary>
        public static List<Node> Tokenize(string sql)
        {
            var tokens = new List<Node>();
            for (int i = 0; i < sql.Length;)
            {
                char c = sql[i], c1 = i + 1 < sql.Length ? sql[i + 1] : '\0';
                int start = i;
                TokKind kind;
                string text = null;
                if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i])) i++;
                    kind = TokKind.Space;
                }
                else if ((c == '-' && c1 == '-') || (c == '/' && c1 == '*'))
                {
                    int close = c == '-' ? sql.IndexOf('\n', i) : sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = close < 0 ? sql.Length : close + (c == '-' ? 0 : 2);
                    kind = TokKind.Comment;
                    text = " ";
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && c1 == '\'' && (i == 0 || !IsIdentChar(sql[i - 1]))))
                {
                    i += c == '\'' ? 1 : 2;
                    kind = TokKind.Str;
                    text = ReadQuoted(sql, ref i, '\'');
                }
                else if (c == '[' || c == '"' || c == '`')
                {
                    i++;
                    kind = TokKind.Quoted;
                    text = ReadQuoted(sql, ref i, c == '[' ? ']' : c);
                }
                else if (c == '@')
                {
                    for (i++; i < sql.Length && (IsIdentChar(sql[i]) || sql[i] == '@'); i++) { }
                    kind = TokKind.Var;
                }
                else if (char.IsDigit(c) || (c == '.' && char.IsDigit(c1)))
                {
                    bool hex = c == '0' && (c1 == 'x' || c1 == 'X');
                    for (i += hex ? 2 : 0; i < sql.Length && (hex ? Uri.IsHexDigit(sql[i]) : char.IsDigit(sql[i]) || sql[i] == '.'); i++) { }
                    if (!hex && i + 1 < sql.Length && (sql[i] == 'e' || sql[i] == 'E') && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                    {
                        for (i += 2; i < sql.Length && char.IsDigit(sql[i]); i++) { }
                    }
                    kind = TokKind.Num;
                }
                else if (IsIdentChar(c) || c == '#')
                {
                    while (i < sql.Length && (IsIdentChar(sql[i]) || sql[i] == '#' || sql[i] == '$')) i++;
                    kind = TokKind.Word;
                }
                else
                {
                    string two = "" + c + c1;
                    i += two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" ? 2 : 1;
                    kind = TokKind.Op;
                }
                tokens.Add(new Node { Kind = kind, Text = text ?? sql.Substring(start, i - start) });
                if (kind == TokKind.Num && i < sql.Length && char.IsLetter(sql[i]))
                {
                    // T-SQL ends a number at a letter ("1=1and"); MariaDB would read "1and" as one name
                    tokens.Add(new Node { Kind = TokKind.Space, Text = " " });
                }
            }
            return tokens;
        }

        private static bool IsIdentChar(char c) => char.IsLetterOrDigit(c) || c == '_';

        private static string ReadQuoted(string sql, ref int i, char close)
        {
            var sb = new StringBuilder();
            for (; i < sql.Length; i++)
            {
                if (sql[i] == close && !(i + 1 < sql.Length && sql[i + 1] == close))
                {
                    i++;
                    break;
                }
                sb.Append(sql[i]);
                i += sql[i] == close ? 1 : 0;
            }
            return sb.ToString();
        }

        /// <summary>Nests tokens into parenthesised groups.</summary>
        public static List<Node> Tree(List<Node> tokens)
        {
            var stack = new Stack<List<Node>>();
            var current = new List<Node>();
            foreach (var t in tokens)
            {
                if (t.Kind == TokKind.Op && t.Text == "(")
                {
                    stack.Push(current);
                    current = new List<Node>();
                }
                else if (t.Kind == TokKind.Op && t.Text == ")" && stack.Count > 0)
                {
                    var group = new Node { Kind = TokKind.Group, Items = current };
                    current = stack.Pop();
                    current.Add(group);
                }
                else
                {
                    current.Add(t);
                }
            }
            // Unclosed parentheses are closed silently at the end, and a stray ) is kept as an
            // operator, where SQL Server rejects the batch with a syntax error.
            while (stack.Count > 0)
            {
                var group = new Node { Kind = TokKind.Group, Items = current };
                current = stack.Pop();
                current.Add(group);
            }
            return current;
        }

        /// <summary>Writes nodes back as MariaDB text: `names`, strings with '' escapes only, US dates as ISO dates.</summary>
        public static string Render(List<Node> nodes)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < nodes.Count; i++)
            {
                var n = nodes[i];
                bool call = i + 1 < nodes.Count && nodes[i + 1].Kind == TokKind.Group, afterDot = i > 0 && IsOp(nodes[i - 1], ".");
                if (n.Kind == TokKind.Group)
                    sb.Append('(').Append(Render(n.Items)).Append(')');
                else if (n.Kind == TokKind.Quoted || (n.Kind == TokKind.Word && (n.Text.Contains("#") || ((afterDot || !call) && Reserved.Contains(n.Text)))))
                    sb.Append('`').Append(n.Text.Replace("`", "``")).Append('`');
                else if (n.Kind == TokKind.Str)
                    sb.Append('\'').Append(NormalizeDate(n.Text).Replace("'", "''")).Append('\'');
                else
                    sb.Append(n.Text);
            }
            return sb.ToString();
        }

        /// <summary>'12/31/2024 1:05:00 PM' (how DateTime.Now prints here) becomes '2024-12-31 13:05:00'.</summary>
        private static string NormalizeDate(string s)
        {
            var m = s.Length < 8 || s.Length > 30 || s.IndexOf('/') < 0 ? Match.Empty : UsDate.Match(s);
            int month = m.Success ? int.Parse(m.Groups[1].Value) : 13, day = m.Success ? int.Parse(m.Groups[2].Value) : 0;
            if (month > 12 || day > 31)
            {
                return s;
            }
            string result = m.Groups[3].Value + "-" + month.ToString("00") + "-" + day.ToString("00");
            if (m.Groups[4].Success)
            {
                int hour = int.Parse(m.Groups[4].Value);
                string ampm = m.Groups[8].Value.ToUpperInvariant();
                hour = ampm == "PM" && hour < 12 ? hour + 12 : ampm == "AM" && hour == 12 ? 0 : hour;
                result += " " + hour.ToString("00") + ":" + m.Groups[5].Value + ":" + (m.Groups[6].Success ? m.Groups[6].Value : "00") + m.Groups[7].Value;
            }
            return result;
        }

        private static List<List<Node>> SplitByComma(List<Node> items)
        {
            var result = new List<List<Node>> { new List<Node>() };
            foreach (var n in items)
            {
                if (n.Kind == TokKind.Op && n.Text == ",")
                    result.Add(new List<Node>());
                else
                    result[result.Count - 1].Add(n);
            }
            return result.Count == 1 && result[0].Count == 0 ? new List<List<Node>>() : result;
        }

        private static bool IsSig(Node n) => n.Kind != TokKind.Space && n.Kind != TokKind.Comment;

        private static int NextSig(List<Node> list, int i)
        {
            for (; i >= 0 && i < list.Count; i++)
            {
                if (IsSig(list[i])) return i;
            }
            return -1;
        }

        private static int PrevSig(List<Node> list, int i)
        {
            for (; i >= 0 && i < list.Count; i--)
            {
                if (IsSig(list[i])) return i;
            }
            return -1;
        }

        private static bool IsOp(Node n, string op) => n.Kind == TokKind.Op && n.Text == op;

        private static bool IsWord(Node n, string w) => n != null && n.Kind == TokKind.Word && n.Text.Equals(w, StringComparison.OrdinalIgnoreCase);
    }
}
