// Stand-in for the host platform's associated pages (Beldavia.Registry.AssociatedLinks): links
// configured per family (the "page" lines of Sheet/renderinginfo.txt), offered as menu items for a
// record; clicking one navigates to its URL with the record's values put in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Registry.Framework;
using Beldavia.Registry.UrlRegistration;

namespace Beldavia.Registry.AssociatedLinks
{
    /// <summary>A menu item of an associated page; its Tag is the page's FamilyHyperlink.</summary>
    public partial class AssociatedPageMenuItem : MenuItem
    {
        public AssociatedPageMenuItem(FamilyHyperlink link, EventHandler onClick) : base(link.DefaultText, onClick) { Tag = link; }
    }

    /// <summary>An associated page opened for one record.</summary>
    public partial class AssociatedLink
    {
        public AssociatedLink(FamilyHyperlink hyperlink, bool inNewWindow, Entity entity)
        {
            Hyperlink = hyperlink;
            InNewWindow = inNewWindow;
            Entity = entity;
        }

        public FamilyHyperlink Hyperlink { get; private set; }
        public bool InNewWindow { get; private set; }
        public Entity Entity { get; private set; }

        /// <summary>The URL with $ENTY_KEY$, $FMLY_KEY$, $ENTY_ID$ and $FIELD_ID$ replaced by the entity's values.</summary>
        public static string ResolveUrl(string url, Entity entity)
        {
            if (url == null || entity == null) return url;
            return Regex.Replace(url, @"\$([^$&=?]+)\$", delegate (Match m)
            {
                string token = m.Groups[1].Value;
                if (token == "ENTY_KEY") return entity.Key.ToString(CultureInfo.InvariantCulture);
                if (token == "FMLY_KEY") return entity.Family.Key.ToString(CultureInfo.InvariantCulture);
                if (token == "ENTY_ID") return Uri.EscapeDataString(entity.ID);
                DataField field = entity.Fields.FindItem(token);
                return field == null ? m.Value : Uri.EscapeDataString(Convert.ToString(field.Value, CultureInfo.InvariantCulture));
            });
        }

        /// <summary>Goes to the page (in a new main window when asked).</summary>
        public void Navigate()
        {
            string url = ResolveUrl(Hyperlink.Url, Entity);
            if (InNewWindow)
            {
                MainFrameworkWindow window = new MainFrameworkWindow();
                window.Show();
                window.Navigate(url);
            }
            else BeldaviaApplicationContext.Current.Navigate(url);
        }
    }

    /// <summary>Keeps which control (menu item, task-pane item) stands for which associated link.</summary>
    public partial class AssociatedLinksManager
    {
        private readonly Dictionary<object, AssociatedLink> _items = new Dictionary<object, AssociatedLink>();

        public AssociatedLinksManager(ApplicationUser user) { User = user; }

        public ApplicationUser User { get; private set; }

        public void AddItem(object item, AssociatedLink link) { _items[item] = link; }
        public void RemoveItem(object item) { _items.Remove(item); }

        public void RemoveItems(IEnumerable items)
        {
            foreach (object item in items) _items.Remove(item);
        }

        /// <summary>Goes to the page of the item clicked (an item without a link does nothing).</summary>
        public void InvokeItem(object item)
        {
            AssociatedLink link;
            if (item != null && _items.TryGetValue(item, out link) && link.Hyperlink.Url != null) link.Navigate();
        }

        /// <summary>The associated pages of the entity's family.</summary>
        public AssociatedLink[] GetAssociatedLinks(Entity entity)
        {
            List<AssociatedLink> links = new List<AssociatedLink>();
            foreach (FamilyHyperlink hyperlink in ConstructMenu.Hyperlinks(entity.Family.ID, null))
                links.Add(new AssociatedLink(hyperlink, false, entity));
            return links.ToArray();
        }
    }

    public static partial class ConstructMenu
    {
        /// <summary>
        /// Adds the record's associated pages to the menu: with no parent menu name, the pages of no
        /// group and one item per group holding its pages; with a group's name, that group's pages.
        /// Each item's Tag is its FamilyHyperlink (a group's has no URL); a click goes to the handler.
        /// </summary>
        public static void ConstructContextMenu(ApplicationUser user, DataRecord dataRecord, EventHandler handler, string parentMenuName, ref ContextMenu linkMenu)
        {
            if (linkMenu == null) linkMenu = new ContextMenu();
            if (dataRecord == null) return;
            string familyId = dataRecord.Family.ID;
            if (!string.IsNullOrEmpty(parentMenuName))
            {
                foreach (FamilyHyperlink link in Hyperlinks(familyId, parentMenuName)) linkMenu.MenuItems.Add(new AssociatedPageMenuItem(link, handler));
                return;
            }
            List<string> groups = new List<string>();
            foreach (string[] page in DatasheetFile.Pages)
            {
                if (page[0] != familyId) continue;
                if (page[3].Length == 0) linkMenu.MenuItems.Add(new AssociatedPageMenuItem(Hyperlink(page), handler));
                else if (!groups.Contains(page[3]))
                {
                    groups.Add(page[3]);
                    AssociatedPageMenuItem group = new AssociatedPageMenuItem(new FamilyHyperlink { DefaultText = page[3] }, null);
                    foreach (FamilyHyperlink link in Hyperlinks(familyId, page[3])) group.MenuItems.Add(new AssociatedPageMenuItem(link, handler));
                    linkMenu.MenuItems.Add(group);
                }
            }
        }

        /// <summary>The family's pages of a group (null: every page).</summary>
        internal static List<FamilyHyperlink> Hyperlinks(string familyId, string group)
        {
            List<FamilyHyperlink> links = new List<FamilyHyperlink>();
            foreach (string[] page in DatasheetFile.Pages)
                if (page[0] == familyId && (group == null || page[3] == group)) links.Add(Hyperlink(page));
            return links;
        }

        private static FamilyHyperlink Hyperlink(string[] page) { return new FamilyHyperlink { DefaultText = page[1], Url = page[2] }; }
    }
}
