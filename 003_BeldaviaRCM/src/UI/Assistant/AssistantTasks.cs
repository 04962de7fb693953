/*
 * Hosts a DevExpress nav bar with four task groups (analysis, equipment, team members, common) and
 * turns each link click into a public event, so the hosting screen decides what each task does.
 * The Explorer link is the exception: it navigates directly, using the entity and family keys that
 * SetAnalysis stores, so SetAnalysis should run before that link is clicked or the keys in the URL
 * are empty. The host shows, hides, enables and disables groups and items through bool properties.
 * Several groups and items start hidden or disabled in InitializeComponent until the host turns
 * them on. Setting Type picks the module name shown in ModuleNameLabel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraNavBar;
using Beldavia.Registry.Framework;
using Beldavia.RCM.Client;
using Beldavia.RCM.UI.Properties;
using Resources = Beldavia.RCM.UI.Properties.Resources;

namespace Beldavia.RCM.UI.Assistant
{
	/// <summary>
	/// ModuleNameLabel, bufferPanel, panel1 and panel_RightSeparator are not declared in this
	/// class, so they are inherited members of TaskWindow or one of its bases. InitializeComponent
	/// styles them through resources and reorders them.
	/// </summary>
	public class AssistantTasks : TaskWindow
	{
		#region Events

		/// <summary>
		/// For Handling Link_Clicked Event of Help
		/// </summary>
		public event NavBarLinkEventHandler OnHelpClicked;

		/// <summary>
		/// For Handling Link_Clicked Event of Link Existing Equipment
		/// </summary>
		public event NavBarLinkEventHandler OnLinkExistingClicked;

		/// <summary>
		/// For Handling Link_Clicked Event of View Equipment
		/// </summary>
		public event NavBarLinkEventHandler OnViewEquipmentClicked;

		/// <summary>
		/// For Handling Link_Clicked Event of Add Existing Team Member
		/// </summary>
		public event NavBarLinkEventHandler OnAddExistingTeamMemberClicked;

		/// <summary>
		/// For Handling Link_Clicked Event of Edit Team Member
		/// </summary>
		public event NavBarLinkEventHandler OnEditTeamMemberClicked;

		/// <summary>
		/// For Handling Link_Clicked Event of Go To Equipment
		/// </summary>
		public event NavBarLinkEventHandler OnGotoEquipmentClicked;

		/// <summary>
		/// For Handling Link_Clicked Event of New Team Member
		/// </summary>
		public event NavBarLinkEventHandler OnNewTeamMemberClicked;

		/// <summary>
		/// For Handling Link_Clicked Event of Remove Team Member
		/// </summary>
		public event NavBarLinkEventHandler OnRemoveTeamMemberClicked;

		/// <summary>
		/// For Handling Link_Clicked Event of Send To
		/// </summary>
		public event NavBarLinkEventHandler OnSendToClicked;

		/// <summary>
		/// For Handling Link_Clicked Event of Copy Existing Equipment
		/// </summary>
		public event NavBarLinkEventHandler OnCopyExistingEquipmentClicked;

		/// <summary>
		/// For Handling Link_Clicked Event of Edit Equipment
		/// </summary>
		public event NavBarLinkEventHandler OnEditEquipmentClicked;

		/// <summary>
		/// For Handling Link_Clicked Event of Go To Team Members
		/// </summary>
		public event NavBarLinkEventHandler OnGoToTeamMembersClicked;

		/// <summary>
		/// For Handling Link_Clicked Event of New Equipment
		/// </summary>
		public event NavBarLinkEventHandler OnNewEquipmentClicked;

		/// <summary>
		/// For Handling Link_Clicked Event of Remove Equipment
		/// </summary>
		public event NavBarLinkEventHandler OnRemoveEquipmentClicked;

		/// <summary>
		/// For Handling Link_Clicked Event of Evaluation
		/// </summary>
		public event NavBarLinkEventHandler OnEvaluationClicked;
		#endregion

		#region Private Data Members
		/// <summary>
		/// The only use here is in Dispose, which disposes it when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private NavBarControl navBarControl1;
		private NavBarGroup navBarGroupCommon;
		/// <summary>
		/// Backing value for Type; it keeps the enum's default until Type is set by the property or
		/// by the typed constructor.
		/// </summary>
		private AnalysisType _type;
		/// <summary>
		/// Stays empty until SetAnalysis is called; it is inserted as EntityKey in the Explorer
		/// URL.
		/// </summary>
		private string _key = string.Empty;
		/// <summary>
		/// Stays empty until SetAnalysis is called; it is inserted as FamilyKey in the Explorer
		/// URL.
		/// </summary>
		private string _familyKey = string.Empty;
		private NavBarGroup navBarGroupEquipmentTasks;
		private NavBarItem navBarItemLinkExisting;
		private NavBarItem navBarItemViewEquipment;
		private NavBarItem navBarItemExplorer;
		private NavBarItem navBarItemHelp;
		private NavBarGroup navBarGroupTeamMembers;
		private NavBarGroup navBarGroupAnalysisTasks;
		private NavBarItem navBarItemGoToEquipment;
		private NavBarItem navBarItemSendTo;
		private NavBarItem navBarItemNewTeamMember;
		private NavBarItem navBarItemAddExistingTeamMember;
		private NavBarItem navBarItemEditTeamMember;
		private NavBarItem navBarItemRemoveTeamMember;
		private NavBarItem navBarItemGoToTeamMembers;
		private NavBarItem navBarItemNewEquipment;
		private NavBarItem navBarItemEditEquipment;
		private NavBarItem navBarItemRemoveEquipment;
		private NavBarItem navBarItemEvaluation;
		private NavBarItem navBarItemCopyExistingEquipment;
		#endregion

		#region Public Properties

		/// <summary>
		/// For Setting the Analysis Type
		/// </summary>
		public AnalysisType Type
		{
			get { return _type; }
			set			
			{
				// The value is stored before the label is updated, so reading Type inside any
				// label change handler already returns the new type.
				_type = value;
				if (_type == AnalysisType.RCM )
				{
					// Only AnalysisType.RCM takes this branch. The label gets the MODULENAME_RCM
					// resource text, and when that text equals the English literal, the literal
					// itself is assigned.
					if (!Resources.MODULENAME_RCM.Equals("Reliability Centered Maintenance"))
					{
						this.ModuleNameLabel.Text = Resources.MODULENAME_RCM;
					}
					else
					{
						this.ModuleNameLabel.Text = "Reliability Centered Maintenance";
					}
				}
				else
				{
					// Every type other than RCM lands here and is labelled with the FMEA module
					// name, so a new enum value would be shown as FMEA.
					if (!Resources.MODULENAME_FMEA.Equals("Failure Modes and Effects Analysis"))
					{
						this.ModuleNameLabel.Text = Resources.MODULENAME_FMEA;
					}
					else
					{
						this.ModuleNameLabel.Text = "Failure Modes and Effects Analysis";
					}					
				}					

				
			}
		}

		/// <summary>
		/// For Showing or Hiding the Equipment Tasks Group
		/// </summary>
		public bool EquipmentGroupVisable
		{
			// The group starts hidden (Visible = false in InitializeComponent), so equipment tasks
			// stay invisible until the host sets this to true.
			get { return this.navBarGroupEquipmentTasks.Visible; }
			set	{ this.navBarGroupEquipmentTasks.Visible = value;}
		}

		/// <summary>
		/// For Showing or Hiding the Team Member Tasks Group
		/// </summary>
		public bool TeamMemberGroupVisable
		{
			// Like the equipment group, the team member group starts hidden.
			get { return this.navBarGroupTeamMembers.Visible; }
			set { this.navBarGroupTeamMembers.Visible = value; }
		}

		/// <summary>
		/// For Showing or Hiding the Go To Equipment Task
		/// </summary>
		public bool GoToEquipmentVisable
		{
			// The item starts hidden; it sits in the analysis tasks group.
			get { return this.navBarItemGoToEquipment.Visible; }
			set { this.navBarItemGoToEquipment.Visible = value; }
		}

		/// <summary>
		/// For Showing or HIding the Go To Team Members Task 
		/// </summary>
		public bool GoToTeamVisable
		{
			get { return this.navBarItemGoToTeamMembers.Visible; }
			set { this.navBarItemGoToTeamMembers.Visible = value; }
		}

		/// <summary>
		/// For Showing or Hiding the Evaluation Task
		/// </summary>
		public bool EvaluationVisible
		{
			get { return this.navBarItemEvaluation.Visible; }
			set { this.navBarItemEvaluation.Visible = value; }
		}

		/// <summary>
		/// For enabling or Disabling the Link Existing Task
		/// </summary>
		public bool LinkExistingEnabled
		{
			// The item starts disabled in InitializeComponent, even though its group may be
			// visible.
			get { return this.navBarItemLinkExisting.Enabled; }
			set { this.navBarItemLinkExisting.Enabled = value; }
		}

		/// <summary>
		/// For enabling or Disabling the View Equipment Team Member Task
		/// </summary>
		public bool ViewEquipmentEnabled
		{
			// The item starts disabled, the same as Link Existing.
			get { return this.navBarItemViewEquipment.Enabled; }
			set { this.navBarItemViewEquipment.Enabled = value; }
		}


		/// <summary>
		/// For enabling or Disabling the Edit 
		/// </summary>
		public bool EditEnabled
		{
			// Reads true if either edit item is enabled. For example, equipment edit enabled and
			// team edit disabled reads true. The setter writes both, so after a set the two items
			// agree again.
			get { return this.navBarItemEditEquipment.Enabled || this.navBarItemEditTeamMember.Enabled; }
			set 
			{ 
				this.navBarItemEditEquipment.Enabled = this.navBarItemEditTeamMember.Enabled = value; 
			}
		}

		/// <summary>
		/// For enabling or Disabling the Remove
		/// </summary>
		public bool RemoveEnabled
		{
			get { return this.navBarItemRemoveTeamMember.Enabled || this.navBarItemRemoveEquipment.Enabled; }
			set 
			{ 
				// The chained assignment gives both remove items the same value; the getter ORs
				// them in the same way as EditEnabled.
				this.navBarItemRemoveTeamMember.Enabled = 
					this.navBarItemRemoveEquipment.Enabled = value; 
			}
		}

		/// <summary>
		/// Independent of EvaluationVisible; because the item starts hidden, enabling it alone does
		/// not make it clickable.
		/// </summary>
		public bool EvaluationEnabled
		{
			get { return navBarItemEvaluation.Enabled; }
			set { navBarItemEvaluation.Enabled = value; }
		}

		#endregion

		#region Constructor
		/// <summary>
		/// When built this way, Type is never set, so ModuleNameLabel keeps whatever text the
		/// resources applied.
		/// </summary>
		public AssistantTasks()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary>
		/// Chaining to this() builds the controls first, because the Type setter writes to
		/// ModuleNameLabel.
		/// </summary>
		public AssistantTasks(AnalysisType type):this()
		{
			Type = type;
		}
		#endregion

		#region Public methods

		/// <summary>
		/// For Setting the Analysis.
		/// </summary>
		/// <param name="document"></param>
		public void SetAnalysis(AnalysisBase document)
		{
			// Only the two keys are kept, as strings, not the document. A null Entity or Family
			// makes these lines throw NullReferenceException before either field changes.
			this._key = document.Entity.Key.ToString();
			this._familyKey = document.Entity.Family.Key.ToString();
		}
		#endregion

		#region Overridden Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssistantTasks));
			this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
			this.navBarGroupAnalysisTasks = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarItemExplorer = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemGoToEquipment = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemGoToTeamMembers = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemEvaluation = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarGroupEquipmentTasks = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarItemNewEquipment = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemCopyExistingEquipment = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemLinkExisting = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemViewEquipment = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemEditEquipment = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemRemoveEquipment = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarGroupTeamMembers = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarItemNewTeamMember = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemAddExistingTeamMember = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemEditTeamMember = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemRemoveTeamMember = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarGroupCommon = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarItemSendTo = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemHelp = new DevExpress.XtraNavBar.NavBarItem();
			((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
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
			// navBarControl1
			// 
			this.navBarControl1.ActiveGroup = this.navBarGroupAnalysisTasks;
			this.navBarControl1.BackColor = System.Drawing.Color.Transparent;
			this.navBarControl1.ContentButtonHint = null;
			resources.ApplyResources(this.navBarControl1, "navBarControl1");
			this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupAnalysisTasks,
            this.navBarGroupEquipmentTasks,
            this.navBarGroupTeamMembers,
            this.navBarGroupCommon});
			this.navBarControl1.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemHelp,
            this.navBarItemExplorer,
            this.navBarItemLinkExisting,
            this.navBarItemViewEquipment,
            this.navBarItemGoToEquipment,
            this.navBarItemNewTeamMember,
            this.navBarItemAddExistingTeamMember,
            this.navBarItemEditTeamMember,
            this.navBarItemRemoveTeamMember,
            this.navBarItemSendTo,
            this.navBarItemGoToTeamMembers,
            this.navBarItemNewEquipment,
            this.navBarItemCopyExistingEquipment,
            this.navBarItemEditEquipment,
            this.navBarItemRemoveEquipment,
            this.navBarItemEvaluation});
			this.navBarControl1.LookAndFeel.SkinName = "Beldavia";
			this.navBarControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.navBarControl1.Name = "navBarControl1";
			this.navBarControl1.OptionsNavPane.ExpandedWidth = 160;
			this.navBarControl1.SkinExplorerBarViewScrollStyle = DevExpress.XtraNavBar.SkinExplorerBarViewScrollStyle.ScrollButtons;
			this.navBarControl1.StoreDefaultPaintStyleName = true;
			// 
			// navBarGroupAnalysisTasks
			// 
			resources.ApplyResources(this.navBarGroupAnalysisTasks, "navBarGroupAnalysisTasks");
			this.navBarGroupAnalysisTasks.Expanded = true;
			this.navBarGroupAnalysisTasks.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
			this.navBarGroupAnalysisTasks.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new NavBarItemLink(this.navBarItemExplorer),
            new NavBarItemLink(this.navBarItemGoToEquipment),
            new NavBarItemLink(this.navBarItemGoToTeamMembers),
            new NavBarItemLink(this.navBarItemEvaluation)});
			this.navBarGroupAnalysisTasks.Name = "navBarGroupAnalysisTasks";
			// 
			// navBarItemExplorer
			// 
			resources.ApplyResources(this.navBarItemExplorer, "navBarItemExplorer");
			this.navBarItemExplorer.Name = "navBarItemExplorer";
			this.navBarItemExplorer.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemExplorer_LinkClicked);
			// 
			// navBarItemGoToEquipment
			// 
			this.navBarItemGoToEquipment.CanDrag = false;
			resources.ApplyResources(this.navBarItemGoToEquipment, "navBarItemGoToEquipment");
			this.navBarItemGoToEquipment.Name = "navBarItemGoToEquipment";
			this.navBarItemGoToEquipment.Visible = false;
			this.navBarItemGoToEquipment.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemGoToEquipment_LinkClicked);
			// 
			// navBarItemGoToTeamMembers
			// 
			this.navBarItemGoToTeamMembers.CanDrag = false;
			resources.ApplyResources(this.navBarItemGoToTeamMembers, "navBarItemGoToTeamMembers");
			this.navBarItemGoToTeamMembers.Name = "navBarItemGoToTeamMembers";
			this.navBarItemGoToTeamMembers.Visible = false;
			this.navBarItemGoToTeamMembers.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemGoToTeamMembers_LinkClicked);
			// 
			// navBarItemEvaluation
			// 
			this.navBarItemEvaluation.CanDrag = false;
			resources.ApplyResources(this.navBarItemEvaluation, "navBarItemEvaluation");
			this.navBarItemEvaluation.Name = "navBarItemEvaluation";
			this.navBarItemEvaluation.Visible = false;
			this.navBarItemEvaluation.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemEvaluation_LinkClicked);
			// 
			// navBarGroupEquipmentTasks
			// 
			resources.ApplyResources(this.navBarGroupEquipmentTasks, "navBarGroupEquipmentTasks");
			this.navBarGroupEquipmentTasks.Expanded = true;
			this.navBarGroupEquipmentTasks.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
			this.navBarGroupEquipmentTasks.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new NavBarItemLink(this.navBarItemNewEquipment),
            new NavBarItemLink(this.navBarItemCopyExistingEquipment),
            new NavBarItemLink(this.navBarItemLinkExisting),
            new NavBarItemLink(this.navBarItemViewEquipment),
            new NavBarItemLink(this.navBarItemEditEquipment),
            new NavBarItemLink(this.navBarItemRemoveEquipment)});
			this.navBarGroupEquipmentTasks.Name = "navBarGroupEquipmentTasks";
			this.navBarGroupEquipmentTasks.Visible = false;
			// 
			// navBarItemNewEquipment
			// 
			this.navBarItemNewEquipment.CanDrag = false;
			resources.ApplyResources(this.navBarItemNewEquipment, "navBarItemNewEquipment");
			this.navBarItemNewEquipment.Name = "navBarItemNewEquipment";
			this.navBarItemNewEquipment.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemNewEquipment_LinkClicked);
			// 
			// navBarItemCopyExistingEquipment
			// 
			this.navBarItemCopyExistingEquipment.CanDrag = false;
			resources.ApplyResources(this.navBarItemCopyExistingEquipment, "navBarItemCopyExistingEquipment");
			this.navBarItemCopyExistingEquipment.Name = "navBarItemCopyExistingEquipment";
			this.navBarItemCopyExistingEquipment.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemCopyExistingEquipment_LinkClicked);
			// 
			// navBarItemLinkExisting
			// 
			this.navBarItemLinkExisting.CanDrag = false;
			resources.ApplyResources(this.navBarItemLinkExisting, "navBarItemLinkExisting");
			this.navBarItemLinkExisting.Enabled = false;
			this.navBarItemLinkExisting.Name = "navBarItemLinkExisting";
			this.navBarItemLinkExisting.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemLinkExisting_LinkClicked);
			// 
			// navBarItemViewEquipment
			// 
			this.navBarItemViewEquipment.CanDrag = false;
			resources.ApplyResources(this.navBarItemViewEquipment, "navBarItemViewEquipment");
			this.navBarItemViewEquipment.Enabled = false;
			this.navBarItemViewEquipment.Name = "navBarItemViewEquipment";
			this.navBarItemViewEquipment.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemViewEquipment_LinkClicked);
			// 
			// navBarItemEditEquipment
			// 
			this.navBarItemEditEquipment.CanDrag = false;
			resources.ApplyResources(this.navBarItemEditEquipment, "navBarItemEditEquipment");
			this.navBarItemEditEquipment.Name = "navBarItemEditEquipment";
			this.navBarItemEditEquipment.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemEditEquipment_LinkClicked);
			// 
			// navBarItemRemoveEquipment
			// 
			this.navBarItemRemoveEquipment.CanDrag = false;
			resources.ApplyResources(this.navBarItemRemoveEquipment, "navBarItemRemoveEquipment");
			this.navBarItemRemoveEquipment.Name = "navBarItemRemoveEquipment";
			this.navBarItemRemoveEquipment.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemRemoveEquipment_LinkClicked);
			// 
			// navBarGroupTeamMembers
			// 
			resources.ApplyResources(this.navBarGroupTeamMembers, "navBarGroupTeamMembers");
			this.navBarGroupTeamMembers.Expanded = true;
			this.navBarGroupTeamMembers.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
			this.navBarGroupTeamMembers.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new NavBarItemLink(this.navBarItemNewTeamMember),
            new NavBarItemLink(this.navBarItemAddExistingTeamMember),
            new NavBarItemLink(this.navBarItemEditTeamMember),
            new NavBarItemLink(this.navBarItemRemoveTeamMember)});
			this.navBarGroupTeamMembers.Name = "navBarGroupTeamMembers";
			this.navBarGroupTeamMembers.Visible = false;
			// 
			// navBarItemNewTeamMember
			// 
			this.navBarItemNewTeamMember.CanDrag = false;
			resources.ApplyResources(this.navBarItemNewTeamMember, "navBarItemNewTeamMember");
			this.navBarItemNewTeamMember.Name = "navBarItemNewTeamMember";
			this.navBarItemNewTeamMember.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemNewTeamMember_LinkClicked);
			// 
			// navBarItemAddExistingTeamMember
			// 
			this.navBarItemAddExistingTeamMember.CanDrag = false;
			resources.ApplyResources(this.navBarItemAddExistingTeamMember, "navBarItemAddExistingTeamMember");
			this.navBarItemAddExistingTeamMember.Name = "navBarItemAddExistingTeamMember";
			this.navBarItemAddExistingTeamMember.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAddExistingTeamMember_LinkClicked);
			// 
			// navBarItemEditTeamMember
			// 
			this.navBarItemEditTeamMember.CanDrag = false;
			resources.ApplyResources(this.navBarItemEditTeamMember, "navBarItemEditTeamMember");
			this.navBarItemEditTeamMember.Name = "navBarItemEditTeamMember";
			this.navBarItemEditTeamMember.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemEditTeamMember_LinkClicked);
			// 
			// navBarItemRemoveTeamMember
			// 
			this.navBarItemRemoveTeamMember.CanDrag = false;
			resources.ApplyResources(this.navBarItemRemoveTeamMember, "navBarItemRemoveTeamMember");
			this.navBarItemRemoveTeamMember.Name = "navBarItemRemoveTeamMember";
			this.navBarItemRemoveTeamMember.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemRemoveTeamMember_LinkClicked);
			// 
			// navBarGroupCommon
			// 
			resources.ApplyResources(this.navBarGroupCommon, "navBarGroupCommon");
			this.navBarGroupCommon.Expanded = true;
			this.navBarGroupCommon.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
			this.navBarGroupCommon.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new NavBarItemLink(this.navBarItemSendTo),
            new NavBarItemLink(this.navBarItemHelp)});
			this.navBarGroupCommon.Name = "navBarGroupCommon";
			// 
			// navBarItemSendTo
			// 
			resources.ApplyResources(this.navBarItemSendTo, "navBarItemSendTo");
			this.navBarItemSendTo.Name = "navBarItemSendTo";
			this.navBarItemSendTo.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemSendTo_LinkClicked);
			// 
			// navBarItemHelp
			// 
			this.navBarItemHelp.CanDrag = false;
			resources.ApplyResources(this.navBarItemHelp, "navBarItemHelp");
			this.navBarItemHelp.Name = "navBarItemHelp";
			this.navBarItemHelp.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemHelp_LinkClicked);
			// 
			// AssistantTasks
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.navBarControl1);
			this.Name = "AssistantTasks";
			this.OverrideBeldaviaStyle = false;
			this.Controls.SetChildIndex(this.panel_RightSeparator, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.ModuleNameLabel, 0);
			this.Controls.SetChildIndex(this.bufferPanel, 0);
			this.Controls.SetChildIndex(this.navBarControl1, 0);
			((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	

		#region Event Handlers

		// Event Handler for Link Existing
		private void navBarItemLinkExisting_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			// Each handler checks for subscribers because invoking an event with none throws
			// NullReferenceException. The control itself is passed as sender instead of the nav
			// bar item, and the original link args are forwarded.
			if(OnLinkExistingClicked != null)
			{
				OnLinkExistingClicked(this, e);
			}
	

		}

		// Event Handler forview Equipment
		private void navBarItemViewEquipment_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			if(OnViewEquipmentClicked != null)
			{
				OnViewEquipmentClicked(this, e);
			}
		}

		// Event Handler fro Explorer. Launches the Explorer application
		private void navBarItemExplorer_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
            BeldaviaApplicationContext.Current
                .Navigate("beldavia://RCM/Explorer?EntityKey=" + this._key + "&FamilyKey=" + this._familyKey + "&DatasheetID=MI RCM System");
		}

		// Event Handler for Help
		private void navBarItemHelp_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			// Help sits in the common group, which has no visibility property here, so this link
			// is shown in every configuration.
			if(this.OnHelpClicked != null)
			{
                OnHelpClicked(this, e);
			}
		}

		// Event Handler for Add Existing Team Member
		private void navBarItemAddExistingTeamMember_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
            // Raised from the team member group; that group is hidden until TeamMemberGroupVisable
            // is set to true.
            if( this.OnAddExistingTeamMemberClicked != null )
            {
                OnAddExistingTeamMemberClicked( this, e );
            }
		}

		// Event Handler for Edit Team Member
		private void navBarItemEditTeamMember_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
            // Clickable only while EditEnabled (or its team member half) is true.
            if( this.OnEditTeamMemberClicked != null )
            {
                this.OnEditTeamMemberClicked( this, e );
            }
		}

		// Event Handler for Go To Equipment
		private void navBarItemGoToEquipment_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
            // Reachable only after GoToEquipmentVisable is set to true, since the item starts
            // hidden.
            if( this.OnGotoEquipmentClicked != null )
            {
                OnGotoEquipmentClicked( this, e );
            }
		}

		// Event Handler for New Team Member
		private void navBarItemNewTeamMember_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
            if( this.OnNewTeamMemberClicked != null )
            {
                OnNewTeamMemberClicked( this, e );
            }
		}

		// Event Handler for Remove Team Member
		private void navBarItemRemoveTeamMember_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
            // Shares its enabled state with Remove Equipment through RemoveEnabled.
            if( this.OnRemoveTeamMemberClicked != null )
            {
                this.OnRemoveTeamMemberClicked( this, e );
            }
		}

		// Event Handler for Send To
		private void navBarItemSendTo_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
            // Send To has CanDrag left at its default, unlike most items, which set CanDrag to
            // false.
            if( this.OnSendToClicked != null )
            {
                OnSendToClicked( this, e );
            }
		}

		// Event Handler for Copy Existing Equipment
		private void navBarItemCopyExistingEquipment_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
            if( this.OnCopyExistingEquipmentClicked != null )
            {
                OnCopyExistingEquipmentClicked( this, e );
            }
		}

		// Event Handler for Edit Equipment
		private void navBarItemEditEquipment_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
            // Shares its enabled state with Edit Team Member through EditEnabled.
            if( this.OnEditEquipmentClicked != null )
            {
                OnEditEquipmentClicked( this, e );
            }
		}

		// Event Handler for Go To Team Members
		private void navBarItemGoToTeamMembers_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
            // The item starts hidden; GoToTeamVisable controls whether it can be clicked.
            if( this.OnGoToTeamMembersClicked != null )
            {
                OnGoToTeamMembersClicked( this, e );
            }
		}

		// Event Handler for New Equipment
		private void navBarItemNewEquipment_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
            if( this.OnNewEquipmentClicked != null )
            {
                OnNewEquipmentClicked( this, e );
            }
		}

		// Event Handler for Remove Equipment
		private void navBarItemRemoveEquipment_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
            // The equipment group starts hidden, so this event fires only after
            // EquipmentGroupVisable is set to true.
            if( this.OnRemoveEquipmentClicked != null )
            {
                OnRemoveEquipmentClicked( this, e );
            }
		}

		/// <summary>
		/// Reachable only once EvaluationVisible is true, because the item starts hidden;
		/// EvaluationEnabled then controls whether it responds.
		/// </summary>
		private void navBarItemEvaluation_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			if (this.OnEvaluationClicked != null)
			{
				this.OnEvaluationClicked(this, e);
			}
		}

		#endregion



	}
}
