/*
 * A task pane whose nav bar holds fixed system, component and common task groups from the
 * designer, plus an Associated Pages group that is rebuilt for each entity.
 * ConstructAssociatedPageItems asks UnitPerspective.ConstructContextMenu for the entity's menu,
 * clears the previous associated items, then turns each top-level menu item into a NavBarItem
 * registered with a fresh AssociatedLinksManager. Clicks on those items reach
 * RootAssociatedPagesItem_LinkClicked, which either invokes the link through the manager or, for
 * items with submenus, raises OnRootAssociatedPagesClicked. _assocLinksManager is the shared
 * state: it is null until a call with an entity and is reset to null by a call with null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraNavBar;

using Beldavia.Core.DataManager;
using Beldavia.Registry.AssociatedLinks;
using Beldavia.Registry.UrlRegistration;

namespace Beldavia.RBI.Client
{
	/// <summary>
	/// Summary description for ProcessUnitTaskWindow.
	/// </summary>
	public partial class ProcessUnitTaskWindow : TaskWindow
	{
        #region Event Handlers
        /// <summary>
        /// Event to be fired when the 'Associated Pages;menu item is clicked.
        /// </summary>
        public event EventHandler OnRootAssociatedPagesClicked;
        #endregion

        #region Constants
        /// <summary>
        /// Caption given to nav items built from "-" menu entries; such items get no click handler,
        /// hint or tag.
        /// </summary>
        public const string BARITEM_SEPERATOR = "--------------------";

        /// <summary>
        /// This is the submenu indicator that is apended to the 
        /// Caption of the NavBarGroup that represents a root menu
        /// item that contains sub menu items.
        /// </summary>
        public const string BARITEM_SUBMENU_INDICATOR = " >>";
        #endregion

		#region Fields

        /// <summary>
        /// Pairs each Associated Pages NavBarItem with its AssociatedLink; recreated on every call
        /// with a non-null entity, and null means no items are registered.
        /// </summary>
        private AssociatedLinksManager _assocLinksManager;

		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the ProcessUnitTaskWindow class.
		/// </summary>
		public ProcessUnitTaskWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
            // The designer applies no resources to this group, so its caption is set here once
            // InitializeComponent has created it.
            this.commonOperationsGroup.Caption = Properties.Resources.Common_Tasks;
		}
		#endregion

		#region Methods

		#region Private
		#region Event Handlers
        /// <summary>
        /// Submenu detection rests on the " &gt;&gt;" suffix added in ConstructAssociatedPageItems:
        /// "Reports &gt;&gt;" raises the event, while "Reports" is invoked through the manager; any
        /// caption that itself ends in " &gt;&gt;" is treated as a submenu.
        /// </summary>
        private void RootAssociatedPagesItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (!((NavBarItem)sender).Caption.EndsWith(BARITEM_SUBMENU_INDICATOR))
            {
                this._assocLinksManager.InvokeItem(sender);
            }
            else
            {
                // With no subscribers, clicking a submenu item does nothing.
                if (this.OnRootAssociatedPagesClicked != null)
                    this.OnRootAssociatedPagesClicked(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Passed to ConstructContextMenu as the menu items' click handler; clicks on the nav items
        /// built from them go through RootAssociatedPagesItem_LinkClicked instead.
        /// </summary>
        private void DummyEventHandler(object sender, EventArgs e)
        {
            //This does nothing.  It's just here so that the code will compile
        }

		#endregion
		#endregion

		#region Public


        /// <summary>
        /// This will add/remove menu items to the Associated Pages group for the given entity.
        /// </summary>
        /// <param name="entity"></param>
        public void ConstructAssociatedPageItems(Entity entity)
        {
            // Stays empty when entity is null, though the method returns before reading it in that
            // case.
            ContextMenu assocPagesMenu = new ContextMenu();

            if (entity != null)
            {
                UnitPerspective.ConstructContextMenu(entity.ApplicationUser, entity, new EventHandler(this.DummyEventHandler), "", ref assocPagesMenu);
            }

            //First, remove everything from the Associated Pages group 
            //and from the Navigator
            if (this._assocLinksManager != null)
            {
                // Clearing happens only when an earlier call had an entity; the loop ends only
                // because removing an item from navBarControl.Items also drops its link from the
                // group.
                while (this.navBarGroupAssociatedPages.ItemLinks.Count > 0)
                {
                    NavBarItem currentItem = this.navBarGroupAssociatedPages.ItemLinks[0].Item;

                    this._assocLinksManager.RemoveItem(currentItem);
                    this.navBarControl.Items.Remove(currentItem);
                }
            }

            if (entity == null)
            {
                // Leaves the group empty and the manager null, so the next call skips clearing.
                this._assocLinksManager = null;
                return;
            }


            this._assocLinksManager = new AssociatedLinksManager(entity.ApplicationUser);

            //Now, add the items into the Associated Pages group
            foreach (MenuItem currentItem in assocPagesMenu.MenuItems)
            {
                NavBarItem navbaritem = new NavBarItem();

                // Only the menu's default item gets the Beldavia item appearances; the others keep
                // the nav bar's own.
                if (currentItem.DefaultItem)
                {
                    navbaritem.Appearance.Assign(Beldavia.Common.Controls.UI.BeldaviaStyle.BeldaviaStyles.BeldaviaNavBarStyle_Item.DefaultAppearance);
                    navbaritem.AppearanceDisabled.Assign(Beldavia.Common.Controls.UI.BeldaviaStyle.BeldaviaStyles.BeldaviaNavBarStyle_ItemDisabled.DefaultAppearance);
                    navbaritem.AppearanceHotTracked.Assign(Beldavia.Common.Controls.UI.BeldaviaStyle.BeldaviaStyles.BeldaviaNavBarStyle_ItemHotTracked.DefaultAppearance);
                    navbaritem.AppearancePressed.Assign(Beldavia.Common.Controls.UI.BeldaviaStyle.BeldaviaStyles.BeldaviaNavBarStyle_ItemPressed.DefaultAppearance);
                }

                // An entity whose Key is 0 still gets every item, but each one disabled.
                navbaritem.Enabled = entity.Key != 0;
                navbaritem.CanDrag = false;

                if (currentItem.Text == "-")
                {
                    navbaritem.Caption = BARITEM_SEPERATOR;
                }
                else
                {
                    // Only top-level menu items become nav items; nested entries are marked by the
                    // suffix and are not added here.
                    if (currentItem.MenuItems.Count > 0)
                    {
                        navbaritem.Caption = currentItem.Text + BARITEM_SUBMENU_INDICATOR;
                    }
                    else
                    {
                        navbaritem.Caption = currentItem.Text;
                    }

                    navbaritem.Hint = currentItem.Text;
                    navbaritem.Tag = currentItem;
                    navbaritem.LinkClicked += new NavBarLinkEventHandler(RootAssociatedPagesItem_LinkClicked);
                }
                this.navBarControl.Items.Add(navbaritem);
                this.navBarGroupAssociatedPages.ItemLinks.Add(navbaritem);
                // Separators are registered too; the cast throws InvalidCastException for any menu
                // item that is not an AssociatedPageMenuItem.
                this._assocLinksManager.AddItem(navbaritem, new AssociatedLink((FamilyHyperlink)((AssociatedPageMenuItem)currentItem).Tag, false, entity));
            }
        }

		#endregion

        #endregion

        /// <summary>
        /// Attached to createSystemLink.LinkClicked in InitializeComponent; the clicked NavBarItem
        /// arrives as sender.
        /// </summary>
        private void createSystemLink_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
         
        }

        private void linkExistingSystemLink_LinkClicked(object sender, NavBarLinkEventArgs e)
        {

        }



        private void unlinkSystemLink_LinkClicked(object sender, NavBarLinkEventArgs e)
        {

        }

        private void openAssetView_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
         
        }

        private void createRBIComponentLink_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
      
        }

        private void linkExistingComponentLink_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
          
        }

        private void unlinkRBIComponentLink_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
          
        }

        private void deleteRBIComp_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
         
        }

        private void openCompInAssetViewLink_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
          
        }
    }
}
