// Stand-in for the host platform's error dialog (Beldavia.Common.Exception.UI.ErrorDialog).
using System.Drawing;
using System.Windows.Forms;

namespace Beldavia.Common.Exception.UI
{
    public partial class ErrorDialog : Form
    {
        private readonly TextBox _text = new TextBox();
        private System.Exception _exception;

        public ErrorDialog()
        {
            Text = "Error";
            Size = new Size(600, 300);
            _text.Multiline = true;
            _text.ReadOnly = true;
            _text.ScrollBars = ScrollBars.Both;
            _text.Dock = DockStyle.Fill;
            Controls.Add(_text);
        }

        /// <summary>Shows the error of an exception over the owner window.</summary>
        public static void ShowException(IWin32Window owner, System.Exception exception)
        {
            using (ErrorDialog dialog = new ErrorDialog())
            {
                dialog.Exception = exception;
                dialog.ShowDialog(owner);
            }
        }

        public System.Exception Exception
        {
            get { return _exception; }
            set { _exception = value; _text.Text = value == null ? string.Empty : value.Message + "\r\n\r\n" + value; }
        }
    }
}
