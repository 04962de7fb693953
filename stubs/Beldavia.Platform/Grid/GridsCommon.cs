// Stand-in for the host platform's grid events (Beldavia.Registry.Grids.Common): what a result grid
// tells its page when the focused row or the selection changes, when a query fails, and when the
// user asks for the links of a cell.
using System;
using Beldavia.Core.DataManager;
using Beldavia.Registry.ResultGrid;

namespace Beldavia.Registry.Grids.Common
{
    /// <summary>RowIndex is the row of the grid's rowset that has the focus; -1 when none has.</summary>
    public partial class FocusedRowEventArgs : EventArgs
    {
        public FocusedRowEventArgs(int rowIndex) { RowIndex = rowIndex; }
        public int RowIndex { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowEventArgs e);

    /// <summary>SelectedRows are the rows of the grid's rowset that are selected now.</summary>
    public partial class SelectionEventArgs : EventArgs
    {
        public SelectionEventArgs(int[] selectedRows) { SelectedRows = selectedRows; }
        public int[] SelectedRows { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionEventArgs e);

    public delegate void QueryErrorEventHandler(object sender, Exception ex);

    /// <summary>Asked on a right click in a cell: the handler gives the links the cell's menu offers (none: no menu).</summary>
    public delegate void HyperlinkMenuRequestedEventHandler(object sender, Rowset rowSet, int[] selectedRows, int selectedColumn, out IGridHyperlink[] links);
}
