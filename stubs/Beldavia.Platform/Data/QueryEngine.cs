// Stand-in for the host platform's query compiler (Beldavia.Core.QueryEngine): compiles a query's
// text far enough to list the columns of its select list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;

namespace Beldavia.Core.QueryEngine
{
    public partial class Compiler
    {
        private readonly MetadataReader _metadata;

        public Compiler(MetadataReader metadata) { _metadata = metadata; }

        /// <summary>A SelectQuery for a SELECT statement; an error for any other text.</summary>
        public object CompileQuery(string text)
        {
            string trimmed = (text ?? string.Empty).Trim();
            if (!trimmed.StartsWith("SELECT", StringComparison.OrdinalIgnoreCase))
                throw new BeldaviaException("Only SELECT queries can be compiled: " + text);
            SelectQuery query = new SelectQuery(trimmed);
            int depth = 0, start = 6;
            bool inText = false;
            for (int i = 6; i < trimmed.Length; i++)
            {
                char c = trimmed[i];
                if (c == '\'' || c == '"') inText = !inText;
                if (inText) continue;
                if (c == '(') depth++;
                else if (c == ')') depth--;
                bool atFrom = depth == 0 && string.Compare(trimmed, i, " FROM ", 0, 6, StringComparison.OrdinalIgnoreCase) == 0;
                if (depth == 0 && (c == ',' || atFrom))
                {
                    query.Columns.Add(new QueryColumn(trimmed.Substring(start, i - start)));
                    start = i + 1;
                    if (atFrom) return query;
                }
            }
            query.Columns.Add(new QueryColumn(trimmed.Substring(start)));
            return query;
        }
    }

    public partial class SelectQuery
    {
        internal SelectQuery(string text) { Text = text; Columns = new ArrayList(); }
        public string Text { get; private set; }
        public ArrayList Columns { get; private set; }
    }

    /// <summary>A column of the select list: its expression (BaseColumn) and its alias.</summary>
    public partial class QueryColumn
    {
        internal QueryColumn(string text)
        {
            text = text.Trim();
            if (text.StartsWith("DISTINCT ", StringComparison.OrdinalIgnoreCase)) text = text.Substring(9).Trim();
            int quote = text.EndsWith("\"") ? text.LastIndexOf('"', text.Length - 2) : -1;
            if (quote > 0)
            {
                Alias = text.Substring(quote + 1, text.Length - quote - 2);
                text = text.Substring(0, quote).Trim();
                if (text.EndsWith(" AS", StringComparison.OrdinalIgnoreCase)) text = text.Substring(0, text.Length - 3).Trim();
            }
            BaseColumn = new QueryExpression(text);
        }

        public QueryExpression BaseColumn { get; private set; }
        public string Alias { get; private set; }
    }

    public partial class QueryExpression
    {
        internal QueryExpression(string text) { Text = text; }
        public string Text { get; private set; }
        public override string ToString() { return Text; }
    }
}
