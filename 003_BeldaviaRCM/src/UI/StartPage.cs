/*
 * Builds the start page for one analysis type, RCM or FMEA, and routes its link clicks and help
 * requests. The constructor fills resource templates with the type to set the header, window text,
 * link targets and descriptions. It reads a per-user preference to decide whether the approve item
 * shows, and checks group membership or super-user status for the admin item. Clicks on any start
 * item pass that item's link data to the application context's Navigate. Help comes from a help
 * file that is downloaded when it is not on disk, with the topic chosen from the stored type.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI.Beldavia_FormHeader;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Core.Security;
using Beldavia.RCM.Client;
using Beldavia.RCM.Controls;
using Beldavia.Registry.Framework;
using Beldavia.RCM.UI.Properties;
using Resources = Beldavia.RCM.UI.Properties.Resources;
using Beldavia.Core.Preferences;

namespace Beldavia.RCM.UI
{
	public class StartPage : ChildFrameworkWindow
	{
		#region Instnace Variables
		private Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;
		private System.ComponentModel.IContainer components;
		private Beldavia.RCM.Controls.SiteMap siteMap1;
		/// <summary>
		/// Task pane built for the same type; the framework gets it through GetTaskWindow, and
		/// StartPage_Load reads its AnalysisType for the site map link.
		/// </summary>
		private StartPageTasks _taskWindow;
		private Beldavia.Common.Controls.UI.BeldaviaStartItem siFind;
		private Beldavia.Common.Controls.UI.BeldaviaStartItem siTemplate;
		private Beldavia.Common.Controls.UI.BeldaviaStartItem siReports;
		private Beldavia.Common.Controls.UI.BeldaviaStartItem siRecent;
		private Beldavia.Common.Controls.UI.BeldaviaStartItem siCreate;
		private Beldavia.Common.Controls.UI.BeldaviaStartItem siApprove;
		private Beldavia.Common.Controls.UI.BeldaviaStartItem siAdmin;
		private Panel panel1;
		#endregion
		/// <summary>
		/// Set near the end of the constructor; LoadValues, MenuItemClicked and the help methods
		/// read it to pick preference keys and help topics.
		/// </summary>
		private AnalysisType _type;
		private const string MODULENAME_RCM_EN = "Reliability Centered Maintenance";
		private const string MODULENAME_FMEA_EN = "Failure Modes and Effects Analysis";

		private Beldavia.Core.Preferences.PreferenceManager _prefManager;
		/// <summary>
		/// The current user's RCM_PREFERENCES collection, loaded once in the constructor and read
		/// only by LoadValues.
		/// </summary>
		Beldavia.Core.Preferences.PreferenceCollection _rcmPrefs;
		
		public StartPage(AnalysisType type)
		{
			// InitializeComponent must run first, because the format calls below read the
			// designer-loaded Text, HelperText and LinkDescription values as templates.
			this.InitializeComponent();
			_prefManager = new PreferenceManager(BeldaviaApplicationContext.Current.User);
			_rcmPrefs = _prefManager.GetPreferences("RCM_PREFERENCES");
			if (type == AnalysisType.RCM)
			{
				beldaviaFormHeader1.ModuleIconToUse = BeldaviaFormHeader.ModuleIcon.DRCM;
				if (Resources.MODULENAME_RCM.Equals(MODULENAME_RCM_EN))
				{
					beldaviaFormHeader1.HeaderText = MODULENAME_RCM_EN;
				}
				else
				{
					beldaviaFormHeader1.HeaderText = Resources.MODULENAME_RCM;
				}
			}
			else if (type == AnalysisType.FMEA)
			{
				beldaviaFormHeader1.ModuleIconToUse = BeldaviaFormHeader.ModuleIcon.Failure;
				if (Resources.MODULENAME_FMEA.Equals(MODULENAME_FMEA_EN))
				{
					beldaviaFormHeader1.HeaderText = MODULENAME_FMEA_EN;
				}
				else
				{
					beldaviaFormHeader1.HeaderText = Resources.MODULENAME_FMEA;
				}
			}
			this._taskWindow = new StartPageTasks(this, type);
			// Text and HelperText come from designer resources and act as format templates, so a
			// "{0}" in the title becomes "RCM" or "FMEA".
			this.Text = string.Format(this.Text, type.ToString());
			this.beldaviaFormHeader1.HelperText = string.Format(this.beldaviaFormHeader1.HelperText, type.ToString());
			this.ManageBeldaviaStyleForThisStartPage();
			// Each link target is a resource template whose "{0}" is filled with the type, so one
			// page layout serves both RCM and FMEA navigation.
			this.siApprove.LinkData = string.Format(Resources.LINK_APPROVE, type.ToString());
			this.siCreate.LinkData = string.Format(Resources.LINK_CREATE, type.ToString());
			this.siFind.LinkData = string.Format(Resources.LINK_FIND, type.ToString());
			this.siReports.LinkData = string.Format(Resources.LINK_REPORT, type.ToString());
			this.siAdmin.LinkData = string.Format(Resources.LINK_ADMIN, type.ToString());
			this.siRecent.LinkData = string.Format(Resources.LINK_RECENT, type.ToString());
			this.siTemplate.LinkData = string.Format(Resources.LINK_TEMPLATES, type.ToString());
			// Passing the enum itself rather than its ToString gives the same result here, since
			// string.Format writes an enum by its name.
			this.siAdmin.LinkDescription = string.Format(this.siAdmin.LinkDescription, type);
			this.siCreate.LinkDescription = string.Format(this.siCreate.LinkDescription, type);
			this.siApprove.LinkDescription = string.Format(this.siApprove.LinkDescription, type);
			this.siRecent.LinkDescription = string.Format(this.siRecent.LinkDescription, type);
			this.siReports.LinkDescription = string.Format(this.siReports.LinkDescription, type);
			this.siFind.LinkDescription = string.Format(this.siFind.LinkDescription, type);
			this.siTemplate.LinkDescription = string.Format(this.siTemplate.LinkDescription, type);
			_type = type;
			// LoadValues returns null when the preference is missing or unreadable, and
			// Convert.ToBoolean of a null string gives false, so the approve item stays hidden
			// unless the preference is set.
			siApprove.Visible = Convert.ToBoolean(LoadValues("{0}_MANAGE_TASKS"));
			// The RCM Admin UI is shown only to RCM Admin users and super users
			Beldavia.Core.Security.ApplicationUser.Group rcmAdmin = BeldaviaApplicationContext.Current.User.AssignedUserGroups.FindItem(Resources.RCM_ADMIN_GROUP);
			siAdmin.Visible = (rcmAdmin != null || BeldaviaApplicationContext.Current.User.IsSuperUser) ? true : false;

			// Add an explicit help request event hander. This will only get
			// called if the page is maximized. Otherwise it will be handled by
			// the ChildFrameworkWindow by passing the event to the framework
			// via a WndProc message.
			HelpEventHandler helpHandler = new HelpEventHandler(StartPage_HelpRequested);
			this.HelpRequested += helpHandler;
			// The same handler is attached to the task pane, so a help request there also opens
			// this page's topic for the current type.
			this._taskWindow.HelpRequested += helpHandler;
		}
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Contained components are released only on an explicit dispose, while the base
				// class dispose runs in both cases.
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion		
		#region Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
				typeof(StartPage));

			this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
			this.siteMap1 = new Beldavia.RCM.Controls.SiteMap();
			this.siFind = new Beldavia.Common.Controls.UI.BeldaviaStartItem();
			this.siTemplate = new Beldavia.Common.Controls.UI.BeldaviaStartItem();
			this.siReports = new Beldavia.Common.Controls.UI.BeldaviaStartItem();
			this.siRecent = new Beldavia.Common.Controls.UI.BeldaviaStartItem();
			this.siCreate = new Beldavia.Common.Controls.UI.BeldaviaStartItem();
			this.siApprove = new Beldavia.Common.Controls.UI.BeldaviaStartItem();
			this.siAdmin = new Beldavia.Common.Controls.UI.BeldaviaStartItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// beldaviaFormHeader1
			// 

			resources.ApplyResources(this.beldaviaFormHeader1, "beldaviaFormHeader1");

			this.beldaviaFormHeader1.ForeColor = System.Drawing.Color.Black;
			this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
			this.beldaviaFormHeader1.OverrideBeldaviaStyle = true;
			this.beldaviaFormHeader1.TabStop = false;
			// 
			// siteMap1
			// 
			this.siteMap1.ActiveLinkColor = System.Drawing.Color.Blue;
			resources.ApplyResources(this.siteMap1, "siteMap1");

			this.siteMap1.Label = Resources.SETUP_FAILURE_BACK_TXT;
			this.siteMap1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.siteMap1.LinkColor = System.Drawing.Color.Blue;
			this.siteMap1.Name = "siteMap1";
			this.siteMap1.VisitedLinkColor = System.Drawing.Color.Blue;
		
			// 
			// siFind
			// 
			resources.ApplyResources(this.siFind, "siFind");
			this.siFind.ImageList = null;
			this.siFind.LinkData = null;
			this.siFind.Name = "siFind";
			this.siFind.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			// 
			// siTemplate
			// 
			resources.ApplyResources(this.siTemplate, "siTemplate");
			this.siTemplate.ImageList = null;
			this.siTemplate.LinkData = null;
			this.siTemplate.Name = "siTemplate";
			this.siTemplate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTemplate_LinkClicked);
			// 
			// siReports
			// 
			resources.ApplyResources(this.siReports, "siReports");
			this.siReports.ImageList = null;
			this.siReports.LinkData = null;
			this.siReports.Name = "siReports";
			this.siReports.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			// 
			// siRecent
			// 
			resources.ApplyResources(this.siRecent, "siRecent");
			this.siRecent.ImageList = null;
			this.siRecent.LinkData = null;
			this.siRecent.Name = "siRecent";
			this.siRecent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			// 
			// siCreate
			// 
			resources.ApplyResources(this.siCreate, "siCreate");
			this.siCreate.ImageList = null;
			this.siCreate.LinkData = null;
			this.siCreate.Name = "siCreate";
			this.siCreate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			// 
			// siApprove
			// 
			resources.ApplyResources(this.siApprove, "siApprove");
			this.siApprove.ImageList = null;
			this.siApprove.LinkData = null;
			this.siApprove.Name = "siApprove";
			this.siApprove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			// 
			// siAdmin
			// 
			resources.ApplyResources(this.siAdmin, "siAdmin");
			this.siAdmin.ImageList = null;
			this.siAdmin.LinkData = null;
			this.siAdmin.Name = "siAdmin";
			this.siAdmin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.siAdmin);
			this.panel1.Controls.Add(this.siApprove);
			this.panel1.Controls.Add(this.siCreate);
			this.panel1.Controls.Add(this.siRecent);
			this.panel1.Controls.Add(this.siReports);
			this.panel1.Controls.Add(this.siTemplate);
			this.panel1.Controls.Add(this.siFind);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// StartPage
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.beldaviaFormHeader1);
			this.Controls.Add(this.siteMap1);
			this.Name = "StartPage";
			this.OverrideBeldaviaStyle = true;
			this.Load += new System.EventHandler(this.StartPage_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		protected override TaskWindow GetTaskWindow()
		{
			return this._taskWindow;
		}
		/// <summary>
		/// Returns true for the two help items handled here; any other item returns false so it is
		/// left unhandled by this page.
		/// </summary>
		protected override bool MenuItemClicked(FrameworkMenuItems clickedItem)
		{
			switch (clickedItem)
			{
				case FrameworkMenuItems.HelpTopic:
					// An analysis type other than RCM or FMEA shows no topic but still reports
					// the item as handled.
					if (this._type == AnalysisType.RCM)
						this.ShowHelp(HelpNavigator.Topic,Resources.FRAMEWORK_HELP_RCM);
					else if (this._type == AnalysisType.FMEA)
						this.ShowHelp(HelpNavigator.Topic,Resources.FRAMEWORK_HELP_FMEA);
					return true;

				case FrameworkMenuItems.HelpIndex:
					// The index view goes through the one-argument overload, which passes the RCM
					// start page topic as the parameter whatever the type is.
					this.ShowHelp(HelpNavigator.Index);
					return true;
			}

			return false;
		}
		void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// LinkData was set in the constructor to a formatted resource target, so the cast to
			// string holds for every start item wired to this handler.
			BeldaviaApplicationContext.Current.Navigate((string)e.Link.LinkData);
		}
		private void StartPage_Load(object sender, EventArgs e)
		{
			string type = this._taskWindow.AnalysisType.ToString();
			// The site map entry is labelled with the type name, such as "RCM", and points at the
			// site map resource template filled with the same name.
			this.siteMap1.AddLink(type, string.Format(Resources.SITEMAP_DRCM_LINK, this._taskWindow.AnalysisType.ToString()));
		}
		/// <summary>
		/// Event Handler for the HelpRequested event which is fired when the
		/// component requesting help is being maximized. The help request is handled 
		/// by setting the Handled property of the HelpEventArgs to true. This will cause 
		/// the HelpRequestedEvent to not be reinvoked.
		/// </summary>
		private void StartPage_HelpRequested(object sender,HelpEventArgs e)
		{
			this.ShowContextHelp();
			e.Handled = true;
		}
		private void ShowContextHelp()
		{
			if (this._type == AnalysisType.RCM)
				this.ShowHelp(HelpNavigator.Topic,Resources.STARTPAGE_HELP_TOPIC);
			else if (this._type == AnalysisType.FMEA)
				this.ShowHelp(HelpNavigator.Topic,Resources.STARTPAGE_HELP_TOPIC_FMEA);
		}
		private void ShowHelp(HelpNavigator type)
		{
			ShowHelp(type, Resources.STARTPAGE_HELP_TOPIC);
		}
		private void linkTemplate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			BeldaviaApplicationContext.Current.Navigate((string)e.Link.LinkData);
		}
		private void ShowHelp(HelpNavigator type,string topic)
		{
			string me = Resources.HELP_PATH;
			// The help file is fetched through the application context only when it is not found
			// at HELP_PATH, and is then opened from that path.
			if (!File.Exists(me))
			{
				BeldaviaApplicationContext.Current.DownloadFile(me);
			}
			Help.ShowHelp(this,me,type,topic);
		}
		private string LoadValues(string name)
		{
			// The "{0}" in the key is filled with the analysis type, so "{0}_MANAGE_TASKS" becomes
			// "RCM_MANAGE_TASKS" or "FMEA_MANAGE_TASKS".
			name = string.Format(name, _type);
			try
			{
				// Looks the entry up by group and formatted name; any exception, such as a missing
				// entry or a null Value, turns into a null result for the caller.
				Preference aPref = _rcmPrefs["RCM_PREFERENCES", name];
				return aPref.Value.ToString();
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
