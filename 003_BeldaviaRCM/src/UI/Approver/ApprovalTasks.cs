#region Using Directives

using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Core.Catalog.DataClasses;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using Beldavia.Registry.Framework;
using Beldavia.RCM.Controls;
using Beldavia.RCM.Client;
using Bitmap = System.Drawing.Bitmap;
using Point = System.Drawing.Point;
using Image = System.Drawing.Image;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RCM.UI.Properties; 
using Resources = Beldavia.RCM.UI.Properties.Resources;

#endregion

namespace Beldavia.RCM.UI.Approver
{
	public class ApprovalTasks : TaskWindow
	{
        private const string MAPPINGS_FIELD = "MI_RCMSYSTM_ACTIO_MAPPI_TX";
        /// <summary>
        /// Width passed to BeldaviaMsgBox for the Send Tasks confirmation box.
        /// </summary>
        private const int MSGBOX_WIDTH = 250;
        /// <summary>
        /// Added to the control's Width to give the X of the Send To menu, e.g. Width 160 gives X
        /// 150, ten units inside the right edge.
        /// </summary>
        private const int MENU_OFFSET = -10;
        /// <summary>
        /// Relationship family looked up among the equipment's predecessor relationships in
        /// SendTasks; when one exists, the task is linked to that predecessor instead of to the
        /// equipment.
        /// </summary>
        public const string IS_RCM_FMEA_EQUIPMENT = "MIR_IRCMEQP";
        /// <summary>
        /// Task field that receives the key of whichever entity the equipment step linked the task
        /// to.
        /// </summary>
        public const string TASK_RELATED_ENTITY_KEY = "MI_TASK_REL_ENTY_KEY_NBR";


		private System.ComponentModel.IContainer components;

        #region Controls
        private DevExpress.XtraNavBar.NavBarControl navBarControl;
        private DevExpress.XtraNavBar.NavBarItem itemSendTasks;
        private TasksMode _mode;
        private System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// Set through Tasks; SendTasks casts each element to GroupingTask, so any other element
        /// type throws InvalidCastException there.
        /// </summary>
        private System.Collections.ArrayList _tasks;
        private DevExpress.XtraNavBar.NavBarItem itemExplorer;
        private DevExpress.XtraNavBar.NavBarGroup groupGroupingTasks;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupCommonTasks;
        private DevExpress.XtraNavBar.NavBarItem navBarItemHelp;
        private DevExpress.XtraNavBar.NavBarItem navBarItemManageTasks;
        #endregion
        /// <summary>
        /// Created for the current user; resolves family names such as "MI RCM Task" to metadata
        /// keys.
        /// </summary>
        private MetadataReader _mr;
        private ApplicationUser _user;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupAnalysisTasks;
        private DevExpress.XtraNavBar.NavBarItem navBarItemSendTo; 
        #region Events
        public event DevExpress.XtraNavBar.NavBarLinkEventHandler OnHelpClicked;
        public event DevExpress.XtraNavBar.NavBarLinkEventHandler OnTasksSent;
        #endregion
        #region Properties
        /// <summary>
        /// Chosen in the constructor, which formats _reportsPath from it once; later changes
        /// through Type alter the URLs and header but not that path.
        /// </summary>
        private AnalysisType _type;
        public AnalysisType Type
        {
            get { return _type; }
            set { _type = value; }
        }
		#endregion




        /// <summary>
        /// {0} is the analysis key and {1} the equipment ID; the doubled braces around MIR_HRCMEQP
        /// come out of string.Format as single braces. The Equip_Key column is what SendTasks reads
        /// back.
        /// </summary>
        private String EQUIPMENT_QUERY = 
                    @"SELECT [MI_RCMANALY].ENTY_KEY ""ENTY_KEY"", [MI_RCMEQPMT].[MI_RCMEQPMT_EQUIP_ID_C] ""Equipment ID"", [MI_RCMEQPMT].ENTY_KEY ""Equip_Key""
                        FROM [MI_RCMANALY]
                        JOIN_SUCC [MI_RCMEQPMT] ON {{MIR_HRCMEQP}}
                        WHERE (
                            [MI_RCMANALY].ENTY_KEY = {0}
                            AND [MI_RCMEQPMT].[MI_RCMEQPMT_EQUIP_ID_C] = '{1}')";

        private String REVIEW_RECOMMENDATION_URL = "beldavia://RCM/Approver?Analysis={0}&Type={1}";

        /// <summary>
        /// Needs BeldaviaApplicationContext.Current.User set; InitializeComponent runs first so the
        /// label and nav items exist before they are used.
        /// </summary>
        public ApprovalTasks(AnalysisType type)
        {
            InitializeComponent();
            _user = BeldaviaApplicationContext.Current.User;
            _mr = MetadataReader.CreateInstance(_user);
            _type = type;
            // Any type other than RCM takes the FMEA module name.
            if (type == AnalysisType.RCM)
            {
                if (Resources.MODULENAME_RCM.Equals("Reliability Centered Maintenance"))
                {
                    ModuleNameLabel.Text = "Reliability Centered Maintenance";
                }
                else
                {
                    ModuleNameLabel.Text = Resources.MODULENAME_RCM;
                }
            }
            else
            {
                if (Resources.MODULENAME_FMEA.Equals("Failure Modes and Effects Analysis"))
                {
                    ModuleNameLabel.Text = "Failure Modes and Effects Analysis";
                }
                else
                {
                    ModuleNameLabel.Text = Resources.MODULENAME_FMEA;
                }
            }
            // Fills the {0} slot of the reports folder path with the analysis type name, e.g.
            // "RCM" gives Public\Beldavia\Modules\RCM\Recommendation\Task. This must run before
            // GetReports, which is reached through Mode and reads the formatted path.
            _reportsPath = string.Format(_reportsPath, type.ToString()); 
			// These two items get their handlers here; the rest get theirs in InitializeComponent.
			itemSendTasks.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(SendTasks);
            itemExplorer.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(GotoExplorer);
        }
        /// <summary>
        /// Empty until AnalysisKey is set; the handlers that parse it throw FormatException while
        /// it is empty.
        /// </summary>
        string _analysisKey = String.Empty;
        public TasksMode Mode
        {
            get {return _mode;}
            set 
            {
                _mode = value;
                // None hides the whole nav bar; every other mode shows it.
                navBarControl.Visible = (_mode == TasksMode.None) ? false : true;
                if (_mode == TasksMode.GroupingActions)
                {
                    // Only GroupingActions adds reports; GetReports checks for its group by name,
                    // so setting this mode again adds no second group.
                    GetReports();
                }
            }
        }
        public string AnalysisKey
        {
            get { return _analysisKey; }
            set
            {
                _analysisKey = value;
                // long.Parse throws for a non-numeric key, after the field has already taken the
                // new value.
                Entity analysis = Entity.ExistingEntity(BeldaviaApplicationContext.Current.User, long.Parse(_analysisKey));
                string state = analysis.Fields["MI_AN_ANALY_STATE_CHR"].Value.ToString().ToUpperInvariant();
                // The state is upper-cased first, so "In Progress" becomes "IN PROGRESS" and shows
                // the item; any other state hides it.
                itemSendTasks.Visible = (state == "ACTIVE" || state == "EVALUATE" || state == "IN PROGRESS");
            }
        } 
		/// <summary>
		/// Write-only; the list itself is kept, and SendTasks writes the new entity keys back into
		/// its elements.
		/// </summary>
		public ArrayList Tasks
		{
			set{_tasks = value;}
		}

		private void SendTasks(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			// Null or empty list: show a notice and send nothing.
			if( _tasks == null || _tasks.Count == 0)
			{
                BeldaviaMsgBox.Show(this, Resources.NO_GROUPING_MSG, Resources.GROUPING_TITLE, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information, 250);
				return;
			}

			// The confirmation defaults to Yes; OnTasksSent is raised with null arguments only
			// when SendTasks returns without throwing.
			if(BeldaviaMsgBoxButton.Yes == BeldaviaMsgBox.Show( this, 
				 Resources.SEND_TASKS, 
				 Resources.SEND_TASKS_HEADER, 
				 BeldaviaMsgBoxButtons.YesNo, 
				 BeldaviaMsgBoxIcon.Information, MSGBOX_WIDTH, BeldaviaMsgBoxButton.Yes)
				)
			{
				SendTasks();
                if (this.OnTasksSent != null) 
				   this.OnTasksSent(this, null);                
			}
			
			
		}

		/// <summary>
		/// Creates entities only for tasks whose Key is 0 and sets Key afterwards, so a second run
		/// skips them; SaveMappings still gets the whole list.
		/// </summary>
		private void SendTasks()
		{
			try
			{
				Entity eRecommendation = Entity.ExistingEntity(_user, long.Parse(_analysisKey));
				// Its Entity is the predecessor of the analysis link and its key fills the
				// equipment query.
				AnalysisBase recommendation = AnalysisBase.LoadExisting(_user, long.Parse(_analysisKey));

				//Get the MetadataKey of the Tasks and Actions
                long taskKey = _mr.EntityFamilies.FindItem("MI RCM Task").Key;
                long actionKey = _mr.EntityFamilies.FindItem("MI_RECRCM").Key;
                long hasTasksKey = _mr.RelationshipFamilies.FindItem("MI Has Tasks").Key;


				foreach ( GroupingTask task in _tasks)
				{
					if(task.Key == 0)
					{
                        Entity eGroupingTask = Entity.NewEntity(_user, taskKey);

						// Null or empty values are left unset, so the new entity keeps its
						// defaults for those fields.
						if ( task.Type != null && task.Type != string.Empty)
							eGroupingTask.Fields["MI_TASK_TASK_TYPE_CHR"].Value = task.Type;

                        // Only "RCM" and "FMEA" set a source type; other types leave it unset.
                        if (task.Type == "RCM")
                        {
                            eGroupingTask.Fields.FindItem("MI_TASK_SOURC_TYPE_CHR").Value = "Reliabilty Centered Maintenance";
                        }
                        else if (task.Type == "FMEA")
                        {
                            eGroupingTask.Fields.FindItem("MI_TASK_SOURC_TYPE_CHR").Value = "Failure Modes and Effects";
                        }
						if ( task.Id != null && task.Id != string.Empty)
							eGroupingTask.Fields["MI_TASK_ID"].Value =		    task.Id;
						if ( task.Description != null &&task.Description != string.Empty)
							eGroupingTask.Fields["MI_TASK_DESC_TX"].Value = task.Description;
						if ( task.IntervalDesired != null &&task.IntervalDesired != string.Empty)
							eGroupingTask.Fields["MI_TASK_DESIR_INTER_NBR"].Value =	task.IntervalDesired;
						if ( task.IntervalUOM != null &&task.IntervalUOM != string.Empty)
							eGroupingTask.Fields["MI_TASK_DESIR_INTER_UOM_C"].Value = task.IntervalUOM.ToUpperInvariant();
						if ( task.Recurring != null &&task.Recurring != string.Empty)
                            eGroupingTask.Fields["MI_TASK_REOCC_FLG"].Value = bool.Parse(task.Recurring);
                        if (task.MinInterval != null && task.MinInterval != string.Empty)
							eGroupingTask.Fields["MI_TASK_MIN_INTER_NBR"].Value =	task.MinInterval;
                        if (task.MinIntervalUOM != null && task.MinIntervalUOM != string.Empty)
							eGroupingTask.Fields["MI_TASK_MIN_INTER_UOM_C"].Value = task.MinIntervalUOM.ToUpperInvariant();
                        if (task.MaxInterval != null && task.MaxInterval != string.Empty)
							eGroupingTask.Fields["MI_TASK_MAX_INTER_NBR"].Value =	task.MaxInterval;
                        if (task.MaxIntervalUOM != null && task.MaxIntervalUOM != string.Empty)
							eGroupingTask.Fields["MI_TASK_MAX_INTER_UOM_C"].Value = task.MaxIntervalUOM.ToUpperInvariant();
                        if (task.RelatedEntity != null && task.RelatedEntity != string.Empty)
							eGroupingTask.Fields["MI_TASK_RELAT_ENTIT_ID_CHR"].Value =			task.RelatedEntity;
						
						// The task must be saved first so it has a key for task.Key and the
						// relationships below.
						eGroupingTask.Update();
						task.Key = eGroupingTask.Key;

						//Creating Relationships.
						foreach ( DataRow action in task.ActionsTable.Rows)
						{
							// The first column of each action row holds the action's entity key,
							// loaded against the action family.
							Entity eAction = Entity.ExistingEntity(_user, long.Parse(action.ItemArray[0].ToString()), actionKey);
							
							// Action is the predecessor and the new task the successor in each "MI
							// Has Tasks" link.
							Relationship rAction = Relationship.NewRelationship(_user, hasTasksKey, eAction, eGroupingTask);
							rAction.Update();
						}

						// One link to the analysis, however many actions the task groups.
						Relationship rRecommendation = Relationship.NewRelationship(_user, hasTasksKey, recommendation.Entity, eGroupingTask);
						rRecommendation.Update();

                        Command command = new Command(_user);
                        // Single quotes in the ID are doubled, e.g. O'Ring becomes O''Ring, and a
                        // null RelatedEntity searches for ''.
                        command.CommandText = string.Format(EQUIPMENT_QUERY, recommendation.Entity.Key.ToString(), (task.RelatedEntity ?? string.Empty).Replace("'", "''"));
                        Rowset rs = command.Execute();
                        // Only the first matching row is used; no match means no equipment link
                        // and the related-key field stays unset.
                        if (rs.Rows.Count > 0)
                        {
                            Entity equipment = Entity.ExistingEntity(_user, Convert.ToInt64(rs.Rows[0].GetValue("Equip_Key").ToString()));
                            equipment.LoadPredecessorRelationships();
                            RelationshipCollection rels = equipment.PredecessorRelationships.Find(RelationshipProperty.RelationshipFamily, IS_RCM_FMEA_EQUIPMENT);
                            // The first such relationship wins, and its predecessor gets the link
                            // in place of the equipment.
                            if (rels.Count > 0)
                            {
                                Relationship r = rels[0];

                                Relationship rFmeaEquipment=Relationship.NewRelationship(_user,hasTasksKey, r.Predecessor, eGroupingTask);
                                rFmeaEquipment.Update();

                                // The task is loaded again by key before its field is set, and the
                                // single Update after the branch saves it.
                                eGroupingTask = Entity.ExistingEntity(_user, eGroupingTask.Key);
                                eGroupingTask.Fields.FindItem(ApprovalTasks.TASK_RELATED_ENTITY_KEY).Value = (r.Predecessor.Key);
                            }
                            else
                            {
                                Relationship rEquipment = Relationship.NewRelationship(_user, hasTasksKey, equipment, eGroupingTask);
                                rEquipment.Update();
                                
                                eGroupingTask = Entity.ExistingEntity(_user, eGroupingTask.Key);
                                eGroupingTask.Fields.FindItem(ApprovalTasks.TASK_RELATED_ENTITY_KEY).Value = (equipment.Key);
                            }
                            eGroupingTask.Update();
                        }
					}
				}
                // Runs after the loop, so the mappings see the keys just written into new tasks.
                recommendation.SaveMappings(_tasks);
			}
			catch(Exception ex)
			{
				// The exception reaches the click handler, which then does not raise OnTasksSent.
				throw ex;
			}
		}
        private void GotoExplorer(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            BeldaviaApplicationContext.Current.Navigate(@"beldavia://RCM/Explorer?EntityKey=" + _analysisKey + "&FamilyID=MI_RCMANALY&Type=" + _type);
        }

		#region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// components owns the ImageList, so disposing it releases the report icon list.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Builds three groups (analysis, grouping and common tasks) with captions and layout read
		/// from the form's resources; Reports is added later by GetReports.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApprovalTasks));
            this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupCommonTasks = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemSendTo = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemHelp = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupAnalysisTasks = new DevExpress.XtraNavBar.NavBarGroup();
            this.itemExplorer = new DevExpress.XtraNavBar.NavBarItem();
            this.groupGroupingTasks = new DevExpress.XtraNavBar.NavBarGroup();
            this.itemSendTasks = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemManageTasks = new DevExpress.XtraNavBar.NavBarItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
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
            this.navBarControl.ActiveGroup = this.navBarGroupCommonTasks;
            this.navBarControl.BackColor = System.Drawing.Color.Transparent;
            this.navBarControl.ContentButtonHint = null;
            resources.ApplyResources(this.navBarControl, "navBarControl");
            this.navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupAnalysisTasks,
            this.groupGroupingTasks,
            this.navBarGroupCommonTasks});
            this.navBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.itemSendTasks,
            this.itemExplorer,
            this.navBarItemHelp,
            this.navBarItemManageTasks,
            this.navBarItemSendTo});
            this.navBarControl.LookAndFeel.SkinName = "Beldavia";
            this.navBarControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.OptionsNavPane.ExpandedWidth = 160;
            this.navBarControl.StoreDefaultPaintStyleName = true;
            // 
            // navBarGroupCommonTasks
            // 
            resources.ApplyResources(this.navBarGroupCommonTasks, "navBarGroupCommonTasks");
            this.navBarGroupCommonTasks.Expanded = true;
            this.navBarGroupCommonTasks.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.navBarGroupCommonTasks.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemSendTo),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemHelp)});
            this.navBarGroupCommonTasks.Name = "navBarGroupCommonTasks";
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
            // navBarGroupAnalysisTasks
            // 
            resources.ApplyResources(this.navBarGroupAnalysisTasks, "navBarGroupAnalysisTasks");
            this.navBarGroupAnalysisTasks.Expanded = true;
            this.navBarGroupAnalysisTasks.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.navBarGroupAnalysisTasks.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.itemExplorer)});
            this.navBarGroupAnalysisTasks.Name = "navBarGroupAnalysisTasks";
            // 
            // itemExplorer
            // 
            this.itemExplorer.CanDrag = false;
            resources.ApplyResources(this.itemExplorer, "itemExplorer");
            this.itemExplorer.Name = "itemExplorer";
            // 
            // groupGroupingTasks
            // 
            resources.ApplyResources(this.groupGroupingTasks, "groupGroupingTasks");
            this.groupGroupingTasks.Expanded = true;
            this.groupGroupingTasks.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.groupGroupingTasks.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.itemSendTasks),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemManageTasks)});
            this.groupGroupingTasks.Name = "groupGroupingTasks";
            // 
            // itemSendTasks
            // 
            this.itemSendTasks.CanDrag = false;
            resources.ApplyResources(this.itemSendTasks, "itemSendTasks");
            this.itemSendTasks.Name = "itemSendTasks";
            // 
            // navBarItemManageTasks
            // 
            this.navBarItemManageTasks.CanDrag = false;
            resources.ApplyResources(this.navBarItemManageTasks, "navBarItemManageTasks");
            this.navBarItemManageTasks.Name = "navBarItemManageTasks";
            this.navBarItemManageTasks.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemManageTasks_LinkClicked);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            // 
            // ApprovalTasks
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.navBarControl);
            this.Name = "ApprovalTasks";
            this.OverrideBeldaviaStyle = false;
            this.Controls.SetChildIndex(this.panel_RightSeparator, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ModuleNameLabel, 0);
            this.Controls.SetChildIndex(this.bufferPanel, 0);
            this.Controls.SetChildIndex(this.navBarControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


        private void linkHome_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Navigates to the RCM module home.
            BeldaviaApplicationContext.Current.Navigate(@"beldavia://RCM");
        }

        private void linkApprover_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Navigates to the Approver view.
            BeldaviaApplicationContext.Current.Navigate(@"Beldavia://RCM/Approver");
        }

        #region Reports
        /// <summary>
        /// The initializer runs before the constructor body, so the {0} slot is still there when
        /// the constructor formats it; after that, GetReports and report_LinkClicked use the
        /// finished path.
        /// </summary>
        private string _reportsPath = @"Public\Beldavia\Modules\{0}\Recommendation\Task";
        private void GetReports()
        {
            if (navBarControl.Groups["navBarReports"] == null)
            {
                CatalogManager cm = new CatalogManager(_user);
                if (cm != null)
                {
                    Folder rootFolder = cm.FindFolderByPath(_reportsPath);

                    // A missing or empty folder adds no Reports group at all.
                    if (rootFolder != null && rootFolder.CatalogItems.Count > 0)
                    {
                        DevExpress.XtraNavBar.NavBarGroup rg = new DevExpress.XtraNavBar.NavBarGroup();
                        rg.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
                        rg.Name = "navBarReports";
                        rg.Caption = string.Format("Reports");
                        rg.Expanded = true;
                        navBarControl.Groups.Add(rg);
                        DevExpress.XtraNavBar.NavBarItem item;
                        foreach (CatalogItem ci in rootFolder.CatalogItems)
                        {
                            // Only report items become links; folders and other item types are
                            // skipped.
                            if (ci.Type == CatalogItemType.Report)
                            {
                                item = new DevExpress.XtraNavBar.NavBarItem();
                                // The caption carries the catalog ID, which report_LinkClicked
                                // appends to the folder path; the name holds the catalog key.
                                item.Caption = ci.ID;
                                item.Name = ci.Key.ToString();
                                // Every report link shares the first image in imageList.
                                item.SmallImage = (Bitmap)imageList.Images[0];
                                item.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(report_LinkClicked);
                                navBarControl.Items.Add(item);
                                rg.ItemLinks.Add(item);
                            }
                        }
                        // The group stays hidden when the folder held no reports.
                        rg.Visible = (rg.ItemLinks.Count > 0);
                    }
                }
            }
        }
        private void report_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            new MouseCursor(Cursors.WaitCursor);
            // E.g. caption Task Summary and key 1234 give
            // ReportPath=Public\Beldavia\Modules\RCM\Recommendation\Task\Task Summary&P0=1234.
            string url = "beldavia://Registry/ReportViewer?ReportPath=";
            url += _reportsPath;
            url += @"\" + e.Link.Caption;
            url += "&P0=" + _analysisKey;

            BeldaviaApplicationContext.Current.Navigate(url);
        }
        #endregion
        #region Event Handlers
        #region NavBarControl Events
        private void navBarItemHelp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Forwards the click, with its link arguments, to subscribers of OnHelpClicked.
            if (this.OnHelpClicked != null)
            {
                this.OnHelpClicked(this, e);
            }
        }
        private void navBarItemTasksSent(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            if (this.OnTasksSent != null)
            {
                // Unlike the Send Tasks path, this passes the link arguments instead of null.
                this.OnTasksSent(this, e);
            }
        }
        private void navBarItemManageTasks_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // The analysis is loaded only to get its ID for the page header, which is the
            // formatted resource text followed by that ID.
            Family RCM = _mr.EntityFamilies.FindItem("MI_RCMANALY");
            Entity eAnalysis =
                Entity.ExistingEntity(_user, Convert.ToInt64(_analysisKey), RCM.Key);
            // The query path receives the analysis key as p0, so the proposed-tasks list is
            // limited to this analysis.
            BeldaviaApplicationContext.Current.Navigate("beldavia://StrategyManager/ProposedTasks?" + 
                "Type=USRQRY&State=ALL&QueryPath=" + 
                @"Public\Beldavia\Modules\RCM\Analysis Has Task Query" +
                "&p0=" + _analysisKey.ToString() +
                "&View=List&Header=" + string.Format(Resources.CUSTOM_HEADER_TASK_MANAGEMENT, _type.ToString()) + eAnalysis.ID);
            
        }
        private void navBarItemSendTo_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            if (_analysisKey != null)
            {
                // The screen position of the cursor is converted to client coordinates because
                // Show places the menu relative to this control.
                Point pointCursorLocation = Control.MousePosition;
                pointCursorLocation = PointToClient(pointCursorLocation);

                // We want to position the submenu to the right of the MDI Navigator, but we can't just set the 
                // X coordinate and leave the Y alone b/c then the menu pops up slightly too high for some reason.
                pointCursorLocation.X = Width + MENU_OFFSET;

                ContextMenu mnu = new ContextMenu();
                // The menu is built afresh on each click from the analysis's current ID.
                mnu.MenuItems.AddRange(GetSendToMenuItems(Convert.ToInt64(_analysisKey)));
                mnu.Show(this, pointCursorLocation);
            }
        }
        #endregion
        #endregion

        #region Send To Methods
        private MenuItem[] GetSendToMenuItems(Int64 analysisKey)
        {
            // Loads the analysis so its ID can go into the menu caption alongside the type.
            Entity eAnalysis = Entity.ExistingEntity(_user, Convert.ToInt64(_analysisKey));
            // Menu items come from SendToManager with the review URL for this analysis and type as
            // the target.
            return Beldavia.Common.SendTo.SendToManager.CreateMenuItems(_user,
                    string.Format(REVIEW_RECOMMENDATION_URL, analysisKey, _type),
                    string.Format(string.Format(Resources.REVIEW_RECOMMENDATION_SEND_TO, _type.ToString(), eAnalysis.ID)));
        }
        #endregion
    }
}
