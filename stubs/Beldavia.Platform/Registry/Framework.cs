// Stand-in for the host platform's frame (Beldavia.Registry.Framework): the main window that shows
// pages, the pages and their task panes, and the navigation that hands each beldavia:// URL to the
// launcher registered for it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Common.Protocol;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.Registry.Framework
{
    public interface IBeldaviaUrlLaunchable
    {
        void ProcessUrl(MainFrameworkWindow frameworkWindow, string url);
    }

    public enum FrameworkMenuItems
    {
        File, Save, Print, Cut, Copy, Paste, Find, Help, HELP, Contents, Index, OnlineHelp, SPECIFIC,
        HelpContents, HelpIndex, HelpSearch, HelpTopic, HelpMenuItemOnlineHelp, HelpMenuItemUserGuide,
        RcmHelp, RegistryHelp, RelatedHelp, SelectGeneralHelp, StartPageHelp, TaskHelp, TaskbarHelp, WindowHelp,
        HELP_TOPICS, SPECIFIC_HELP, Help_Online_Help, Help_Contents, Help_Index, File_New
    }

    public delegate void PageEnterEventHandler(object sender, string url);

    public partial class PageLeaveEventArgs : EventArgs
    {
        public PageLeaveEventArgs(string url) { Url = url; }
        /// <summary>The URL navigated to.</summary>
        public string Url { get; private set; }
        public bool Cancel { get; set; }
    }

    /// <summary>Maps the resource part of a beldavia:// URL to the launcher type registered for it.</summary>
    public static partial class UrlLauncherRegistry
    {
        private static readonly Dictionary<string, Type> _launchers = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        public static void Register(string resource, Type launcherType) { _launchers[resource.Trim('/')] = launcherType; }

        /// <summary>The launcher for the longest registered resource that the URL's resource starts with.</summary>
        public static IBeldaviaUrlLaunchable Find(string url)
        {
            string resource = new BeldaviaUri(url, false).ResourceIdentifier;
            while (true)
            {
                Type type;
                if (_launchers.TryGetValue(resource, out type))
                    return (IBeldaviaUrlLaunchable)Activator.CreateInstance(type, true);
                int slash = resource.LastIndexOf('/');
                if (slash < 0) return null;
                resource = resource.Substring(0, slash);
            }
        }
    }

    public partial class FrameworkWindowCollection : List<MainFrameworkWindow> { }

    public partial class BeldaviaApplicationContext
    {
        private static BeldaviaApplicationContext _current = new BeldaviaApplicationContext();
        private readonly FrameworkWindowCollection _windows = new FrameworkWindowCollection();

        public static BeldaviaApplicationContext Current { get { return _current; } }

        public ApplicationUser User { get; set; }
        public FrameworkWindowCollection FrameworkWindows { get { return _windows; } }

        public MainFrameworkWindow ActiveFrameworkWindow
        {
            get { return _windows.Count == 0 ? null : _windows[_windows.Count - 1]; }
        }

        /// <summary>
        /// Fetches a file the server keeps (help files) into the program's folder: the file of that
        /// name in the data folder's Files folder, when there is one.
        /// </summary>
        public void DownloadFile(string fileName)
        {
            string source = System.IO.Path.Combine(System.IO.Path.Combine(Beldavia.Platform.HostSettings.DataFolder, "Files"), System.IO.Path.GetFileName(fileName));
            if (System.IO.File.Exists(source))
                System.IO.File.Copy(source, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.IO.Path.GetFileName(fileName)), true);
        }

        public void Navigate(string url)
        {
            MainFrameworkWindow window = ActiveFrameworkWindow;
            if (window == null)
            {
                window = new MainFrameworkWindow();
                window.Show();
            }
            window.Navigate(url);
        }
    }

    /// <summary>The main window: a menu, and one page at a time with its task pane.</summary>
    public partial class MainFrameworkWindow : Form
    {
        private readonly Panel _pageHost = new Panel();
        private readonly Panel _taskHost = new Panel();
        private readonly MenuStrip _menu = new MenuStrip();
        private readonly ToolStripMenuItem _goTo = new ToolStripMenuItem("Go To");
        private readonly Stack<string> _history = new Stack<string>();

        public MainFrameworkWindow()
        {
            Text = "Beldavia";
            Size = new Size(1200, 800);
            _pageHost.Dock = DockStyle.Fill;
            _taskHost.Dock = DockStyle.Left;
            _taskHost.Width = 220;
            _menu.Items.Add(_goTo);
            Controls.Add(_pageHost);
            Controls.Add(_taskHost);
            Controls.Add(_menu);
            MainMenuStrip = _menu;
            BeldaviaApplicationContext.Current.FrameworkWindows.Add(this);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            BeldaviaApplicationContext.Current.FrameworkWindows.Remove(this);
            base.OnFormClosed(e);
        }

        public ChildFrameworkWindow CurrentWindow { get; private set; }
        public string CurrentUrl { get; private set; }
        public event System.Threading.ThreadExceptionEventHandler NavigationFailed;

        /// <summary>Adds an entry to the Go To menu that navigates to the item's URL.</summary>
        public void AddMenuItem(string caption, string url, Image icon)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(caption, icon, delegate { Navigate(url); });
            _goTo.DropDownItems.Add(item);
        }

        /// <summary>Hands the URL to its registered launcher; a URL with none, or a launcher that fails, shows the error.</summary>
        public void Navigate(string url)
        {
            try
            {
                IBeldaviaUrlLaunchable launcher = UrlLauncherRegistry.Find(url);
                if (launcher == null)
                    throw new Beldavia.Core.Internals.BeldaviaException("No launcher is registered for " + url);
                launcher.ProcessUrl(this, url);
            }
            catch (Exception ex)
            {
                if (NavigationFailed != null) NavigationFailed(this, new System.Threading.ThreadExceptionEventArgs(ex));
                else MessageBox.Show(this, ex.ToString(), "Beldavia", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Shows the page in place of the current one, which is disposed (the frame keeps only URLs).</summary>
        public void ActivateNewPage(ChildFrameworkWindow page, string url)
        {
            if (CurrentWindow != null)
            {
                PageLeaveEventArgs leave = new PageLeaveEventArgs(url);
                CurrentWindow.RaisePageLeave(leave);
                if (leave.Cancel) return;
                _pageHost.Controls.Remove(CurrentWindow);
                if (CurrentWindow != page) CurrentWindow.Dispose();
            }
            _taskHost.Controls.Clear();
            page.MainFrameworkWindow = this;
            page.TopLevel = false;
            page.FormBorderStyle = FormBorderStyle.None;
            page.Dock = DockStyle.Fill;
            CurrentWindow = page;
            CurrentUrl = url;
            _history.Push(url);
            _pageHost.Controls.Add(page);
            page.Show();
            TaskWindow tasks = page.RaiseGetTaskWindow();
            if (tasks != null)
            {
                tasks.Dock = DockStyle.Fill;
                _taskHost.Controls.Add(tasks);
            }
            Text = "Beldavia - " + url;
            page.RaisePageEnter(url);
        }

        public void UpdateMenuItemState(FrameworkMenuItems item, bool enabled) { }

        /// <summary>F5 refreshes the current page (its OnPageRefresh); Refresh only repaints.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.F5 || CurrentWindow == null) return base.ProcessCmdKey(ref msg, keyData);
            CurrentWindow.RaisePageRefresh(CurrentUrl);
            return true;
        }
    }

    /// <summary>A page shown in the main window (a form hosted in the main window's page area).</summary>
    public partial class ChildFrameworkWindow : Form
    {
        public ChildFrameworkWindow()
        {
            TopLevel = false;
        }

        public MainFrameworkWindow MainFrameworkWindow { get; internal set; }
        public bool OverrideBeldaviaStyle { get; set; }
        public event PageEnterEventHandler PageEnterEvent;

        public void ActivateAsNewPage(MainFrameworkWindow frameworkWindow, string url)
        {
            frameworkWindow.ActivateNewPage(this, url);
        }

        /// <summary>Gives a start page the platform's start-page look.</summary>
        protected void ManageBeldaviaStyleForThisStartPage()
        {
            BackColor = Color.White;
        }

        protected virtual TaskWindow GetTaskWindow() { return null; }
        protected virtual void OnPageEnter(string url) { }
        protected virtual void OnPageLeave(PageLeaveEventArgs e) { }
        protected virtual void OnPageRefresh(string url) { }
        protected virtual bool MenuItemClicked(FrameworkMenuItems clickedItem) { return false; }

        internal TaskWindow RaiseGetTaskWindow() { return GetTaskWindow(); }
        internal void RaisePageEnter(string url)
        {
            OnPageEnter(url);
            if (PageEnterEvent != null) PageEnterEvent(this, url);
        }
        internal void RaisePageLeave(PageLeaveEventArgs e) { OnPageLeave(e); }
        internal void RaisePageRefresh(string url) { OnPageRefresh(url); }
        public bool RaiseMenuItemClicked(FrameworkMenuItems item) { return MenuItemClicked(item); }
    }

    /// <summary>The task pane beside a page.</summary>
    public partial class TaskWindow : UserControl
    {
        public TaskWindow()
        {
            ModuleNameLabel = new Label { Dock = DockStyle.Top, Height = 24, Font = new Font(Font, FontStyle.Bold) };
            panel1 = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            bufferPanel = new Panel { Dock = DockStyle.Top, Height = 4 };
            panel_RightSeparator = new Panel { Dock = DockStyle.Right, Width = 1 };
            Controls.Add(panel1);
            Controls.Add(bufferPanel);
            Controls.Add(ModuleNameLabel);
            Controls.Add(panel_RightSeparator);
        }

        public bool OverrideBeldaviaStyle { get; set; }

        protected Label ModuleNameLabel;
        protected Panel panel1;
        protected Panel bufferPanel;
        protected Panel panel_RightSeparator;
    }
}
