// Stand-in for the host platform's query compiler: turns the platform's query dialect into SQLite.
//   [FAMILY]                       the family's table (SQLite reads [..] as a quoted name)
//   {REL}                          the relationship family's table
//   A JOIN_SUCC [B] b ON {R} r     b is a successor of A through R:
//                                  JOIN [R] r ON r.PRED_ENTY_KEY = A.ENTY_KEY JOIN [B] b ON b.ENTY_KEY = r.SUCC_ENTY_KEY
//   JOIN_PRED                      the same the other way (b is a predecessor of A)
//   (? :s), (? :n :id=X), (?)      a positional parameter ?
//   (! 'catalog path')             the saved query's text (see SavedQueries.Resolve)
// Nested joins (A JOIN_SUCC [B] JOIN_SUCC [C] ON {R2} ON {R1}) pair each ON with the innermost open
// join. A join's partner is the nearest earlier table of the same query that the relationship
// family links to it, else the nearest earlier table. A plain SELECT also returns, after its own
// columns, the key of every family table and link of the top query ("__E0", "__R0" ...), so that
// the rowset can hand out the records of each row: first the tables whose columns the SELECT names.
using System;
using System.Collections.Generic;
using System.Text;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;

namespace Beldavia.Platform.Data
{
    /// <summary>The hook through which the catalog supplies the text of a saved query by its catalog path.</summary>
    public static class SavedQueries
    {
        private static Func<string, string> _resolve = FromCatalog;

        /// <summary>Returns the query text saved at a catalog path, or null when there is none; by default the catalog's query item.</summary>
        public static Func<string, string> Resolve { get { return _resolve; } set { _resolve = value; } }

        private static string FromCatalog(string path)
        {
            Beldavia.Core.Catalog.Manager.CatalogItem item = new Beldavia.Core.Catalog.Manager.CatalogManager(null).FindItemByPath(path);
            Beldavia.Core.Catalog.Manager.CatalogItemProperty source = item == null ? null : item.Properties.FindItem("Query Source");
            return source == null ? null : (string)source.Value;
        }
    }

    internal sealed class MetaSql
    {
        internal sealed class ParameterSpec
        {
            public DataType Type;
            public string Name;
        }

        private enum Kind { Space, Word, Bracket, Brace, Text, Quoted, Parameter, Symbol }

        private sealed class Token
        {
            public Kind Kind;
            public string Text;
            public int Depth;
            public string Output;
            public Token(Kind kind, string text) { Kind = kind; Text = text; Output = text; }
            public string Name { get { return Text.Substring(1, Text.Length - 2); } }
            public bool Is(string word) { return Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
        }

        private sealed class TableRef
        {
            public Token Token;
            public string Alias;
            public Family Family;
            public bool IsRelationship;
            public string Reference { get { return Alias ?? "[" + Token.Name + "]"; } }
        }

        private sealed class Join
        {
            public List<Token> Tokens = new List<Token>();
            public bool IsSuccessor;
            public bool IsLeft;
            public TableRef Table;
            public TableRef Relationship;
        }

        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ON", "WHERE", "JOIN", "JOIN_SUCC", "JOIN_PRED", "LEFT", "RIGHT", "INNER", "OUTER", "CROSS", "FULL",
            "GROUP", "ORDER", "UNION", "HAVING", "LIMIT", "AS", "SELECT", "FROM", "AND", "OR", "EXCEPT", "INTERSECT"
        };

        public string Sql;
        public readonly List<ParameterSpec> Parameters = new List<ParameterSpec>();
        public readonly List<Family> EntityKeys = new List<Family>();
        public readonly List<Family> RelationshipKeys = new List<Family>();

        /// <summary>Puts the saved queries' texts in place of their (! 'path') references.</summary>
        public static string ExpandSavedQueries(string text)
        {
            for (int guard = 0; guard < 20; guard++)
            {
                int start = FindSavedQuery(text);
                if (start < 0) return text;
                int quote = text.IndexOf('\'', start);
                int close = quote;
                while (true)
                {
                    close = text.IndexOf('\'', close + 1);
                    if (quote < 0 || close < 0) throw new BeldaviaException("Unterminated saved query reference: " + text);
                    if (close + 1 < text.Length && text[close + 1] == '\'') { close++; continue; }
                    break;
                }
                int end = text.IndexOf(')', close);
                string path = text.Substring(quote + 1, close - quote - 1).Replace("''", "'");
                string saved = SavedQueries.Resolve != null ? SavedQueries.Resolve(path) : null;
                if (saved == null) throw new BeldaviaException("The saved query " + path + " was not found.");
                bool whole = text.Substring(0, start).Trim().Length == 0 && text.Substring(end + 1).Trim().Length == 0;
                text = text.Substring(0, start) + (whole ? saved : "(" + saved + ")") + text.Substring(end + 1);
            }
            throw new BeldaviaException("Saved queries nest too deeply.");
        }

        private static int FindSavedQuery(string text)
        {
            bool inText = false;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\'') inText = !inText;
                if (inText || text[i] != '(') continue;
                int j = i + 1;
                while (j < text.Length && char.IsWhiteSpace(text[j])) j++;
                if (j < text.Length && text[j] == '!') return i;
            }
            return -1;
        }

        public static MetaSql Translate(string text, MetadataReader metadata)
        {
            MetaSql result = new MetaSql();
            List<Token> all = Tokenize(ExpandSavedQueries(text));
            List<Token> t = all.FindAll(x => x.Kind != Kind.Space);
            int depth = 0;
            foreach (Token token in t)
            {
                if (token.Text == ")") depth--;
                token.Depth = depth;
                if (token.Text == "(") depth++;
            }

            // Tables and links named in FROM clauses and joins.
            List<TableRef> tables = new List<TableRef>();
            Dictionary<Token, TableRef> refs = new Dictionary<Token, TableRef>();
            Dictionary<int, bool> inFrom = new Dictionary<int, bool>();
            for (int i = 0; i < t.Count; i++)
            {
                Token token = t[i];
                if (token.Is("FROM")) inFrom[token.Depth] = true;
                else if (token.Is("WHERE") || token.Is("GROUP") || token.Is("ORDER") || token.Is("UNION") || token.Is("HAVING"))
                    inFrom[token.Depth] = false;
                if (token.Kind != Kind.Bracket && token.Kind != Kind.Brace) continue;
                Token previous = i > 0 ? t[i - 1] : null;
                bool isTable = previous != null && (previous.Is("FROM") || previous.Is("JOIN") || previous.Is("JOIN_SUCC")
                    || previous.Is("JOIN_PRED") || (previous.Text == "," && inFrom.ContainsKey(token.Depth) && inFrom[token.Depth]));
                bool isOnLink = token.Kind == Kind.Brace && previous != null && previous.Is("ON") && (i + 1 == t.Count || t[i + 1].Text != ".");
                if (!isTable && !isOnLink) continue;
                TableRef table = new TableRef { Token = token, IsRelationship = token.Kind == Kind.Brace };
                table.Family = table.IsRelationship ? metadata.RelationshipFamilies.FindItem(token.Name) : metadata.EntityFamilies.FindItem(token.Name);
                if (i + 1 < t.Count && t[i + 1].Kind == Kind.Word && !Keywords.Contains(t[i + 1].Text)) table.Alias = t[i + 1].Text;
                else if (i + 2 < t.Count && t[i + 1].Is("AS") && t[i + 2].Kind == Kind.Word) table.Alias = t[i + 2].Text;
                tables.Add(table);
                refs[token] = table;
            }

            // JOIN_SUCC / JOIN_PRED with their ON {REL} parts.
            Dictionary<int, Stack<Join>> open = new Dictionary<int, Stack<Join>>();
            for (int i = 0; i < t.Count; i++)
            {
                Token token = t[i];
                if (token.Is("JOIN_SUCC") || token.Is("JOIN_PRED"))
                {
                    Join join = new Join { IsSuccessor = token.Is("JOIN_SUCC") };
                    int first = i;
                    while (first > 0 && (t[first - 1].Is("LEFT") || t[first - 1].Is("OUTER") || t[first - 1].Is("INNER")))
                    {
                        first--;
                        if (t[first].Is("LEFT")) join.IsLeft = true;
                    }
                    if (i + 1 >= t.Count || !refs.ContainsKey(t[i + 1])) throw new BeldaviaException("A family must follow " + token.Text + ".");
                    join.Table = refs[t[i + 1]];
                    int last = i + 1 + (join.Table.Alias == null ? 0 : (t[i + 2].Is("AS") ? 2 : 1));
                    for (int k = first; k <= last; k++) join.Tokens.Add(t[k]);
                    if (!open.ContainsKey(token.Depth)) open[token.Depth] = new Stack<Join>();
                    open[token.Depth].Push(join);
                    i = last;
                }
                else if (token.Is("ON") && i + 1 < t.Count && t[i + 1].Kind == Kind.Brace && open.ContainsKey(token.Depth) && open[token.Depth].Count > 0)
                {
                    Join join = open[token.Depth].Pop();
                    join.Relationship = refs[t[i + 1]];
                    int last = i + 1 + (join.Relationship.Alias == null ? 0 : (t[i + 2].Is("AS") ? 2 : 1));
                    for (int k = i; k <= last; k++) t[k].Output = string.Empty;
                    string joinType = join.IsLeft ? " LEFT JOIN " : " JOIN ";
                    TableRef partner = Partner(tables, join);
                    string rel = join.Relationship.Reference;
                    string relTable = "[" + join.Relationship.Token.Name + "]" + (join.Relationship.Alias == null ? "" : " " + join.Relationship.Alias);
                    string table = "[" + join.Table.Token.Name + "]" + (join.Table.Alias == null ? "" : " " + join.Table.Alias);
                    string near = join.IsSuccessor ? "PRED_ENTY_KEY" : "SUCC_ENTY_KEY";
                    string far = join.IsSuccessor ? "SUCC_ENTY_KEY" : "PRED_ENTY_KEY";
                    foreach (Token part in join.Tokens) part.Output = string.Empty;
                    join.Tokens[0].Output = joinType + relTable + " ON " + rel + "." + near + " = " + partner.Reference + ".ENTY_KEY"
                        + joinType + table + " ON " + join.Table.Reference + ".ENTY_KEY = " + rel + "." + far + " ";
                    i = last;
                }
            }
            foreach (Stack<Join> stack in open.Values)
                if (stack.Count > 0) throw new BeldaviaException("A JOIN_SUCC or JOIN_PRED has no ON {relationship}.");

            // Links written as {REL} are their tables; parameters are positional.
            foreach (Token token in t)
            {
                if (token.Kind == Kind.Brace && token.Output == token.Text) token.Output = "[" + token.Name + "]";
                if (token.Kind == Kind.Parameter)
                {
                    result.Parameters.Add(ParseParameter(token.Text));
                    token.Output = "?";
                }
            }

            // The keys of the top query's records, after its own columns.
            Token select = t.Count > 0 && t[0].Is("SELECT") ? t[0] : null;
            bool plain = select != null && t.Count > 1 && !t[1].Is("DISTINCT")
                && !t.Exists(x => x.Depth == 0 && (x.Is("GROUP") || x.Is("UNION") || x.Is("EXCEPT") || x.Is("INTERSECT")));
            Token from = t.Find(x => x.Depth == 0 && x.Is("FROM"));
            if (plain && from != null)
            {
                StringBuilder keys = new StringBuilder();
                foreach (TableRef table in SelectedFirst(t, tables, from))
                {
                    if (table.Token.Depth != 0 || table.Family == null) continue;
                    if (table.IsRelationship)
                    {
                        keys.Append(", " + table.Reference + ".ENRL_KEY AS \"__R" + result.RelationshipKeys.Count + "\"");
                        result.RelationshipKeys.Add(table.Family);
                    }
                    else
                    {
                        keys.Append(", " + table.Reference + ".ENTY_KEY AS \"__E" + result.EntityKeys.Count + "\"");
                        result.EntityKeys.Add(table.Family);
                    }
                }
                from.Output = keys + " " + from.Output;
            }

            StringBuilder sql = new StringBuilder();
            foreach (Token token in all) sql.Append(token.Output);
            result.Sql = sql.ToString();
            return result;
        }

        /// <summary>
        /// The tables in the order their records come back: first those whose columns the top SELECT
        /// names (a.*, a.FIELD, [FAMILY].FIELD), in that order, then the others in query order.
        /// </summary>
        private static List<TableRef> SelectedFirst(List<Token> t, List<TableRef> tables, Token from)
        {
            List<TableRef> ordered = new List<TableRef>();
            for (int i = 1; i + 1 < t.Count && t[i] != from; i++)
            {
                if (t[i].Depth != 0 || t[i + 1].Text != "." || (t[i].Kind != Kind.Word && t[i].Kind != Kind.Bracket)) continue;
                TableRef named = tables.Find(x => x.Token.Depth == 0 && !x.IsRelationship && string.Equals(x.Reference, t[i].Text, StringComparison.OrdinalIgnoreCase));
                if (named != null && !ordered.Contains(named)) ordered.Add(named);
            }
            foreach (TableRef table in tables)
                if (!ordered.Contains(table)) ordered.Add(table);
            return ordered;
        }

        /// <summary>The nearest earlier table of the same query that the link fits, else the nearest earlier one.</summary>
        private static TableRef Partner(List<TableRef> tables, Join join)
        {
            TableRef nearest = null;
            RelationshipFamily family = join.Relationship.Family as RelationshipFamily;
            for (int i = tables.IndexOf(join.Table) - 1; i >= 0; i--)
            {
                TableRef candidate = tables[i];
                if (candidate.IsRelationship || candidate.Token.Depth != join.Table.Token.Depth) continue;
                if (nearest == null) nearest = candidate;
                if (family == null || candidate.Family == null || join.Table.Family == null) continue;
                foreach (RelationshipDefinition d in family.Relationships)
                {
                    Family predecessor = join.IsSuccessor ? candidate.Family : join.Table.Family;
                    Family successor = join.IsSuccessor ? join.Table.Family : candidate.Family;
                    if (d.PredecessorFamily == predecessor && d.SuccessorFamily == successor) return candidate;
                }
            }
            if (nearest == null) throw new BeldaviaException("No family comes before " + join.Table.Token.Text + ".");
            return nearest;
        }

        private static ParameterSpec ParseParameter(string text)
        {
            ParameterSpec spec = new ParameterSpec { Type = DataType.Text };
            foreach (string part in text.Trim('(', ')', ' ').Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (part == ":n") spec.Type = DataType.Long;
                else if (part == ":d") spec.Type = DataType.DateTime;
                else if (part.StartsWith(":id=")) spec.Name = part.Substring(4).Trim('\'');
            }
            return spec;
        }

        private static List<Token> Tokenize(string text)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                int start = i;
                Kind kind;
                if (char.IsWhiteSpace(c))
                {
                    while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
                    kind = Kind.Space;
                }
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '@' || c == ':')
                {
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '$' || text[i] == '@' || text[i] == ':')) i++;
                    kind = Kind.Word;
                }
                else if (c == '[' || c == '{')
                {
                    i = text.IndexOf(c == '[' ? ']' : '}', i);
                    if (i < 0) throw new BeldaviaException("Unterminated " + c + " in query: " + text);
                    i++;
                    kind = c == '[' ? Kind.Bracket : Kind.Brace;
                }
                else if (c == '\'' || c == '"')
                {
                    i++;
                    while (true)
                    {
                        if (i >= text.Length) throw new BeldaviaException("Unterminated " + c + " in query: " + text);
                        if (text[i] == c && i + 1 < text.Length && text[i + 1] == c) { i += 2; continue; }
                        if (text[i] == c) { i++; break; }
                        i++;
                    }
                    kind = c == '\'' ? Kind.Text : Kind.Quoted;
                }
                else if (c == '(' && IsParameter(text, i))
                {
                    i = text.IndexOf(')', i) + 1;
                    kind = Kind.Parameter;
                }
                else
                {
                    i++;
                    kind = Kind.Symbol;
                }
                tokens.Add(new Token(kind, text.Substring(start, i - start)));
            }
            return tokens;
        }

        private static bool IsParameter(string text, int i)
        {
            int j = i + 1;
            while (j < text.Length && char.IsWhiteSpace(text[j])) j++;
            return j < text.Length && text[j] == '?';
        }
    }
}
