// Stand-in for the host platform's message box (Beldavia.Common.BeldaviaMsgBox): a modal
// Windows Forms dialog with the text, an icon and the requested buttons; it returns the button
// the user pressed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Beldavia.Common.BeldaviaMsgBox
{
    /// <summary>The buttons a message box shows; combine with |.</summary>
    [Flags]
    public enum BeldaviaMsgBoxButtons
    {
        OK = 1, Cancel = 2, Yes = 4, No = 8, YesAll = 16, NoAll = 32, Save = 64, Undo = 128,
        OKOnly = OK,
        OKCancel = OK | Cancel,
        Ok_Cancel = OK | Cancel,
        YesNo = Yes | No,
        YesNoCancel = Yes | No | Cancel,
        YesNoYesAllNoNoAll = Yes | YesAll | No | NoAll,
        YesYesAllNoNoAll = Yes | YesAll | No | NoAll
    }

    public enum BeldaviaMsgBoxIcon
    {
        None, Information, Question, Warning, Exclamation, Error, Critical, Stop,
        WARNING = Warning, MSQ = Question
    }

    /// <summary>
    /// A button: the one pressed (the result of Show) or the one to start focused (an argument of
    /// Show). The first button (Button1, FirstButton, Primary, Left) is Yes and the third (Button3)
    /// is No, as in a Yes/No/Cancel box; None and Application leave the first shown button focused.
    /// </summary>
    public enum BeldaviaMsgBoxButton
    {
        None, OK, Cancel, Yes, No, YesAll, NoAll, Save, Undo, Application,
        YesToAll = YesAll,
        Button1 = Yes, BUTTON1 = Yes, FirstButton = Yes, Primary = Yes, Left = Yes,
        Button3 = No
    }

    public partial class BeldaviaMsgBox : Form
    {
        private static readonly BeldaviaMsgBoxButton[] Order =
        {
            BeldaviaMsgBoxButton.Yes, BeldaviaMsgBoxButton.YesAll, BeldaviaMsgBoxButton.No, BeldaviaMsgBoxButton.NoAll,
            BeldaviaMsgBoxButton.OK, BeldaviaMsgBoxButton.Save, BeldaviaMsgBoxButton.Undo, BeldaviaMsgBoxButton.Cancel
        };
        private static readonly string[] Captions = { "Yes", "Yes to All", "No", "No to All", "OK", "Save", "Undo", "Cancel" };

        private BeldaviaMsgBoxButton _result = BeldaviaMsgBoxButton.None;

        private BeldaviaMsgBox(string text, string caption, BeldaviaMsgBoxButtons buttons, BeldaviaMsgBoxIcon icon, int width, BeldaviaMsgBoxButton defaultButton)
        {
            Text = caption ?? string.Empty;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            PictureBox picture = new PictureBox();
            picture.SetBounds(12, 12, 32, 32);
            Icon systemIcon = IconFor(icon);
            if (systemIcon != null) picture.Image = systemIcon.ToBitmap();
            Controls.Add(picture);

            int textWidth = Math.Max(width, 250);
            Label label = new Label();
            label.Text = text ?? string.Empty;
            label.Size = TextRenderer.MeasureText(label.Text, label.Font, new Size(textWidth, 0), TextFormatFlags.WordBreak);
            label.Location = new Point(56, 12);
            Controls.Add(label);
            int top = Math.Max(label.Height, 32) + 24;

            FlowLayoutPanel row = new FlowLayoutPanel();
            row.FlowDirection = FlowDirection.RightToLeft;
            row.SetBounds(12, top, textWidth + 44, 32);
            List<Button> shown = new List<Button>();
            for (int i = 0; i < Order.Length; i++)
            {
                BeldaviaMsgBoxButton kind = Order[i];
                if ((buttons & FlagFor(kind)) == 0) continue;
                Button button = new Button();
                button.Text = Captions[i];
                BeldaviaMsgBoxButton pressed = kind;
                button.Click += delegate { _result = pressed; Close(); };
                shown.Add(button);
                if (kind == defaultButton) AcceptButton = button;
                if (kind == BeldaviaMsgBoxButton.Cancel) CancelButton = button;
            }
            if (shown.Count == 0)
            {
                Button ok = new Button();
                ok.Text = "OK";
                ok.Click += delegate { _result = BeldaviaMsgBoxButton.OK; Close(); };
                shown.Add(ok);
            }
            if (AcceptButton == null) AcceptButton = shown[0];
            for (int i = shown.Count - 1; i >= 0; i--) row.Controls.Add(shown[i]);
            Controls.Add(row);
            ClientSize = new Size(textWidth + 68, top + 44);
            ActiveControl = (Control)AcceptButton;
        }

        public static BeldaviaMsgBoxButton Show(string text, string caption)
        {
            return Show(null, text, caption, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.None, 0, BeldaviaMsgBoxButton.None);
        }

        public static BeldaviaMsgBoxButton Show(string text, string caption, BeldaviaMsgBoxButtons buttons, BeldaviaMsgBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, 0, BeldaviaMsgBoxButton.None);
        }

        public static BeldaviaMsgBoxButton Show(string text, string caption, BeldaviaMsgBoxButtons buttons, BeldaviaMsgBoxIcon icon, int width, BeldaviaMsgBoxButton defaultButton)
        {
            return Show(null, text, caption, buttons, icon, width, defaultButton);
        }

        public static BeldaviaMsgBoxButton Show(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.None, 0, BeldaviaMsgBoxButton.None);
        }

        public static BeldaviaMsgBoxButton Show(IWin32Window owner, string text, string caption, BeldaviaMsgBoxButtons buttons, BeldaviaMsgBoxIcon icon, int width)
        {
            return Show(owner, text, caption, buttons, icon, width, BeldaviaMsgBoxButton.None);
        }

        public static BeldaviaMsgBoxButton Show(IWin32Window owner, string text, string caption, BeldaviaMsgBoxButtons buttons, BeldaviaMsgBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, 0, BeldaviaMsgBoxButton.None);
        }

        /// <summary>Shows the box modally; width is the text width in pixels (at least 250).</summary>
        public static BeldaviaMsgBoxButton Show(IWin32Window owner, string text, string caption, BeldaviaMsgBoxButtons buttons, BeldaviaMsgBoxIcon icon, int width, BeldaviaMsgBoxButton defaultButton)
        {
            using (BeldaviaMsgBox box = new BeldaviaMsgBox(text, caption, buttons, icon, width, defaultButton))
            {
                box.ShowDialog(owner);
                return box._result;
            }
        }

        public static void ShowMessage(string text)
        {
            Show(null, text, string.Empty, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information, 0, BeldaviaMsgBoxButton.None);
        }

        /// <summary>The same box taking and returning the Windows Forms message box kinds.</summary>
        public static DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            BeldaviaMsgBoxButtons shown =
                buttons == MessageBoxButtons.OKCancel ? BeldaviaMsgBoxButtons.OKCancel :
                buttons == MessageBoxButtons.YesNo ? BeldaviaMsgBoxButtons.YesNo :
                buttons == MessageBoxButtons.YesNoCancel ? BeldaviaMsgBoxButtons.YesNoCancel : BeldaviaMsgBoxButtons.OK;
            BeldaviaMsgBoxIcon kind =
                icon == MessageBoxIcon.Information ? BeldaviaMsgBoxIcon.Information :
                icon == MessageBoxIcon.Question ? BeldaviaMsgBoxIcon.Question :
                icon == MessageBoxIcon.Warning ? BeldaviaMsgBoxIcon.Warning :
                icon == MessageBoxIcon.Error ? BeldaviaMsgBoxIcon.Error : BeldaviaMsgBoxIcon.None;
            BeldaviaMsgBoxButton first = shown == BeldaviaMsgBoxButtons.OK || shown == BeldaviaMsgBoxButtons.OKCancel ? BeldaviaMsgBoxButton.OK : BeldaviaMsgBoxButton.Yes;
            BeldaviaMsgBoxButton focused = defaultButton == MessageBoxDefaultButton.Button1 ? first
                : defaultButton == MessageBoxDefaultButton.Button2 ? (shown == BeldaviaMsgBoxButtons.OKCancel ? BeldaviaMsgBoxButton.Cancel : BeldaviaMsgBoxButton.No)
                : BeldaviaMsgBoxButton.Cancel;
            switch (Show(null, text, caption, shown, kind, 0, focused))
            {
                case BeldaviaMsgBoxButton.OK: return DialogResult.OK;
                case BeldaviaMsgBoxButton.Yes: return DialogResult.Yes;
                case BeldaviaMsgBoxButton.No: return DialogResult.No;
                case BeldaviaMsgBoxButton.Cancel: return DialogResult.Cancel;
                default: return DialogResult.None;
            }
        }

        private static BeldaviaMsgBoxButtons FlagFor(BeldaviaMsgBoxButton button)
        {
            switch (button)
            {
                case BeldaviaMsgBoxButton.OK: return BeldaviaMsgBoxButtons.OK;
                case BeldaviaMsgBoxButton.Cancel: return BeldaviaMsgBoxButtons.Cancel;
                case BeldaviaMsgBoxButton.Yes: return BeldaviaMsgBoxButtons.Yes;
                case BeldaviaMsgBoxButton.No: return BeldaviaMsgBoxButtons.No;
                case BeldaviaMsgBoxButton.YesAll: return BeldaviaMsgBoxButtons.YesAll;
                case BeldaviaMsgBoxButton.NoAll: return BeldaviaMsgBoxButtons.NoAll;
                case BeldaviaMsgBoxButton.Save: return BeldaviaMsgBoxButtons.Save;
                case BeldaviaMsgBoxButton.Undo: return BeldaviaMsgBoxButtons.Undo;
                default: return 0;
            }
        }

        private static Icon IconFor(BeldaviaMsgBoxIcon icon)
        {
            switch (icon)
            {
                case BeldaviaMsgBoxIcon.Information: return SystemIcons.Information;
                case BeldaviaMsgBoxIcon.Question: return SystemIcons.Question;
                case BeldaviaMsgBoxIcon.Warning:
                case BeldaviaMsgBoxIcon.Exclamation: return SystemIcons.Warning;
                case BeldaviaMsgBoxIcon.Error:
                case BeldaviaMsgBoxIcon.Critical:
                case BeldaviaMsgBoxIcon.Stop: return SystemIcons.Error;
                default: return null;
            }
        }
    }
}

namespace Beldavia.UserInterface.BeldaviaMsgBox { internal partial class NamespacePlaceholder { } }
