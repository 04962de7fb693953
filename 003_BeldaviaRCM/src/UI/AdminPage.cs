using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Schema;
using System.Text.RegularExpressions;
using Beldavia.Common;
using Beldavia.Common.ExceptionHandling;
using Beldavia.Registry.Framework;

using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;
using System.ComponentModel;
using Beldavia.Core.Catalog.DataClasses;
using Beldavia.Core.Security.DataClasses;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.Controls.UI;
using Beldavia.RCM.UI.Properties;
using Beldavia.Registry.Query;
using Beldavia.RCM.Client;

using Prefs = Beldavia.Core.Preferences.Preferences;
using PrefMan = Beldavia.Core.Preferences.PreferenceManager;
using PrefCollection = Beldavia.Core.Preferences.PreferenceCollection;
using Pref = Beldavia.Core.Preferences.Preference;
using Beldavia.Registry.Framework.Startup;
using Beldavia.Core.Configuration;

namespace Beldavia.RCM.UI 
{
    /// <summary>
    /// Administration window for one analysis type. Every preference key below holds a {0}
    /// placeholder that is filled with that type's name, so each analysis type keeps its own set of
    /// saved values.
    /// </summary>
    public class AdminPage : ChildFrameworkWindow 
    {
        /// <summary>
        /// The key in the preferences service under which RCM preferences are stored.
        /// </summary>
        internal const string RCM_PREFERENCES = "RCM_PREFERENCES";
        /// <summary>
        /// The key under which the eval query path is saved in preferences.
        /// </summary>
        private const string EVAL_QUERY_PATH = "{0}_EVAL_QUERY_PATH";
        /// <summary>
        /// The key under which the RecReview query path is saved in preferences.
        /// </summary>
        private const string ACTION_REVIEW_PATH = "{0}_ACTION_REVIEW_PATH";
        /// <summary>
        /// The key under which the Template query path is saved in preferences.
        /// </summary>
        private const string TEMPLATE_QUERY_PATH = "{0}_TEMPLATE_QUERY_PATH";
        /// <summary>
        /// The key under which the AnalysisList query path is saved in preferences.
        /// </summary>
        private const string ANALYLIST_QUERY_PATH = "{0}_ANALYSIS_LIST_QUERY_PATH";
        /// <summary>
        /// The key under which the evaluation user id is saved in preferences.
        /// </summary>
        private const string EVAL_ACCOUNT_ID = "{0}_EVAL_ACCOUNT_USER_ID";
        /// <summary>
        /// The key under which the evaluation user password is saved in preferences.
        /// </summary>
        private const string EVAL_ACCOUNT_PASSWORD = "{0}_EVAL_ACCOUNT_PASSWORD";
        /// <summary>
        /// The key for the option to show the manage tasks button on the RCM start page.
        /// </summary>
        internal const string SHOW_MANAGE_TASKS = "{0}_MANAGE_TASKS";

        /// <summary>
        /// Created in the constructor before any preference is read, because LoadValues and
        /// SaveValues take the analysis type from this task window.
        /// </summary>
        private StartPageTasks _taskWindow;
		private Beldavia.RCM.Client.AnalysisType _type;

		#region Controls
		private System.ComponentModel.Container components = null;
		private Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;
		private BeldaviaButton buttonTestEvalQuery;
		private BeldaviaButton buttonConfigEvalQuery;
		private TextBox textEvalQueryPath;
		private TextBox textActionReview;
		private BeldaviaButton buttonConfigActionReview;
		private Beldavia.RCM.Controls.SiteMap siteMap1;
        private TextBox textTemplateQuery;
        private BeldaviaButton btnTemplateConfig;
        private TextBox textAnalysisList;
        private BeldaviaButton btnAnalysisList;
        private Label lblEvalQuery;
        private Label lblRecReviewQuery;
        private Label lblTemplateQuery;
        private Label lblAnalysisListQuery;

		#endregion
  
        /// <summary>
        /// Helper object to manage loading and saving preferences.
        /// </summary>
        private Beldavia.Core.Preferences.PreferenceManager _prefManager = new Core.Preferences.PreferenceManager(BeldaviaApplicationContext.Current.User);

        /// <summary>
        /// The collection of RCM preferences currently being managed by this window. 
        /// </summary>
        private PrefCollection _rcmPrefs;
        private CheckBox manageTasksCheckBox;

        /// <summary>
        /// Constructs a new AdminPage.
        /// </summary>
        /// <param name="type">The AnalysisType for which this window is being launched.</param>
        public AdminPage(AnalysisType type)
        {
            _type = type;
			InitializeComponent();
			// The window title and the header text from resources carry a {0} placeholder.
			// Formatting them with the type turns a text like "{0} Administration" into "RCM
			// Administration".
			Text = String.Format(Text, type.ToString());
			beldaviaFormHeader1.HeaderText = String.Format(beldaviaFormHeader1.HeaderText, type.ToString());
			_taskWindow = new StartPageTasks(this, type);			
			   
			siteMap1.AddLink(_taskWindow.AnalysisType.ToString(), String.Format(Beldavia.RCM.UI.Properties.Resources.SITEMAP_DRCM_LINK, _taskWindow.AnalysisType.ToString()));
			siteMap1.AddLink(Beldavia.RCM.UI.Properties.Resources.SITEMAP_ADMIN, String.Format(Beldavia.RCM.UI.Properties.Resources.LINK_ADMIN, type.ToString()));

			// This must run before the LoadValues calls below, since they read from this
			// collection.
			_rcmPrefs = _prefManager.GetPreferences(RCM_PREFERENCES);   
        
            // A missing or unreadable preference comes back as null, so the box is left empty.
            textEvalQueryPath.Text = LoadValues(EVAL_QUERY_PATH);
            textActionReview.Text = LoadValues(ACTION_REVIEW_PATH);
            textTemplateQuery.Text = LoadValues(TEMPLATE_QUERY_PATH);
            textAnalysisList.Text = LoadValues(ANALYLIST_QUERY_PATH);

			// Convert.ToBoolean turns a null string into false, so the option starts unchecked
			// when nothing is saved. A stored value other than "True" or "False" would throw a
			// FormatException here. Setting Checked to true raises CheckedChanged, which saves the
			// value straight back to preferences.
			manageTasksCheckBox.Checked = Convert.ToBoolean(LoadValues(SHOW_MANAGE_TASKS));

			// One handler is shared by the window and its task pane, so F1 in either one opens the
			// same context help.
			HelpEventHandler eh = new HelpEventHandler(AdminPage_HelpRequested);
			HelpRequested += eh;
			_taskWindow.HelpRequested += eh;

			BackColor = Beldavia.Common.Controls.UI.BeldaviaStyle.BeldaviaStyles.LightControlColor;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released here, and only on an explicit Dispose. The base
            // class always runs afterwards.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdminPage));
            this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
            this.siteMap1 = new Beldavia.RCM.Controls.SiteMap();
            this.buttonTestEvalQuery = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.buttonConfigEvalQuery = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.lblEvalQuery = new System.Windows.Forms.Label();
            this.textEvalQueryPath = new System.Windows.Forms.TextBox();
            this.textActionReview = new System.Windows.Forms.TextBox();
            this.buttonConfigActionReview = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.lblRecReviewQuery = new System.Windows.Forms.Label();
            this.textTemplateQuery = new System.Windows.Forms.TextBox();
            this.btnTemplateConfig = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.lblTemplateQuery = new System.Windows.Forms.Label();
            this.textAnalysisList = new System.Windows.Forms.TextBox();
            this.btnAnalysisList = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.lblAnalysisListQuery = new System.Windows.Forms.Label();
            this.manageTasksCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // beldaviaFormHeader1
            // 
            resources.ApplyResources(this.beldaviaFormHeader1, "beldaviaFormHeader1");
            this.beldaviaFormHeader1.HelperText = global::Beldavia.RCM.UI.Properties.Resources.SETUP_FAILURE_BACK_TXT;
            this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
            this.beldaviaFormHeader1.OverrideBeldaviaStyle = true;
            this.beldaviaFormHeader1.TabStop = false;
            // 
            // siteMap1
            // 
            this.siteMap1.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.siteMap1, "siteMap1");
            this.siteMap1.Label = global::Beldavia.RCM.UI.Properties.Resources.SETUP_FAILURE_BACK_TXT;
            this.siteMap1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.siteMap1.LinkColor = System.Drawing.Color.Blue;
            this.siteMap1.Name = "siteMap1";
            this.siteMap1.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // buttonTestEvalQuery
            // 
            this.buttonTestEvalQuery.BackColor = System.Drawing.Color.Transparent;
            this.buttonTestEvalQuery.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.buttonTestEvalQuery, "buttonTestEvalQuery");
            this.buttonTestEvalQuery.ForeColor = System.Drawing.Color.Black;
            this.buttonTestEvalQuery.Name = "buttonTestEvalQuery";
            this.buttonTestEvalQuery.UseVisualStyleBackColor = false;
            this.buttonTestEvalQuery.Click += new System.EventHandler(this.buttonTestEvalQuery_Click);
            // 
            // buttonConfigEvalQuery
            // 
            this.buttonConfigEvalQuery.BackColor = System.Drawing.Color.Transparent;
            this.buttonConfigEvalQuery.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.buttonConfigEvalQuery, "buttonConfigEvalQuery");
            this.buttonConfigEvalQuery.ForeColor = System.Drawing.Color.Black;
            this.buttonConfigEvalQuery.Name = "buttonConfigEvalQuery";
            this.buttonConfigEvalQuery.UseVisualStyleBackColor = false;
            this.buttonConfigEvalQuery.Click += new System.EventHandler(this.buttonConfigEvalQuery_Click);
            // 
            // lblEvalQuery
            // 
            this.lblEvalQuery.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblEvalQuery, "lblEvalQuery");
            this.lblEvalQuery.Name = "lblEvalQuery";
            this.lblEvalQuery.Click += new System.EventHandler(this.lblEvalQuery_Click);
            // 
            // textEvalQueryPath
            // 
            this.textEvalQueryPath.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textEvalQueryPath, "textEvalQueryPath");
            this.textEvalQueryPath.Name = "textEvalQueryPath";
            this.textEvalQueryPath.TextChanged += new System.EventHandler(this.textEvalQueryPath_TextChanged);
            // 
            // textActionReview
            // 
            this.textActionReview.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textActionReview, "textActionReview");
            this.textActionReview.Name = "textActionReview";
            this.textActionReview.TextChanged += new System.EventHandler(this.textActionReview_TextChanged);
            // 
            // buttonConfigActionReview
            // 
            this.buttonConfigActionReview.BackColor = System.Drawing.Color.Transparent;
            this.buttonConfigActionReview.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.buttonConfigActionReview, "buttonConfigActionReview");
            this.buttonConfigActionReview.ForeColor = System.Drawing.Color.Black;
            this.buttonConfigActionReview.Name = "buttonConfigActionReview";
            this.buttonConfigActionReview.UseVisualStyleBackColor = false;
            this.buttonConfigActionReview.Click += new System.EventHandler(this.buttonConfigActionReview_Click);
            // 
            // lblRecReviewQuery
            // 
            this.lblRecReviewQuery.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblRecReviewQuery, "lblRecReviewQuery");
            this.lblRecReviewQuery.Name = "lblRecReviewQuery";
            this.lblRecReviewQuery.Click += new System.EventHandler(this.lblRecReviewQuery_Click);
            // 
            // textTemplateQuery
            // 
            this.textTemplateQuery.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textTemplateQuery, "textTemplateQuery");
            this.textTemplateQuery.Name = "textTemplateQuery";
            this.textTemplateQuery.TextChanged += new System.EventHandler(this.textTemplateQuery_TextChanged);
            // 
            // btnTemplateConfig
            // 
            this.btnTemplateConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnTemplateConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnTemplateConfig, "btnTemplateConfig");
            this.btnTemplateConfig.ForeColor = System.Drawing.Color.Black;
            this.btnTemplateConfig.Name = "btnTemplateConfig";
            this.btnTemplateConfig.UseVisualStyleBackColor = false;
            this.btnTemplateConfig.Click += new System.EventHandler(this.btnTemplateConfig_Click);
            // 
            // lblTemplateQuery
            // 
            this.lblTemplateQuery.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTemplateQuery, "lblTemplateQuery");
            this.lblTemplateQuery.Name = "lblTemplateQuery";
            this.lblTemplateQuery.Click += new System.EventHandler(this.lblTemplateQuery_Click);
            // 
            // textAnalysisList
            // 
            this.textAnalysisList.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textAnalysisList, "textAnalysisList");
            this.textAnalysisList.Name = "textAnalysisList";
            this.textAnalysisList.TextChanged += new System.EventHandler(this.textAnalysisList_TextChanged);
            // 
            // btnAnalysisList
            // 
            this.btnAnalysisList.BackColor = System.Drawing.Color.Transparent;
            this.btnAnalysisList.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnAnalysisList, "btnAnalysisList");
            this.btnAnalysisList.ForeColor = System.Drawing.Color.Black;
            this.btnAnalysisList.Name = "btnAnalysisList";
            this.btnAnalysisList.UseVisualStyleBackColor = false;
            this.btnAnalysisList.Click += new System.EventHandler(this.btnAnalysisList_Click);
            // 
            // lblAnalysisListQuery
            // 
            this.lblAnalysisListQuery.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblAnalysisListQuery, "lblAnalysisListQuery");
            this.lblAnalysisListQuery.Name = "lblAnalysisListQuery";
            this.lblAnalysisListQuery.Click += new System.EventHandler(this.btnAnalysisList_Click);
            // 
            // manageTasksCheckBox
            // 
            resources.ApplyResources(this.manageTasksCheckBox, "manageTasksCheckBox");
            this.manageTasksCheckBox.Name = "manageTasksCheckBox";
            this.manageTasksCheckBox.UseVisualStyleBackColor = true;
            this.manageTasksCheckBox.CheckedChanged += new System.EventHandler(this.manageTasksCheckBox_CheckedChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.manageTasksCheckBox);
            this.Controls.Add(this.textAnalysisList);
            this.Controls.Add(this.textTemplateQuery);
            this.Controls.Add(this.beldaviaFormHeader1);
            this.Controls.Add(this.textActionReview);
            this.Controls.Add(this.textEvalQueryPath);
            this.Controls.Add(this.btnAnalysisList);
            this.Controls.Add(this.lblAnalysisListQuery);
            this.Controls.Add(this.btnTemplateConfig);
            this.Controls.Add(this.lblTemplateQuery);
            this.Controls.Add(this.siteMap1);
            this.Controls.Add(this.buttonConfigActionReview);
            this.Controls.Add(this.lblRecReviewQuery);
            this.Controls.Add(this.buttonTestEvalQuery);
            this.Controls.Add(this.buttonConfigEvalQuery);
            this.Controls.Add(this.lblEvalQuery);
            this.Name = "AdminPage";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region FrameworkWindow override functions
        /// <summary>
        /// Gives the framework the start-page task pane that was built for this analysis type.
        /// </summary>
        protected override TaskWindow GetTaskWindow()
        {
            return _taskWindow;
        }

        /// <summary>
        /// Returns true for both help menu items, which marks them as handled. If the type is
        /// neither RCM nor FMEA, those items still count as handled but no help opens. Every other
        /// item returns false so that the framework can deal with it.
        /// </summary>
        protected override bool MenuItemClicked(FrameworkMenuItems clickedItem)
        {
            switch (clickedItem)
            {
                case FrameworkMenuItems.Help_Contents:
                    {
						if (_taskWindow.AnalysisType == AnalysisType.RCM)
							ShowHelp(HelpNavigator.Topic, Beldavia.RCM.UI.Properties.Resources.FRAMEWORK_HELP_RCM);
						else if (_taskWindow.AnalysisType == AnalysisType.FMEA)
							ShowHelp(HelpNavigator.Topic, Beldavia.RCM.UI.Properties.Resources.FRAMEWORK_HELP_FMEA);
                    }
                    return true;
                case FrameworkMenuItems.Help_Index:
					{
						if (_taskWindow.AnalysisType == AnalysisType.RCM)
							ShowHelp(HelpNavigator.Index, Beldavia.RCM.UI.Properties.Resources.FRAMEWORK_HELP_RCM);
						else if (_taskWindow.AnalysisType == AnalysisType.FMEA)
							ShowHelp(HelpNavigator.Index, Beldavia.RCM.UI.Properties.Resources.FRAMEWORK_HELP_FMEA);
					}
					return true;

                default:
                    break;
            }
            return false;
        }

		/// <summary>
		/// Marking the event handled stops the request from going on to parent controls.
		/// </summary>
		private void AdminPage_HelpRequested(object sender, HelpEventArgs e)
		{
			ShowContextHelp();
			e.Handled = true;
		}
        #endregion
		
        #region Private methods
		/// <summary>
		/// Opens the admin page topic that matches the analysis type. Any other type opens nothing.
		/// </summary>
		private void ShowContextHelp()
		{
			if (_taskWindow.AnalysisType == AnalysisType.RCM)
				ShowHelp(HelpNavigator.Topic, Beldavia.RCM.UI.Properties.Resources.ADMINPAGE_HELP_TOPIC);
			else if (_taskWindow.AnalysisType == AnalysisType.FMEA)
				ShowHelp(HelpNavigator.Topic, Beldavia.RCM.UI.Properties.Resources.ADMINPAGE_HELP_TOPIC_FMEA);
		}

        /// <summary>
        /// The help file is downloaded when it is not present locally, so the first request may
        /// wait on that download. Help.ShowHelp is then given the same path, whether or not the
        /// download succeeded.
        /// </summary>
        private void ShowHelp(HelpNavigator type, string topic)
        {
            string strFileUrl = Beldavia.RCM.UI.Properties.Resources.HELP_PATH;
            if (!File.Exists(strFileUrl))
            {
                BeldaviaApplicationContext.Current.DownloadFile(strFileUrl);
            }
            Help.ShowHelp(this, strFileUrl, type, topic);
        }
        #endregion

        #region Button event handlers
        /// <summary>
        /// Event handler for the configure eval query button. Opens the query configuration form for queries of 
        /// the eval query's type, then if an item is selected and clicked, sets the eval query's path to the 
        /// clicked item's paths and saves that value to prefs.
        /// </summary>
        /// <param name="sender">Required parameter from the event hanler; not used.</param>
        /// <param name="e">Required parameter from the event hanler; not used.</param>
        private void buttonConfigEvalQuery_Click(object sender, EventArgs e)
        {
            // Configure the eval query
			QueryConfigForm configForm = new QueryConfigForm(BeldaviaApplicationContext.Current.User, _taskWindow.AnalysisType.ToString());
            // The dialog is preselected with the label's caption, not with the path shown in the
            // text box.
            configForm.QueryToSelect = lblEvalQuery.Text;
            if (configForm.ShowDialog() == DialogResult.OK)
            {
                // If the configuration was sucessful, update the textbox and save prefs
                textEvalQueryPath.Text = configForm.QueryPath;
                // The value is saved only when the dialog returns OK. Cancelling leaves both the
                // text box and the stored preference as they were.
                SaveValues(EVAL_QUERY_PATH, configForm.QueryPath);
            }
        }

        /// <summary>
        /// Gets a value stored under the specified key in the RCM preferences service.
        /// </summary>
        /// <param name="name">The preferences "key" name to use to retreive the value from preferences.</param>
        /// <returns>The loaded value.</returns>
        private string LoadValues(string name)
        {
            // Format the name
            name = String.Format(name, _taskWindow.AnalysisType.ToString());
            // Any failure while reading, including a missing key, ends in null rather than an
            // exception. Callers must therefore expect null.
            try
            {
                // Return the value
                Pref recall = _rcmPrefs[RCM_PREFERENCES, name];
                // Throws if no preference exists for the key, and the catch below then turns that
                // into null.
                return recall.Value.ToString();
            }
            catch (Exception)
            {
                // Some error: no preference or not found. Just return null
                return null;
            }
        }

        /// <summary>
        /// Saves a value to preferences.
        /// </summary>
        /// <param name="name">The preference "key" name to save with this value.</param>
        /// <param name="val">The value to be saved.</param>
        private void SaveValues(string name, string val)
        {
            // Format the name
            name = String.Format(name, _taskWindow.AnalysisType.ToString());
            // Unlike LoadValues, this path relies on the indexer returning null for a missing key,
            // and it has no try/catch around it.
            Pref pref = _rcmPrefs[RCM_PREFERENCES, name];
            // A first save for a key creates the entry, typed as a string. Later saves overwrite
            // its value.
            if (pref == null)
            {
                // No such preference... Add a new string preference to the collection.
                pref = new Pref(RCM_PREFERENCES, name, val);
                pref.Type = Core.Preferences.DataClasses.PreferenceTypes.String;
                // The key is formatted above, before insertion, so an entry is stored as
                // "RCM_EVAL_QUERY_PATH" and never as the raw pattern.
                _rcmPrefs.Insert(pref);
            }
            else
            {
                // set the value if already found in pref store.
                pref.Value = val;
            }
            // Save preferences
            _rcmPrefs.Update();
        }

        /// <summary>
        /// Called when the TestEvalQuery button is clicked, call review eval query to make sure it is an aggregated query.
        /// </summary>		
        /// <param name="sender">Required parameter; not used.</param>
        /// <param name="e">Required parameter; not used.</param>
        private void buttonTestEvalQuery_Click(object sender, EventArgs e)
        {
            // Load up the cataloge manager and get the query item
            CatalogManager _catalogManager = new CatalogManager(BeldaviaApplicationContext.Current.User);
            // The check uses whatever is in the text box at that moment, even if that text was
            // never saved.
            CatalogItem query = _catalogManager.FindItemByPath(textEvalQueryPath.Text);

            // Do some sanity checking
            if (query == null || query.Type != CatalogItemType.Query)
            {
                // Covers both a path that does not resolve and a catalog item that is something
                // other than a query.
                BeldaviaMsgBox.Show(Beldavia.RCM.UI.Properties.Resources.NOT_A_QUERY, Beldavia.RCM.UI.Properties.Resources.QUERY_MB_HEADER);
                return;
            }

            // Get the queryString
            string queryString = query.Properties.FindItem("Query Source").Value.ToString();

            // Get our regex to make sure it is not malformed
            Regex re = new Regex(@"^\s*SELECT\sCount.+Sum.+\?.+:s.+\?.+:d.+$", RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);

            // Run it
            Match m = re.Match(queryString);

            // Take action: if applicable
            if (m.Length == 0)
            {
                // Configure the string
                string message = Beldavia.RCM.UI.Properties.Resources.NOT_MATCHING_QUERY + "\n" + queryString;

                // Give back the data to the user
                BeldaviaMsgBox.Show(message, Beldavia.RCM.UI.Properties.Resources.QUERY_MB_HEADER);
                // The rejected query text is shown together with the message, so the administrator
                // can see what failed.
                return;
            }

            // Otherwise: success... query is okay.
            BeldaviaMsgBox.Show(Beldavia.RCM.UI.Properties.Resources.QUERY_OK, Beldavia.RCM.UI.Properties.Resources.QUERY_MB_HEADER);
        }

        /// <summary>
        /// Event handler for the configure recommended review query, displays the query config form for queries
        /// of type the reccommended review query, then stores the value to preferences, and sets the recommend
        /// review query to the clicked item with selected.
        /// </summary>
        /// <param name="sender">Required parameter from the event hanler; not used.</param>
        /// <param name="e">Required parameter from the event hanler; not used.</param>
        private void buttonConfigActionReview_Click(object sender, EventArgs e)
        {
            // Configure the action review query
			QueryConfigForm configForm = new QueryConfigForm(BeldaviaApplicationContext.Current.User, _taskWindow.AnalysisType.ToString());
            // Same flow as the eval query. The path is stored under ACTION_REVIEW_PATH, and only
            // after OK.
            configForm.QueryToSelect = lblRecReviewQuery.Text;
            if (configForm.ShowDialog() == DialogResult.OK)
            {
                // If the configuration was sucessful, update the textbox and save prefs
                textActionReview.Text = configForm.QueryPath;
                SaveValues(ACTION_REVIEW_PATH, configForm.QueryPath);

            }
        }

        /// <summary>
        /// Template query selector. The path is saved under TEMPLATE_QUERY_PATH when the dialog
        /// returns OK.
        /// </summary>
        private void btnTemplateConfig_Click(object sender, EventArgs e)
        {
            // Configure the Template query
			QueryConfigForm configForm = new QueryConfigForm(BeldaviaApplicationContext.Current.User, _taskWindow.AnalysisType.ToString());
            configForm.QueryToSelect = lblTemplateQuery.Text;
            if (configForm.ShowDialog() == DialogResult.OK)
            {
                // If the configuration was sucessful, update the textbox and save prefs
                textTemplateQuery.Text = configForm.QueryPath;
                SaveValues(TEMPLATE_QUERY_PATH, configForm.QueryPath);
            }
        }

        /// <summary>
        /// Event handler for the AnalysisList query button. Opens the query configuration form for queries of 
        /// the AnalysisListQuery's type, then if an item is selected and clicked, sets the 
        /// AnalysisListQuery's path to the clicked item's paths and saves that value to prefs.
        /// </summary>
        /// <param name="sender">Required parameter from the event hanler; not used.</param>
        /// <param name="e">Required parameter from the event hanler; not used.</param>
        private void btnAnalysisList_Click(object sender, EventArgs e)
        {
            // Configure the AnalysisList query
			QueryConfigForm configForm = new QueryConfigForm(BeldaviaApplicationContext.Current.User, _taskWindow.AnalysisType.ToString());
            // This handler is also wired to clicks on the analysis list label, so clicking that
            // label opens the same dialog.
            configForm.QueryToSelect = lblAnalysisListQuery.Text;
            if (configForm.ShowDialog() == DialogResult.OK)
            {
                // If the configuration was sucessful, update the textbox and save prefs
                textAnalysisList.Text = configForm.QueryPath;
                SaveValues(ANALYLIST_QUERY_PATH, configForm.QueryPath);
            }
        }
		
		/// <summary>
		/// Event handler for the option to show the managed tasks button on the start page.
		/// </summary>
		/// <param name="sender">Required parameter from the event handler; not used.</param>
		/// <param name="e">Required parameter from the event hanler; not used.</param>
		private void manageTasksCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Saved as "True" or "False", which is the form Convert.ToBoolean reads back in the
			// constructor. This also runs when the constructor sets the initial state.
			SaveValues(SHOW_MANAGE_TASKS, manageTasksCheckBox.Checked.ToString());
		}
        #endregion

        #region Event handlers for text/label changes
        /// <summary>
        /// Event handler for the eval account user's id text changes: does nothing.
        /// </summary>
        /// <param name="sender">Required, required, but unused parameter from the interface.</param>
        /// <param name="e">Required, required, but unused parameter from the interface.</param>
        private void textEvaluationUserID_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Event handler for the AnalysisList text changes: does nothing.
        /// </summary>
        /// <param name="sender">Required, required, but unused parameter from the interface.</param>
        /// <param name="e">Required, required, but unused parameter from the interface.</param>
        private void textAnalysisList_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Event handler for the TemplateQuery text changes: does nothing.
        /// </summary>
        /// <param name="sender">Required, required, but unused parameter from the interface.</param>
        /// <param name="e">Required, required, but unused parameter from the interface.</param>
        private void textTemplateQuery_TextChanged(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// Event handler for the ActionReview text changes: does nothing.
        /// </summary>
        /// <param name="sender">Required, required, but unused parameter from the interface.</param>
        /// <param name="e">Required, required, but unused parameter from the interface.</param>
        private void textActionReview_TextChanged(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// Event handler for the EvalQuery text changes: does nothing.
        /// </summary>
        /// <param name="sender">Required, required, but unused parameter from the interface.</param>
        /// <param name="e">Required, required, but unused parameter from the interface.</param>
        private void textEvalQueryPath_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Event handler for clicks on the EvaluationUserAccount label: does nothing.
        /// </summary>
        /// <param name="sender">Required, required, but unused parameter from the interface.</param>
        /// <param name="e">Required, required, but unused parameter from the interface.</param>
        private void lblEvaluationUserAccount_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Event handler for clicks on the TemplateQuery label: does nothing.
        /// </summary>
        /// <param name="sender">Required, required, but unused parameter from the interface.</param>
        /// <param name="e">Required, required, but unused parameter from the interface.</param>
        private void lblTemplateQuery_Click(object sender, EventArgs e)
        {
      
        }

        /// <summary>
        /// Event handler for clicks on the RecReview label: does nothing.
        /// </summary>
        /// <param name="sender">Required, required, but unused parameter from the interface.</param>
        /// <param name="e">Required, required, but unused parameter from the interface.</param>
        private void lblRecReviewQuery_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Event handler for clicks on the EvalQuery label: does nothing.
        /// </summary>
        /// <param name="sender">Required, required, but unused parameter from the interface.</param>
        /// <param name="e">Required, required, but unused parameter from the interface.</param>
        private void lblEvalQuery_Click(object sender, EventArgs e)
        {
          
        }
        #endregion
    }
}
