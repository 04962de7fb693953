// Stand-in for the host platform's error dialog (Beldavia.Common.Exception.UI.ErrorDialog): its
// OK button (also Escape) closes it.
using System;
using System.Windows.Forms;

namespace Beldavia.Common.Exception.UI
{
    public partial class ErrorDialog
    {
        protected override void OnLoad(EventArgs e)
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = ok;
            base.OnLoad(e);
        }
    }
}
