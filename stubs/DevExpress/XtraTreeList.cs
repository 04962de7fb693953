// Stand-in for DevExpress.XtraTreeList (+ .Nodes, .Columns): an unbound tree over a Windows Forms
// TreeView. Each node keeps its values (one per column; the first is shown), a Tag and an Id;
// focusing a node raises BeforeFocusNode (which may refuse) and FocusedNodeChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    public partial class TreeListColumn
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
    }

    public partial class TreeListColumnCollection : List<TreeListColumn>
    {
        public void AddRange(TreeListColumn[] columns) { base.AddRange(columns); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>The child nodes of a node, or the root nodes of a tree.</summary>
    public partial class TreeListNodes : IEnumerable
    {
        private readonly List<TreeListNode> _nodes = new List<TreeListNode>();
        private readonly TreeList _tree;
        private readonly TreeListNode _owner;

        internal TreeListNodes(TreeList tree, TreeListNode owner) { _tree = tree; _owner = owner; }

        public int Count { get { return _nodes.Count; } }
        public TreeListNode this[int index] { get { return _nodes[index]; } }
        public TreeListNode FirstNode { get { return _nodes.Count == 0 ? null : _nodes[0]; } }

        public IEnumerator GetEnumerator() { return _nodes.GetEnumerator(); }

        /// <summary>Removes the node (with its children) from the tree, wherever it sits.</summary>
        public void Remove(TreeListNode node)
        {
            TreeListNodes owner = node.ParentNode == null ? node.TreeList.Nodes : node.ParentNode.Nodes;
            owner._nodes.Remove(node);
            node.View.Remove();
            node.TreeList.Forget(node);
        }

        public void Clear()
        {
            foreach (TreeListNode node in _nodes.ToArray()) Remove(node);
        }

        internal void Add(TreeListNode node)
        {
            _nodes.Add(node);
            (_owner == null ? _tree.View.Nodes : _owner.View.Nodes).Add(node.View);
        }
    }

    public partial class TreeListNode
    {
        private readonly object[] _values;
        private readonly TreeListNodes _nodes;
        internal readonly TreeNode View = new TreeNode();

        internal TreeListNode(TreeList tree, int id, TreeListNode parent, object[] values)
        {
            TreeList = tree;
            Id = id;
            ParentNode = parent;
            _values = values ?? new object[0];
            _nodes = new TreeListNodes(tree, this);
            View.Tag = this;
            // Only the first value becomes the node's visible text in this stub, and the other
            // values are merely stored; DevExpress shows each column's value in its own cell.
            View.Text = _values.Length == 0 ? string.Empty : Convert.ToString(_values[0]);
        }

        public TreeList TreeList { get; private set; }
        public int Id { get; private set; }
        public TreeListNode ParentNode { get; private set; }
        public TreeListNodes Nodes { get { return _nodes; } }
        public object Tag { get; set; }
        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }

        public bool Expanded
        {
            get { return View.IsExpanded; }
            set { if (value) View.Expand(); else View.Collapse(); }
        }

        /// <summary>Index of the node's picture in the tree's StateImageList.</summary>
        public int StateImageIndex
        {
            get { return View.ImageIndex; }
            // Sets both the shown and the selected picture of the Windows Forms node, so one index
            // serves both. DevExpress keeps StateImageIndex, drawn from StateImageList, apart from
            // a node's ImageIndex and SelectImageIndex.
            set { View.ImageIndex = value; View.SelectedImageIndex = value; }
        }

        public void SetValue(int columnIndex, object value)
        {
            if (columnIndex < 0 || columnIndex >= _values.Length) return;
            _values[columnIndex] = value;
            if (columnIndex == 0) View.Text = Convert.ToString(value);
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

    public partial class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; private set; }
        public TreeListNode Node { get; private set; }
    }

    public partial class BeforeFocusNodeEventArgs : EventArgs
    {
        public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; CanFocus = true; }
        public TreeListNode OldNode { get; private set; }
        public TreeListNode Node { get; private set; }
        public bool CanFocus { get; set; }
    }

    public partial class TreeListAppearances
    {
        private readonly AppearanceObject _focusedCell = new AppearanceObject();
        private readonly AppearanceObject _focusedRow = new AppearanceObject();

        public AppearanceObject FocusedCell { get { return _focusedCell; } }
        public AppearanceObject FocusedRow { get { return _focusedRow; } }
    }

    public partial class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    public partial class TreeListOptionsView
    {
        public bool ShowIndicator { get; set; } = true;
    }

    /// <summary>The tree control: AppendNode builds it; FocusedNode is the TreeView's selected node.</summary>
    public partial class TreeList : Panel, ISupportInitialize
    {
        internal readonly TreeView View = new TreeView();
        private readonly TreeListNodes _nodes;
        private readonly TreeListColumnCollection _columns = new TreeListColumnCollection();
        private readonly Dictionary<int, TreeListNode> _byId = new Dictionary<int, TreeListNode>();
        private readonly TreeListAppearances _appearance = new TreeListAppearances();
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private readonly TreeListOptionsBehavior _optionsBehavior = new TreeListOptionsBehavior();
        private readonly TreeListOptionsView _optionsView = new TreeListOptionsView();
        private int _nextId;
        private TreeListNode _focused;
        private bool _selecting;

        public TreeList()
        {
            _nodes = new TreeListNodes(this, null);
            View.Dock = DockStyle.Fill;
            View.HideSelection = false;
            View.BeforeSelect += View_BeforeSelect;
            View.AfterSelect += View_AfterSelect;
            Controls.Add(View);
        }

        public TreeListNodes Nodes { get { return _nodes; } }
        public TreeListColumnCollection Columns { get { return _columns; } }
        /// <summary>
        /// The appearances and look-and-feel returned here are kept but never applied to the tree
        /// view in this stub, whereas DevExpress paints the focused cell and row and styles the
        /// control with them.
        /// </summary>
        public TreeListAppearances Appearance { get { return _appearance; } }
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public TreeListOptionsBehavior OptionsBehavior { get { return _optionsBehavior; } }
        public TreeListOptionsView OptionsView { get { return _optionsView; } }
        public ImageList StateImageList { get { return View.ImageList; } set { View.ImageList = value; } }

        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public TreeListNode FocusedNode
        {
            get { return _focused; }
            set
            {
                if (value == _focused || !MayFocus(value)) return;
                _selecting = true;
                try { View.SelectedNode = value == null ? null : value.View; }
                finally { _selecting = false; }
                SetFocused(value);
            }
        }

        /// <summary>Adds a node under the node with the given Id (-1: a root node); the first value is shown.</summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            TreeListNode parent;
            _byId.TryGetValue(parentNodeId, out parent);
            // The imageIndex and selectImageIndex arguments are ignored in this stub; DevExpress
            // assigns them to the new node's ImageIndex and SelectImageIndex.
            TreeListNode node = new TreeListNode(this, _nextId++, parent, nodeData as object[] ?? new object[] { nodeData });
            _byId[node.Id] = node;
            (parent == null ? _nodes : parent.Nodes).Add(node);
            if (stateImageIndex >= 0) node.StateImageIndex = stateImageIndex;
            if (_focused == null) FocusFirstNode(node);
            return node;
        }

        public void MoveFirst() { FocusedNode = _nodes.FirstNode; }

        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUpdate() { View.BeginUpdate(); }
        public void EndUpdate() { View.EndUpdate(); }
        /// <summary>
        /// These do nothing in this stub, so each appended node is added to the view at once; in
        /// DevExpress, BeginUnboundLoad holds back updates until EndUnboundLoad.
        /// </summary>
        public void BeginUnboundLoad() { }
        public void EndUnboundLoad() { }

        internal void Forget(TreeListNode node)
        {
            _byId.Remove(node.Id);
            foreach (TreeListNode child in node.Nodes) Forget(child);
            if (_focused == node) SetFocused(View.SelectedNode == null ? null : (TreeListNode)View.SelectedNode.Tag);
        }

        private bool MayFocus(TreeListNode node)
        {
            BeforeFocusNodeEventArgs args = new BeforeFocusNodeEventArgs(_focused, node);
            if (BeforeFocusNode != null) BeforeFocusNode(this, args);
            return args.CanFocus;
        }

        private void View_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (!_selecting) e.Cancel = !MayFocus((TreeListNode)e.Node.Tag);
        }

        private void View_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!_selecting) SetFocused(e.Node == null ? null : (TreeListNode)e.Node.Tag);
        }

        private void SetFocused(TreeListNode node)
        {
            if (node == _focused) return;
            TreeListNode old = _focused;
            _focused = node;
            if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, node));
        }
    }
}
