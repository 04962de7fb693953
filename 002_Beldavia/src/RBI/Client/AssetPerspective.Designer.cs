namespace Beldavia.RBI.Client
{
    partial class AssetPerspective
    {
        #region Component Designer generated code
        /// <summary>
        /// The tree (asset, component, analysis) on the left under the strategy panel; on the right the
        /// datasheet, the PDM/CE and DME tabs with the PDM bar, and the DM tab with the DM bar.
        /// LoadGrids hides the items a node level does not use; their space goes to the item above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetPerspective));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.imageListNode = new System.Windows.Forms.ImageList(this.components);
            this.imgListSmall = new System.Windows.Forms.ImageList(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.topGridLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.bottomGridLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.splitterItem3 = new DevExpress.XtraLayout.SplitterItem();
            this.panelStrategy = new System.Windows.Forms.Panel();
            this.lblStrategy = new System.Windows.Forms.Label();
            this.StatusResult = new System.Windows.Forms.LinkLabel();
            this.assetViewTree = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.systemControl1 = new Beldavia.RBI.Client.SystemControl();
            this.btnCollapse = new System.Windows.Forms.Button();
            this.labelStateID = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControl3 = new DevExpress.XtraGrid.GridControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barAndDockingController2 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barManager2 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.btnLinkPDM = new DevExpress.XtraBars.BarButtonItem();
            this.btnUnLinkPDM = new DevExpress.XtraBars.BarButtonItem();
            this.btnRefDocPDM = new DevExpress.XtraBars.BarButtonItem();
            this.btnDatasheet = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddDM = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveDM = new DevExpress.XtraBars.BarButtonItem();
            this.btnUnMitigatedRisk = new DevExpress.XtraBars.BarButtonItem();
            this.btnMitigatedRisk = new DevExpress.XtraBars.BarButtonItem();
            this.bbRefreshCE = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barLinkContainerItem1 = new DevExpress.XtraBars.BarLinkContainerItem();
            this.barToolbarsListItem1 = new DevExpress.XtraBars.BarToolbarsListItem();
            this.popupMenuNodes = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl9 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl10 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl11 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl12 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl13 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl14 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl15 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl16 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl17 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl18 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl19 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl20 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl21 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl22 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl23 = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assetViewTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).BeginInit();
            this.SuspendLayout();
            // 
            // image lists
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageListNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListNode.ImageStream")));
            this.imgListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSmall.ImageStream")));
            // 
            // layoutControl1
            // 
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup2;
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            // 
            // beldaviaFormHeader1
            // 
            this.beldaviaFormHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.beldaviaFormHeader1.HeaderText = "RBI Asset View";
            this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.panelStrategy);
            this.layoutControl2.Controls.Add(this.assetViewTree);
            this.layoutControl2.Controls.Add(this.systemControl1);
            this.layoutControl2.Controls.Add(this.groupBox1);
            this.layoutControl2.Controls.Add(this.tabControl2);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem4,
            this.splitterItem1,
            this.layoutControlItem1,
            this.splitterItem2,
            this.topGridLayoutControl,
            this.splitterItem3,
            this.bottomGridLayoutControl});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(709, 440);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.panelStrategy;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(209, 26);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.assetViewTree;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(209, 414);
            this.layoutControlItem4.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.Location = new System.Drawing.Point(209, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(6, 440);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.systemControl1;
            this.layoutControlItem1.Location = new System.Drawing.Point(215, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(494, 180);
            this.layoutControlItem1.TextVisible = false;
            // 
            // splitterItem2
            // 
            this.splitterItem2.Location = new System.Drawing.Point(215, 180);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(494, 6);
            // 
            // topGridLayoutControl
            // 
            this.topGridLayoutControl.Control = this.groupBox1;
            this.topGridLayoutControl.Location = new System.Drawing.Point(215, 186);
            this.topGridLayoutControl.Name = "topGridLayoutControl";
            this.topGridLayoutControl.Size = new System.Drawing.Size(494, 124);
            this.topGridLayoutControl.TextVisible = false;
            // 
            // splitterItem3
            // 
            this.splitterItem3.Location = new System.Drawing.Point(215, 310);
            this.splitterItem3.Name = "splitterItem3";
            this.splitterItem3.Size = new System.Drawing.Size(494, 6);
            // 
            // bottomGridLayoutControl
            // 
            this.bottomGridLayoutControl.Control = this.tabControl2;
            this.bottomGridLayoutControl.Location = new System.Drawing.Point(215, 316);
            this.bottomGridLayoutControl.Name = "bottomGridLayoutControl";
            this.bottomGridLayoutControl.Size = new System.Drawing.Size(494, 124);
            this.bottomGridLayoutControl.TextVisible = false;
            // 
            // panelStrategy
            // 
            this.panelStrategy.Controls.Add(this.StatusResult);
            this.panelStrategy.Controls.Add(this.lblStrategy);
            this.panelStrategy.Name = "panelStrategy";
            // 
            // lblStrategy
            // 
            this.lblStrategy.AutoSize = true;
            this.lblStrategy.Location = new System.Drawing.Point(3, 6);
            this.lblStrategy.Name = "lblStrategy";
            this.lblStrategy.Text = "Strategy:";
            // 
            // StatusResult
            // 
            this.StatusResult.AutoSize = true;
            this.StatusResult.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StatusResult.ImageList = this.imageList3;
            this.StatusResult.Location = new System.Drawing.Point(60, 6);
            this.StatusResult.Name = "StatusResult";
            // 
            // assetViewTree
            // 
            this.assetViewTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.assetViewTree.Name = "assetViewTree";
            this.assetViewTree.OptionsBehavior.Editable = false;
            this.assetViewTree.OptionsView.ShowIndicator = false;
            this.assetViewTree.StateImageList = this.imageListNode;
            this.assetViewTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.assetViewTree_FocusedNodeChanged);
            this.assetViewTree.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.assetViewTree_BeforeFocusNode);
            this.assetViewTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.assetViewTree_MouseUp);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "RBI Explorer";
            this.treeListColumn1.FieldName = "RBI Explorer";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // systemControl1
            // 
            this.systemControl1.Controls.Add(this.btnCollapse);
            this.systemControl1.Controls.Add(this.labelStateID);
            this.systemControl1.Name = "systemControl1";
            this.systemControl1.Controls.SetChildIndex(this.btnCollapse, 0);
            // 
            // btnCollapse
            // 
            this.btnCollapse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCollapse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCollapse.FlatAppearance.BorderSize = 0;
            this.btnCollapse.ImageIndex = 1;
            this.btnCollapse.ImageList = this.imageList2;
            this.btnCollapse.Location = new System.Drawing.Point(128, 130);
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.Size = new System.Drawing.Size(20, 18);
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
            // 
            // labelStateID
            // 
            this.labelStateID.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelStateID.Name = "labelStateID";
            this.labelStateID.Size = new System.Drawing.Size(150, 18);
            this.labelStateID.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tabControl1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gridControl1);
            this.tabPage1.Controls.Add(this.barDockControlLeft);
            this.tabPage1.Controls.Add(this.barDockControlRight);
            this.tabPage1.Controls.Add(this.barDockControlBottom);
            this.tabPage1.Controls.Add(this.barDockControlTop);
            this.tabPage1.Name = "tabPage1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gridControl2);
            this.tabPage2.Name = "tabPage2";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Name = "tabControl2";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.gridControl3);
            this.tabPage3.Controls.Add(this.barDockControl3);
            this.tabPage3.Controls.Add(this.barDockControl4);
            this.tabPage3.Controls.Add(this.barDockControl2);
            this.tabPage3.Controls.Add(this.barDockControl1);
            this.tabPage3.Name = "tabPage3";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
            // 
            // gridControl2
            // 
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView2_MouseDown);
            // 
            // gridControl3
            // 
            this.gridControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl3.MainView = this.gridView3;
            this.gridControl3.Name = "gridControl3";
            this.gridControl3.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView3});
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gridControl3;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsBehavior.Editable = false;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.gridView3.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView3_CustomDrawCell);
            this.gridView3.MasterRowEmpty += new DevExpress.XtraGrid.Views.Grid.MasterRowEmptyEventHandler(this.gridView3_MasterRowEmpty);
            this.gridView3.MasterRowGetChildList += new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler(this.gridView3_MasterRowGetChildList);
            this.gridView3.MasterRowGetRelationName += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler(this.gridView3_MasterRowGetRelationName);
            this.gridView3.MasterRowGetRelationDisplayCaption += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler(this.gridView3_MasterRowGetRelationDisplayCaption);
            this.gridView3.MasterRowGetRelationCount += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventHandler(this.gridView3_MasterRowGetRelationCount);
            this.gridView3.MasterRowGetLevelDefaultView += new DevExpress.XtraGrid.Views.Grid.MasterRowGetLevelDefaultViewEventHandler(this.gridView3_MasterRowGetLevelDefaultView);
            this.gridView3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView3_MouseDown);
            // 
            // barManager1: the PDM bar over the first tab
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this.tabPage1;
            this.barManager1.Images = this.imgListSmall;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnLinkPDM,
            this.btnUnLinkPDM,
            this.btnRefDocPDM,
            this.btnDatasheet,
            this.barButtonItem2});
            this.barManager1.MaxItemId = 5;
            // 
            // bar1
            // 
            this.bar1.BarName = "PDM";
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLinkPDM),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUnLinkPDM),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRefDocPDM)});
            // 
            // btnLinkPDM
            // 
            this.btnLinkPDM.Caption = "Link";
            this.btnLinkPDM.Id = 0;
            this.btnLinkPDM.ImageIndex = 0;
            this.btnLinkPDM.Name = "btnLinkPDM";
            this.btnLinkPDM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLinkPDM_Click);
            // 
            // btnUnLinkPDM
            // 
            this.btnUnLinkPDM.Caption = "Unlink";
            this.btnUnLinkPDM.Id = 1;
            this.btnUnLinkPDM.ImageIndex = 1;
            this.btnUnLinkPDM.Name = "btnUnLinkPDM";
            this.btnUnLinkPDM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUnLinkPDM_ItemClick);
            // 
            // btnRefDocPDM
            // 
            this.btnRefDocPDM.Caption = "Reference Documents";
            this.btnRefDocPDM.Id = 2;
            this.btnRefDocPDM.ImageIndex = 3;
            this.btnRefDocPDM.Name = "btnRefDocPDM";
            this.btnRefDocPDM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRefDocPDM_ItemClick);
            // 
            // barManager2: the DM bar over the bottom tab; the node menu's items
            // 
            this.barManager2.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager2.Controller = this.barAndDockingController2;
            this.barManager2.DockControls.Add(this.barDockControl1);
            this.barManager2.DockControls.Add(this.barDockControl2);
            this.barManager2.DockControls.Add(this.barDockControl3);
            this.barManager2.DockControls.Add(this.barDockControl4);
            this.barManager2.Form = this.tabPage3;
            this.barManager2.Images = this.imgListSmall;
            this.barManager2.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnAddDM,
            this.btnRemoveDM,
            this.btnUnMitigatedRisk,
            this.btnMitigatedRisk,
            this.bbRefreshCE,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barButtonItem6,
            this.barLinkContainerItem1,
            this.barToolbarsListItem1});
            this.barManager2.MaxItemId = 11;
            // 
            // bar2
            // 
            this.bar2.BarName = "DM";
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddDM),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemoveDM),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUnMitigatedRisk, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnMitigatedRisk)});
            this.bar3.BarName = "Custom 3";
            // 
            // btnAddDM
            // 
            this.btnAddDM.Caption = "Add";
            this.btnAddDM.Id = 0;
            this.btnAddDM.ImageIndex = 4;
            this.btnAddDM.Name = "btnAddDM";
            this.btnAddDM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddDM_Click);
            // 
            // btnRemoveDM
            // 
            this.btnRemoveDM.Caption = "Remove";
            this.btnRemoveDM.Id = 1;
            this.btnRemoveDM.ImageIndex = 5;
            this.btnRemoveDM.Name = "btnRemoveDM";
            this.btnRemoveDM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRemoveDM_ItemClick);
            // 
            // btnUnMitigatedRisk
            // 
            this.btnUnMitigatedRisk.Caption = "Unmitigated Risk";
            this.btnUnMitigatedRisk.Id = 2;
            this.btnUnMitigatedRisk.ImageIndex = 6;
            this.btnUnMitigatedRisk.Name = "btnUnMitigatedRisk";
            this.btnUnMitigatedRisk.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UnMitigatedRisk_ItemClick);
            // 
            // btnMitigatedRisk
            // 
            this.btnMitigatedRisk.Caption = "Mitigated Risk";
            this.btnMitigatedRisk.Id = 3;
            this.btnMitigatedRisk.ImageIndex = 7;
            this.btnMitigatedRisk.Name = "btnMitigatedRisk";
            this.btnMitigatedRisk.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MitigatedRisk_ItemClick);
            // 
            // bbRefreshCE
            // 
            this.bbRefreshCE.Id = 4;
            this.bbRefreshCE.Name = "bbRefreshCE";
            this.bbRefreshCE.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbRefreshCE_ItemClick);
            // 
            // popupMenuNodes
            // 
            this.popupMenuNodes.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbRefreshCE)});
            this.popupMenuNodes.Manager = this.barManager2;
            // 
            // AssetPerspective
            // 
            this.Controls.Add(this.layoutControl2);
            this.Controls.Add(this.beldaviaFormHeader1);
            this.Name = "AssetPerspective";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assetViewTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
