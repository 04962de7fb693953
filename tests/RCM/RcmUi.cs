using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Registry.Framework;

namespace Beldavia.Tests.RCM
{
    /// <summary>
    /// The RCM pages in a main window of their own: opens a link through a launcher, plays the user of the modal
    /// dialogs a job opens (each step runs in an idle turn on the newest visible form of its type), and keeps the
    /// links the pages navigate to (no launcher is registered in the tests, so each navigation is reported).
    /// </summary>
    public sealed class RcmUi : IDisposable
    {
        private readonly Queue<Func<bool>> _steps = new Queue<Func<bool>>();
        private bool _busy;

        public RcmUi()
        {
            Window = new MainFrameworkWindow();
            Window.NavigationFailed += (s, e) => Navigated.Add(e.Exception.Message.Replace("No launcher is registered for ", ""));
            Window.Show();
            Application.Idle += OnIdle;
        }

        public MainFrameworkWindow Window { get; private set; }
        public List<string> Navigated { get; } = new List<string>();
        public List<string> Messages { get; } = new List<string>();

        public ChildFrameworkWindow Open(IBeldaviaUrlLaunchable launcher, string url)
        {
            launcher.ProcessUrl(Window, url);
            Application.DoEvents();
            return Window.CurrentWindow;
        }

        public RcmUi On<T>(Action<T> step) where T : Form
        {
            _steps.Enqueue(() =>
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && f.Modal);
                if (form == null) return false;
                step(form);
                return true;
            });
            return this;
        }

        /// <summary>Answers a message box with the button of that caption, keeping its text.</summary>
        public RcmUi Answer(string button)
        {
            return On<BeldaviaMsgBox>(box =>
            {
                Messages.Add(box.Controls.OfType<Label>().Single().Text);
                All<Button>(box).Single(b => b.Text == button).PerformClick();
            });
        }

        private void OnIdle(object sender, EventArgs e)
        {
            if (_busy || _steps.Count == 0) return;
            _busy = true;
            try { if (_steps.Peek()()) _steps.Dequeue(); }
            finally { _busy = false; }
        }

        /// <summary>Runs a private task handler of a page (what a click on its task pane link does).</summary>
        public static void Click(object page, string handler)
        {
            page.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, null });
            Application.DoEvents();
        }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T) yield return (T)child;
                foreach (T inner in All<T>(child)) yield return inner;
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>The rows a page's grid shows, as the text of one column.</summary>
        public static List<string> Column(Control page, string column)
        {
            DataGridView grid = All<DataGridView>(page).Single(g => g.Columns.Count > 0);
            int index = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == column).Index;
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[index].Value)).ToList();
        }

        public static void Select(Control page, int row)
        {
            DataGridView grid = All<DataGridView>(page).Single(g => g.Columns.Count > 0);
            grid.ClearSelection();
            grid.CurrentCell = grid.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            grid.Rows[row].Selected = true;
            Application.DoEvents();
        }

        /// <summary>Clicks the cell of a list page's row in that column, as a click on a link cell does.</summary>
        public static void ClickCell(Control page, string column, int row)
        {
            DataGridView grid = All<DataGridView>(page).Single(g => g.Columns.Count > 0);
            Select(page, row);
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == column).Index, row) });
            Application.DoEvents();
        }

        /// <summary>Clicks the link of the main window's task pane with this text.</summary>
        public void Task(string text)
        {
            LinkLabel link = All<LinkLabel>(Window).Single(l => l.Text == text);
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            Application.DoEvents();
        }

        public void Dispose()
        {
            Application.Idle -= OnIdle;
            Window.Close();
            Window.Dispose();
        }
    }
}
