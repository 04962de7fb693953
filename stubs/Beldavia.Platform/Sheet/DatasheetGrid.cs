// Stand-in for the host platform's datasheet grids (Beldavia.Registry.Datasheet.UI): the contract
// of a control that shows a record (IBeldaviaDatasheetControl, with runtime parameters for custom
// forms), and the sectioned display of a datasheet: each section a group of rows, each cell a
// caption with the field's value (a FieldControl).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.Registry.Datasheet.UI
{
    /// <summary>A control that shows a record the way a datasheet says (the datasheet grid, or a custom form).</summary>
    public interface IBeldaviaDatasheetControl
    {
        bool DatasheetEnabled { get; set; }
        string[] FamiliesSupported { get; }
        string FormDescription { get; }
        Beldavia.Core.RenderingInfo.Reader.Datasheet RenderingInfoDatasheet { get; }
        void DisplayRecord(DataRecord record, Beldavia.Core.RenderingInfo.Reader.Datasheet sheet);
        void RefreshRecord();
        void Print();
        bool ValidateCurrentCell();
    }

    public enum ParameterRepositoryItem { Text, Combo }

    /// <summary>How a runtime parameter is edited: free text, or a choice among values.</summary>
    public partial class EditorDescriptor
    {
        public EditorDescriptor(ParameterRepositoryItem item, string[] values)
        {
            RepositoryItem = item;
            Values = values;
        }

        public ParameterRepositoryItem RepositoryItem { get; private set; }
        public string[] Values { get; private set; }
    }

    /// <summary>A runtime parameter a custom form takes (shown when the form is configured).</summary>
    public partial class ParameterDescriptor
    {
        public ParameterDescriptor(string name, string caption, DataType type, bool required, EditorDescriptor editor)
        {
            Name = name;
            Caption = caption;
            Type = type;
            Required = required;
            Editor = editor;
        }

        public string Name { get; private set; }
        public string Caption { get; private set; }
        public DataType Type { get; private set; }
        public bool Required { get; private set; }
        public EditorDescriptor Editor { get; private set; }
    }

    /// <summary>A custom form that takes the parameters its datasheet names; the datasheet control hands them over before DisplayRecord.</summary>
    public interface ISupportRuntimeParameters
    {
        NameValueCollection GetDefaultParameters(ApplicationUser user, Family family);
        ParameterDescriptor[] GetParameterMetadata(ApplicationUser user, Family family);
        void SetParameters(NameValueCollection parameters, IWin32Window parentWindow);
        bool Validate(NameValueCollection proposedParameters, ApplicationUser user, Family formFamily, IWin32Window parentWindow);
    }

    public enum DefaultColumnWidthOption { Auto, FitDataContent, Fixed }

    public enum Orientation { Horizontal, Vertical }

    /// <summary>The look of the caption column.</summary>
    public partial class DatasheetGridOptions
    {
        public bool AutoWidth { get; set; }
        public DefaultColumnWidthOption RowCaptionColumnDefaultWidthOption { get; set; }
        public bool RowCaptionColumnFixedWidth { get; set; }
    }

    public partial class DataSheetCellValueChangedEventArgs : EventArgs
    {
        public DataSheetCellValueChangedEventArgs(DataField field) { DataField = field; }
        public DataField DataField { get; private set; }
    }

    /// <summary>One section of a record: its rows of captioned fields.</summary>
    public partial class DatasheetSection : UserControl
    {
        public delegate void CellValueChangedEventHandler(object sender, DataSheetCellValueChangedEventArgs e);

        private readonly TableLayoutPanel _table = new TableLayoutPanel();
        private readonly List<FieldControl> _fields = new List<FieldControl>();
        private readonly DatasheetGridOptions _options = new DatasheetGridOptions();

        public DatasheetSection()
        {
            EnableEdit = true;
            _table.Dock = DockStyle.Fill;
            _table.AutoScroll = true;
            Controls.Add(_table);
        }

        public event CellValueChangedEventHandler DataSectionCellValueChanged;

        public DatasheetGridOptions DatasheetGridOptions { get { return _options; } }
        public bool EnableAddNew { get; set; }
        public bool EnableEdit { get; set; }
        public bool MarkForDeleteOnly { get; set; }
        public Orientation Orientation { get; set; }
        public bool OverrideBeldaviaStyle { get; set; }
        internal DataRecord DataRecord { get; private set; }
        internal IList<FieldControl> FieldControls { get { return _fields; } }

        /// <summary>Shows the section's fields of the record.</summary>
        public void Initialize(Section section, DataRecord record)
        {
            DataRecord = record;
            _table.SuspendLayout();
            _table.Controls.Clear();
            foreach (FieldControl old in _fields) old.Dispose();
            _fields.Clear();
            int columns = Math.Max(1, section.Columns.Count);
            _table.ColumnCount = columns;
            _table.ColumnStyles.Clear();
            for (int c = 0; c < columns; c++) _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / columns));
            _table.RowCount = section.Rows.Count + 1;
            _table.RowStyles.Clear();
            int height = 0;
            int captionWidth = 150;
            for (int r = 0; r < section.Rows.Count; r++)
            {
                int rowHeight = 24;
                for (int c = 0; c < columns; c++)
                {
                    SectionCell cell = section[r, c];
                    if (cell == null || cell.Field == null) continue;
                    DataField field = record.Fields.FindItem(cell.Field.ID);
                    if (field == null) continue;
                    FieldControl control = new FieldControl { Dock = DockStyle.Fill, ReadOnly = !EnableEdit, Margin = new Padding(2, 1, 2, 1) };
                    if (_options.RowCaptionColumnDefaultWidthOption != DefaultColumnWidthOption.Fixed)
                        captionWidth = Math.Max(captionWidth, TextRenderer.MeasureText(field.Caption, Font).Width + 12);
                    control.Bind(field);
                    control.ValueChanged += OnFieldChanged;
                    _fields.Add(control);
                    _table.Controls.Add(control, c, r);
                    rowHeight = Math.Max(rowHeight, control.Height);
                }
                _table.RowStyles.Add(new RowStyle(SizeType.Absolute, rowHeight + 2));
                height += rowHeight + 2;
            }
            _table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            foreach (FieldControl control in _fields) control.CaptionWidth = captionWidth;
            _table.ResumeLayout();
            MinimumSize = new Size(0, height + 4);
        }

        private void OnFieldChanged(object sender, EventArgs e)
        {
            if (DataSectionCellValueChanged != null)
                DataSectionCellValueChanged(this, new DataSheetCellValueChangedEventArgs(((FieldControl)sender).DataField));
            RefreshRecord();
        }

        /// <summary>Shows the fields' current values again, and asks which are disabled.</summary>
        public void RefreshRecord()
        {
            foreach (FieldControl control in _fields) { control.ShowValue(); control.ShowEnabled(); }
        }

        /// <summary>Writes the edit of the field being edited into the record; false when it is not a valid value.</summary>
        public bool ValidateCurrentCell()
        {
            foreach (FieldControl control in _fields)
                if (control.ContainsFocus) return control.Validate();
            return true;
        }
    }

    /// <summary>A record shown through a sectioned datasheet: one captioned group per section, in a scrolled panel.</summary>
    public partial class DatasheetGrid : UserControl, IBeldaviaDatasheetControl
    {
        public delegate void CellValueChangedEventHandler(object sender, DataSheetCellValueChangedEventArgs e);

        private readonly Panel _panel = new Panel();
        private readonly List<DatasheetSection> _sections = new List<DatasheetSection>();
        private readonly DatasheetGridOptions _options = new DatasheetGridOptions();
        private Beldavia.Core.RenderingInfo.Reader.Datasheet _datasheet;
        private DataRecord _record;
        private bool _enabled = true;

        public DatasheetGrid()
        {
            _panel.Dock = DockStyle.Fill;
            _panel.AutoScroll = true;
            Controls.Add(_panel);
        }

        public event CellValueChangedEventHandler DataGridCellValueChanged;

        public DatasheetGridOptions DatasheetGridOptions { get { return _options; } }
        public bool OverrideBeldaviaStyle { get; set; }

        public bool DatasheetEnabled
        {
            get { return _enabled; }
            set { _enabled = value; _panel.Enabled = value; }
        }

        public string[] FamiliesSupported { get { return null; } }
        public string FormDescription { get { return null; } }
        public Beldavia.Core.RenderingInfo.Reader.Datasheet RenderingInfoDatasheet { get { return _datasheet; } }

        public void DisplayRecord(DataRecord record, Beldavia.Core.RenderingInfo.Reader.Datasheet sheet)
        {
            _record = record;
            _datasheet = sheet;
            _panel.SuspendLayout();
            foreach (DatasheetSection old in _sections) old.Dispose();
            _sections.Clear();
            _panel.Controls.Clear();
            for (int i = sheet.Sections.Count - 1; i >= 0; i--)
            {
                Section section = sheet.Sections[i];
                DatasheetSection view = new DatasheetSection { Dock = DockStyle.Fill };
                view.DatasheetGridOptions.RowCaptionColumnDefaultWidthOption = _options.RowCaptionColumnDefaultWidthOption;
                view.Initialize(section, record);
                view.DataSectionCellValueChanged += OnSectionChanged;
                GroupBox box = new GroupBox { Text = section.Caption, Dock = DockStyle.Top, Height = view.MinimumSize.Height + 24, Padding = new Padding(4) };
                box.Controls.Add(view);
                _panel.Controls.Add(box);
                _sections.Insert(0, view);
            }
            _panel.ResumeLayout();
        }

        private void OnSectionChanged(object sender, DataSheetCellValueChangedEventArgs e)
        {
            if (DataGridCellValueChanged != null) DataGridCellValueChanged(this, e);
            RefreshRecord();
        }

        public void RefreshRecord()
        {
            foreach (DatasheetSection section in _sections) section.RefreshRecord();
        }

        public bool ValidateCurrentCell()
        {
            foreach (DatasheetSection section in _sections)
                if (!section.ValidateCurrentCell()) return false;
            return true;
        }

        /// <summary>Gives the focus to the first field.</summary>
        internal void SelectFirstField()
        {
            foreach (DatasheetSection section in _sections)
                if (section.FieldControls.Count > 0) { section.FieldControls[0].Select(); return; }
        }

        /// <summary>Prints the record: each section's captions and values, in a print preview.</summary>
        public void Print()
        {
            if (_record == null) return;
            List<string> lines = new List<string>();
            lines.Add(_record is Entity ? ((Entity)_record).Caption : _record.Family.Caption);
            foreach (DatasheetSection section in _sections)
            {
                lines.Add(string.Empty);
                lines.Add(((GroupBox)section.Parent).Text);
                foreach (FieldControl field in section.FieldControls)
                    lines.Add("    " + field.DesignerLabel + ": " + field.DataField);
            }
            using (PrintDocument document = new PrintDocument())
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                int next = 0;
                document.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    float y = e.MarginBounds.Top;
                    while (next < lines.Count && y < e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lines[next++], Font, Brushes.Black, e.MarginBounds.Left, y);
                        y += Font.GetHeight(e.Graphics);
                    }
                    e.HasMorePages = next < lines.Count;
                };
                preview.Document = document;
                preview.ShowDialog(this);
            }
        }
    }
}
