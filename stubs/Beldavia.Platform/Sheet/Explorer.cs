// Stand-in for the host platform's record explorer (Beldavia.Registry.Explorer.UI): a tree whose
// roots are the records it is given; under each record node are the records linked to it as
// successors (grouped under one node per family when ShowFamilyNodes), loaded from the store when
// the node is first expanded. Selecting a record node raises BeforeEntitySelected (which may cancel)
// and EntitySelected; FilterFamilies and FilterEntities let the page narrow what a node shows;
// ShowContextMenu is what a right-click does (pages override it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.Registry.Explorer.UI
{
    using Relationship = Beldavia.Core.DataManager.Relationship;
    /// <summary>A node of the explorer's tree.</summary>
    public abstract partial class ExplorerNode : TreeNode
    {
        protected ExplorerNode(string text) : base(text) { }

        internal ExplorerControl Explorer { get { return TreeView == null ? null : TreeView.Parent as ExplorerControl; } }

        /// <summary>A copy of the node (not in a tree), without its children.</summary>
        public ExplorerNode CopyNode()
        {
            ExplorerNode copy = Copy();
            copy.Text = Text;
            copy.ImageIndex = ImageIndex;
            copy.SelectedImageIndex = SelectedImageIndex;
            return copy;
        }

        /// <summary>A copy of the node with copies of the child nodes loaded so far.</summary>
        public ExplorerNode CopyBranch()
        {
            ExplorerNode copy = CopyNode();
            copy.Nodes.Clear();
            foreach (TreeNode child in Nodes)
                copy.Nodes.Add(child is ExplorerNode ? ((ExplorerNode)child).CopyBranch() : new TreeNode(child.Text));
            return copy;
        }

        internal abstract ExplorerNode Copy();

        internal virtual void LoadChildren() { }
    }

    /// <summary>The node of a family under a record node (when the explorer shows family nodes).</summary>
    public partial class FamilyNode : ExplorerNode
    {
        internal FamilyNode(EntityFamily family) : base(family.Caption) { Family = family; }
        public EntityFamily Family { get; private set; }
        internal override ExplorerNode Copy() { return new FamilyNode(Family); }
    }

    /// <summary>The node of a record; its children are loaded when it is first expanded.</summary>
    public partial class EntityNode : ExplorerNode
    {
        private const string Pending = "...";

        public EntityNode(Entity entity) : base(entity.Caption)
        {
            Entity = entity;
            Nodes.Add(Pending);
        }

        public Entity Entity { get; private set; }

        internal override ExplorerNode Copy() { return new EntityNode(Entity); }

        internal bool Loaded { get { return !(Nodes.Count == 1 && Nodes[0].Text == Pending && !(Nodes[0] is ExplorerNode)); } }

        internal override void LoadChildren()
        {
            if (!Loaded) ReloadChildren();
        }

        /// <summary>Reads the node's linked records again and rebuilds its child nodes.</summary>
        public void ReloadChildren()
        {
            ExplorerControl explorer = Explorer;
            Text = Entity.Caption;
            Nodes.Clear();
            if (explorer == null) return;
            explorer.FillChildren(this);
        }

        /// <summary>Links a stored record under this node's record (through the relationship family that links their families), writes the link and shows it.</summary>
        public void LinkExistingEntity(Entity related, bool selectAfter)
        {
            RelationshipDefinition definition = null;
            foreach (RelationshipDefinition d in Entity.Family.Successors)
                if (d.SuccessorFamily == related.Family) { definition = d; break; }
            if (definition == null)
                throw new Beldavia.Core.Internals.BeldaviaException(string.Format("No relationship links {0} to {1}.", Entity.Family.ID, related.Family.ID));
            Relationship.NewRelationship(Entity.ApplicationUser, definition.RelationshipFamily.Key, Entity, related).Update();
            ReloadChildren();
            Expand();
            if (selectAfter)
                foreach (TreeNode node in Explorer.AllNodes(Nodes))
                    if (node is EntityNode && ((EntityNode)node).Entity.Key == related.Key) { TreeView.SelectedNode = node; break; }
        }
    }

    public partial class ExplorerNodeCollection : CollectionBase
    {
        public void Add(ExplorerNode node) { List.Add(node); }
        public ExplorerNode this[int index] { get { return (ExplorerNode)List[index]; } }
    }

    public partial class EntitySelectionCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        public EntitySelectionCancelEventArgs(Entity entity) { Entity = entity; }
        public Entity Entity { get; private set; }
    }

    /// <summary>The families whose records a node shows: empty shows every linked family; families put in (key, family) show only those.</summary>
    public partial class FilterFamiliesEventArgs : EventArgs
    {
        private readonly Hashtable _collection = new Hashtable();
        public Hashtable Collection { get { return _collection; } }
    }

    public delegate void FilterFamiliesEventHandler(object sender, FilterFamiliesEventArgs e);

    /// <summary>The record nodes about to be shown under the parent's node; those left in Collection are shown.</summary>
    public partial class FilterEntitiesEventArgs : EventArgs
    {
        public FilterEntitiesEventArgs(Entity parent, ExplorerNodeCollection collection)
        {
            Parent = parent;
            Collection = collection;
        }

        public Entity Parent { get; private set; }
        public ExplorerNodeCollection Collection { get; private set; }
    }

    public delegate void FilterEntitiesEventHandler(FilterEntitiesEventArgs e);

    /// <summary>The images of the families' nodes.</summary>
    public partial class FamilyImageListControl
    {
        /// <summary>Asks the page for the image of a family's nodes (index stays as given when it has none).</summary>
        public delegate void CustomImageIndexRequestedHandler(object sender, string familyId, ref int index);

        public FamilyImageListControl(RenderingInfoReader reader, ImageList imageList, int defaultImageIndex, int defaultSelectedImageIndex)
        {
            ImageList = imageList;
            DefaultImageIndex = defaultImageIndex;
        }

        public ImageList ImageList { get; private set; }
        public int DefaultImageIndex { get; private set; }
    }

    public partial class ExplorerControl : UserControl
    {
        public delegate void BeforeEntitySelectedEventHandler(object sender, EntitySelectionCancelEventArgs e);
        public delegate void EntitySelectedEventHandler(object sender, Entity entity);

        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        protected ImageList imageList = new ImageList();
        protected MenuItem viewMenu = new MenuItem("View");
        protected FamilyImageListControl familyImageList;
        protected Label LoadingLabel = new Label { Text = "Loading...", Dock = DockStyle.Top, Visible = false };
        protected ApplicationUser user;
        protected ExplorerNode _nodeToCopy;
        protected ExplorerNode _nodeToCut;
        /// <summary>True while the page changes many nodes: selections then raise no events.</summary>
        protected bool _suspendUpdates;
        /// <summary>True when the records given come with their links loaded: a node then reads stored links only on its first load.</summary>
        protected bool _preloadedMode;
        private readonly HashSet<Entity> _linksRead = new HashSet<Entity>();
        private EntitySession _session;

        public ExplorerControl()
        {
            ShowFamilyNodes = true;
            _tree.ImageList = imageList;
            _tree.BeforeExpand += delegate (object sender, TreeViewCancelEventArgs e)
            {
                ExplorerNode node = e.Node as ExplorerNode;
                if (node != null) node.LoadChildren();
            };
            _tree.BeforeSelect += OnBeforeSelect;
            _tree.AfterSelect += OnAfterSelect;
            _tree.NodeMouseClick += delegate (object sender, TreeNodeMouseClickEventArgs e)
            {
                if (e.Button != MouseButtons.Right) return;
                _tree.SelectedNode = e.Node;
                if (_tree.SelectedNode == e.Node) ShowContextMenu(e.Node, e.Location);
            };
            MenuItem familyNodes = new MenuItem("Show Family Nodes");
            familyNodes.Click += delegate { ShowFamilyNodes = !ShowFamilyNodes; ReloadTree(); };
            viewMenu.MenuItems.Add(familyNodes);
            viewMenu.MenuItems.Add(new MenuItem("Expand All", delegate { _tree.ExpandAll(); }));
            viewMenu.MenuItems.Add(new MenuItem("Collapse All", delegate { _tree.CollapseAll(); }));
            viewMenu.Popup += delegate { familyNodes.Checked = ShowFamilyNodes; };
            Controls.Add(_tree);
            Controls.Add(LoadingLabel);
        }

        #region Events

        public event BeforeEntitySelectedEventHandler BeforeEntitySelected;
        public event EntitySelectedEventHandler EntitySelected;
        public event FilterFamiliesEventHandler FilterFamilies;
        public event FilterEntitiesEventHandler FilterEntities;
        public event FamilyImageListControl.CustomImageIndexRequestedHandler CustomImageIndexRequestedHandler;

        private void OnBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            EntityNode node = e.Node as EntityNode;
            if (_suspendUpdates || node == null || BeforeEntitySelected == null) return;
            EntitySelectionCancelEventArgs args = new EntitySelectionCancelEventArgs(node.Entity);
            BeforeEntitySelected(this, args);
            e.Cancel = args.Cancel;
        }

        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            EntityNode node = e.Node as EntityNode;
            if (!_suspendUpdates && node != null && EntitySelected != null) EntitySelected(this, node.Entity);
        }

        #endregion

        #region Properties

        protected TreeView TreeView { get { return _tree; } }

        public bool OverrideBeldaviaStyle { get; set; }
        public bool ShowFamilyNodes { get; set; }
        public bool HideDefaultMenus { get; set; }
        public bool ShowApplyFilter { get; set; }
        public bool SwitchDefaultExplorer { get; set; }

        /// <summary>What the datasheet shown beside the tree uses to drive it (the stand-in's datasheets set none).</summary>
        public object Controller { get; set; }

        public ApplicationUser User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>The session the tree's records are loaded in.</summary>
        public EntitySession CurrentSession
        {
            get
            {
                if (_session == null) _session = new EntitySession(user ?? Beldavia.Registry.Framework.BeldaviaApplicationContext.Current.User);
                return _session;
            }
        }

        #endregion

        #region Loading

        public void LoadTree(Entity entity)
        {
            LoadTree(new[] { entity });
        }

        /// <summary>Shows the records as the tree's roots (in their session) and selects the first.</summary>
        public void LoadTree(Entity[] entities)
        {
            if (entities.Length > 0 && entities[0].Session != null) _session = entities[0].Session;
            if (user == null && entities.Length > 0) user = entities[0].ApplicationUser;
            _linksRead.Clear();
            _tree.BeginUpdate();
            try
            {
                _tree.Nodes.Clear();
                foreach (Entity entity in entities) _tree.Nodes.Add(MakeNode(entity));
            }
            finally { _tree.EndUpdate(); }
            if (_tree.Nodes.Count > 0) _tree.SelectedNode = _tree.Nodes[0];
        }

        /// <summary>As LoadTree(entities); the stand-in's explorers follow every relationship, whatever the explorer definition.</summary>
        public void LoadTree(CatalogItem explorer, Entity[] entities)
        {
            LoadTree(entities);
        }

        /// <summary>Shows the stored records with these keys (loaded in the current session).</summary>
        public void LoadTree(CatalogItem explorer, long[] entityKeys)
        {
            List<Entity> entities = new List<Entity>();
            foreach (long key in entityKeys) entities.Add(Entity.ExistingEntity(CurrentSession, key));
            LoadTree(explorer, entities.ToArray());
        }

        /// <summary>Adds the record as one more root and selects it.</summary>
        public void AddToTree(Entity entity)
        {
            EntityNode node = MakeNode(entity);
            _tree.Nodes.Add(node);
            _tree.SelectedNode = node;
        }

        private void ReloadTree()
        {
            List<Entity> roots = new List<Entity>();
            foreach (TreeNode node in _tree.Nodes) if (node is EntityNode) roots.Add(((EntityNode)node).Entity);
            LoadTree(roots.ToArray());
        }

        private EntityNode MakeNode(Entity entity)
        {
            EntityNode node = new EntityNode(entity);
            node.ImageIndex = node.SelectedImageIndex = ImageIndexOf(entity.Family.ID);
            return node;
        }

        private int ImageIndexOf(string familyId)
        {
            int index = familyImageList != null ? familyImageList.DefaultImageIndex : 0;
            if (CustomImageIndexRequestedHandler != null) CustomImageIndexRequestedHandler(this, familyId, ref index);
            return index;
        }

        /// <summary>Builds the child nodes of a record node: its successors, by the page's filters, sorted by text.</summary>
        internal void FillChildren(EntityNode parent)
        {
            Entity entity = parent.Entity;
            if (!entity.IsNew && (!_preloadedMode || _linksRead.Add(entity))) entity.LoadSuccessorRelationships(true);
            FilterFamiliesEventArgs families = new FilterFamiliesEventArgs();
            if (FilterFamilies != null) FilterFamilies(parent, families);
            ExplorerNodeCollection children = new ExplorerNodeCollection();
            List<long> seen = new List<long>();
            foreach (Relationship link in entity.SuccessorRelationships)
            {
                Entity child = link.Successor;
                if (families.Collection.Count > 0 && !families.Collection.ContainsKey(child.Family.Key)) continue;
                if (child.Key != 0 && seen.Contains(child.Key)) continue;
                seen.Add(child.Key);
                children.Add(MakeNode(child));
            }
            if (FilterEntities != null) FilterEntities(new FilterEntitiesEventArgs(entity, children));
            List<ExplorerNode> sorted = new List<ExplorerNode>();
            foreach (ExplorerNode node in children) sorted.Add(node);
            sorted.Sort((a, b) => string.Compare(a.Text, b.Text, StringComparison.CurrentCulture));
            foreach (ExplorerNode node in sorted)
            {
                EntityNode child = node as EntityNode;
                if (!ShowFamilyNodes || child == null) { parent.Nodes.Add(node); continue; }
                FamilyNode group = null;
                foreach (TreeNode existing in parent.Nodes)
                    if (existing is FamilyNode && ((FamilyNode)existing).Family == child.Entity.Family) group = (FamilyNode)existing;
                if (group == null)
                {
                    group = new FamilyNode(child.Entity.Family);
                    group.ImageIndex = group.SelectedImageIndex = node.ImageIndex;
                    parent.Nodes.Add(group);
                }
                group.Nodes.Add(node);
            }
        }

        /// <summary>Expands the root nodes.</summary>
        public void ExpandRootRelatedEntities()
        {
            foreach (TreeNode node in _tree.Nodes) node.Expand();
        }

        /// <summary>Reads the selected record node's linked records again.</summary>
        public void ReloadSelectedNode()
        {
            EntityNode node = _tree.SelectedNode as EntityNode;
            if (node == null) return;
            node.ReloadChildren();
            node.Expand();
        }

        /// <summary>
        /// Opens the tree along a path and selects its end. The path lists keys from the node to
        /// select upwards (a record key, the key of its family's node, its parent record's key ...)
        /// up to a node in the tree, whose children are read again; with no path, the record with
        /// the key selectKey is looked for level by level from the roots.
        /// </summary>
        public void ExpandTree(long[] path, long? selectKey, bool reloadTree)
        {
            if (reloadTree) ReloadTree();
            TreeNode target = null;
            if (path != null && path.Length > 0)
            {
                int start = path.Length - 1;
                TreeNode node = null;
                for (; start >= 0 && node == null; start--) node = FindNode(_tree.Nodes, path[start]);
                for (int i = start; i >= 0 && node != null; i--)
                {
                    if (node is EntityNode) ((EntityNode)node).ReloadChildren();
                    node.Expand();
                    TreeNode next = null;
                    foreach (TreeNode child in node.Nodes) if (KeyOf(child) == path[i]) next = child;
                    node = next ?? node;
                }
                target = node;
            }
            else if (selectKey.HasValue)
            {
                Queue<TreeNode> queue = new Queue<TreeNode>();
                foreach (TreeNode root in _tree.Nodes) queue.Enqueue(root);
                for (int visited = 0; queue.Count > 0 && target == null && visited < 1000; visited++)
                {
                    TreeNode node = queue.Dequeue();
                    if (KeyOf(node) == selectKey.Value && node is EntityNode) { target = node; break; }
                    if (node is ExplorerNode) ((ExplorerNode)node).LoadChildren();
                    foreach (TreeNode child in node.Nodes) queue.Enqueue(child);
                }
            }
            if (target != null)
            {
                for (TreeNode up = target.Parent; up != null; up = up.Parent) up.Expand();
                target.EnsureVisible();
                _tree.SelectedNode = target;
            }
        }

        private static long KeyOf(TreeNode node)
        {
            return node is EntityNode ? ((EntityNode)node).Entity.Key : node is FamilyNode ? ((FamilyNode)node).Family.Key : -1;
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, long key)
        {
            foreach (TreeNode node in nodes)
            {
                if (node is EntityNode && ((EntityNode)node).Entity.Key == key) return node;
                TreeNode found = FindNode(node.Nodes, key);
                if (found != null) return found;
            }
            return null;
        }

        internal IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes)) yield return child;
            }
        }

        #endregion

        #region Selection and helpers

        /// <summary>The record of the selected node; null when none (or a family node) is selected.</summary>
        public Entity SelectedEntity()
        {
            EntityNode node = _tree.SelectedNode as EntityNode;
            return node == null ? null : node.Entity;
        }

        /// <summary>The record of the first root node; null for an empty tree.</summary>
        public Entity FindRootEntity()
        {
            return _tree.Nodes.Count > 0 && _tree.Nodes[0] is EntityNode ? ((EntityNode)_tree.Nodes[0]).Entity : null;
        }

        /// <summary>A right-click on a node: the default menu (View, Refresh) unless HideDefaultMenus.</summary>
        protected virtual void ShowContextMenu(TreeNode node, Point pt)
        {
            if (HideDefaultMenus) return;
            ContextMenu menu = new ContextMenu();
            menu.MenuItems.Add(viewMenu.CloneMenu());
            menu.MenuItems.Add(new MenuItem("Refresh", delegate { ReloadSelectedNode(); }));
            menu.Show(_tree, pt);
        }

        protected void BeginUpdateTreeView() { _tree.BeginUpdate(); }
        protected void EndUpdateTreeView() { _tree.EndUpdate(); }
        protected void SetWaitCursor() { Cursor.Current = Cursors.WaitCursor; }
        protected void SetDefaultCursor() { Cursor.Current = Cursors.Default; }

        #endregion
    }
}
