// Stand-in for the host platform's basic controls (Beldavia.Common.Controls.UI and
// .Beldavia_FormHeader): buttons, panels, start-page links, a type-ahead combo box, the caption
// menu and the header shown at the top of forms. Plain Windows Forms controls in the platform's
// colours.
using System;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI.BeldaviaStyle;

namespace Beldavia.Common.Controls.UI
{
    public partial class BeldaviaButton : Button
    {
        public bool OverrideBeldaviaStyle { get; set; }
    }

    public partial class BeldaviaPanel : Panel
    {
        public bool OverrideBeldaviaStyle { get; set; }
    }

    /// <summary>
    /// A start-page link with a line of description under it; a click hands LinkData (the URL) on
    /// in the event's Link.
    /// </summary>
    public partial class BeldaviaStartItem : LinkLabel
    {
        private string _linkDescription = string.Empty;

        public BeldaviaStartItem()
        {
            AutoSize = false;
            Size = new Size(300, 40);
            TextAlign = ContentAlignment.TopLeft;
        }

        public bool OverrideBeldaviaStyle { get; set; }
        public object LinkData { get; set; }
        public string LinkDescription { get { return _linkDescription; } set { _linkDescription = value ?? string.Empty; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.ResetClip();
            Rectangle below = new Rectangle(0, Font.Height + 2, Width, Height - Font.Height - 2);
            TextRenderer.DrawText(e.Graphics, _linkDescription, Font, below, SystemColors.ControlText, TextFormatFlags.WordBreak);
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            e.Link.LinkData = LinkData;
            base.OnLinkClicked(e);
        }
    }

    /// <summary>A combo box that completes typed text from its items; Enter goes to the combo only with ProcessEnterKey.</summary>
    public partial class BeldaviaTypeAheadCombo : ComboBox
    {
        public BeldaviaTypeAheadCombo()
        {
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        public bool ProcessEnterKey { get; set; }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Enter ? ProcessEnterKey : base.IsInputKey(keyData);
        }
    }

    public enum OptionMenuTextAlignment { Left, Right }

    /// <summary>A caption with a drop-down arrow; a click opens its ContextMenu under it.</summary>
    public partial class OptionMenu : Control
    {
        public OptionMenu()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            CaptionFont = Font;
        }

        public bool OverrideBeldaviaStyle { get; set; }
        public Font CaptionFont { get; set; }
        public LeftRightAlignment ArrowPosition { get; set; }
        public OptionMenuTextAlignment TextAlign { get; set; }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ContextMenu != null) ContextMenu.Show(this, new Point(0, Height));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            const int arrow = 16;
            Rectangle text = ArrowPosition == LeftRightAlignment.Left
                ? new Rectangle(arrow, 0, Width - arrow, Height) : new Rectangle(0, 0, Width - arrow, Height);
            int arrowX = ArrowPosition == LeftRightAlignment.Left ? 2 : Width - arrow + 2;
            int middle = Height / 2;
            e.Graphics.FillPolygon(Brushes.Black, new[] { new Point(arrowX, middle - 3), new Point(arrowX + 10, middle - 3), new Point(arrowX + 5, middle + 3) });
            TextFormatFlags align = TextAlign == OptionMenuTextAlignment.Left ? TextFormatFlags.Left : TextFormatFlags.Right;
            TextRenderer.DrawText(e.Graphics, Text, CaptionFont ?? Font, text, ForeColor, align | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}

namespace Beldavia.Common.Controls.UI.RibbonTaskPanes { internal partial class NamespacePlaceholder { } }

namespace Beldavia.Common.Controls.UI.Beldavia_FormHeader
{
    /// <summary>The band at the top of a form: a bold header, a line of help text and the module's icon.</summary>
    public partial class BeldaviaFormHeader : BeldaviaUserControl
    {
        public enum ModuleIcon { DRCM, Failure }

        private readonly Label _header = new Label();
        private readonly Label _helper = new Label();
        private readonly PictureBox _icon = new PictureBox();

        public BeldaviaFormHeader()
        {
            Dock = DockStyle.Top;
            Height = 60;
            BackColor = BeldaviaStyles.BeldaviaFormHeaderBackColor;
            _icon.Dock = DockStyle.Right;
            _icon.Width = 48;
            _icon.SizeMode = PictureBoxSizeMode.CenterImage;
            _icon.Image = SystemIcons.Application.ToBitmap();
            _header.Dock = DockStyle.Top;
            _header.Height = 24;
            _header.Font = new Font(Font.FontFamily, 10F, FontStyle.Bold);
            _header.TextAlign = ContentAlignment.BottomLeft;
            _helper.Dock = DockStyle.Fill;
            Controls.Add(_helper);
            Controls.Add(_header);
            Controls.Add(_icon);
        }

        public string HeaderText { get { return _header.Text; } set { _header.Text = value; } }
        public string HelperText { get { return _helper.Text; } set { _helper.Text = value; } }
        public bool HideIcon { get { return !_icon.Visible; } set { _icon.Visible = !value; } }
        public ModuleIcon ModuleIconToUse { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!OverrideBeldaviaStyle) BackColor = BeldaviaStyles.BeldaviaFormHeaderBackColor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen border = new Pen(BeldaviaStyles.BeldaviaFormHeaderBorderColor))
                e.Graphics.DrawLine(border, 0, Height - 1, Width, Height - 1);
        }
    }
}
