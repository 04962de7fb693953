// Stand-in for DevExpress.XtraGrid (selection of a grid view): OptionsSelection.MultiSelect and the
// view's FocusedRowChanged and SelectionChanged events, taken from the view's DataGridView once the
// view is a grid control's main view.
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
    public enum CollectionChangeAction { Add, Remove, Refresh }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public partial class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public partial class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridOptionsSelection
    {
        private bool _multiSelect;
        internal GridView View;

        /// <summary>Several rows can be selected (with Ctrl and Shift).</summary>
        public bool MultiSelect
        {
            get { return _multiSelect; }
            set { _multiSelect = value; if (View != null) View.Grid.MultiSelect = value; }
        }
    }

    public partial class GridView
    {
        private int _focusedRow = int.MinValue;

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;

        /// <summary>Takes selection changes from the DataGridView (once, when the view is first shown by a grid control).</summary>
        internal void AttachSelection()
        {
            if (OptionsSelection.View == this) return;
            OptionsSelection.View = this;
            Grid.MultiSelect = OptionsSelection.MultiSelect;
            Grid.CurrentCellChanged += delegate
            {
                int previous = _focusedRow;
                _focusedRow = FocusedRowHandle;
                if (previous != _focusedRow && FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(previous, _focusedRow));
            };
            Grid.SelectionChanged += delegate
            {
                // Every DataGridView selection change is raised as Refresh with ControllerRow
                // int.MinValue in this stub, whereas DevExpress reports selecting or deselecting
                // one row as Add or Remove with that row's handle.
                if (SelectionChanged != null) SelectionChanged(this, new DevExpress.Data.SelectionChangedEventArgs(DevExpress.Data.CollectionChangeAction.Refresh, int.MinValue));
            };
        }
    }
}

namespace DevExpress.XtraGrid
{
    public partial class GridControl
    {
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            GridView view = _mainView as GridView;
            if (view != null && e.Control == view.Grid) view.AttachSelection();
        }
    }
}
