// Stand-in for DevExpress.XtraNavBar: a task pane of groups, each a header over a list of links.
// Drawn with Windows Forms labels and link labels; clicking a link raises the item's LinkClicked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// GroupStyle is stored but never read when laying out, so every group shows plain text links,
    /// whereas the library uses it to choose large or small icons.
    /// </summary>
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, SmallImagesText }
    public enum SkinExplorerBarViewScrollStyle { Default, ScrollBar, ScrollButton, ScrollButtons }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public partial class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; private set; }
    }

    /// <summary>Common part of groups and items: caption, visibility and the owning control.</summary>
    public abstract partial class NavElement : Component
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private string _caption = string.Empty;
        private bool _visible = true;

        internal NavBarControl NavBar { get; set; }

        public string Name { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; }
        public AppearanceObject Appearance { get { return _appearance; } }
        public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; Changed(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }

        internal void Changed() { if (NavBar != null) NavBar.Rebuild(); }
    }

    public partial class NavBarItem : NavElement
    {
        private readonly AppearanceObject _appearanceDisabled = new AppearanceObject();
        private readonly AppearanceObject _appearanceHotTracked = new AppearanceObject();
        private readonly AppearanceObject _appearancePressed = new AppearanceObject();
        private bool _enabled = true;

        public NavBarItem() { }
        public NavBarItem(string caption) { Caption = caption; }

        public bool Enabled { get { return _enabled; } set { _enabled = value; Changed(); } }
        /// <summary>
        /// Ignored in this stub, so links cannot be dragged, unlike the library, where CanDrag
        /// allows dragging the item.
        /// </summary>
        public bool CanDrag { get; set; }
        public AppearanceObject AppearanceDisabled { get { return _appearanceDisabled; } }
        public AppearanceObject AppearanceHotTracked { get { return _appearanceHotTracked; } }
        /// <summary>
        /// The disabled, hot-tracked and pressed appearances and SmallImage are never read by
        /// LayOutLinks, so only Appearance's fore colour and font reach a link, while the library
        /// paints each state and the image.
        /// </summary>
        public AppearanceObject AppearancePressed { get { return _appearancePressed; } }
        public Image SmallImage { get; set; }

        public event NavBarLinkEventHandler LinkClicked;

        internal void OnLinkClicked(NavBarItemLink link)
        {
            if (LinkClicked != null) LinkClicked(this, new NavBarLinkEventArgs(link));
        }
    }

    public partial class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; private set; }
        public NavBarGroup Group { get; internal set; }
        public string Caption { get { return Item.Caption; } }
    }

    public partial class NavBarItemLinkCollection : List<NavBarItemLink>
    {
        private readonly NavBarGroup _group;

        internal NavBarItemLinkCollection(NavBarGroup group) { _group = group; }

        public new void Add(NavBarItemLink link) { link.Group = _group; base.Add(link); _group.Changed(); }
        public NavBarItemLink Add(NavBarItem item) { NavBarItemLink link = new NavBarItemLink(item); Add(link); return link; }
        public void AddRange(NavBarItemLink[] links) { foreach (NavBarItemLink link in links) Add(link); }
        public new void Clear() { base.Clear(); _group.Changed(); }
        public new void Remove(NavBarItemLink link) { base.Remove(link); _group.Changed(); }
    }

    public partial class NavBarGroup : NavElement
    {
        private readonly NavBarItemLinkCollection _itemLinks;
        private bool _expanded;

        public NavBarGroup() { _itemLinks = new NavBarItemLinkCollection(this); }
        public NavBarGroup(string caption) : this() { Caption = caption; }

        public NavBarItemLinkCollection ItemLinks { get { return _itemLinks; } }
        public bool Expanded { get { return _expanded; } set { _expanded = value; Changed(); } }
        public NavBarGroupStyle GroupStyle { get; set; }
    }

    public partial class NavBarGroupCollection : List<NavBarGroup>
    {
        private readonly NavBarControl _owner;

        internal NavBarGroupCollection(NavBarControl owner) { _owner = owner; }

        public new void Add(NavBarGroup group) { group.NavBar = _owner; base.Add(group); _owner.Rebuild(); }
        public void AddRange(NavBarGroup[] groups) { foreach (NavBarGroup group in groups) Add(group); }
        public new void Clear() { base.Clear(); _owner.Rebuild(); }
        public new void Remove(NavBarGroup group) { base.Remove(group); _owner.Rebuild(); }
    }

    public partial class NavBarItemCollection : List<NavBarItem>
    {
        private readonly NavBarControl _owner;

        internal NavBarItemCollection(NavBarControl owner) { _owner = owner; }

        public new void Add(NavBarItem item) { item.NavBar = _owner; base.Add(item); }
        public void AddRange(NavBarItem[] items) { foreach (NavBarItem item in items) Add(item); }
        /// <summary>Removes the item and its links from the groups.</summary>
        public new void Remove(NavBarItem item)
        {
            base.Remove(item);
            foreach (NavBarGroup group in _owner.Groups) group.ItemLinks.RemoveAll(link => link.Item == item);
            _owner.Rebuild();
        }
    }

    public partial class NavBarAppearances
    {
        private readonly AppearanceObject _background = new AppearanceObject();
        private readonly AppearanceObject _button = new AppearanceObject();
        private readonly AppearanceObject _groupBackground = new AppearanceObject();
        private readonly AppearanceObject _groupHeader = new AppearanceObject();
        private readonly AppearanceObject _item = new AppearanceObject();

        public AppearanceObject Background { get { return _background; } }
        public AppearanceObject Button { get { return _button; } }
        public AppearanceObject GroupBackground { get { return _groupBackground; } }
        public AppearanceObject GroupHeader { get { return _groupHeader; } }
        public AppearanceObject Item { get { return _item; } }
    }

    public partial class OptionsNavPane
    {
        /// <summary>
        /// Never read in this stub, so the pane's width does not follow it, unlike the library's
        /// navigation-pane view.
        /// </summary>
        public int ExpandedWidth { get; set; }
    }

    /// <summary>
    /// The task pane: each visible group shows as a header (click toggles Expanded) over one link
    /// label per visible item link; a click on an enabled link raises the item's LinkClicked with
    /// the item as sender.
    /// </summary>
    public partial class NavBarControl : Panel, ISupportInitialize
    {
        private readonly NavBarGroupCollection _groups;
        private readonly NavBarItemCollection _items;
        private readonly NavBarAppearances _appearance = new NavBarAppearances();
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private readonly OptionsNavPane _optionsNavPane = new OptionsNavPane();
        private readonly ToolTip _toolTip = new ToolTip();
        private int _initCount;
        private bool _rebuildPending;

        public NavBarControl()
        {
            _groups = new NavBarGroupCollection(this);
            _items = new NavBarItemCollection(this);
            AutoScroll = true;
        }

        public NavBarGroupCollection Groups { get { return _groups; } }
        public NavBarItemCollection Items { get { return _items; } }
        public NavBarAppearances Appearance { get { return _appearance; } }
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public OptionsNavPane OptionsNavPane { get { return _optionsNavPane; } }
        public NavBarGroup ActiveGroup { get; set; }
        public string ContentButtonHint { get; set; }
        public SkinExplorerBarViewScrollStyle SkinExplorerBarViewScrollStyle { get; set; }
        public object SmallImages { get; set; }
        public bool StoreDefaultPaintStyleName { get; set; }

        public void BeginInit() { _initCount++; }
        public void EndInit() { if (--_initCount <= 0) { _initCount = 0; Rebuild(); } }
        public void BeginUpdate() { BeginInit(); }
        public void EndUpdate() { EndInit(); }

        /// <summary>
        /// Lays the groups and their links out again from the current state; once shown, this
        /// happens after the current event (a link's click handler may change the items).
        /// </summary>
        internal void Rebuild()
        {
            if (_initCount > 0 || _rebuildPending) return;
            if (!IsHandleCreated) { LayOutLinks(); return; }
            _rebuildPending = true;
            BeginInvoke((MethodInvoker)delegate { _rebuildPending = false; LayOutLinks(); });
        }

        /// <summary>
        /// Builds child Label and LinkLabel controls and disposes the old ones on each rebuild,
        /// whereas the library's NavBarControl draws its groups and links itself. LookAndFeel
        /// skins, the scroll style and SmallImages are not applied here.
        /// </summary>
        private void LayOutLinks()
        {
            SuspendLayout();
            while (Controls.Count > 0) Controls[0].Dispose();
            int top = 0;
            Font headerFont = _appearance.GroupHeader.Font ?? new Font(Font, FontStyle.Bold);
            foreach (NavBarGroup group in _groups)
            {
                if (!group.Visible) continue;
                Label header = new Label();
                header.Text = (group.Expanded ? "\u25BE " : "\u25B8 ") + group.Caption;
                header.Font = headerFont;
                header.BackColor = _appearance.GroupHeader.BackColor.IsEmpty ? SystemColors.ControlDark : _appearance.GroupHeader.BackColor;
                header.ForeColor = _appearance.GroupHeader.ForeColor.IsEmpty ? SystemColors.ControlText : _appearance.GroupHeader.ForeColor;
                header.SetBounds(0, top, ClientSize.Width, 20);
                header.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                header.TextAlign = ContentAlignment.MiddleLeft;
                NavBarGroup clicked = group;
                header.Click += delegate { clicked.Expanded = !clicked.Expanded; };
                Controls.Add(header);
                top += 22;
                if (!group.Expanded) continue;
                foreach (NavBarItemLink link in group.ItemLinks)
                {
                    if (!link.Item.Visible) continue;
                    LinkLabel label = new LinkLabel();
                    label.Text = link.Item.Caption;
                    label.Enabled = link.Item.Enabled;
                    if (link.Item.Appearance.Options.UseForeColor && !link.Item.Appearance.ForeColor.IsEmpty) label.LinkColor = link.Item.Appearance.ForeColor;
                    if (link.Item.Appearance.Options.UseFont && link.Item.Appearance.Font != null) label.Font = link.Item.Appearance.Font;
                    if (!string.IsNullOrEmpty(link.Item.Hint)) _toolTip.SetToolTip(label, link.Item.Hint);
                    label.SetBounds(12, top, Math.Max(ClientSize.Width - 14, 10), 18);
                    label.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                    NavBarItemLink target = link;
                    label.LinkClicked += delegate { target.Item.OnLinkClicked(target); };
                    Controls.Add(label);
                    top += 20;
                }
                top += 4;
            }
            ResumeLayout();
        }
    }
}
