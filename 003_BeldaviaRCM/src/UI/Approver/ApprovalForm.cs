using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using Beldavia.Core;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.Data;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.Expression;
using Beldavia.Registry.Framework;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.RCM.UI.Properties;
using Resources = Beldavia.RCM.UI.Properties.Resources;
using Beldavia.Common.Exception.UI;
using Beldavia.RCM.Controls;
using Beldavia.RCM.Client;
using Beldavia.Registry.ResultGrid;
using Beldavia.Registry.Grids.Common;

namespace Beldavia.RCM.UI.Approver
{
	/// <summary>
	/// This descendant form is constructed with the analysis type whose Approval page will be displayed.
	/// It supplies an ApprovalTasks TaskWindow and displays a grid of the analyses of that type
	/// with a hyperlink to their proposed tasks.
	/// </summary>
	public class ApprovalForm : Beldavia.Registry.Framework.ChildFrameworkWindow
	{
		#region Constants

		/// <summary>
		/// The Task family id
		/// </summary>
		private const string TASK_FAMILY_ID = "MI RCM Task";

		/// <summary>
		/// The value that gets added to the RCM y offset
		/// </summary>
		private const int RCM_Y_OFFSET = 16;

		/// <summary>
		/// The value that gets added to the RCM x offset
		/// </summary>
		private const int RCM_X_OFFSET = 16;

		/// <summary>
		/// RESOURCE_KEY: This constant holds value of Analysis Id Column Caption
		/// </summary>
		private const string ANALY_ID_COLUMN_CAPTION = "ANALY_ID_COLUMN_CAPTION";

		/// <summary>
		/// RESOURCE_KEY: This constant holds value of Analysis Short Description Column Caption
		/// </summary>
		private const string AN_SHORT_DESCR_COLUMN_CAPTION = "AN_SHORT_DESCR_COLUMN_CAPTION";

		/// <summary>
		/// RESOURCE_KEY: This constant holds value of Last Changed Date Column Caption
		/// </summary>
		private const string LAST_UPDT_DT_COLUMN_CAPTION = "LAST_UPDT_DT_COLUMN_CAPTION";

		#endregion

		#region Member Variables

		/// <summary>
		/// The header
		/// </summary>
		private Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;

		/// <summary>
		/// The approval site map.
		/// </summary>
		private SiteMap siteMap;

		/// <summary>
		/// The container
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Gets or sets the result grid.
		/// </summary>
		/// <value>The result grid.</value>
		private ResultGridControl resultGridControl;

		/// <summary>
		/// Contains collection of localized captions of the Grid. The captions can be sql-captions or default
		/// user set captions
		/// </summary>
		private Dictionary<string, string> _localizedCaptions = null;

		/// <summary>
		/// The task window
		/// </summary>
		private Beldavia.RCM.UI.Approver.ApprovalTasks _taskWindow;

		/// <summary>
		/// The type
		/// </summary>
		private AnalysisType _type;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ApprovalForm"/> class.
		/// </summary>
		/// <param name="type">The type.</param>
		public ApprovalForm(AnalysisType type)
		{
			_type = type;
			InitializeComponent();
			resultGridControl.NoRecordsReturned += this.NoRecordsReturned;
			resultGridControl.QueryError += new QueryErrorEventHandler(resultGridControl_QueryError);

			HelpEventHandler HelpRightClick = new HelpEventHandler(this.ApprovalForm_HelpRequested);
			this.HelpRequested += HelpRightClick;

			_taskWindow = new ApprovalTasks(type);
			_taskWindow.HelpRequested += HelpRightClick ;

			this.Text = string.Format(this.Text, type.ToString());
			beldaviaFormHeader1.HelperText = string.Format(beldaviaFormHeader1.HelperText, this._type.ToString());
		}

		#endregion

		#region Inherited Methods

		/// <summary>
		/// Supply the <see cref="ChildFrameworkWindow"/> with the TaskWindow that should be
		/// displayed as a child of this window.
		/// </summary>
		/// <returns></returns>
		protected override TaskWindow GetTaskWindow()
		{
			_taskWindow.Mode = TasksMode.Analysis;
			return _taskWindow;
		}
        
        /// <summary>
		/// Provides a way for derived classes to inspect populated component menus before they are displayed.
		/// </summary>
		/// <param name="clickedItem"> The menu item to inspect. </param>
		/// <returns> true if the event was handled in the derived class. </returns>
		protected override bool MenuItemClicked(Beldavia.Registry.Framework.FrameworkMenuItems clickedItem)
		{
			switch (clickedItem)
			{
				case Beldavia.Registry.Framework.FrameworkMenuItems.Contents:
					if (_taskWindow.Type == AnalysisType.RCM)
					{
						ShowHelp(HelpNavigator.Topic, Properties.Resources.FRAMEWORK_HELP_RCM);
					}
					else if (_taskWindow.Type == AnalysisType.FMEA)
					{
						ShowHelp(HelpNavigator.Topic, Properties.Resources.FRAMEWORK_HELP_FMEA);
					}
					return true;
				case Beldavia.Registry.Framework.FrameworkMenuItems.Index:
					if (_taskWindow.Type == AnalysisType.RCM)
					{
						ShowHelp(HelpNavigator.Index, Properties.Resources.FRAMEWORK_HELP_RCM);						
					}
					else if (_taskWindow.Type == AnalysisType.FMEA)
					{
						ShowHelp(HelpNavigator.Index, Properties.Resources.FRAMEWORK_HELP_FMEA);
					}
					return true;
				default:
					return false;
			}

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ApprovalForm));
			this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
			this.siteMap = new Beldavia.RCM.Controls.SiteMap();
			this.resultGridControl = new Beldavia.Registry.ResultGrid.ResultGridControl();
			this.SuspendLayout();
			// 
			// beldaviaFormHeader1
			// 
			this.beldaviaFormHeader1.AccessibleDescription = resources.GetString("beldaviaFormHeader1.AccessibleDescription");
			this.beldaviaFormHeader1.AccessibleName = resources.GetString("beldaviaFormHeader1.AccessibleName");
			this.beldaviaFormHeader1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("beldaviaFormHeader1.Anchor")));
			this.beldaviaFormHeader1.AutoScroll = ((bool)(resources.GetObject("beldaviaFormHeader1.AutoScroll")));
			this.beldaviaFormHeader1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("beldaviaFormHeader1.AutoScrollMargin")));
			this.beldaviaFormHeader1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("beldaviaFormHeader1.AutoScrollMinSize")));
			this.beldaviaFormHeader1.BackColor = ((System.Drawing.Color)(resources.GetObject("beldaviaFormHeader1.BackColor")));
			this.beldaviaFormHeader1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("beldaviaFormHeader1.BackgroundImage")));
			this.beldaviaFormHeader1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("beldaviaFormHeader1.Dock")));
			this.beldaviaFormHeader1.Enabled = ((bool)(resources.GetObject("beldaviaFormHeader1.Enabled")));
			this.beldaviaFormHeader1.Font = ((System.Drawing.Font)(resources.GetObject("beldaviaFormHeader1.Font")));
			this.beldaviaFormHeader1.HeaderText = resources.GetString("beldaviaFormHeader1.HeaderText");
			this.beldaviaFormHeader1.HelperText = resources.GetString("beldaviaFormHeader1.HelperText");
			this.beldaviaFormHeader1.HideIcon = ((bool)(resources.GetObject("beldaviaFormHeader1.HideIcon")));
			this.beldaviaFormHeader1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("beldaviaFormHeader1.ImeMode")));
			this.beldaviaFormHeader1.Location = ((System.Drawing.Point)(resources.GetObject("beldaviaFormHeader1.Location")));
			this.beldaviaFormHeader1.ModuleIconToUse = ((Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader.ModuleIcon)(resources.GetObject("beldaviaFormHeader1.ModuleIconToUse")));
			this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
			this.beldaviaFormHeader1.OverrideBeldaviaStyle = true;
			this.beldaviaFormHeader1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("beldaviaFormHeader1.RightToLeft")));
			this.beldaviaFormHeader1.Size = ((System.Drawing.Size)(resources.GetObject("beldaviaFormHeader1.Size")));
			this.beldaviaFormHeader1.TabIndex = ((int)(resources.GetObject("beldaviaFormHeader1.TabIndex")));
			this.beldaviaFormHeader1.Visible = ((bool)(resources.GetObject("beldaviaFormHeader1.Visible")));
			// 
			// siteMap
			// 
			this.siteMap.AccessibleDescription = resources.GetString("siteMap.AccessibleDescription");
			this.siteMap.AccessibleName = resources.GetString("siteMap.AccessibleName");
			this.siteMap.ActiveLinkColor = System.Drawing.Color.Blue;
			this.siteMap.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("siteMap.Anchor")));
			this.siteMap.AutoSize = ((bool)(resources.GetObject("siteMap.AutoSize")));
			this.siteMap.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("siteMap.Dock")));
			this.siteMap.Enabled = ((bool)(resources.GetObject("siteMap.Enabled")));
			this.siteMap.Font = ((System.Drawing.Font)(resources.GetObject("siteMap.Font")));
			this.siteMap.Image = ((System.Drawing.Image)(resources.GetObject("siteMap.Image")));
			this.siteMap.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("siteMap.ImageAlign")));
			this.siteMap.ImageIndex = ((int)(resources.GetObject("siteMap.ImageIndex")));
			this.siteMap.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("siteMap.ImeMode")));
			this.siteMap.Label = resources.GetString("siteMap.Label");
			this.siteMap.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("siteMap.LinkArea")));
			this.siteMap.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.siteMap.LinkColor = System.Drawing.Color.Blue;
			this.siteMap.Location = ((System.Drawing.Point)(resources.GetObject("siteMap.Location")));
			this.siteMap.Name = "siteMap";
			this.siteMap.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("siteMap.RightToLeft")));
			this.siteMap.Size = ((System.Drawing.Size)(resources.GetObject("siteMap.Size")));
			this.siteMap.TabIndex = ((int)(resources.GetObject("siteMap.TabIndex")));
			this.siteMap.Text = resources.GetString("siteMap.Text");
			this.siteMap.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("siteMap.TextAlign")));
			this.siteMap.Visible = ((bool)(resources.GetObject("siteMap.Visible")));
			this.siteMap.VisitedLinkColor = System.Drawing.Color.Blue;
			// 
			// resultGridControl
			// 
			this.resultGridControl.AccessibleDescription = resources.GetString("resultGridControl.AccessibleDescription");
			this.resultGridControl.AccessibleName = resources.GetString("resultGridControl.AccessibleName");
			this.resultGridControl.AllowMultiSelect = false;
			this.resultGridControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("resultGridControl.Anchor")));
			this.resultGridControl.AutoScroll = ((bool)(resources.GetObject("resultGridControl.AutoScroll")));
			this.resultGridControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("resultGridControl.AutoScrollMargin")));
			this.resultGridControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("resultGridControl.AutoScrollMinSize")));
			this.resultGridControl.BackColor = ((System.Drawing.Color)(resources.GetObject("resultGridControl.BackColor")));
			this.resultGridControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resultGridControl.BackgroundImage")));
			this.resultGridControl.CommandText = "";
			this.resultGridControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resultGridControl.Dock")));
			this.resultGridControl.Enabled = ((bool)(resources.GetObject("resultGridControl.Enabled")));
			this.resultGridControl.Font = ((System.Drawing.Font)(resources.GetObject("resultGridControl.Font")));
			this.resultGridControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resultGridControl.ImeMode")));
			this.resultGridControl.Location = ((System.Drawing.Point)(resources.GetObject("resultGridControl.Location")));
			this.resultGridControl.Name = "resultGridControl";
			this.resultGridControl.OverrideBeldaviaStyle = false;
			this.resultGridControl.PageSize = 1000;
			this.resultGridControl.PrintFooter = "";
			this.resultGridControl.PrintHeader = "";
			this.resultGridControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("resultGridControl.RightToLeft")));
			this.resultGridControl.RowsetMode = Beldavia.Core.DataManager.RowsetMode.Pageable;
			this.resultGridControl.Size = ((System.Drawing.Size)(resources.GetObject("resultGridControl.Size")));
			this.resultGridControl.TabIndex = ((int)(resources.GetObject("resultGridControl.TabIndex")));
			this.resultGridControl.Url = null;
			this.resultGridControl.Visible = ((bool)(resources.GetObject("resultGridControl.Visible")));
			this.resultGridControl.FocusedRowChanged += new FocusedRowChangedEventHandler(resultGridControl_FocusedRowChanged);
			this.resultGridControl.GridCaptionLocalizing += new ResultGridControl.GridCaptionLocalizingEventHandler(resultGridControl_GridCaptionLocalizing);
			// 
			// ApprovalForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.resultGridControl);
			this.Controls.Add(this.beldaviaFormHeader1);
			this.Controls.Add(this.siteMap);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ApprovalForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.ApprovalForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region resultGridControl_GridCaptionLocalizing Method

		/// <summary>
		/// Method calls when caption is localized
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void resultGridControl_GridCaptionLocalizing(object sender, ResultGridControl.GridCaptionLocalizingEventArgs e)
		{
			string sourceString = e.SourceString;
			if (_localizedCaptions != null && _localizedCaptions.ContainsKey(sourceString))
			{
				e.LocalizedString = _localizedCaptions[sourceString];
				e.Handled = true;
			}
		}
		#endregion

		#endregion
        
		#region Methods

		/// <summary>
		/// Displays a LinkLabel to allow new analyses to be created if no analyses exist in the approval queue
		/// </summary>
		protected void InitializeNoAnalyses()
		{
			resultGridControl.Visible = false;

			LinkLabel lnk = new LinkLabel();
			lnk.AutoSize = true;
			lnk.Location = new Point(RCM_X_OFFSET, beldaviaFormHeader1.Bottom + RCM_Y_OFFSET);
			lnk.Text = Properties.Resources.NO_ANALYSES;

			lnk.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			lnk.LinkBehavior = LinkBehavior.HoverUnderline;

			string url = "beldavia://RCM?Type=" + _taskWindow.Type.ToString();

			lnk.Links.Add(0, lnk.Text.Length, url);
			lnk.LinkClicked += new LinkLabelLinkClickedEventHandler(lnk_LinkClicked);
			this.Controls.Add(lnk);
		}

		/// <summary>
		/// Switches to a new Analysis form if the link label is clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			BeldaviaApplicationContext.Current.Navigate(e.Link.LinkData as string);
		}

		/// <summary>
		/// Populates the RCM Analyses ResultGrid with the any Analyses that needs to be approved
		/// </summary>
		protected void PopulateGrid()
		{

			_localizedCaptions = null;
            string command = "SELECT distinct [MI_RCMANALY].ENTY_KEY \"ENTY_KEY\",  [MI_RCMANALY].[MI_AN_ANALY_ID_CHR] \"ANALY_ID_COLUMN_CAPTION\", [MI_RCMANALY].[MI_AN_SHORT_DESCR_CHR] \"AN_SHORT_DESCR_COLUMN_CAPTION\", [MI_RCMANALY].LAST_UPDT_DT \"LAST_UPDT_DT_COLUMN_CAPTION\" FROM [MI_RCMANALY] JOIN_SUCC [MI RCM Task] ON {MI Has Tasks}LEFT  JOIN_SUCC [MI_RCMTMPLT] ON {MIR_HSTMPLT} WHERE [MI_RCMANALY].[MI_AN_ANALY_TYPE_CHR] = '" + _taskWindow.Type.ToString() + "' AND [MI_RCMTMPLT].ENTY_KEY IS NULL";
			
			// set the column captions
			_localizedCaptions = new Dictionary<string, string>();
			_localizedCaptions[ANALY_ID_COLUMN_CAPTION] = Beldavia.RCM.UI.Properties.Resources.ANALY_ID_COLUMN_CAPTION;
			_localizedCaptions[AN_SHORT_DESCR_COLUMN_CAPTION] = Beldavia.RCM.UI.Properties.Resources.AN_SHORT_DESCR_COLUMN_CAPTION;
			_localizedCaptions[LAST_UPDT_DT_COLUMN_CAPTION] = Beldavia.RCM.UI.Properties.Resources.LAST_UPDT_DT_COLUMN_CAPTION;
			
			//setup hyperlink column to the proposed tasks page
			BuildHyperlinkColumns();
			

			resultGridControl.ColumnIndicies = new int[] { -1, 0, 1, 2 };
			resultGridControl.OpenCommand(command);


		}

		private void BuildHyperlinkColumns()
		{
			try
			{
				ApplicationUser user = Beldavia.Registry.Framework.BeldaviaApplicationContext.Current.User;

				string familyCaption = MetadataReader.CreateInstance(user).EntityFamilies.FindItem(TASK_FAMILY_ID).Caption;

				RcmHyperlinkColumn[] hyperlinkColumns = new RcmHyperlinkColumn[1];
				for (int i = 0; i < 1; i++)
				{
					hyperlinkColumns[i] = new RcmHyperlinkColumn();
					hyperlinkColumns[i].ColumnIndex = 1;
					RcmHyperlink[] links = new RcmHyperlink[1];
					links[0] = new RcmHyperlink();
					links[0].Caption = Beldavia.RCM.UI.Properties.Resources.ITEM_CAPTION;

					links[0].Url = "beldavia://StrategyManager/ProposedTasks?Type=USRQRY&State=ALL&QueryPath=Public\\Beldavia\\Modules\\RCM\\Analysis Has Task Query&p0={0}&View=List&Header=" + String.Format(Resources.CUSTOM_HEADER_TASK_MANAGEMENT, this._type.ToString()) + "{1}";
					
					if (i == 0)
						hyperlinkColumns[i].Links = links;

				}
				resultGridControl.Hyperlinks = hyperlinkColumns;
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Displays the link to create a new analysis when the grid returns no rows
		/// </summary>
		private void NoRecordsReturned(object sender, EventArgs e)
		{
			InitializeNoAnalyses();
		}



		/// <summary>
		/// 1. Add SiteMap links<br/>
		/// 2. Set the user of the grid<br/>
		/// 3. Populate the grid
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void ApprovalForm_Load(object sender, System.EventArgs e)
		{			
			// Get the wait cursor
			MouseCursor cursor = new Beldavia.RCM.Controls.MouseCursor(Cursors.WaitCursor);
		
			// SiteMap
			siteMap.AddLink(_taskWindow.Type.ToString(), "beldavia://RCM?Type=" + _taskWindow.Type.ToString());
			siteMap.AddLink(Properties.Resources.SITEMAP_APPROVAL, "beldavia://RCM/Approver?Type=" + _taskWindow.Type.ToString());

			resultGridControl.User = Beldavia.Registry.Framework.BeldaviaApplicationContext.Current.User;

			PopulateGrid();
		}


		/// <summary>
		/// Show help on right click
		/// </summary>
		private void ApprovalForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			this.ShowContextHelp();
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Setting ContextID attribute value
		/// </summary>
		private void ShowContextHelp()
		{
				if (_taskWindow.Type == AnalysisType.RCM)
				{
					ShowHelp(HelpNavigator.Topic, Properties.Resources.APPROVALPAGE_HELP_TOPIC);
				}
				else if (_taskWindow.Type == AnalysisType.FMEA)
				{
					ShowHelp(HelpNavigator.Topic, Properties.Resources.APPROVALPAGE_HELP_TOPIC_FMEA);
				}
		}

		/// <summary>
		/// Displays help for the current form
		/// </summary>
		/// <param name="type">Specifies the command to pass to the Help application.</param>
		/// <param name="topic">Help topic to display</param>
		private void ShowHelp(HelpNavigator type, string topic)
		{
			string HelpFile = Resources.HELP_PATH;

			if (!File.Exists(HelpFile))
			{
				BeldaviaApplicationContext.Current.DownloadFile(HelpFile);
			}

			Help.ShowHelp(this, HelpFile, type, topic);
		}
		/// <summary>
		/// Error dialog if occurs during Query execution
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="ex"></param>
		private void resultGridControl_QueryError(object sender, System.Exception ex)
		{
			ErrorDialog errorDialog = new ErrorDialog();

			errorDialog.Exception = ex;
			errorDialog.ShowDialog();
		}

		/// <summary>
		/// Handles a change of the focused row on the grid
		/// </summary>
		/// <param name="sender">Event Sender</param>
		/// <param name="e">Event Arguments</param>
		private void resultGridControl_FocusedRowChanged(object sender, Beldavia.Registry.Grids.Common.FocusedRowEventArgs e)
		{
			// The task window acts on the focused analysis: Manage Tasks on its key, Send Tasks on its tasks.
			if (e.RowIndex < 0) return;
			_taskWindow.AnalysisKey = resultGridControl.Rowset.Rows[e.RowIndex][0].ToString();
			Entity analysis = Entity.ExistingEntity(resultGridControl.User, long.Parse(_taskWindow.AnalysisKey));
			analysis.LoadSuccessorRelationships();
			System.Collections.ArrayList tasks = new System.Collections.ArrayList();
			foreach (Relationship hasTask in analysis.SuccessorRelationships.Find(RelationshipProperty.RelationshipFamily, Strings.HAS_TASK_ID))
				tasks.Add(new GroupingTask(resultGridControl.User, hasTask.Successor.Key));
			_taskWindow.Tasks = tasks;
		}

		#endregion
	}

	public class RcmHyperlinkColumn : IGridHyperlinkColumn
	{
		/// <summary>
		/// Column index of the hyperlink
		/// </summary>
		public int ColumnIndex;
		/// <summary>
		/// Caption to display in the cell
		/// </summary>
		public string CellCaption;
		/// <summary>
		/// The links that are displayed
		/// </summary>
		public RcmHyperlink[] Links;
		#region IGridHyperlinkColumn Members
		/// <summary>
		/// Returns an array of the hyperlinks for this column
		/// </summary>
		/// <returns></returns>	
		IGridHyperlink[] IGridHyperlinkColumn.GetHyperlinks()
		{
			return Links;
		}
		/// <summary>
		/// Returns a string which shill be the caption of the cell
		/// </summary>
		/// <returns></returns>
		string IGridHyperlinkColumn.GetCellCaption()
		{
			return CellCaption;
		}
		/// <summary>
		/// Returns the index of the column
		/// </summary>
		/// <returns></returns>
		int IGridHyperlinkColumn.GetColumnIndex()
		{
			return ColumnIndex;
		}
		#endregion
	}

	public class RcmHyperlink : IGridHyperlink
	{
		public string		Caption = string.Empty;
		public string		Url = string.Empty;
		#region IGridHyperlink Members
		/// <summary>
		/// Returns a row with the data from the selected rows in the grid.  
		/// This allows the Url to be built with data from the selected rows
		/// </summary>
		/// <param name="rows"></param>
		/// <param name="rowSet"></param>
		/// <returns></returns>
		private string[] GetRowValues(int[] rows, Rowset rowSet)
		{
			string[] returnRow = new string[rowSet.Columns.Count];
			for (int i = 0; i < rows.Length; i++)
			{
				for (int j = 0; j < rowSet.Columns.Count; j++)
				{
					if (i == 0)
						returnRow[j] = rowSet.Rows[rows[i]][j] == null ? string.Empty : rowSet.Rows[rows[i]][j].ToString();
					else
						returnRow[j] = rowSet.Rows[rows[i]][j] == null ? returnRow[j] + "," : returnRow[j] + "," + rowSet.Rows[rows[i]][j].ToString();
				}
			}
			return returnRow;
		}

		string IGridHyperlink.BuildUrl(int[] selectedRows, Rowset rowSet)
		{
			string[] values = this.GetRowValues(selectedRows, rowSet);
			return string.Format(Url,values);
		}

		string IGridHyperlink.GetCaption()
		{
			return Caption;
		}

		bool IGridHyperlink.HyperlinkClicked(string url)
		{
			return false;
		}

		#endregion
	}
}
