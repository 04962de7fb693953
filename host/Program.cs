using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Beldavia.Core.InstalledModuleManager.Client;
using Beldavia.Core.Scheduling;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Platform;
using Beldavia.Registry.Framework;

namespace Beldavia.Host
{
    /// <summary>
    /// The start. Stands in for the host platform's program: signs in the user of the settings file,
    /// registers the launchers and menu items that the settings file lists, and opens the main window
    /// on a beldavia:// URL (default beldavia://RBICLIENT); with "--task <work item type> [<record key>]" it
    /// does the scheduler's part for that scheduled task (made for that record) instead.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            BeldaviaApplicationContext.Current.User = new ApplicationUser(HostSettings.Get("User", "admin"));
            Application.EnableVisualStyles();
            // A command of a page that fails shows its error, as the platform does, and the program goes on.
            Application.ThreadException += delegate (object sender, System.Threading.ThreadExceptionEventArgs e) { MessageBox.Show(e.Exception.Message, "Beldavia", MessageBoxButtons.OK, MessageBoxIcon.Error); };
            if ((args.Length == 2 || args.Length == 3) && args[0] == "--task")
                return RunTask(Type.GetType(args[1], true, true), args.Length == 3 ? long.Parse(args[2]) : 0);
            List<IFrameworkMenuItem> menuItems = Register();

            string url = args.Length > 0 ? args[0] : "beldavia://RBICLIENT";
            MainFrameworkWindow window = new MainFrameworkWindow();
            foreach (IFrameworkMenuItem item in menuItems)
                window.AddMenuItem(item.Caption, item.Url, item.Icon);
            window.Shown += delegate { window.Navigate(url); };
            Application.Run(window);
            return 0;
        }

        /// <summary>
        /// The scheduler's part for one work item: the item kept from its last run (data folder
        /// Scheduler/<type>[.<record key>].task) is read back, else it is configured through its own form;
        /// then it runs and is kept again. Returns 1 when its configuration is cancelled, 2 when its run fails
        /// (written to the scheduler's log; the item is not kept); an item made
        /// for a record (its ContextKey) runs even when its configuration confirms nothing.
        /// </summary>
        public static int RunTask(Type type, long contextKey)
        {
            WorkItem item = (WorkItem)Activator.CreateInstance(type);
            item.ContextKey = contextKey;
            string file = Path.Combine(WorkItem.Folder, type.FullName + (contextKey == 0 ? "" : "." + contextKey) + ".task");
            if (!item.Restore(file))
            {
                Schedule schedule;
                DateTime nextExecution;
                if (!item.ConfigureNew(null, out schedule, out nextExecution) && contextKey == 0) return 1;
                item.Schedule = schedule;
            }
            try
            {
                item.Execute();
            }
            catch (Exception e)
            {
                item.Log("The run failed: " + e.Message, EventLogEntryType.Error);
                Console.Error.WriteLine(e.Message);
                return 2;
            }
            item.Save(file);
            return 0;
        }

        /// <summary>Registers the launchers; returns the menu items. A type that is not built is reported and left out.</summary>
        public static List<IFrameworkMenuItem> Register()
        {
            List<IFrameworkMenuItem> items = new List<IFrameworkMenuItem>();
            foreach (KeyValuePair<string, string> entry in HostSettings.All)
            {
                int dot = entry.Key.IndexOf('.');
                if (dot < 0) continue;
                string kind = entry.Key.Substring(0, dot).ToLowerInvariant();
                if (kind != "launcher" && kind != "menuprovider" && kind != "menuitem") continue;
                Type type = Type.GetType(entry.Value, false, true);
                if (type == null)
                {
                    Console.Error.WriteLine("Not built: " + entry.Value);
                    continue;
                }
                if (kind == "launcher")
                    UrlLauncherRegistry.Register(entry.Key.Substring(dot + 1), type);
                else if (kind == "menuitem")
                    items.Add((IFrameworkMenuItem)Activator.CreateInstance(type, true));
                else
                    items.AddRange(((IFrameworkMenuItemProvider)Activator.CreateInstance(type, true)).GetMenus());
            }
            return items;
        }
    }
}
