// Stand-in for DevExpress.XtraEditors (+ .Repository, .Controls): the date editor (a Windows Forms
// DateTimePicker), the in-grid editors (a hyperlink editor raising OpenLink, a text editor) and
// the repository that holds editors for a form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public partial class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Combo) { }
        public EditorButton(ButtonPredefines kind) { }
    }

    public partial class EditorButtonCollection : List<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { base.AddRange(buttons); }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public partial class OpenLinkEventArgs : EventArgs { }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor kind; grid columns use it to choose how their cells edit.</summary>
    public abstract partial class RepositoryItem : Component, ISupportInitialize
    {
        private readonly EditorButtonCollection _buttons = new EditorButtonCollection();

        public string Name { get; set; }
        public EditorButtonCollection Buttons { get { return _buttons; } }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class RepositoryItemTextEdit : RepositoryItem { }

    /// <summary>A cell shown as a link; a click on it raises OpenLink.</summary>
    public partial class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit
    {
        public bool SingleClick { get; set; }
        public event OpenLinkEventHandler OpenLink;

        internal void RaiseOpenLink()
        {
            if (OpenLink != null) OpenLink(this, new OpenLinkEventArgs());
        }
    }

    public partial class RepositoryItemDateEdit : RepositoryItem
    {
        private RepositoryItemDateEdit _vistaTimeProperties;

        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }

        /// <summary>Settings of the time part (shown when VistaEditTime is on).</summary>
        public RepositoryItemDateEdit VistaTimeProperties
        {
            get { if (_vistaTimeProperties == null) _vistaTimeProperties = new RepositoryItemDateEdit(); return _vistaTimeProperties; }
        }
    }

    public partial class RepositoryItemCollection : List<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { base.AddRange(items); }
    }

    public partial class PersistentRepository : Component
    {
        private readonly RepositoryItemCollection _items = new RepositoryItemCollection();

        public PersistentRepository() { }
        public PersistentRepository(IContainer container) { if (container != null) container.Add(this); }

        public RepositoryItemCollection Items { get { return _items; } }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A date editor over a DateTimePicker (its check box marks it filled); with VistaEditTime on,
    /// the time is edited too.
    /// </summary>
    public partial class DateEdit : DateTimePicker
    {
        private readonly RepositoryItemDateEdit _properties = new RepositoryItemDateEdit();

        public DateEdit()
        {
            ShowCheckBox = true;
            Checked = false;
            Format = DateTimePickerFormat.Short;
        }

        public RepositoryItemDateEdit Properties { get { return _properties; } }

        /// <summary>The date; DateTime.MinValue when the editor is empty (unchecked).</summary>
        public DateTime DateTime
        {
            get { return Checked ? Value : DateTime.MinValue; }
            set
            {
                if (value != DateTime.MinValue) Value = value < MinDate ? MinDate : value > MaxDate ? MaxDate : value;
                Checked = value != DateTime.MinValue;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (_properties.VistaEditTime == DefaultBoolean.True)
            {
                Format = DateTimePickerFormat.Custom;
                CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " "
                    + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            }
        }
    }
}
