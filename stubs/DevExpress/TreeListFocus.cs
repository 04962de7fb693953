// Stand-in for DevExpress.XtraTreeList: the first node appended to a tree with no focused node is
// focused (without BeforeFocusNode, as there is no node to leave); the tree's mouse buttons reach
// the TreeList's own mouse events, and a right click focuses the node under the mouse first.
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public partial class TreeList
    {
        private void FocusFirstNode(TreeListNode node)
        {
            _selecting = true;
            try { View.SelectedNode = node.View; }
            finally { _selecting = false; }
            SetFocused(node);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != View) return;
            View.MouseDown += delegate(object sender, MouseEventArgs m)
            {
                if (m.Button == MouseButtons.Right && View.GetNodeAt(m.Location) != null) View.SelectedNode = View.GetNodeAt(m.Location);
                OnMouseDown(m);
            };
            View.MouseUp += delegate(object sender, MouseEventArgs m) { OnMouseUp(m); };
        }
    }
}
