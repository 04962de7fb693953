/*
 * Builds the asset perspective's task pane and fills its associated-pages group from a context
 * menu built for an entity. ConstructAssociatedPageItems gets menu items from
 * AssetPerspective.ConstructContextMenu and clears the old links from both the nav bar and the
 * links manager. It then turns each top-level menu item into a nav bar item registered with a
 * fresh AssociatedLinksManager. Clicking an item either invokes its link through that manager or,
 * when the caption ends with the submenu marker, raises OnRootAssociatedPagesClicked with the item
 * as sender. The manager field is shared state, replaced on every call and set to null for a null
 * entity.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraNavBar;

using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Core.DataManager;
using Beldavia.Registry.AssociatedLinks;
using Beldavia.Registry.UrlRegistration;
namespace Beldavia.RBI.Client
{
    /// <summary>
    /// A <see cref="TaskWindow"/> for the RBI module.
    /// </summary>
    public partial class AssetPerspectiveTaskWindow : TaskWindow
    {
        #region Events

        /// <summary>
        /// Occurs when the root AssociatedPages item is clicked.
        /// </summary>
        public event EventHandler OnRootAssociatedPagesClicked;

        #endregion Events

        #region Constructor

        /// <summary>
        /// Constructor; do not call unless through the windows designer.
        /// </summary>
        public AssetPerspectiveTaskWindow()
        {
            this.InitializeComponent();
        }

        #endregion Constructor

        private void RootAssociatedPagesItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Only items whose source menu item had children carry BARITEM_SUBMENU_INDICATOR, and
            // only those skip the links manager.
            if (!((NavBarItem)sender).Caption.EndsWith(BARITEM_SUBMENU_INDICATOR))
            {
                _assocLinksManager.InvokeItem(sender);
            }
            else
            {
                // Copying the delegate to a local means the null check and the call use the same
                // subscriber list.
                EventHandler eventListener = this.OnRootAssociatedPagesClicked;

                if (eventListener != null)
                {
                    eventListener(sender, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Given to ConstructContextMenu as the click handler, because the menu is only read for
        /// its items and clicks go through the nav bar handlers.
        /// </summary>
        private void DummyEventHandler(object sender, EventArgs e)
        {
            ;
        }

        /// <summary>
        /// Using the type of the given initializer, constructs a series of links in the associated pages group bar
        /// that invokes the documents of the viewing type associated with the given initializer.
        /// </summary>
        /// <param name="entity"></param>
        public void ConstructAssociatedPageItems(Entity entity)
        {
            System.Windows.Forms.ContextMenu contextMenu = new System.Windows.Forms.ContextMenu();

            if (entity != null)
            {
                // With a null entity the menu stays empty, and the code below clears the old links
                // and returns.
                AssetPerspective.ConstructContextMenu(entity.ApplicationUser, entity, new EventHandler(DummyEventHandler), "", ref contextMenu);
            }

            if (_assocLinksManager != null)
            {
                // Remove the existing associated page links
                while (oAssociatedPages.ItemLinks.Count > 0)
                {
                    // Each pass takes the first link and unregisters its item from the old manager
                    // before removing it from the control.
                    NavBarItem navItem = (NavBarItem)oAssociatedPages.ItemLinks[0].Item;

                    _assocLinksManager.RemoveItem(navItem);
                    navBarControl.Items.Remove(navItem);
                }
            }

            if (entity == null)
            {
                _assocLinksManager = null;
                return;
            }

            // A new manager is created for each entity, so links from an earlier entity are not
            // reused.
            _assocLinksManager = new AssociatedLinksManager(entity.ApplicationUser);

            foreach (System.Windows.Forms.MenuItem item in contextMenu.MenuItems)
            {
                NavBarItem navItem = new NavBarItem();
                if (item.DefaultItem)
                {
                    navItem.Appearance.Assign(BeldaviaStyles.BeldaviaNavBarStyle_Item.DefaultAppearance);
                    navItem.AppearanceDisabled.Assign(BeldaviaStyles.BeldaviaNavBarStyle_ItemDisabled.DefaultAppearance);
                    navItem.AppearanceHotTracked.Assign(BeldaviaStyles.BeldaviaNavBarStyle_ItemHotTracked.DefaultAppearance);
                    navItem.AppearancePressed.Assign(BeldaviaStyles.BeldaviaNavBarStyle_ItemPressed.DefaultAppearance);
                }
                // Items are still listed when the entity key is zero, but they are disabled.
                navItem.Enabled = entity.Key != 0;

                navItem.CanDrag = false;

                // A "-" menu item becomes a separator caption with no hint, tag or click handler,
                // but it is still added and registered below.
                if (item.Text == "-")
                {
                    navItem.Caption = BARITEM_SEPERATOR;
                }
                else
                {
                    if (item.MenuItems.Count > 0)
                        navItem.Caption = item.Text + BARITEM_SUBMENU_INDICATOR;
                    else
                        navItem.Caption = item.Text;

                    navItem.Hint = item.Text;
                    navItem.Tag = item;

                    navItem.LinkClicked += new NavBarLinkEventHandler(RootAssociatedPagesItem_LinkClicked);
                }

                navBarControl.Items.Add(navItem);
                oAssociatedPages.ItemLinks.Add(navItem);

                // Every item, separators included, is cast to AssociatedPageMenuItem, and its Tag
                // to FamilyHyperlink, to build the link that the manager invokes on click.
                _assocLinksManager.AddItem(navItem, new AssociatedLink((FamilyHyperlink)((AssociatedPageMenuItem)item).Tag, false, entity));
            }
        }

        private void navBarControl_Click(object sender, EventArgs e)
        {

        }
    }
}
