using System;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using Beldavia.Core.Catalog.DataClasses;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.DataManager;
using Beldavia.Registry.Framework;
using Beldavia.RCM.Client;
using UIResources = Beldavia.RCM.UI.Properties.Resources;

namespace Beldavia.RCM.UI.RCMManager
{
	/// <summary>
	/// The RCM Manager's task pane. Each link raises its event for RCMManagerForm; which links are
	/// enabled follows the node selected in the explorer. The reports group lists the catalog
	/// reports of the selected node's folder (Public\Beldavia\Modules\{Type}\{node folder}) and the
	/// associated pages group the links of the selected record.
	/// </summary>
	public partial class RCMManagerTasks : TaskWindow
	{
		private const string REPORTS_PATH = "Public\\Beldavia\\Modules\\{0}\\{1}";

		#region Events
		public event NavBarLinkEventHandler OnCopyClicked;
		public event NavBarLinkEventHandler OnCutClicked;
		public event NavBarLinkEventHandler OnDeleteClicked;
		public event NavBarLinkEventHandler OnEvaluationClicked;
		public event NavBarLinkEventHandler OnHelpClicked;
		public event NavBarLinkEventHandler OnNewClicked;
		public event NavBarLinkEventHandler OnLinkedEquipmentClicked;
		public event NavBarLinkEventHandler OnViewEquipmentClicked;
		public event NavBarLinkEventHandler OnOpenClicked;
		public event NavBarLinkEventHandler OnPrintClicked;
		public event NavBarLinkEventHandler OnPasteClicked;
		public event NavBarLinkEventHandler OnRefDocsClicked;
		public event NavBarLinkEventHandler OnReviewClicked;
		public event NavBarLinkEventHandler OnViewMasterClicked;
		public event NavBarLinkEventHandler OnRiskMatrixClicked;
		public event NavBarLinkEventHandler OnSaveClicked;
		public event NavBarLinkEventHandler OnSendToClicked;
		public event NavBarLinkEventHandler OnSystemClicked;
		public event NavBarLinkEventHandler OnTeamClicked;
		/// <summary>Raised by a link of the reports group; the link's caption is the report's ID.</summary>
		public event NavBarLinkEventHandler OnReportClicked;
		public event NavBarLinkEventHandler OnSaveAsTemplateClicked;
		public event NavBarLinkEventHandler OnLoadTemplateClicked;
		public event NavBarLinkEventHandler OnDecisionWizardClicked;
		/// <summary>Raised by an associated page that has sub-pages; the sender is its nav bar item.</summary>
		public event EventHandler OnRootAssociatedPagesClicked;
		/// <summary>Raised when Type is set.</summary>
		public event EventHandler OnTypeSet;
		#endregion

		private AnalysisType _type;

		public RCMManagerTasks()
		{
			InitializeComponent();
			DisableItemsAfterCreation();
		}

		#region Properties
		/// <summary>The page whose tasks these are.</summary>
		public ChildFrameworkWindow Manager { get; set; }

		/// <summary>
		/// The analysis type: names the module, shows the equipment list only for RCM (an FMEA
		/// analysis holds its equipment in the tree) and raises OnTypeSet.
		/// </summary>
		public AnalysisType Type
		{
			get { return _type; }
			set
			{
				_type = value;
				this.ModuleNameLabel.Text = (_type == AnalysisType.RCM) ? UIResources.MODULENAME_RCM : UIResources.MODULENAME_FMEA;
				this.navBarItemSystem.Visible = (_type == AnalysisType.RCM);
				if (this.OnTypeSet != null)
				{
					this.OnTypeSet(this, EventArgs.Empty);
				}
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Enables the tasks that apply to the saved record of the selected node and lists the
		/// reports of its node folder. A record not saved yet gets DisableItemsAfterCreation.
		/// </summary>
		public void EnableItems(Entity entity, string pasteFamilyId)
		{
			if (entity == null || entity.Key == 0)
			{
				DisableItemsAfterCreation();
				return;
			}
			NodeType type = RCMHierarchy.GetType(entity.Family.ID);
			bool hasChildren = GetChild(type) != NodeType.None;
			bool inTree = type != NodeType.None && type != NodeType.Team;

			SetEnabled(true, navBarItemOpen, navBarItemSave, navBarItemHelp, navBarItemPrint, navBarItemSendTo,
				navBarItemTeam, navBarItemSystem, navBarItemReview, navBarItemRefDocs, navBarItemDelete);
			SetEnabled(hasChildren, navBarItemNew, navBarItemLoadTemplate);
			SetEnabled(inTree, navBarItemSaveAsTemplate);
			SetEnabled(inTree && type != NodeType.Analysis, navBarItemCut, navBarItemCopy);
			SetEnabled(type == NodeType.Analysis || type == NodeType.Equipment || type == NodeType.Recommendation, navBarItemEvaluation);
			SetEnabled(type == NodeType.FailureEffect || type == NodeType.Recommendation, navBarItemRiskMatrix);
			SetEnabled(type == NodeType.FailureEffect, navBarItemDecisionWizard);
			SetEnabled(type == NodeType.Recommendation, navBarItemViewMaster);
			SetEnabled(false, navBarItemLinkEquipment, navBarItemViewEquipment);
			if (type == NodeType.Equipment)
			{
				UpdateLinkEquipment(entity);
			}
			UpdatePaste(entity.Family.ID, pasteFamilyId);
			BuildReports(type);
		}

		/// <summary>
		/// For a record not saved yet: only Open, Save and Help stay enabled, and no reports are
		/// listed.
		/// </summary>
		public void DisableItemsAfterCreation()
		{
			foreach (NavBarItem item in this.navBarControl.Items)
			{
				item.Enabled = false;
			}
			SetEnabled(true, navBarItemOpen, navBarItemSave, navBarItemHelp);
			BuildReports(NodeType.None);
		}

		/// <summary>
		/// An equipment node can be linked to a physical asset; View Equipment is enabled when it
		/// is linked (it has an "Is RCM FMEA Asset" predecessor).
		/// </summary>
		public void UpdateLinkEquipment(Entity entity)
		{
			bool saved = entity != null && entity.Key != 0;
			this.navBarItemLinkEquipment.Enabled = saved;
			bool linked = false;
			if (saved)
			{
				entity.LoadPredecessorRelationships();
				linked = entity.PredecessorRelationships.Find(RelationshipProperty.FamilyID, "MIR_IRCMEQP").Count > 0;
			}
			this.navBarItemViewEquipment.Enabled = linked;
		}

		/// <summary>
		/// Paste applies when a branch was cut or copied and the selected node's type is the parent
		/// of the copied node's type (a recommendation takes no children).
		/// </summary>
		public void UpdatePaste(string familyId, string pasteFamilyId)
		{
			NodeType type = RCMHierarchy.GetType(familyId);
			this.navBarItemPaste.Enabled = !string.IsNullOrEmpty(pasteFamilyId)
				&& type != NodeType.Recommendation && type != NodeType.None
				&& GetParent(RCMHierarchy.GetType(pasteFamilyId)) == type;
		}
		#endregion

		#region Private Methods
		private static void SetEnabled(bool enabled, params NavBarItem[] items)
		{
			foreach (NavBarItem item in items)
			{
				item.Enabled = enabled;
			}
		}

		private NodeType GetParent(NodeType type)
		{
			return (_type == AnalysisType.RCM) ? RCMHierarchy.GetParent(type) : FMEAHierarchy.GetParent(type);
		}

		/// <summary>The type of the children a node of this type takes in this analysis type; None for none.</summary>
		private NodeType GetChild(NodeType type)
		{
			foreach (NodeType child in Enum.GetValues(typeof(NodeType)))
			{
				if (child != NodeType.None && GetParent(child) == type)
				{
					return child;
				}
			}
			return NodeType.None;
		}

		/// <summary>The catalog folder of a node type's reports (as RCMManagerForm names it).</summary>
		private static string GetNodeFolderName(NodeType type)
		{
			switch (type)
			{
				case NodeType.Analysis: return "Analysis";
				case NodeType.Function: return "Function";
				case NodeType.FunctionalFailure: return "Failure";
				case NodeType.FailureMode: return "Mode";
				case NodeType.FailureEffect: return "Effect";
				case NodeType.Recommendation: return "Recommendation";
				case NodeType.Equipment: return "Equipment";
				default: return string.Empty;
			}
		}

		/// <summary>Lists the reports of the node type's catalog folder; the group is hidden when there are none.</summary>
		private void BuildReports(NodeType type)
		{
			foreach (NavBarItemLink link in this.navBarGroupReports.ItemLinks.ToArray())
			{
				this.navBarControl.Items.Remove(link.Item);
			}
			this.navBarGroupReports.ItemLinks.Clear();

			string folderName = GetNodeFolderName(type);
			Folder folder = null;
			if (folderName.Length > 0)
			{
				CatalogManager catalog = new CatalogManager(BeldaviaApplicationContext.Current.User);
				folder = catalog.FindFolderByPath(string.Format(REPORTS_PATH, _type, folderName));
			}
			if (folder != null)
			{
				foreach (CatalogItem item in folder.CatalogItems)
				{
					if (item.Type != CatalogItemType.Report) continue;
					NavBarItem report = new NavBarItem(item.ID);
					report.LinkClicked += new NavBarLinkEventHandler(this.navBarItemReport_LinkClicked);
					this.navBarControl.Items.Add(report);
					this.navBarGroupReports.ItemLinks.Add(report);
				}
			}
			this.navBarGroupReports.Visible = this.navBarGroupReports.ItemLinks.Count > 0;
		}

		private static void Raise(NavBarLinkEventHandler handler, object sender, NavBarLinkEventArgs e)
		{
			if (handler != null)
			{
				handler(sender, e);
			}
		}
		#endregion

		#region Link Handlers
		private void navBarItemCopy_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnCopyClicked, sender, e); }
		private void navBarItemCut_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnCutClicked, sender, e); }
		private void navBarItemDelete_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnDeleteClicked, sender, e); }
		private void navBarItemEvaluation_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnEvaluationClicked, sender, e); }
		private void navBarItemHelp_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnHelpClicked, sender, e); }
		private void navBarItemNew_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnNewClicked, sender, e); }
		private void navBarItemLinkEquipment_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnLinkedEquipmentClicked, sender, e); }
		private void navBarItemViewEquipment_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnViewEquipmentClicked, sender, e); }
		private void navBarItemOpen_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnOpenClicked, sender, e); }
		private void navBarItemPrint_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnPrintClicked, sender, e); }
		private void navBarItemPaste_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnPasteClicked, sender, e); }
		private void navBarItemRefDocs_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnRefDocsClicked, sender, e); }
		private void navBarItemReview_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnReviewClicked, sender, e); }
		private void navBarItemViewMaster_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnViewMasterClicked, sender, e); }
		private void navBarItemRiskMatrix_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnRiskMatrixClicked, sender, e); }
		private void navBarItemSave_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnSaveClicked, sender, e); }
		private void navBarItemSendTo_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnSendToClicked, sender, e); }
		private void navBarItemSystem_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnSystemClicked, sender, e); }
		private void navBarItemTeam_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnTeamClicked, sender, e); }
		private void navBarItemReport_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnReportClicked, sender, e); }
		private void navBarItemSaveAsTemplate_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnSaveAsTemplateClicked, sender, e); }
		private void navBarItemLoadTemplate_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnLoadTemplateClicked, sender, e); }
		private void navBarItemDecisionWizard_LinkClicked(object sender, NavBarLinkEventArgs e) { Raise(OnDecisionWizardClicked, sender, e); }
		#endregion
	}
}
