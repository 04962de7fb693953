/*
 * Hosts an RCM or FMEA analysis in a framework child window, with a docked explorer tree of
 * analysis nodes beside a datasheet that shows the selected node. Each public constructor first
 * runs the protected one, which builds the controls and wires the task pane, datasheet toolbar and
 * explorer context menu events. It then loads, creates or copies an analysis and stores its root
 * in _entities. The tree is filled only when the form first becomes visible; after that, explorer
 * selection drives the datasheet, the task pane items and the framework menu states. Task pane,
 * explorer menu and framework menu commands often share one handler, and many handlers show
 * failures in an error dialog. Preferences hold a recently used list and a review query for each
 * analysis type.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraNavBar;
using Beldavia.Common.Controls.UI;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Common.Exception.UI;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.RiskManagement.Client;
using Beldavia.Common.RiskManagement.UI;
using Beldavia.Common.SendTo;
using Beldavia.Common.SiteReference.Client;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Registry.AssociatedLinks;
using Beldavia.Registry.Datasheet.UI;
using Beldavia.Registry.Explorer.UI;
using Beldavia.Registry.Framework;
using Beldavia.Registry.Protocol;
using Beldavia.Registry.UrlRegistration;
using Beldavia.RCM.Client;
using Beldavia.RCM.Controls;
using Beldavia.RCM.UI.Controls;
using Beldavia.RCM.UI.Properties;
using Beldavia.Core.Preferences;
using Beldavia.Core.Metadata;
using Strings = Beldavia.Common.Utility.StringSupport.Strings;

namespace Beldavia.RCM.UI.RCMManager 
{
	public class RCMManagerForm : ChildFrameworkWindow 
	{
		/// <summary>
		/// Added to the task pane width to place popup menus: with a pane 200 pixels wide, menus
		/// open at x = 190 in the pane's coordinates, at the mouse height.
		/// </summary>
		int MENU_OFFSET = -10;
		/// <summary>
		/// Preference name template; {0} is the analysis type, so an FMEA form reads
		/// FMEA_ACTION_REVIEW_PATH through LoadValues.
		/// </summary>
		private const string ACTION_REVIEW_PATH = "{0}_ACTION_REVIEW_PATH";
		/// <summary>
		/// Preference name for the recently used list, formatted with the analysis type, which
		/// gives RCM_RCM_MRU or FMEA_RCM_MRU.
		/// </summary>
		private string RCM_MRU = "{0}_RCM_MRU";
		private const string RCM_MANAGER_URL = "beldavia://RCM/EXPLORER?EntityKey={0}&FamilyKey={1}&DatasheetID={2}";
		/// <summary>
		/// Category under which both the recently used list and the review query are stored.
		/// </summary>
		private const string RCM_PREFERENCES = "RCM_PREFERENCES";
		/// <summary>
		/// Width passed to the message box shown when the selected entity has no linked asset.
		/// </summary>
		private const int MESSAGE_BOX_WIDTH = 250;

		#region Variable declarations

		/// <summary>
		/// The analysis shown by this form; node lookups through FindNode for delete, templates,
		/// risk and equipment all go through it.
		/// </summary>
		private AnalysisBase     _analysis;
		/// <summary>
		/// Root entities for the first tree load; RCMManagerForm_VisibleChanged sets this to null
		/// once the tree is loaded.
		/// </summary>
		private Entity[]         _entities = null;
		/// <summary>
		/// Keys for the LoadTree overload used when an explorer item is set; also cleared after the
		/// first successful load.
		/// </summary>
		private long[]			 _entityKeys = null;
		/// <summary>
		/// When true, the root's related entities are expanded right after the first tree load.
		/// </summary>
		private bool             _autoExpand;
		private NewRecordBehavior _newRecordBehavior;
		/// <summary>
		/// Maps an Entity object to the datasheet requested for it in the constructor; filled by
		/// InitializeDatasheets and read by RefreshDatasheetData.
		/// </summary>
		private Hashtable        _entityDatasheets;

		/// <summary>
		/// Node type of the last selected entity; the report handlers use it to pick the report
		/// folder.
		/// </summary>
		NodeType _RCMNodeType = NodeType.None;

		/// <summary>
		/// Stays true until the first successful tree load, so the load in
		/// RCMManagerForm_VisibleChanged runs at most once after it succeeds.
		/// </summary>
		bool _firstEnter = true;
		/// <summary>
		/// Explorer item that chooses which LoadTree overload runs on first display; set to null
		/// after that load.
		/// </summary>
		CatalogItem _explorer;
		AssociatedLinksManager _associatedLinksManager;
		/// <summary>
		/// Records that this form gave the explorer the datasheet's controller, so the controller
		/// is cleared only when this form set it.
		/// </summary>
		bool _usedToControlExplorer = false;
		/// <summary>
		/// User for the sessions, dialogs, readers and managers created here; taken from the
		/// application context in the constructor.
		/// </summary>
		internal ApplicationUser _user;
		/// <summary>
		/// When false, explorer selection and New skip the unsaved-data prompt; it is false only
		/// while a newly displayed record updates the tree.
		/// </summary>
		bool _checkForDirtyEntity = true;

		/// <summary>
		/// Task pane for the form; its Type holds the analysis type used for URLs, preference
		/// names, hierarchies and help topics.
		/// </summary>
		private RCMManagerTasks _taskWindow;
		private LinkEquipmentFinder _linkEquipmentFinder;
		/// <summary>
		/// Preferences loaded by taskWindow_OnReviewClicked and then read by LoadValues, which
		/// needs them loaded first.
		/// </summary>
		private PreferenceCollection _rcmPrefs;
		private PreferenceManager _prefManager = new PreferenceManager(BeldaviaApplicationContext.Current.User);

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository1;
		private System.Windows.Forms.Panel WorkspacePanel;
		private System.Windows.Forms.Panel TitlePanel;
		private System.Windows.Forms.TextBox EntityHeaderLabel;
		internal RCMManagerDatasheetControl DatasheetControl;
		private Beldavia.Common.Controls.UI.OptionMenu MainHeaderMenu;
		private System.Windows.Forms.ContextMenu MainHeaderContextMenu;
		private System.Windows.Forms.MenuItem recExpMenuItem;
		private System.Windows.Forms.MenuItem taskPaneMenuItem;
		private System.Windows.Forms.MenuItem dockLeftMenuItem;
		private System.Windows.Forms.MenuItem dockRightMenuItem;
		private System.Windows.Forms.MenuItem dockBottomMenuItem;
		private System.Windows.Forms.MenuItem hideMenuItem;
		private System.Windows.Forms.MenuItem sep1MenuItem;
		private System.Windows.Forms.MenuItem sep3MenuItem;
		private System.Windows.Forms.ContextMenu RecExpContextMenu;
		private DevExpress.XtraBars.Docking.DockPanel RecExpBarDockWindow;
		private DevExpress.XtraBars.Docking.DockManager dockManager1;
		private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
		private DevExpress.XtraBars.Docking.ControlContainer recExpBarDockWindow_Container;
		private System.Windows.Forms.MenuItem dockMenuItem;
		private System.Windows.Forms.ToolTip toolTip1;
		private DevExpress.XtraBars.BarDockControl barDockControl1;
		private DevExpress.XtraBars.BarDockControl barDockControl2;
		private DevExpress.XtraBars.BarDockControl barDockControl3;
		private DevExpress.XtraBars.BarDockControl barDockControl4;
		private RCMManagerExplorerControl rcmManagerExplorerControl1;
		private System.Windows.Forms.MenuItem sep2MenuItem;
		private System.Windows.Forms.MenuItem assPagesMenuItem;
		private Beldavia.RCM.Controls.SiteMap siteMap1;
		private System.Windows.Forms.TextBox txtCurrentState;
		
		#endregion

		#region Constructors

		/// <summary>
		/// Shared setup run by every public constructor: builds the controls, sets the datasheet
		/// toolbar, applies the colors, gives the explorer the current user and wires the task
		/// pane, datasheet and explorer events. SetPageCaption(null) empties the entity header
		/// because no record is shown yet. It also subscribes to the static
		/// DataRecord.RecordRefreshedAfterServerUpdate event, which Dispose removes again.
		/// </summary>
		protected RCMManagerForm()
		{
			this.InitializeComponent();
			this.DatasheetControl.EnabledToolbarItems = DatasheetToolbarItems.ProcessingOptions | DatasheetToolbarItems.New | DatasheetToolbarItems.Delete | DatasheetToolbarItems.Save | DatasheetToolbarItems.Print | DatasheetToolbarItems.ReferenceDocuments;
			this.DatasheetControl.VisibleToolbarItems = DatasheetToolbarItems.ProcessingOptions | DatasheetToolbarItems.New | DatasheetToolbarItems.Delete | DatasheetToolbarItems.Save | DatasheetToolbarItems.Print | DatasheetToolbarItems.ReferenceDocuments;
			this.ImplementBeldaviaStyle();
			this._user = BeldaviaApplicationContext.Current.User;
			this.rcmManagerExplorerControl1.User = this._user;
			this.rcmManagerExplorerControl1.InitializeFamilyImageListControl();

			this._associatedLinksManager = new AssociatedLinksManager(this._user);
			SetPageCaption(null);

			// The task pane raises one event per command; most of the handlers below forward to
			// the same code the explorer menu or the datasheet toolbar uses.
			this._taskWindow = new RCMManagerTasks();
			this._taskWindow.Manager = this;
			this._taskWindow.OnCopyClicked               += new NavBarLinkEventHandler(this.taskWindow_OnCopyClicked);
			this._taskWindow.OnCutClicked                += new NavBarLinkEventHandler(this.taskWindow_OnCutClicked);
			this._taskWindow.OnDeleteClicked             += new NavBarLinkEventHandler(this.taskWindow_OnDeleteClicked);
			this._taskWindow.OnEvaluationClicked         += new NavBarLinkEventHandler(this.taskWindow_OnEvaluationClicked);
			this._taskWindow.OnHelpClicked               += new NavBarLinkEventHandler(this.taskWindow_OnHelpClicked);
			this._taskWindow.OnNewClicked                += new NavBarLinkEventHandler(this.taskWindow_OnNewClicked);
			this._taskWindow.OnLinkedEquipmentClicked    += new NavBarLinkEventHandler(this.taskWindow_OnLinkedEquipmentClicked);
			this._taskWindow.OnViewEquipmentClicked      += new NavBarLinkEventHandler(this.taskWindow_OnViewEquipmentClicked);
			this._taskWindow.OnOpenClicked               += new NavBarLinkEventHandler(this.taskWindow_OnOpenClicked);
			this._taskWindow.OnPrintClicked              += new NavBarLinkEventHandler(this.taskWindow_OnPrintClicked);
			this._taskWindow.OnPasteClicked              += new NavBarLinkEventHandler(this.taskWindow_OnPasteClicked);
			this._taskWindow.OnRefDocsClicked            += new NavBarLinkEventHandler(this.taskWindow_OnRefDocsClicked);
			this._taskWindow.OnReviewClicked             += new NavBarLinkEventHandler(this.taskWindow_OnReviewClicked);
			this._taskWindow.OnViewMasterClicked         += new NavBarLinkEventHandler(this.taskWindow_OnViewMasterClicked);
			this._taskWindow.OnRiskMatrixClicked         += new NavBarLinkEventHandler(this.taskWindow_OnRiskMatrixClicked);
			this._taskWindow.OnSaveClicked               += new NavBarLinkEventHandler(this.taskWindow_OnSaveClicked);
			this._taskWindow.OnSendToClicked             += new NavBarLinkEventHandler(this.taskWindow_OnSendToClicked);
			this._taskWindow.OnSystemClicked             += new NavBarLinkEventHandler(this.taskWindow_OnSystemClicked);
			this._taskWindow.OnTeamClicked               += new NavBarLinkEventHandler(this.taskWindow_OnTeamClicked);
			this._taskWindow.OnReportClicked             += new NavBarLinkEventHandler(this.taskWindow_OnReportClicked);
			this._taskWindow.OnSaveAsTemplateClicked     += new NavBarLinkEventHandler(this.taskWindow_OnSaveAsTemplateClicked);
			this._taskWindow.OnLoadTemplateClicked       += new NavBarLinkEventHandler(this.taskWindow_OnLoadTemplateClicked);
			this._taskWindow.OnTypeSet                   += new EventHandler(this.taskWindow_OnTypeSet);
			this._taskWindow.OnDecisionWizardClicked     += new NavBarLinkEventHandler(taskWindow_OnDecisionWizardClicked);
			this._taskWindow.OnRootAssociatedPagesClicked += new EventHandler(this._taskWindow_OnRootAssociatedPagesClicked);

			this._linkEquipmentFinder = new LinkEquipmentFinder(this._user);

			// Datasheet toolbar buttons and the matching explorer menu items share handlers, so
			// delete and save behave the same from either place.
			this.DatasheetControl.OnDeleteButtonClicked += new EventHandler(DataSheetControl_OnDeleteClicked);
			this.DatasheetControl.OnNewButtonClick += new EventHandler(DataSheetControl_OnNewClicked);
			this.DatasheetControl.OnSaveButtonClicked += new EventHandler(DatasheetControl_OnSaveClicked);

			this.rcmManagerExplorerControl1.ContextMenuSave += new EventHandler(this.DatasheetControl_OnSaveClicked);
			this.rcmManagerExplorerControl1.ContextMenuCut += new EventHandler(this.rcmManagerExplorerControl1_ContextMenuCut);
			this.rcmManagerExplorerControl1.ContextMenuCopy += new EventHandler(this.rcmManagerExplorerControl1_ContextMenuCopy);
			this.rcmManagerExplorerControl1.ContextMenuPaste += new EventHandler(this.rcmManagerExplorerControl1_ContextMenuPaste);
			this.rcmManagerExplorerControl1.ContextMenuDelete += new EventHandler(this.DataSheetControl_OnDeleteClicked);
			this.rcmManagerExplorerControl1.ContextMenuNew += new EventHandler(this.rcmManagerExplorerControl1_ContextMenuNew);
			this.rcmManagerExplorerControl1.ContextMenuRefDoc += new EventHandler(this.rcmManagerExplorerControl1_ContextMenuRefDoc);
			this.rcmManagerExplorerControl1.ContextMenuHide += new EventHandler(this.rcmManagerExplorerControl1_ContextMenuHide);
			this.rcmManagerExplorerControl1.ContextMenuShow += new EventHandler(this.rcmManagerExplorerControl1_ContextMenuShow);
			this.rcmManagerExplorerControl1.ContextMenuShowAll += new EventHandler(this.rcmManagerExplorerControl1_ContextMenuShowAll);
			this.rcmManagerExplorerControl1.ContextMenuHelp += new System.EventHandler(rcmManagerExplorerControl1_ContextMenuHelp);
			this.rcmManagerExplorerControl1.ReportItemClicked += new EventHandler(this.rcmManagerExplorerControl1_ReportItemClicked);
			this.rcmManagerExplorerControl1.ContextMenuSaveTemplate += new EventHandler(this.rcmManagerExplorerControl1_ContextMenuSaveTemplate);
			this.rcmManagerExplorerControl1.ContextMenuLoadTemplate += new EventHandler(this.rcmManagerExplorerControl1_ContextMenuLoadTemplate);

			// Static event: it holds a reference to this form until Dispose unsubscribes.
			DataRecord.RecordRefreshedAfterServerUpdate += new RecordEventHandler(Relationship_RecordRefreshedAfterServerUpdate);
		}

		/// <summary>
		/// Receives refreshes of any record after a server update, not only those of this analysis.
		/// Only entities are passed on, and the explorer checks their place in the tree; any
		/// exception is swallowed so a refresh elsewhere cannot break this form.
		/// </summary>
		void Relationship_RecordRefreshedAfterServerUpdate(RecordEventArgs e)
		{
			try
			{
				Entity parentEntity = e.Record as Entity;
				if (parentEntity != null)
				{
					this.ExplorerControl.VerifyPositionInTree(parentEntity);
				}
			}
			catch 
			{ 
				// Ignore
			}
		}


		/// <summary>
		/// Creates a new analysis from a saved template: the template root is cloned, its ID
		/// cleared and regenerated, and the copy saved at once so the tree gets a stored root. The
		/// saved copy must belong to the MI_RCMANALY family; otherwise a BeldaviaException names
		/// the template key and the family found. The analysis type is parsed from the
		/// MI_AN_ANALY_TYPE_CHR field text.
		/// </summary>
		public RCMManagerForm(long templateKey)
			: this()
		{
			RCMTemplate template = new RCMTemplate(new EntitySession(this._user), templateKey, NodeType.Analysis);
			this._analysis = template.Root.Clone() as AnalysisBase;
			this._analysis.ClearID();
			this._analysis.GenerateID(null);
			this._analysis.Save();
			this.rcmManagerExplorerControl1.Analysis = this._analysis;
			this._entities = new Entity[] { this._analysis.Entity };

			if (this._entities[0].Family.ID == "MI_RCMANALY")
			{
				this._taskWindow.Type = this.StringToAnalysisType(this._entities[0].Fields.FindItem("MI_AN_ANALY_TYPE_CHR").Value.ToString());
				this.rcmManagerExplorerControl1.AnalysisType = this._taskWindow.Type;
			}
			else
			{
				throw new BeldaviaException(string.Format(Strings.Retrieve("WrongTemplateError"), templateKey, this._entities[0].Family.ID));
			}
		}

		/// <summary>
		/// Opens an existing analysis; exactly one key is accepted, so null throws
		/// ArgumentNullException and an empty array or more than one key throws ArgumentException.
		/// The type field text is parsed with StringToAnalysisType, for example "FMEA" to
		/// AnalysisType.FMEA, and given to both the task pane and the explorer.
		/// </summary>
		public RCMManagerForm(long[] entityKeys)
			: this()
		{
			if (entityKeys == null)
				throw new ArgumentNullException("entityKeys cannot be null");
			if (entityKeys.Length == 0)
				throw new ArgumentException("No entities were passed to the RCMManagerForm");
			if (entityKeys.Length > 1)
				throw new ArgumentException("Only one entity can be displayed in the RCM Explorer");
		
			this._entities = new Entity[entityKeys.Length];
			this._analysis = AnalysisBase.LoadExisting(this._user, entityKeys[0]);
			this._entities[0] = this._analysis.Entity;
			this._taskWindow.Type = this.StringToAnalysisType(this._entities[0].Fields.FindItem("MI_AN_ANALY_TYPE_CHR").Value.ToString());
			this.rcmManagerExplorerControl1.Analysis = this._analysis;
			this.rcmManagerExplorerControl1.AnalysisType = this._taskWindow.Type;
		}

		/// <summary>
		/// Starts a new, unsaved analysis of the given type; only RCM and FMEA create an analysis
		/// object. The short description is built from the generated ID, so ID A-7 gives "Analysis
		/// A-7", and the type name is written into the type field.
		/// </summary>
		public RCMManagerForm(AnalysisType type)
			: this()
		{
			this._taskWindow.Type = type;
			this.rcmManagerExplorerControl1.AnalysisType = type;
			if (type == AnalysisType.RCM)
			{
				this._analysis = RCMAnalysis.CreateNew(this._user);
			}
			else if(type == AnalysisType.FMEA)
			{
				this._analysis = FMEAAnalysis.CreateNew(this._user);
			}
			this.rcmManagerExplorerControl1.Analysis = this._analysis;

			this._analysis.Entity.Fields.FindItem("MI_AN_SHORT_DESCR_CHR").Value = "Analysis " + this._analysis.Entity.Fields.FindItem("MI_AN_ANALY_ID_CHR").Value.ToString();
			this._analysis.Entity.Fields.FindItem("MI_AN_ANALY_TYPE_CHR").Value = type.ToString();
			this._entities = new Entity[] { this._analysis.Entity };

		}

		/// <summary>
		/// Opens an existing analysis with a chosen datasheet; datasheetIDs[0] belongs to the
		/// single entity that the base constructor loaded.
		/// </summary>
		public RCMManagerForm(long[] entityKeys, string[] datasheetIDs)
			: this(entityKeys)
		{
			this.InitializeDatasheets(datasheetIDs);
		}

		/// <summary>
		/// Pairs each entity with the datasheet ID at the same index, keyed by the Entity object.
		/// Any failure, such as fewer IDs than entities or a duplicate key in the Hashtable, is
		/// rethrown as ArgumentException with the DatasheetIDDoesNotExist text. It must run after
		/// _entities is filled.
		/// </summary>
		private void InitializeDatasheets(string[] datasheetIDs)
		{
			this._entityDatasheets = new Hashtable(this._entities.Length);

			for (int i = 0; i < this._entities.Length; i++)
			{
				try
				{
					this._entityDatasheets.Add(this._entities[i], new EntityRenderingInfo(this._entities[i].Key, datasheetIDs[i]));

				}
				catch
				{
					throw new ArgumentException(Strings.Retrieve(Resources.DatasheetIDDoesNotExist));
				}
			}
		}
		#endregion
		#region Properties

		/// <summary>
		/// Replaces the colors set in InitializeComponent with the shared palette: the light
		/// control color for the form and header text boxes, the header color for the explorer
		/// panel, its border and every bar menu.
		/// </summary>
		private void ImplementBeldaviaStyle()
		{
			this.OverrideBeldaviaStyle = true;
			this.BackColor = BeldaviaStyles.LightControlColor;
			this.EntityHeaderLabel.BackColor = BeldaviaStyles.LightControlColor;
			this.txtCurrentState.BackColor = BeldaviaStyles.LightControlColor;
			this.RecExpBarDockWindow.BackColor = BeldaviaStyles.BeldaviaFormHeaderBackColor;
			this.RecExpBarDockWindow.Appearance.BorderColor = BeldaviaStyles.BeldaviaFormHeaderBackColor;
			this.barManager1.Controller.AppearancesBar.MainMenu.BackColor = BeldaviaStyles.BeldaviaFormHeaderBackColor;
			this.barManager1.Controller.AppearancesBar.StatusBar.BackColor = BeldaviaStyles.BeldaviaFormHeaderBackColor;
			this.barManager1.Controller.AppearancesBar.SubMenu.Menu.BackColor = BeldaviaStyles.BeldaviaFormHeaderBackColor;
			this.barManager1.Controller.AppearancesBar.SubMenu.SideStrip.BackColor = BeldaviaStyles.BeldaviaFormHeaderBackColor;
			this.barManager1.Controller.AppearancesBar.SubMenu.SideStripNonRecent.BackColor = BeldaviaStyles.BeldaviaFormHeaderBackColor;
		}

		/// <summary>
		/// Sets the header caption; SetPageCaption builds the form Text from it, so the form title
		/// picks up the change on the next caption update.
		/// </summary>
		public void UpdateRecordManagerTitle(string title)
		{
			this.MainHeaderMenu.Text = title;
		}

		#region Dispose Form

		/// <summary>
		/// Unsubscribes from the static record event first; the new delegate removes the earlier
		/// one because delegates compare equal by target and method. Owned controls are then
		/// disposed and their fields set to null, and the task pane created in the constructor is
		/// disposed here as well.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				//Release managed resources here
				DataRecord.RecordRefreshedAfterServerUpdate -= new RecordEventHandler(Relationship_RecordRefreshedAfterServerUpdate);

				if (components != null) components.Dispose();
				if (RecExpBarDockWindow != null)
				{
					RecExpBarDockWindow.Dispose();
					RecExpBarDockWindow = null;
				}

				if (MainHeaderContextMenu != null)
				{
					MainHeaderContextMenu.Dispose();
					MainHeaderContextMenu = null;
				}

				if (RecExpContextMenu != null)
				{
					RecExpContextMenu.Dispose();
					RecExpContextMenu = null;
				}

				if (toolTip1 != null)
				{
					toolTip1.Dispose();
					toolTip1 = null;
				}

				if (MainHeaderMenu != null)
				{
					MainHeaderMenu.Dispose();
					MainHeaderMenu = null;
				}

				if (DatasheetControl != null)
				{
					DatasheetControl.Dispose();
					DatasheetControl = null;
				}

				if (barManager1 != null)
				{
					barManager1.Dispose();
					barManager1 = null;
				}

				if (WorkspacePanel != null)
				{
					WorkspacePanel.Dispose();
					WorkspacePanel = null;
				}

				if (TitlePanel != null)
				{
					TitlePanel.Dispose();
					TitlePanel = null;
				}

				if (this._taskWindow != null)
				{
					this._taskWindow.Dispose();
					this._taskWindow = null;
				}

			}
			base.Dispose(disposing);
		}

		#endregion

		#endregion

		#region Handlers and Methods

		#region Component Designer generated code

		/// <summary>
		/// Builds the layout: the explorer sits in a dock panel docked left, the datasheet fills
		/// the workspace panel, and the title panel holds the header menu, state box, entity label
		/// and site map. The dock items are created here but merged into the header menu only when
		/// it pops up.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RCMManagerForm));
			this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
			this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
			this.RecExpBarDockWindow = new DevExpress.XtraBars.Docking.DockPanel();
			this.recExpBarDockWindow_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.rcmManagerExplorerControl1 = new Beldavia.RCM.UI.RCMManager.RCMManagerExplorerControl();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
			this.persistentRepository1 = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
			this.WorkspacePanel = new System.Windows.Forms.Panel();
			this.DatasheetControl = new Beldavia.RCM.UI.RCMManager.RCMManagerDatasheetControl();
			this.TitlePanel = new System.Windows.Forms.Panel();
			this.MainHeaderMenu = new Beldavia.Common.Controls.UI.OptionMenu();
			this.MainHeaderContextMenu = new System.Windows.Forms.ContextMenu();
			this.taskPaneMenuItem = new System.Windows.Forms.MenuItem();
			this.sep1MenuItem = new System.Windows.Forms.MenuItem();
			this.recExpMenuItem = new System.Windows.Forms.MenuItem();
			this.sep2MenuItem = new System.Windows.Forms.MenuItem();
			this.assPagesMenuItem = new System.Windows.Forms.MenuItem();
			this.txtCurrentState = new System.Windows.Forms.TextBox();
			this.EntityHeaderLabel = new System.Windows.Forms.TextBox();
			this.siteMap1 = new Beldavia.RCM.Controls.SiteMap();
			this.dockLeftMenuItem = new System.Windows.Forms.MenuItem();
			this.dockRightMenuItem = new System.Windows.Forms.MenuItem();
			this.dockBottomMenuItem = new System.Windows.Forms.MenuItem();
			this.sep3MenuItem = new System.Windows.Forms.MenuItem();
			this.hideMenuItem = new System.Windows.Forms.MenuItem();
			this.RecExpContextMenu = new System.Windows.Forms.ContextMenu();
			this.dockMenuItem = new System.Windows.Forms.MenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
			this.RecExpBarDockWindow.SuspendLayout();
			this.recExpBarDockWindow_Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.WorkspacePanel.SuspendLayout();
			this.TitlePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// dockManager1
			// 
			this.dockManager1.Controller = this.barAndDockingController1;
			this.dockManager1.Form = this;
			this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.RecExpBarDockWindow});
			this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
			// 
			// RecExpBarDockWindow
			// 
			this.RecExpBarDockWindow.Appearance.BorderColor = System.Drawing.SystemColors.ActiveCaption;
			this.RecExpBarDockWindow.Appearance.Options.UseBorderColor = true;
			this.RecExpBarDockWindow.Controls.Add(this.recExpBarDockWindow_Container);
			this.RecExpBarDockWindow.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
			this.RecExpBarDockWindow.ForeColor = System.Drawing.Color.Black;
			this.RecExpBarDockWindow.ID = new System.Guid("b0fadf7f-f99c-4f27-8308-38002d2981b1");
			resources.ApplyResources(this.RecExpBarDockWindow, "RecExpBarDockWindow");
			this.RecExpBarDockWindow.Name = "RecExpBarDockWindow";
			this.RecExpBarDockWindow.Options.AllowDockFill = false;
			this.RecExpBarDockWindow.Options.AllowDockTop = false;
			this.RecExpBarDockWindow.Options.ShowAutoHideButton = false;
			this.RecExpBarDockWindow.Options.ShowMaximizeButton = false;
			// 
			// recExpBarDockWindow_Container
			// 
			resources.ApplyResources(this.recExpBarDockWindow_Container, "recExpBarDockWindow_Container");
			this.recExpBarDockWindow_Container.Controls.Add(this.rcmManagerExplorerControl1);
			this.recExpBarDockWindow_Container.Name = "recExpBarDockWindow_Container";
			// 
			// rcmManagerExplorerControl1
			// 
			this.rcmManagerExplorerControl1.Analysis = null;
			this.rcmManagerExplorerControl1.AnalysisType = Beldavia.RCM.Client.AnalysisType.RCM;
			resources.ApplyResources(this.rcmManagerExplorerControl1, "rcmManagerExplorerControl1");
			this.rcmManagerExplorerControl1.HideDefaultMenus = false;
			this.rcmManagerExplorerControl1.Name = "rcmManagerExplorerControl1";
			this.rcmManagerExplorerControl1.OverrideBeldaviaStyle = true;
			this.rcmManagerExplorerControl1.SelectedRCMNodeType = Beldavia.RCM.Client.NodeType.None;
			this.rcmManagerExplorerControl1.ShowApplyFilter = false;
			this.rcmManagerExplorerControl1.ShowFamilyNodes = false;
			this.rcmManagerExplorerControl1.SwitchDefaultExplorer = false;
			this.rcmManagerExplorerControl1.BeforeEntitySelected += new Beldavia.Registry.Explorer.UI.ExplorerControl.BeforeEntitySelectedEventHandler(this.explorerControl1_BeforeEntitySelected);
			this.rcmManagerExplorerControl1.EntitySelected += new Beldavia.Registry.Explorer.UI.ExplorerControl.EntitySelectedEventHandler(this.explorerControl1_EntitySelected);
			this.rcmManagerExplorerControl1.FilterFamilies += new Beldavia.Registry.Explorer.UI.FilterFamiliesEventHandler(this.rcmManagerExplorerControl1_FilterFamilies);
			this.rcmManagerExplorerControl1.FilterEntities += new Beldavia.Registry.Explorer.UI.FilterEntitiesEventHandler(this.rcmManagerExplorerControl1_FilterEntities);
			this.rcmManagerExplorerControl1.Leave += new System.EventHandler(this.rcmManagerExplorerControl1_Leave);
			this.rcmManagerExplorerControl1.Enter += new System.EventHandler(this.rcmManagerExplorerControl1_Enter);
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowMoveBarOnToolbar = false;
			this.barManager1.AllowShowToolbarsPopup = false;
			this.barManager1.Controller = this.barAndDockingController1;
			this.barManager1.DockControls.Add(this.barDockControl1);
			this.barManager1.DockControls.Add(this.barDockControl2);
			this.barManager1.DockControls.Add(this.barDockControl3);
			this.barManager1.DockControls.Add(this.barDockControl4);
			this.barManager1.ExternalRepository = this.persistentRepository1;
			this.barManager1.Form = this;
			this.barManager1.MaxItemId = 0;
			// 
			// WorkspacePanel
			// 
			this.WorkspacePanel.Controls.Add(this.DatasheetControl);
			resources.ApplyResources(this.WorkspacePanel, "WorkspacePanel");
			this.WorkspacePanel.Name = "WorkspacePanel";
			// 
			// DatasheetControl
			// 
			resources.ApplyResources(this.DatasheetControl, "DatasheetControl");
			this.DatasheetControl.DatasheetGridOptions.AutoWidth = true;
			this.DatasheetControl.DatasheetGridOptions.RowCaptionColumnDefaultWidthOption = Beldavia.Registry.Datasheet.UI.DefaultColumnWidthOption.Auto;
			this.DatasheetControl.DatasheetGridOptions.RowCaptionColumnFixedWidth = true;
			this.DatasheetControl.EnableDatasheet = true;
			this.DatasheetControl.ForeColor = System.Drawing.Color.Black;
			this.DatasheetControl.Name = "DatasheetControl";
			this.DatasheetControl.OverrideBeldaviaStyle = false;
			this.DatasheetControl.StateManagementControlsVisible = true;
			this.DatasheetControl.DatasheetChanged += new System.EventHandler(this.DatasheetControl_DatasheetChanged);
			this.DatasheetControl.NewEntityDisplayed += new Beldavia.Registry.Datasheet.UI.NewEntityDisplayedEventHandler(this.DatasheetControl_NewEntityDisplayed);
			this.DatasheetControl.UserRequested += new Beldavia.Registry.Datasheet.UI.UserRequestedEventHandler(this.DatasheetControl_UserRequested);
			// 
			// TitlePanel
			// 
			this.TitlePanel.Controls.Add(this.MainHeaderMenu);
			this.TitlePanel.Controls.Add(this.txtCurrentState);
			this.TitlePanel.Controls.Add(this.EntityHeaderLabel);
			this.TitlePanel.Controls.Add(this.siteMap1);
			resources.ApplyResources(this.TitlePanel, "TitlePanel");
			this.TitlePanel.Name = "TitlePanel";
			// 
			// MainHeaderMenu
			// 
			this.MainHeaderMenu.ArrowPosition = System.Windows.Forms.LeftRightAlignment.Left;
			resources.ApplyResources(this.MainHeaderMenu, "MainHeaderMenu");
			this.MainHeaderMenu.CaptionFont = new System.Drawing.Font("Tahoma", 14F);
			this.MainHeaderMenu.ContextMenu = this.MainHeaderContextMenu;
			this.MainHeaderMenu.ForeColor = System.Drawing.Color.Black;
			this.MainHeaderMenu.Name = "MainHeaderMenu";
			this.MainHeaderMenu.OverrideBeldaviaStyle = true;
			this.MainHeaderMenu.TextAlign = Beldavia.Common.Controls.UI.OptionMenuTextAlignment.Left;
			this.toolTip1.SetToolTip(this.MainHeaderMenu, resources.GetString("MainHeaderMenu.ToolTip"));
			// 
			// MainHeaderContextMenu
			// 
			this.MainHeaderContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.taskPaneMenuItem,
            this.sep1MenuItem,
            this.recExpMenuItem,
            this.sep2MenuItem,
            this.assPagesMenuItem});
			this.MainHeaderContextMenu.Popup += new System.EventHandler(this.MainHeaderContextMenu_Popup);
			// 
			// taskPaneMenuItem
			// 
			this.taskPaneMenuItem.Index = 0;
			resources.ApplyResources(this.taskPaneMenuItem, "taskPaneMenuItem");
			// 
			// sep1MenuItem
			// 
			this.sep1MenuItem.Index = 1;
			resources.ApplyResources(this.sep1MenuItem, "sep1MenuItem");
			// 
			// recExpMenuItem
			// 
			this.recExpMenuItem.Index = 2;
			resources.ApplyResources(this.recExpMenuItem, "recExpMenuItem");
			// 
			// sep2MenuItem
			// 
			this.sep2MenuItem.Index = 3;
			resources.ApplyResources(this.sep2MenuItem, "sep2MenuItem");
			// 
			// assPagesMenuItem
			// 
			this.assPagesMenuItem.Index = 4;
			resources.ApplyResources(this.assPagesMenuItem, "assPagesMenuItem");
			// 
			// txtCurrentState
			// 
			resources.ApplyResources(this.txtCurrentState, "txtCurrentState");
			this.txtCurrentState.BackColor = System.Drawing.Color.White;
			this.txtCurrentState.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtCurrentState.ForeColor = System.Drawing.Color.Black;
			this.txtCurrentState.Name = "txtCurrentState";
			this.txtCurrentState.ReadOnly = true;
			this.txtCurrentState.TabStop = false;
			// 
			// EntityHeaderLabel
			// 
			this.EntityHeaderLabel.BackColor = System.Drawing.Color.White;
			this.EntityHeaderLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.EntityHeaderLabel, "EntityHeaderLabel");
			this.EntityHeaderLabel.ForeColor = System.Drawing.Color.Black;
			this.EntityHeaderLabel.Name = "EntityHeaderLabel";
			this.EntityHeaderLabel.ReadOnly = true;
			this.EntityHeaderLabel.TabStop = false;
			// 
			// siteMap1
			// 
			this.siteMap1.ActiveLinkColor = System.Drawing.Color.Blue;
			resources.ApplyResources(this.siteMap1, "siteMap1");
			this.siteMap1.Label = Beldavia.RCM.UI.Properties.Resources.DELETE_ACTION_DELETE_TXT;
			this.siteMap1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.siteMap1.LinkColor = System.Drawing.Color.Blue;
			this.siteMap1.Name = "siteMap1";
			this.siteMap1.VisitedLinkColor = System.Drawing.Color.Blue;
			// 
			// dockLeftMenuItem
			// 
			this.dockLeftMenuItem.Index = 0;
			this.dockLeftMenuItem.RadioCheck = true;
			resources.ApplyResources(this.dockLeftMenuItem, "dockLeftMenuItem");
			this.dockLeftMenuItem.Click += new System.EventHandler(this.dockLeftMenuItem_Click);
			// 
			// dockRightMenuItem
			// 
			this.dockRightMenuItem.Index = 1;
			this.dockRightMenuItem.RadioCheck = true;
			resources.ApplyResources(this.dockRightMenuItem, "dockRightMenuItem");
			this.dockRightMenuItem.Click += new System.EventHandler(this.dockRightMenuItem_Click);
			// 
			// dockBottomMenuItem
			// 
			this.dockBottomMenuItem.Index = 2;
			this.dockBottomMenuItem.RadioCheck = true;
			resources.ApplyResources(this.dockBottomMenuItem, "dockBottomMenuItem");
			this.dockBottomMenuItem.Click += new System.EventHandler(this.dockBottomMenuItem_Click);
			// 
			// sep3MenuItem
			// 
			this.sep3MenuItem.Index = 1;
			resources.ApplyResources(this.sep3MenuItem, "sep3MenuItem");
			// 
			// hideMenuItem
			// 
			this.hideMenuItem.Index = 2;
			resources.ApplyResources(this.hideMenuItem, "hideMenuItem");
			this.hideMenuItem.Click += new System.EventHandler(this.hideMenuItem_Click);
			// 
			// RecExpContextMenu
			// 
			this.RecExpContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.dockMenuItem,
            this.sep3MenuItem,
            this.hideMenuItem});
			// 
			// dockMenuItem
			// 
			this.dockMenuItem.Index = 0;
			this.dockMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.dockLeftMenuItem,
            this.dockRightMenuItem,
            this.dockBottomMenuItem});
			resources.ApplyResources(this.dockMenuItem, "dockMenuItem");
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.WorkspacePanel);
			this.Controls.Add(this.TitlePanel);
			this.Controls.Add(this.RecExpBarDockWindow);
			this.Controls.Add(this.barDockControl3);
			this.Controls.Add(this.barDockControl4);
			this.Controls.Add(this.barDockControl2);
			this.Controls.Add(this.barDockControl1);
			this.Name = "RCMManagerForm";
			this.VisibleChanged += new System.EventHandler(this.RCMManagerForm_VisibleChanged);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RCMManagerForm_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
			this.RecExpBarDockWindow.ResumeLayout(false);
			this.recExpBarDockWindow_Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.WorkspacePanel.ResumeLayout(false);
			this.TitlePanel.ResumeLayout(false);
			this.TitlePanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion Component Designer generated code

		/// <summary>
		/// Set the RCMManagerDatasheetControl to read only when applicable
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DatasheetControl_NewEntityDisplayed(object sender, NewEntityDisplayedEventArgs e)
		{
			// Moves the entity handlers and caption to the new record, then updates the tree for
			// it. The dirty check is off during the tree update so the selection change it causes
			// does not prompt about the record just displayed; finally turns it back on even after
			// an error.
			try
			{
				this.SetupNewlyDisplayedEntity(e.OldEntity, e.NewEntity);

				this._checkForDirtyEntity = false;
				// ReloadTree rebuilds the tree from the new record and PreserveTree inserts it;
				// any other value leaves the tree as it is.
				switch (this._newRecordBehavior)
				{
					case NewRecordBehavior.ReloadTree:
						this.ExplorerControl.LoadTree(e.NewEntity);
						break;
					case NewRecordBehavior.PreserveTree:
						this.ExplorerControl.AddToTree(e.NewEntity);
						break;
				}

			}
			catch (System.Exception ex)
			{
				Registry.Datasheet.UI.Utility.ShowException(ex);
			}
			finally
			{
				this._checkForDirtyEntity = true;
			}
		}


		/// <summary>
		/// Gives the framework this form's task pane to show.
		/// </summary>
		protected override TaskWindow GetTaskWindow()
		{
			return this._taskWindow;
		}

		#region Public Methods and Properties
		/// <summary>
		/// Returns the main entity for the analysis
		/// </summary>
		public AnalysisBase Analysis
		{
			get
			{
				return this._analysis;
			}
		}
		/// <summary>
		/// Returns the explorer for the current analysis
		/// </summary>
		[Description("The explorer control")]
		public RCMManagerExplorerControl ExplorerControl
		{
			get
			{
				return this.rcmManagerExplorerControl1;
			}
		}
		/// <summary>
		/// Specifies the NewRecordBehavior for the RCMManagerForm.  
		/// </summary>
		/// <remarks>If set to "NewRecordBehavior.PreserveTree", a newly displayed record 
		/// is added to the explorer tree.  If set to "NewRecordBehavior.ReloadTree", 
		/// the explorer tree is reloaded for the new record.</remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NewRecordBehavior NewEntityBehavior
		{
			get
			{
				return _newRecordBehavior;
			}
			set
			{
				_newRecordBehavior = value;
			}
		}
		/// <summary>
		/// Specifies the delegate to be invoked when the user indicates that they wish to create a new record.  
		/// </summary>
		public Beldavia.Registry.Datasheet.UI.DatasheetControl.GetFamilyForNewRecord NewRecordSelector
		{
			get
			{
				// Passed straight through; the datasheet keeps the delegate.
				return this.DatasheetControl.NewRecordSelector;
			}
			set
			{
				this.DatasheetControl.NewRecordSelector = value;
			}
		}

		internal AssociatedLinksManager AssociatedLinksManager
		{
			get
			{
				return this._associatedLinksManager;
			}
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Overrides TaskWindow.OnPageLeave
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPageLeave(PageLeaveEventArgs e)
		{
			// Leaving is cancelled when OnEntityLeave returns false, meaning the user chose to
			// stay on the record with unsaved changes.
			e.Cancel = !Registry.Datasheet.UI.Utility.OnEntityLeave(this.DatasheetControl.DataRecord as Entity);

			// "EntityKey=" + 0 builds "EntityKey=0", so this runs when the current URL, which is
			// being left, carries that key. Picking a family replaces _entities with a new entity
			// of that family and cancels the leave; closing the dialog any other way lets the
			// leave continue.
			if (this.MainFrameworkWindow.CurrentUrl == e.Url && !e.Cancel && e.Url.IndexOf("EntityKey=" + 0) != -1)
			{
				SelectEntityFamilyForm form = new SelectEntityFamilyForm(BeldaviaApplicationContext.Current.User, null);
				if (form.ShowDialog() == DialogResult.OK)
				{
					this._entities = new Entity[] { Entity.NewEntity(this._user, form.FamilySelectionControl.SelectedFamily) };

					e.Cancel = true;
				}
				form.Dispose();
			}
			//Save the Recent Entries list 
			if (!e.Cancel)
			{
				// The recently used list is written only when the page is really left.
				SaveRecentList();
			}


		}
		/// <summary>
		/// Overrides TaskWindow.MenuItemClicked
		/// </summary>
		/// <param name="clickedItem"></param>
		/// <returns></returns>
		protected override bool MenuItemClicked(FrameworkMenuItems clickedItem)
		{
			// Returns true when this form handled the item. Copy, Cut and Paste need a selected
			// explorer entity and otherwise return false without reaching the base class; Find
			// adds a sibling through LinkSibling. Unlisted items go to the base class. An error is
			// shown in a dialog and leaves the result false, and the cursor is reset in finally.
			bool returnValue = false;

			try
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

				switch (clickedItem)
				{
					case FrameworkMenuItems.Find:
						this.rcmManagerExplorerControl1.LinkSibling();
						returnValue = true;
						break;
					case FrameworkMenuItems.Copy:
						if (this.rcmManagerExplorerControl1.SelectedEntity() != null)
						{
							this.rcmManagerExplorerControl1.CopySelectedBranch();
							returnValue = true;
						}
						break;
					case FrameworkMenuItems.Cut:
						if (this.rcmManagerExplorerControl1.SelectedEntity() != null)
						{
							this.rcmManagerExplorerControl1.CutSelectedBranch();
							returnValue = true;
						}
						break;
					case FrameworkMenuItems.Paste:
						if (this.rcmManagerExplorerControl1.SelectedEntity() != null)
						{
							this.rcmManagerExplorerControl1.PasteBranch();
							returnValue = true;
						}
						break;
					case FrameworkMenuItems.Help:
						this.OnFrameworkHelp();
						returnValue = true;
						break;
					case FrameworkMenuItems.HelpIndex:
						this.OnHelp(HelpNavigator.Index);
						returnValue = true;
						break;
					case FrameworkMenuItems.Save:
						this.DatasheetControl.OnSaveClicked();
						returnValue = true;
						break;
					case FrameworkMenuItems.Print:
						this.DatasheetControl.OnPrintClicked();
						returnValue = true;
						break;
					default:
						returnValue = base.MenuItemClicked(clickedItem);
						break;
				}
			}
			catch (System.Exception e)
			{
				Registry.Datasheet.UI.Utility.ShowException(e);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}
			return returnValue;
		}

		/// <summary>
		/// This method saves the RCM MRU to Preferences
		/// </summary>
		protected void SaveRecentList()
		{

			// These locals hide the fields of the same name, so the list is read and written
			// through a fresh manager and the _rcmPrefs field is left alone. A failed read leaves
			// _rcmPref null, which leads to the branch that creates a new list.
			PreferenceManager _prefManager = new PreferenceManager(BeldaviaApplicationContext.Current.User);
			PreferenceCollection _rcmPrefs = null;
			Preference _rcmPref = null;
			try
			{
				_rcmPrefs = _prefManager.GetPreferences(RCM_PREFERENCES);
				_rcmPref = _rcmPrefs[RCM_PREFERENCES, string.Format(RCM_MRU, _taskWindow.Type.ToString())];
			}
			catch (System.Exception)
			{
			}

			// No stored list yet: a new one holds only the root key, when a root exists, and is
			// inserted as a Base64 string under RCM_PREFERENCES.
			if (_rcmPref == null)
			{
				RcmMru newMru = new RcmMru();
				if (this.rcmManagerExplorerControl1.FindRootEntity() != null)
				{
					newMru.Enqueue(this.rcmManagerExplorerControl1.FindRootEntity().Key);
				}
				string base64RcmMru = newMru.Base64Mru();

				//Insert the MRU
				_rcmPrefs.Insert(new Beldavia.Core.Preferences.Preference(RCM_PREFERENCES, string.Format(RCM_MRU, _taskWindow.Type.ToString()), base64RcmMru));
			}
			else
			{
				// Stored list: it is decoded from the Base64 value, the root key is enqueued and
				// the value replaced with the re-encoded list.
				RcmMru _rcmMru = new RcmMru(_rcmPref.Value as string);
				if (this.rcmManagerExplorerControl1.FindRootEntity() != null)
				{
					// Add the root entity key for the analysis to the MRU
					_rcmMru.Enqueue(this.rcmManagerExplorerControl1.FindRootEntity().Key);
				}
				// Rebuild the mru Base64 string
				_rcmPref.Value = _rcmMru.Base64Mru();
			}
			// Errors writing the preferences are ignored, so leaving the page never fails because
			// of them.
			try
			{
				_rcmPrefs.Update();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Formats the name with the analysis type and returns that preference's text from
		/// _rcmPrefs, or null on any failure, including a missing preference. With type RCM and
		/// ACTION_REVIEW_PATH it reads RCM_ACTION_REVIEW_PATH.
		/// </summary>
		private string LoadValues(string name)
		{
			name = string.Format(name, _taskWindow.Type.ToString());
			try
			{
				Preference _rcmPref = _rcmPrefs[RCM_PREFERENCES, name];
				return _rcmPref.Value.ToString();
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Sets up event handlers on the oldEntity and the newEntity
		/// </summary>
		/// <param name="oldEntity"></param>
		/// <param name="newEntity"></param>
		private void SetupNewlyDisplayedEntity(Entity oldEntity, Entity newEntity)
		{
			//This event will be raised when the "child entities" (e.g. EquipmentNode) are saved. 
			EventHandler handleIDChangedEvent = new EventHandler(this.HandleIdChanged);
			EventHandler recordRefreshedAfterUpdateEvent = new EventHandler(this.HandleNewRecordRefreshedAfterUpdate);

			// Handlers leave the previous record before joining the new one, so a record the
			// datasheet no longer shows stops updating the caption. Removal works with fresh
			// delegate instances because delegates compare equal by target and method.
			if (oldEntity != null)
			{
				oldEntity.IDChanged -= handleIDChangedEvent;
				oldEntity.NewRecordRefreshedAfterUpdate -= recordRefreshedAfterUpdateEvent;
				oldEntity.StateManager.AfterActiveStateChanged -= new EventHandler(this.HandleActiveStateChanged);
			}

			if (newEntity != null)
			{
				newEntity.IDChanged += handleIDChangedEvent;
				newEntity.NewRecordRefreshedAfterUpdate += recordRefreshedAfterUpdateEvent;
				newEntity.StateManager.AfterActiveStateChanged += new EventHandler(this.HandleActiveStateChanged);
			}

			// The caption is refreshed even when newEntity is null, which empties the header.
			this.SetPageCaption(newEntity);
		}

		/// <summary>
		/// Event handler for the "AfterActiveStateChanged" event. Changes the state label.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleActiveStateChanged(object sender, EventArgs e)
		{
			// Like the ID and refresh handlers below, it ignores sender and redraws the caption
			// from the record the datasheet shows now.
			this.SetPageCaption(this.DatasheetControl.DataRecord as Entity);
		}

		private bool AnalysesTypeMatch()
		{
			// True when every entity in _entities has the same parsed type as the first; the loop
			// also compares the first entity with itself.
			AnalysisType analysisType = this.StringToAnalysisType(this._entities[0].Fields.FindItem("MI_AN_ANALY_TYPE_CHR").Value.ToString());

			for (int i = 0; i < this._entities.Length; i++)
			{
				if (analysisType != this.StringToAnalysisType(this._entities[i].Fields.FindItem("MI_AN_ANALY_TYPE_CHR").Value.ToString()))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Event handler for the "Entity.IDChanged" event.
		/// </summary>
		/// <remarks>Entities raise this event when they are saved and their ID value has changed which 
		/// can occur when the ID is automatically generated by the business logic.</remarks>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleIdChanged(object sender, EventArgs e)
		{
			this.SetPageCaption(this.DatasheetControl.DataRecord as Entity);
		}
		/// <summary>
		/// Event handler for the "Entity.NewRecordRefreshedAfterUpdate" event.
		/// </summary>
		/// <remarks>Entities raise this event when they are saved and they were new and 
		/// their data has been refreshed (e.g. key has changed).</remarks>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleNewRecordRefreshedAfterUpdate(object sender, EventArgs e)
		{
			this.SetPageCaption(this.DatasheetControl.DataRecord as Entity);
		}

		/// <summary>
		/// Builds the entity header: trimmed ID, then the family caption in parentheses, with the
		/// New text before it while the key is 0. Saved ID F1 in family Function gives "F1
		/// (Function)"; a blank ID shows the Empty text in angle brackets. The form Text becomes
		/// the header menu text, " - " and that label. With no record the label is cleared and the
		/// form Text is only the header text.
		/// </summary>
		private void SetPageCaption(Entity entity)
		{
			if (entity == null)
			{
				this.txtCurrentState.Visible = false;
				this.EntityHeaderLabel.Text = string.Empty;
				this.Text = MainHeaderMenu.Text;
				return;
			}

			string entityId = entity.ID.Trim();
			string isNewLabel = "(";

			if (entity.Key == 0)
				isNewLabel += Strings.Retrieve(Resources.New) + " ";

			isNewLabel += entity.Family.Caption + ")";

			if (entityId.Length == 0)
				entityId = "<" + Strings.Retrieve(Resources.Empty) + ">";

			this.EntityHeaderLabel.Text = entityId + " " + isNewLabel;


			// The state line shows only for an EntityFamily with state management on, an active
			// state and a state configuration that is not hidden; every other case hides it.
			if (entity.Family is EntityFamily)
			{
				EntityFamily ef = (EntityFamily)entity.Family;
				if (ef.IsStateManagementEnabled)
				{
					if (entity.StateManager.ActiveState != null && !ef.StateConfiguration.IsHidden)
					{
						this.txtCurrentState.Visible = true;
						this.txtCurrentState.Text = Beldavia.RCM.UI.Properties.Resources.STATE + ": " + entity.StateManager.ActiveState.State.Caption;
					}
					else
					{
						this.txtCurrentState.Visible = false;
					}
				}
				else
				{
					this.txtCurrentState.Visible = false;
				}
			}
			else
			{
				this.txtCurrentState.Visible = false;
			}

			this.Text = this.MainHeaderMenu.Text + " - " +
				EntityHeaderLabel.Text;
		}

		/// <summary>
		/// Loads the tree the first time the form becomes visible. With no explorer item the tree
		/// comes from _entities; otherwise from the explorer and _entities, or from the explorer
		/// and _entityKeys. The start-up fields are cleared and _firstEnter set false only after a
		/// successful load, so after an error the load runs again the next time the form becomes
		/// visible. Layout and cursor are restored in finally.
		/// </summary>
		private void RCMManagerForm_VisibleChanged(object sender, System.EventArgs e)
		{
			if ((this._firstEnter) && this.Visible)
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

				//If we need to use the Cancel functionality for the PageEnter event,
				//we will need to perform the processing here "not on the firstEnter" because Cancel does not work anymore on "firstEnter".
				//The base.Visible is only true after all the First instance of rendering is completed.
				try
				{
					this.SuspendLayout();
					this.rcmManagerExplorerControl1.User = _user;

					if (this._explorer == null)
					{
						this.rcmManagerExplorerControl1.LoadTree(this._entities);
						BuildSiteMap();
					}
					else if (this._entities != null)
					{
						this.rcmManagerExplorerControl1.LoadTree(this._explorer, this._entities);
						BuildSiteMap();
					}
					else
					{
						this.rcmManagerExplorerControl1.LoadTree(this._explorer, this._entityKeys);
						BuildSiteMap();
					}

					if (this._autoExpand)
					{
						this.rcmManagerExplorerControl1.ExpandRootRelatedEntities();
					}

					this._entities = null;
					this._explorer = null;
					this._entityKeys = null;
					this._firstEnter = false;
				}
				catch (System.Exception ex)
				{
					Registry.Datasheet.UI.Utility.ShowException(ex);
				}
				finally
				{
					this.ResumeLayout();
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
			}
		}

		private void BuildSiteMap()
		{
			siteMap1.Clear();
			siteMap1.Text = Strings.Retrieve(Resources.SITEMAP_TXT);
			siteMap1.AddLink(_taskWindow.Type.ToString(), string.Format(Strings.Retrieve(Resources.RCM_LINK), _taskWindow.Type.ToString()));
			siteMap1.AddLink(Strings.Retrieve(Resources.SITEMAP_EXPLORER_TXT), "beldavia://RCM/Explorer?EntityKey=" + rcmManagerExplorerControl1.FindRootEntity().Key + "&FamilyID=MI_RCMANALY&Type=" + _taskWindow.Type.ToString());
			if (rcmManagerExplorerControl1.FindRootEntity().Key == 0)
			{
				siteMap1.Links[1].Enabled = false;
			}
		}

		/// <summary>
		/// Runs each time the header menu opens. While the explorer is visible, its dock submenu is
		/// merged in and the item for the current dock side is checked; while hidden, the item
		/// becomes a Show command. The associated pages submenu is then rebuilt for the datasheet's
		/// record.
		/// </summary>
		private void MainHeaderContextMenu_Popup(object sender, System.EventArgs e)
		{
			// The task pane item is disabled on every popup.
			this.taskPaneMenuItem.Enabled = false;

			EventHandler onShowRecordExplorer = new EventHandler(this.HandleShowRecordExplorer);

			if (this.RecExpBarDockWindow.Visible)
			{
				// MergeMenu adds copies of the dock menu's items, so the merge runs only while the
				// item has no children yet.
				if (this.recExpMenuItem.MenuItems.Count == 0)
				{
					this.recExpMenuItem.MergeMenu(RecExpContextMenu);
					this.recExpMenuItem.Text = this.RecExpBarDockWindow.Text;
					this.recExpMenuItem.Click -= onShowRecordExplorer;
				}

				foreach (MenuItem recMenuItem in this.dockMenuItem.MenuItems)
				{
					recMenuItem.Checked = false;
				}

				switch (this.RecExpBarDockWindow.Dock)
				{
					case DevExpress.XtraBars.Docking.DockingStyle.Left:
						this.dockLeftMenuItem.Checked = true;
						break;
					case DevExpress.XtraBars.Docking.DockingStyle.Right:
						this.dockRightMenuItem.Checked = true;
						break;
					case DevExpress.XtraBars.Docking.DockingStyle.Bottom:
						this.dockBottomMenuItem.Checked = true;
						break;
				}
			}
			else
			{
				this.recExpMenuItem.MenuItems.Clear();

				this.recExpMenuItem.Text = Strings.Retrieve(Resources.Show) + " " + this.RecExpBarDockWindow.Text;
				this.recExpMenuItem.Click += onShowRecordExplorer;
			}

			// Old associated-page items are released through the manager before the submenu is
			// cleared.
			this._associatedLinksManager.RemoveItems(this.assPagesMenuItem.MenuItems);
			this.assPagesMenuItem.Enabled = false;
			this.assPagesMenuItem.MenuItems.Clear();

			Entity entity = this.DatasheetControl.DataRecord as Entity;

			if (entity != null)
			{
				// A null link array leaves the submenu disabled. An empty array shows one disabled
				// None entry. Otherwise the links become menu items, disabled while the record has
				// key 0.
				AssociatedLink[] links = this._associatedLinksManager.GetAssociatedLinks(entity);
				if (links != null)
				{
					if (links.Length > 0)
					{

						ContextMenu localContextMenu = new ContextMenu();
						ConstructContextMenu(BeldaviaApplicationContext.Current.User, entity, new EventHandler(this.InvokeItem), "", ref localContextMenu);
						if (localContextMenu != null && localContextMenu.MenuItems != null
							&& localContextMenu.MenuItems.Count > 0)
						{
							for (int i = 0; i < localContextMenu.MenuItems.Count; i++)
							{
								this.assPagesMenuItem.MenuItems.Add(localContextMenu.MenuItems[i]);
							}
						}
						//Disable the Associated Links for the unsaved entity
						if (entity.Key == 0)
						{
							for (int i = 0; i < this.assPagesMenuItem.MenuItems.Count; i++)
							{
								this.assPagesMenuItem.MenuItems[i].Enabled = false;
							}
						}
					}
					else
					{
						MenuItem miNone = new MenuItem("<" + Strings.Retrieve(Resources.None) + ">");
						miNone.Enabled = false;
						this.assPagesMenuItem.MenuItems.Add(miNone);
					}

					this.assPagesMenuItem.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Lets the manager act on the clicked associated link.
		/// </summary>
		private void AssociatedLinkMenuItemClicked(object sender, System.EventArgs e)
		{
			this._associatedLinksManager.InvokeItem(sender);
		}
		#endregion

		/// <summary>
		/// Builds a template from the node of the selected entity for the current analysis type and
		/// shows the template entity in a datasheet dialog limited to processing options, so its
		/// fields can be filled in. Only OK saves the template and reports its ID; Cancel leaves it
		/// unsaved.
		/// </summary>
		private void SaveTemplate()
		{

			DatasheetDialog dialog = new DatasheetDialog();
			AnalysisNode savedNode = _analysis.FindNode(this.ExplorerControl.SelectedEntity().Key);
			RCMTemplate newTemplate = new RCMTemplate(new EntitySession(BeldaviaApplicationContext.Current.User), savedNode, this._taskWindow.Type);
			dialog.Title = string.Format(Strings.Retrieve(Resources.DatasheetTitleText), this.ExplorerControl.SelectedEntity().Family.Caption);
			dialog.HelperText = Strings.Retrieve(Resources.DatasheetHelpText);
			dialog.VisibleToolbarItems = DatasheetToolbarItems.ProcessingOptions;
			dialog.Initialize(newTemplate.Entity);
			DialogResult result = dialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				try
				{
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					newTemplate.Save();
				}
				finally
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
				BeldaviaMsgBox.Show(string.Format(Strings.Retrieve(Resources.SaveTemplatePrompt), newTemplate.Entity.ID), Strings.Retrieve(Resources.SaveTemplateTitle), BeldaviaMsgBoxButtons.OKOnly, BeldaviaMsgBoxIcon.Information);
			}
			dialog.Dispose();
		}
		/// <summary>
		/// Merges a template under the selected node. The child family for the node's family and
		/// the current type decides which templates can be picked; an empty family ID means no
		/// child family exists and the method returns. After OK the template root is cloned, its
		/// description set through GetTemplateDescription, merged in as a child, saved, and the
		/// selected tree node reloaded.
		/// </summary>
		private void LoadTemplate()
		{
			AnalysisNode node = this._analysis.FindNode(this.ExplorerControl.SelectedEntity().Key);
			TemplateSelectionForm selectionForm = new TemplateSelectionForm();
			string familyID = RCMTemplate.GetChildFamilyID(this._user, node.Entity.Family, this._taskWindow.Type);
			if (familyID == String.Empty)
				return;
			EntityFamily selectedFamily = Metadata.EntityFamilies.FindItem(familyID) as EntityFamily;
			selectionForm.AnalysisType = this._taskWindow.Type;
			selectionForm.User = this._user;
			selectionForm.NodeFamily = selectedFamily;
			if (selectionForm.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					RCMTemplate template = new RCMTemplate(this._analysis.Entity.Session, selectionForm.SelectedEntity, RCMTemplate.GetType(selectedFamily));
					AnalysisNode loadedNode = template.Root.Clone() as AnalysisNode;
					// set the description of the copied template to the desciption of template source concatnating the source id
					loadedNode.Entity.Fields[template.Root.DescriptionField].Value = GetTemplateDescription(template.Root.Description, template.Root.Entity.Fields[template.Root.DescriptionField].MetadataField);
					node.MergeChild(loadedNode);
					node.Save();
					// add the node to the explorer
					this.ExplorerControl.ReloadSelectedNode();
				}
				finally
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
			}
			selectionForm.Dispose();
		}

		/// <summary>
		/// Marks a description as taken from a template and fits it to the field. FROM_TEMPLATE is
		/// used as a format string; a source that already ends with that text minus its first three
		/// characters is kept unchanged, so a marked description is not marked again. The result is
		/// cut to the field length, so 14 characters in a field of length 10 keep the first 10.
		/// </summary>
		private string GetTemplateDescription(string template, MetadataField field)
		{
			string description = Beldavia.RCM.UI.Properties.Resources.FROM_TEMPLATE;
			string sourceDescription = template.EndsWith(description.Substring(3)) ? template : string.Format(description, template);
			if (sourceDescription.Length > field.Length)
			{
				return sourceDescription.Substring(0, (int) field.Length);
			}
			return sourceDescription;			
		}
		/// <summary>
		/// Attached by the header menu popup while the explorer panel is hidden.
		/// </summary>
		private void HandleShowRecordExplorer(object sender, System.EventArgs e)
		{
			this.RecExpBarDockWindow.Visible = true;
		}

		/// <summary>
		/// The dock items move the explorer panel; the header menu popup checks the matching item
		/// next time it opens.
		/// </summary>
		private void dockBottomMenuItem_Click(object sender, System.EventArgs e)
		{
			this.RecExpBarDockWindow.Dock = DockingStyle.Bottom;
		}

		private void dockLeftMenuItem_Click(object sender, System.EventArgs e)
		{
			this.RecExpBarDockWindow.Dock = DockingStyle.Left;
		}

		private void dockRightMenuItem_Click(object sender, System.EventArgs e)
		{
			this.RecExpBarDockWindow.Dock = DockingStyle.Right;
		}

		private void hideMenuItem_Click(object sender, System.EventArgs e)
		{
			this.RecExpBarDockWindow.Visible = false;
		}

		/// <summary>
		/// Cancels the explorer selection when the user chooses to stay on a record with unsaved
		/// changes; skipped while _checkForDirtyEntity is false.
		/// </summary>
		private void explorerControl1_BeforeEntitySelected(object sender, Beldavia.Registry.Explorer.UI.EntitySelectionCancelEventArgs e)
		{
			if (this.DatasheetControl != null && this.DatasheetControl.DataRecord != null
				&& this._checkForDirtyEntity)
			{
				e.Cancel = !Registry.Datasheet.UI.Utility.OnEntityLeave(this.DatasheetControl.DataRecord as Entity);
			}
		}

		/// <summary>
		/// Sets the toolbar and framework menus for the selected node, loads it into the datasheet
		/// and refreshes the task pane. A null entity changes nothing.
		/// </summary>
		private void explorerControl1_EntitySelected(object sender, Beldavia.Core.DataManager.Entity entity)
		{
			if (entity != null)
			{

				// The node type always comes from RCMHierarchy, while the paste parent uses the
				// hierarchy of the current analysis type.
				this._RCMNodeType = RCMHierarchy.GetType(entity.Family.ID);
				NodeType parent = NodeType.None;
				// parent is the node type that may receive the branch on the clipboard, found by
				// GetParent of the clipboard family's type; Paste is enabled only while a node of
				// that type is selected.
				if (this._taskWindow.Type == AnalysisType.RCM)
				{
					parent = RCMHierarchy.GetParent(RCMHierarchy.GetType(this.rcmManagerExplorerControl1.PasteNodeFamilyID));
				}
				else if (this._taskWindow.Type == AnalysisType.FMEA)
				{
					parent = FMEAHierarchy.GetParent(FMEAHierarchy.GetType(this.rcmManagerExplorerControl1.PasteNodeFamilyID));
				}
				this.rcmManagerExplorerControl1.SelectedRCMNodeType = this._RCMNodeType;

				// Hierarchy nodes get the full toolbar and Copy, Cut, Find, Print and Save; Paste
				// also needs the type match and is never enabled on a Recommendation. Equipment
				// also updates the link-equipment task.
				if ((this._RCMNodeType == NodeType.Function) ||
					(this._RCMNodeType == NodeType.FunctionalFailure) ||
					(this._RCMNodeType == NodeType.FailureMode) ||
					(this._RCMNodeType == NodeType.FailureEffect) ||
					(this._RCMNodeType == NodeType.Recommendation) ||
					(this._RCMNodeType == NodeType.Equipment))
				{
					this.DatasheetControl.EnabledToolbarItems = DatasheetToolbarItems.ProcessingOptions | DatasheetToolbarItems.New | DatasheetToolbarItems.Delete | DatasheetToolbarItems.Save | DatasheetToolbarItems.Print | DatasheetToolbarItems.ReferenceDocuments;
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Copy, true);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Cut, true);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Find, true);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Print, true);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Save, true);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Paste, this._RCMNodeType == parent && this._RCMNodeType != NodeType.Recommendation);

					if (this._RCMNodeType == NodeType.Equipment)
					{
						this._taskWindow.UpdateLinkEquipment(this.ExplorerControl.SelectedEntity());
					}
				}

				else if (this._RCMNodeType == NodeType.None)
				{
					// A None node gets no New button and cannot be copied, cut or used for Find.
					this.DatasheetControl.EnabledToolbarItems = DatasheetToolbarItems.ProcessingOptions | DatasheetToolbarItems.Delete | DatasheetToolbarItems.Save | DatasheetToolbarItems.Print | DatasheetToolbarItems.ReferenceDocuments;
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Copy, false);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Cut, false);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Find, false);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Print, true);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Save, true);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Paste, this._RCMNodeType == parent);
				}
				else
				{
					// Any other type, Analysis included, gets no toolbar items and keeps the
					// current framework menu states.
					this.DatasheetControl.EnabledToolbarItems = DatasheetToolbarItems.None;
				}
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				try
				{

					// The datasheet reloads only when a different record is selected, and the
					// entity handlers move from the old record to the new one.
					if (this.DatasheetControl != null && entity != this.DatasheetControl.DataRecord)
					{
						Entity oldEntity = this.DatasheetControl.DataRecord as Entity;

						this.RefreshDatasheetData(entity);

						this.SetupNewlyDisplayedEntity(oldEntity, entity);
					}

					// A saved entity enables task items with the clipboard family in mind; an
					// unsaved one (key 0) gets reduced task items and a toolbar without New and
					// Print.
					if (entity.Key != 0)
					{
						this._taskWindow.EnableItems(entity, this.rcmManagerExplorerControl1.PasteNodeFamilyID);
						this._taskWindow.ConstructAssociatedPageItems(this.rcmManagerExplorerControl1.SelectedEntity());
						this.DatasheetControl.SelectGridControl();
						this.DatasheetControl.Focus();
					}
					else
					{
						this._taskWindow.DisableItemsAfterCreation();
						this._taskWindow.ConstructAssociatedPageItems(this.rcmManagerExplorerControl1.SelectedEntity());
						this.DatasheetControl.SelectGridControl();
						this.DatasheetControl.Focus();
						this.DatasheetControl.EnabledToolbarItems = DatasheetToolbarItems.ProcessingOptions | DatasheetToolbarItems.Delete | DatasheetToolbarItems.Save | DatasheetToolbarItems.ReferenceDocuments;
					}
				}
				catch (System.Exception ex)
				{
					this.ShowException(ex);
				}
				finally
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Controls the framework menu items
		/// </summary>
		internal void EnableFrameworkItems()
		{
			// Same menu rules as explorerControl1_EntitySelected, without the datasheet toolbar;
			// runs when the explorer gets focus so the menus match the selection again. Types that
			// are neither listed nor None leave the menus as they are.
			Entity entity = this.rcmManagerExplorerControl1.SelectedEntity();
			if (entity != null)
			{
				this._RCMNodeType = RCMHierarchy.GetType(entity.Family.ID);
				NodeType parent = NodeType.None;
				if (this._taskWindow.Type == AnalysisType.RCM)
				{
					parent = RCMHierarchy.GetParent(RCMHierarchy.GetType(this.rcmManagerExplorerControl1.PasteNodeFamilyID));
				}
				else if (this._taskWindow.Type == AnalysisType.FMEA)
				{
					parent = FMEAHierarchy.GetParent(FMEAHierarchy.GetType(this.rcmManagerExplorerControl1.PasteNodeFamilyID));
				}
				this.rcmManagerExplorerControl1.SelectedRCMNodeType = this._RCMNodeType;

				if ((this._RCMNodeType == NodeType.Function) ||
					(this._RCMNodeType == NodeType.FunctionalFailure) ||
					(this._RCMNodeType == NodeType.FailureMode) ||
					(this._RCMNodeType == NodeType.FailureEffect) ||
					(this._RCMNodeType == NodeType.Recommendation) ||
					(this._RCMNodeType == NodeType.Equipment))
				{
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Copy, true);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Cut, true);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Find, true);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Print, true);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Save, true);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Paste, this._RCMNodeType == parent && this._RCMNodeType != NodeType.Recommendation);
					if (this._RCMNodeType == NodeType.Equipment)
					{
						this._taskWindow.UpdateLinkEquipment(this.ExplorerControl.SelectedEntity());
					}
				}

				else if (this._RCMNodeType == NodeType.None)
				{
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Copy, false);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Cut, false);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Find, false);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Print, true);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Save, true);
					this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Paste, this._RCMNodeType == parent);
				}
			}
		}

		internal void DisableFrameworkItems()
		{
			// Runs when the explorer loses focus; Copy, Cut and Paste act on the tree branch, so
			// they are off while focus is elsewhere.
			this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Copy, false);
			this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Cut, false);
			this.MainFrameworkWindow.UpdateMenuItemState(FrameworkMenuItems.Paste, false);
		}

		internal void OnHelp()
		{
			// Downloads the help file when it is not at its path, then opens the topic for the
			// current type; a type other than RCM or FMEA opens nothing.
			if (!System.IO.File.Exists(Strings.Retrieve(Resources.HELP_FILE)))
			{
				BeldaviaApplicationContext.Current.DownloadFile(Strings.Retrieve(Resources.HELP_FILE));
			}

			if (this._taskWindow.Type == AnalysisType.RCM)
			{
				System.Windows.Forms.Help.ShowHelp(this, Strings.Retrieve(Resources.HELP_FILE), HelpNavigator.Topic, Strings.Retrieve(Resources.HELP_PATH));
			}
			else if (this._taskWindow.Type == AnalysisType.FMEA)
			{
				System.Windows.Forms.Help.ShowHelp(this, Strings.Retrieve(Resources.HELP_FILE), HelpNavigator.Topic, Strings.Retrieve(Resources.HELP_PATH_FMEA));
			}
		}

		internal void OnFrameworkHelp()
		{
			// Same download step as OnHelp, but opens the framework help topic for the type.
			if (!System.IO.File.Exists(Strings.Retrieve(Resources.HELP_FILE)))
			{
				BeldaviaApplicationContext.Current.DownloadFile(Strings.Retrieve(Resources.HELP_FILE));
			}

			if (this._taskWindow.Type == AnalysisType.RCM)
			{
				System.Windows.Forms.Help.ShowHelp(this, Strings.Retrieve(Resources.HELP_FILE), HelpNavigator.Topic, Strings.Retrieve(Resources.FRAMEWORK_HELP_PATH));
			}
			else if (this._taskWindow.Type == AnalysisType.FMEA)
			{
				System.Windows.Forms.Help.ShowHelp(this, Strings.Retrieve(Resources.HELP_FILE), HelpNavigator.Topic, Strings.Retrieve(Resources.FRAMEWORK_HELP_PATH_FMEA));
			}
		}

		internal void OnHelp(HelpNavigator type)
		{
			// Opens the help file with the given navigator, such as the index, whatever the type.
			if (!System.IO.File.Exists(Strings.Retrieve(Resources.HELP_FILE)))
			{
				BeldaviaApplicationContext.Current.DownloadFile(Strings.Retrieve(Resources.HELP_FILE));
			}
			System.Windows.Forms.Help.ShowHelp(this, Strings.Retrieve(Resources.HELP_FILE), type);
		}

		/// <summary>
		/// Shows entity in the datasheet. A datasheet requested in the constructor is used only on
		/// the entity's first view: HasBeenViewed is set in finally even when the ID is not found,
		/// so later views and failed lookups use the fallback. The fallback is the first datasheet
		/// of the family whose ID contains the type name, so for FMEA an ID containing "FMEA" is
		/// picked; with no match, null is passed to Initialize.
		/// </summary>
		internal void RefreshDatasheetData(Entity entity)
		{
			RenderingInfoReader reader;
			Beldavia.Core.RenderingInfo.Reader.Datasheet datasheet = null;
			//Try to get the saved values for the entity if no parameters are set
			if (this._entityDatasheets != null && entity != null)
			{
				EntityRenderingInfo entityRenderingInfo = null;
				// Looked up by the Entity object first, then by its key.
				if (this._entityDatasheets.ContainsKey(entity))
					entityRenderingInfo = this._entityDatasheets[entity] as EntityRenderingInfo;
				else if (this._entityDatasheets.ContainsKey(entity.Key))
					entityRenderingInfo = this._entityDatasheets[entity.Key] as EntityRenderingInfo;

				if (entityRenderingInfo != null && !entityRenderingInfo.HasBeenViewed)
				{
					reader = new RenderingInfoReader(BeldaviaApplicationContext.Current.User, entity.Family);
					try
					{
						datasheet = reader.Datasheets[entityRenderingInfo.DatasheetID];
					}
					catch
					{
						datasheet = null;
					}
					finally
					{
						entityRenderingInfo.HasBeenViewed = true;
					}
				}
			}
			if (datasheet != null)
			{
				this.DatasheetControl.Initialize(datasheet, entity);
				return;
			}
			//No datasheet set for the entity, proceed with default values
			foreach (Beldavia.Core.RenderingInfo.Reader.Datasheet entityDatasheet in new RenderingInfoReader(BeldaviaApplicationContext.Current.User, entity.Family).Datasheets)
			{
				if (entityDatasheet.ID.IndexOf(this._taskWindow.Type.ToString()) >= 0)
				{
					datasheet = entityDatasheet;
					break;
				}
			}
			this.DatasheetControl.Initialize(datasheet, entity);
		}

		/// <summary>
		/// F1 opens the type's help topic; failures are shown in the error dialog.
		/// </summary>
		private void RCMManagerForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			try
			{
				this.OnHelp();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		#region DatasheetControl Event Handlers
		private void DatasheetControl_UserRequested(object sender, UserRequestedEventArgs e)
		{
			try
			{
				// Supplies this form's user whenever the datasheet asks for one.
				e.User = _user;
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void DatasheetControl_DatasheetChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The explorer panel is shown only when the new datasheet allows it. A datasheet
				// that controls the explorer hands over its controller; when a later datasheet
				// does not, the controller is cleared, but only if this form set it.
				this.RecExpBarDockWindow.Visible = this.DatasheetControl.CanShowExplorer;

				if (this.DatasheetControl.DatasheetControlsExplorer)
				{
					this.rcmManagerExplorerControl1.Controller = this.DatasheetControl.ExplorerController;
					this._usedToControlExplorer = true;
				}
				else if (this._usedToControlExplorer)
				{
					this.rcmManagerExplorerControl1.Controller = null;
					this._usedToControlExplorer = false;
				}
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}
		#endregion

		public void InvokeItem(object sender, System.EventArgs arg)
		{
			// The item's Tag must hold a FamilyHyperlink; its URL is resolved against the shown
			// record, or used as it is when no entity is shown. The cast throws for any sender of
			// another type, so only a null sender reaches the return.
			AssociatedPageMenuItem item = (AssociatedPageMenuItem)sender;
			if (item == null)
				return;

			Entity entity = this.DatasheetControl.DataRecord as Entity;
			if (entity != null)
			{
				BeldaviaProtocol.Navigate(AssociatedLink.ResolveUrl(((FamilyHyperlink)item.Tag).Url, entity));
			}
			else
			{
				BeldaviaProtocol.Navigate(((FamilyHyperlink)item.Tag).Url);
			}
		}
		private void DataSheetControl_OnDeleteClicked(object sender, System.EventArgs e)
		{
			// Asks before deleting the selected node, with No as the default button. The parent is
			// selected before the delete so the tree and datasheet leave the node being removed.
			// Deleting a Recommendation re-enables the task items for the new selection. If
			// nothing is selected afterwards, the form navigates to the start page for its type.
			try
			{
				Entity entity = this.rcmManagerExplorerControl1.SelectedEntity();
				AnalysisNode node = this._analysis.FindNode(entity.Key);
				BeldaviaMsgBoxButton result = BeldaviaMsgBox.Show(this, string.Format(Beldavia.RCM.UI.Properties.Resources.DELETE_PROMPT_STRING, entity.ID), string.Format(Beldavia.RCM.UI.Properties.Resources.DELETE_PROMPT_TITLE, entity.Family.Caption), BeldaviaMsgBoxButtons.YesNoCancel, BeldaviaMsgBoxIcon.Question, -1, BeldaviaMsgBoxButton.No);
				// Only Yes goes on to delete. No, the default button, and Cancel abort.
				if (result != BeldaviaMsgBoxButton.Yes)
				{
					return;
				}
				this.rcmManagerExplorerControl1.SelectParentNode();
				try
				{
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					node.Delete();
					if (node.Type == NodeType.Recommendation)
					{
						this._taskWindow.EnableItems(this.rcmManagerExplorerControl1.SelectedEntity(), string.Empty);
					}
				}
				finally
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
				if (this.rcmManagerExplorerControl1.SelectedEntity() == null)
				{
					if (this._taskWindow.Type == AnalysisType.RCM)
					{
						BeldaviaApplicationContext.Current.Navigate("Beldavia://RCM");
					}
					else if (this._taskWindow.Type == AnalysisType.FMEA)
					{
						BeldaviaApplicationContext.Current.Navigate("Beldavia://RCM?Type=FMEA");
					}
				}
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}
		private void DataSheetControl_OnNewClicked(object sender, System.EventArgs e)
		{
			try
			{
				// New from the datasheet adds a sibling of the selected node through LinkSibling,
				// like the framework Find item.
				this.rcmManagerExplorerControl1.LinkSibling();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}
		/// <summary>
		/// This method is used to trap the actual save clicked for the caption
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DatasheetControl_OnSaveClicked(object sender, System.EventArgs e)
		{
			// Saves through the datasheet and reloads it so new keys and IDs show, then refreshes
			// task items, associated pages, toolbar and site map. A None node gets a toolbar
			// without New; with nothing selected only the save and reload run.
			try
			{
				this.DatasheetControl.OnSaveClicked(true);
				RefreshDatasheetData(this.DatasheetControl.DataRecord as Entity);
				if (this.rcmManagerExplorerControl1.SelectedEntity() != null && this.rcmManagerExplorerControl1.SelectedRCMNodeType != NodeType.None)
				{
					this._taskWindow.EnableItems(this.rcmManagerExplorerControl1.SelectedEntity(), string.Empty);
					this._taskWindow.ConstructAssociatedPageItems(this.rcmManagerExplorerControl1.SelectedEntity());
					this.DatasheetControl.EnabledToolbarItems = DatasheetToolbarItems.ProcessingOptions | DatasheetToolbarItems.New | DatasheetToolbarItems.Delete | DatasheetToolbarItems.Save | DatasheetToolbarItems.Print | DatasheetToolbarItems.ReferenceDocuments;
					this.BuildSiteMap();
				}
				else if (this.rcmManagerExplorerControl1.SelectedEntity() != null && this.rcmManagerExplorerControl1.SelectedRCMNodeType == NodeType.None)
				{
					this._taskWindow.EnableItems(this.rcmManagerExplorerControl1.SelectedEntity(), string.Empty);
					this._taskWindow.ConstructAssociatedPageItems(this.rcmManagerExplorerControl1.SelectedEntity());
					this.DatasheetControl.EnabledToolbarItems = DatasheetToolbarItems.ProcessingOptions | DatasheetToolbarItems.Delete | DatasheetToolbarItems.Save | DatasheetToolbarItems.Print | DatasheetToolbarItems.ReferenceDocuments;
					this.BuildSiteMap();
				}
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}
		#region Explorer Event Handlers
		private void rcmManagerExplorerControl1_ContextMenuHelp(object sender, System.EventArgs e)
		{
			try
			{
				this.OnHelp();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void rcmManagerExplorerControl1_ContextMenuCut(object sender, System.EventArgs e)
		{
			try
			{
				this.rcmManagerExplorerControl1.CutSelectedBranch();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void rcmManagerExplorerControl1_ContextMenuCopy(object sender, System.EventArgs e)
		{
			try
			{
				this.rcmManagerExplorerControl1.CopySelectedBranch();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}
		private void rcmManagerExplorerControl1_ContextMenuPaste(object sender, System.EventArgs e)
		{
			try
			{
				// Both selection handlers are detached while the branch is pasted. Selection
				// changes caused by the paste then skip the unsaved-data prompt and the datasheet
				// reload. They are attached again afterwards, even if the paste fails.
				this.rcmManagerExplorerControl1.BeforeEntitySelected -= new Beldavia.Registry.Explorer.UI.ExplorerControl.BeforeEntitySelectedEventHandler(this.explorerControl1_BeforeEntitySelected);
				this.rcmManagerExplorerControl1.EntitySelected -= new Beldavia.Registry.Explorer.UI.ExplorerControl.EntitySelectedEventHandler(this.explorerControl1_EntitySelected);

				this.rcmManagerExplorerControl1.PasteBranch();
				// The task pane is told the selected family and the clipboard family after the
				// paste.
				this._taskWindow.UpdatePaste(this.rcmManagerExplorerControl1.SelectedEntity().Family.ID, this.rcmManagerExplorerControl1.PasteNodeFamilyID);

			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
			finally
			{
				this.rcmManagerExplorerControl1.BeforeEntitySelected += new Beldavia.Registry.Explorer.UI.ExplorerControl.BeforeEntitySelectedEventHandler(this.explorerControl1_BeforeEntitySelected);
				this.rcmManagerExplorerControl1.EntitySelected += new Beldavia.Registry.Explorer.UI.ExplorerControl.EntitySelectedEventHandler(this.explorerControl1_EntitySelected);
			}
		}

		private void rcmManagerExplorerControl1_ContextMenuNew(object sender, System.EventArgs e)
		{
			try
			{
				// Links a new entity after the unsaved-data prompt. This happens when the prompt
				// allows it and a saved entity is selected, which also refreshes the task items,
				// or when nothing is selected at all. An unsaved selection (IsNew) gets nothing.
				bool eventCanceled = false;
				//check if the current entity has any unsaved data
				if (this.DatasheetControl != null && this.DatasheetControl.DataRecord != null
					&& this._checkForDirtyEntity)
				{
					eventCanceled = !Registry.Datasheet.UI.Utility.OnEntityLeave(this.DatasheetControl.DataRecord as Entity);
				}

				if (!eventCanceled && this.rcmManagerExplorerControl1.SelectedEntity() != null
					&& !this.rcmManagerExplorerControl1.SelectedEntity().IsNew)
				{
					this.rcmManagerExplorerControl1.LinkNewEntity();
					this._taskWindow.EnableItems(this.rcmManagerExplorerControl1.SelectedEntity(), string.Empty);
					this._taskWindow.ConstructAssociatedPageItems(this.rcmManagerExplorerControl1.SelectedEntity());

					//force refresh for DatasheetControl and treeview
					this.DatasheetControl.Refresh();
					this.DatasheetControl.RefreshDatasheet();
				}
				else if (this.rcmManagerExplorerControl1.SelectedEntity() == null)
				{
					this.rcmManagerExplorerControl1.LinkNewEntity();

					//force refresh for DatasheetControl
					this.DatasheetControl.Refresh();

					this.DatasheetControl.RefreshDatasheet();
				}
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void rcmManagerExplorerControl1_ContextMenuRefDoc(object sender, System.EventArgs e)
		{
			try
			{
				this.DatasheetControl.OnReferenceDocumentsClicked();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}
		
		private void rcmManagerExplorerControl1_ReportItemClicked(object sender, System.EventArgs e)
		{
			try
			{
				string url = "beldavia://Registry/ReportViewer?ReportPath=" + "Public\\Beldavia\\Modules\\" + this._taskWindow.Type.ToString() + "\\" + this.GetNodeFolderName(this._RCMNodeType);
				url += "\\" + ((MenuItem)sender).Text;
				url += "&P0=" + this.ExplorerControl.SelectedEntity().Key;
				BeldaviaApplicationContext.Current.Navigate(url);
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}
		
		private void rcmManagerExplorerControl1_ContextMenuHide(object sender, System.EventArgs e)
		{
			try
			{
				this.rcmManagerExplorerControl1.HideChildren();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void rcmManagerExplorerControl1_ContextMenuShow(object sender, System.EventArgs e)
		{
			try
			{
				this.rcmManagerExplorerControl1.ShowChildren();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void rcmManagerExplorerControl1_ContextMenuShowAll(object sender, System.EventArgs e)
		{
			try
			{
				this.rcmManagerExplorerControl1.ShowAll();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void rcmManagerExplorerControl1_ContextMenuExpandAll(object sender, System.EventArgs e)
		{
			try
			{
				this.rcmManagerExplorerControl1.ExpandAll();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void rcmManagerExplorerControl1_ContextMenuCollapseAll(object sender, System.EventArgs e)
		{
			try
			{
				this.rcmManagerExplorerControl1.CollapseAll();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void rcmManagerExplorerControl1_ContextMenuSaveTemplate(object sender, System.EventArgs e)
		{
			try
			{
				this.SaveTemplate();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void rcmManagerExplorerControl1_ContextMenuLoadTemplate(object sender, System.EventArgs e)
		{
			try
			{
				this.LoadTemplate();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		#endregion

		#region Task Window Event Handlers
		private void _taskWindow_OnRootAssociatedPagesClicked(object sender, System.EventArgs e)
		{
			// Pops up the record's associated pages beside the task pane: the mouse height is kept
			// and x is the pane width plus MENU_OFFSET. The clicked bar item's Tag is an
			// AssociatedPageMenuItem whose own Tag is a FamilyHyperlink; its default text names
			// the parent menu passed to ConstructContextMenu.
			Entity entity = this.DatasheetControl.DataRecord as Entity;
			if (entity != null)
			{
				Point p = Control.MousePosition;
				p = this._taskWindow.PointToClient(p);
				p.X = this._taskWindow.Width + MENU_OFFSET;

				ContextMenu linkmenu = new ContextMenu();
				string defaultText = ((FamilyHyperlink)((AssociatedPageMenuItem)((NavBarItem)sender).Tag).Tag).DefaultText;
				ConstructContextMenu(this._user, this.DatasheetControl.DataRecord, new EventHandler(this.InvokeItem),  defaultText, ref linkmenu);
				linkmenu.Show(this._taskWindow, p);
			}
		}
		private void taskWindow_OnRootAssociatedPagesClicked(object sender, System.EventArgs e)
		{
			try
			{
				Entity entity = this.DatasheetControl.DataRecord as Entity;
				if (entity != null)
				{
					Point p = Control.MousePosition;
					p = this._taskWindow.PointToClient(p);
					p.X = this._taskWindow.Width + MENU_OFFSET;


					ContextMenu linkmenu = new ContextMenu();
					string mnuCaption = ((NavBarItem)sender).Caption;

					linkmenu.Show(this._taskWindow, p);
				}
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void taskWindow_OnCopyClicked(object sender, NavBarLinkEventArgs e)
		{
			// Task pane Copy, Cut, Delete and Paste reuse the explorer and datasheet handlers,
			// which catch and show their own errors.
			this.rcmManagerExplorerControl1_ContextMenuCopy(sender, EventArgs.Empty);
		}

		private void taskWindow_OnCutClicked(object sender, NavBarLinkEventArgs e)
		{
			this.rcmManagerExplorerControl1_ContextMenuCut(sender, EventArgs.Empty);
		}

		private void taskWindow_OnDeleteClicked(object sender, NavBarLinkEventArgs e)
		{
			this.DataSheetControl_OnDeleteClicked(sender, EventArgs.Empty);
		}

		private void taskWindow_OnEvaluationClicked(object sender, NavBarLinkEventArgs e)
		{
			try
			{

				// The fields that receive the chosen values depend on the selected family: the
				// analysis stores only a date, equipment a date and an event, and any other family
				// the MI_RECRCM date and event fields. The entity is updated at once; Cancel
				// changes nothing.
				EvaluationSetupForm form = new EvaluationSetupForm(this.rcmManagerExplorerControl1.SelectedEntity());
				form.CurrentAnalysisType = this._taskWindow.Type;
				if (form.ShowDialog() == DialogResult.OK)
				{
					if (this.rcmManagerExplorerControl1.SelectedEntity().Family.ID == "MI_RCMANALY")
					{
						this.rcmManagerExplorerControl1.SelectedEntity().Fields["MI_RCMANALY_DATE_EVAL_F"].Value = form.EvaluateDate;
					}
					else if (this.rcmManagerExplorerControl1.SelectedEntity().Family.ID == "MI_RCMEQPMT")
					{
						this.rcmManagerExplorerControl1.SelectedEntity().Fields["MI_RCMEQPMT_DATE_EVAL_F"].Value = form.EvaluateDate;
						this.rcmManagerExplorerControl1.SelectedEntity().Fields["MI_RCMEQPMT_EVENT_EVAL_F"].Value = form.EvaluateEvent;
					}
					else
					{
						this.rcmManagerExplorerControl1.SelectedEntity().Fields["MI_RECRCM_DATE_EVAL_L"].Value = form.EvaluateDate;
						this.rcmManagerExplorerControl1.SelectedEntity().Fields["MI_RECRCM_EVENT_EVAL_L"].Value = form.EvaluateEvent;
					}

					this.rcmManagerExplorerControl1.SelectedEntity().Update();

				}

				form.Dispose();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}

		}

		private void taskWindow_OnHelpClicked(object sender, NavBarLinkEventArgs e)
		{
			this.OnHelp();
		}

		private void taskWindow_OnNewClicked(object sender, NavBarLinkEventArgs e)
		{
			try
			{
				// Same steps as the explorer's New menu item,
				// rcmManagerExplorerControl1_ContextMenuNew.
				bool eventCanceled = false;
				//check if the current entity has any unsaved data
				if (this.DatasheetControl != null && this.DatasheetControl.DataRecord != null
					&& this._checkForDirtyEntity)
				{
					eventCanceled = !Registry.Datasheet.UI.Utility.OnEntityLeave(this.DatasheetControl.DataRecord as Entity);
				}

				if (!eventCanceled && this.rcmManagerExplorerControl1.SelectedEntity() != null
					&& !this.rcmManagerExplorerControl1.SelectedEntity().IsNew)
				{
					this.rcmManagerExplorerControl1.LinkNewEntity();
					this._taskWindow.EnableItems(this.rcmManagerExplorerControl1.SelectedEntity(), string.Empty);
					this._taskWindow.ConstructAssociatedPageItems(this.rcmManagerExplorerControl1.SelectedEntity());

					//force refresh for DatasheetControl and treeview
					this.DatasheetControl.Refresh();
					this.DatasheetControl.RefreshDatasheet();
				}
				else if (this.rcmManagerExplorerControl1.SelectedEntity() == null)
				{
					this.rcmManagerExplorerControl1.LinkNewEntity();

					//force refresh for DatasheetControl
					this.DatasheetControl.Refresh();

					this.DatasheetControl.RefreshDatasheet();
				}
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void taskWindow_OnLinkedEquipmentClicked(object sender, NavBarLinkEventArgs e)
		{
			try
			{
				// Only the first record picked in the finder is used, and only when its
				// DialogResult is OK.
				this._linkEquipmentFinder.Show();
				if (this._linkEquipmentFinder.DialogResult == DialogResult.OK && this._linkEquipmentFinder.SelectedRecords != null)
				{
					Equipment equipment = this._analysis.Equipment.Find(this.ExplorerControl.SelectedEntity().Key);

					Entity pe = Entity.ExistingEntity(this._analysis.Entity.Session, _linkEquipmentFinder.SelectedRecords[0].EntityKey);
					// With no site on the analysis, the asset's site relationship is looked up,
					// loading relationships of that family for a saved asset when none are in
					// memory. If a site is found and the analysis uses a risk matrix, a
					// BeldaviaException naming the asset is thrown; otherwise that site's key is
					// copied onto the analysis.
					if (this._analysis.Entity.Fields["MI_RCMANALY_SITE_KEY_N"].Value == DBNull.Value)
					{
						RelationshipCollection relationshipToSite = pe.Relationships.Find(RelationshipProperty.FamilyID, "MIR_HSSTREF");
						if (relationshipToSite.Count == 0 && !pe.IsNew)
						{
							Beldavia.Core.Metadata.RelationshipFamily ref_family = Metadata.RelationshipFamilies.FindItem("MIR_HSSTREF") as Beldavia.Core.Metadata.RelationshipFamily;
							pe.LoadFamilyRelationships(ref_family, true);
							relationshipToSite = pe.Relationships.Find(RelationshipProperty.FamilyID, "MIR_HSSTREF");
						}
						if (relationshipToSite.Count > 0)
						{
							if (this._analysis.UsesRiskMatrix())
							{
								// The analysis uses a risk matrix but doesn't have a related site so we err
								throw new BeldaviaException(string.Format(Beldavia.RCM.UI.Properties.Resources.ERR_ASSET_SITE_NOT_SPECIFIED, pe.ID));

							}
							// This will then update the field on the analysis prior to saving			
							this._analysis.Entity.Fields["MI_RCMANALY_SITE_KEY_N"].Value = relationshipToSite[0].Successor.Key;
							

						}
					}
					else
					{
						// With a site already set, the asset must belong to it, or the link is
						// refused with the asset ID and site name.
						SiteReference sr = SiteReference.LoadExisting(this._analysis.Entity.Session, Convert.ToInt64(this._analysis.Entity.Fields["MI_RCMANALY_SITE_KEY_N"].Value));
						if (sr != null && !sr.SiteContainsAsset(pe))
						{
							throw new BeldaviaException(string.Format(Beldavia.RCM.UI.Properties.Resources.ERR_ASSET_SITE_MISMATCH, pe.ID, sr.Name));
						}

					}
					// Set only after the site checks pass, so a refused asset leaves the equipment
					// unchanged.
					equipment.PhysicalAsset = pe;
					try
					{
						// Since the "sort tree" logic is extremly slow, we have to disable it for this part
						// Can't use SuspendLayout since ExplorerTree may need many Layout updates.
						this.ExplorerControl._sortTree = false;
						this.DatasheetControl.OnSaveClicked();
					}
					finally
					{
						this.ExplorerControl._sortTree = true;
					}

					//If sorting the tree is disabled, then the entity gets moved to the end, even if it supposed to be at the beginning.
					//Verifying for the position fixes this issue.
					this.ExplorerControl.VerifyPositionInTree(equipment.Entity);

					//The method this._taskWindow.UpdateLinkEquipment() is placed after DatasheetControl.OnSaveClicked()
					//as the current entity may undergo modifications in saveclicked. Hence making sure we are using the modified entity.
					this._taskWindow.UpdateLinkEquipment(this.ExplorerControl.SelectedEntity());

					//Refresh the datasheet, Save will fail if the last entity was new and this is its first save after setting the equipment
					this.RefreshDatasheetData(this.DatasheetControl.DataRecord as Entity);

					this.Refresh();
				}
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void taskWindow_OnOpenClicked(object sender, NavBarLinkEventArgs e)
		{
			// Opens the find page for analyses of this type.
			BeldaviaApplicationContext.Current.Navigate(string.Format("beldavia://RCM/Find?Type={0}", this._taskWindow.Type.ToString()));
		}

		private void taskWindow_OnPrintClicked(object sender, NavBarLinkEventArgs e)
		{
			this.DatasheetControl.OnPrintClicked();
		}

		private void taskWindow_OnPasteClicked(object sender, NavBarLinkEventArgs e)
		{
			this.rcmManagerExplorerControl1_ContextMenuPaste(sender, EventArgs.Empty);
		}

		private void taskWindow_OnRefDocsClicked(object sender, NavBarLinkEventArgs e)
		{
			// After the reference documents dialog, the node reloads its documents; nothing more
			// happens when no entity is selected or no node matches it.
			this.DatasheetControl.OnReferenceDocumentsClicked();
			Entity entity = this.ExplorerControl.SelectedEntity();
			if (entity == null) return;

			AnalysisNode analysis = this._analysis.FindNode(entity.Key);
			if (analysis == null) return;

			analysis.ReloadDocuments();
		}

		private void taskWindow_OnReviewClicked(object sender, NavBarLinkEventArgs e)
		{
			// Opens the recommendation manager for the root analysis. In the URL {0} is the root
			// key, {1} the header title and {2} the stored query, which formats as empty text when
			// LoadValues returns null. The preferences are loaded here, just before LoadValues
			// reads them.
			string type = "RCM";
			if (this._taskWindow.Type == AnalysisType.FMEA)
			{
				type = "FMEA";
			}
			string url = "beldavia://Registry/RecommendationManager?QUERY={2}&AnalysisKey={0}&HEADER_TITLE={1}&Layout=" + type;
			Entity root = this.rcmManagerExplorerControl1.FindRootEntity();

			_rcmPrefs = _prefManager.GetPreferences(RCM_PREFERENCES);

			string query = LoadValues(ACTION_REVIEW_PATH);
			BeldaviaApplicationContext.Current.Navigate(string.Format(url, root.Key, string.Format(Beldavia.RCM.UI.Properties.Resources.RECOMMENDATION_MANAGER_HEADER_TITLE, root.ID), query));
		}

		private void taskWindow_OnViewMasterClicked(object sender, NavBarLinkEventArgs e)
		{
			// Only a Recommendation node with a master record opens anything.
			Entity entity = this.rcmManagerExplorerControl1.SelectedEntity();
			RCMRecommendation node = this._analysis.FindNode(entity.Key) as RCMRecommendation;
			if (node == null) return;

			Entity master = node.MasterRecommendation;
			if (master == null) return;

			BeldaviaApplicationContext.Current.Navigate(string.Format("beldavia://Registry/RecordManager?EntityKey={0}", master.Key));
		}

		private void taskWindow_OnRiskMatrixClicked(object sender, NavBarLinkEventArgs e)
		{

			// Unsaved changes are saved first. The matrix comes from the analysis site when one is
			// set and loads, else from the user's default. A FailureEffect node gets the driving
			// assessment, and OK adjusts the mitigated ranks shown in the tree. A Recommendation
			// gets the mitigated assessment of its failure effect. Other node types only create
			// and dispose the dialog.
			RiskAssessmentDialog form = new RiskAssessmentDialog();
			Entity entity = this.rcmManagerExplorerControl1.SelectedEntity();
			AnalysisNode node = this._analysis.FindNode(entity.Key);
			if (node == null) return;

			if (entity.IsDirty)
				this.DatasheetControl.OnSaveClicked();

			RiskMatrix matrix;
			SiteReference site =null;
			if (this._analysis.Entity.Fields["MI_RCMANALY_SITE_KEY_N"].Value != DBNull.Value)
			{
				site = SiteReference.LoadExisting(this._analysis.Entity.Session, Convert.ToInt64(this._analysis.Entity.Fields["MI_RCMANALY_SITE_KEY_N"].Value));
				if (site != null)
				{
					matrix = site.RiskMatrix;
				}
				else
				{
					matrix = ReferenceDataReader.GetDefaultMatrix(_user);
				}
			}
			else
			{

				matrix = ReferenceDataReader.GetDefaultMatrix(_user);
			}

			if (node.Type == NodeType.FailureEffect)
			{
				// Driving assessment only: the mitigated key is 0 and the mitigated field names
				// are empty.
				RiskAnalysis analysis = RiskAnalysis.Load(
					 entity.Key,
					 "MI_RCMFEFFT_UNMIT_RISK_N",
					 "MI_RCMFEFFT_UNMIT_FINAN_RISK_N",
					 0, 
					 string.Empty,
					 string.Empty,
					 "MI_RCMFEFFT_DRIV_RISK_RANK_N", 
					 "MI_RCMFEFFT_DRIV_RISK_CATEG_C",
					 string.Empty, string.Empty,
					 this._analysis.Entity.Session);
				form.AssessmentType = AssessmentType.Driving;
				form.BasisForAssessmentField = "MI_RCMFEFFT_BASIS_T";
				form.User = this._user;
				form.RiskAnalysis = analysis;
				form.SiteReference = site;
				form.RiskOf = node.Entity;
				form.Initialize();
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					// Adjust the mitigated ranks in the tree node
					// because they won't be refreshed through the datasheet
					((FailureEffect)node).AdjustMitigatedRiskRanks();
				}
			}
			else if (node.Type == NodeType.Recommendation)
			{
				RCMRecommendation recommendation = node as RCMRecommendation;
				if (recommendation == null)
				{
					throw new BeldaviaException("The node {0} is not an RCM Recommendation", node.ID);
				}
				if (recommendation.FailureEffect == null)
				{
					throw new BeldaviaException("The RCM Recommendation doesn't have a valid failure effect.");
				}
				RiskAssessment riskAssessment = null;
				// The mitigating assessment is found through a MI_RISKASSE successor; when none is
				// in memory, the MIR_MITRISK relationships from MI_RECRCM are loaded and the
				// search runs again.
				RelationshipCollection related = recommendation.Entity.SuccessorRelationships.Find(RelationshipProperty.SuccessorFamilyID, "MI_RISKASSE");
				RelationshipFamily mitigationRelationship = Metadata.RelationshipFamilies.FindItem("MIR_MITRISK") as RelationshipFamily;
				if (related.Count == 0)
				{
					RelationshipDefinitionCollection rdc = mitigationRelationship.Relationships.Find(RelationshipDefinitionProperty.PredecessorFamilyID, "MI_RECRCM", false);
					// This is the only way to make sure that the related risk assessment is loaded (there wasn't any at the time of the search)
					// and that we don't create a new one
					foreach (RelationshipDefinition rd in rdc)
					{
						recommendation.Entity.LoadRelationships(rd);
					}
					related = recommendation.Entity.SuccessorRelationships.Find(RelationshipProperty.SuccessorFamilyID, "MI_RISKASSE");
				}
				if (related.Count > 0)
				{
					riskAssessment = RiskAssessment.LoadExisting(related[0].Successor);
				}
				else
				{
					// Create a Mitigating Risk Assessment
					riskAssessment = RiskAssessment.CreateNew(this._analysis.Entity.Session, "MI_RISKASSE", matrix);
					Relationship.NewRelationship(this._user, mitigationRelationship.Key, recommendation.Entity, riskAssessment.Entity);

					// Update it with the driving assessment
					RiskAssessment driving = RiskAssessment.LoadExisting(this._analysis.Entity.Session, recommendation.FailureEffect.Entity.Key,
						 "MI_RCMFEFFT_UNMIT_RISK_N",
						 "MI_RCMFEFFT_UNMIT_FINAN_RISK_N",
						 "MI_RCMFEFFT_DRIV_RISK_RANK_N",
						 "MI_RCMFEFFT_DRIV_RISK_CATEG_C");
					// A new assessment starts from the failure effect's driving values, then its
					// rank is recalculated and it is saved before the analysis loads it by key.
					driving.CopyTo(riskAssessment);
					riskAssessment.RecalculateRiskRank();
					riskAssessment.Save(UpdateMode.Save);
				}
				RiskAnalysis analysis = RiskAnalysis.Load(
					 recommendation.FailureEffect.Entity.Key,
					 "MI_RCMFEFFT_UNMIT_RISK_N",
					 "MI_RCMFEFFT_UNMIT_FINAN_RISK_N",
					 riskAssessment.Key,
					 "MI_RISKASSE_RANK_N",
					 "MI_RISKASSE_FINAN_RISK_N",
					 "MI_RCMFEFFT_DRIV_RISK_RANK_N",
					 "MI_RCMFEFFT_DRIV_RISK_CATEG_C",
					 "MI_RISKASSE_DRIV_RISK_RANK_N",
					 "MI_RISKASSE_DRIV_RISK_CATEG_C",
					 this._analysis.Entity.Session);
				form.AssessmentType = AssessmentType.Mitigated;
				form.BasisForAssessmentField = "MI_RCMFEFFT_BASIS_T";
				form.User = this._user;
				form.RiskAnalysis = analysis;
				form.SiteReference = site;
				form.RiskOf = recommendation.FailureEffect.Entity;
				form.MitigatedBy = recommendation.Entity;
				form.Initialize();
				form.ShowDialog(this);

				// The mitigated assessment is updated whatever the dialog returned.
				analysis.MitigatedAssessment.Entity.Update();

			}
			form.Dispose();
		}

		private void taskWindow_OnSaveClicked(object sender, NavBarLinkEventArgs e)
		{
			// Unlike the datasheet's save handler, this passes the clipboard family to EnableItems
			// and does not reload the datasheet.
			this.DatasheetControl.OnSaveClicked();
			if (this.rcmManagerExplorerControl1.SelectedEntity() != null)
			{
				this._taskWindow.EnableItems(this.rcmManagerExplorerControl1.SelectedEntity(), this.rcmManagerExplorerControl1.PasteNodeFamilyID);
				this._taskWindow.ConstructAssociatedPageItems(this.rcmManagerExplorerControl1.SelectedEntity());
				this.BuildSiteMap();
			}
		}

		private void taskWindow_OnSendToClicked(object sender, NavBarLinkEventArgs e)
		{
			// Shows the Send To menu beside the task pane, placed like the associated pages menu;
			// nothing appears without a root entity.
			Entity entity = this.rcmManagerExplorerControl1.FindRootEntity();
			Entity dataRecord = this.DatasheetControl.DataRecord as Entity;
			if (entity != null)
			{
				Point p = Control.MousePosition;
				p = this._taskWindow.PointToClient(p);
				p.X = this._taskWindow.Width + MENU_OFFSET;


				ContextMenu linkmenu = new ContextMenu();
				linkmenu.MenuItems.AddRange(this.GetSendToMenuItems());

				linkmenu.Show(this._taskWindow, p);
			}
		}

		private MenuItem[] GetSendToMenuItems()
		{
			// The link points at the root analysis through RCM_MANAGER_URL, and the text is built
			// from the type, the root ID and the family caption.
			Entity entity = this.rcmManagerExplorerControl1.FindRootEntity();
			Entity dataRecord = this.DatasheetControl.DataRecord as Entity;
			return SendToManager.CreateMenuItems(entity.ApplicationUser, string.Format(RCM_MANAGER_URL, entity.Key, entity.Family.Key, entity.DatasheetID), string.Format(Strings.Retrieve(Resources.SendToText),
					 this._taskWindow.Type.ToString(), entity.ID, entity.Family.Caption));
		}

		private void taskWindow_OnSystemClicked(object sender, NavBarLinkEventArgs e)
		{
			Entity root = this.rcmManagerExplorerControl1.FindRootEntity();
			BeldaviaApplicationContext.Current.Navigate("beldavia://RCM/List?Analysis=" + root.Key + "&ListType=Equipment");
		}

		private void taskWindow_OnTeamClicked(object sender, NavBarLinkEventArgs e)
		{
			Entity root = this.rcmManagerExplorerControl1.FindRootEntity();
			BeldaviaApplicationContext.Current.Navigate("beldavia://RCM/List?Analysis=" + root.Key + "&ListType=Team");
		}

		private void taskWindow_OnReportClicked(object sender, NavBarLinkEventArgs e)
		{
			try
			{
				// Same path as rcmManagerExplorerControl1_ReportItemClicked, with the report name
				// taken from the task pane link caption.
				string url = "beldavia://Registry/ReportViewer?ReportPath=" + "Public\\Beldavia\\Modules\\" + this._taskWindow.Type.ToString() + "\\" + this.GetNodeFolderName(this._RCMNodeType);
				url += "\\" + e.Link.Caption;
				url += "&P0=" + this.ExplorerControl.SelectedEntity().Key;
				BeldaviaApplicationContext.Current.Navigate(url);
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void taskWindow_OnSaveAsTemplateClicked(object sender, NavBarLinkEventArgs e)
		{
			try
			{
				this.SaveTemplate();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void taskWindow_OnLoadTemplateClicked(object sender, NavBarLinkEventArgs e)
		{
			try
			{
				this.LoadTemplate();
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void taskWindow_OnViewEquipmentClicked(object sender, NavBarLinkEventArgs e)
		{
			// Follows the MIR_IRCMEQP predecessor of the selected entity to its asset and opens it
			// with the datasheet for the type, "MI FMEA Equipment" for FMEA. Without that
			// relationship a message box 250 wide reports that no asset is linked.
			Entity entity = this.ExplorerControl.SelectedEntity();
			entity.LoadPredecessorRelationships();
			RelationshipCollection relationships = entity.PredecessorRelationships.Find(RelationshipProperty.FamilyID, "MIR_IRCMEQP");
			if (relationships.Count > 0)
			{
				Relationship rel = relationships[0];
				string url = "beldavia://Registry/RecordManager?EntityKey={0}&FamilyKey={1}&DatasheetID=MI {2} Equipment";
				url = string.Format(url, rel.Predecessor.Key.ToString(), rel.Predecessor.Family.Key, this._taskWindow.Type.ToString());
				BeldaviaApplicationContext.Current.Navigate(url);
			}
			else
			{
				BeldaviaMsgBox.Show(Strings.Retrieve("ERR_NO_LINKED_ASSET"), Strings.Retrieve("HEADER_NO_LINKED_ASSET"), BeldaviaMsgBoxButtons.OKOnly, BeldaviaMsgBoxIcon.Information, MESSAGE_BOX_WIDTH, BeldaviaMsgBoxButton.No);

			}
		}

		private void taskWindow_OnTypeSet(object sender, EventArgs e)
		{
			// Each caption is used as a format string with the type name as {0}, so a caption such
			// as "{0} Explorer" becomes "RCM Explorer"; a caption with no placeholder is left
			// unchanged.
			string typeCaption = this._taskWindow.Type.ToString();
			 
			this.Text = string.Format(this.Text, typeCaption);
			this.MainHeaderMenu.Text = string.Format(this.MainHeaderMenu.Text, typeCaption);
			this.RecExpBarDockWindow.Text = string.Format(this.RecExpBarDockWindow.Text, typeCaption);

		}

		#endregion

		#region Utility Functions

		/// <summary>
		/// Maps a node type to its report folder: FunctionalFailure uses Failure, FailureMode uses
		/// Mode and FailureEffect uses Effect. Any other type, None included, yields an empty
		/// folder name.
		/// </summary>
		private string GetNodeFolderName(NodeType nodeType)
		{
			switch (nodeType)
			{
				case NodeType.Analysis:
					return "Analysis";
				case NodeType.Function:
					return "Function";
				case NodeType.FunctionalFailure:
					return "Failure";
				case NodeType.FailureMode:
					return "Mode";
				case NodeType.FailureEffect:
					return "Effect";
				case NodeType.Recommendation:
					return "Recommendation";
				case NodeType.Equipment:
					return "Equipment";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Shows an exception message box.
		/// </summary>
		/// <param name="ex">The exception that will be displayed.</param>
		private void ShowException(System.Exception ex)
		{
			// The error dialog is modal over this form.
			var dlg = new ErrorDialog();
			dlg.Exception = ex;
			dlg.ShowDialog(this);
		}

		/// <summary>
		/// This transforms the associated links of the data record into menu items and adds them to linkMenu
		/// </summary>
		public static void ConstructContextMenu(ApplicationUser user, DataRecord dataRecord, EventHandler handler, string parentMenuName, ref ContextMenu linkMenu)
		{


			Beldavia.Registry.AssociatedLinks.ConstructMenu.ConstructContextMenu(user, dataRecord, handler, parentMenuName, ref linkMenu);
		}

		#endregion

		/// <summary>
		/// Keeps in the collection only the nodes whose family is the child family of the parent
		/// node's family in the current type's hierarchy; all other nodes are dropped. The expected
		/// family comes from the parent, so it is the same for each node. With a type other than
		/// RCM or FMEA the expected ID is empty and no node stays.
		/// </summary>
		void rcmManagerExplorerControl1_FilterEntities(FilterEntitiesEventArgs EventArgs)
		{
			ArrayList NodesToBeRemoved = new ArrayList();
			string parentEntityFamilyID;
			foreach (Registry.Explorer.UI.EntityNode node in EventArgs.Collection)
			{
				parentEntityFamilyID = string.Empty;

				if (this._taskWindow.Type == AnalysisType.RCM)
				{
					parentEntityFamilyID = RCMHierarchy.GetEntityFamily(
						RCMHierarchy.GetChild(RCMHierarchy.GetType(EventArgs.Parent.Family.ID)));
				}

				else if (this._taskWindow.Type == AnalysisType.FMEA)
				{
					parentEntityFamilyID = FMEAHierarchy.GetEntityFamily(
					FMEAHierarchy.GetChild(FMEAHierarchy.GetType(EventArgs.Parent.Family.ID)));
				}

				if (node.Entity.Family.ID == parentEntityFamilyID)
				{
					NodesToBeRemoved.Add(node);
				}
			}

			// The list named NodesToBeRemoved holds the nodes that stay: the collection is cleared
			// and refilled from it.
			EventArgs.Collection.Clear();
			foreach (Registry.Explorer.UI.EntityNode node in NodesToBeRemoved)
			{
				EventArgs.Collection.Add(node);
			}
		}

		/// <summary>
		/// For an EntityNode sender, offers only the child family of that node's family in the
		/// current type's hierarchy; other senders and family IDs not found in the metadata add
		/// nothing.
		/// </summary>
		void rcmManagerExplorerControl1_FilterFamilies(object sender, FilterFamiliesEventArgs e)
		{
			if (sender is Registry.Explorer.UI.EntityNode)
			{
				Registry.Explorer.UI.EntityNode entityNode = sender as Registry.Explorer.UI.EntityNode;
				string parentEntityFamilyID = string.Empty;

				if (this._taskWindow.Type == AnalysisType.RCM)
				{
					parentEntityFamilyID = RCMHierarchy.GetEntityFamily(
						RCMHierarchy.GetChild(RCMHierarchy.GetType(entityNode.Entity.Family.ID)));
				}

				else if (this._taskWindow.Type == AnalysisType.FMEA)
				{
					parentEntityFamilyID = FMEAHierarchy.GetEntityFamily(
					FMEAHierarchy.GetChild(FMEAHierarchy.GetType(entityNode.Entity.Family.ID)));
				}

				Beldavia.Core.Metadata.EntityFamily family = Metadata.EntityFamilies.FindItem(parentEntityFamilyID) as Beldavia.Core.Metadata.EntityFamily;
				if (family != null)
					e.Collection.Add(family.Key, family);
			}
		}

		/// <summary>
		/// Created on first use with the form's user and kept for later calls.
		/// </summary>
		private MetadataReader _metadata = null;
		private Beldavia.Core.Metadata.MetadataReader Metadata
		{
			get
			{
				if (this._metadata == null)
					this._metadata = MetadataReader.CreateInstance(_user);
				return this._metadata;
			}
		}

		private void rcmManagerExplorerControl1_Enter(object sender, EventArgs e)
		{
			EnableFrameworkItems();
		}

		private void rcmManagerExplorerControl1_Leave(object sender, EventArgs e)
		{
			DisableFrameworkItems();
		}
		/// <summary>
		/// Enum.Parse is case-sensitive here, so "FMEA" parses while "fmea" or an unknown name
		/// throws ArgumentException.
		/// </summary>
		private AnalysisType StringToAnalysisType(string value)
		{
			return (AnalysisType)Enum.Parse(typeof(AnalysisType), value);
		}
		/// <summary>
		/// Event Handler for the Decision Wizard.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void taskWindow_OnDecisionWizardClicked(object sender, NavBarLinkEventArgs e)
		{
			// Without a selection an exception is thrown, and this handler has no catch of its
			// own. The wizard gets its own preference manager and the selected entity, and is
			// disposed after it closes.
			Entity entity = this.rcmManagerExplorerControl1.SelectedEntity();
			if (entity == null)
			{
				throw new Exception("No Current Entity");
			}

			RCMDecisionWizard decisionWizard = new RCMDecisionWizard();
			decisionWizard.PreferenceManager = new PreferenceManager(BeldaviaApplicationContext.Current.User);
			decisionWizard.CurrentEntity = entity;
			decisionWizard.ShowDialog(this);
			decisionWizard.Dispose();
		}
		#endregion
	}

}
