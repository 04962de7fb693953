// Stand-in for the host platform's family chooser (Beldavia.Registry.Datasheet.UI.SelectEntityFamilyForm):
// a dialog listing the entity families (or the ones given) in a FamilySelection; OK with a family chosen.
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Common.FamilySelection.UI;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.Registry.Datasheet.UI
{
    public partial class SelectEntityFamilyForm : Form
    {
        private readonly FamilySelection _families = new FamilySelection { Dock = DockStyle.Fill };

        /// <param name="families">The keys of the families offered; null: every entity family.</param>
        public SelectEntityFamilyForm(ApplicationUser user, long[] families)
        {
            Text = "Select Family";
            Size = new Size(360, 420);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = false };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            _families.User = user;
            _families.FamilySubset = families;
            _families.SelectedItemChanged += delegate { ok.Enabled = _families.SelectedItem != null; };
            Controls.Add(_families);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            _families.Refresh();
        }

        public FamilySelection FamilySelectionControl { get { return _families; } }
    }
}
