// Stand-in for the host platform's field editor (Beldavia.Registry.Datasheet.UI.FieldControl): a
// caption and an editor bound to one field of the current record. The editor follows the field's
// type (check box for logical, date picker for dates, a drop-down where the field has a pick list,
// text otherwise); an edit is written into the field when the editor is left, and the shown value
// follows changes made to the field by code. Where the record's family has rules (FamilyRules), an
// entry runs its value-changed rule, a text field's drop-down is filled by its pick-list rule when it
// opens, and the field is disabled when its rule says so (asked when shown and after each entry).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;

namespace Beldavia.Registry.Datasheet.UI
{
    public partial class FieldControl : UserControl
    {
        private readonly Label _caption = new Label();
        private Control _editor;
        private DataField _field;
        private bool _showing;
        private readonly Timer _follow = new Timer { Interval = 400 };

        public FieldControl()
        {
            CaptionWidth = 150;
            Size = new Size(320, 24);
            _caption.Dock = DockStyle.Left;
            _caption.TextAlign = ContentAlignment.MiddleLeft;
            _caption.AutoEllipsis = true;
            Controls.Add(_caption);
            _follow.Tick += delegate { if (_field != null && _editor != null && !_editor.ContainsFocus) ShowValue(); };
        }

        /// <summary>Raised after an edit has been written into the field.</summary>
        internal event EventHandler ValueChanged;

        public string FieldID { get; set; }
        public bool OverrideBeldaviaStyle { get; set; }

        /// <summary>The caption shown before a record is attached (and kept afterwards when set).</summary>
        [DefaultValue("")]
        public string DesignerLabel { get { return _caption.Text; } set { _caption.Text = value; } }

        public int CaptionWidth { get { return _caption.Width; } set { _caption.Width = value; } }

        /// <summary>The bound field; null before Attach.</summary>
        internal DataField DataField { get { return _field; } }

        internal bool ReadOnly { get; set; }

        /// <summary>Binds the control to the field FieldID of the record.</summary>
        public void Attach(DataRecord record)
        {
            DataField field = record.Fields.FindItem(FieldID);
            if (field == null) throw new BeldaviaException("The family " + record.Family.ID + " has no field " + FieldID + ".");
            Bind(field);
        }

        internal void Bind(DataField field)
        {
            _field = field;
            if (FieldID == null) FieldID = field.ID;
            if (string.IsNullOrEmpty(DesignerLabel)) DesignerLabel = field.Caption;
            if (_editor != null)
            {
                Controls.Remove(_editor);
                _editor.Dispose();
            }
            _editor = MakeEditor(field);
            _editor.Dock = DockStyle.Fill;
            Controls.Add(_editor);
            _editor.BringToFront();
            if (field.MetadataField.DataType == DataType.Text) Height = 60;
            ShowValue();
            ShowEnabled();
            _follow.Start();
        }

        private Control MakeEditor(DataField field)
        {
            switch (field.MetadataField.DataType)
            {
                case DataType.Logical:
                case DataType.Boolean:
                    CheckBox check = new CheckBox();
                    check.CheckedChanged += delegate { if (!_showing) Commit(); };
                    return check;
                case DataType.DateTime:
                case DataType.DateTimeTz:
                case DataType.Date:
                    DateTimePicker picker = new DateTimePicker { ShowCheckBox = true, Format = DateTimePickerFormat.Short };
                    picker.ValueChanged += delegate { if (!_showing) Commit(); };
                    return picker;
            }
            bool listed = field.IsPicklistInitialized && field.PickList.Count > 0;
            if (listed || (Rules != null && field.MetadataField.DataType == DataType.String))
            {
                ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
                if (listed) foreach (object item in field.PickList) combo.Items.Add(Convert.ToString(item));
                else combo.Enter += delegate { FillPickList(combo); };
                combo.SelectedIndexChanged += delegate { if (!_showing) Commit(); };
                combo.Validating += OnValidating;
                return combo;
            }
            TextBox box = new TextBox { Multiline = field.MetadataField.DataType == DataType.Text };
            if (box.Multiline) box.ScrollBars = ScrollBars.Vertical;
            box.Validating += OnValidating;
            return box;
        }

        private FamilyRules Rules { get { return FamilyRules.Of(_field.Record.Family, _field.Record.ApplicationUser); } }

        /// <summary>Fills the drop-down with the field's pick list as the family's rule gives it now, when the user goes to the
        /// field: Mono decides whether a list opens before it raises DropDown, so one filled then stays closed.</summary>
        private void FillPickList(ComboBox combo)
        {
            DynamicPickList list = (DynamicPickList)_field.PickList;
            list.Clear();
            try { Rules.ValidValues(_field.Record, _field, list); }
            catch (Exception ex) { Utility.ShowException(ex); }
            combo.Items.Clear();
            foreach (PickListItem item in list) combo.Items.Add(Convert.ToString(item.Value));
        }

        /// <summary>Enables the editor unless the field is read-only, calculated or disabled by its family's rule.</summary>
        internal void ShowEnabled()
        {
            if (_field == null || _editor == null) return;
            _editor.Enabled = !ReadOnly && !_field.MetadataField.IsCalculated && (Rules == null || !Rules.IsDisabled(_field.Record, _field));
        }

        private void OnValidating(object sender, CancelEventArgs e)
        {
            if (!_showing && !Commit()) e.Cancel = true;
        }

        /// <summary>Shows the field's current value in the editor.</summary>
        internal void ShowValue()
        {
            if (_field == null) return;
            _showing = true;
            try
            {
                object value = _field.Value;
                if (_editor is CheckBox) ((CheckBox)_editor).Checked = value is bool && (bool)value;
                else if (_editor is DateTimePicker)
                {
                    DateTimePicker picker = (DateTimePicker)_editor;
                    picker.Checked = value is DateTime;
                    if (value is DateTime) picker.Value = (DateTime)value;
                }
                else
                {
                    string text = value == DBNull.Value ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
                    if (_editor.Text != text) _editor.Text = text;
                }
            }
            finally { _showing = false; }
        }

        /// <summary>Writes the editor's value into the field; false (with a message) when the text is not a value of the field's type.</summary>
        public new bool Validate()
        {
            return Commit();
        }

        private bool Commit()
        {
            if (_field == null || _editor == null) return true;
            object value;
            if (_editor is CheckBox) value = ((CheckBox)_editor).Checked;
            else if (_editor is DateTimePicker) value = ((DateTimePicker)_editor).Checked ? (object)((DateTimePicker)_editor).Value.Date : null;
            else value = _editor.Text;
            object before = _field.Value;
            try
            {
                _field.Value = value;
            }
            catch (FormatException)
            {
                MessageBox.Show(this, string.Format("'{0}' is not a valid value for {1}.", value, _field.Caption), "Beldavia",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (Equals(before, _field.Value)) return true;
            if (Rules != null)
            {
                try { Rules.FieldChanged(_field.Record, _field); }
                catch (Exception ex) { Utility.ShowException(ex); }
            }
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _follow.Dispose();
            base.Dispose(disposing);
        }
    }
}
