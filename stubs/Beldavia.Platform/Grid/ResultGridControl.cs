// Stand-in for the host platform's result grid (Beldavia.Registry.ResultGrid.ResultGridControl):
// runs a query (a saved query of the catalog by its path, or query text) with its parameter values
// through the records layer and shows the rows in a DevExpress grid. A query whose parameters have
// no values shows them in the top panel, where Run Query runs it. The rows show at once; the query
// ends (QueryFinished) after what the UI thread is doing then, such as showing the grid's window.
// ColumnIndicies gives, for each column of the select list, its place among the shown columns
// (negative, or past the end of the array: not shown). Selected rows and records are read from the
// rowset; link columns navigate to the URL their link builds from the selected rows. Print writes
// the rows to the data folder's Print folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Core.DataManager;
using Beldavia.Core.Preferences;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Platform;
using Beldavia.Registry.Framework;
using Beldavia.Registry.Grids.Common;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Beldavia.Registry.ResultGrid
{
    /// <summary>When the top panel (the query's parameters and Run Query) shows: Default and SearchPanel show it for a query with parameters; Closed and HideAllButton never.</summary>
    public enum TopPanelStates { Default, Closed, HideAllButton, SearchPanel }

    public partial class ResultGridControl : BeldaviaUserControl
    {
        private const string RowColumn = "__row";

        public delegate void GridCaptionLocalizingEventHandler(object sender, GridCaptionLocalizingEventArgs e);

        /// <summary>Asked for each shown column: SourceString is the column's name in the query; a handler sets LocalizedString and Handled.</summary>
        public partial class GridCaptionLocalizingEventArgs : EventArgs
        {
            public GridCaptionLocalizingEventArgs(string sourceString) { SourceString = sourceString; LocalizedString = sourceString; }
            public string SourceString { get; private set; }
            public string LocalizedString { get; set; }
            public bool Handled { get; set; }
        }

        private readonly GridControl _grid = new GridControl();
        private readonly GridView _view = new GridView();
        private readonly Panel _topPanel = new Panel();
        private readonly ParameterContainer _parameters = new ParameterContainer();
        private readonly Button _runButton = new Button();
        private readonly Panel _navigation = new Panel();
        private readonly Label _position = new Label();
        private readonly Button _previous = new Button();
        private readonly Button _next = new Button();
        private readonly Dictionary<RepositoryItemHyperLinkEdit, IGridHyperlinkColumn> _linkEditors = new Dictionary<RepositoryItemHyperLinkEdit, IGridHyperlinkColumn>();
        private Command _command;
        private Rowset _rowset;
        private DataTable _table;
        private int _page;
        private bool _showTopPanel = true;
        private TopPanelStates _topPanelState;
        private bool _showNavigationControls = true;
        private bool _isLightFocusBackColor;
        private bool _binding;
        private IGridHyperlinkColumn[] _hyperlinks;

        public ResultGridControl()
        {
            _grid.Dock = DockStyle.Fill;
            _grid.MainView = _view;
            _view.OptionsBehavior.Editable = false;
            _view.FocusedRowChanged += delegate { if (!_binding) OnFocusedRowChanged(); };
            _view.SelectionChanged += delegate { if (!_binding && SelectionChanged != null) SelectionChanged(this, new SelectionEventArgs(SelectedRowIndexes())); };
            _view.MouseDown += View_MouseDown;
            _runButton.Text = "Run Query";
            _runButton.Dock = DockStyle.Right;
            _runButton.Click += delegate { _parameters.ApplyValues(); Run(); };
            _parameters.Dock = DockStyle.Fill;
            _parameters.HideCurrentQuery = true;
            _topPanel.Dock = DockStyle.Top;
            _topPanel.Visible = false;
            _topPanel.Controls.Add(_parameters);
            _topPanel.Controls.Add(_runButton);
            _previous.Text = "<";
            _next.Text = ">";
            _previous.Width = _next.Width = 30;
            _previous.Dock = _next.Dock = DockStyle.Right;
            _previous.Click += delegate { ShowPage(_page - 1); };
            _next.Click += delegate { ShowPage(_page + 1); };
            _position.Dock = DockStyle.Fill;
            _position.TextAlign = ContentAlignment.MiddleLeft;
            _navigation.Dock = DockStyle.Bottom;
            _navigation.Height = 24;
            _navigation.Controls.Add(_position);
            _navigation.Controls.Add(_previous);
            _navigation.Controls.Add(_next);
            Controls.Add(_grid);
            Controls.Add(_topPanel);
            Controls.Add(_navigation);
            PageSize = 1000;
            RowsetMode = RowsetMode.Normal;
            LayoutPreferenceCategory = "Result Grid Layout";
            UpdateNavigation();
        }

        #region Settings

        public ApplicationUser User { get; set; }
        /// <summary>The text of the query last opened.</summary>
        public string CommandText { get; set; }
        public string Url { get; set; }
        public RowsetMode RowsetMode { get; set; }
        /// <summary>Rows shown at a time; the navigation controls page through the rest (0: all rows).</summary>
        public int PageSize { get; set; }
        /// <summary>The preference (in LayoutPreferenceCategory) that keeps the column layout; empty keeps none.</summary>
        public string LayoutPreferenceName { get; set; }
        public string LayoutPreferenceCategory { get; set; }
        public int[] ColumnIndicies { get; set; }
        /// <summary>The link columns; set after a query has run, they apply to the rows shown.</summary>
        public IGridHyperlinkColumn[] Hyperlinks
        {
            get { return _hyperlinks; }
            set
            {
                _hyperlinks = value;
                if (_table == null) return;
                _view.BeginInit();
                ShowLinks();
                _view.EndInit();
                ShowPage(_page, false);
            }
        }
        public string PrintHeader { get; set; }
        public string PrintFooter { get; set; }
        public bool AllowMasterDetail { get; set; }
        public bool AutoExpandOnGrouping { get; set; }
        public bool EnableCopyPaste { get; set; }
        public bool PreloadRelationships { get; set; }
        public string[] RelationshipsToPreload { get; set; }

        public bool AllowMultiSelect
        {
            get { return _view.OptionsSelection.MultiSelect; }
            set { _view.OptionsSelection.MultiSelect = value; }
        }

        /// <summary>The focused row is shown in a light colour instead of the selection colour.</summary>
        public bool IsLightFocusBackColor
        {
            get { return _isLightFocusBackColor; }
            set
            {
                _isLightFocusBackColor = value;
                _view.Appearance.FocusedRow.BackColor = value ? BeldaviaStyles.LightControlColor : SystemColors.Highlight;
                _view.Appearance.FocusedRow.ForeColor = value ? Color.Black : SystemColors.HighlightText;
                _view.Appearance.FocusedRow.Options.UseBackColor = _view.Appearance.FocusedRow.Options.UseForeColor = true;
                _view.RefreshData();
            }
        }

        public bool ShowTopPanel
        {
            get { return _showTopPanel; }
            set { _showTopPanel = value; UpdateTopPanel(); }
        }

        public TopPanelStates TopPanelState
        {
            get { return _topPanelState; }
            set { _topPanelState = value; UpdateTopPanel(); }
        }

        public bool ShowNavigationControls
        {
            get { return _showNavigationControls; }
            set { _showNavigationControls = value; UpdateNavigation(); }
        }

        /// <summary>The rows of the query last run; null before any.</summary>
        public Rowset Rowset { get { return _rowset; } }

        #endregion

        #region Events

        public event EventHandler QueryStarted;
        public event EventHandler QueryFinished;
        /// <summary>Queries run to their end here, so none is ever stopped.</summary>
        public event EventHandler QueryStopped;
        public event EventHandler NoRecordsReturned;
        public event QueryErrorEventHandler QueryError;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event HyperlinkMenuRequestedEventHandler HyperlinkMenuRequested;
        public event GridCaptionLocalizingEventHandler GridCaptionLocalizing;

        #endregion

        #region Running queries

        /// <summary>Runs the saved query at the catalog path; with parameters, they are asked in the top panel.</summary>
        public void OpenSavedQuery(string path)
        {
            OpenSavedQuery(path, null);
        }

        /// <summary>Runs the saved query at the catalog path with these parameter values (in the order of its parameters).</summary>
        public void OpenSavedQuery(string path, ArrayList parameterValues)
        {
            Open("(! '" + path.Replace("'", "''") + "')", parameterValues);
        }

        /// <summary>Runs the query text; with parameters, they are asked in the top panel.</summary>
        public void OpenCommand(string commandText)
        {
            Open(commandText, null);
        }

        public void ClearResults()
        {
            _rowset = null;
            _table = null;
            _binding = true;
            _grid.DataSource = null;
            _view.Columns.Clear();
            _binding = false;
            UpdateNavigation();
        }

        private void Open(string commandText, IList parameterValues)
        {
            CommandText = commandText;
            bool complete = true;
            try
            {
                _command = new Command(User);
                _command.CommandText = commandText;
                _command.Parameters.Generate();
                for (int i = 0; i < _command.Parameters.Count; i++)
                {
                    if (parameterValues != null && i < parameterValues.Count) _command.Parameters[i].Value = parameterValues[i];
                    if (_command.Parameters[i].Value == null) complete = false;
                }
            }
            catch (Exception ex)
            {
                _command = null;
                OnQueryError(ex);
                return;
            }
            _parameters.User = User;
            _parameters.CurrentQuery = commandText;
            _parameters.Parameters = _command.Parameters.ToArray();
            _parameters.DisplayParameters();
            UpdateTopPanel();
            if (complete || !_topPanel.Visible) Run();
            else ClearResults();
        }

        private void Run()
        {
            if (_command == null) return;
            if (QueryStarted != null) QueryStarted(this, EventArgs.Empty);
            Rowset rowset;
            try
            {
                rowset = _command.Execute(RowsetMode);
            }
            catch (Exception ex)
            {
                ClearResults();
                OnQueryError(ex);
                return;
            }
            ShowRows(rowset);
            Finish(rowset);
        }

        /// <summary>
        /// Ends the query as the platform's, which runs apart from the window, does: after what the UI thread
        /// is doing now (e.g. showing the form the grid is on), QueryFinished and NoRecordsReturned are posted
        /// to the grid's thread once its handle exists.
        /// </summary>
        private void Finish(Rowset rowset)
        {
            if (!IsHandleCreated)
            {
                EventHandler created = null;
                created = delegate { HandleCreated -= created; Finish(rowset); };
                HandleCreated += created;
                return;
            }
            BeginInvoke((MethodInvoker)delegate
            {
                if (IsDisposed) return;
                if (QueryFinished != null) QueryFinished(this, EventArgs.Empty);
                if (rowset.Rows.Count == 0 && NoRecordsReturned != null) NoRecordsReturned(this, EventArgs.Empty);
            });
        }

        private void OnQueryError(Exception ex)
        {
            if (QueryError != null) QueryError(this, ex);
            else MessageBox.Show(this, ex.Message, "Query", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void UpdateTopPanel()
        {
            bool hasParameters = _command != null && _command.Parameters.Count > 0;
            _topPanel.Visible = hasParameters && _showTopPanel && (_topPanelState == TopPanelStates.Default || _topPanelState == TopPanelStates.SearchPanel);
            _topPanel.Height = _parameters.PreferredHeight;
        }

        #endregion

        #region Showing rows

        private void ShowRows(Rowset rowset)
        {
            _binding = true;
            _rowset = rowset;
            _table = rowset.GetDataSet().Tables[0];
            _view.BeginInit();
            _view.Columns.Clear();
            for (int i = 0; i < _table.Columns.Count; i++)
            {
                GridColumn column = new GridColumn();
                column.FieldName = "c" + i;
                column.Name = _table.Columns[i].ColumnName;
                column.Caption = Caption(rowset.Columns[i].UniqueID);
                column.VisibleIndex = ColumnIndicies == null || ColumnIndicies.Length == 0 ? i : i < ColumnIndicies.Length ? ColumnIndicies[i] : -1;
                _view.Columns.Add(column);
            }
            GridColumn row = new GridColumn();
            row.FieldName = RowColumn;
            _view.Columns.Add(row);
            ShowLinks();
            RestoreLayout();
            _view.EndInit();
            ShowPage(0);
        }

        private string Caption(string sourceString)
        {
            GridCaptionLocalizingEventArgs args = new GridCaptionLocalizingEventArgs(sourceString);
            if (GridCaptionLocalizing != null) GridCaptionLocalizing(this, args);
            return args.Handled ? args.LocalizedString : sourceString;
        }

        /// <summary>Gives the columns that the link columns name a link editor (and the others none).</summary>
        private void ShowLinks()
        {
            _linkEditors.Clear();
            for (int i = 0; i < _table.Columns.Count; i++)
            {
                IGridHyperlinkColumn links = LinkColumn(i);
                RepositoryItemHyperLinkEdit edit = null;
                if (links != null)
                {
                    edit = new RepositoryItemHyperLinkEdit();
                    edit.OpenLink += Link_OpenLink;
                    _linkEditors[edit] = links;
                }
                _view.Columns["c" + i].ColumnEdit = edit;
            }
        }

        private IGridHyperlinkColumn LinkColumn(int column)
        {
            if (Hyperlinks == null) return null;
            foreach (IGridHyperlinkColumn links in Hyperlinks)
                if (links != null && links.GetColumnIndex() == column) return links;
            return null;
        }

        /// <summary>Binds one page of the rows (each with its rowset row in the hidden column) and focuses its first row (raising FocusedRowChanged unless bound again for its links).</summary>
        private void ShowPage(int page, bool raiseFocus = true)
        {
            int size = PageSize > 0 ? PageSize : int.MaxValue;
            int count = _table == null ? 0 : _table.Rows.Count;
            _page = Math.Max(0, Math.Min(page, (count - 1) / size));
            if (_table == null) { UpdateNavigation(); return; }
            DataTable shown = new DataTable();
            for (int i = 0; i < _table.Columns.Count; i++)
            {
                IGridHyperlinkColumn links = LinkColumn(i);
                bool caption = links != null && !string.IsNullOrEmpty(links.GetCellCaption());
                shown.Columns.Add("c" + i, caption ? typeof(string) : _table.Columns[i].DataType);
            }
            shown.Columns.Add(RowColumn, typeof(int));
            for (int r = _page * size; r < count && r - _page * size < size; r++)
            {
                object[] values = new object[shown.Columns.Count];
                for (int i = 0; i < _table.Columns.Count; i++)
                {
                    IGridHyperlinkColumn links = LinkColumn(i);
                    string caption = links == null ? null : links.GetCellCaption();
                    values[i] = string.IsNullOrEmpty(caption) ? _table.Rows[r][i] : caption;
                }
                values[_table.Columns.Count] = r;
                shown.Rows.Add(values);
            }
            _binding = true;
            _grid.DataSource = shown;
            if (shown.Rows.Count > 0) _view.FocusedRowHandle = 0;
            _binding = false;
            UpdateNavigation();
            if (shown.Rows.Count > 0 && raiseFocus) OnFocusedRowChanged();
        }

        private void UpdateNavigation()
        {
            int count = _table == null ? 0 : _table.Rows.Count;
            int size = PageSize > 0 ? PageSize : int.MaxValue;
            _navigation.Visible = _showNavigationControls;
            _previous.Enabled = _page > 0;
            _next.Enabled = (long)(_page + 1) * size < count;
            _position.Text = count == 0 ? "No records" : string.Format("Records {0} - {1} of {2}", _page * size + 1, Math.Min(count, (long)(_page + 1) * size), count);
        }

        private void OnFocusedRowChanged()
        {
            if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowEventArgs(RowOf(_view.FocusedRowHandle)));
        }

        /// <summary>The rowset row a row of the view shows; -1 for none.</summary>
        private int RowOf(int rowHandle)
        {
            DataRow row = _view.GetDataRow(rowHandle);
            return row == null ? -1 : (int)row[RowColumn];
        }

        private int[] SelectedRowIndexes()
        {
            List<int> rows = new List<int>();
            if (_rowset == null) return rows.ToArray();
            foreach (int handle in _view.GetSelectedRows())
            {
                int row = RowOf(handle);
                if (row >= 0) rows.Add(row);
            }
            return rows.ToArray();
        }

        #endregion

        #region Selection

        /// <summary>The selected rows with every column of the query (hidden ones too); null when no row is selected.</summary>
        public DataTable GetSelectedRows()
        {
            int[] rows = SelectedRowIndexes();
            if (rows.Length == 0) return null;
            DataTable selected = _table.Clone();
            foreach (int row in rows) selected.ImportRow(_table.Rows[row]);
            return selected;
        }

        /// <summary>The selected rows of the rowset; null when no row is selected.</summary>
        public RowsetRow[] GetSelectedRowsets()
        {
            int[] rows = SelectedRowIndexes();
            if (rows.Length == 0) return null;
            RowsetRow[] selected = new RowsetRow[rows.Length];
            for (int i = 0; i < rows.Length; i++) selected[i] = _rowset.Rows[rows[i]];
            return selected;
        }

        /// <summary>For each selected row, the record of the first family the query names (null where the row has none).</summary>
        public Entity[] GetSelectedEntities()
        {
            int[] rows = SelectedRowIndexes();
            Entity[] entities = new Entity[rows.Length];
            for (int i = 0; i < rows.Length; i++) entities[i] = RowEntity(_rowset, rows[i]);
            return entities;
        }

        /// <summary>The record of the first family the query names in a row of the rowset.</summary>
        public Entity GetEntity(int rowIndex)
        {
            return _rowset == null ? null : RowEntity(_rowset, rowIndex);
        }

        internal static Entity RowEntity(Rowset rowset, int row)
        {
            return rowset.RecordCount == 0 ? null : rowset.GetDataRecord(row, 0) as Entity;
        }

        #endregion

        #region Links

        private void Link_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            IGridHyperlink[] links = _linkEditors[(RepositoryItemHyperLinkEdit)sender].GetHyperlinks();
            if (links == null || links.Length == 0) return;
            if (links.Length == 1) Follow(links[0]);
            else ShowLinkMenu(links);
        }

        private void View_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || HyperlinkMenuRequested == null || _rowset == null) return;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hit = _view.CalcHitInfo(e.Location);
            if (!hit.InRow || hit.Column == null || hit.Column.FieldName == RowColumn) return;
            IGridHyperlink[] links;
            HyperlinkMenuRequested(this, _rowset, SelectedRowIndexes(), int.Parse(hit.Column.FieldName.Substring(1)), out links);
            if (links != null && links.Length > 0) ShowLinkMenu(links);
        }

        private void ShowLinkMenu(IGridHyperlink[] links)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (IGridHyperlink link in links)
            {
                IGridHyperlink target = link;
                menu.Items.Add(link.GetCaption(), null, delegate { Follow(target); });
            }
            menu.Show(Control.MousePosition);
        }

        /// <summary>Builds the link's URL from the selected rows; navigates to it unless the link handles the click.</summary>
        private void Follow(IGridHyperlink link)
        {
            string url = link.BuildUrl(SelectedRowIndexes(), _rowset);
            if (!link.HyperlinkClicked(url)) BeldaviaApplicationContext.Current.Navigate(url);
        }

        #endregion

        #region Layout and printing

        /// <summary>Keeps the columns' places, widths and captions in the layout preference.</summary>
        public void SaveLayout()
        {
            if (string.IsNullOrEmpty(LayoutPreferenceName) || _rowset == null) return;
            MemoryStream stream = new MemoryStream();
            _view.SaveLayoutToStream(stream);
            PreferenceCollection preferences = new PreferenceManager(User).GetPreferences(LayoutPreferenceCategory, LayoutPreferenceName);
            Preference layout = preferences[LayoutPreferenceCategory, LayoutPreferenceName];
            if (layout == null) preferences.Insert(layout = new Preference(LayoutPreferenceCategory, LayoutPreferenceName, null));
            layout.Value = Encoding.UTF8.GetString(stream.ToArray());
            preferences.Update();
        }

        private void RestoreLayout()
        {
            if (string.IsNullOrEmpty(LayoutPreferenceName)) return;
            Preference layout = new PreferenceManager(User).GetPreferences(LayoutPreferenceCategory, LayoutPreferenceName)[LayoutPreferenceCategory, LayoutPreferenceName];
            if (layout == null || layout.Value == null) return;
            // A layout kept for another query (naming columns this one lacks) is left unused.
            foreach (string line in layout.Value.ToString().Split('\n'))
                if (line.Trim().Length > 0 && _view.Columns[line.Split('\t')[0]] == null) return;
            _view.RestoreLayoutFromStream(new MemoryStream(Encoding.UTF8.GetBytes(layout.Value.ToString())));
        }

        /// <summary>
        /// Prints the rows (all pages) with the shown columns between PrintHeader and PrintFooter. The
        /// stand-in's printer is the data folder's Print folder: one HTML page a print.
        /// </summary>
        public void Print()
        {
            List<GridColumn> columns = _view.Columns.FindAll(c => c.Visible);
            columns.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
            StringBuilder html = new StringBuilder("<html><body><p>" + WebUtility.HtmlEncode(PrintHeader) + "</p><table border=\"1\"><tr>");
            foreach (GridColumn column in columns) html.Append("<th>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
            html.Append("</tr>");
            for (int row = 0; _table != null && row < _table.Rows.Count; row++)
            {
                html.Append("<tr>");
                foreach (GridColumn column in columns)
                    html.Append("<td>" + WebUtility.HtmlEncode(Convert.ToString(_table.Rows[row][int.Parse(column.FieldName.Substring(1))])) + "</td>");
                html.Append("</tr>");
            }
            html.Append("</table><p>" + WebUtility.HtmlEncode(PrintFooter) + "</p></body></html>");
            string folder = Path.Combine(HostSettings.DataFolder, "Print");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".html"), html.ToString());
        }

        #endregion
    }
}

namespace Beldavia.Core.DataManager
{
    public partial class Rowset
    {
        /// <summary>The number of family tables the query names (the records each row can hand out).</summary>
        internal int RecordCount { get { return _query.EntityKeys.Count; } }
    }
}
