/*
 * Builds a side task panel for a list of systems. It has the same structure as the component
 * panel: a DevExpress nav bar with a system-operations group (new, open, delete) and a common
 * group (print, send to, help), configured from the class's resource file. After that, the
 * constructor replaces the common group's caption and hint with a shared resource string.
 * Read-only properties let other code reach each item.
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
using Beldavia.RBI.Client;

namespace Beldavia.RBI.Client
{
	public class SystemListTaskWindow : TaskWindow
	{
		#region "Variable declarations"
		/// <summary>
		/// Owns imageList1, created with this container, so Dispose releases the image list through
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraNavBar.NavBarControl navBarControl;
		private DevExpress.XtraNavBar.NavBarGroup systemOperationsGroup;
		private DevExpress.XtraNavBar.NavBarGroup commonOperationsGroup;
		private DevExpress.XtraNavBar.NavBarItem newSystemItem;
		private DevExpress.XtraNavBar.NavBarItem openSystemItem;
		private DevExpress.XtraNavBar.NavBarItem deleteSystemItem;
		private DevExpress.XtraNavBar.NavBarItem sendToItem;
		private DevExpress.XtraNavBar.NavBarItem printItem;
		private DevExpress.XtraNavBar.NavBarItem helpItem;
		private System.Windows.Forms.ImageList imageList1;
		#endregion

		#region "Constructor"
		/// <summary>
		/// The group fields stay null until InitializeComponent returns, so the caption override
		/// below must come after this call.
		/// </summary>
		public SystemListTaskWindow()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// Set after ApplyResources has run, so this shared string replaces the caption taken
			// from the form's own resource file.
			this.commonOperationsGroup.Caption = Beldavia.RBI.Client.Properties.Resources.Common_Tasks;
			// The hint gets the same text as the caption.
			this.commonOperationsGroup.Hint = Beldavia.RBI.Client.Properties.Resources.Common_Tasks;
		}
		#endregion

		#region "Properties"
		/// <summary>
		/// Returns the item linked into the system-operations group; handlers attached to it act on
		/// the visible entry.
		/// </summary>
		public DevExpress.XtraNavBar.NavBarItem NewSystemItem
		{
			get
			{
				return this.newSystemItem;
			}
		}

		public DevExpress.XtraNavBar.NavBarItem OpenSystemItem
		{
			get
			{
				return this.openSystemItem;
			}
		}

		public DevExpress.XtraNavBar.NavBarItem DeleteSystemItem
		{
			get
			{
				return this.deleteSystemItem;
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
				return helpItem;
			}
		}
		public DevExpress.XtraNavBar.NavBarItem PrintItem
		{
			get
			{
				return printItem;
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
			// skips to the base.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs after local cleanup so the inherited TaskWindow disposes its child controls,
			// including navBarControl.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Beldavia.RBI.Client.SystemListTaskWindow));
			this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
			this.systemOperationsGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.newSystemItem = new DevExpress.XtraNavBar.NavBarItem();
			this.openSystemItem = new DevExpress.XtraNavBar.NavBarItem();
			this.deleteSystemItem = new DevExpress.XtraNavBar.NavBarItem();
			this.commonOperationsGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.printItem = new DevExpress.XtraNavBar.NavBarItem();
			this.sendToItem = new DevExpress.XtraNavBar.NavBarItem();
			this.helpItem = new DevExpress.XtraNavBar.NavBarItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
			this.SuspendLayout();
			// 
			// bufferPanel
			// 
			resources.ApplyResources(this.bufferPanel, "bufferPanel");
			// 
			// ModuleNameLabel
			// 
			this.ModuleNameLabel.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.ModuleNameLabel, "ModuleNameLabel");
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.panel1, "panel1");
			// 
			// panel_RightSeparator
			// 
			resources.ApplyResources(this.panel_RightSeparator, "panel_RightSeparator");
			// 
			// navBarControl
			// 
			this.navBarControl.ActiveGroup = this.systemOperationsGroup;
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
																						  this.systemOperationsGroup,
																						  this.commonOperationsGroup});
			this.navBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
																						 this.newSystemItem,
																						 this.openSystemItem,
																						 this.deleteSystemItem,
																						 this.sendToItem,
																						 this.printItem,
																						 this.helpItem});
			this.navBarControl.LookAndFeel.SkinName = "Beldavia";
			this.navBarControl.LookAndFeel.UseDefaultLookAndFeel = false;
			this.navBarControl.Name = "navBarControl";
			this.navBarControl.OptionsNavPane.ExpandedWidth = 140;
			this.navBarControl.SkinExplorerBarViewScrollStyle = DevExpress.XtraNavBar.SkinExplorerBarViewScrollStyle.ScrollBar;
			this.navBarControl.SmallImages = this.imageList1;
			this.navBarControl.StoreDefaultPaintStyleName = true;
			// 
			// systemOperationsGroup
			// 
			resources.ApplyResources(this.systemOperationsGroup, "systemOperationsGroup");
			this.systemOperationsGroup.Expanded = true;
			this.systemOperationsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallImagesText;
			this.systemOperationsGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
																										  new DevExpress.XtraNavBar.NavBarItemLink(this.newSystemItem),
																										  new DevExpress.XtraNavBar.NavBarItemLink(this.openSystemItem),
																										  new DevExpress.XtraNavBar.NavBarItemLink(this.deleteSystemItem)});
			this.systemOperationsGroup.Name = "systemOperationsGroup";
			// 
			// newSystemItem
			// 
			resources.ApplyResources(this.newSystemItem, "newSystemItem");
			this.newSystemItem.Name = "newSystemItem";
			// 
			// openSystemItem
			// 
			resources.ApplyResources(this.openSystemItem, "openSystemItem");
			this.openSystemItem.Name = "openSystemItem";
			// 
			// deleteSystemItem
			// 
			resources.ApplyResources(this.deleteSystemItem, "deleteSystemItem");
			this.deleteSystemItem.Name = "deleteSystemItem";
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
			this.imageList1.Images.SetKeyName(6, "system_open.png");
			this.imageList1.Images.SetKeyName(7, "system_create.png");
			this.imageList1.Images.SetKeyName(8, "system_delete.png");
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.navBarControl);
			this.Name = "SystemListTaskWindow";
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
