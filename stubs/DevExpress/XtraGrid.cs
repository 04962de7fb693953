// Stand-in for DevExpress.XtraGrid (+ .Columns, .Views.Base, .Views.Grid, .Views.Grid.ViewInfo):
// a grid control whose views each show their rows in a Windows Forms DataGridView bound to the
// data source. Row handles are the DataGridView's row indexes. A master view shows the child
// list of an expanded row in its detail view, below the master rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public partial class GridLevelNode
    {
        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
    }

    public partial class GridLevelNodeCollection : List<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { base.AddRange(nodes); }
        public GridLevelNode this[string relationName] { get { return Find(n => n.RelationName == relationName); } }
    }

    public partial class GridLevelTree
    {
        private readonly GridLevelNodeCollection _nodes = new GridLevelNodeCollection();
        public GridLevelNodeCollection Nodes { get { return _nodes; } }
    }

    public partial class ViewRepositoryCollection : List<BaseView>
    {
        public void AddRange(BaseView[] views) { base.AddRange(views); }
    }

    /// <summary>Hosts the main view's rows (and, when a master row is expanded, its detail view below).</summary>
    public partial class GridControl : Panel, ISupportInitialize
    {
        private readonly ViewRepositoryCollection _viewCollection = new ViewRepositoryCollection();
        private readonly GridLevelTree _levelTree = new GridLevelTree();
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private readonly Splitter _detailSplitter = new Splitter();
        private BaseView _mainView;
        private BaseView _detailView;
        private object _dataSource;

        public GridControl()
        {
            Size = new Size(400, 200);
            _detailSplitter.Dock = DockStyle.Bottom;
            _detailSplitter.Visible = false;
            Controls.Add(_detailSplitter);
        }

        public ViewRepositoryCollection ViewCollection { get { return _viewCollection; } }
        public GridLevelTree LevelTree { get { return _levelTree; } }
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }

        /// <summary>The view that last had the keyboard focus (the main view at first).</summary>
        public BaseView FocusedView { get; internal set; }

        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                if (_mainView != null) Controls.Remove(_mainView.Grid);
                _mainView = value;
                FocusedView = value;
                if (value == null) return;
                value.GridControl = this;
                value.Grid.Dock = DockStyle.Fill;
                Controls.Add(value.Grid);
                value.Grid.BringToFront();
                value.SetDataSource(_dataSource);
            }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                HideDetail();
                if (_mainView != null) _mainView.SetDataSource(value);
            }
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so setting up the control before EndInit
        /// changes it at once; the DevExpress GridControl holds back its updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        public override void Refresh()
        {
            if (_mainView != null) _mainView.RefreshData();
            base.Refresh();
        }

        internal void ShowDetail(BaseView view, IList rows, int sourceRowHandle)
        {
            HideDetail();
            if (view == null || rows == null) return;
            _detailView = view;
            view.GridControl = this;
            GridView detail = view as GridView;
            if (detail != null) detail.SourceRowHandle = sourceRowHandle;
            view.Grid.Dock = DockStyle.Bottom;
            view.Grid.Height = Math.Max(ClientSize.Height / 3, 60);
            Controls.Add(view.Grid);
            _detailSplitter.Visible = true;
            _detailSplitter.SendToBack();
            view.Grid.SendToBack();
            view.SetDataSource(rows);
        }

        internal void HideDetail()
        {
            if (_detailView == null) return;
            Controls.Remove(_detailView.Grid);
            _detailSplitter.Visible = false;
            if (FocusedView == _detailView) FocusedView = _mainView;
            _detailView = null;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public partial class OptionsColumn
    {
        private readonly GridColumn _column;
        private bool _allowEdit = true;

        internal OptionsColumn(GridColumn column) { _column = column; }

        public bool AllowEdit { get { return _allowEdit; } set { _allowEdit = value; _column.Changed(); } }
    }

    /// <summary>A column of a view: the data field it shows, its caption, place and editor.</summary>
    public partial class GridColumn
    {
        private string _fieldName = string.Empty;
        private string _caption = string.Empty;
        private int _visibleIndex = -1;
        private int _width;
        private RepositoryItem _columnEdit;
        private readonly OptionsColumn _optionsColumn;

        public GridColumn() { _optionsColumn = new OptionsColumn(this); }

        internal GridView View { get; set; }

        public string Name { get; set; }
        public OptionsColumn OptionsColumn { get { return _optionsColumn; } }
        public string FieldName { get { return _fieldName; } set { _fieldName = value ?? string.Empty; Changed(); } }
        public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; Changed(); } }
        public int Width { get { return _width; } set { _width = value; Changed(); } }
        public RepositoryItem ColumnEdit { get { return _columnEdit; } set { _columnEdit = value; Changed(); } }

        /// <summary>Position among the shown columns; -1 hides the column.</summary>
        public int VisibleIndex { get { return _visibleIndex; } set { _visibleIndex = value < 0 ? -1 : value; Changed(); } }

        public bool Visible
        {
            get { return _visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                _visibleIndex = value ? (View == null ? 0 : View.Columns.FindAll(c => c.Visible).Count) : -1;
                Changed();
            }
        }

        internal void Changed() { if (View != null) View.ColumnsChanged(); }
    }

    public partial class GridColumnCollection : List<GridColumn>
    {
        private readonly GridView _view;

        internal GridColumnCollection(GridView view) { _view = view; }

        public GridColumn this[string fieldName] { get { return Find(c => c.FieldName == fieldName); } }

        public new void Add(GridColumn column) { column.View = _view; base.Add(column); _view.ColumnsChanged(); }
        public void AddRange(GridColumn[] columns) { foreach (GridColumn column in columns) { column.View = _view; base.Add(column); } _view.ColumnsChanged(); }
        public new void Clear() { foreach (GridColumn column in this) column.View = null; base.Clear(); _view.ColumnsChanged(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public partial class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, GridCellInfo cell, GridColumn column, int rowHandle)
        {
            Graphics = graphics; Bounds = bounds; Cell = cell; Column = column; RowHandle = rowHandle;
        }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public object Cell { get; private set; }
        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
        public bool Handled { get; set; }
    }

    /// <summary>A way of showing the grid's rows; each view owns the DataGridView that shows them.</summary>
    public abstract partial class BaseView : Component, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView();
        private GridControl _gridControl;

        protected BaseView()
        {
            // Its own binding context: the rows are there as soon as the data source is set, before
            // the grid is placed on a form.
            Grid.BindingContext = new BindingContext();
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.AutoGenerateColumns = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.MultiSelect = false;
            Grid.BackgroundColor = SystemColors.Window;
            Grid.Enter += delegate { if (_gridControl != null) _gridControl.FocusedView = this; };
            Grid.GotFocus += delegate { OnGotFocus(); };
            Grid.MouseDown += delegate(object sender, MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); };
        }

        public string Name { get; set; }
        public event EventHandler GotFocus;
        public event MouseEventHandler MouseDown;

        public GridControl GridControl
        {
            get { return _gridControl; }
            set { _gridControl = value; }
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }

        internal abstract void SetDataSource(object dataSource);
        public abstract void RefreshData();

        private void OnGotFocus() { if (GotFocus != null) GotFocus(this, EventArgs.Empty); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, EmptyRow, RowCell, RowIndicator, Column, ColumnButton }

    /// <summary>What lies under a point of a grid view.</summary>
    public partial class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public bool InRow { get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
    }

    /// <summary>A painted cell; CellButtonRect is where a master row's expand button goes.</summary>
    public partial class GridCellInfo
    {
        public Rectangle CellButtonRect { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, RowFocus }

    public partial class GridViewMenu : DXPopupMenu { }

    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public partial class GridMenuEventArgs : EventArgs
    {
        public GridMenuEventArgs(GridViewMenu menu, Point point) { Menu = menu; Point = point; }
        public GridViewMenu Menu { get; private set; }
        public Point Point { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public partial class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);
    public delegate void MasterRowEmptyEventHandler(object sender, MasterRowEmptyEventArgs e);
    public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);
    public delegate void MasterRowGetRelationCountEventHandler(object sender, MasterRowGetRelationCountEventArgs e);
    public delegate void MasterRowGetLevelDefaultViewEventHandler(object sender, MasterRowGetLevelDefaultViewEventArgs e);

    public partial class MasterRowEventArgs : EventArgs
    {
        public MasterRowEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
        public int RowHandle { get; private set; }
        public int RelationIndex { get; private set; }
    }

    public partial class MasterRowGetRelationNameEventArgs : MasterRowEventArgs
    {
        public MasterRowGetRelationNameEventArgs(int rowHandle, int relationIndex, string relationName) : base(rowHandle, relationIndex) { RelationName = relationName; }
        public string RelationName { get; set; }
    }

    public partial class MasterRowEmptyEventArgs : MasterRowEventArgs
    {
        public MasterRowEmptyEventArgs(int rowHandle, int relationIndex, bool isEmpty) : base(rowHandle, relationIndex) { IsEmpty = isEmpty; }
        public bool IsEmpty { get; set; }
    }

    public partial class MasterRowGetChildListEventArgs : MasterRowEventArgs
    {
        public MasterRowGetChildListEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }
        public IList ChildList { get; set; }
    }

    public partial class MasterRowGetRelationCountEventArgs : EventArgs
    {
        public MasterRowGetRelationCountEventArgs(int rowHandle, int relationCount) { RowHandle = rowHandle; RelationCount = relationCount; }
        public int RowHandle { get; private set; }
        public int RelationCount { get; set; }
    }

    public partial class MasterRowGetLevelDefaultViewEventArgs : MasterRowEventArgs
    {
        public MasterRowGetLevelDefaultViewEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }
        public BaseView DefaultView { get; set; }
    }

    public partial class GridViewAppearances
    {
        private readonly AppearanceObject _focusedRow = new AppearanceObject();
        private readonly AppearanceObject _hideSelectionRow = new AppearanceObject();
        private readonly AppearanceObject _selectedRow = new AppearanceObject();

        public AppearanceObject FocusedRow { get { return _focusedRow; } }
        public AppearanceObject HideSelectionRow { get { return _hideSelectionRow; } }
        public AppearanceObject SelectedRow { get { return _selectedRow; } }
    }

    public partial class GridOptionsBehavior
    {
        private readonly GridView _view;
        private bool _editable = true;
        internal GridOptionsBehavior(GridView view) { _view = view; }
        public bool Editable { get { return _editable; } set { _editable = value; _view.ColumnsChanged(); } }
    }

    public partial class GridOptionsView
    {
        private readonly GridView _view;
        private bool _columnAutoWidth = true;
        internal GridOptionsView(GridView view) { _view = view; }
        /// <summary>
        /// ShowGroupPanel is only stored: no group panel is ever drawn, and it starts false,
        /// whereas DevExpress shows the group panel by default.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
        public bool ColumnAutoWidth { get { return _columnAutoWidth; } set { _columnAutoWidth = value; _view.ColumnsChanged(); } }
    }

    public partial class GridOptionsCustomization
    {
        /// <summary>
        /// AllowGroup is only stored and starts false; in DevExpress it defaults to true and lets
        /// users group rows by a column.
        /// </summary>
        public bool AllowGroup { get; set; }
        public bool AllowColumnMoving { get; set; } = true;
    }

    public partial class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
        /// <summary>
        /// ShowDetailTabs is only stored and starts false; DevExpress shows detail tabs by default.
        /// </summary>
        public bool ShowDetailTabs { get; set; }
    }

    public partial class GridOptionsSelection
    {
        /// <summary>
        /// EnableAppearanceFocusedCell is only stored and starts false; in DevExpress it defaults
        /// to true and paints the focused cell apart from the rest of the focused row.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    /// <summary>
    /// Rows and columns: the shown columns (by VisibleIndex) become DataGridView columns bound to
    /// their FieldName; editing follows OptionsBehavior.Editable and each column's AllowEdit.
    /// </summary>
    public partial class GridView : BaseView
    {
        private readonly GridColumnCollection _columns;
        private readonly GridViewAppearances _appearance = new GridViewAppearances();
        private readonly GridOptionsBehavior _optionsBehavior;
        private readonly GridOptionsView _optionsView;
        private readonly GridOptionsCustomization _optionsCustomization = new GridOptionsCustomization();
        private readonly GridOptionsDetail _optionsDetail = new GridOptionsDetail();
        private readonly GridOptionsSelection _optionsSelection = new GridOptionsSelection();
        private object _dataSource;
        private int _initCount;
        private int _expandedRow = int.MinValue;
        private Form _customizationForm;

        public GridView()
        {
            _columns = new GridColumnCollection(this);
            _optionsBehavior = new GridOptionsBehavior(this);
            _optionsView = new GridOptionsView(this);
            Grid.CellBeginEdit += Grid_CellBeginEdit;
            Grid.CurrentCellDirtyStateChanged += delegate { if (Grid.IsCurrentCellDirty && Grid.CurrentCell is DataGridViewCheckBoxCell) Grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            Grid.CellFormatting += Grid_CellFormatting;
            Grid.CellPainting += Grid_CellPainting;
            Grid.CellMouseClick += Grid_CellMouseClick;
            Grid.CellContentClick += Grid_CellContentClick;
            Grid.MouseUp += Grid_MouseUp;
            Grid.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
        }

        public GridColumnCollection Columns { get { return _columns; } }
        public GridViewAppearances Appearance { get { return _appearance; } }
        public GridOptionsBehavior OptionsBehavior { get { return _optionsBehavior; } }
        public GridOptionsView OptionsView { get { return _optionsView; } }
        public GridOptionsCustomization OptionsCustomization { get { return _optionsCustomization; } }
        public GridOptionsDetail OptionsDetail { get { return _optionsDetail; } }
        public GridOptionsSelection OptionsSelection { get { return _optionsSelection; } }
        /// <summary>
        /// FocusRectStyle is only stored, and nothing is drawn from it. It starts at None, while
        /// DevExpress defaults to a focus frame around the focused cell.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        /// <summary>The column chooser window while it is shown (see ShowCustomization).</summary>
        public Form CustomizationForm { get { return _customizationForm; } }

        public event CancelEventHandler ShowingEditor;
        public event GridMenuEventHandler ShowGridMenu;
        public event EventHandler ShowCustomizationForm;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationName;
        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationDisplayCaption;
        public event MasterRowEmptyEventHandler MasterRowEmpty;
        public event MasterRowGetChildListEventHandler MasterRowGetChildList;
        public event MasterRowGetRelationCountEventHandler MasterRowGetRelationCount;
        public event MasterRowGetLevelDefaultViewEventHandler MasterRowGetLevelDefaultView;

        #region Rows

        public int DataRowCount { get { return Grid.Rows.Count; } }

        public int FocusedRowHandle
        {
            get { return Grid.CurrentCell == null ? int.MinValue : Grid.CurrentCell.RowIndex; }
            set
            {
                if (value < 0 || value >= Grid.Rows.Count || Grid.Columns.Count == 0) return;
                int column = Grid.CurrentCell == null ? FirstShownColumn() : Grid.CurrentCell.ColumnIndex;
                Grid.CurrentCell = Grid.Rows[value].Cells[column];
            }
        }

        public GridColumn FocusedColumn
        {
            get { return Grid.CurrentCell == null ? null : Grid.Columns[Grid.CurrentCell.ColumnIndex].Tag as GridColumn; }
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        /// <summary>In a detail view: the handle of the master row whose children it shows.</summary>
        public int SourceRowHandle { get; internal set; }

        /// <summary>The selected row handles in ascending order (the focused row when none is selected).</summary>
        public int[] GetSelectedRows()
        {
            List<int> rows = new List<int>();
            foreach (DataGridViewRow row in Grid.SelectedRows) rows.Add(row.Index);
            if (rows.Count == 0 && Grid.CurrentCell != null) rows.Add(Grid.CurrentCell.RowIndex);
            rows.Sort();
            return rows.ToArray();
        }

        /// <summary>The data object shown by the row (a DataRowView for a table source), or null.</summary>
        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < Grid.Rows.Count ? Grid.Rows[rowHandle].DataBoundItem : null;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView view = GetRow(rowHandle) as DataRowView;
            return view == null ? null : view.Row;
        }

        public override void RefreshData()
        {
            if (_dataSource == null) return;
            CurrencyManager manager = Grid.BindingContext == null ? null : Grid.BindingContext[_dataSource] as CurrencyManager;
            if (manager != null) manager.Refresh();
            Grid.Invalidate();
        }

        internal override void SetDataSource(object dataSource)
        {
            _dataSource = dataSource;
            _expandedRow = int.MinValue;
            if (dataSource != null && _columns.Count == 0) PopulateColumns();
            Grid.DataSource = dataSource;
            ColumnsChanged();
        }

        #endregion

        #region Columns

        /// <summary>Creates one shown column per field of the data source (captions from a table's columns).</summary>
        public void PopulateColumns()
        {
            if (_dataSource == null) return;
            DataTable table = _dataSource as DataTable ?? (_dataSource is DataView ? ((DataView)_dataSource).Table : null);
            _initCount++;
            foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(_dataSource))
            {
                if (_columns[property.Name] != null) continue;
                GridColumn column = new GridColumn();
                column.FieldName = property.Name;
                column.Caption = table != null && table.Columns.Contains(property.Name) ? table.Columns[property.Name].Caption : property.DisplayName;
                column.Name = "col" + property.Name;
                column.VisibleIndex = _columns.FindAll(c => c.Visible).Count;
                _columns.Add(column);
            }
            _initCount--;
            ColumnsChanged();
        }

        /// <summary>Sizes the columns to their contents (with ColumnAutoWidth they fill the width instead).</summary>
        public void BestFitColumns()
        {
            if (!_optionsView.ColumnAutoWidth) Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        public override void BeginInit() { _initCount++; }
        public override void EndInit() { _initCount--; ColumnsChanged(); }

        /// <summary>Builds the DataGridView's columns again from the shown columns.</summary>
        internal void ColumnsChanged()
        {
            if (_initCount > 0) return;
            _initCount++;
            Grid.Columns.Clear();
            Grid.AutoSizeColumnsMode = _optionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            Grid.AllowUserToOrderColumns = _optionsCustomization.AllowColumnMoving;
            List<GridColumn> shown = _columns.FindAll(c => c.Visible);
            shown.Sort((a, b) => a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : _columns.IndexOf(a).CompareTo(_columns.IndexOf(b)));
            foreach (GridColumn column in shown)
            {
                DataGridViewColumn gridColumn;
                if (column.ColumnEdit is RepositoryItemHyperLinkEdit)
                    gridColumn = new DataGridViewLinkColumn();
                else if (FieldType(column.FieldName) == typeof(bool))
                    gridColumn = new DataGridViewCheckBoxColumn();
                else
                    gridColumn = new DataGridViewTextBoxColumn();
                gridColumn.DataPropertyName = column.FieldName;
                gridColumn.Name = string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
                gridColumn.HeaderText = string.IsNullOrEmpty(column.Caption) ? column.FieldName : column.Caption;
                gridColumn.ReadOnly = !_optionsBehavior.Editable || !column.OptionsColumn.AllowEdit;
                gridColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                if (column.Width > 0) gridColumn.Width = column.Width;
                gridColumn.Tag = column;
                Grid.Columns.Add(gridColumn);
            }
            Grid.ReadOnly = !_optionsBehavior.Editable;
            ApplyRowAppearance();
            _initCount--;
        }

        private Type FieldType(string fieldName)
        {
            if (_dataSource == null) return null;
            PropertyDescriptor property = ListBindingHelper.GetListItemProperties(_dataSource).Find(fieldName, true);
            return property == null ? null : property.PropertyType;
        }

        private int FirstShownColumn()
        {
            foreach (DataGridViewColumn column in Grid.Columns) if (column.Visible) return column.Index;
            return 0;
        }

        private void ApplyRowAppearance()
        {
            // Only the FocusedRow appearance reaches the DataGridView. SelectedRow and
            // HideSelectionRow are kept but never applied, unlike DevExpress, which paints with
            // them.
            AppearanceObject focused = _appearance.FocusedRow;
            if (focused.Options.UseBackColor && !focused.BackColor.IsEmpty) Grid.DefaultCellStyle.SelectionBackColor = focused.BackColor;
            if (focused.Options.UseForeColor && !focused.ForeColor.IsEmpty) Grid.DefaultCellStyle.SelectionForeColor = focused.ForeColor;
        }

        #endregion

        #region Layout

        /// <summary>Writes the columns' field names, places, widths and captions, one column a line.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            // The layout is written as tab-separated text lines, unlike DevExpress, which writes
            // an XML layout.
            StreamWriter writer = new StreamWriter(stream);
            foreach (GridColumn column in _columns)
            {
                DataGridViewColumn shown = Shown(column);
                int visibleIndex = shown == null ? -1 : shown.DisplayIndex;
                int width = shown == null ? column.Width : shown.Width;
                writer.WriteLine(string.Join("\t", new string[] { column.FieldName, visibleIndex.ToString(), width.ToString(), column.Caption.Replace('\t', ' ') }));
            }
            writer.Flush();
        }

        /// <summary>Applies a layout written by SaveLayoutToStream, adding columns it names that the view lacks.</summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            StreamReader reader = new StreamReader(stream);
            _initCount++;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] parts = line.Split('\t');
                if (parts.Length < 4) continue;
                GridColumn column = _columns[parts[0]];
                if (column == null)
                {
                    column = new GridColumn();
                    column.FieldName = parts[0];
                    _columns.Add(column);
                }
                column.VisibleIndex = int.Parse(parts[1]);
                column.Width = int.Parse(parts[2]);
                column.Caption = parts[3];
            }
            _initCount--;
            ColumnsChanged();
        }

        private DataGridViewColumn Shown(GridColumn column)
        {
            foreach (DataGridViewColumn gridColumn in Grid.Columns) if (gridColumn.Tag == column) return gridColumn;
            return null;
        }

        /// <summary>Shows the column chooser: a window listing every column with a box for showing it.</summary>
        private void ShowCustomization()
        {
            // The chooser lists every column with a check box for showing it. The DevExpress
            // customization form lists only the hidden columns, which are dragged onto the column
            // headers to show them.
            if (_customizationForm != null) { _customizationForm.Activate(); return; }
            _customizationForm = new Form();
            _customizationForm.Size = new Size(220, 300);
            _customizationForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            CheckedListBox list = new CheckedListBox();
            list.Dock = DockStyle.Fill;
            list.CheckOnClick = true;
            foreach (GridColumn column in _columns) list.Items.Add(string.IsNullOrEmpty(column.Caption) ? column.FieldName : column.Caption, column.Visible);
            list.ItemCheck += delegate(object sender, ItemCheckEventArgs e) { _columns[e.Index].Visible = e.NewValue == CheckState.Checked; };
            _customizationForm.Controls.Add(list);
            _customizationForm.FormClosed += delegate { _customizationForm = null; };
            if (ShowCustomizationForm != null) ShowCustomizationForm(this, EventArgs.Empty);
            _customizationForm.Show(Grid.FindForm());
        }

        #endregion

        #region Hit test and menu

        public GridHitInfo CalcHitInfo(Point point)
        {
            DataGridView.HitTestInfo hit = Grid.HitTest(point.X, point.Y);
            GridHitInfo info = new GridHitInfo();
            info.RowHandle = hit.RowIndex >= 0 ? hit.RowIndex : int.MinValue;
            if (hit.ColumnIndex >= 0) info.Column = Grid.Columns[hit.ColumnIndex].Tag as GridColumn;
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell: info.HitTest = GridHitTest.RowCell; break;
                case DataGridViewHitTestType.RowHeader: info.HitTest = GridHitTest.RowIndicator; break;
                case DataGridViewHitTestType.ColumnHeader: info.HitTest = GridHitTest.Column; break;
                case DataGridViewHitTestType.TopLeftHeader: info.HitTest = GridHitTest.ColumnButton; break;
                case DataGridViewHitTestType.None: info.HitTest = Grid.ClientRectangle.Contains(point) ? GridHitTest.EmptyRow : GridHitTest.None; break;
                default: info.HitTest = GridHitTest.None; break;
            }
            return info;
        }

        private void Grid_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            GridViewMenu menu = new GridViewMenu();
            GridHitInfo hit = CalcHitInfo(e.Location);
            // The header menu gets only a Column Chooser item, and menu.Show is called on every
            // right click whatever was hit. The DevExpress header menu also offers sorting,
            // grouping and best-fit items.
            if (hit.HitTest == GridHitTest.Column || hit.HitTest == GridHitTest.ColumnButton)
                menu.Items.Add(new DXMenuItem("Column Chooser", delegate { ShowCustomization(); }));
            if (ShowGridMenu != null) ShowGridMenu(this, new GridMenuEventArgs(menu, e.Location));
            menu.Show(Grid, e.Location);
        }

        #endregion

        #region Editing and painting

        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            if (ShowingEditor != null) ShowingEditor(this, args);
            e.Cancel = args.Cancel;
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (RowCellStyle == null || e.RowIndex < 0) return;
            AppearanceObject appearance = new AppearanceObject();
            appearance.BackColor = e.CellStyle.BackColor;
            appearance.ForeColor = e.CellStyle.ForeColor;
            // Only the BackColor and ForeColor a handler leaves on the appearance are copied back
            // to the cell; any other appearance setting is ignored here, while DevExpress paints
            // the cell with the whole appearance.
            RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, Grid.Columns[e.ColumnIndex].Tag as GridColumn, appearance));
            e.CellStyle.BackColor = appearance.BackColor;
            e.CellStyle.ForeColor = appearance.ForeColor;
            if (e.RowIndex == FocusedRowHandle)
            {
                e.CellStyle.SelectionBackColor = appearance.BackColor;
                e.CellStyle.SelectionForeColor = appearance.ForeColor;
            }
        }

        private bool IsMaster { get { return _optionsDetail.EnableMasterViewMode && MasterRowGetChildList != null; } }

        private Rectangle ButtonRect(Rectangle cellBounds)
        {
            return new Rectangle(cellBounds.X + 3, cellBounds.Y + (cellBounds.Height - 9) / 2, 9, 9);
        }

        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn column = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            bool first = Grid.Columns[e.ColumnIndex].DisplayIndex == 0;
            GridCellInfo cell = new GridCellInfo();
            if (IsMaster && first) cell.CellButtonRect = ButtonRect(e.CellBounds);
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, cell, column, e.RowIndex);
            if (CustomDrawCell != null) CustomDrawCell(this, args);
            if (args.Handled) { e.Handled = true; return; }
            if (cell.CellButtonRect.IsEmpty) return;
            // The cell is drawn here with its text moved right of the expand button.
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            using (Brush back = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor))
                e.Graphics.FillRectangle(back, e.CellBounds);
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
            Rectangle box = cell.CellButtonRect;
            DataGridViewLinkColumn linkColumn = Grid.Columns[e.ColumnIndex] as DataGridViewLinkColumn;
            Color color = selected ? e.CellStyle.SelectionForeColor : linkColumn != null ? linkColumn.LinkColor : e.CellStyle.ForeColor;
            Rectangle text = new Rectangle(box.Right + 3, e.CellBounds.Y, Math.Max(0, e.CellBounds.Right - box.Right - 3), e.CellBounds.Height);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, text, color, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.Graphics.FillRectangle(Brushes.White, box);
            e.Graphics.DrawRectangle(Pens.Gray, box);
            int middle = box.Y + box.Height / 2;
            e.Graphics.DrawLine(Pens.Black, box.X + 2, middle, box.Right - 2, middle);
            if (_expandedRow != e.RowIndex) e.Graphics.DrawLine(Pens.Black, box.X + box.Width / 2, box.Y + 2, box.X + box.Width / 2, box.Bottom - 2);
            e.Handled = true;
        }

        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!IsMaster || e.RowIndex < 0 || e.ColumnIndex < 0 || Grid.Columns[e.ColumnIndex].DisplayIndex != 0) return;
            Rectangle bounds = Grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            Rectangle box = ButtonRect(new Rectangle(0, 0, bounds.Width, bounds.Height));
            if (!box.Contains(e.Location) || IsMasterRowEmptyEx(e.RowIndex, 0)) return;
            if (_expandedRow == e.RowIndex) CollapseMasterRow(e.RowIndex, 0);
            else ExpandMasterRow(e.RowIndex);
        }

        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn column = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            RepositoryItemHyperLinkEdit link = column == null ? null : column.ColumnEdit as RepositoryItemHyperLinkEdit;
            // The handler gets empty arguments and nothing is opened afterwards. DevExpress passes
            // the cell's value in the arguments and opens the link itself unless the handler marks
            // the event handled.
            if (link != null) link.RaiseOpenLink();
        }

        #endregion

        #region Master-detail

        /// <summary>True for a row of a master view (one whose rows have child lists).</summary>
        public bool IsMasterRow(int rowHandle)
        {
            return IsMaster && rowHandle >= 0 && rowHandle < Grid.Rows.Count;
        }

        /// <summary>True when the row has no child rows in the relation (asked through MasterRowEmpty).</summary>
        public bool IsMasterRowEmptyEx(int rowHandle, int relationIndex)
        {
            MasterRowGetChildListEventArgs list = new MasterRowGetChildListEventArgs(rowHandle, relationIndex);
            if (MasterRowGetChildList != null) MasterRowGetChildList(this, list);
            MasterRowEmptyEventArgs args = new MasterRowEmptyEventArgs(rowHandle, relationIndex, list.ChildList == null || list.ChildList.Count == 0);
            if (MasterRowEmpty != null) MasterRowEmpty(this, args);
            return args.IsEmpty;
        }

        /// <summary>Shows the row's first relation in its detail view below the master rows.</summary>
        public void ExpandMasterRow(int rowHandle)
        {
            // Only relation 0 is shown, in a single detail grid docked at the bottom of the
            // GridControl. ShowDetail first hides any detail already shown, so expanding a row
            // closes the previous one. DevExpress places each detail view under its own master row
            // and can keep several rows expanded at once.
            if (GridControl == null) return;
            MasterRowGetRelationCountEventArgs count = new MasterRowGetRelationCountEventArgs(rowHandle, 1);
            if (MasterRowGetRelationCount != null) MasterRowGetRelationCount(this, count);
            if (count.RelationCount <= 0) return;
            MasterRowGetRelationNameEventArgs name = new MasterRowGetRelationNameEventArgs(rowHandle, 0, string.Empty);
            if (MasterRowGetRelationName != null) MasterRowGetRelationName(this, name);
            MasterRowGetChildListEventArgs list = new MasterRowGetChildListEventArgs(rowHandle, 0);
            if (MasterRowGetChildList != null) MasterRowGetChildList(this, list);
            MasterRowGetLevelDefaultViewEventArgs view = new MasterRowGetLevelDefaultViewEventArgs(rowHandle, 0);
            GridLevelNode node = GridControl.LevelTree.Nodes[name.RelationName];
            view.DefaultView = node == null ? null : node.LevelTemplate;
            if (MasterRowGetLevelDefaultView != null) MasterRowGetLevelDefaultView(this, view);
            if (view.DefaultView == null || list.ChildList == null) return;
            _expandedRow = rowHandle;
            GridControl.ShowDetail(view.DefaultView, list.ChildList, rowHandle);
            Grid.Invalidate();
        }

        public void CollapseMasterRow(int rowHandle, int relationIndex)
        {
            // relationIndex is ignored here, and only the one expanded row can be collapsed;
            // DevExpress collapses the detail of the given relation.
            if (_expandedRow != rowHandle) return;
            _expandedRow = int.MinValue;
            if (GridControl != null) GridControl.HideDetail();
            Grid.Invalidate();
        }

        #endregion
    }
}
