// Stand-in for DevExpress.Utils, DevExpress.Utils.Menu and DevExpress.LookAndFeel: appearance
// settings (kept as plain values and applied by the controls that own them), the tooltip
// controller (a Windows Forms ToolTip) and the context-menu items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }

    public partial class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public partial class TextOptions
    {
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Colours and font of one element; the owning control applies them where it draws that element.</summary>
    public partial class AppearanceObject
    {
        private readonly AppearanceOptions _options = new AppearanceOptions();
        private readonly TextOptions _textOptions = new TextOptions();

        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get { return _options; } }
        public TextOptions TextOptions { get { return _textOptions; } }

        public void Assign(AppearanceObject source)
        {
            BackColor = source.BackColor; ForeColor = source.ForeColor;
            BorderColor = source.BorderColor; Font = source.Font;
            _options.UseBackColor = source._options.UseBackColor; _options.UseForeColor = source._options.UseForeColor;
            _options.UseFont = source._options.UseFont; _options.UseBorderColor = source._options.UseBorderColor;
            _options.UseTextOptions = source._options.UseTextOptions;
            _textOptions.WordWrap = source._textOptions.WordWrap;
        }

        /// <summary>Applies the set colours and font to a Windows Forms control.</summary>
        internal void ApplyTo(Control control)
        {
            if (_options.UseBackColor && !BackColor.IsEmpty && BackColor != Color.Transparent) control.BackColor = BackColor;
            if (_options.UseForeColor && !ForeColor.IsEmpty && ForeColor != Color.Transparent) control.ForeColor = ForeColor;
            if (_options.UseFont && Font != null) control.Font = Font;
        }
    }

    /// <summary>Shows tooltips for controls through a Windows Forms ToolTip.</summary>
    public partial class ToolTipController : Component
    {
        private readonly ToolTip _toolTip = new ToolTip();

        public ToolTipController() { }
        public ToolTipController(IContainer container) { if (container != null) container.Add(this); }

        public void SetToolTip(Control control, string text) { _toolTip.SetToolTip(control, text); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>A context-menu item: caption, group separator and click handler.</summary>
    public partial class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }

        public string Caption { get; set; }
        public bool BeginGroup { get; set; }
        public event EventHandler Click;

        internal void OnClick() { if (Click != null) Click(this, EventArgs.Empty); }
    }

    public partial class DXMenuItemCollection : List<DXMenuItem> { }

    /// <summary>A context menu; shown as a Windows Forms ContextMenuStrip.</summary>
    public partial class DXPopupMenu : DXMenuItem
    {
        private readonly DXMenuItemCollection _items = new DXMenuItemCollection();

        public DXMenuItemCollection Items { get { return _items; } }

        internal void Show(Control control, Point point)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem item in _items)
            {
                if (item.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                DXMenuItem target = item;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Caption);
                menuItem.Click += delegate { target.OnClick(); };
                strip.Items.Add(menuItem);
            }
            if (strip.Items.Count > 0) strip.Show(control, point);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Skin settings; kept as values (the stand-in draws with Windows Forms' own look).</summary>
    public partial class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
    }
}
