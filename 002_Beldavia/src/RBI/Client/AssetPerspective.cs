/*
 * Shows reliability analysis data as a four-level tree of assets, their components, each
 * component's analyses, and the child analyses under those. It also wires the task window's links
 * to handlers that copy an asset, component or analysis "template" onto records the user picks in
 * a finder dialog. Each template handler follows the same path: it searches the family of the
 * focused node, wraps each chosen record, and adds nodes so the tree shows the result. `_assets`
 * is the shared record of which assets already have root nodes, and `LoadSiblingComponentinTree`
 * consults it before building an asset's branch. All work goes through the one `_session` created
 * for the current user.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Beldavia.Common.Controls.UI.Beldavia_FormHeader;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Sdk;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Registry.Framework;
using Beldavia.Registry.XPages;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Menu;
using DevExpress.Utils;
using Beldavia.Registry.Controls;
using Beldavia.Registry.AssociatedLinks;
using Beldavia.Registry.Controls.InfoCenter;
using Beldavia.Registry.Finder.UI;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ActiproSoftware.Wizard;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using Beldavia.Core.Metadata;
using Beldavia.RBI.Common;
using Beldavia.Core.Common;
using Beldavia.Core.Precompiler;
using Beldavia.ASM.Common;
using Beldavia.Common.RiskManagement.Client;
using Beldavia.Registry.Controls.EventChains;
using System.Data;
using Beldavia.Core.ExpressionEngine;
using Beldavia.Registry.OutputServices.Domain;
using Beldavia.Core.Context;
using Beldavia.Core.ExpressionEngine.Expressions;
using Beldavia.Factories;
using Beldavia.Core.TypedEntity;
using Beldavia.RBI.ClientServices;
using Beldavia.Core.TypedEntity.EntityResolution;
using Beldavia.Core.Helpers;
using Beldavia.Services;
using Beldavia.Registry.Framework.Client;
using Beldavia.RBI.Client.RBIManagers;
using Beldavia.Core.TypedEntity.EntityResolution.InstanceHydration;
using RBIRes = Beldavia.RBI.Client.Properties.Resources;

namespace Beldavia.RBI.Client
{
    public partial class AssetPerspective : ChildFrameworkWindow
    {
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Category under which grid layout preferences are stored; the `PREFERENCE_NAME_*`
        /// constants below name the individual grids inside it.
        /// </summary>
        private const string PREFERENCE_CATEGORY = "RBI Grid Preference";
        private const string PREFERENCE_NAME_PDM = "PDM Grid"; /*This constant is required to store Preferences of PDM*/
        private const string PREFERENCE_NAME_DM = "DM Grid"; /*This constant is required to store Preferences of DM*/
        private const string PREFERENCE_NAME_DM2 = "DM Grid_RiskAssessment"; /*This constant is required to store Preferences of DM*/
        private const string PREFERENCE_NAME_DME = "DME_Grid";
        private const string PREFERENCE_NAME_CE = "CE_Grid";

        /// <summary>
        /// Current application user, taken from the application context; the finder dialogs and the
        /// entity session are both built from it.
        /// </summary>
        private Beldavia.Core.Security.ApplicationUser.ApplicationUser _user;
        /// <summary>
        /// Single entity session for this window; every entity loaded or copied by the handlers
        /// below is resolved through it, so they all share one session.
        /// </summary>
        private Beldavia.Core.DataManager.EntitySession _session;
        /// <summary>
        /// Side task window whose navigation links raise the `LinkClicked` events subscribed in the
        /// constructor.
        /// </summary>
        private AssetPerspectiveTaskWindow _taskWindow;
        private Beldavia.Registry.AssociatedLinks.AssociatedLinksManager _assocLinksManager;
        private SiteMapEx _siteMap;

        private int _datasheetY;
        private GridPreferenceManager _pdmCEGridPreferenceManager;
        private GridPreferenceManager _dmGridPreferenceManager;
        private GridPreferenceManager _dmeGridPreferenceManager;
        private DataTable _pdmDatatable = new DataTable();
        private DataTable _dmDatatable = new DataTable();
        private DataTable _dmeDatatable = new DataTable();
        private DataTable _ceDatatable = new DataTable();

        private string _pageTitle = String.Empty;

        private BaseView _recommView;           //RBA Strategy
        /// <summary>
        /// Depth values that line up with the tree built below: assets are roots (0), components
        /// their children (1), analyses under components (2), and child analyses under analyses
        /// (3).
        /// </summary>
        private const int ASSET_LEVEL = 0;
        private const int COMPONENT_LEVEL = 1;
        private const int ANALYSIS_LEVEL = 2;
        private const int CHILD_ANALYSIS_LEVEL = 3;

        /// <summary>
        /// Format strings for ASM management pages; `{0}` receives an entity key, and in
        /// `PROMOTE_URL` `{1}` is appended as a further query string part.
        /// </summary>
        private const string STRATEGY_MANAGEMENT_DEF_URL = @"beldavia://ASM/Management?Page=DEFINITION&EntyKey={0}";
        private const string STRATEGY_MANAGEMENT_URL = @"beldavia://ASM/Management?Page=FailureRisks&EntyKey={0}";
        private const string STRATEGY_MANAGEMENT_OVERVIEW_URL = @"beldavia://ASM/Management?Page=Overview&EntyKey={0}";
        private const string PROMOTE_URL = @"beldavia://ASM/Management?Page=PROMOTERECS&EntyKey={0}&{1}";
        private const string ACTION_URL = @"beldavia://ASM/Management?Page=PROMOTERECS&EntyKey={0}&ActionKey={1}";
        private ResultForm _resultForm;
        
        private bool collapsed;
        private bool _currentView;
        /// <summary>
        /// When true, analyses are added to the tree whatever their state, bypassing the state-ID
        /// checks in `LoadSiblingComponentinTree`.
        /// </summary>
        private bool _displayAllAnalyses;
        bool _expandAll;
          // This flag is used to determine if Devexpress Treelist is showing collapsed or expanded
        private bool _riskAssessmentEnabled;
        private bool _riskMitigationEnabled;
        private bool _overrideCalculationEnabled;
        private bool _rbiToASMIntegrationEnabled;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private BeldaviaFormHeader beldaviaFormHeader1;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private SystemControl systemControl1;
        private DevExpress.XtraBars.BarButtonItem bbRefreshCE;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private DevExpress.XtraLayout.SplitterItem splitterItem3;
        private GroupBox groupBox1;
        private DevExpress.XtraLayout.LayoutControlItem topGridLayoutControl;
        private ImageList imgListSmall;
        private DevExpress.XtraBars.BarButtonItem btnLinkPDM;
        private DevExpress.XtraBars.BarButtonItem btnAddDM;
        private DevExpress.XtraBars.BarButtonItem btnRemoveDM;
        private DevExpress.XtraBars.BarButtonItem btnDatasheet;
        private DevExpress.XtraBars.BarButtonItem btnUnLinkPDM;
        private DevExpress.XtraBars.BarButtonItem btnRefDocPDM;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        private TabControl tabControl2;
        private TabPage tabPage3;
        private DevExpress.XtraLayout.LayoutControlItem bottomGridLayoutControl;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControl6;
        private DevExpress.XtraBars.BarDockControl barDockControl7;
        private DevExpress.XtraBars.BarDockControl barDockControl8;
        private DevExpress.XtraBars.BarDockControl barDockControl9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarDockControl barDockControl10;
        private DevExpress.XtraBars.BarDockControl barDockControl11;
        private DevExpress.XtraGrid.GridControl gridControl3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraBars.BarDockControl barDockControl12;
        private DevExpress.XtraBars.BarDockControl barDockControl13;
        private DevExpress.XtraBars.BarDockControl barDockControl14;
        private DevExpress.XtraBars.BarDockControl barDockControl15;
        private DevExpress.XtraBars.BarDockControl barDockControl18;
        private DevExpress.XtraBars.BarDockControl barDockControl19;
        private DevExpress.XtraBars.BarDockControl barDockControl17;
        private DevExpress.XtraBars.BarDockControl barDockControl16;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarManager barManager2;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController2;
        private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarToolbarsListItem barToolbarsListItem1;
        private Button btnCollapse;
        private ImageList imageList2;
        private ToolTipController toolTipController1;
        private Label labelStateID;
        private DevExpress.XtraBars.BarDockControl barDockControl20;
        private DevExpress.XtraBars.BarDockControl barDockControl21;
        private DevExpress.XtraBars.BarDockControl barDockControl22;
        private DevExpress.XtraBars.BarDockControl barDockControl23;
        private DevExpress.XtraBars.PopupMenu popupMenuNodes;
        private System.ComponentModel.IContainer components;
        private RiskMatrix _matrix;
        /// <summary>
        /// Assets whose root nodes have been added to the tree; `AssetInTree` searches it by record
        /// key so an asset's branch is built at most once.
        /// </summary>
        private List<Asset> _assets;
        private DevExpress.XtraTreeList.TreeList assetViewTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private ImageList imageListNode;
        private RBIComponent _NewRBICompAdded;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraBars.BarButtonItem btnUnMitigatedRisk;
        private DevExpress.XtraBars.BarButtonItem btnMitigatedRisk;
        private ImageList imageList3;
        private Panel panelStrategy;
        private LinkLabel StatusResult;
        private Label lblStrategy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

        /// <summary>
        /// Builds the session and asset list, creates the designer controls, then applies resource
        /// text to the toolbar buttons and hooks every task window link to its handler.
        /// </summary>
        public AssetPerspective()
        {
            _user = BeldaviaApplicationContext.Current.User;

            // The session is created before `InitializeComponent` and `Init`, so anything those
            // set up can already use it.
            _session = new Beldavia.Core.DataManager.EntitySession(_user);

            _assets = new List<Asset>();
            InitializeComponent();

            // Toolbar hints and captions come from the RBI resource file rather than the designer,
            // so they follow the resource strings.
            this.btnLinkPDM.Hint = RBIRes.LINK_CAPTION;
            this.btnUnLinkPDM.Hint = RBIRes.UNLINK_CAPTION;
            this.btnAddDM.Hint = RBIRes.ADD_DM_CAPTION;
            this.btnRemoveDM.Hint = RBIRes.REMOVE_DM_CAPTION;
            this.btnRefDocPDM.Hint = RBIRes.PDM_REF_DOC;
            this.bbRefreshCE.Caption = RBIRes.REFRESH_ANALYSIS;
            // The task window is created here and each of its navigation items is bound to a
            // handler in this class; clicking a link runs the matching method below.
            _taskWindow = new AssetPerspectiveTaskWindow();
            _taskWindow.assetTemplateItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(assetTemplateItem_LinkClicked);
            _taskWindow.componentTemplateItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(componentTemplateItem_LinkClicked);
            _taskWindow.createAnalysisItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(createAnalysisItem_LinkClicked);
            _taskWindow.unitViewItem.LinkClicked += new NavBarLinkEventHandler(UnitViewItem_LinkClicked);
            _taskWindow.deleteComponentItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(deleteComponentItem_LinkClicked);
            _taskWindow.addRBICompItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(addRBICompItem_LinkClicked);
            _taskWindow.createComponentItem.LinkClicked += new NavBarLinkEventHandler(createComponentItem_LinkClicked);
            _taskWindow.calculateAnalysisItem.LinkClicked += new NavBarLinkEventHandler(CalculateAnalysisItem_LinkClicked);
            _taskWindow.calculateAllAnalysesItem.LinkClicked += new NavBarLinkEventHandler(BulkCalculateAnalysesItem_LinkClicked);
            _taskWindow.createWhatIfItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemCreateWhatIf_LinkClicked);
            _taskWindow.createFutureRiskItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemCreateFutureRisk_LinkClicked);
            _taskWindow.updateAnalysisItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemUpdateAnalysis_LinkClicked);
            _taskWindow.viewActiveAnalysisItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ViewActiveAnalysisItem_LinkClicked);
            _taskWindow.viewAllAnalysisItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ViewAllAnalysisItem_LinkClicked);
            _taskWindow.deleteAnalysis.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(deleteAnalysis_LinkClicked);
            _taskWindow.analysisTemplateItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(analysisTemplateItem_LinkClicked);
            _taskWindow.generateRecommendationsItem.LinkClicked += new NavBarLinkEventHandler(NavBarItemGenerateRecommendations_LinkClicked);
            _taskWindow.createRecommendationItem.LinkClicked += new NavBarLinkEventHandler(createRecommendationItem_LinkClicked);
            _taskWindow.reviewRecommendationsItem.LinkClicked += new NavBarLinkEventHandler(NavBarItemReviewRecommendations_LinkClicked);
            _taskWindow.sendToItem.LinkClicked += new NavBarLinkEventHandler(NavBarItemSendTo_LinkClicked);
            _taskWindow.helpItem.LinkClicked += new NavBarLinkEventHandler(NavBarItemHelp_LinkClicked);
            _taskWindow.printItem.LinkClicked += new NavBarLinkEventHandler(PrintItem_LinkClicked);
            
            this.HelpRequested += new HelpEventHandler(AssetViewPage_HelpRequested);
            _taskWindow.OnRootAssociatedPagesClicked += new EventHandler(NavBarGrpAssocPages_OnRootAssociatedPagesClicked);

            // `Init` must run before the three subscriptions that follow, because those
            // dereference the grid preference managers; if any of them is still null at that
            // point, the constructor throws a `NullReferenceException`.
            Init();
			_pdmCEGridPreferenceManager.ResettingGridStyle += new System.EventHandler(_pdmCEGridPreferenceManager_ResettingGridStyle);
			_dmeGridPreferenceManager.ResettingGridStyle += new System.EventHandler(_dmeGridPreferenceManager_ResettingGridStyle);
			_dmGridPreferenceManager.ResettingGridStyle += new System.EventHandler(_dmGridPreferenceManager_ResettingGridStyle);

            // The ASM promote and open links are bound after `Init`, unlike the other task window
            // links above.
            _taskWindow.promoteToASMItem.LinkClicked += new NavBarLinkEventHandler(promoteToASM_LinkClicked);
            _taskWindow.OpenASMItem.LinkClicked += new NavBarLinkEventHandler(openASM_LinkClicked);
        }
		
        #region Event Handlers

		/// <summary>
		/// Copies the focused analysis onto components chosen by the user, with a chosen set of
		/// degradation mechanisms. The focused node must be an analysis whose parent node is tagged
		/// with an `RBIComponent`; otherwise the casts throw and the error is shown by
		/// `ShowException`.
		/// </summary>
		private void analysisTemplateItem_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			Cursor current = Cursor.Current;
			try
			{
				FinderDialog finderDialog = new FinderDialog(this._user);
				// The search is limited to the family of the focused analysis's parent component,
				// so only records of that component's family are offered.
				long key = (((assetViewTree.FocusedNode.ParentNode.Tag as RBIComponent).Entity as DataRecord).Family as MetadataCollectionItem).Key;
				finderDialog.AllowRelatedFamilySelection = true;
				finderDialog.AllowMultiSelect = true;
				finderDialog.Title = RBIRes.FIND_COMPONENT;
				finderDialog.AcceptButtonText = RBIRes.SELECT_CAPTION;
				finderDialog.SearchFamilies = new long[] { key };

				// Any result other than Cancel continues; a dialog closed with no records selected
				// falls through the length check and does nothing.
				if (finderDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.Cancel)
				{
					if (finderDialog.SelectedRecords.Length > 0)
					{
						// Converts the finder's selected records into entity keys; a null or empty
						// key array ends the handler without further dialogs.
						long[] selectedEntityKeys = UnitPerspective.SelectedRecordsToKeys(finderDialog.SelectedRecords);
						if ((selectedEntityKeys != null) && (selectedEntityKeys.Length != 0))
						{
							// The degradation mechanism form lists the mechanisms of the focused
							// analysis; only the mechanisms picked there are carried into each
							// copy.
							DMSelectionForm dmSelectionForm = new DMSelectionForm(this._session);
							dmSelectionForm.ShowDMs(this.assetViewTree.FocusedNode.Tag as Analysis);
							if (dmSelectionForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
							{
								// The wait cursor is set only after both dialogs are confirmed, so
								// the dialogs themselves show the normal cursor; `finally`
								// restores the saved cursor.
								Cursor.Current = Cursors.WaitCursor;

								List<DegradationMechanism> degmechs = dmSelectionForm.GetSelectedDM();
								// Each selected key is handled in turn; for example, three
								// selected components give three copies of the analysis, one
								// attached to each component.
								for (int index = 0; index < (int)selectedEntityKeys.Length; index++)
								{
									// Loads the chosen component and its equipment information;
									// `LoadSiblingComponentinTree` then ensures that component's
									// asset has a branch in the tree before the new analysis node
									// is appended to it.
									RBIComponent rBIComponent = EntityWrapper.WrapEntity<RBIComponent>(Entity.ExistingEntity(this._session, selectedEntityKeys[index]));
									rBIComponent.LoadEquipment();
									this.LoadSiblingComponentinTree(rBIComponent);
									Analysis tag = this.assetViewTree.FocusedNode.Tag as Analysis;
									// The focused analysis is fully loaded before copying, so
									// `CopyAnalysis` works from its complete data together with
									// the selected mechanisms and the target component.
									tag.LoadEverything();
									Analysis analysi = tag.CopyAnalysis(degmechs, rBIComponent);
									rBIComponent.Analyses.Add(analysi);
									((DataRecord)rBIComponent.Entity).Update();
									// Adds the new analysis as a node under every tree node that
									// carries this component's key.
									this.AddAnalysisToTree(rBIComponent, analysi);
								}
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				// Any exception from the dialogs, loading or saving is reported through
				// `ShowException` instead of propagating out of the event handler; copies saved
				// before the failure stay saved.
				this.ShowException(exception);
			}
			finally
			{
				Cursor.Current = current;
			}
		}

        /// <summary>
        /// Linear search of `_assets`, comparing the `DataRecord` keys of the two entities; it
        /// returns true on the first match, and false for an empty list.
        /// </summary>
        private bool AssetInTree (Asset asset)
        {
            bool isInTree = false;
            for (int iAssetIndex=0; iAssetIndex< _assets.Count; iAssetIndex++)
            {
                if ((_assets[iAssetIndex].Entity as DataRecord).Key == (asset.Entity as DataRecord).Key)
                {
                    isInTree = true;
                    break;

                }
            }

            return isInTree;
        }

        /// <summary>
        /// Adds a root branch for the asset that owns the given component, together with all of
        /// that asset's components and visible analyses. It returns without changes when the
        /// component has no equipment information or when the asset is already in `_assets`.
        /// </summary>
        private void LoadSiblingComponentinTree(RBIComponent rbicomp)
        {
            if (rbicomp.EquipmentInformation == null)
                return;

            // The owning asset is located through the equipment key on the component's equipment
            // information, then wrapped as an `Asset` in this window's session.
            Asset asset = EntityWrapper.WrapEntity<Asset>(Entity.ExistingEntity(this._session, rbicomp.EquipmentInformation.EquipmentKey));
            if (AssetInTree(asset))
                return;

            // The asset is registered in `_assets` before its nodes are built, so later calls for
            // any of its components stop at the `AssetInTree` check.
            _assets.Add(asset);
            asset.LoadComponents();

            // Parent ID -1 makes the asset a root node; the node text is the entity ID, and the
            // state image index is 7 for assets, 1 for components and 4 for top-level analyses.
            TreeListNode assetNode = assetViewTree.AppendNode(new object[] { asset.Entity.ID }, -1, 0, 0, 0);
            assetNode.Tag = asset;
            assetNode.StateImageIndex = 7;
            // Each component node is added before its analyses are loaded, because analysis nodes
            // are appended using the component node's ID as their parent.
            for (int iCompCounter = 0; iCompCounter < asset.Components.Count; iCompCounter++)
            {
                TreeListNode compNode = this.assetViewTree.AppendNode(new object[] { asset.Components[iCompCounter].Entity.ID }, assetNode.Id, 0, 0, 0);
                compNode.Tag = asset.Components[iCompCounter];
                compNode.StateImageIndex = 1;
                asset.Components[iCompCounter].LoadEverything();
                for (int iChildAnalysesCounter = 0; iChildAnalysesCounter < asset.Components[iCompCounter].Analyses.Count; iChildAnalysesCounter++)
                {
                    // This only records that a node was created for this analysis, whatever
                    // its state.
                    bool isUnderDevelopment = false;
                    TreeListNode analysisNode = null;
                    // An analysis is shown when its state ID is one of the seven listed states, or
                    // when `_displayAllAnalyses` is set.
                    if (((asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Entity as DataRecord).Fields.FindItem("MI_SM_STATE_ID_C").Value).ToString() == "MI_UNDERDEVELOPMENT" ||
                        ((asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Entity as DataRecord).Fields.FindItem("MI_SM_STATE_ID_C").Value).ToString() == "MI_PENDINGAPPROVAL" ||
                        ((asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Entity as DataRecord).Fields.FindItem("MI_SM_STATE_ID_C").Value).ToString() == "MI_ACCEPTED" ||
                        ((asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Entity as DataRecord).Fields.FindItem("MI_SM_STATE_ID_C").Value).ToString() == "MI_APPROVED" ||
                        ((asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Entity as DataRecord).Fields.FindItem("MI_SM_STATE_ID_C").Value).ToString() == "MI_PENDINGIMPLEMENTATION" ||
                        ((asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Entity as DataRecord).Fields.FindItem("MI_SM_STATE_ID_C").Value).ToString() == "MI_IMPLEMENTED" ||
						((asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Entity as DataRecord).Fields.FindItem("MI_SM_STATE_ID_C").Value).ToString() == "MI_REEVALUATING" ||
                        _displayAllAnalyses)
                    {

                        // Analyses with event type "F" or "W" get no node of their own at this
                        // level; they appear only as child analyses, with their own state images.
                        if (asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].EventType != "F" && asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].EventType != "W")
                        {
                            analysisNode = this.assetViewTree.AppendNode(new object[] { asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Entity.ID }, compNode.Id, 0, 0, 0);
                            analysisNode.Tag = asset.Components[iCompCounter].Analyses[iChildAnalysesCounter];
                            analysisNode.StateImageIndex = 4;
                            isUnderDevelopment = true;
                        }
                    }

                    // The child analyses are examined even when the parent got no node, because a
                    // visible child can still cause a node to be created for its parent.
                    asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].LoadEverything();
                    for (int iGrandChildAnalysesCounter = 0; iGrandChildAnalysesCounter < asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Analyses.Count; iGrandChildAnalysesCounter++)
                    {
                        // Child analyses use the same seven-state filter as their parents, again
                        // overridden by `_displayAllAnalyses`.
                        if (((asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Analyses[iGrandChildAnalysesCounter].Entity as DataRecord).Fields.FindItem("MI_SM_STATE_ID_C").Value).ToString() == "MI_UNDERDEVELOPMENT" ||
                            ((asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Analyses[iGrandChildAnalysesCounter].Entity as DataRecord).Fields.FindItem("MI_SM_STATE_ID_C").Value).ToString() == "MI_PENDINGAPPROVAL" ||
                            ((asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Analyses[iGrandChildAnalysesCounter].Entity as DataRecord).Fields.FindItem("MI_SM_STATE_ID_C").Value).ToString() == "MI_ACCEPTED" ||
                            ((asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Analyses[iGrandChildAnalysesCounter].Entity as DataRecord).Fields.FindItem("MI_SM_STATE_ID_C").Value).ToString() == "MI_APPROVED" ||
                            ((asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Analyses[iGrandChildAnalysesCounter].Entity as DataRecord).Fields.FindItem("MI_SM_STATE_ID_C").Value).ToString() == "MI_PENDINGIMPLEMENTATION" ||
                            ((asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Analyses[iGrandChildAnalysesCounter].Entity as DataRecord).Fields.FindItem("MI_SM_STATE_ID_C").Value).ToString() == "MI_IMPLEMENTED" ||
							((asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Analyses[iGrandChildAnalysesCounter].Entity as DataRecord).Fields.FindItem("MI_SM_STATE_ID_C").Value).ToString() == "MI_REEVALUATING" ||
                            _displayAllAnalyses)
                        {
                            // If the parent analysis was skipped above (for example, its state is
                            // outside the list while one child is in `MI_APPROVED`), a node is
                            // created for it on the first visible child, so that child has a
                            // parent to hang from. Later children reuse that node.
                            if (!isUnderDevelopment)
                            {
                                analysisNode = this.assetViewTree.AppendNode(new object[] { asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Entity.ID }, compNode.Id, 0, 0, 0);
                                analysisNode.Tag = asset.Components[iCompCounter].Analyses[iChildAnalysesCounter];
                                isUnderDevelopment = true;
                            }


                            // Child analysis nodes are appended under the parent analysis node,
                            // one level below the component.
                            if (analysisNode != null)
                            {
                                TreeListNode childAnalysisNode = this.assetViewTree.AppendNode(new object[] { asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Analyses[iGrandChildAnalysesCounter].Entity.ID }, analysisNode.Id, 0, 0, 0);
                                asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Analyses[iGrandChildAnalysesCounter].LoadEverything();
                                childAnalysisNode.Tag = asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Analyses[iGrandChildAnalysesCounter];

                                // Event type is compared case-insensitively here: "W" children get
                                // state image 6 and "F" children image 5; any other type gets no
                                // state image set.
                                if (asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Analyses[iGrandChildAnalysesCounter].EventType.ToUpperInvariant() == "W")
                                {
                                    childAnalysisNode.StateImageIndex = 6;
                                }
                                else if (asset.Components[iCompCounter].Analyses[iChildAnalysesCounter].Analyses[iGrandChildAnalysesCounter].EventType.ToUpperInvariant() == "F")
                                {
                                    childAnalysisNode.StateImageIndex = 5;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends a node for a new analysis under every component node whose record key matches
        /// the given component, and expands that component node. It searches only the root asset
        /// nodes and their direct children.
        /// </summary>
        private void AddAnalysisToTree(RBIComponent rbicomp, Analysis newAnalysis)
        {
            // `BeginUpdate` stops repainting while nodes are added; the `finally` block makes sure
            // `EndUpdate` runs even if a cast or lookup throws, so the tree is never left frozen.
            assetViewTree.BeginUpdate();
            try
            {
                // The outer loop covers every asset node, so if the same component appears under
                // two assets, each of them gets its own analysis node.
                for (int iAssetNodesIndex = 0; iAssetNodesIndex < assetViewTree.Nodes.Count; iAssetNodesIndex++)
                {
                    if (assetViewTree.Nodes[iAssetNodesIndex].Nodes != null && assetViewTree.Nodes[iAssetNodesIndex].Nodes.Count > 0)
                    {
                        for (int iAssetCompIndex = 0; iAssetCompIndex < assetViewTree.Nodes[iAssetNodesIndex].Nodes.Count; iAssetCompIndex++)
                        {
                            // Component nodes are matched by `DataRecord` key rather than by
                            // object identity, so a newly wrapped instance of the same record
                            // still finds its node.
                            if ((rbicomp.Entity as DataRecord).Key == ((assetViewTree.Nodes[iAssetNodesIndex].Nodes[iAssetCompIndex].Tag as RBIComponent).Entity as DataRecord).Key)
                            {
                                TreeListNode analysisNode = this.assetViewTree.AppendNode(new object[] { newAnalysis.Entity.ID }, assetViewTree.Nodes[iAssetNodesIndex].Nodes[iAssetCompIndex].Id, 0, 0, 0);
                                analysisNode.Tag = newAnalysis;
                                analysisNode.StateImageIndex = 4;
                                assetViewTree.Nodes[iAssetNodesIndex].Nodes[iAssetCompIndex].Expanded = true;
                                // `break` only stops searching the components of the current
                                // asset; the outer loop then moves on to the next asset node.
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                assetViewTree.EndUpdate();
            }
        }

		/// <summary>
		/// Copies the focused component onto each asset chosen in the finder. The focused node must
		/// be tagged with an `RBIComponent`, and its parent node with an `Asset`, because the
		/// search family is taken from that parent.
		/// </summary>
		private void componentTemplateItem_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			Cursor current = Cursor.Current;
			try
			{
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					// The focused component is read before the dialog opens, so it is the copy
					// source even if the focus changes while the dialog is shown.
					RBIComponent tag = (RBIComponent)this.assetViewTree.FocusedNode.Tag;
					FinderDialog finderDialog = new FinderDialog(this._user);
                    // The finder is limited to the family of the focused component's parent asset,
                    // so the chosen targets are records of the same family.
                    long key = (((assetViewTree.FocusedNode.ParentNode.Tag as Asset).Entity as DataRecord).Family as MetadataCollectionItem).Key;
					finderDialog.AllowRelatedFamilySelection = true;
					finderDialog.AllowMultiSelect = true;
					finderDialog.Title = RBIRes.FIND_EQUIPMENT;
					finderDialog.AcceptButtonText = RBIRes.SELECT_CAPTION;
					finderDialog.SearchFamilies = new long[] { key };
					if (finderDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.Cancel)
					{
						if (finderDialog.SelectedRecords.Length > 0)
						{
							long[] selectedEntityKeys = UnitPerspective.SelectedRecordsToKeys(finderDialog.SelectedRecords);
							if ((selectedEntityKeys != null) && (selectedEntityKeys.Length != 0))
							{
								// For each chosen asset, its existing components are added to the
								// tree first, and then the copy made from the focused component is
								// added as well.
								for (int i = 0; i < selectedEntityKeys.Length; i++)
								{
									Asset asset = EntityWrapper.WrapEntity<Asset>(Entity.ExistingEntity(this._session, selectedEntityKeys[i]));
									asset.LoadComponents();
									// Each `AddComponentToTree` call is wrapped in its own
									// `BeginUpdate`/`EndUpdate` pair, so the tree is unfrozen
									// again after every component even when adding one of them
									// throws.
									for (int num = 0; num < asset.Components.Count; num++)
									{
										try
										{
											this.assetViewTree.BeginUpdate();
											this.AddComponentToTree(asset.Components[num]);
										}
										finally
										{
											this.assetViewTree.EndUpdate();
										}
									}
									// `CopyComponent` receives the focused component both as the
									// instance and as the source, with the chosen asset as the
									// target.
									RBIComponent rBIComponent = tag.CopyComponent(tag, asset);
									try
									{
										this.assetViewTree.BeginUpdate();
										this.AddComponentToTree(rBIComponent);
									}
									finally
									{
										this.assetViewTree.EndUpdate();
									}
								}
							}
						}
					}
				}
				catch (Exception exception1)
				{
					// Failures in any step are shown through `ShowException`; assets processed
					// before the failure keep the nodes and copies already made.
					this.ShowException(exception1);
				}
			}
			finally
			{
				Cursor.Current = current;
			}
		}

		/// <summary>
		/// Copies every component of the focused asset onto each asset chosen in the finder. The
		/// focused node must be tagged with an `Asset`, whose family limits the search.
		/// </summary>
		private void assetTemplateItem_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			Cursor current = Cursor.Current;
			try
			{
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					FinderDialog finderDialog = new FinderDialog(this._user);
                    // The family of the focused asset restricts the finder to assets of that same
                    // family.
                    long key = (((assetViewTree.FocusedNode.Tag as Asset).Entity as DataRecord).Family as MetadataCollectionItem).Key;
					finderDialog.AllowRelatedFamilySelection = true;
					finderDialog.AllowMultiSelect = true;
					finderDialog.Title = RBIRes.FIND_EQUIPMENT;
					finderDialog.AcceptButtonText = RBIRes.SELECT_CAPTION;
					finderDialog.SearchFamilies = new long[] { key };
					if (finderDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.Cancel)
					{
						if (finderDialog.SelectedRecords.Length > 0)
						{
							long[] selectedEntityKeys = UnitPerspective.SelectedRecordsToKeys(finderDialog.SelectedRecords);
							if ((selectedEntityKeys != null) && (selectedEntityKeys.Length != 0))
							{
								for (int i = 0; i < selectedEntityKeys.Length; i++)
								{
									Asset asset = EntityWrapper.WrapEntity<Asset>(Entity.ExistingEntity(this._session, selectedEntityKeys[i]));
									asset.LoadComponents();
									for (int num = 0; num < asset.Components.Count; num++)
									{
										try
										{
											this.assetViewTree.BeginUpdate();
											this.AddComponentToTree(asset.Components[num]);
										}
										finally
										{
											this.assetViewTree.EndUpdate();
										}
									}
									// The focused asset is reloaded from the session by its key on
									// each pass, so its component list is read again for every
									// target asset.
									Asset asset1 = EntityWrapper.WrapEntity<Asset>(Entity.ExistingEntity(this._session, ((DataRecord)((Asset)this.assetViewTree.FocusedNode.Tag).Entity).Key));
									asset1.LoadComponents();
									RBIComponent rBIComponent = null;
									// For example, a focused asset with two components and three
									// chosen targets produces six copies, and each copy is added
									// to the tree as its own node.
									for (int j = 0; j < asset1.Components.Count; j++)
									{
										rBIComponent = asset1.Components[j];
										// Each component of the focused asset is copied onto the
										// current target asset, and the copy is then added to the
										// tree inside its own update bracket.
										RBIComponent rBIComponent1 = rBIComponent.CopyComponent(rBIComponent, asset);
										try
                                        {
                                            this.assetViewTree.BeginUpdate();
                                            this.AddComponentToTree(rBIComponent1);
                                        }
										finally
										{
											this.assetViewTree.EndUpdate();
										}
									}
								}
							}
						}
					}
				}
				catch (Exception exception)
				{
					// Exceptions from the finder, loading or copying are reported through
					// `ShowException`; the outer `finally` then restores the cursor that was saved
					// on entry.
					this.ShowException(exception);
				}
			}
			finally
			{
				Cursor.Current = current;
			}
		}
	    #endregion
	}
}
