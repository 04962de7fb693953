/*
 * Lists the saved templates for one AnalysisType (RCM or FMEA) in a result grid and acts on the
 * selected row. On page entry it builds the site map and reads a saved-query path from the user's
 * RCM preferences. It then runs that query in the grid. The grid's query and focus events switch
 * the task pane's Template, Edit and Delete items on or off. The Load, Edit and Delete actions
 * each read the selected row's template entity key and stop when it is 0. Load and Edit navigate
 * to another page, and Delete removes the template and reruns the query.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraNavBar;

using Beldavia.Core.DataManager;
using Beldavia.Core.Logger;
using Beldavia.Core.Metadata;
using Beldavia.Core.Preferences;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Registry;
using Beldavia.Registry.ResultGrid;
using Beldavia.Registry.Framework;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.SendTo;
using Beldavia.Registry.Grids.Common;
using Beldavia.Common.AppObj;
using Beldavia.Common.Exception.UI;
using RCM_Res = Beldavia.RCM.UI.Properties.Resources;
using Beldavia.RCM.Client;

namespace Beldavia.RCM.UI
{
    /// <summary>
    /// Window that loads a list of all templates.
    /// </summary>
    public class LoadTemplateForm : ChildFrameworkWindow
    {
        #region Constants

        private const string RCM_PREFERENCES = "RCM_PREFERENCES";
        /// <summary>
        /// Formatted with the analysis type name, for example "RCM_TEMPLATE_QUERY_PATH", to pick
        /// the preference that holds the saved query path.
        /// </summary>
        private const string TEMPLATE_QUERY_PATH = "{0}_TEMPLATE_QUERY_PATH";
        /// <summary>
        /// Grid column whose value is the selected template's entity key.
        /// </summary>
        private const string TEMPLATE_ENTY_KEY = "[MI_RCMTMPLT].ENTY_KEY";
        /// <summary>
        /// Formatted with the key and family key of the template's first predecessor entity in
        /// EditTemplate.
        /// </summary>
        private const string RECORD_MANAGER_URL = "beldavia://Registry/RecordManager?EntityKey={0}&FamilyKey={1}";

        #endregion

        #region Private Fields

        private ResultGridControl resultGridControl1;
        private Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;
        private System.ComponentModel.IContainer components;
        private Beldavia.RCM.Controls.SiteMap siteMap1;
        private ApplicationUser _user;
        /// <summary>
        /// Chooses which help files ShowContextHelp and MenuItemClicked open.
        /// </summary>
        private AnalysisType _type;
        private StartPageTasks _taskWindow;
        private MetadataReader _metadata;
        /// <summary>
        /// Set on each page entry and reused by DeleteTemplate to rerun the query; empty when the
        /// preference could not be read.
        /// </summary>
        private string _queryPath;
        /// <summary>
        /// URL of the last page entry, passed to the Send To menu.
        /// </summary>
        private string _url = string.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// Parameterized constructor for FMEATemplate form.
        /// </summary>
        /// <param name="type">AnalysisType - RCM or FMEA</param>
        public LoadTemplateForm(AnalysisType type)
        {
            _type = type;
            InitializeComponent();
            this.siteMap1.Label = RCM_Res.DELETE_ACTION_DELETE_TXT;
            // Any {0} placeholder in the resource text is filled with the type name, so an RCM
            // form gets "RCM" in its title, header and helper text.
            this.Text = string.Format(this.Text, type.ToString());
            this.beldaviaFormHeader1.HeaderText = string.Format(this.beldaviaFormHeader1.HeaderText, type.ToString());
            this.beldaviaFormHeader1.HelperText = string.Format(this.beldaviaFormHeader1.HelperText, type.ToString());

            _user = BeldaviaApplicationContext.Current.User;
            _metadata = MetadataReader.CreateInstance(_user);
            // The task window is built for this form and type; its items are switched on and off
            // by the grid handlers below.
            _taskWindow = new StartPageTasks(this, type);
            _taskWindow.TemplateTasksSetup();
            
            _taskWindow.OnSendToClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(_taskWindow_OnSendToClicked);
            _taskWindow.OnHelpClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(_taskWindow_OnHelpClicked);
             

            #region Subscribe Events
            // Page entry starts the query, and these grid events keep the task items in step with
            // the results.
            this.PageEnterEvent += new PageEnterEventHandler(LoadTemplateForm_PageEnterEvent);
            this.resultGridControl1.NoRecordsReturned += new EventHandler(resultGridControl1_NoRecordsReturned);
            this.resultGridControl1.QueryError += new QueryErrorEventHandler(resultGridControl1_QueryError);
            this.resultGridControl1.QueryFinished += new EventHandler(resultGridControl1_QueryFinished);
            this.resultGridControl1.QueryStarted += new EventHandler(resultGridControl1_QueryStarted);
            this.resultGridControl1.QueryStopped += new EventHandler(resultGridControl1_QueryStopped);
            this.resultGridControl1.FocusedRowChanged += new FocusedRowChangedEventHandler(resultGridControl1_FocusedRowChanged);
            #endregion

        }

        void resultGridControl1_FocusedRowChanged(object sender, FocusedRowEventArgs e)
        {
            // A negative row index means no data row is focused, so the task state is left as it
            // is.
            if (e.RowIndex < 0)
                return;

            Entity entity = this.resultGridControl1.GetEntity(e.RowIndex);

            // The Template item is enabled only when the focused template is an analysis template;
            // a null entity leaves it unchanged.
            if (entity != null)
                if (IsAnalysis(entity))
                    this._taskWindow.navBarItemTemplate.Enabled = true;
                else
                    this._taskWindow.navBarItemTemplate.Enabled = false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Uses the URL provided to navigate to the appropriate RCM Explorer page.
        /// </summary>
        public void LoadTemplate()
        {
            // GetSelectedEntityKey returns 0 when no row is selected, so every action stops
            // without doing anything.
            long entityKey = this.GetSelectedEntityKey();

            if (entityKey == 0)
            {
                return;
            }

            string finalUrl = "beldavia://RCM/Explorer?TemplateKey=" + entityKey;

            BeldaviaApplicationContext.Current.Navigate(finalUrl);
        }

        public void EditTemplate()
        {
            long entityKey = this.GetSelectedEntityKey();

            if (entityKey == 0)
            {
                return;
            }

            MetadataReader _metadata = Beldavia.Core.Metadata.MetadataReader.CreateInstance(_user);

            Entity entity = Entity.ExistingEntity(_user, entityKey);
            // Predecessors are loaded so that the first one can be opened in the Record Manager;
            // indexing [0] requires the template to have at least one.
            entity.LoadPredecessorRelationships(true);
            EntityCollection collection = entity.PredecessorRelationships.PredecessorCollection();
            Entity hst = collection[0];

            string url = string.Format(RECORD_MANAGER_URL, hst.Key, hst.Family.Key);
            BeldaviaApplicationContext.Current.Navigate(url);
        }

        public void DeleteTemplate()
        {
            long entityKey = this.GetSelectedEntityKey();

            if (entityKey == 0)
            {
                return;
            }

            // Yes/No confirmation whose width comes from a resource object cast to int; only the
            // Primary answer deletes.
            BeldaviaMsgBoxButton result = BeldaviaMsgBox.Show(RCM_Res.TEMPLATE_DELETE_CONFIRMATION,
                RCM_Res.TEMPLATE_DELETE_CONFIRMATION_HEADER, BeldaviaMsgBoxButtons.YesNo,
                BeldaviaMsgBoxIcon.Question, (int)RCM_Res.ResourceManager.GetObject("MSG_BOX_WIDTH"), BeldaviaMsgBoxButton.Primary);

            if (result == BeldaviaMsgBoxButton.Primary)
            {
                Entity template = Entity.ExistingEntity(_user, entityKey);
                template.LoadPredecessorRelationships(false);

                try
                {
                    // The first predecessor through the "MIR_HSTMPLT" relationship decides the
                    // node type, which RCMTemplate needs to delete the template.
                    Entity defaultTemplate =
                        template.PredecessorRelationships.Find(RelationshipProperty.RELATIONSHIP_FAMILY_KEY, "MIR_HSTMPLT").PredecessorCollection()[0];
                    NodeType nodeType = Beldavia.RCM.Client.RCMTemplate.GetType(defaultTemplate.Family as EntityFamily);
                    RCMTemplate rcmTemplate = new RCMTemplate(new EntitySession(_user), entityKey, nodeType);
                    rcmTemplate.Delete(); 
                }
                catch
                {
                    // If any step above throws, for example because that relationship is not
                    // found, the template entity itself is marked for delete and saved.
                    template.MarkForDelete(Beldavia.Core.DataManager.DataClasses.EntityDeleteAction.Delete);
                    template.Update();
                }
                // The grid is cleared and the same saved query reruns; tasks stay disabled until
                // QueryFinished enables them again.
                this.resultGridControl1.ClearResults();
                this.resultGridControl1.OpenSavedQuery(_queryPath);
                this._taskWindow.DisableTasks();
            }
        }

        #endregion

        #region Event Handlers

        private void LoadTemplateForm_PageEnterEvent(object sender, string url)
        {
            _url = url;
            this.siteMap1.Clear();
            this.siteMap1.Text = RCM_Res.SITEMAP_TEXT;
            // The site map reads "<type>" then "Templates", with the second link pointing back to
            // this page.
            this.siteMap1.AddLink(this._taskWindow.AnalysisType.ToString(), string.Format(RCM_Res.SITEMAP_DRCM_LINK, this._taskWindow.AnalysisType.ToString()));
            this.siteMap1.AddLink(RCM_Res.TEMPLATES, url);

            _queryPath = GetQueryPath();

            // With no query path the grid is never queried, so no query event enables the tasks.
            if (_queryPath != string.Empty)
            {
                Command command = new Command(_user);
                // Single quotes are doubled so a path containing a quote stays inside the quoted
                // literal.
                command.CommandText = "(! '" + _queryPath.Replace("'", "''") + "')";
                command.Parameters.Generate();
                FieldValueParameter templateTypeParameter = command.Parameters.FindItem("TemplateType") as FieldValueParameter;

                this.resultGridControl1.User = _user;
                // The grid's top panel is shown only when the saved query declares parameters.
                if (command.Parameters.Count > 0)
                {
                    this.resultGridControl1.ShowTopPanel = true;
                }

                this.resultGridControl1.OpenSavedQuery(_queryPath);
            }
        }

        /// <summary>
        /// F1 opens the templates help topic, and the event is marked handled.
        /// </summary>
        private void LoadTemplateForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.ShowContextHelp();

            hlpevent.Handled = true;
        }

        /// <summary>
        /// Returns true for the two help items, which open the topic or the index of the type's
        /// framework help; any other item returns false.
        /// </summary>
        protected override bool MenuItemClicked(Beldavia.Registry.Framework.FrameworkMenuItems clickedItem)
        {
            switch (clickedItem)
            {
                case FrameworkMenuItems.WindowHelp:
                    if (this._type == AnalysisType.RCM)
                    {
                        this.ShowHelp(HelpNavigator.Topic, RCM_Res.FRAMEWORK_HELP_RCM);
                    }

                    if (this._type == AnalysisType.FMEA)
                    {
                        this.ShowHelp(HelpNavigator.Topic, RCM_Res.FRAMEWORK_HELP_FMEA);
                    }
                    return true;
                case FrameworkMenuItems.TaskbarHelp:
                    if (this._type == AnalysisType.RCM)
                    {
                        this.ShowHelp(HelpNavigator.Index, RCM_Res.FRAMEWORK_HELP_RCM);
                    }

                    if (this._type == AnalysisType.FMEA)
                    {
                        this.ShowHelp(HelpNavigator.Index, RCM_Res.FRAMEWORK_HELP_FMEA);
                    }
                    return true;
            }

            return false;

        }

        /// <summary>
        /// Shows a context sensitive help window based on the window the user is in.
        /// </summary>
        private void ShowContextHelp()
        {
            if (this._type == AnalysisType.RCM)
            {
                this.ShowHelp(HelpNavigator.Topic, RCM_Res.TEMPLATES_HELP_RCM);
            }

            if (this._type == AnalysisType.FMEA)
            {
                this.ShowHelp(HelpNavigator.Topic, RCM_Res.TEMPLATES_HELP_FMEA);
            }
        }

        private void ShowHelp(HelpNavigator type, string topic)
        {
            // The help file is downloaded first if it is not present at its path.
            string fwHelpFilePath = RCM_Res.HELP_PATH;

            if (!File.Exists(fwHelpFilePath))
                BeldaviaApplicationContext.Current.DownloadFile(fwHelpFilePath);

            Help.ShowHelp(this, fwHelpFilePath, type, topic);
        }

        private void resultGridControl1_QueryFinished(object sender, EventArgs e)
        {
            // Tasks are enabled first, then narrowed by what the results contain.
            this._taskWindow.EnableTasks();

            // The Template item follows only the first row, not the focused row; Edit and Delete
            // are enabled whenever any row exists.
            if (this.resultGridControl1.Rowset.Rows.Count > 0)
            {
                Entity Entity = this.resultGridControl1.Rowset.GetDataRecord(0, 0) as Entity;
                if (Entity != null)
                {
                    if (IsAnalysis(Entity))
                    {
                        this._taskWindow.navBarItemTemplate.Enabled = true;
                    }
                    else
                    {
                        this._taskWindow.navBarItemTemplate.Enabled = false;
                    }
                }
                this._taskWindow.navBarItemEditTemplate.Enabled = true;
                this._taskWindow.navBarItemDeleteTemplate.Enabled = true;
            }
            else
            {
                this._taskWindow.navBarItemEditTemplate.Enabled = false;
                this._taskWindow.navBarItemDeleteTemplate.Enabled = false;
            }
        }

        /// <summary>
        /// A template counts as an analysis template when its template-type field holds the ID of
        /// the MI_RCMANALY family; null returns false.
        /// </summary>
        private bool IsAnalysis(Entity templateEntity)
        {
            if (templateEntity == null)
                return false;
            
            Family _AnalysisFamily = _metadata.EntityFamilies.FindItem("MI_RCMANALY");

            return _AnalysisFamily.ID == templateEntity.Fields["MI_TM000000_TEMP_TYPE_C"].Value.ToString();
        }


        private void resultGridControl1_QueryStarted(object sender, EventArgs e)
        {

        }

        private void resultGridControl1_QueryStopped(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disables the template tasks when no records are returned.
        /// </summary>
        /// <param name="sender">Object that called this method.</param>
        /// <param name="e">Empty EventArgs object.</param>
        private void resultGridControl1_NoRecordsReturned(object sender, EventArgs e)
        {
            // All three template actions depend on a selected row, so none stays enabled when the
            // grid is empty.
            this._taskWindow.navBarItemTemplate.Enabled = false;
            this._taskWindow.navBarItemEditTemplate.Enabled = false;
            this._taskWindow.navBarItemDeleteTemplate.Enabled = false;
        }

        /// <summary>
        /// Displays a message if the query returns an error
        /// </summary>
        /// <param name="ex"></param>
        private void resultGridControl1_QueryError(object sender, System.Exception ex)
        {
            // A failed query is treated like an empty result, which disables the tasks before the
            // modal error dialog shows the exception.
            resultGridControl1_NoRecordsReturned(null, new EventArgs());

            ErrorDialog Dialog = new ErrorDialog();
            Dialog.Exception = ex;
            Dialog.ShowDialog();
        }

        #endregion

        #region Other Private Methods

        /// <summary>
        /// Returns an instance of <see cref="TaskWindow"/> out for the StartPage.
        /// </summary>
        /// <returns>The TaskWindow for this instance of StartPage.</returns>
        protected override TaskWindow GetTaskWindow()
        {
            // Hands the framework the task window built in the constructor.
            return _taskWindow;
        }

        /// <summary>
        /// Build a query string associated with the passed in analysis type.
        /// </summary>
        /// <returns>A query string which details the way to get data.</returns>
        private string GetQueryPath()
        {
            // Reads the RCM_PREFERENCES collection and, within it, the key for this type, for
            // example "FMEA_TEMPLATE_QUERY_PATH".
            PreferenceManager preferenceManager = new PreferenceManager(_user);
            PreferenceCollection preferenceCollection = null;

            try
            {                
                preferenceCollection = preferenceManager.GetPreferences(LoadTemplateForm.RCM_PREFERENCES);
                Preference templatePath = preferenceCollection[LoadTemplateForm.RCM_PREFERENCES,
                    string.Format(LoadTemplateForm.TEMPLATE_QUERY_PATH, this._taskWindow.AnalysisType.ToString())];

                return templatePath.Value.ToString();
            }
            catch (Exception e)
            {
                // Any failure, including a missing preference, yields an empty path, which makes
                // the page entry skip the query.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the selected entity key from the <see cref="ResultGridControl"/>.
        /// </summary>
        /// <returns>The entity key.</returns>
        private long GetSelectedEntityKey()
        {
            // The grid has AllowMultiSelect off, so the first selected row is the only one.
            RowsetRow[] selectedRows = this.resultGridControl1.GetSelectedRowsets();
            if (selectedRows == null)
            {
                return 0L;
            }
            return Convert.ToInt64(selectedRows[0].GetValue(LoadTemplateForm.TEMPLATE_ENTY_KEY));
        }

        #endregion

        #region Windows Forms Designer Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadTemplateForm));
            this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
            this.siteMap1 = new Beldavia.RCM.Controls.SiteMap();
            this.resultGridControl1 = new Beldavia.Registry.ResultGrid.ResultGridControl();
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
            this.siteMap1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.siteMap1.LinkColor = System.Drawing.Color.Blue;
            this.siteMap1.Name = "siteMap1";
            this.siteMap1.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // resultGridControl1
            // 
            this.resultGridControl1.AllowMultiSelect = false;
            resources.ApplyResources(this.resultGridControl1, "resultGridControl1");
            this.resultGridControl1.CommandText = "";
            this.resultGridControl1.Name = "resultGridControl1";
            this.resultGridControl1.OverrideBeldaviaStyle = false;
            this.resultGridControl1.PrintFooter = "";
            this.resultGridControl1.PrintHeader = "";
            this.resultGridControl1.RowsetMode = Beldavia.Core.DataManager.RowsetMode.Full;
            this.resultGridControl1.Url = null;
            // 
            // LoadTemplateForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.resultGridControl1);
            this.Controls.Add(this.beldaviaFormHeader1);
            this.Controls.Add(this.siteMap1);
            this.Name = "LoadTemplateForm";
            this.OverrideBeldaviaStyle = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LoadTemplateForm_HelpRequested);
            this.ResumeLayout(false);

        }

        #endregion

        private void _taskWindow_OnSendToClicked(object sender, NavBarLinkEventArgs e)
        {
            // The cursor position is converted to nav bar client coordinates, then X is pinned 10
            // pixels inside the right edge so the menu opens at the cursor's height near that
            // edge.
            Point pos = Control.MousePosition;
            pos = ((NavBarControl)sender).PointToClient(pos);
            pos.X = ((NavBarControl)sender).Width - 10;
            SendTo((NavBarControl)sender, pos);
        }

        private void SendTo(NavBarControl tasks, Point pos)
        {
            // The Send To title joins the type and a resource text, for example "RCM " followed by
            // LOAD_TEMPLATE.
            SendToManager.ShowMenu(tasks, pos, BeldaviaApplicationContext.Current.User, _url, this._taskWindow.AnalysisType + " " + RCM_Res.LOAD_TEMPLATE);
        }

        private void _taskWindow_OnHelpClicked(object sender, NavBarLinkEventArgs e)
        {
            // The task pane's Help link opens the same templates help as F1.
            this.ShowContextHelp();
        }
    }
}
