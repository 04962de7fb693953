// Stand-in for the host platform's records and explorer: a deleted record leaves every explorer
// tree that shows it (Entity.Deleted is raised by the update that deletes it).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Beldavia.Core.DataManager;

namespace Beldavia.Core.DataManager
{
    public partial class Entity
    {
        internal static event Action<Entity> Deleted;

        internal static void RaiseDeleted(Entity entity)
        {
            Action<Entity> handler = Deleted;
            if (handler != null) handler(entity);
        }
    }
}

namespace Beldavia.Registry.Explorer.UI
{
    public partial class ExplorerControl
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Entity.Deleted += RemoveDeleted;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            Entity.Deleted -= RemoveDeleted;
            base.OnHandleDestroyed(e);
        }

        private void RemoveDeleted(Entity deleted)
        {
            if (deleted.Key == 0) return;
            foreach (TreeNode node in new List<TreeNode>(AllNodes(TreeView.Nodes)))
                if (node is EntityNode && ((EntityNode)node).Entity.Key == deleted.Key && node.TreeView != null) node.Remove();
        }
    }
}
