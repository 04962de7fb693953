/*
 * Builds a side task panel for a list of components. InitializeComponent creates a DevExpress nav
 * bar with two expanded groups: one for component operations (new, open, delete, template) and one
 * for common operations (print, send to, help). Captions, layout and images come from the class's
 * resource file, and the nav bar is placed over the panels inherited from TaskWindow. Read-only
 * properties hand the items out to other code; this class wires no handlers of its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Beldavia.Common.Interfaces;
using Beldavia.Common.Interfaces.Data;
using Beldavia.Common.Interfaces.User;
using Beldavia.Core.DataAccess.Provider;
using Beldavia.Core;
using Beldavia.Common.Data;
using Beldavia.Common;
using Beldavia.Common.Windows.Client;
using Beldavia.RBI.Common;
using Beldavia.Client.MenuInterface;
using DevExpress.XtraNavBar;


namespace Beldavia.RBI.Client
{
	public class ComponentListTaskWindow : TaskWindow 
	{
		/// <summary>
		/// Owns imageList1, which is created with this container, so disposing the container also
		/// releases the image list.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#region "Variable declarations"
		private DevExpress.XtraNavBar.NavBarControl navBarControl;
		private DevExpress.XtraNavBar.NavBarGroup componentOperationsGroup;
		private DevExpress.XtraNavBar.NavBarGroup commonOperationsGroup;
		private DevExpress.XtraNavBar.NavBarItem newComponentItem;
		private DevExpress.XtraNavBar.NavBarItem openComponentItem;
		private DevExpress.XtraNavBar.NavBarItem deleteComponentItem;
		private DevExpress.XtraNavBar.NavBarItem sendToItem;
		private DevExpress.XtraNavBar.NavBarItem printItem;
		private DevExpress.XtraNavBar.NavBarItem helpItem;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Added to the nav bar's item collection but linked into neither group.
		/// </summary>
		private DevExpress.XtraNavBar.NavBarItem reviewRecommItem;
		/// <summary>
		/// A public field with no property; its link is placed in the component-operations group
		/// after the delete item.
		/// </summary>
		public DevExpress.XtraNavBar.NavBarItem componentTemplateItem;
		#endregion

		#region "Constructor"

		/// <summary>
		/// Every control is created here, so the properties below never return null once
		/// construction finishes.
		/// </summary>
		public ComponentListTaskWindow()
		{
			InitializeComponent();
		}
		
		#endregion

		#region "Properties"

		
		/// <summary>
		/// Returns the same instance that is linked into the group, so settings or handlers
		/// attached to it act on the visible entry.
		/// </summary>
		public DevExpress.XtraNavBar.NavBarItem NewComponentItem
		{
			get
			{
				return this.newComponentItem;
			}
		}

		public DevExpress.XtraNavBar.NavBarItem OpenComponentItem
		{
			get
			{
				return this.openComponentItem;
			}
		}

		public DevExpress.XtraNavBar.NavBarItem DeleteComponentItem
		{
			get
			{
				return this.deleteComponentItem;
			}
		}

		public DevExpress.XtraNavBar.NavBarItem SendToItem
		{
			get
			{
				return this.sendToItem;
			}
		}

		public DevExpress.XtraNavBar.NavBarItem HelpItem
		{
			get
			{
				return this.helpItem;
			}
		}

		public DevExpress.XtraNavBar.NavBarItem PrintItem
		{
			get
			{
				return this.printItem;
			}
		}

		public DevExpress.XtraNavBar.NavBarGroup ComponentOperationsGroup
		{
			get
			{
				return this.componentOperationsGroup;
			}
		}

		#endregion

		#region "Overridden methods"
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit dispose releases the container; a finalizer call (disposing false)
			// goes straight to the base.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// Runs after the local cleanup so the inherited TaskWindow disposes its child
			// controls, including navBarControl.
			base.Dispose( disposing );
		}

		#endregion


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Beldavia.RBI.Client.ComponentListTaskWindow));
			this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
			this.componentOperationsGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.newComponentItem = new DevExpress.XtraNavBar.NavBarItem();
			this.openComponentItem = new DevExpress.XtraNavBar.NavBarItem();
			this.deleteComponentItem = new DevExpress.XtraNavBar.NavBarItem();
			this.commonOperationsGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.printItem = new DevExpress.XtraNavBar.NavBarItem();
			this.sendToItem = new DevExpress.XtraNavBar.NavBarItem();
			this.helpItem = new DevExpress.XtraNavBar.NavBarItem();
			this.reviewRecommItem = new DevExpress.XtraNavBar.NavBarItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.componentTemplateItem = new DevExpress.XtraNavBar.NavBarItem();
			((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
			this.SuspendLayout();
			// 
			// bufferPanel
			// 
			resources.ApplyResources(this.bufferPanel, "bufferPanel");
			// 
			// ModuleNameLabel
			// 
			resources.ApplyResources(this.ModuleNameLabel, "ModuleNameLabel");
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			// 
			// panel_RightSeparator
			// 
			resources.ApplyResources(this.panel_RightSeparator, "panel_RightSeparator");
			// 
			// navBarControl
			// 
			this.navBarControl.ActiveGroup = this.componentOperationsGroup;
			this.navBarControl.Appearance.Background.BackColor = System.Drawing.Color.Transparent;
			this.navBarControl.Appearance.Background.ForeColor = System.Drawing.Color.Transparent;
			this.navBarControl.Appearance.Background.Options.UseBackColor = true;
			this.navBarControl.Appearance.Background.Options.UseForeColor = true;
			this.navBarControl.Appearance.Button.BackColor = System.Drawing.Color.White;
			this.navBarControl.Appearance.Button.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.navBarControl.Appearance.Button.ForeColor = System.Drawing.Color.Black;
			this.navBarControl.Appearance.Button.Options.UseBackColor = true;
			this.navBarControl.Appearance.Button.Options.UseFont = true;
			this.navBarControl.Appearance.Button.Options.UseForeColor = true;
			this.navBarControl.Appearance.GroupBackground.BackColor = System.Drawing.Color.White;
			this.navBarControl.Appearance.GroupBackground.Options.UseBackColor = true;
			this.navBarControl.Appearance.GroupHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(181)), ((System.Byte)(181)), ((System.Byte)(142)));
			this.navBarControl.Appearance.GroupHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.navBarControl.Appearance.GroupHeader.ForeColor = System.Drawing.Color.Black;
			this.navBarControl.Appearance.GroupHeader.Options.UseBackColor = true;
			this.navBarControl.Appearance.GroupHeader.Options.UseFont = true;
			this.navBarControl.Appearance.GroupHeader.Options.UseForeColor = true;
			this.navBarControl.Appearance.Item.ForeColor = System.Drawing.Color.Black;
			this.navBarControl.Appearance.Item.Options.UseForeColor = true;
			this.navBarControl.BackColor = System.Drawing.Color.Transparent;
			this.navBarControl.ContentButtonHint = null;
			resources.ApplyResources(this.navBarControl, "navBarControl");
			this.navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
																						  this.componentOperationsGroup,
																						  this.commonOperationsGroup});
			this.navBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
																						 this.newComponentItem,
																						 this.openComponentItem,
																						 this.deleteComponentItem,
																						 this.sendToItem,
																						 this.printItem,
																						 this.helpItem,
																						 this.reviewRecommItem,
																						 this.componentTemplateItem});
			this.navBarControl.LookAndFeel.SkinName = "Beldavia";
			this.navBarControl.LookAndFeel.UseDefaultLookAndFeel = false;
			this.navBarControl.Name = "navBarControl";
			this.navBarControl.OptionsNavPane.ExpandedWidth = 140;
			this.navBarControl.SkinExplorerBarViewScrollStyle = DevExpress.XtraNavBar.SkinExplorerBarViewScrollStyle.ScrollBar;
			this.navBarControl.SmallImages = this.imageList1;
			this.navBarControl.StoreDefaultPaintStyleName = true;
			// 
			// componentOperationsGroup
			// 
			resources.ApplyResources(this.componentOperationsGroup, "componentOperationsGroup");
			this.componentOperationsGroup.Expanded = true;
			this.componentOperationsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallImagesText;
			this.componentOperationsGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
																											new DevExpress.XtraNavBar.NavBarItemLink(this.newComponentItem),
																											new DevExpress.XtraNavBar.NavBarItemLink(this.openComponentItem),
																											new DevExpress.XtraNavBar.NavBarItemLink(this.deleteComponentItem),
																											new DevExpress.XtraNavBar.NavBarItemLink(this.componentTemplateItem)});
			this.componentOperationsGroup.Name = "componentOperationsGroup";
			// 
			// newComponentItem
			// 
			resources.ApplyResources(this.newComponentItem, "newComponentItem");
			this.newComponentItem.Name = "newComponentItem";
			// 
			// openComponentItem
			// 
			resources.ApplyResources(this.openComponentItem, "openComponentItem");
			this.openComponentItem.Name = "openComponentItem";
			// 
			// deleteComponentItem
			// 
			resources.ApplyResources(this.deleteComponentItem, "deleteComponentItem");
			this.deleteComponentItem.Name = "deleteComponentItem";
			// 
			// commonOperationsGroup
			// 
			resources.ApplyResources(this.commonOperationsGroup, "commonOperationsGroup");
			this.commonOperationsGroup.Expanded = true;
			this.commonOperationsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallImagesText;
			this.commonOperationsGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
																										  new DevExpress.XtraNavBar.NavBarItemLink(this.printItem),
																										  new DevExpress.XtraNavBar.NavBarItemLink(this.sendToItem),
																										  new DevExpress.XtraNavBar.NavBarItemLink(this.helpItem)});
			this.commonOperationsGroup.Name = "commonOperationsGroup";
			// 
			// printItem
			// 
			resources.ApplyResources(this.printItem, "printItem");
			this.printItem.Name = "printItem";
			// 
			// sendToItem
			// 
			resources.ApplyResources(this.sendToItem, "sendToItem");
			this.sendToItem.Name = "sendToItem";
			// 
			// helpItem
			// 
			resources.ApplyResources(this.helpItem, "helpItem");
			this.helpItem.Name = "helpItem";
			// 
			// reviewRecommItem
			// 
			resources.ApplyResources(this.reviewRecommItem, "reviewRecommItem");
			this.reviewRecommItem.Name = "reviewRecommItem";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "New");
			this.imageList1.Images.SetKeyName(1, "Find");
			this.imageList1.Images.SetKeyName(2, "Delete");
			this.imageList1.Images.SetKeyName(3, "SendTo");
			this.imageList1.Images.SetKeyName(4, "Help");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "component_create.png");
			this.imageList1.Images.SetKeyName(7, "component_delete.png");
			this.imageList1.Images.SetKeyName(8, "component_open.png");
			// 
			// componentTemplateItem
			// 
			resources.ApplyResources(this.componentTemplateItem, "componentTemplateItem");
			this.componentTemplateItem.Name = "componentTemplateItem";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.navBarControl);
			this.Name = "ComponentListTaskWindow";
			this.OverrideBeldaviaStyle = true;
			this.Controls.SetChildIndex(this.panel_RightSeparator, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.ModuleNameLabel, 0);
			this.Controls.SetChildIndex(this.bufferPanel, 0);
			this.Controls.SetChildIndex(this.navBarControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
			this.ResumeLayout(false);

		}


		#endregion

	}
}
