using System;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Core.DataManager;
using Beldavia.Registry.AssociatedLinks;
using Beldavia.Registry.UrlRegistration;

namespace Beldavia.RCM.UI.RCMManager
{
	/// <summary>
	/// The associated pages group of the RCM Manager's task pane (the pattern of the RBI
	/// ProcessUnitTaskWindow): one item per associated page of the selected record.
	/// </summary>
	public partial class RCMManagerTasks
	{
		/// <summary>Appended to the caption of an associated page that has sub-pages.</summary>
		public const string BARITEM_SUBMENU_INDICATOR = " >>";
		public const string BARITEM_SEPERATOR = "--------------------";

		private AssociatedLinksManager _assocLinksManager;

		/// <summary>
		/// Rebuilds the associated pages group for the entity (empty for null). A page with
		/// sub-pages raises OnRootAssociatedPagesClicked; any other goes to the links manager.
		/// </summary>
		public void ConstructAssociatedPageItems(Entity entity)
		{
			ContextMenu assocPagesMenu = new ContextMenu();
			if (entity != null)
			{
				ConstructMenu.ConstructContextMenu(entity.ApplicationUser, entity, new EventHandler(this.DummyEventHandler), "", ref assocPagesMenu);
			}

			while (this.navBarGroupAssociatedPages.ItemLinks.Count > 0)
			{
				NavBarItem currentItem = this.navBarGroupAssociatedPages.ItemLinks[0].Item;
				if (this._assocLinksManager != null)
				{
					this._assocLinksManager.RemoveItem(currentItem);
				}
				this.navBarGroupAssociatedPages.ItemLinks.RemoveAt(0);
				this.navBarControl.Items.Remove(currentItem);
			}

			if (entity == null)
			{
				this._assocLinksManager = null;
				return;
			}

			this._assocLinksManager = new AssociatedLinksManager(entity.ApplicationUser);
			foreach (MenuItem currentItem in assocPagesMenu.MenuItems)
			{
				NavBarItem navbaritem = new NavBarItem();
				if (currentItem.DefaultItem)
				{
					navbaritem.Appearance.Assign(BeldaviaStyles.BeldaviaNavBarStyle_Item.DefaultAppearance);
				}
				navbaritem.Enabled = entity.Key != 0;
				navbaritem.CanDrag = false;
				if (currentItem.Text == "-")
				{
					navbaritem.Caption = BARITEM_SEPERATOR;
				}
				else
				{
					navbaritem.Caption = currentItem.Text + (currentItem.MenuItems.Count > 0 ? BARITEM_SUBMENU_INDICATOR : string.Empty);
					navbaritem.Hint = currentItem.Text;
					navbaritem.Tag = currentItem;
					navbaritem.LinkClicked += new NavBarLinkEventHandler(this.RootAssociatedPagesItem_LinkClicked);
				}
				this.navBarControl.Items.Add(navbaritem);
				this.navBarGroupAssociatedPages.ItemLinks.Add(navbaritem);
				this._assocLinksManager.AddItem(navbaritem, new AssociatedLink((FamilyHyperlink)((AssociatedPageMenuItem)currentItem).Tag, false, entity));
			}
		}

		private void RootAssociatedPagesItem_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			if (!((NavBarItem)sender).Caption.EndsWith(BARITEM_SUBMENU_INDICATOR))
			{
				this._assocLinksManager.InvokeItem(sender);
			}
			else if (this.OnRootAssociatedPagesClicked != null)
			{
				this.OnRootAssociatedPagesClicked(sender, EventArgs.Empty);
			}
		}

		private void DummyEventHandler(object sender, EventArgs e)
		{
		}
	}
}
