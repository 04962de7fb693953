// Stand-in for DevExpress.XtraLayout: a layout control that places each item's control at the
// item's designed bounds, scaled to the control's size. A hidden item's space goes to the shown
// item beside it with the same width (or height); moving a splitter resizes the items it touches.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>
    /// Only two values here, while the library's LayoutVisibility also has OnlyInCustomization and
    /// OnlyInRuntime.
    /// </summary>
    public enum LayoutVisibility { Always, Never }

    public partial struct Padding
    {
        public Padding(int left, int right, int top, int bottom) : this() { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    public abstract partial class BaseLayoutItem : Component, ISupportInitialize
    {
        private Rectangle _bounds;
        private LayoutVisibility _visibility;

        internal LayoutControl Owner { get; set; }

        public string Name { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; } = true;
        public Locations TextLocation { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; }
        /// <summary>
        /// Stored but never read by OnLayout in this stub, so spacing adds no room around the item,
        /// unlike the library, which applies it.
        /// </summary>
        public DevExpress.XtraLayout.Utils.Padding Spacing { get; set; }

        public Point Location { get { return _bounds.Location; } set { _bounds.Location = value; Changed(); } }
        public Size Size { get { return _bounds.Size; } set { _bounds.Size = value; Changed(); } }
        public int X { get { return _bounds.X; } set { Location = new Point(value, _bounds.Y); } }
        public virtual int Y { get { return _bounds.Y; } set { Location = new Point(_bounds.X, value); } }
        internal Rectangle Bounds { get { return _bounds; } set { _bounds = value; } }

        public LayoutVisibility Visibility { get { return _visibility; } set { _visibility = value; Changed(); } }
        internal bool Shown { get { return _visibility != LayoutVisibility.Never; } }

        public void BeginInit() { }
        public void EndInit() { }

        protected void Changed() { if (Owner != null) Owner.PerformLayout(); }
    }

    /// <summary>Holds a control; its text (when TextVisible) is shown beside or above it.</summary>
    public partial class LayoutControlItem : BaseLayoutItem
    {
        internal readonly Label Caption = new Label();
        public Control Control { get; set; }
    }

    /// <summary>A divider between items; setting Y (or X) moves it and resizes the items it touches.</summary>
    public partial class SplitterItem : BaseLayoutItem
    {
        public override int Y
        {
            get { return base.Y; }
            set
            {
                int delta = value - Bounds.Y;
                if (Owner != null && Owner.Root != null)
                {
                    foreach (BaseLayoutItem item in Owner.Root.AllItems())
                    {
                        if (item == this) continue;
                        Rectangle r = item.Bounds;
                        if (r.Bottom == Bounds.Y && r.Right > Bounds.X && r.X < Bounds.Right)
                            item.Bounds = new Rectangle(r.X, r.Y, r.Width, Math.Max(0, r.Height + delta));
                        else if (r.Y == Bounds.Bottom && r.Right > Bounds.X && r.X < Bounds.Right)
                            item.Bounds = new Rectangle(r.X, r.Y + delta, r.Width, Math.Max(0, r.Height - delta));
                    }
                }
                base.Y = value;
            }
        }
    }

    public partial class LayoutItemCollection : List<BaseLayoutItem>
    {
        private readonly LayoutControlGroup _group;
        internal LayoutItemCollection(LayoutControlGroup group) { _group = group; }
        public void AddRange(BaseLayoutItem[] items) { foreach (BaseLayoutItem item in items) { item.Owner = _group.Owner; Add(item); } }
    }

    public partial class LayoutControlGroup : BaseLayoutItem
    {
        private readonly LayoutItemCollection _items;
        public LayoutControlGroup() { _items = new LayoutItemCollection(this); }
        public LayoutItemCollection Items { get { return _items; } }

        internal void SetOwner(LayoutControl owner)
        {
            Owner = owner;
            foreach (BaseLayoutItem item in _items)
            {
                item.Owner = owner;
                if (item is LayoutControlGroup) ((LayoutControlGroup)item).SetOwner(owner);
            }
        }

        /// <summary>The items of this group and of the groups inside it (their bounds are all in the control's terms).</summary>
        internal List<BaseLayoutItem> AllItems()
        {
            List<BaseLayoutItem> all = new List<BaseLayoutItem>();
            foreach (BaseLayoutItem item in _items)
            {
                if (item is LayoutControlGroup) all.AddRange(((LayoutControlGroup)item).AllItems());
                else all.Add(item);
            }
            return all;
        }
    }

    public partial class LayoutAppearanceCollection
    {
        private readonly AppearanceObject _disabledLayoutGroupCaption = new AppearanceObject();
        private readonly AppearanceObject _disabledLayoutItem = new AppearanceObject();

        public AppearanceObject DisabledLayoutGroupCaption { get { return _disabledLayoutGroupCaption; } }
        public AppearanceObject DisabledLayoutItem { get { return _disabledLayoutItem; } }
    }

    /// <summary>Places the controls of the root group's items; the group's Size is the designed size.</summary>
    public partial class LayoutControl : Panel, ISupportInitialize
    {
        private readonly LayoutAppearanceCollection _appearance = new LayoutAppearanceCollection();
        private LayoutControlGroup _root;

        public LayoutAppearanceCollection Appearance { get { return _appearance; } }

        public LayoutControlGroup Root
        {
            get { return _root; }
            set { _root = value; if (value != null) value.SetOwner(this); PerformLayout(); }
        }

        /// <summary>
        /// Empty in this stub, so each property change during initialization lays the control out
        /// at once, while the library's BeginInit holds layout back until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { if (_root != null) _root.SetOwner(this); PerformLayout(); }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_root == null || _root.Size.Width <= 0 || _root.Size.Height <= 0) return;
            // Designed bounds, with each hidden item's space given to a shown neighbour of the same span.
            Dictionary<BaseLayoutItem, Rectangle> bounds = new Dictionary<BaseLayoutItem, Rectangle>();
            List<BaseLayoutItem> hidden = new List<BaseLayoutItem>();
            List<BaseLayoutItem> items = _root.AllItems();
            foreach (BaseLayoutItem item in items)
            {
                if (item.Shown) bounds[item] = item.Bounds;
                else hidden.Add(item);
            }
            bool absorbed = true;
            while (absorbed && hidden.Count > 0)
            {
                absorbed = false;
                foreach (BaseLayoutItem gone in hidden.ToArray())
                {
                    Rectangle h = gone.Bounds;
                    foreach (BaseLayoutItem item in new List<BaseLayoutItem>(bounds.Keys))
                    {
                        Rectangle r = bounds[item];
                        bool column = r.X == h.X && r.Width == h.Width && (r.Bottom == h.Y || r.Y == h.Bottom);
                        bool row = r.Y == h.Y && r.Height == h.Height && (r.Right == h.X || r.X == h.Right);
                        if (!column && !row) continue;
                        bounds[item] = Rectangle.Union(r, h);
                        hidden.Remove(gone);
                        absorbed = true;
                        break;
                    }
                }
            }
            float sx = (float)ClientSize.Width / _root.Size.Width, sy = (float)ClientSize.Height / _root.Size.Height;
            foreach (BaseLayoutItem item in items)
            {
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem == null || controlItem.Control == null) continue;
                Control control = controlItem.Control;
                if (control.Parent != this) Controls.Add(control);
                Rectangle r;
                control.Visible = bounds.TryGetValue(item, out r);
                controlItem.Caption.Visible = control.Visible && controlItem.TextVisible && !string.IsNullOrEmpty(controlItem.Text);
                if (!control.Visible) continue;
                r = new Rectangle((int)(r.X * sx), (int)(r.Y * sy), (int)(r.Width * sx), (int)(r.Height * sy));
                if (controlItem.Caption.Visible)
                {
                    if (controlItem.Caption.Parent != this) Controls.Add(controlItem.Caption);
                    controlItem.Caption.Text = controlItem.Text;
                    controlItem.Caption.AutoSize = true;
                    Size text = controlItem.Caption.PreferredSize;
                    controlItem.Caption.Location = r.Location;
                    // Only Top is told apart here: any other TextLocation puts the caption at the
                    // left, whereas the library also places it to the right or below the control.
                    if (controlItem.TextLocation == Locations.Top)
                        r = new Rectangle(r.X, r.Y + text.Height + controlItem.TextToControlDistance, r.Width, r.Height - text.Height - controlItem.TextToControlDistance);
                    else
                        r = new Rectangle(r.X + text.Width + controlItem.TextToControlDistance, r.Y, r.Width - text.Width - controlItem.TextToControlDistance, r.Height);
                }
                control.Bounds = r;
            }
        }
    }
}
