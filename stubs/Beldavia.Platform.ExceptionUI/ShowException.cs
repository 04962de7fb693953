// Stand-in for the host platform's error dialog (Beldavia.Common.Exception.UI.ErrorDialog): the
// static call that shows an exception.
using System.Windows.Forms;

namespace Beldavia.Common.Exception.UI
{
    public partial class ErrorDialog
    {
        /// <summary>Shows the exception in an error dialog owned by owner.</summary>
        public static void ShowException(IWin32Window owner, System.Exception exception)
        {
            using (ErrorDialog dialog = new ErrorDialog())
            {
                dialog.Exception = exception;
                dialog.ShowDialog(owner);
            }
        }
    }
}
