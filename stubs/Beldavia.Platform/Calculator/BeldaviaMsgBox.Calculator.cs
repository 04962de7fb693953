// Stand-in for the host platform's message box (Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox):
// the ShowMessage overloads the criticality calculator calls.
using System.Windows.Forms;

namespace Beldavia.Common.BeldaviaMsgBox
{
    public partial class BeldaviaMsgBox
    {
        /// <summary>An information box with an OK button.</summary>
        public static DialogResult ShowMessage(string text, string caption)
        {
            return ShowMessage(text, caption, MessageBoxButtons.OK);
        }

        /// <summary>An information box with the given buttons, the first of them focused.</summary>
        public static DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons)
        {
            return ShowMessage(text, caption, buttons, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }
    }
}
