// Stand-in for the host platform's catalog browser (Beldavia.Registry.Catalog.Control.
// CatalogDialogForm, Beldavia.Registry.Catalog.DataClasses.ActionType) and its query picker
// (Beldavia.Registry.Query.QueryConfigForm): the catalog's folder tree on the left, the items of the
// chosen folder (of the kinds asked for) on the right; OK hands back the chosen item.
using System;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Core.Catalog.DataClasses;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Registry.Catalog.DataClasses;

namespace Beldavia.Registry.Catalog.DataClasses
{
    /// <summary>What the dialog is for: Single picks one item.</summary>
    public enum ActionType { Single }
}

namespace Beldavia.Registry.Catalog.Control
{
    public partial class CatalogDialogForm : BeldaviaForm
    {
        private readonly TreeView _folders = new TreeView();
        private readonly ListView _items = new ListView();
        private readonly Button _ok = new Button();
        private readonly Button _cancel = new Button();
        private CatalogManager _manager;
        private Folder _folder;

        public CatalogDialogForm()
        {
            Text = "Catalog";
            Size = new Size(640, 440);
            StartPosition = FormStartPosition.CenterParent;
            CatalogItemTypes = new CatalogItemType[0];
            _folders.Dock = DockStyle.Left;
            _folders.Width = 240;
            _folders.HideSelection = false;
            _folders.AfterSelect += delegate { ShowItems(); };
            _items.Dock = DockStyle.Fill;
            _items.View = View.List;
            _items.MultiSelect = false;
            _items.HideSelection = false;
            _items.SelectedIndexChanged += delegate { _ok.Enabled = _items.SelectedItems.Count > 0; };
            _items.ItemActivate += delegate { DialogResult = DialogResult.OK; };
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            _ok.Text = "OK";
            _ok.Location = new Point(440, 8);
            _ok.Enabled = false;
            _ok.DialogResult = DialogResult.OK;
            _cancel.Text = "Cancel";
            _cancel.Location = new Point(530, 8);
            _cancel.DialogResult = DialogResult.Cancel;
            bottom.Controls.Add(_ok);
            bottom.Controls.Add(_cancel);
            Controls.Add(_items);
            Controls.Add(_folders);
            Controls.Add(bottom);
            AcceptButton = _ok;
            CancelButton = _cancel;
        }

        public void Initialize(ApplicationUser user, CatalogManager manager)
        {
            _manager = manager;
        }

        public string Title { get { return Text; } set { Text = value; } }
        /// <summary>The kinds of items listed; none: every kind.</summary>
        public CatalogItemType[] CatalogItemTypes { get; set; }
        public CatalogItemType CatalogItemType { get; set; }
        public ActionType SetActionType { get; set; }

        /// <summary>The folder shown: set before showing to open the dialog on it.</summary>
        public Folder Folder
        {
            get { return _folders.SelectedNode == null ? _folder : (Folder)_folders.SelectedNode.Tag; }
            set { _folder = value; }
        }

        /// <summary>The chosen item; null when none is chosen.</summary>
        public CatalogItem CatalogItem
        {
            get { return _items.SelectedItems.Count == 0 ? null : (CatalogItem)_items.SelectedItems[0].Tag; }
        }

        /// <summary>Selects the item with this catalog path (or ID) once the dialog shows.</summary>
        protected string ItemToSelect { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_manager == null) _manager = new CatalogManager(null);
            Folder root = _manager.FindFolderByPath(string.Empty);
            string open = _folder != null ? _folder.Path : ItemToSelect != null && _manager.FindItemByPath(ItemToSelect) != null
                ? ItemToSelect.Substring(0, ItemToSelect.LastIndexOfAny(new char[] { '\\', '/' })) : string.Empty;
            _folders.BeginUpdate();
            TreeNode opened = null;
            foreach (Folder folder in root.Children) _folders.Nodes.Add(Node(folder, open, ref opened));
            _folders.EndUpdate();
            if (opened == null) return;
            _folders.SelectedNode = opened;
            opened.EnsureVisible();
        }

        private TreeNode Node(Folder folder, string open, ref TreeNode opened)
        {
            TreeNode node = new TreeNode(folder.ID);
            node.Tag = folder;
            foreach (Folder child in folder.Children) node.Nodes.Add(Node(child, open, ref opened));
            if (string.Equals(folder.Path, open, StringComparison.OrdinalIgnoreCase)) opened = node;
            return node;
        }

        private void ShowItems()
        {
            _items.Items.Clear();
            Folder folder = (Folder)_folders.SelectedNode.Tag;
            foreach (CatalogItem item in folder.CatalogItems)
            {
                if (CatalogItemTypes.Length > 0 && Array.IndexOf(CatalogItemTypes, item.Type) < 0) continue;
                ListViewItem entry = _items.Items.Add(item.ID);
                entry.Tag = item;
                if (ItemToSelect != null && (string.Equals(item.Path, ItemToSelect, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(item.ID, ItemToSelect, StringComparison.OrdinalIgnoreCase))) entry.Selected = true;
            }
            _ok.Enabled = _items.SelectedItems.Count > 0;
        }
    }
}

namespace Beldavia.Registry.Query
{
    /// <summary>Picks the saved query a module's setting names (QueryToSelect: the one chosen at first).</summary>
    public partial class QueryConfigForm : Beldavia.Registry.Catalog.Control.CatalogDialogForm
    {
        public QueryConfigForm(ApplicationUser user, string moduleName)
        {
            Initialize(user, new CatalogManager(user));
            CatalogItemTypes = new CatalogItemType[] { CatalogItemType.Query };
            CatalogItemType = CatalogItemType.Query;
            Title = moduleName + " Query";
        }

        public string QueryToSelect { get { return ItemToSelect; } set { ItemToSelect = value; } }

        /// <summary>The catalog path of the chosen query; empty when none is chosen.</summary>
        public string QueryPath { get { return CatalogItem == null ? string.Empty : CatalogItem.Path; } }
    }
}
