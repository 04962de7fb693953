// Stand-in for the host platform's Send To menu (Beldavia.Common.SendTo.SendToManager): sends a page's
// link. Mail Recipient writes a message holding the link to the data folder's Outbox folder (one
// .eml file a message); Desktop writes an Internet shortcut to the link on the user's desktop;
// Clipboard copies the link.
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Platform;

namespace Beldavia.Common.SendTo
{
    public static partial class SendToManager
    {
        /// <summary>Shows the Send To menu for the link at the point of the control.</summary>
        public static void ShowMenu(Control parent, Point position, ApplicationUser user, string url, string title)
        {
            ContextMenu menu = new ContextMenu(CreateMenuItems(user, url, title));
            menu.Show(parent, position);
        }

        /// <summary>The Send To menu's items for the link, titled as given.</summary>
        public static MenuItem[] CreateMenuItems(ApplicationUser user, string url, string title)
        {
            return new MenuItem[]
            {
                new MenuItem("Mail Recipient...", delegate { Mail(user, url, title); }),
                new MenuItem("Desktop (create shortcut)", delegate { Shortcut(url, title); }),
                new MenuItem("Clipboard", delegate { Clipboard.SetText(url); })
            };
        }

        private static void Mail(ApplicationUser user, string url, string title)
        {
            string to = Ask("Send " + title + " to (e-mail address):");
            if (string.IsNullOrEmpty(to)) return;
            string folder = Path.Combine(HostSettings.DataFolder, "Outbox");
            Directory.CreateDirectory(folder);
            StringBuilder message = new StringBuilder();
            message.Append("From: ").Append(user == null ? string.Empty : user.UserID).Append("\r\n");
            message.Append("To: ").Append(to).Append("\r\n");
            message.Append("Subject: ").Append(title).Append("\r\n");
            message.Append("Date: ").Append(DateTime.Now.ToString("r")).Append("\r\n");
            message.Append("Content-Type: text/plain; charset=utf-8\r\n\r\n");
            message.Append(title).Append("\r\n").Append(url).Append("\r\n");
            File.WriteAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".eml"), message.ToString());
        }

        private static void Shortcut(string url, string title)
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            Directory.CreateDirectory(folder);
            string name = title;
            foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
            File.WriteAllText(Path.Combine(folder, name + ".url"), "[InternetShortcut]\r\nURL=" + url + "\r\n");
        }

        /// <summary>Asks for a line of text; null when cancelled.</summary>
        private static string Ask(string prompt)
        {
            using (Form form = new Form())
            {
                form.Text = "Send To";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ClientSize = new Size(360, 90);
                Label label = new Label { Text = prompt, Location = new Point(8, 8), Size = new Size(344, 18) };
                TextBox box = new TextBox { Location = new Point(8, 28), Width = 344 };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(196, 58) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(277, 58) };
                form.Controls.AddRange(new Control[] { label, box, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog() == DialogResult.OK ? box.Text.Trim() : null;
            }
        }
    }
}
