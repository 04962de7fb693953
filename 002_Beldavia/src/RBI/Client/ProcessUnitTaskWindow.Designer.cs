namespace Beldavia.RBI.Client
{
	public partial class ProcessUnitTaskWindow
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private DevExpress.XtraNavBar.NavBarControl navBarControl;
		private DevExpress.XtraNavBar.NavBarGroup commonOperationsGroup;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroupAssociatedPages;
		private DevExpress.XtraNavBar.NavBarGroup systemTasksGroup;
        private DevExpress.XtraNavBar.NavBarGroup componentTasksGroup;
        public DevExpress.XtraNavBar.NavBarItem deleteSystemLink;
        public DevExpress.XtraNavBar.NavBarItem sendToItem;
        public DevExpress.XtraNavBar.NavBarItem printItem;
        public DevExpress.XtraNavBar.NavBarItem helpItem;
    
        public DevExpress.XtraNavBar.NavBarItem createSystemLink;
        public DevExpress.XtraNavBar.NavBarItem deleteRBIComp;
        public DevExpress.XtraNavBar.NavBarItem unlinkSystemLink;
        public DevExpress.XtraNavBar.NavBarItem openAssetView;
        public DevExpress.XtraNavBar.NavBarItem createRBIComponentLink;
        public DevExpress.XtraNavBar.NavBarItem linkExistingComponentLink;
        public DevExpress.XtraNavBar.NavBarItem unlinkRBIComponentLink;
        public DevExpress.XtraNavBar.NavBarItem openCompInAssetViewLink;
        public DevExpress.XtraNavBar.NavBarItem componentTemplateItem;

		#region Clean up any resources being used.
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);

		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessUnitTaskWindow));
            this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.systemTasksGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.createSystemLink = new DevExpress.XtraNavBar.NavBarItem();
            this.unlinkSystemLink = new DevExpress.XtraNavBar.NavBarItem();
            this.deleteSystemLink = new DevExpress.XtraNavBar.NavBarItem();
            this.openAssetView = new DevExpress.XtraNavBar.NavBarItem();
            this.componentTasksGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.createRBIComponentLink = new DevExpress.XtraNavBar.NavBarItem();
            this.linkExistingComponentLink = new DevExpress.XtraNavBar.NavBarItem();
            this.unlinkRBIComponentLink = new DevExpress.XtraNavBar.NavBarItem();
            this.deleteRBIComp = new DevExpress.XtraNavBar.NavBarItem();
            this.openCompInAssetViewLink = new DevExpress.XtraNavBar.NavBarItem();
            this.commonOperationsGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.printItem = new DevExpress.XtraNavBar.NavBarItem();
            this.sendToItem = new DevExpress.XtraNavBar.NavBarItem();
            this.helpItem = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupAssociatedPages = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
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
            this.navBarControl.ActiveGroup = this.systemTasksGroup;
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
            this.navBarControl.Appearance.GroupHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(181)))), ((int)(((byte)(142)))));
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
            this.systemTasksGroup,
            this.componentTasksGroup,
            this.commonOperationsGroup,
            this.navBarGroupAssociatedPages});
            this.navBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.sendToItem,
            this.printItem,
            this.helpItem,
            this.createSystemLink,
            this.deleteRBIComp,
            this.navBarItem1,
            this.unlinkSystemLink,
            this.openAssetView,
            this.createRBIComponentLink,
            this.linkExistingComponentLink,
            this.unlinkRBIComponentLink,
            this.openCompInAssetViewLink,
            this.deleteSystemLink,
            this.componentTemplateItem});
            this.navBarControl.LookAndFeel.SkinName = "Beldavia";
            this.navBarControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.OptionsNavPane.ExpandedWidth = 140;
            this.navBarControl.SkinExplorerBarViewScrollStyle = DevExpress.XtraNavBar.SkinExplorerBarViewScrollStyle.ScrollButton;
            this.navBarControl.SmallImages = this.imageList1;
            this.navBarControl.StoreDefaultPaintStyleName = true;
            // 
            // systemTasksGroup
            // 
            resources.ApplyResources(this.systemTasksGroup, "systemTasksGroup");
            this.systemTasksGroup.Expanded = true;
            this.systemTasksGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.systemTasksGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.createSystemLink),
            new DevExpress.XtraNavBar.NavBarItemLink(this.unlinkSystemLink),
            new DevExpress.XtraNavBar.NavBarItemLink(this.deleteSystemLink),
            new DevExpress.XtraNavBar.NavBarItemLink(this.openAssetView)});
            this.systemTasksGroup.Name = "systemTasksGroup";
            // 
            // createSystemLink
            // 
            resources.ApplyResources(this.createSystemLink, "createSystemLink");
            this.createSystemLink.Name = "createSystemLink";
          
            this.createSystemLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.createSystemLink_LinkClicked);
            // 
            // unlinkSystemLink
            // 
            resources.ApplyResources(this.unlinkSystemLink, "unlinkSystemLink");
            this.unlinkSystemLink.Name = "unlinkSystemLink";
            this.unlinkSystemLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.unlinkSystemLink_LinkClicked);
            // 
            // deleteSystemLink
            // 
            resources.ApplyResources(this.deleteSystemLink, "deleteSystemLink");
            this.deleteSystemLink.Name = "deleteSystemLink";
           
            // 
            // openAssetView
            // 
            resources.ApplyResources(this.openAssetView, "openAssetView");
            this.openAssetView.Name = "openAssetView";
            this.openAssetView.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.openAssetView_LinkClicked);
            // 
            // componentTasksGroup
            // 
            resources.ApplyResources(this.componentTasksGroup, "componentTasksGroup");
            this.componentTasksGroup.Expanded = true;
            this.componentTasksGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.componentTasksGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.createRBIComponentLink),
            new DevExpress.XtraNavBar.NavBarItemLink(this.linkExistingComponentLink),
            new DevExpress.XtraNavBar.NavBarItemLink(this.unlinkRBIComponentLink),
            new DevExpress.XtraNavBar.NavBarItemLink(this.deleteRBIComp),
            new DevExpress.XtraNavBar.NavBarItemLink(this.openCompInAssetViewLink),
            new DevExpress.XtraNavBar.NavBarItemLink(this.componentTemplateItem)});
            this.componentTasksGroup.Name = "componentTasksGroup";
            // 
            // createRBIComponentLink
            // 
            resources.ApplyResources(this.createRBIComponentLink, "createRBIComponentLink");
            this.createRBIComponentLink.Name = "createRBIComponentLink";
            this.createRBIComponentLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.createRBIComponentLink_LinkClicked);
            // 
            // linkExistingComponentLink
            // 
            resources.ApplyResources(this.linkExistingComponentLink, "linkExistingComponentLink");
            this.linkExistingComponentLink.Name = "linkExistingComponentLink";
            this.linkExistingComponentLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.linkExistingComponentLink_LinkClicked);
            // 
            // unlinkRBIComponentLink
            // 
            resources.ApplyResources(this.unlinkRBIComponentLink, "unlinkRBIComponentLink");
            this.unlinkRBIComponentLink.Name = "unlinkRBIComponentLink";
            this.unlinkRBIComponentLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.unlinkRBIComponentLink_LinkClicked);
            // 
            // deleteRBIComp
            // 
            resources.ApplyResources(this.deleteRBIComp, "deleteRBIComp");
            this.deleteRBIComp.Name = "deleteRBIComp";
            this.deleteRBIComp.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.deleteRBIComp_LinkClicked);
            // 
            // openCompInAssetViewLink
            // 
            resources.ApplyResources(this.openCompInAssetViewLink, "openCompInAssetViewLink");
            this.openCompInAssetViewLink.Name = "openCompInAssetViewLink";
            this.openCompInAssetViewLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.openCompInAssetViewLink_LinkClicked);
            // 
            // commonOperationsGroup
            // 
            this.commonOperationsGroup.Expanded = true;
            this.commonOperationsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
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
            // navBarGroupAssociatedPages
            // 
            resources.ApplyResources(this.navBarGroupAssociatedPages, "navBarGroupAssociatedPages");
            this.navBarGroupAssociatedPages.Expanded = true;
            this.navBarGroupAssociatedPages.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.navBarGroupAssociatedPages.Name = "navBarGroupAssociatedPages";
            // 
            // navBarItem1
            // 
            this.navBarItem1.Name = "navBarItem1";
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
            this.imageList1.Images.SetKeyName(6, "unlink.png");
            this.imageList1.Images.SetKeyName(7, "link_16x16.png");
            this.imageList1.Images.SetKeyName(8, "component_open.png");
            this.imageList1.Images.SetKeyName(9, "link.png");
            this.imageList1.Images.SetKeyName(10, "open_asset_view.png");
            this.imageList1.Images.SetKeyName(11, "system_create.png");
            this.imageList1.Images.SetKeyName(12, "system_delete.png");
            this.imageList1.Images.SetKeyName(13, "system_open.png");
            this.imageList1.Images.SetKeyName(14, "unlink.png");
            this.imageList1.Images.SetKeyName(15, "component_create.png");
            this.imageList1.Images.SetKeyName(16, "component_delete.png");
            // 
            // componentTemplateItem
            // 
            resources.ApplyResources(this.componentTemplateItem, "componentTemplateItem");
            this.componentTemplateItem.Name = "componentTemplateItem";
            // 
            // ProcessUnitTaskWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navBarControl);
            this.Name = "ProcessUnitTaskWindow";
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

        public DevExpress.XtraNavBar.NavBarItem NavbarItemCreate
        {
            get { return createSystemLink; }
        }

        public DevExpress.XtraNavBar.NavBarItem NavBarItemUnLink
        {
            get { return unlinkSystemLink; }
        }

        public DevExpress.XtraNavBar.NavBarItem SendToItem 
        {
            get { return sendToItem; }
        }

        public DevExpress.XtraNavBar.NavBarItem HelpItem 
        {
            get { return helpItem; }
        }

        public DevExpress.XtraNavBar.NavBarItem PrintItem
        {
            get { return printItem; }
        }

        public DevExpress.XtraNavBar.NavBarItem NavbarItemDelete
        {
            get { return deleteSystemLink; }
        }

        public DevExpress.XtraNavBar.NavBarItem NavBarItemAssetView
        {
            get { return openAssetView; }
        }
	}
}
