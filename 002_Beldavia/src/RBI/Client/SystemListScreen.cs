/*
 * Shows the list of RBI systems in a result grid and handles the task-pane actions for them:
 * create, open, delete, send to, print and help. The constructor builds the designer controls,
 * wires the task window and grid, and sets the header text. On page enter, refresh or the run
 * button, the shared _parameterDisplayed flag decides the next step: the first pass builds the
 * query's parameter prompts, and later passes start a background thread. That thread waits for the
 * window handle and then invokes ShowResults on the UI thread, which runs the saved query.
 * OnPageEnter sets _user and _session, which CreateNewSystem and the delete handler later use.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using ActiproSoftware.Wizard;

using Beldavia.Registry.Framework;

using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.Catalog;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.DataManager.DataClasses;
using Beldavia.Core.Exceptions;
using Beldavia.Core.Internals;
using Beldavia.Core.Logging;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.SecurityManager;
using Beldavia.Registry.Finder.UI;
using Beldavia.RBI.Common;
using Beldavia.Common.Exception.UI;
using Beldavia.Common.BeldaviaMsgBox;

namespace Beldavia.RBI.Client
{
    /// <summary>
    /// Summary description for SystemListScreen.
    /// </summary>
    public class SystemListScreen : ChildFrameworkWindow
    {
        #region Constants
        /// <summary>
        /// Filled in InitializeComponentEx from the GENERAL_LIST format with the SYSTEM resource;
        /// it is not a constant. It serves as the worker thread name, the second breadcrumb caption
        /// and the Send To title.
        /// </summary>
        private string SYSTEM_LIST = string.Empty;

        /// <summary>
        /// GetCommandText returns this only when the catalog has an item at QUERY_PATH, so the path
        /// quoted here and QUERY_PATH must name the same query.
        /// </summary>
        private const string COMMAND_TEXT = "(! 'Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\Manage RBI System')";
        /// <summary>
        /// ShowResults also opens the grid's saved query from this catalog path.
        /// </summary>
        private const string QUERY_PATH = "Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\Manage RBI System";
        private const string BACKUP_COMMAND = "";
        private const string PREFERENCE_CATEGORY = "RBI System List Page";
        private const string LIST_VIEW_SETTINGS_PREFERENCE_NAME = "RBI System List View Settings";
        private const string USER_NAME_COLUMN_ID = "SecurityUserName";
        /// <summary>
        /// Used both as the family searched in GetFamilyKey and as the successor family matched in
        /// LoadUnitDefinition.
        /// </summary>
        private const string RBISYSTEM_FAMILY_ID = "MI_RBiSYS00";
        /// <summary>
        /// This relationship links units to RBI systems. LoadUnitDefinition reads the unit family
        /// from its predecessor side, and LinkedToUnit looks for it on a system's predecessor
        /// relationships.
        /// </summary>
        private const string HAS_RBISYSTEMS_REL_FAMILY_ID = "MIR_HSRBISYS";
        #endregion

        #region UI Classes
        private global::Beldavia.Common.Controls.UI.BeldaviaPanel parameterPanel;
        private global::Beldavia.Common.Controls.UI.BeldaviaButton runQueryButton;
        private global::Beldavia.Registry.ResultGrid.ParameterContainer parameterContainer;
        private global::Beldavia.Registry.ResultGrid.ResultGridControl resultGridControl;

        protected global::Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader;
        #endregion

        /// <summary>
        /// 
        /// </summary>
        public SystemListScreen()
        {
            // Must run before InitializeComponentEx, which subscribes to events on
            // parameterContainer, resultGridControl and the task window and would hit null fields
            // otherwise.
            this.InitializeComponent();
            this.InitializeComponentEx();

            //Set the ebp resource file values
            this.SetAttributes();
        }

        #region Initialize
        /// <summary>
        /// Created in InitializeComponentEx and handed to the framework by GetTaskWindow; its items
        /// are enabled or disabled by EnableDisableTasks.
        /// </summary>
        private SystemListTaskWindow taskWindow;
        private SiteMapEx siteMap;

        /// <summary>
        /// 
        /// </summary>
        private void InitializeComponentEx()
        {
            this.taskWindow = new SystemListTaskWindow();
            this.taskWindow.NewSystemItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemNewSystem_LinkClicked);
            this.taskWindow.OpenSystemItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.OpenSystemItem_LinkClicked);
            this.taskWindow.DeleteSystemItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemDeleteSystem_LinkClicked);
            this.taskWindow.SendToItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemSendTo_LinkClicked);
            this.taskWindow.HelpItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemHelp_LinkClicked);
            this.taskWindow.PrintItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.PrintItem_LinkClicked);
            // The loop below hooks only the controls that exist at this point, so the site map
            // added afterwards is not hooked by it.
            this.HelpRequested += new HelpEventHandler(this.SystemListPage_HelpRequested);
            foreach (Control ctrl in this.Controls)
            {
                ctrl.HelpRequested += new HelpEventHandler(this.SystemListPage_HelpRequested);
            }
            // The site map gets two links: the RBI home and this list. OnPageRefresh rebuilds the
            // second one by index.
            SYSTEM_LIST = string.Format(Properties.Resources.GENERAL_LIST, Properties.Resources.SYSTEM);
            this.siteMap = new SiteMapEx();
            this.siteMap.Dock = DockStyle.Top;
            this.siteMap.Text = Properties.Resources.SiteMapText;
            this.siteMap.Links.Clear();
            this.siteMap.AddLink(Properties.Resources.RBI_String, "beldavia://RBICLIENT");
            this.siteMap.AddLink(SYSTEM_LIST, "beldavia://RBICLIENT?Module=System");
            this.Controls.Add(siteMap);

            // When the user finishes the prompts, this event sets _parameterDisplayed, so the next
            // enter, refresh or button click runs the query instead of rebuilding the prompts.
            this.parameterContainer.AllParametersReady += new EventHandler(this.parameterContainer_AllParametersReady);

            // Layout preferences are stored per user under PREFERENCE_CATEGORY and
            // LIST_VIEW_SETTINGS_PREFERENCE_NAME, which replace the designer defaults.
            this.resultGridControl.User = BeldaviaApplicationContext.Current.User;
            this.resultGridControl.LayoutPreferenceName = LIST_VIEW_SETTINGS_PREFERENCE_NAME;
            this.resultGridControl.LayoutPreferenceCategory = PREFERENCE_CATEGORY;
            this.resultGridControl.QueryFinished += new EventHandler(resultGridControl_QueryFinished);

            this.resultGridControl.ShowNavigationControls = false;

            this.resultGridControl.IsLightFocusBackColor = true;
            this.resultGridControl.TopPanelState = global::Beldavia.Registry.ResultGrid.TopPanelStates.Closed;

            // At construction the grid has not run a query, so this normally disables the open,
            // delete, send-to and print items until QueryFinished re-evaluates them.
            this.EnableDisableTasks();
        }

        private void resultGridControl_QueryFinished(object sender, EventArgs e)
        {
            this.EnableDisableTasks();
        }

        /// <summary>
        /// Using the COMMAND_TEXT variable fill out the parameterContainer
        /// </summary>
        private void FillCommandParameterContainer()
        {
            // Generates parameters from the command text only to learn how many prompts the query
            // needs; the values are filled in later by ShowResults.
            Command coCommand = new Command(BeldaviaApplicationContext.Current.User);
            coCommand.CommandText = GetCommandText();
            coCommand.Parameters.Generate();

            // With parameters, the panel is shown and the flag stays false until
            // AllParametersReady fires. Without any, the flag is set here and the query starts at
            // once.
            if (coCommand.Parameters.Count > 0)
            {
                this.parameterContainer.Parameters = coCommand.Parameters.ToArray();
                this.parameterContainer.User = BeldaviaApplicationContext.Current.User;

                this.parameterPanel.Visible = true;
                parameterContainer.DisplayParameters();
            }
            else
            {
                // An empty array keeps the loops in ShowResults at zero passes, so every parameter
                // counts as entered and the query opens straight away.
                this.parameterContainer.Parameters = new CommandParameter[0];
                this.parameterContainer.User = BeldaviaApplicationContext.Current.User;
                this.parameterPanel.Visible = false;
                _parameterDisplayed = true;
                this.UpdateResults();
            }
        }
        /// <summary>
        /// Shared state read by OnPageEnter, OnPageRefresh and runQueryButton_Click: false means
        /// the prompts still need building, true means the query can run.
        /// </summary>
        private bool _parameterDisplayed;

        private void parameterContainer_AllParametersReady(object sender, EventArgs e)
        {
            this._parameterDisplayed = true;
        }

        /// <summary>
        /// 
        /// Normally overriden to return a custom TaskWindow. Adds standard members.
        /// </summary>
        /// <returns></returns>
        protected override Beldavia.Registry.Framework.TaskWindow GetTaskWindow()
        {
            return this.taskWindow;
        }


        /// <summary>
        /// The background worker started by UpdateResults. Before a new worker starts or the page
        /// is left, the existing one is interrupted and joined.
        /// </summary>
        Thread _thread;
        string _url;
        /// <summary>
        /// Lazily created by GetFamilyKey or LoadUnitDefinition and then reused; _systemFamily
        /// caches the last family found by ID, and _unitFamily is set by LoadUnitDefinition.
        /// </summary>
        MetadataReader _reader;
        Family _systemFamily;
        Family _unitFamily;
        ApplicationUser _user;
        EntitySession _session;

        /// <summary>
        /// The user and a new EntitySession are refreshed on every enter; the create and delete
        /// handlers rely on them, so those handlers assume this method has already run.
        /// </summary>
        protected override void OnPageEnter(string url)
        {
            base.OnPageEnter(url);
            _url = url;
            _user = BeldaviaApplicationContext.Current.User;
            _session = new EntitySession(_user);
            
            if (_parameterDisplayed)
            {
                this.UpdateResults();
            }
            else
            {
                this.FillCommandParameterContainer();
            }
        }

        protected override void OnPageRefresh(string url)
        {
            base.OnPageRefresh(url);
            // Link 1 is the System list breadcrumb added in InitializeComponentEx; removing it and
            // adding it back puts it at the end again with the same caption and URL.
            siteMap.RemoveLink(1);
            siteMap.AddLink(SYSTEM_LIST, "beldavia://RBICLIENT?Module=System");
            if (_parameterDisplayed)
            {
                this.UpdateResults();
            }
            else
            {
                this.FillCommandParameterContainer();
            }
        }

        protected override void OnPageLeave(PageLeaveEventArgs e)
        {
            // Stops a worker that may still be polling for the handle, and waits for it before the
            // base class handles the leave.
            if (this._thread != null)
            {
                this._thread.Interrupt();
                this._thread.Join();
            }
            base.OnPageLeave(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemListScreen));
            this.parameterPanel = new global::Beldavia.Common.Controls.UI.BeldaviaPanel();
            this.runQueryButton = new global::Beldavia.Common.Controls.UI.BeldaviaButton();
            this.parameterContainer = new global::Beldavia.Registry.ResultGrid.ParameterContainer();
            this.beldaviaFormHeader = new global::Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
            this.resultGridControl = new global::Beldavia.Registry.ResultGrid.ResultGridControl();
            this.parameterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterPanel
            // 
            this.parameterPanel.Controls.Add(this.runQueryButton);
            this.parameterPanel.Controls.Add(this.parameterContainer);
            resources.ApplyResources(this.parameterPanel, "parameterPanel");
            this.parameterPanel.Name = "parameterPanel";
            // 
            // runQueryButton
            // 
            resources.ApplyResources(this.runQueryButton, "runQueryButton");
            this.runQueryButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.runQueryButton.ForeColor = System.Drawing.Color.Black;
            this.runQueryButton.Name = "runQueryButton";
            this.runQueryButton.Click += new System.EventHandler(this.runQueryButton_Click);
            // 
            // parameterContainer
            // 
            resources.ApplyResources(this.parameterContainer, "parameterContainer");
            this.parameterContainer.CurrentQuery = "";
            this.parameterContainer.ForeColor = System.Drawing.Color.Black;
            this.parameterContainer.HideCurrentQuery = true;
            this.parameterContainer.Name = "parameterContainer";
            this.parameterContainer.OverrideBeldaviaStyle = false;
            // 
            // beldaviaFormHeader
            // 
            resources.ApplyResources(this.beldaviaFormHeader, "beldaviaFormHeader");
            this.beldaviaFormHeader.Name = "beldaviaFormHeader";
            this.beldaviaFormHeader.OverrideBeldaviaStyle = true;
            this.beldaviaFormHeader.TabStop = false;
            // 
            // resultGridControl
            // 
            this.resultGridControl.AllowMasterDetail = true;
            this.resultGridControl.AllowMultiSelect = false;
            this.resultGridControl.AutoExpandOnGrouping = false;
            resources.ApplyResources(this.resultGridControl, "resultGridControl");
            this.resultGridControl.CommandText = "";
            this.resultGridControl.EnableCopyPaste = false;
            this.resultGridControl.IsLightFocusBackColor = false;
            this.resultGridControl.LayoutPreferenceCategory = "Result Grid Layout";
            this.resultGridControl.LayoutPreferenceName = "";
            this.resultGridControl.Name = "resultGridControl";
            this.resultGridControl.OverrideBeldaviaStyle = false;
            this.resultGridControl.PreloadRelationships = false;
            this.resultGridControl.PrintFooter = "";
            this.resultGridControl.PrintHeader = "";
            this.resultGridControl.RelationshipsToPreload = null;
            this.resultGridControl.RowsetMode = Beldavia.Core.DataManager.RowsetMode.ReadOnly;
            this.resultGridControl.Url = null;
            this.resultGridControl.AllowMultiSelect = true;
            // 
            // $this.Controls
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.resultGridControl);
            this.Controls.Add(this.parameterPanel);
            this.Controls.Add(this.beldaviaFormHeader);
            this.Name = "SystemListScreen";
            this.parameterPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void runQueryButton_Click(object sender, System.EventArgs e)
        {
            // Same branch as OnPageEnter: build the prompts the first time, and run the query once
            // they are ready.
            if (_parameterDisplayed)
            {
                this.UpdateResults();
            }
            else
            {
                this.FillCommandParameterContainer();
            }
        }

        private void EnableDisableTasks()
        {
            // Open, delete, send-to and print need at least one row; New and Help stay enabled
            // either way. Any null rowset or row collection counts as no rows.
            if (this.resultGridControl.Rowset != null && this.resultGridControl.Rowset.Rows != null &&
                this.resultGridControl.Rowset.Rows.Count > 0)
            {
                this.taskWindow.OpenSystemItem.Enabled = true;
                this.taskWindow.DeleteSystemItem.Enabled = true;
                this.taskWindow.SendToItem.Enabled = true;
                this.taskWindow.PrintItem.Enabled = true;
            }
            else
            {
                this.taskWindow.OpenSystemItem.Enabled = false;
                this.taskWindow.DeleteSystemItem.Enabled = false;
                this.taskWindow.SendToItem.Enabled = false;
                this.taskWindow.PrintItem.Enabled = false;
            }
        }

        private void UpdateResults()
        {
            // Only one worker runs at a time: a previous one is interrupted, ending it through the
            // catch in Thread, and joined before the new one starts.
            if (this._thread != null)
            {
                this._thread.Interrupt();
                this._thread.Join();
            }

            this._thread = new Thread(new ThreadStart(this.Thread));

            // A background thread does not keep the process alive if the page is closed while it
            // waits.
            this._thread.IsBackground = true;
            this._thread.Name = SYSTEM_LIST;
            this._thread.Start();
        }

        private void Thread()
        {
            try
            {
                // Invoke needs a window handle, so the worker polls every 50 ms until the control
                // has one. Thread.Sleep throws ThreadInterruptedException when UpdateResults or
                // OnPageLeave interrupts it.
                while (!this.IsHandleCreated)
                {
                    System.Threading.Thread.Sleep(50);
                }

                // Marshals ShowResults onto the UI thread, since it touches grid and container
                // controls; the worker only waits and dispatches.
                this.Invoke(new EventHandler(this.ShowResults), new Object[] {null, null});
            }
            catch (ThreadInterruptedException)
            {
                // UpdateResults and OnPageLeave interrupt a worker still waiting here for the
                // handle or the results: this one just ends.
            }
        }

        private string GetCommandText()
        {
            CatalogManager catalogManager = new CatalogManager(BeldaviaApplicationContext.Current.User);
            CatalogItem item = catalogManager.FindItemByPath(QUERY_PATH);
            // Falls back to BACKUP_COMMAND when no catalog item exists at QUERY_PATH.
            return item != null ? COMMAND_TEXT : BACKUP_COMMAND;
        }

        private void ShowResults(object sender, EventArgs e)
        {
            bool valueEntered = true;
            // Re-enabled on every run, because an earlier run with no rows may have disabled it
            // below.
            resultGridControl.Enabled = true; //always make sure this is true unless it is false below

            //Copy the values in the paramter container to the command's parameters
            Command coCommand = new Command(BeldaviaApplicationContext.Current.User);
            coCommand.CommandText = GetCommandText();
            coCommand.Parameters.Generate();

            // Copies prompt values to the new command's parameters by position, so the container
            // and the generated command must list the same parameters in the same order. The first
            // null value stops the loop and skips the query.
            for (int i = 0; i < this.parameterContainer.Parameters.Length; i++)
            {
                coCommand.Parameters[i].Value = this.parameterContainer.Parameters[i].Value;

                if (coCommand.Parameters[i].Value == null)
                {
                    valueEntered = false;
                    break;
                }
            }

            // Example: with two prompts holding 5 and null, valueEntered becomes false at index 1
            // and the grid keeps its previous contents.
            if (valueEntered)
            {
                this.resultGridControl.ShowNavigationControls = true;
                this.resultGridControl.Url = null;
                ArrayList colSaveFilterParameters = new ArrayList();
                for (int i = 0; i < this.parameterContainer.Parameters.Length; i++)
                {
                    colSaveFilterParameters.Add(this.parameterContainer.Parameters[i].Value);
                }

                // Only the first four result columns are shown; column 0 is the one that
                // BuildHyperlinkColumns makes clickable.
                this.resultGridControl.ColumnIndicies = new int[] { 0, 1, 2, 3};
                this.resultGridControl.OpenSavedQuery(QUERY_PATH, colSaveFilterParameters);
                this.BuildHyperlinkColumns();

                Rowset rsRows = this.resultGridControl.Rowset;
                DataSet myDataSet = null;

                if (rsRows != null)
                {
                    myDataSet = rsRows.GetDataSet();
                }

                DataTable myDataTable = null;

                if (myDataSet != null)
                {
                    myDataTable = myDataSet.Tables[0];
                }

                // A query that returns a table with zero rows leaves the grid disabled until the
                // next run re-enables it.
                if (myDataTable != null && myDataTable.Rows != null && myDataTable.Rows.Count < 1)
                {
                    this.resultGridControl.Enabled = false;
                }

            }
        }

        private void BuildHyperlinkColumns()
        {
            
            try
            {
                //Make them links
                RbiHyperlinkColumn[] hyperLinkColumns = new RbiHyperlinkColumn[1];
                hyperLinkColumns[0] = new RbiHyperlinkColumn();
                hyperLinkColumns[0].ColumnIndex = 0;
                RbiHyperlink[] links = new RbiHyperlink[1];
                global::Beldavia.Registry.ResultGrid.Hyperlink tmpLink = new global::Beldavia.Registry.ResultGrid.Hyperlink();
                links[0] = new RbiHyperlink(false);
                links[0].Url = "beldavia://RBICLIENT?Module=SystemScreen&EntityKeys={0}";

                hyperLinkColumns[0].Links = links;
                this.resultGridControl.Hyperlinks = hyperLinkColumns;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override bool MenuItemClicked(FrameworkMenuItems clickedItem)
        {
            // Only the two help entries are handled here; false for any other item leaves it to
            // the framework. The wait cursor is reset in finally even when showing help throws.
            bool handled = false;

            this.Cursor = Cursors.WaitCursor;

            try
            {
                switch (clickedItem)
                {
                    case FrameworkMenuItems.RelatedHelp:
                        Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Overview_of_Risk_Based_Inspection.htm");
                        handled = true;
                        break;
                    case FrameworkMenuItems.SelectGeneralHelp:
                        Utility.ShowHelp(this, HelpNavigator.Index, "RBI.chm::/Aspects_of_the_RBI_System_List_Page.htm");
                        handled = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorDialog dlg = null;
                dlg = new ErrorDialog();
                dlg.Exception = ex;
                dlg.ShowDialog(this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            return handled;
        }

        private void NavBarItemNewSystem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            CreateNewSystem();
        }

        private void CreateNewSystem()
        {
            string strKey = string.Empty;
            FinderDialog dlg = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                dlg = new FinderDialog(_user);
                // The returned key is not used; the call caches _reader and _systemFamily.
                // LoadUnitDefinition must come before the dialog setup, because it is what sets
                // _unitFamily.
                this.GetFamilyKey(RBISYSTEM_FAMILY_ID);
                this.LoadUnitDefinition(RBISYSTEM_FAMILY_ID);

                dlg.DefaultSelectedFamily = _unitFamily.Key;
                dlg.SearchFamilies = new long[] { _unitFamily.Key};
                dlg.AllowRelatedFamilySelection = false;
                dlg.AllowMultiSelect = false;
                dlg.Title = string.Format(Properties.Resources.FIND_EXISTING_UNITS);
                dlg.AcceptButtonText = Properties.Resources.SELECT_CAPTION;

                // Cancel, or an accept with nothing selected, ends without navigating.
                // Multi-select is off, so only the first key is used.
                if (dlg.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                if (dlg.SelectedRecords.Length<=0)
                {
                    return;
                }
                long[] _colKeysArray = UnitPerspective.SelectedRecordsToKeys(dlg.SelectedRecords);
                
                if (_colKeysArray.Length > 0)
                {
                    strKey = _colKeysArray[0].ToString();
                    // Passes the chosen unit's key with the CreateNewRBISystem action; for unit
                    // key 42 the URL ends in EntityKeys=42.
                    BeldaviaApplicationContext.Current.Navigate("beldavia://RBICLIENT?Module=SystemScreen&Action=CreateNewRBISystem&EntityKeys=" + strKey);
                }
            }
            catch (Exception e)
            {
                // Log all exceptions and display friendly messages.  
                ErrorDialog.ShowException(this, e);
            }
            finally
            {
                if (dlg != null)
                {
                    dlg.Dispose();
                }

                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Get the findKey
        /// </summary>
        /// <param name="FamilyId">familyID</param>
        /// <returns>long FamilyKey</returns>
        public long GetFamilyKey(string FamilyId)
        {
            if (null == _reader)
            {
                _reader = MetadataReader.CreateInstance(_user);
            }

            try
            {
                // Looks up the family by ID only on a cache miss. Any exception, including an
                // empty result from Find, makes the method return 0.
                if (_systemFamily == null || _systemFamily.ID != FamilyId)
                {
                    FamilyCollection colFamiles = _reader.EntityFamilies.Find(FamilyProperty.ID, FamilyId, true);
                    _systemFamily = colFamiles[0];
                }

                return _systemFamily.Key;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        private RelationshipDefinition LoadUnitDefinition(string systemFamID)
        {
            if (_reader == null)
            {
                _reader = MetadataReader.CreateInstance(_user);
            }

            string familyID = systemFamID;
            string relFamID = HAS_RBISYSTEMS_REL_FAMILY_ID;

            EntityFamily family = (EntityFamily)_reader.EntityFamilies.FindItem(familyID);
            RelationshipFamily rf = (RelationshipFamily)_reader.RelationshipFamilies.FindItem(relFamID);
            RelationshipDefinitionCollection definitions = rf.Relationships;

            RelationshipDefinition result = null;
            // Picks the first definition of the relationship family whose successor is the system
            // family; its predecessor becomes the unit family used by the finder dialog. If none
            // matches, the method throws and CreateNewSystem reports the error.
            foreach (RelationshipDefinition definition in definitions)
            {
                if (definition.SuccessorFamily.Key == family.Key &&
                    rf.ID == relFamID)
                {
                    result = definition;
                    _unitFamily=definition.PredecessorFamily;
                    break;
                }
            }

            if (result == null)
            {
                throw new BeldaviaException(Properties.Resources.ERROR_RELATIONSHIP_NOT_FOUND);
            }

            return result;
        }

        private void OpenSystemItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            string recordkey = string.Empty;
            bool noUnits = false;
            if (this.resultGridControl.GetSelectedRows() == null)
            {
                return;
            }

            // The entity loaded from the first row's column 0 is replaced inside the loop by each
            // selected entity in turn. Only systems linked to a unit are collected into a
            // comma-separated key list, for example keys 12 and 34 give "12,34".
            if (this.resultGridControl.GetSelectedRows().Rows.Count > 0)
            {
                string rsn = this.resultGridControl.GetSelectedRows().Rows[0].ItemArray[0].ToString();
                Entity SystemEntity = Entity.ExistingEntity(BeldaviaApplicationContext.Current.User, rsn)[0];
                Entity[] entities = this.resultGridControl.GetSelectedEntities();

                for (int index = 0; index < entities.Length; index++)
                {
                    if (entities.GetValue(index) is Entity)
                    {
                        SystemEntity = (Entity)entities.GetValue(index);
                        if (LinkedToUnit(SystemEntity))
                        {
                            recordkey = recordkey + (recordkey.Length == 0 ? "" : ",") + SystemEntity.Key.ToString();
                        }
                        else
                        {
                            noUnits = true;
                        }
                    }
                }

                // One warning covers all unlinked selections; any linked ones are still opened
                // below.
                if (noUnits)
                {
                    BeldaviaMsgBox.Show(Properties.Resources.MISSING_UNIT, Properties.Resources.MISSING_HEADER, Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBoxButtons.OK, Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBoxIcon.Warning);
                }
            }

            if (recordkey.Length > 0)
            {
                BeldaviaApplicationContext.Current.Navigate("beldavia://RBICLIENT?Module=SystemScreen&EntityKeys=" + recordkey);
            }
        }

        public static bool LinkedToUnit(Entity systemEntity)
        {
            // Loads the system's predecessor relationships and looks for at least one of the
            // unit-to-system family, meaning some unit owns this system.
            systemEntity.LoadPredecessorRelationships(true);
            RelationshipCollection relCol = systemEntity.Relationships.Find(RelationshipProperty.RelationshipFamilyID, HAS_RBISYSTEMS_REL_FAMILY_ID, true);

            if (relCol != null && relCol.Count > 0)
            {
                return true;
            }

            return false;
        }

        private void NavBarItemDeleteSystem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            if (this.resultGridControl.GetSelectedRows() == null)
            {
                return;
            }

            int count = this.resultGridControl.GetSelectedRows().Rows.Count;
            if (count > 0)
            {
                // deleteYN shares its indexes with the selected rows and with tRows, so the prompt
                // results line up with the entities processed below.
                bool[] deleteYN = new bool[count];
                Entity[] tRows = this.resultGridControl.GetSelectedEntities();

                //if count is 1, ask if user wants to delete yes or no
                if (count == 1)
                {
                    string rsn = this.resultGridControl.GetSelectedRows().Rows[0].ItemArray[0].ToString();
                    BeldaviaMsgBoxButton result = BeldaviaMsgBox.Show(string.Format(Properties.Resources.MSG_CONFIRM_DELETE, rsn), Properties.Resources.HEADER_CONFIRM_DEL, BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Question);
                    if (result == BeldaviaMsgBoxButton.Yes)
                    {
                        deleteYN[0] = true;
                    }
                    else
                    {
                        deleteYN[0] = false;
                    }
                }
                //if more than 1, ask if user wants to delete yes or no, yes to all, and no to all
                else
                {
                    bool continueRequest = true;
                    BeldaviaMsgBoxButton result = BeldaviaMsgBoxButton.Cancel;

                    // Once Yes to All or No is picked, continueRequest stops the prompts and the
                    // same result is reused for every lower index. For example, with three rows,
                    // Yes on row 2 and Yes to All on row 1 also deletes row 0. Cancel skips only
                    // the current row and keeps asking.
                    for (int i = count - 1; i >= 0; i--) //go from bottom up so NO TO ALL will effect remaining items.
                    {
                        if (continueRequest)
                        {
                            string rsn = this.resultGridControl.GetSelectedRows().Rows[i].ItemArray[0].ToString();
                            result = BeldaviaMsgBox.Show(string.Format(Properties.Resources.MSG_CONFIRM_DELETE, rsn), Properties.Resources.HEADER_CONFIRM_DEL, BeldaviaMsgBoxButtons.YesNoCancel, BeldaviaMsgBoxIcon.Question);
                        }

                        if (result == BeldaviaMsgBoxButton.Yes)
                        {
                            deleteYN[i] = true;
                        }
                        else if (result == BeldaviaMsgBoxButton.YesToAll)
                        {
                            deleteYN[i] = true;
                            continueRequest = false;
                        }
                        else if (result == BeldaviaMsgBoxButton.Cancel)
                        {
                            deleteYN[i] = false;
                        }
                        else if (result == BeldaviaMsgBoxButton.No)
                        {
                            deleteYN[i] = false;
                            continueRequest = false;
                        }
                    }
                }

                this.MainFrameworkWindow.Refresh();
                Cursor.Current = Cursors.WaitCursor;

                Updater updater = new Updater(BeldaviaApplicationContext.Current.User);
                EntityCollection DeleteEntities = new EntityCollection();

                for (int i = count - 1; i >= 0; i--) //go from bottom up because entities are deleted from the bottom up...when objects delete FKs may be broken.
                {
                    if (deleteYN[i] && tRows.GetValue(i) is Entity)
                    {
                        bool canDelete = true;
                        Entity tRw = (Entity)tRows.GetValue(i);
                        // Each system is reloaded through _session with its successor
                        // relationships, components and other data, so the check below sees
                        // current children.
                        RBISystem sysDL = EntityWrapper.WrapEntity<RBISystem>(Entity.ExistingEntity(_session, tRw.Key));

                        sysDL.Entity.LoadSuccessorRelationships(true);
                        sysDL.Components.Populate();
                        sysDL.LoadEverything();

                        // A system that still has potential degradation mechanisms or components
                        // is not deleted; the user is warned, and the remaining rows are still
                        // processed.
                        if (sysDL.PotentialDegradationMechanisms.Count > 0 || sysDL.Components.Count >0)
                        {
                            BeldaviaMsgBox.Show(this, string.Format(Properties.Resources.CANNOTDELETE, sysDL.Entity.ID), string.Format(Properties.Resources.DELETE_HEADER, Properties.Resources.SYSTEM), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning);
                            canDelete = false;
                        }                       

                        if (canDelete)
                        {
                            // Approved systems are only marked and collected here; the single
                            // Updater call after the loop commits all the deletions together.
                            tRw.MarkForDelete(EntityDeleteAction.CascadeAll);
                            DeleteEntities.Add(tRw);
                        }
                    }
                }
                updater.Add(DeleteEntities);
                updater.Update();
                Cursor.Current = Cursors.Default;

                //re-run the current query to update the grid since deleting records manually does no sync the grid, so the member variables don't match
                // so calling ShowDialog will not realize there are any recors, or updated records to set.
                this.runQueryButton_Click(this, new System.EventArgs());
            }
        }

        private void NavBarItemSendTo_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Turns the mouse position into task-window coordinates and pins X to 10 pixels inside
            // the right edge, so the menu opens at the pane's right side at the cursor's height.
            Point ptLowerLeft = MousePosition;
            ptLowerLeft = this.taskWindow.PointToClient(ptLowerLeft);
            ptLowerLeft.X = this.taskWindow.Width - 10;

            Beldavia.Common.SendTo.SendToManager.ShowMenu(this.taskWindow.Parent, ptLowerLeft, BeldaviaApplicationContext.Current.User, "BELDAVIA://RBICLIENT?Module=System", SYSTEM_LIST);
        }

        private void PrintItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            this.resultGridControl.Print();
        }

        private void NavBarItemHelp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Aspects_of_the_RBI_System_List_Page.htm");
        }

        /// <summary>
        /// //this is helpful: http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dnwinforms/html/ctrlhlp.asp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void SystemListPage_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Aspects_of_the_RBI_System_List_Page.htm");
            // Marking the event handled keeps it from bubbling up to parent controls, so one
            // request opens help only once.
            hlpevent.Handled = true;
        }

        #region Attributes

        /// <summary>
        /// 
        /// </summary>
        private void SetAttributes()
        {
            // Fills the header from the SELECT_GENERAL_FROM_LIST format with the SYSTEM resource.
            // It is called from the constructor after both initialize methods.
            this.beldaviaFormHeader.HeaderText = string.Format(Properties.Resources.SELECT_GENERAL_FROM_LIST, Properties.Resources.SYSTEM);
        }
        #endregion
    }
}
