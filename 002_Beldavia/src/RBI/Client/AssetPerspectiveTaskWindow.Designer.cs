#pragma warning disable 1591

namespace Beldavia.RBI.Client
{
    partial class AssetPerspectiveTaskWindow
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetPerspectiveTaskWindow));
            this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.componentTasksGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.createComponentItem = new DevExpress.XtraNavBar.NavBarItem();
            this.unitViewItem = new DevExpress.XtraNavBar.NavBarItem();
            this.deleteComponentItem = new DevExpress.XtraNavBar.NavBarItem();
            this.addRBICompItem = new DevExpress.XtraNavBar.NavBarItem();
            this.assetTemplateItem = new DevExpress.XtraNavBar.NavBarItem();
            this.componentTemplateItem = new DevExpress.XtraNavBar.NavBarItem();
            this.promoteToASMItem = new DevExpress.XtraNavBar.NavBarItem();
            this.OpenASMItem = new DevExpress.XtraNavBar.NavBarItem();
            this.AssetIndicatorGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.AssetIndicatorItem = new DevExpress.XtraNavBar.NavBarItem();
            this.analysisTasks = new DevExpress.XtraNavBar.NavBarGroup();
            this.createAnalysisItem = new DevExpress.XtraNavBar.NavBarItem();
            this.calculateAnalysisItem = new DevExpress.XtraNavBar.NavBarItem();
            this.calculateAllAnalysesItem = new DevExpress.XtraNavBar.NavBarItem();
            this.createWhatIfItem = new DevExpress.XtraNavBar.NavBarItem();
            this.createFutureRiskItem = new DevExpress.XtraNavBar.NavBarItem();
            this.updateAnalysisItem = new DevExpress.XtraNavBar.NavBarItem();
            this.viewActiveAnalysisItem = new DevExpress.XtraNavBar.NavBarItem();
            this.viewAllAnalysisItem = new DevExpress.XtraNavBar.NavBarItem();
            this.deleteAnalysis = new DevExpress.XtraNavBar.NavBarItem();
            this.analysisTemplateItem = new DevExpress.XtraNavBar.NavBarItem();
            this.recommendationTasks = new DevExpress.XtraNavBar.NavBarGroup();
            this.generateRecommendationsItem = new DevExpress.XtraNavBar.NavBarItem();
            this.createRecommendationItem = new DevExpress.XtraNavBar.NavBarItem();
            this.reviewRecommendationsItem = new DevExpress.XtraNavBar.NavBarItem();
            this.commonOperationsGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.printItem = new DevExpress.XtraNavBar.NavBarItem();
            this.sendToItem = new DevExpress.XtraNavBar.NavBarItem();
            this.helpItem = new DevExpress.XtraNavBar.NavBarItem();
            this.oAssociatedPages = new DevExpress.XtraNavBar.NavBarGroup();
            this.reviewRecommAssetItem = new DevExpress.XtraNavBar.NavBarItem();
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
            this.navBarControl.ActiveGroup = this.componentTasksGroup;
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
            this.componentTasksGroup,
            this.AssetIndicatorGroup,
            this.analysisTasks,
            this.recommendationTasks,
            this.commonOperationsGroup,
            this.oAssociatedPages});
            this.navBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.createComponentItem,
            this.calculateAnalysisItem,
            this.sendToItem,
            this.printItem,
            this.helpItem,
            this.deleteComponentItem,
            this.viewActiveAnalysisItem,
            this.viewAllAnalysisItem,
            this.createWhatIfItem,
            this.createFutureRiskItem,
            this.updateAnalysisItem,
            this.reviewRecommendationsItem,
            this.reviewRecommAssetItem,
            this.calculateAllAnalysesItem,
            this.generateRecommendationsItem,
            this.unitViewItem,
            this.createAnalysisItem,
            this.deleteAnalysis,
            this.createRecommendationItem,
            this.addRBICompItem,
            this.assetTemplateItem,
            this.componentTemplateItem,
            this.analysisTemplateItem,
            this.promoteToASMItem,
            this.OpenASMItem,
            this.AssetIndicatorItem});
            this.navBarControl.LookAndFeel.SkinName = "Beldavia";
            this.navBarControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.OptionsNavPane.ExpandedWidth = 140;
            this.navBarControl.SkinExplorerBarViewScrollStyle = DevExpress.XtraNavBar.SkinExplorerBarViewScrollStyle.ScrollButtons;
            this.navBarControl.SmallImages = this.imageList1;
            this.navBarControl.StoreDefaultPaintStyleName = true;
            this.navBarControl.Click += new System.EventHandler(this.navBarControl_Click);
            // 
            // componentTasksGroup
            // 
            resources.ApplyResources(this.componentTasksGroup, "componentTasksGroup");
            this.componentTasksGroup.Expanded = true;
            this.componentTasksGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.componentTasksGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.createComponentItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.unitViewItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.deleteComponentItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.addRBICompItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.assetTemplateItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.componentTemplateItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.promoteToASMItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.OpenASMItem)});
            this.componentTasksGroup.Name = "componentTasksGroup";
            // 
            // createComponentItem
            // 
            resources.ApplyResources(this.createComponentItem, "createComponentItem");
            this.createComponentItem.Name = "createComponentItem";
            // 
            // unitViewItem
            // 
            this.unitViewItem.AppearancePressed.Options.UseTextOptions = true;
            this.unitViewItem.AppearancePressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.unitViewItem, "unitViewItem");
            this.unitViewItem.Name = "unitViewItem";
            // 
            // deleteComponentItem
            // 
            resources.ApplyResources(this.deleteComponentItem, "deleteComponentItem");
            this.deleteComponentItem.Name = "deleteComponentItem";
            // 
            // addRBICompItem
            // 
            resources.ApplyResources(this.addRBICompItem, "addRBICompItem");
            this.addRBICompItem.Name = "addRBICompItem";
            // 
            // assetTemplateItem
            // 
            resources.ApplyResources(this.assetTemplateItem, "assetTemplateItem");
            this.assetTemplateItem.Name = "assetTemplateItem";
            // 
            // componentTemplateItem
            // 
            resources.ApplyResources(this.componentTemplateItem, "componentTemplateItem");
            this.componentTemplateItem.Name = "componentTemplateItem";
            // 
            // promoteToASMItem
            // 
            resources.ApplyResources(this.promoteToASMItem, "promoteToASMItem");
            this.promoteToASMItem.Name = "promoteToASMItem";
            // 
            // OpenASMItem
            // 
            resources.ApplyResources(this.OpenASMItem, "OpenASMItem");
            this.OpenASMItem.Name = "OpenASMItem";
            // 
            // AssetIndicatorGroup
            // 
            resources.ApplyResources(this.AssetIndicatorGroup, "AssetIndicatorGroup");
            this.AssetIndicatorGroup.Expanded = true;
            this.AssetIndicatorGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.AssetIndicatorItem)});
            this.AssetIndicatorGroup.Name = "AssetIndicatorGroup";
            // 
            // AssetIndicatorItem
            // 
            this.AssetIndicatorItem.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.AssetIndicatorItem.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.AssetIndicatorItem, "AssetIndicatorItem");
            this.AssetIndicatorItem.Name = "AssetIndicatorItem";
            // 
            // analysisTasks
            // 
            resources.ApplyResources(this.analysisTasks, "analysisTasks");
            this.analysisTasks.Expanded = true;
            this.analysisTasks.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.analysisTasks.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.createAnalysisItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.calculateAnalysisItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.calculateAllAnalysesItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.createWhatIfItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.createFutureRiskItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.updateAnalysisItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.viewActiveAnalysisItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.viewAllAnalysisItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.deleteAnalysis),
            new DevExpress.XtraNavBar.NavBarItemLink(this.analysisTemplateItem)});
            this.analysisTasks.Name = "analysisTasks";
            // 
            // createAnalysisItem
            // 
            resources.ApplyResources(this.createAnalysisItem, "createAnalysisItem");
            this.createAnalysisItem.Name = "createAnalysisItem";
            // 
            // calculateAnalysisItem
            // 
            resources.ApplyResources(this.calculateAnalysisItem, "calculateAnalysisItem");
            this.calculateAnalysisItem.Name = "calculateAnalysisItem";
            // 
            // calculateAllAnalysesItem
            // 
            resources.ApplyResources(this.calculateAllAnalysesItem, "calculateAllAnalysesItem");
            this.calculateAllAnalysesItem.Name = "calculateAllAnalysesItem";
            // 
            // createWhatIfItem
            // 
            resources.ApplyResources(this.createWhatIfItem, "createWhatIfItem");
            this.createWhatIfItem.Name = "createWhatIfItem";
            // 
            // createFutureRiskItem
            // 
            resources.ApplyResources(this.createFutureRiskItem, "createFutureRiskItem");
            this.createFutureRiskItem.Name = "createFutureRiskItem";
            // 
            // updateAnalysisItem
            // 
            resources.ApplyResources(this.updateAnalysisItem, "updateAnalysisItem");
            this.updateAnalysisItem.Name = "updateAnalysisItem";
            // 
            // viewActiveAnalysisItem
            // 
            resources.ApplyResources(this.viewActiveAnalysisItem, "viewActiveAnalysisItem");
            this.viewActiveAnalysisItem.Name = "viewActiveAnalysisItem";
            // 
            // viewAllAnalysisItem
            // 
            resources.ApplyResources(this.viewAllAnalysisItem, "viewAllAnalysisItem");
            this.viewAllAnalysisItem.Name = "viewAllAnalysisItem";
            // 
            // deleteAnalysis
            // 
            resources.ApplyResources(this.deleteAnalysis, "deleteAnalysis");
            this.deleteAnalysis.Name = "deleteAnalysis";
            // 
            // analysisTemplateItem
            // 
            resources.ApplyResources(this.analysisTemplateItem, "analysisTemplateItem");
            this.analysisTemplateItem.Name = "analysisTemplateItem";
            // 
            // recommendationTasks
            // 
            this.recommendationTasks.Appearance.Options.UseTextOptions = true;
            this.recommendationTasks.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.recommendationTasks, "recommendationTasks");
            this.recommendationTasks.Expanded = true;
            this.recommendationTasks.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.recommendationTasks.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.generateRecommendationsItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.createRecommendationItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.reviewRecommendationsItem)});
            this.recommendationTasks.Name = "recommendationTasks";
            // 
            // generateRecommendationsItem
            // 
            resources.ApplyResources(this.generateRecommendationsItem, "generateRecommendationsItem");
            this.generateRecommendationsItem.Name = "generateRecommendationsItem";
            // 
            // createRecommendationItem
            // 
            resources.ApplyResources(this.createRecommendationItem, "createRecommendationItem");
            this.createRecommendationItem.Name = "createRecommendationItem";
            // 
            // reviewRecommendationsItem
            // 
            resources.ApplyResources(this.reviewRecommendationsItem, "reviewRecommendationsItem");
            this.reviewRecommendationsItem.Name = "reviewRecommendationsItem";
            // 
            // commonOperationsGroup
            // 
            resources.ApplyResources(this.commonOperationsGroup, "commonOperationsGroup");
            this.commonOperationsGroup.Expanded = true;
            this.commonOperationsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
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
            // oAssociatedPages
            // 
            resources.ApplyResources(this.oAssociatedPages, "oAssociatedPages");
            this.oAssociatedPages.Expanded = true;
            this.oAssociatedPages.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.oAssociatedPages.Name = "oAssociatedPages";
            // 
            // reviewRecommAssetItem
            // 
            resources.ApplyResources(this.reviewRecommAssetItem, "reviewRecommAssetItem");
            this.reviewRecommAssetItem.Name = "reviewRecommAssetItem";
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
            this.imageList1.Images.SetKeyName(6, "calculate_bulk_rbi_analysis.png");
            this.imageList1.Images.SetKeyName(7, "calculate_rbi_analysis.png");
            this.imageList1.Images.SetKeyName(8, "component_create.png");
            this.imageList1.Images.SetKeyName(9, "component_delete.png");
            this.imageList1.Images.SetKeyName(10, "component_open.png");
            this.imageList1.Images.SetKeyName(11, "future_analysis_create.png");
            this.imageList1.Images.SetKeyName(12, "rbi_recommendation_create.png");
            this.imageList1.Images.SetKeyName(13, "recommendations_generate.png");
            this.imageList1.Images.SetKeyName(14, "recommendations_review.png");
            this.imageList1.Images.SetKeyName(15, "system_create.png");
            this.imageList1.Images.SetKeyName(16, "system_delete.png");
            this.imageList1.Images.SetKeyName(17, "system_open.png");
            this.imageList1.Images.SetKeyName(18, "update_analysis.png");
            this.imageList1.Images.SetKeyName(19, "view_active_rbi_analysis.png");
            this.imageList1.Images.SetKeyName(20, "view_all_rbi_analysis.png");
            this.imageList1.Images.SetKeyName(21, "what_if_analysis_create.png");
            this.imageList1.Images.SetKeyName(22, "analysis_delete.png");
            this.imageList1.Images.SetKeyName(23, "analysis_create.png");
            this.imageList1.Images.SetKeyName(24, "asset_strategy.png");
            this.imageList1.Images.SetKeyName(25, "submit_for_approval.png");
            this.imageList1.Images.SetKeyName(26, "approve.png");
            this.imageList1.Images.SetKeyName(27, "approve_implementation.png");
            this.imageList1.Images.SetKeyName(28, "cancel.png");
            this.imageList1.Images.SetKeyName(29, "cancelled.png");
            this.imageList1.Images.SetKeyName(30, "implemented.png");
            this.imageList1.Images.SetKeyName(31, "mark_not_required.png");
            this.imageList1.Images.SetKeyName(32, "not_required.png");
            this.imageList1.Images.SetKeyName(33, "pending_approval.png");
            this.imageList1.Images.SetKeyName(34, "pending_implementation.png");
            this.imageList1.Images.SetKeyName(35, "rework.png");
            this.imageList1.Images.SetKeyName(36, "Analysis.png");
            // 
            // AssetPerspectiveTaskWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navBarControl);
            this.Name = "AssetPerspectiveTaskWindow";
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

        public const string BARITEM_SEPERATOR = "--------------------";
        public const string BARITEM_SUBMENU_INDICATOR = " >>";

        private Beldavia.Registry.AssociatedLinks.AssociatedLinksManager _assocLinksManager = null;



        private DevExpress.XtraNavBar.NavBarControl navBarControl;
        private DevExpress.XtraNavBar.NavBarGroup commonOperationsGroup;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraNavBar.NavBarGroup componentTasksGroup;
        private DevExpress.XtraNavBar.NavBarGroup analysisTasks;
        private DevExpress.XtraNavBar.NavBarGroup recommendationTasks;
        internal DevExpress.XtraNavBar.NavBarGroup oAssociatedPages;
        public DevExpress.XtraNavBar.NavBarItem createComponentItem;
        public DevExpress.XtraNavBar.NavBarItem calculateAnalysisItem;
        public DevExpress.XtraNavBar.NavBarItem sendToItem;
        public DevExpress.XtraNavBar.NavBarItem printItem;
        public DevExpress.XtraNavBar.NavBarItem helpItem;
        public DevExpress.XtraNavBar.NavBarItem deleteComponentItem;
        public DevExpress.XtraNavBar.NavBarItem viewActiveAnalysisItem;
        public DevExpress.XtraNavBar.NavBarItem viewAllAnalysisItem;
        public DevExpress.XtraNavBar.NavBarItem createWhatIfItem;
        public DevExpress.XtraNavBar.NavBarItem createFutureRiskItem;
        public DevExpress.XtraNavBar.NavBarItem updateAnalysisItem;
        public DevExpress.XtraNavBar.NavBarItem reviewRecommendationsItem;
        public DevExpress.XtraNavBar.NavBarItem reviewRecommAssetItem;
        public DevExpress.XtraNavBar.NavBarItem calculateAllAnalysesItem;
        public DevExpress.XtraNavBar.NavBarItem generateRecommendationsItem;
        public DevExpress.XtraNavBar.NavBarItem unitViewItem;
        public DevExpress.XtraNavBar.NavBarItem createAnalysisItem;
        public DevExpress.XtraNavBar.NavBarItem deleteAnalysis;
        public DevExpress.XtraNavBar.NavBarItem createRecommendationItem;
        public DevExpress.XtraNavBar.NavBarItem addRBICompItem;
        public DevExpress.XtraNavBar.NavBarItem assetTemplateItem;
        public DevExpress.XtraNavBar.NavBarItem componentTemplateItem;
        public DevExpress.XtraNavBar.NavBarItem analysisTemplateItem;
        public DevExpress.XtraNavBar.NavBarItem promoteToASMItem;
        public DevExpress.XtraNavBar.NavBarItem OpenASMItem;
        public DevExpress.XtraNavBar.NavBarGroup AssetIndicatorGroup;
        public DevExpress.XtraNavBar.NavBarItem AssetIndicatorItem;
    }
}
