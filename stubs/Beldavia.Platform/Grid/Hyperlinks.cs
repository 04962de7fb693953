// Stand-in for the host platform's grid links (Beldavia.Registry.ResultGrid IGridHyperlink,
// IGridHyperlinkColumn, Hyperlink, LinkableColumn) and its URL registrations
// (Beldavia.Registry.UrlRegistration FamilyHyperlink, QueryHyperlinkCollection). A result grid
// shows the column a link column names as links; a click asks the link for its URL from the
// selected rows, and navigates to it unless the link's HyperlinkClicked handles it.
using System;
using System.Collections.Generic;
using Beldavia.Core.DataManager;
using Beldavia.Registry.UrlRegistration;

namespace Beldavia.Registry.ResultGrid
{
    public interface IGridHyperlink
    {
        /// <summary>The URL for the selected rows (indexes into the grid's rowset).</summary>
        string BuildUrl(int[] selectedRows, Rowset rowSet);
        string GetCaption();
        /// <summary>True when the link has handled the click itself; false lets the grid navigate to the URL.</summary>
        bool HyperlinkClicked(string url);
    }

    public interface IGridHyperlinkColumn
    {
        IGridHyperlink[] GetHyperlinks();
        /// <summary>Text shown in the column's cells instead of their values; empty shows the values.</summary>
        string GetCellCaption();
        /// <summary>The column of the query's select list (0 = the first) that shows the links.</summary>
        int GetColumnIndex();
    }

    /// <summary>A link to a fixed URL.</summary>
    public partial class Hyperlink : IGridHyperlink
    {
        public string Caption = string.Empty;
        public string Url = string.Empty;

        string IGridHyperlink.BuildUrl(int[] selectedRows, Rowset rowSet) { return Url; }
        string IGridHyperlink.GetCaption() { return Caption; }
        bool IGridHyperlink.HyperlinkClicked(string url) { return false; }
    }

    /// <summary>A column whose links are a query's URL registrations.</summary>
    public partial class LinkableColumn : IGridHyperlinkColumn
    {
        private readonly QueryHyperlinkCollection _links;
        private readonly int _columnIndex;

        public LinkableColumn(QueryHyperlinkCollection links, int columnIndex)
        {
            _links = links;
            _columnIndex = columnIndex;
        }

        IGridHyperlink[] IGridHyperlinkColumn.GetHyperlinks()
        {
            return _links.ConvertAll(link => (IGridHyperlink)new FamilyLink(link)).ToArray();
        }

        string IGridHyperlinkColumn.GetCellCaption() { return string.Empty; }
        int IGridHyperlinkColumn.GetColumnIndex() { return _columnIndex; }

        /// <summary>A family link on a row: $ENTY_KEY$ and $FMLY_KEY$ become the key and family key of the first selected row's record.</summary>
        private sealed class FamilyLink : IGridHyperlink
        {
            private readonly FamilyHyperlink _link;

            public FamilyLink(FamilyHyperlink link) { _link = link; }

            public string BuildUrl(int[] selectedRows, Rowset rowSet)
            {
                Entity entity = ResultGridControl.RowEntity(rowSet, selectedRows[0]);
                return _link.Url.Replace("$ENTY_KEY$", entity == null ? "0" : entity.Key.ToString())
                    .Replace("$FMLY_KEY$", entity == null ? "0" : entity.Family.Key.ToString());
            }

            public string GetCaption() { return _link.DefaultText; }
            public bool HyperlinkClicked(string url) { return false; }
        }
    }
}

namespace Beldavia.Registry.UrlRegistration
{
    /// <summary>A URL registered for a family's records, with the text shown for it.</summary>
    public partial class FamilyHyperlink
    {
        public string Url { get; set; }
        public string DefaultText { get; set; }
    }

    public partial class QueryHyperlinkCollection : List<FamilyHyperlink> { }
}
