// Stand-in for DevExpress.XtraBars and DevExpress.XtraBars.Docking: toolbars (a BarManager puts
// each Bar as a Windows Forms ToolStrip into one of its dock controls; a button raises ItemClick),
// popup menus (a ContextMenuStrip) and docked panels (Windows Forms panels docked to a side).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom }
    public enum BarItemPaintStyle { Standard, CaptionGlyph }
    public enum BarItemVisibility { Always, Never }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public partial class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, LinkPersistInfo link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public LinkPersistInfo Link { get; private set; }
    }

    /// <summary>A command shown on bars and menus; each place it shows gets its own ToolStripItem.</summary>
    public abstract partial class BarItem : Component
    {
        private readonly List<ToolStripItem> _views = new List<ToolStripItem>();
        private string _caption = string.Empty;
        private Image _glyph;
        private BarItemVisibility _visibility;
        private bool _enabled = true;
        private string _hint;
        private int _imageIndex = -1;

        internal BarManager Manager { get; set; }

        public string Name { get; set; }
        public int Id { get; set; }
        public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; Refresh(); } }
        public Image Glyph { get { return _glyph; } set { _glyph = value; Refresh(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Refresh(); } }
        public string Hint { get { return _hint; } set { _hint = value; Refresh(); } }
        /// <summary>Index of the item's picture in the manager's Images (used when Glyph is not set).</summary>
        public int ImageIndex { get { return _imageIndex; } set { _imageIndex = value; Refresh(); } }
        public BarItemVisibility Visibility { get { return _visibility; } set { _visibility = value; Refresh(); } }

        public event ItemClickEventHandler ItemClick;

        internal ToolStripItem CreateView(LinkPersistInfo link, bool inMenu)
        {
            ToolStripItem view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            view.Click += delegate { if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this, link)); };
            _views.Add(view);
            Refresh();
            return view;
        }

        private void Refresh()
        {
            // Only an ImageList in Images gives ImageIndex a picture here; DevExpress also takes
            // its own image collections, which show no picture in this stub.
            ImageList images = Manager == null ? null : Manager.Images as ImageList;
            Image image = _glyph ?? (images != null && _imageIndex >= 0 && _imageIndex < images.Images.Count ? images.Images[_imageIndex] : null);
            foreach (ToolStripItem view in _views)
            {
                view.Text = _caption;
                view.ToolTipText = _hint;
                view.Image = image;
                view.Enabled = _enabled;
                view.Visible = _visibility != BarItemVisibility.Never;
                // PaintStyle is ignored here: an item with a picture always shows picture and
                // caption, while the Standard paint style on a DevExpress toolbar shows the
                // picture only.
                view.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            }
        }
    }

    public partial class BarButtonItem : BarItem
    {
        public BarItemPaintStyle PaintStyle { get; set; }
    }

    public partial class BarLinkContainerItem : BarItem { }

    public partial class BarToolbarsListItem : BarItem { }

    public partial class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
    }

    public partial class LinksInfo : List<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] links) { base.AddRange(links); }
    }

    public partial class OptionsBar
    {
        /// <summary>
        /// These options are kept as values only; unlike DevExpress, they change nothing about how
        /// this bar looks, moves, renames or closes.
        /// </summary>
        public bool AllowQuickCustomization { get; set; }
        public bool AllowRename { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool RotateWhenVertical { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A toolbar: its links become the buttons of a ToolStrip placed by the manager.</summary>
    public partial class Bar
    {
        private readonly LinksInfo _links = new LinksInfo();
        private readonly OptionsBar _optionsBar = new OptionsBar();
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private ToolStrip _strip;
        private bool _visible = true;

        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public LinksInfo LinksPersistInfo { get { return _links; } }
        public OptionsBar OptionsBar { get { return _optionsBar; } }
        public AppearanceObject Appearance { get { return _appearance; } }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; if (_strip != null) _strip.Visible = value; }
        }

        internal ToolStrip CreateStrip()
        {
            _strip = new ToolStrip();
            _strip.GripStyle = ToolStripGripStyle.Hidden;
            // Every strip docks to the top of its dock control and lays out across, even on a left
            // or right side, unlike DevExpress, which shows side bars vertically; DockRow and
            // DockCol play no part in the order.
            _strip.Dock = System.Windows.Forms.DockStyle.Top;
            _strip.Visible = _visible;
            // Appearance is read once here, so later changes don't reach the strip, unlike
            // DevExpress, which updates the bar.
            if (_appearance.Options.UseBackColor && _appearance.BackColor != Color.Transparent) _strip.BackColor = _appearance.BackColor;
            if (_appearance.Options.UseForeColor) _strip.ForeColor = _appearance.ForeColor;
            foreach (LinkPersistInfo link in _links)
            {
                if (link.BeginGroup && _strip.Items.Count > 0) _strip.Items.Add(new ToolStripSeparator());
                _strip.Items.Add(link.Item.CreateView(link, false));
            }
            return _strip;
        }
    }

    public partial class Bars : List<Bar>
    {
        public void AddRange(Bar[] bars) { base.AddRange(bars); }
    }

    public partial class BarManagerItems : List<BarItem>
    {
        private readonly BarManager _manager;
        internal BarManagerItems(BarManager manager) { _manager = manager; }
        public void AddRange(BarItem[] items) { foreach (BarItem item in items) { item.Manager = _manager; Add(item); } }
    }

    /// <summary>The edge area of a form that holds bars; it sizes itself to the bars it holds.</summary>
    public partial class BarDockControl : Panel
    {
        public BarDockControl()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            CausesValidation = false;
        }
    }

    public partial class BarDockControls : List<BarDockControl> { }

    public partial class BarAppearances
    {
        private readonly AppearanceObject _bar = new AppearanceObject();
        private readonly AppearanceObject _mainMenu = new AppearanceObject();
        private readonly AppearanceObject _statusBar = new AppearanceObject();
        private readonly SubMenuAppearances _subMenu = new SubMenuAppearances();

        public AppearanceObject Bar { get { return _bar; } }
        public AppearanceObject MainMenu { get { return _mainMenu; } }
        public AppearanceObject StatusBar { get { return _statusBar; } }
        public SubMenuAppearances SubMenu { get { return _subMenu; } }
    }

    public partial class SubMenuAppearances
    {
        private readonly AppearanceObject _menu = new AppearanceObject();
        private readonly AppearanceObject _sideStrip = new AppearanceObject();
        private readonly AppearanceObject _sideStripNonRecent = new AppearanceObject();

        public AppearanceObject Menu { get { return _menu; } }
        public AppearanceObject SideStrip { get { return _sideStrip; } }
        public AppearanceObject SideStripNonRecent { get { return _sideStripNonRecent; } }
    }

    public partial class BarManagerProperties
    {
        public bool AllowLinkLighting { get; set; }
    }

    /// <summary>Shared look of bars and dock panels.</summary>
    public partial class BarAndDockingController : Component, ISupportInitialize
    {
        private readonly BarAppearances _appearancesBar = new BarAppearances();
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private readonly BarManagerProperties _propertiesBar = new BarManagerProperties();

        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { if (container != null) container.Add(this); }

        public BarAppearances AppearancesBar { get { return _appearancesBar; } }
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public BarManagerProperties PropertiesBar { get { return _propertiesBar; } }

        /// <summary>
        /// Both do nothing in this stub, and no code here applies the controller's appearances or
        /// look and feel to bars or panels, as DevExpress does.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Places its bars on the form: at EndInit (or when the form is set after it) each bar's
    /// ToolStrip goes into the dock control docked on the bar's side; a dock control with no side
    /// yet takes the bar's side.
    /// </summary>
    public partial class BarManager : Component, ISupportInitialize
    {
        private readonly Bars _bars = new Bars();
        private readonly BarManagerItems _items;
        private readonly BarDockControls _dockControls = new BarDockControls();
        private BarAndDockingController _controller;

        public BarManager() { _items = new BarManagerItems(this); }
        public BarManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public Bars Bars { get { return _bars; } }
        public BarManagerItems Items { get { return _items; } }
        public BarDockControls DockControls { get { return _dockControls; } }
        /// <summary>
        /// Setting Form after EndInit does nothing more here, so a bar that found no dock control
        /// at EndInit stays off the form.
        /// </summary>
        public Control Form { get; set; }
        public object Images { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public PersistentRepository ExternalRepository { get; set; }

        public BarAndDockingController Controller
        {
            get { if (_controller == null) _controller = new BarAndDockingController(); return _controller; }
            set { _controller = value; }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            foreach (Bar bar in _bars)
            {
                // A bar docked None is put at the top in this stub, while in DevExpress it floats.
                DockStyle side = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom
                    : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left
                    : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                BarDockControl target = _dockControls.Find(d => d.Dock == side) ?? _dockControls.Find(d => d.Dock == DockStyle.None);
                if (target == null)
                {
                    if (Form == null) continue;
                    target = new BarDockControl();
                    Form.Controls.Add(target);
                    _dockControls.Add(target);
                }
                target.Dock = side;
                target.Controls.Add(bar.CreateStrip());
            }
        }
    }

    /// <summary>A context menu of bar items, shown at a screen point.</summary>
    public partial class PopupMenu : Component
    {
        private readonly LinksInfo _links = new LinksInfo();

        public PopupMenu() { }
        public PopupMenu(IContainer container) { if (container != null) container.Add(this); }

        public BarManager Manager { get; set; }
        public LinksInfo LinksPersistInfo { get { return _links; } }

        public void ShowPopup(Point screenPoint)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (LinkPersistInfo link in _links)
            {
                if (link.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(link.Item.CreateView(link, true));
            }
            strip.Show(screenPoint);
        }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public partial class DockPanelOptions
    {
        public bool AllowDockFill { get; set; }
        public bool AllowDockTop { get; set; }
        public bool ShowAutoHideButton { get; set; }
        public bool ShowMaximizeButton { get; set; }
    }

    /// <summary>The client area of a dock panel.</summary>
    public partial class ControlContainer : Panel
    {
        public ControlContainer() { Dock = DockStyle.Fill; }
    }

    /// <summary>A panel docked to one side of the form, with its caption (Text) on top.</summary>
    public partial class DockPanel : Panel
    {
        private readonly Label _caption = new Label();
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private readonly DockPanelOptions _options = new DockPanelOptions();
        private DockingStyle _dock;

        public DockPanel()
        {
            _caption.Dock = DockStyle.Top;
            _caption.Height = 20;
            _caption.TextAlign = ContentAlignment.MiddleLeft;
            _caption.BackColor = SystemColors.ActiveCaption;
            _caption.ForeColor = SystemColors.ActiveCaptionText;
            Controls.Add(_caption);
            Width = 200;
            Height = 200;
        }

        public AppearanceObject Appearance { get { return _appearance; } }
        public DockPanelOptions Options { get { return _options; } }
        public Guid ID { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; _caption.Text = value; }
        }

        public new DockingStyle Dock
        {
            get { return _dock; }
            set
            {
                _dock = value;
                // Float maps to DockStyle.None, so the panel stays inside its parent at its own
                // location instead of in a floating window as in DevExpress.
                base.Dock = value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom
                    : value == DockingStyle.Left ? DockStyle.Left : value == DockingStyle.Right ? DockStyle.Right
                    : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != _caption) e.Control.BringToFront();
        }
    }

    public partial class DockPanelCollection : List<DockPanel>
    {
        public void AddRange(DockPanel[] panels) { base.AddRange(panels); }
    }

    /// <summary>Keeps the form's dock panels; the panels themselves are Windows Forms docked panels.</summary>
    public partial class DockManager : Component, ISupportInitialize
    {
        private readonly DockPanelCollection _rootPanels = new DockPanelCollection();
        private readonly List<string> _topZIndexControls = new List<string>();

        public DockManager() { }
        public DockManager(IContainer container) { if (container != null) container.Add(this); }

        public BarAndDockingController Controller { get; set; }
        public ContainerControl Form { get; set; }
        public DockPanelCollection RootPanels { get { return _rootPanels; } }
        public List<string> TopZIndexControls { get { return _topZIndexControls; } }

        public void BeginInit() { }
        /// <summary>
        /// Both do nothing here; unlike DevExpress, this manager neither floats nor auto-hides
        /// panels, and each panel docks itself through its own Dock.
        /// </summary>
        public void EndInit() { }
    }
}
