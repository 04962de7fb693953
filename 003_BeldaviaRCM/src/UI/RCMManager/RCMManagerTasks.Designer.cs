using System.Windows.Forms;
using DevExpress.XtraNavBar;

namespace Beldavia.RCM.UI.RCMManager
{
	public partial class RCMManagerTasks
	{
		private NavBarControl navBarControl;
		private NavBarGroup navBarGroupAnalysisTasks;
		private NavBarGroup navBarGroupNodeTasks;
		private NavBarGroup navBarGroupReports;
		private NavBarGroup navBarGroupAssociatedPages;
		private NavBarItem navBarItemOpen;
		private NavBarItem navBarItemSave;
		private NavBarItem navBarItemPrint;
		private NavBarItem navBarItemSendTo;
		private NavBarItem navBarItemTeam;
		private NavBarItem navBarItemSystem;
		private NavBarItem navBarItemReview;
		private NavBarItem navBarItemHelp;
		private NavBarItem navBarItemNew;
		private NavBarItem navBarItemCut;
		private NavBarItem navBarItemCopy;
		private NavBarItem navBarItemPaste;
		private NavBarItem navBarItemDelete;
		private NavBarItem navBarItemRefDocs;
		private NavBarItem navBarItemSaveAsTemplate;
		private NavBarItem navBarItemLoadTemplate;
		private NavBarItem navBarItemEvaluation;
		private NavBarItem navBarItemLinkEquipment;
		private NavBarItem navBarItemViewEquipment;
		private NavBarItem navBarItemRiskMatrix;
		private NavBarItem navBarItemDecisionWizard;
		private NavBarItem navBarItemViewMaster;

		private NavBarItem NewItem(string caption, NavBarLinkEventHandler handler)
		{
			NavBarItem item = new NavBarItem(caption);
			item.LinkClicked += handler;
			this.navBarControl.Items.Add(item);
			return item;
		}

		private void InitializeComponent()
		{
			this.navBarControl = new NavBarControl();
			this.navBarGroupAnalysisTasks = new NavBarGroup("Analysis Tasks");
			this.navBarGroupNodeTasks = new NavBarGroup("Common Tasks");
			this.navBarGroupReports = new NavBarGroup("Reports");
			this.navBarGroupAssociatedPages = new NavBarGroup("Associated Pages");
			((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
			this.SuspendLayout();

			this.navBarItemOpen = NewItem("Find Analysis", this.navBarItemOpen_LinkClicked);
			this.navBarItemSave = NewItem("Save", this.navBarItemSave_LinkClicked);
			this.navBarItemPrint = NewItem("Print", this.navBarItemPrint_LinkClicked);
			this.navBarItemSendTo = NewItem("Send To", this.navBarItemSendTo_LinkClicked);
			this.navBarItemTeam = NewItem("Team Members", this.navBarItemTeam_LinkClicked);
			this.navBarItemSystem = NewItem("Equipment", this.navBarItemSystem_LinkClicked);
			this.navBarItemReview = NewItem("Review Recommendations", this.navBarItemReview_LinkClicked);
			this.navBarItemHelp = NewItem("Help", this.navBarItemHelp_LinkClicked);
			this.navBarItemNew = NewItem("New", this.navBarItemNew_LinkClicked);
			this.navBarItemCut = NewItem("Cut", this.navBarItemCut_LinkClicked);
			this.navBarItemCopy = NewItem("Copy", this.navBarItemCopy_LinkClicked);
			this.navBarItemPaste = NewItem("Paste", this.navBarItemPaste_LinkClicked);
			this.navBarItemDelete = NewItem("Delete", this.navBarItemDelete_LinkClicked);
			this.navBarItemRefDocs = NewItem("Reference Documents", this.navBarItemRefDocs_LinkClicked);
			this.navBarItemSaveAsTemplate = NewItem("Save as Template", this.navBarItemSaveAsTemplate_LinkClicked);
			this.navBarItemLoadTemplate = NewItem("Load Template", this.navBarItemLoadTemplate_LinkClicked);
			this.navBarItemEvaluation = NewItem("Evaluation Setup", this.navBarItemEvaluation_LinkClicked);
			this.navBarItemLinkEquipment = NewItem("Link Equipment", this.navBarItemLinkEquipment_LinkClicked);
			this.navBarItemViewEquipment = NewItem("View Equipment", this.navBarItemViewEquipment_LinkClicked);
			this.navBarItemRiskMatrix = NewItem("Risk Matrix", this.navBarItemRiskMatrix_LinkClicked);
			this.navBarItemDecisionWizard = NewItem("Decision Logic", this.navBarItemDecisionWizard_LinkClicked);
			this.navBarItemViewMaster = NewItem("View Master Recommendation", this.navBarItemViewMaster_LinkClicked);

			this.navBarGroupAnalysisTasks.Expanded = true;
			this.navBarGroupAnalysisTasks.ItemLinks.AddRange(new NavBarItemLink[] {
				new NavBarItemLink(this.navBarItemOpen), new NavBarItemLink(this.navBarItemSave),
				new NavBarItemLink(this.navBarItemPrint), new NavBarItemLink(this.navBarItemSendTo),
				new NavBarItemLink(this.navBarItemTeam), new NavBarItemLink(this.navBarItemSystem),
				new NavBarItemLink(this.navBarItemReview), new NavBarItemLink(this.navBarItemHelp)});
			this.navBarGroupNodeTasks.Expanded = true;
			this.navBarGroupNodeTasks.ItemLinks.AddRange(new NavBarItemLink[] {
				new NavBarItemLink(this.navBarItemNew), new NavBarItemLink(this.navBarItemCut),
				new NavBarItemLink(this.navBarItemCopy), new NavBarItemLink(this.navBarItemPaste),
				new NavBarItemLink(this.navBarItemDelete), new NavBarItemLink(this.navBarItemRefDocs),
				new NavBarItemLink(this.navBarItemSaveAsTemplate), new NavBarItemLink(this.navBarItemLoadTemplate),
				new NavBarItemLink(this.navBarItemEvaluation), new NavBarItemLink(this.navBarItemLinkEquipment),
				new NavBarItemLink(this.navBarItemViewEquipment), new NavBarItemLink(this.navBarItemRiskMatrix),
				new NavBarItemLink(this.navBarItemDecisionWizard), new NavBarItemLink(this.navBarItemViewMaster)});
			this.navBarGroupReports.Expanded = true;
			this.navBarGroupAssociatedPages.Expanded = true;

			this.navBarControl.Dock = DockStyle.Fill;
			this.navBarControl.Groups.AddRange(new NavBarGroup[] {
				this.navBarGroupAnalysisTasks, this.navBarGroupNodeTasks,
				this.navBarGroupReports, this.navBarGroupAssociatedPages});
			this.panel1.Controls.Add(this.navBarControl);
			this.Name = "RCMManagerTasks";
			((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
