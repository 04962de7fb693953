/*
 * Shows the reports stored in the catalog for one analysis type, such as RCM or FMEA, as a column
 * of clickable links, and routes link clicks and help requests. The constructor builds the
 * designer layout and creates the task window. It then fills format placeholders in the title and
 * header with the type, wires help and calls RetrieveReports. RetrieveReports looks up the catalog
 * folder for the type and adds one link per report, or a single fallback link when that folder has
 * no qualifying reports. Clicking a link navigates to the URL stored in its link data, and help
 * opens topics from a compiled help file.
 */
using System;
using System.Drawing;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Registry.Framework;
using System.Windows.Forms;
using Beldavia.RCM.Controls;
using Beldavia.RCM.Client;
using Beldavia.Core.Catalog.Manager;
using Beldavia.RCM.UI.Properties;
using Resources = Beldavia.RCM.UI.Properties.Resources;
using System.IO;

namespace Beldavia.RCM.UI
{

	public class ReportPage : ChildFrameworkWindow
	{

		/// <summary>
		/// Pixel spacing for the generated links: the vertical step between rows and the left
		/// indent.
		/// </summary>
		private const int RCM_Y_OFFSET = 16;
		private const int RCM_X_OFFSET = 16; 
        private SiteMap siteMap1;
		private Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;

		private System.ComponentModel.IContainer components;
		private StartPageTasks _taskWindow;
		private AnalysisType _type;
		#region Constructor
		public ReportPage(AnalysisType type)
		{
			InitializeComponent();
			_taskWindow = new StartPageTasks(this, type);
			// The title and header text loaded by InitializeComponent are used as format strings,
			// so the type name fills their placeholder.
			this.Text = string.Format(this.Text, type.ToString());
			beldaviaFormHeader1.HeaderText = string.Format(beldaviaFormHeader1.HeaderText, type.ToString());
			HelpEventHandler helpHandler = new HelpEventHandler(ReportPage_HelpRequested);
			this.HelpRequested += helpHandler;
			// The same handler on the task window sends help requests from either window to
			// ShowContextHelp.
			_taskWindow.HelpRequested += helpHandler; 
            // _type must be set before RetrieveReports, because that method builds the folder path
            // and link URLs from it.
            _type = type;
            RetrieveReports();   
			BackColor = BeldaviaStyles.LightControlColor;
		}
		#endregion

		#region Overrides
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager manager = new System.Resources.ResourceManager(typeof(ReportPage));
			this.siteMap1 = new Beldavia.RCM.Controls.SiteMap();
			this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
			this.SuspendLayout();
			// 
			// siteMap1
			// 
			this.siteMap1.AccessibleDescription = manager.GetString("siteMap1.AccessibleDescription");
			this.siteMap1.AccessibleName = manager.GetString("siteMap1.AccessibleName");
			this.siteMap1.ActiveLinkColor = System.Drawing.Color.Blue;
			this.siteMap1.Anchor = ((System.Windows.Forms.AnchorStyles)(manager.GetObject("siteMap1.Anchor")));
			this.siteMap1.AutoSize = ((bool)(manager.GetObject("siteMap1.AutoSize")));
			this.siteMap1.Dock = ((System.Windows.Forms.DockStyle)(manager.GetObject("siteMap1.Dock")));
			this.siteMap1.Enabled = ((bool)(manager.GetObject("siteMap1.Enabled")));
			this.siteMap1.Font = ((System.Drawing.Font)(manager.GetObject("siteMap1.Font")));
			this.siteMap1.Image = ((System.Drawing.Image)(manager.GetObject("siteMap1.Image")));
			this.siteMap1.ImageAlign = ((System.Drawing.ContentAlignment)(manager.GetObject("siteMap1.ImageAlign")));
			this.siteMap1.ImageIndex = ((int)(manager.GetObject("siteMap1.ImageIndex")));
			this.siteMap1.ImeMode = ((System.Windows.Forms.ImeMode)(manager.GetObject("siteMap1.ImeMode")));
			this.siteMap1.Label = manager.GetString("siteMap1.Label");
			this.siteMap1.LinkArea = ((System.Windows.Forms.LinkArea)(manager.GetObject("siteMap1.LinkArea")));
			this.siteMap1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.siteMap1.LinkColor = System.Drawing.Color.Blue;
			this.siteMap1.Location = ((System.Drawing.Point)(manager.GetObject("siteMap1.Location")));
			this.siteMap1.Name = "siteMap1";
			this.siteMap1.RightToLeft = ((System.Windows.Forms.RightToLeft)(manager.GetObject("siteMap1.RightToLeft")));
			this.siteMap1.Size = ((System.Drawing.Size)(manager.GetObject("siteMap1.Size")));
			this.siteMap1.TabIndex = ((int)(manager.GetObject("siteMap1.TabIndex")));
			this.siteMap1.Text = manager.GetString("siteMap1.Text");
			this.siteMap1.TextAlign = ((System.Drawing.ContentAlignment)(manager.GetObject("siteMap1.TextAlign")));
			this.siteMap1.Visible = ((bool)(manager.GetObject("siteMap1.Visible")));
			this.siteMap1.VisitedLinkColor = System.Drawing.Color.Blue;
			// 
			// beldaviaFormHeader1
			// 
			this.beldaviaFormHeader1.AccessibleDescription = manager.GetString("beldaviaFormHeader1.AccessibleDescription");
			this.beldaviaFormHeader1.AccessibleName = manager.GetString("beldaviaFormHeader1.AccessibleName");
			this.beldaviaFormHeader1.Anchor = ((System.Windows.Forms.AnchorStyles)(manager.GetObject("beldaviaFormHeader1.Anchor")));
			this.beldaviaFormHeader1.AutoScroll = ((bool)(manager.GetObject("beldaviaFormHeader1.AutoScroll")));
			this.beldaviaFormHeader1.AutoScrollMargin = ((System.Drawing.Size)(manager.GetObject("beldaviaFormHeader1.AutoScrollMargin")));
			this.beldaviaFormHeader1.AutoScrollMinSize = ((System.Drawing.Size)(manager.GetObject("beldaviaFormHeader1.AutoScrollMinSize")));
			this.beldaviaFormHeader1.BackColor = ((System.Drawing.Color)(manager.GetObject("beldaviaFormHeader1.BackColor")));
			this.beldaviaFormHeader1.BackgroundImage = ((System.Drawing.Image)(manager.GetObject("beldaviaFormHeader1.BackgroundImage")));
			this.beldaviaFormHeader1.Dock = ((System.Windows.Forms.DockStyle)(manager.GetObject("beldaviaFormHeader1.Dock")));
			this.beldaviaFormHeader1.Enabled = ((bool)(manager.GetObject("beldaviaFormHeader1.Enabled")));
			this.beldaviaFormHeader1.Font = ((System.Drawing.Font)(manager.GetObject("beldaviaFormHeader1.Font")));
			this.beldaviaFormHeader1.HeaderText = manager.GetString("beldaviaFormHeader1.HeaderText");
			this.beldaviaFormHeader1.HelperText = manager.GetString("beldaviaFormHeader1.HelperText");
			this.beldaviaFormHeader1.HideIcon = ((bool)(manager.GetObject("beldaviaFormHeader1.HideIcon")));
			this.beldaviaFormHeader1.ImeMode = ((System.Windows.Forms.ImeMode)(manager.GetObject("beldaviaFormHeader1.ImeMode")));
			this.beldaviaFormHeader1.Location = ((System.Drawing.Point)(manager.GetObject("beldaviaFormHeader1.Location")));
			this.beldaviaFormHeader1.ModuleIconToUse = ((Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader.ModuleIcon)(manager.GetObject("beldaviaFormHeader1.ModuleIconToUse")));
			this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
			this.beldaviaFormHeader1.OverrideBeldaviaStyle = true;
			this.beldaviaFormHeader1.RightToLeft = ((System.Windows.Forms.RightToLeft)(manager.GetObject("beldaviaFormHeader1.RightToLeft")));
			this.beldaviaFormHeader1.Size = ((System.Drawing.Size)(manager.GetObject("beldaviaFormHeader1.Size")));
			this.beldaviaFormHeader1.TabIndex = ((int)(manager.GetObject("beldaviaFormHeader1.TabIndex")));
			this.beldaviaFormHeader1.Visible = ((bool)(manager.GetObject("beldaviaFormHeader1.Visible")));
			// 
			// ReportPage
			// 
			this.AccessibleDescription = manager.GetString("$this.AccessibleDescription");
			this.AccessibleName = manager.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(manager.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(manager.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(manager.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(manager.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(manager.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(manager.GetObject("$this.ClientSize")));
			this.Controls.Add(this.beldaviaFormHeader1);
			this.Controls.Add(this.siteMap1);
			this.Enabled = ((bool)(manager.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(manager.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(manager.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(manager.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(manager.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(manager.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(manager.GetObject("$this.MinimumSize")));
			this.Name = "ReportPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(manager.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(manager.GetObject("$this.StartPosition")));
			this.Text = manager.GetString("$this.Text");
			this.Load += new System.EventHandler(this.ReportPage_Load);
			this.ResumeLayout(false);
		}
		#endregion
		#region ChildFrameworkWindow overrides
		protected override TaskWindow GetTaskWindow()
		{
			return _taskWindow;
		}

		/// <summary>
		/// Returning true marks the menu item as handled. RcmHelp returns true even for a type
		/// other than RCM or FMEA, when no topic is shown.
		/// </summary>
		protected override bool MenuItemClicked(FrameworkMenuItems clickedItem)
		{
			switch(clickedItem)
			{ 
				case FrameworkMenuItems.RcmHelp:
					if(_type == AnalysisType.RCM)
					{
                        ShowHelp(HelpNavigator.Topic, Resources.FRAMEWORK_HELP_RCM);
					}
					else if(_type == AnalysisType.FMEA)
					{
                        ShowHelp(HelpNavigator.Topic, Resources.FRAMEWORK_HELP_FMEA);
					}
					return true;
				case FrameworkMenuItems.Index:
                    ShowHelp(HelpNavigator.Index);
					return true;
				default:
					return false;
			}
		}
		#endregion

		#region Private Members
		/// <summary>
		/// Gathers the reports found in the shared catalog path
		/// </summary>
		protected void RetrieveReports()
		{
			try
			{
                
				bool foundReports = false;
				CatalogManager mgr = new CatalogManager(BeldaviaApplicationContext.Current.User);
				//Finding folder
				Folder containerFolder = mgr.FindFolderByPath("Public\\Beldavia\\Modules\\" + _type);
				//folder found
				if(containerFolder!=null)
				{
					// Only REPORT items are listed, and the two team sub-report IDs are skipped.
					foreach(CatalogItem item in containerFolder.CatalogItems)
					{
						//Added if condition to exclude the Team Report from displaying on the Report Screens.
                        if (item.Type == Core.Catalog.DataClasses.CatalogItemType.REPORT && 
                            item.ID != "RCM AnalysisTeamSubReport" && 
                            item.ID != "FMEA AnalysisTeamSubReport"
                            )
						{
							InitializeReport(item);
							foundReports = true;
						}
					}//end foreach
					// The fallback link appears only when the folder exists but holds no
					// qualifying reports. A missing folder leaves the page without links.
					if(!foundReports)
					{
						InitializeNoReports();
					}
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// initialize the links for the reports
		/// </summary>
		/// <param name="item">catalog item containing the actual report information</param>
		protected void InitializeReport(CatalogItem item)
		{
			LinkLabel lnk = new System.Windows.Forms.LinkLabel();
			lnk.AutoSize = true;
			// Each added link raises Controls.Count, which stacks the links downward. The two
			// designer controls give Count 2, so the first link sits at 48 below the header bottom
			// and the second at 64.
			lnk.Location = new System.Drawing.Point(RCM_X_OFFSET,RCM_Y_OFFSET * (this.Controls.Count+1) + this.beldaviaFormHeader1.Bottom);
			lnk.Text = item.ID;
			lnk.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lnk.LinkBehavior=System.Windows.Forms.LinkBehavior.HoverUnderline;
			// With type RCM and ID X, the URL ends in Modules\RCM\X.
			string linkURL = "beldavia://Registry/ReportViewer?ReportPath=Public\\Beldavia\\Modules\\" +  _type + "\\"+item.ID;
			// The link spans the whole text and carries the URL as LinkData, which lnk_LinkClicked
			// reads.
			lnk.Links.Add(0,lnk.Text.Length,linkURL);
			lnk.LinkClicked +=new LinkLabelLinkClickedEventHandler(lnk_LinkClicked);
			this.Controls.Add(lnk);

		}

		/// <summary>
		/// Initializes the No Report Found
		/// </summary>
		protected void InitializeNoReports()
		{
			LinkLabel lnk = new LinkLabel();
			lnk.AutoSize = true;
			// Sits in the first row under the header, one offset below its bottom.
			lnk.Location = new Point(RCM_X_OFFSET,this.beldaviaFormHeader1.Bottom + RCM_Y_OFFSET);
			//no reports found, lets redirect them
            lnk.Text = Resources.NoReportsFound;
			lnk.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lnk.LinkBehavior=System.Windows.Forms.LinkBehavior.HoverUnderline;
            // The fallback target is formatted with the task window's analysis type.
            string link = string.Format(Resources.SITEMAP_DRCM_LINK, _taskWindow.AnalysisType);
			lnk.Links.Add(0,lnk.Text.Length,link);
			lnk.LinkClicked +=new LinkLabelLinkClickedEventHandler(lnk_LinkClicked);
			this.Controls.Add(lnk);
		}
		#endregion Private Members

		#region Events
		private void lnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Because of the "as" cast, LinkData that is not a string is passed as null.
			BeldaviaApplicationContext.Current.Navigate(e.Link.LinkData as string);
		}

		private void ReportPage_Load(object sender, EventArgs e)
		{
			// Adds two site-map links on Load: one for the analysis type and one for its reports.
			siteMap1.AddLink(_taskWindow.AnalysisType.ToString(),string.Format(Resources.SITEMAP_DRCM_LINK,_taskWindow.AnalysisType));
            siteMap1.AddLink(Resources.SITEMAP_REPORTS,string.Format(Resources.LINK_REPORT,_taskWindow.AnalysisType));
		}
		#endregion EVENTS
		private void ReportPage_HelpRequested(object sender, HelpEventArgs e)
		{
			ShowContextHelp();
			// Marking the event handled keeps it from being processed further.
			e.Handled = true;
		}
		private void ShowContextHelp()
		{
			// Only RCM and FMEA have a context topic, so other types show nothing.
			if(_type == AnalysisType.RCM)
			{
                ShowHelp(HelpNavigator.Topic, Resources.REPORTPAGE_HELP_TOPIC);
			}
			else if(_type == AnalysisType.FMEA)
			{
                ShowHelp(HelpNavigator.Topic, Resources.REPORTPAGE_HELP_TOPIC_FMEA);
			}
		}

        private void ShowHelp(HelpNavigator type)
        {
            // The one-argument overload, used for the Index view, supplies a fixed welcome topic.
            ShowHelp(type, "RCM.chm::/welcome_to_metrics_manager_online_help.htm");
        }

        private void ShowHelp(HelpNavigator type, string topic)
        {
            string path = Resources.HELP_PATH;
            // If the help file is not on disk, it is downloaded to the same path before being
            // opened.
            if (!File.Exists(path))
            {
                BeldaviaApplicationContext.Current.DownloadFile(path);
            }

            Help.ShowHelp(this, path, type, topic);

        }		




	}
}
