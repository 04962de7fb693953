/*
 * Lists the analyses of one type (RCM or FMEA) in a result grid, using a query path read from the
 * user's preferences. Each time the page is entered, the site map is rebuilt, the query is
 * reloaded and the grid is repopulated. A task window raises open, delete, print, send-to and help
 * events. Open and delete act on the first selected grid row, whose entity and family keys
 * identify the analysis. The list tasks start disabled, are enabled when a grid row gains focus,
 * and are disabled again after a delete.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraNavBar;

using Beldavia.Common.Controls.UI.Beldavia_FormHeader;
using Beldavia.Common.Exception.UI;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.SendTo;
using Beldavia.Core.DataManager;
using Beldavia.Core.Preferences;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Registry.Framework;
using Beldavia.Registry.Grids.Common;
using Beldavia.Registry.ResultGrid;
using Beldavia.Registry.UrlRegistration;
using Beldavia.RCM.Client;
using Beldavia.RCM.Controls;
using Beldavia.RCM.UI.Properties;
using Resources = Beldavia.RCM.UI.Properties.Resources;

namespace Beldavia.RCM.UI
{
	public class EnterpriseFinder : ChildFrameworkWindow
	{
        private const string RCM_PREFERENCES = "RCM_PREFERENCES";
        /// <summary>
        /// Format string for the preference key; for type FMEA it gives
        /// "FMEA_ANALYSIS_LIST_QUERY_PATH".
        /// </summary>
        private const string ANALYLIST_QUERY_PATH = "{0}_ANALYSIS_LIST_QUERY_PATH";
		private ResultGridControl resultGridControl1;
		private LinkLabel linkNoRecords;
        private BeldaviaFormHeader beldaviaFormHeader1;
        private SiteMap siteMap1;
		private IContainer components = null;
        private Label lblNoRecords;
        private StartPageTasks _taskWindow;
        private AnalysisType _type;
        /// <summary>
        /// Set by LoadQuery on every page entry; an empty value makes buildMetaSql show an error
        /// and keeps the grid from opening a command.
        /// </summary>
        private string _query = string.Empty;
        /// <summary>
        /// Captured once at construction and used for Command and AnalysisBase; other methods read
        /// the current user again.
        /// </summary>
        private ApplicationUser _user = Registry.Framework.BeldaviaApplicationContext.Current.User;

		public EnterpriseFinder(AnalysisType type)
		{
			InitializeComponent();
			// The designer text and header text are format strings, and the type name fills their
			// first placeholder.
			this.Text = String.Format(this.Text, type.ToString());
			this.beldaviaFormHeader1.HeaderText = String.Format(this.beldaviaFormHeader1.HeaderText, type.ToString());
			this._type = type;

			// The task window gets this form and the type; its list tasks stay off until
			// resultGridControl1_FocusedRowChanged turns them on.
			this._taskWindow = new StartPageTasks(this, type);
            _taskWindow.AnalysisListTasksSetup();
            _taskWindow.AnalysisListTasksEnabled = false;
			this._taskWindow.OnOpenAnalysisClicked += new NavBarLinkEventHandler(this._taskWindow_OnOpenAnalysisClicked);
			this._taskWindow.OnDeleteAnalysisClicked += new NavBarLinkEventHandler(this._taskWindow_OnDeleteAnalysisClicked);
			this._taskWindow.OnPrintClicked += new NavBarLinkEventHandler(this._taskWindow_OnPrintClicked);
			this._taskWindow.OnSendToClicked += new NavBarLinkEventHandler(this._taskWindow_OnSendToClicked);
			this._taskWindow.OnHelpClicked += new NavBarLinkEventHandler(this._taskWindow_OnHelpClicked);

            this.resultGridControl1.NoRecordsReturned += new EventHandler(this.resultGridControl1_NoRecordsReturned);
            this.resultGridControl1.QueryError += new QueryErrorEventHandler(this.resultGridControl1_QueryError);
            this.resultGridControl1.QueryFinished += new EventHandler(this.resultGridControl1_QueryFinished);
            this.resultGridControl1.QueryStarted += new EventHandler(this.resultGridControl1_QueryStarted);
            this.resultGridControl1.QueryStopped += new EventHandler(this.resultGridControl1_QueryStopped);
            this.resultGridControl1.Url = "";
            // One handler instance serves both the form and the task window, so F1 in either shows
            // the same context help.
            HelpEventHandler helpHandler = new HelpEventHandler(FindPage_HelpRequested);
            this.HelpRequested += helpHandler;
            this._taskWindow.HelpRequested += helpHandler;
            this.beldaviaFormHeader1.HelperText = string.Format(this.beldaviaFormHeader1.HelperText, type.ToString());
        }

        public void DeleteSelectedAnalysis()
        {
            // Nothing is deleted unless the user answers Yes; the dialog width comes from a
            // resource object cast to int.
            if (BeldaviaMsgBoxButton.Yes == BeldaviaMsgBox.Show(Resources.ENTERPRISE_DELETE_CONFIRMATION,
                Resources.ENTERPRISE_DELETE_CONFIRMATION_HEADER, BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Question, (int)Resources.ResourceManager.GetObject("MSG_BOX_WIDTH"), BeldaviaMsgBoxButton.Yes))
            {
                // The key comes from the first selected row; GetSelectedEntityKey returns 0 when
                // the grid reports no selection.
                long entityKey = this.GetSelectedEntityKey();
                AnalysisBase analysis = AnalysisBase.LoadExisting(_user, entityKey);
                analysis.Delete();
                // The grid is cleared and the query rerun so the deleted analysis disappears, and
                // the tasks are disabled because no row is focused.
                this.resultGridControl1.ClearResults();
                this.PopulateGrid();
                this._taskWindow.AnalysisListTasksEnabled = false;
            }
        }

		private void SendTo(NavBarControl tasks, System.Drawing.Point pos)
		{
			// The menu text names the find link for this type, and the title joins the type name
			// and the list caption.
			SendToManager.ShowMenu(tasks, pos, BeldaviaApplicationContext.Current.User, 
                String.Format(Resources.LINK_FIND, _type.ToString()), _taskWindow.AnalysisType.ToString() + " " + Resources.ANALYSIS_LIST);
		}

        public void Print()
        {
            this.resultGridControl1.Print();
        }

        protected override TaskWindow GetTaskWindow()
        {
            return this._taskWindow;
        }

		#region Event Handlers

        private void resultGridControl1_NoRecordsReturned(object sender, EventArgs e)
        {
        }

        private void resultGridControl1_QueryError(object sender, System.Exception ex)
        { 
            // The no-records handler runs first, then the exception is shown in a dialog owned by
            // this window.
            resultGridControl1_NoRecordsReturned(sender, new EventArgs());
            ErrorDialog errorDialog = new ErrorDialog();
            errorDialog.Exception = ex;
            errorDialog.ShowDialog(this);
        }

        private void resultGridControl1_QueryFinished(object sender, EventArgs e)
        {
        }

        private void resultGridControl1_QueryStarted(object sender, EventArgs e)
        {
        }

        private void resultGridControl1_QueryStopped(object sender, EventArgs e)
        {
        }

        protected override void OnPageEnter(string url)
        {
            // Cleared first so links from earlier visits do not pile up.
            siteMap1.Clear();
            siteMap1.Text = Resources.SITEMAP_TEXT;
            siteMap1.AddLink(this._taskWindow.AnalysisType.ToString(), String.Format(Resources.SITEMAP_DRCM_LINK, _taskWindow.AnalysisType.ToString()));
            siteMap1.AddLink(Resources.SITEMAP_FIND, url);
            // The query is reloaded before populating, so a changed preference takes effect on the
            // next visit.
            _query = this.LoadQuery();
            this.PopulateGrid();
        }

        protected override void OnPageLeave(PageLeaveEventArgs e)
        {
            // A failed layout save is swallowed so that leaving the page is never blocked.
            try
            {
                this.resultGridControl1.SaveLayout();
            }
            catch { }
        }

        private string LoadQuery()
        {
            PreferenceManager manager = new PreferenceManager(BeldaviaApplicationContext.Current.User);
            PreferenceCollection coll = null;
            // Any failure, such as a missing collection, a missing preference or a null value,
            // falls through to the empty string.
            try
            {
                coll = manager.GetPreferences(RCM_PREFERENCES);
                Preference pref = coll[RCM_PREFERENCES, String.Format(EnterpriseFinder.ANALYLIST_QUERY_PATH, _taskWindow.AnalysisType.ToString())];
                return pref.Value.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }


        private void PopulateGrid()
        {
            this.resultGridControl1.User = BeldaviaApplicationContext.Current.User;
            // For type RCM the layout is stored under "RCM Analysis List", which keeps one layout
            // per type.
            this.resultGridControl1.LayoutPreferenceName =  _type.ToString() + " Analysis List";
            this.resultGridControl1.Hyperlinks = this.buildHyperlinks();
            string query = this.buildMetaSql();
            // An empty query means no preference was found and buildMetaSql already showed the
            // error.
            if (query != string.Empty)
            {
                this.resultGridControl1.OpenCommand(query);
            }
        }

        private string buildMetaSql()
        {
            // if no query is set in the preferences, a message is shown and nothing is returned.
            if (this._query == string.Empty)
            {
                BeldaviaMsgBox.Show(this, Resources.NO_QUERY_FOUND, Resources.NO_QUERY_FOUND_HEADER, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Error);
                return string.Empty;
            }

            string query;
            // Single quotes are doubled inside the quoted path, so Lists\Bob's Query becomes (!
            // 'Lists\Bob''s Query').
            query = "(! '" + _query.Replace("'", "''") + "')";

            // The command is not executed here; it only generates the parameters the query
            // declares.
            Command cmd = new Command(_user);
            cmd.CommandText = query;
            cmd.Parameters.Generate();

            // The top panel is shown only when the query has at least one parameter.
            this.resultGridControl1.ShowTopPanel = (cmd.Parameters.Count > 0);

            return query;
        }

        private LinkableColumn[] buildHyperlinks()
        {
			ArrayList links = new ArrayList();

            QueryHyperlinkCollection queryHyperlinkCollection1 = new QueryHyperlinkCollection();
            FamilyHyperlink familyHyperlink1 = new FamilyHyperlink();
            // The URL template has the same shape as GetExplorerUrl builds, with $ENTY_KEY$ and
            // $FMLY_KEY$ where that method puts the key values.
            familyHyperlink1.Url = "beldavia://RCM/Explorer?EntityKey=$ENTY_KEY$&FamilyKey=$FMLY_KEY$";
            familyHyperlink1.DefaultText = "Link";
            queryHyperlinkCollection1.Add(familyHyperlink1);
            // The hyperlink collection is attached to column index 0.
            links.Add(new LinkableColumn(queryHyperlinkCollection1, 0));



			// The ArrayList is copied into the typed array the grid's Hyperlinks property takes.
			LinkableColumn[] linkableColumns = new LinkableColumn[links.Count];
			links.CopyTo(linkableColumns);

			return linkableColumns;
		}

        /// <summary>
        /// Returns true for the items handled here and false for all others. The help items return
        /// true even when the type is neither RCM nor FMEA and no help is shown.
        /// </summary>
        protected override bool MenuItemClicked(FrameworkMenuItems clickedItem)
        {
            switch (clickedItem)
            {
                case FrameworkMenuItems.Help_Contents:
                    {
                        if (_type == AnalysisType.RCM)
                        {
                            this.ShowHelp(HelpNavigator.Topic, Resources.FRAMEWORK_HELP_RCM);
                        }

                        if (_type == AnalysisType.FMEA)
                        {
                            this.ShowHelp(HelpNavigator.Topic, Resources.FRAMEWORK_HELP_FMEA);
                        }
                        
                        return true;
                    }
                case FrameworkMenuItems.Help_Index:
                    {
                        if (_type == AnalysisType.RCM)
                        {
                            this.ShowHelp(HelpNavigator.Index, Resources.FRAMEWORK_HELP_RCM);
                        }

                        if (_type == AnalysisType.FMEA)
                        {
                            this.ShowHelp(HelpNavigator.Index, Resources.FRAMEWORK_HELP_FMEA);
                        }

                        return true;
                    }
                case FrameworkMenuItems.File_New:
                    {
                        // Navigates to the create link formatted with the type name.
                        BeldaviaApplicationContext.Current.Navigate(String.Format(Resources.LINK_CREATE, _type.ToString()));                      
                        return true;
                    }
            }

            return false;
        }

        private void FindPage_HelpRequested(object sender, HelpEventArgs e)
        {
            this.ShowContextHelp();
            // Marking the event handled keeps it from being passed on to other handlers.
            e.Handled = true;
        }

        private void ShowContextHelp()
        {
            if (_type == AnalysisType.RCM)
            {
                this.ShowHelp(HelpNavigator.Topic, Resources.ENTERPRISE_FINDER_HELP_RCM);
            }

            if (_type == AnalysisType.FMEA)
            {
                this.ShowHelp(HelpNavigator.Topic, Resources.ENTERPRISE_FINDER_HELP_FMEA);
            }
        }

        /// <summary>
        /// If the help file is not on disk, it is fetched through the application context before
        /// being opened.
        /// </summary>
        private void ShowHelp(HelpNavigator type, string topic)
        {
            String path = Resources.HELP_PATH;

            if (!File.Exists(path))
            {
                BeldaviaApplicationContext.Current.DownloadFile(path);
            }

            Help.ShowHelp(this, path, type, topic);
        }

		#endregion
        #region Conditional Actions

        private string GetExplorerUrl()
        {
            // A null result means nothing is selected and yields an empty URL; otherwise only the
            // first row is used.
            RowsetRow[] rows = resultGridControl1.GetSelectedRowsets();
            if (rows == null)
            {
                return string.Empty;
            }

            string enty_key = rows[0].GetValue("[MI_RCMANALY].ENTY_KEY").ToString();
            string family_key = rows[0].GetValue("[MI_RCMANALY].FMLY_KEY").ToString();

            string url = "beldavia://RCM/Explorer?EntityKey=" + enty_key + "&FamilyKey=" + family_key;
            return url;
        }

        private long GetSelectedEntityKey()
        {
            RowsetRow[] rows = resultGridControl1.GetSelectedRowsets();
            if (rows == null)
            {
                return 0;
            }
            // Convert.ToInt64 turns the ENTY_KEY column value into the key passed to
            // AnalysisBase.LoadExisting.
            long enty_key = Convert.ToInt64(rows[0].GetValue("[MI_RCMANALY].ENTY_KEY"));
            return enty_key;
        }

        #endregion
		#region Dispose

		protected override void Dispose( bool disposing )
		{
			// Only the designer components container is disposed here; the base class handles the
			// rest.
			if( disposing && components != null )
				components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EnterpriseFinder));
			this.resultGridControl1 = new Beldavia.Registry.ResultGrid.ResultGridControl();
			this.linkNoRecords = new System.Windows.Forms.LinkLabel();
			this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
			this.siteMap1 = new Beldavia.RCM.Controls.SiteMap();
			this.lblNoRecords = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// resultGridControl1
			// 
			this.resultGridControl1.AccessibleDescription = resources.GetString("resultGridControl1.AccessibleDescription");
			this.resultGridControl1.AccessibleName = resources.GetString("resultGridControl1.AccessibleName");
			this.resultGridControl1.AllowMultiSelect = false;
			this.resultGridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("resultGridControl1.Anchor")));
			this.resultGridControl1.AutoScroll = ((bool)(resources.GetObject("resultGridControl1.AutoScroll")));
			this.resultGridControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("resultGridControl1.AutoScrollMargin")));
			this.resultGridControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("resultGridControl1.AutoScrollMinSize")));
			this.resultGridControl1.BackColor = ((System.Drawing.Color)(resources.GetObject("resultGridControl1.BackColor")));
			this.resultGridControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resultGridControl1.BackgroundImage")));
			this.resultGridControl1.CommandText = "";
			this.resultGridControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resultGridControl1.Dock")));
			this.resultGridControl1.Enabled = ((bool)(resources.GetObject("resultGridControl1.Enabled")));
			this.resultGridControl1.Font = ((System.Drawing.Font)(resources.GetObject("resultGridControl1.Font")));
			this.resultGridControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resultGridControl1.ImeMode")));
			this.resultGridControl1.Location = ((System.Drawing.Point)(resources.GetObject("resultGridControl1.Location")));
			this.resultGridControl1.Name = "resultGridControl1";
			this.resultGridControl1.OverrideBeldaviaStyle = false;
			this.resultGridControl1.PageSize = 1000;
			this.resultGridControl1.PrintFooter = "";
			this.resultGridControl1.PrintHeader = "";
			this.resultGridControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("resultGridControl1.RightToLeft")));
			this.resultGridControl1.RowsetMode = Beldavia.Core.DataManager.RowsetMode.MetaWithoutBlob;
			this.resultGridControl1.Size = ((System.Drawing.Size)(resources.GetObject("resultGridControl1.Size")));
			this.resultGridControl1.TabIndex = ((int)(resources.GetObject("resultGridControl1.TabIndex")));
			this.resultGridControl1.Url = null;
			this.resultGridControl1.Visible = ((bool)(resources.GetObject("resultGridControl1.Visible")));
            this.resultGridControl1.FocusedRowChanged += new Registry.Grids.Common.FocusedRowChangedEventHandler(this.resultGridControl1_FocusedRowChanged);
            this.resultGridControl1.QueryFinished += new System.EventHandler(this.resultGridControl1_QueryFinished);
            this.resultGridControl1.HyperlinkMenuRequested += new Registry.Grids.Common.HyperlinkMenuRequestedEventHandler(this.resultGridControl1_HyperlinkMenuRequested);
			// 
			// linkNoRecords
			// 
			this.linkNoRecords.AccessibleDescription = resources.GetString("linkNoRecords.AccessibleDescription");
			this.linkNoRecords.AccessibleName = resources.GetString("linkNoRecords.AccessibleName");
			this.linkNoRecords.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkNoRecords.Anchor")));
			this.linkNoRecords.AutoSize = ((bool)(resources.GetObject("linkNoRecords.AutoSize")));
			this.linkNoRecords.BackColor = System.Drawing.Color.Transparent;
			this.linkNoRecords.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkNoRecords.Dock")));
			this.linkNoRecords.Enabled = ((bool)(resources.GetObject("linkNoRecords.Enabled")));
			this.linkNoRecords.Font = ((System.Drawing.Font)(resources.GetObject("linkNoRecords.Font")));
			this.linkNoRecords.Image = ((System.Drawing.Image)(resources.GetObject("linkNoRecords.Image")));
			this.linkNoRecords.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkNoRecords.ImageAlign")));
			this.linkNoRecords.ImageIndex = ((int)(resources.GetObject("linkNoRecords.ImageIndex")));
			this.linkNoRecords.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkNoRecords.ImeMode")));
			this.linkNoRecords.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkNoRecords.LinkArea")));
			this.linkNoRecords.Location = ((System.Drawing.Point)(resources.GetObject("linkNoRecords.Location")));
			this.linkNoRecords.Name = "linkNoRecords";
			this.linkNoRecords.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkNoRecords.RightToLeft")));
			this.linkNoRecords.Size = ((System.Drawing.Size)(resources.GetObject("linkNoRecords.Size")));
			this.linkNoRecords.TabIndex = ((int)(resources.GetObject("linkNoRecords.TabIndex")));
			this.linkNoRecords.Text = resources.GetString("linkNoRecords.Text");
			this.linkNoRecords.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkNoRecords.TextAlign")));
			this.linkNoRecords.Visible = ((bool)(resources.GetObject("linkNoRecords.Visible")));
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
			this.beldaviaFormHeader1.ForeColor = System.Drawing.Color.Black;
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
			// siteMap1
			// 
			this.siteMap1.AccessibleDescription = resources.GetString("siteMap1.AccessibleDescription");
			this.siteMap1.AccessibleName = resources.GetString("siteMap1.AccessibleName");
			this.siteMap1.ActiveLinkColor = System.Drawing.Color.Blue;
			this.siteMap1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("siteMap1.Anchor")));
			this.siteMap1.AutoSize = ((bool)(resources.GetObject("siteMap1.AutoSize")));
			this.siteMap1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("siteMap1.Dock")));
			this.siteMap1.Enabled = ((bool)(resources.GetObject("siteMap1.Enabled")));
			this.siteMap1.Font = ((System.Drawing.Font)(resources.GetObject("siteMap1.Font")));
			this.siteMap1.Image = ((System.Drawing.Image)(resources.GetObject("siteMap1.Image")));
			this.siteMap1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("siteMap1.ImageAlign")));
			this.siteMap1.ImageIndex = ((int)(resources.GetObject("siteMap1.ImageIndex")));
			this.siteMap1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("siteMap1.ImeMode")));
			this.siteMap1.Label = resources.GetString("siteMap1.Label");
			this.siteMap1.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("siteMap1.LinkArea")));
			this.siteMap1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.siteMap1.LinkColor = System.Drawing.Color.Blue;
			this.siteMap1.Location = ((System.Drawing.Point)(resources.GetObject("siteMap1.Location")));
			this.siteMap1.Name = "siteMap1";
			this.siteMap1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("siteMap1.RightToLeft")));
			this.siteMap1.Size = ((System.Drawing.Size)(resources.GetObject("siteMap1.Size")));
			this.siteMap1.TabIndex = ((int)(resources.GetObject("siteMap1.TabIndex")));
			this.siteMap1.Text = resources.GetString("siteMap1.Text");
			this.siteMap1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("siteMap1.TextAlign")));
			this.siteMap1.Visible = ((bool)(resources.GetObject("siteMap1.Visible")));
			this.siteMap1.VisitedLinkColor = System.Drawing.Color.Blue;
			// 
			// lblNoRecords
			// 
			this.lblNoRecords.AccessibleDescription = resources.GetString("lblNoRecords.AccessibleDescription");
			this.lblNoRecords.AccessibleName = resources.GetString("lblNoRecords.AccessibleName");
			this.lblNoRecords.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblNoRecords.Anchor")));
			this.lblNoRecords.AutoSize = ((bool)(resources.GetObject("lblNoRecords.AutoSize")));
			this.lblNoRecords.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblNoRecords.Dock")));
			this.lblNoRecords.Enabled = ((bool)(resources.GetObject("lblNoRecords.Enabled")));
			this.lblNoRecords.Font = ((System.Drawing.Font)(resources.GetObject("lblNoRecords.Font")));
			this.lblNoRecords.Image = ((System.Drawing.Image)(resources.GetObject("lblNoRecords.Image")));
			this.lblNoRecords.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNoRecords.ImageAlign")));
			this.lblNoRecords.ImageIndex = ((int)(resources.GetObject("lblNoRecords.ImageIndex")));
			this.lblNoRecords.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblNoRecords.ImeMode")));
			this.lblNoRecords.Location = ((System.Drawing.Point)(resources.GetObject("lblNoRecords.Location")));
			this.lblNoRecords.Name = "lblNoRecords";
			this.lblNoRecords.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblNoRecords.RightToLeft")));
			this.lblNoRecords.Size = ((System.Drawing.Size)(resources.GetObject("lblNoRecords.Size")));
			this.lblNoRecords.TabIndex = ((int)(resources.GetObject("lblNoRecords.TabIndex")));
			this.lblNoRecords.Text = resources.GetString("lblNoRecords.Text");
			this.lblNoRecords.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNoRecords.TextAlign")));
			this.lblNoRecords.Visible = ((bool)(resources.GetObject("lblNoRecords.Visible")));
			// 
			// EnterpriseFinder
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.resultGridControl1);
			this.Controls.Add(this.lblNoRecords);
			this.Controls.Add(this.linkNoRecords);
			this.Controls.Add(this.beldaviaFormHeader1);
			this.Controls.Add(this.siteMap1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "EnterpriseFinder";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion

        private void resultGridControl1_FocusedRowChanged(object sender, Registry.Grids.Common.FocusedRowEventArgs e)
        {
            // Focusing any row enables open, delete and the other list tasks.
            this._taskWindow.AnalysisListTasksEnabled = true;
        }

        /// <summary>
        /// Offers a single "Open in explorer" item. Its URL is built from the grid's current
        /// selection rather than from the rowSet or selectedRows arguments.
        /// </summary>
        private void resultGridControl1_HyperlinkMenuRequested(object sender, Rowset rowSet, int[] selectedRows, int selectedColumn, out IGridHyperlink[] links)
        {
            Hyperlink[] rows;
            links = rows = new Hyperlink[1];
            rows[0] = new Hyperlink();
            rows[0].Caption = "Open in explorer";
            // Empty when no row is selected.
            rows[0].Url = this.GetExplorerUrl();
        }

		#region Event Handlers

		private void _taskWindow_OnOpenAnalysisClicked(object sender, NavBarLinkEventArgs e)
		{
            string url = GetExplorerUrl();

            // Navigates only when a row was selected, since an empty URL means no selection.
            if (url.Length > 0)
            {
                BeldaviaApplicationContext.Current.Navigate(url);
            }
        }

		private void _taskWindow_OnDeleteAnalysisClicked(object sender, NavBarLinkEventArgs e)
		{
            DeleteSelectedAnalysis();
		}

		private void _taskWindow_OnPrintClicked(object sender, NavBarLinkEventArgs e)
		{
            Print();
		}

		private void _taskWindow_OnSendToClicked(object sender, NavBarLinkEventArgs e)
		{
			System.Drawing.Point pos = Control.MousePosition;
			// The cursor is converted to the nav bar's own coordinates, and X is set 10 pixels in
			// from the right edge, so the menu opens at the cursor's height near that edge.
			pos = ((NavBarControl)sender).PointToClient(pos);
			pos.X = ((NavBarControl)sender).Width-10;
			this.SendTo((NavBarControl)sender, pos);
		}

		private void _taskWindow_OnHelpClicked(object sender, NavBarLinkEventArgs e)
		{
			// Same help as pressing F1 on the form.
			this.ShowContextHelp();
		}

		#endregion
	}
}
