/*
 * Lists RBI components, or assets for managing recommendations, by running a saved catalog query
 * into a result grid, and offers task-pane actions on the selected rows. The bool passed to the
 * constructor sets the mode once; the query, site-map link, hyperlink target, enabled tasks, Send
 * To caption and help topics all follow from it. Page enter, page refresh and the Run button
 * either build the parameter prompts or, once parameters are in place, call UpdateResults.
 * UpdateResults starts a worker thread that waits for the window handle and then runs ShowResults
 * on the UI thread. The create, template-copy and delete handlers work through the EntitySession
 * that OnPageEnter creates, so they depend on the page having been entered first.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI;
using Beldavia.Common.Exception.UI;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.SendTo;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.Common;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.DataClasses;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.Metadata;
using Beldavia.RBI.Common;

using Beldavia.Registry.Finder.UI;
using Beldavia.Registry.Framework;
using Beldavia.Registry.Grids.Common;

using Beldavia.Registry.ResultGrid;

namespace Beldavia.RBI.Client
{
    /// <APIAssociation type="ClassAssociation" qualifier="extendsClass(Beldavia.Registry.Framework.ChildFrameworkWindow)"/>
    public class ComponentListScreen : ChildFrameworkWindow
    {
        /// <summary>
        /// COMMAND_TEXT and COMMAND_TEXT_REC wrap the matching QUERY_PATH in command syntax.
        /// GetCommandText returns one of them, while ShowResults opens the plain path. Each pair
        /// must therefore name the same catalog item, or the generated parameters and the opened
        /// query will not match.
        /// </summary>
        private const string COMMAND_TEXT = "(! 'Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\Manage RBI Components')";
        private const string QUERY_PATH = "Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\Manage RBI Components";
        private const string COMMAND_TEXT_REC = "(! 'Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\View All Recommendations')";
        private const string QUERY_PATH_REC = "Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\View All Recommendations";
        /// <summary>
        /// GetCommandText returns BACKUP_COMMAND when the catalog has no item at the query path for
        /// the current mode.
        /// </summary>
        private const string BACKUP_COMMAND = "";
        /// <summary>
        /// The layout preference category and name are applied to the grid in
        /// InitializeComponentEx, replacing the designer's values, so column layouts for this page
        /// are stored separately.
        /// </summary>
        private const string PREFERENCE_CATEGORY = "RBI Component List Page";
        private const string LIST_VIEW_SETTINGS_PREFERENCE_NAME = "RBI Component List View Settings";

        private BeldaviaPanel parameterPanel;
        private BeldaviaButton runQueryButton;
        private ParameterContainer parameterContainer;
        private ResultGridControl resultGridControl;
        protected Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader;
        /// <summary>
        /// The task window is created in InitializeComponentEx, not in the designer code. It must
        /// exist before ManageRecommFunctions runs in the constructor, because that method sets its
        /// group visibility.
        /// </summary>
        private ComponentListTaskWindow taskWindow;
        /// <summary>
        /// PrepareSiteMap builds this map with exactly two links. OnPageRefresh then removes index
        /// 1 and adds it again, so index 0 must stay the root RBI link.
        /// </summary>
        private SiteMapEx siteMap;

        /// <summary>
        /// Stays false until the parameter container reports all parameters ready, or until a
        /// command turns out to have no parameters. Page enter, page refresh and the Run button all
        /// read it to choose between UpdateResults and FillCommandParameterContainer.
        /// </summary>
        private bool _parameterDisplayed;
        /// <summary>
        /// Holds the one worker thread started by UpdateResults. It is interrupted and joined
        /// before a replacement starts and when the page is left.
        /// </summary>
        private Thread _thread;
        private ApplicationUser _user;
        /// <summary>
        /// A new session is created on each OnPageEnter. The template, create and delete handlers
        /// load and save entities through it.
        /// </summary>
        private EntitySession _session;
        /// <summary>
        /// Set once in the constructor. True selects the recommendation mode and false the
        /// component mode throughout the class.
        /// </summary>
        private bool _showRecommLink;

        private void SetAttributes()
        {
            // In recommendation mode, ManageRecommFunctions runs after this and overwrites the
            // header text.
            this.beldaviaFormHeader.HeaderText = String.Format(Beldavia.RBI.Client.Properties.Resources.SELECT_GENERAL_FROM_LIST, Beldavia.RBI.Client.Properties.Resources.COMPONENT);
        }

        /// <summary>
        /// PrepareSiteMap fills this in. It is used as the site-map link text, the worker thread's
        /// name and the component-mode Send To caption.
        /// </summary>
        private string COMPONENT_LIST = String.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentListScreen" /> class.
        /// </summary>
        public ComponentListScreen(bool manageRecommLink)
        {
            // Designer controls must exist before InitializeComponentEx attaches handlers and grid
            // settings to them. The EnableDisableTasks call inside it runs while _showRecommLink
            // is still false, so it takes the component branch.
            this.InitializeComponent();
            this.InitializeComponentEx();
            this.SetAttributes();
            // The field is assigned before PrepareSiteMap, which reads the field rather than a
            // parameter to pick the caption and link.
            this._showRecommLink = manageRecommLink;
            this.ManageRecommFunctions(_showRecommLink);

            this.PrepareSiteMap();
        }

        /// <summary>
        /// Both branches build the same top-docked, two-link site map. They differ only in the
        /// COMPONENT_LIST caption, the Module value in the second link, and the window Text, which
        /// only recommendation mode sets.
        /// </summary>
        private void PrepareSiteMap()
        {
            if (_showRecommLink)
            {
                this.COMPONENT_LIST = Beldavia.RBI.Client.Properties.Resources.MANAGE_RECOMM;
                this.Text = Beldavia.RBI.Client.Properties.Resources.MANAGE_RECOMM;
                siteMap = new SiteMapEx();
                siteMap.Dock = DockStyle.Top;
                siteMap.Text = RBI.Client.Properties.Resources.SiteMapText;
                // Clearing first guarantees the map holds just the root link and the page link,
                // which is the layout OnPageRefresh expects.
                siteMap.Links.Clear();
                siteMap.AddLink(Beldavia.RBI.Client.Properties.Resources.RBI_String, "beldavia://RBICLIENT");
                siteMap.AddLink(this.COMPONENT_LIST, "beldavia://RBICLIENT?Module=ManageRecommendation");
                this.Controls.Add(siteMap);
            }
            else
            {
                this.COMPONENT_LIST = String.Format(Beldavia.RBI.Client.Properties.Resources.GENERAL_LIST, Beldavia.RBI.Client.Properties.Resources.COMPONENT);
                siteMap = new SiteMapEx();
                siteMap.Dock = DockStyle.Top;
                siteMap.Text = RBI.Client.Properties.Resources.SiteMapText;
                siteMap.Links.Clear();
                siteMap.AddLink(Beldavia.RBI.Client.Properties.Resources.RBI_String, "beldavia://RBICLIENT");
                siteMap.AddLink(COMPONENT_LIST, "beldavia://RBICLIENT?Module=Component");
                this.Controls.Add(siteMap);
            }


        }
        /// <summary>
        /// Recommendation mode hides the component operations group and limits the grid to one
        /// selected row. Component mode shows the group and allows multi-select, which the open and
        /// delete handlers loop over.
        /// </summary>
        private void ManageRecommFunctions(bool manageRecommLink)
        {
            if (manageRecommLink)
            {
                this.taskWindow.ComponentOperationsGroup.Visible = false;
                this.resultGridControl.AllowMultiSelect = false;
                this.beldaviaFormHeader.HeaderText = Beldavia.RBI.Client.Properties.Resources.SELECT_ASSET_TITLE;
            }
            else
            {
                this.taskWindow.ComponentOperationsGroup.Visible = true;
                this.resultGridControl.AllowMultiSelect = true;
            }
        }

        /// <summary>
        /// Wires the task-pane links, F1 help and parameter readiness to their handlers, and
        /// configures the grid for the current user and layout preference.
        /// </summary>
        private void InitializeComponentEx()
        {
            this.taskWindow = new ComponentListTaskWindow();
            this.taskWindow.componentTemplateItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.componentTemplateItem_LinkClicked);
            this.taskWindow.NewComponentItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemNewComponent_LinkClicked);
            this.taskWindow.OpenComponentItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemOpenComponent_LinkClicked);
            this.taskWindow.DeleteComponentItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemDeleteComponent_LinkClicked);
            this.taskWindow.SendToItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemSendTo_LinkClicked);
            // The Help and Print links are wired on the same line.
            this.taskWindow.HelpItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemHelp_LinkClicked); this.taskWindow.PrintItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.PrintItem_LinkClicked);
            this.HelpRequested += new HelpEventHandler(this.ComponentListPage_HelpRequested);

            // This event is the only way _parameterDisplayed becomes true once prompts are shown.
            // Until it fires, the Run button displays the parameters again instead of running the
            // query.
            this.parameterContainer.AllParametersReady += new EventHandler(this.parameterContainer_AllParametersReady);

            this.resultGridControl.User = BeldaviaApplicationContext.Current.User;
            this.resultGridControl.LayoutPreferenceName = LIST_VIEW_SETTINGS_PREFERENCE_NAME;
            this.resultGridControl.LayoutPreferenceCategory = PREFERENCE_CATEGORY;
            // Each finished query re-evaluates which tasks are enabled, based on whether the new
            // rowset has rows.
            this.resultGridControl.QueryFinished += new EventHandler(resultGridControl_QueryFinished);
            this.resultGridControl.ShowNavigationControls = false;
            this.resultGridControl.IsLightFocusBackColor = true;
            this.resultGridControl.TopPanelState = Beldavia.Registry.ResultGrid.TopPanelStates.Default;
            EnableDisableTasks();
        }

        /// <summary>
        /// Copies the first selected component onto every asset the user picks in a finder limited
        /// to the parent asset's family. Each asset is saved, and then the new components are
        /// opened together.
        /// </summary>
        private void componentTemplateItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            if (this.resultGridControl.GetSelectedRows() == null)
            {
                return;
            }
            // The previous cursor is restored in finally, including on each early return below.
            Cursor tempCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (_showRecommLink == false &&
                        this.resultGridControl.GetSelectedRows().Rows.Count > 0)
                {
                    string childKeys = string.Empty;
                    // Only the first selected entity is used. SelectionChanged disables this task
                    // when more than one row is selected.
                    Entity entity = this.resultGridControl.GetSelectedEntities()[0];
                    RBIComponent selectedComponent = EntityWrapper.WrapEntity<RBIComponent>(
                        Entity.ExistingEntity(_session, ((DataRecord)entity).Key));
                    // Equipment must be loaded so EquipmentInformation is filled. Without a parent
                    // asset there is no family to search, so the method returns without a message.
                    selectedComponent.LoadEquipment();
                    Asset parentAsset = null;
                    if (selectedComponent.EquipmentInformation != null)
                    {
                        parentAsset = EntityWrapper.WrapEntity<Asset>(Entity.ExistingEntity(_session,
                            selectedComponent.EquipmentInformation.EquipmentKey));
                    }
                    if (parentAsset == null)
                    {
                        return;
                    }

                    FinderDialog dlg = new FinderDialog(_user);
                    // The parent asset's family is the only search family given to the finder.
                    // Related families are still offered, per the line below.
                    long equipmentFamilyKey = ((DataRecord)parentAsset.Entity).Family.Key;
                    dlg.AllowRelatedFamilySelection = true;// Show different kind of family in the same criteria combination.
                    dlg.AllowMultiSelect = true;
                    dlg.Title = Beldavia.RBI.Client.Properties.Resources.FIND_EQUIPMENT;
                    dlg.AcceptButtonText = Beldavia.RBI.Client.Properties.Resources.SELECT_CAPTION;
                    dlg.SearchFamilies = new long[] { equipmentFamilyKey };
                    DialogResult result = dlg.ShowDialog(this);
                    if (result == DialogResult.Cancel || dlg.SelectedRecords.Length <= 0)
                    {
                        return;
                    }

                    // If the picked records yield no keys, nothing is copied.
                    long[] selectedKeys = UnitPerspective.SelectedRecordsToKeys(dlg.SelectedRecords);
                    if (selectedKeys == null || selectedKeys.Length == 0)
                    {
                        return;
                    }

                    // Each picked asset gets its own copy, which is saved through the asset's
                    // Update. New component keys are joined with commas. For example, if two
                    // assets produce keys 501 and 502, the navigation URL ends in
                    // EntityKeys=501,502.
                    for (int count = 0; count < selectedKeys.Length; count++)
                    {
                        Asset asset = EntityWrapper.WrapEntity<Asset>(Entity.ExistingEntity(_session, selectedKeys[count]));
                        RBIComponent newComponent = selectedComponent.CopyComponent(selectedComponent, asset);
                        asset.Components.Add(newComponent);
                        ((DataRecord)asset.Entity).Update();
                        childKeys = childKeys + (count == 0 ? "" : ",") + ((DataRecord)newComponent.Entity).Key;
                    }

                    // Navigation happens only when at least one copy was made.
                    if (!string.IsNullOrEmpty(childKeys))
                    {
                        BeldaviaApplicationContext.Current.Navigate
                            ("beldavia://RBICLIENT?Module=ComponentScreen&EntityKeys=" + childKeys);
                    }
                }
            }
            finally
            {
                Cursor.Current = tempCursor;
            }
        }

        private void resultGridControl_QueryFinished(object sender, EventArgs e)
        {
            this.EnableDisableTasks();
        }

        /// <summary>
        /// Tasks are enabled only when the grid's rowset exists and has at least one row.
        /// Recommendation mode touches only Send To and Print; the component-only items keep
        /// whatever state they had.
        /// </summary>
        private void EnableDisableTasks()
        {
            if (this.resultGridControl.Rowset != null &&
                    this.resultGridControl.Rowset.Rows != null &&
                    this.resultGridControl.Rowset.Rows.Count > 0)
            {
                if (_showRecommLink)
                {
                    this.taskWindow.SendToItem.Enabled = true;
                    this.taskWindow.PrintItem.Enabled = true;
                }
                else
                {
                    this.taskWindow.componentTemplateItem.Enabled = true;
                    this.taskWindow.OpenComponentItem.Enabled = true;
                    this.taskWindow.DeleteComponentItem.Enabled = true;
                    this.taskWindow.SendToItem.Enabled = true;
                    this.taskWindow.PrintItem.Enabled = true;
                }
            }
            else
            {
                if (_showRecommLink)
                {
                    this.taskWindow.SendToItem.Enabled = false;
                    this.taskWindow.PrintItem.Enabled = false;
                }
                else
                {
                    this.taskWindow.componentTemplateItem.Enabled = false;
                    this.taskWindow.OpenComponentItem.Enabled = false;
                    this.taskWindow.DeleteComponentItem.Enabled = false;
                    this.taskWindow.SendToItem.Enabled = false;
                    this.taskWindow.PrintItem.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This method is used to execute the command on start of the grid for the criteria parameter.
        /// </summary>
        private void FillCommandParameterContainer()
        {
            Command command = new Command(BeldaviaApplicationContext.Current.User);
            command.CommandText = this.GetCommandText();
            command.Parameters.Generate();

            if (command.Parameters.Count > 0)
            {
                this.parameterContainer.Parameters = command.Parameters.ToArray();
                this.parameterContainer.User = BeldaviaApplicationContext.Current.User;
                this.parameterPanel.Visible = true;
                this.parameterContainer.DisplayParameters();
            }
            else
            {
                // With an empty array, the parameter loop in ShowResults does not run, so
                // parametersFilled stays true and the query is opened.
                this.parameterContainer.Parameters = new CommandParameter[] { };
                this.parameterContainer.User = BeldaviaApplicationContext.Current.User;
                this.parameterPanel.Visible = false;
                this._parameterDisplayed = true;
                this.UpdateResults();
            }

        }

        private void parameterContainer_AllParametersReady(object sender, EventArgs e)
        {
            this._parameterDisplayed = true;
        }

        protected override Beldavia.Registry.Framework.TaskWindow GetTaskWindow()
        {
            return this.taskWindow;
        }

        /// <summary>
        /// The user and a fresh session are taken on every entry, before either the query or the
        /// parameter path runs, so the handlers use the current user's session.
        /// </summary>
        protected override void OnPageEnter(string url)
        {
            base.OnPageEnter(url);
            this._user = BeldaviaApplicationContext.Current.User;
            this._session = new EntitySession(this._user);

            if (this._parameterDisplayed)
            {
                this.UpdateResults();
            }
            else
            {
                this.FillCommandParameterContainer();
            }
        }

        /// <summary>
        /// Replaces the second site-map link with the page link for the current mode and keeps the
        /// root link at index 0, then follows the same branch as OnPageEnter. Unlike OnPageEnter,
        /// it keeps the existing session.
        /// </summary>
        protected override void OnPageRefresh(string url)
        {
            base.OnPageRefresh(url);
            this.siteMap.RemoveLink(1);
            if (_showRecommLink)
            {
                this.siteMap.AddLink(this.COMPONENT_LIST, "beldavia://RBICLIENT?Module=ManageRecommendation");
            }
            else
            {
                this.siteMap.AddLink(this.COMPONENT_LIST, "beldavia://RBICLIENT?Module=Component");
            }
            if (this._parameterDisplayed)
            {
                this.UpdateResults();
            }
            else
            {
                this.FillCommandParameterContainer();
            }
        }

        /// <summary>
        /// Any worker is interrupted and waited for before base leave handling runs. Join blocks
        /// the calling thread until the worker ends.
        /// </summary>
        protected override void OnPageLeave(PageLeaveEventArgs e)
        {
            if (this._thread != null)
            {
                this._thread.Interrupt();
                this._thread.Join();
            }
            base.OnPageLeave(e);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComponentListScreen));
            this.parameterPanel = new Beldavia.Common.Controls.UI.BeldaviaPanel();
            this.runQueryButton = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.parameterContainer = new Beldavia.Registry.ResultGrid.ParameterContainer();
            this.beldaviaFormHeader = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
            this.resultGridControl = new Beldavia.Registry.ResultGrid.ResultGridControl();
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
            this.resultGridControl.RowsetMode = Beldavia.Core.DataManager.RowsetMode.Single;
            this.resultGridControl.Url = null;
            this.resultGridControl.QueryError += new Beldavia.Registry.Grids.Common.QueryErrorEventHandler(this.resultGridControl_QueryError);
            this.resultGridControl.SelectionChanged += new Beldavia.Registry.Grids.Common.SelectionChangedEventHandler(this.resultGridControl_SelectionChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.resultGridControl);
            this.Controls.Add(this.parameterPanel);
            this.Controls.Add(this.beldaviaFormHeader);
            this.Name = "ComponentListScreen";
            this.parameterPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// More than one selected row disables the template task, which copies only a single
        /// component. Zero or one row enables it, and the template handler itself checks for zero
        /// rows.
        /// </summary>
        private void resultGridControl_SelectionChanged(object sender, SelectionEventArgs e)
        {
            System.Data.DataTable dTable = this.resultGridControl.GetSelectedRows();

            if (dTable != null)
            {
                if (dTable.Rows != null && dTable.Rows.Count > 1)
                {
                    this.taskWindow.componentTemplateItem.Enabled = false;
                }
                else
                {
                    this.taskWindow.componentTemplateItem.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The error text is shown to the user, and the grid keeps whatever it held before.
        /// </summary>
        private void resultGridControl_QueryError(object sender, System.Exception ex)
        {
            BeldaviaMsgBox.ShowMessage(ex.Message);
        }

        /// <summary>
        /// Uses the same branch as page enter and refresh. The delete handler also calls it to
        /// reload the grid after deleting.
        /// </summary>
        private void runQueryButton_Click(object sender, EventArgs e)
        {
            if (this._parameterDisplayed)
            {
                this.UpdateResults();
            }
            else
            {
                this.FillCommandParameterContainer();
            }
        }

        /// <summary>
        /// An earlier worker is interrupted and joined before a new one starts, so this method
        /// keeps at most one worker alive. The worker is a background thread named after
        /// COMPONENT_LIST.
        /// </summary>
        private void UpdateResults()
        {
            if (this._thread != null)
            {
                this._thread.Interrupt();
                this._thread.Join();
            }

            this._thread = new Thread(new ThreadStart(this.Thread));
            this._thread.IsBackground = true;
            this._thread.Name = COMPONENT_LIST;
            this._thread.Start();
        }

        /// <summary>
        /// Polls every 50 ms until the window handle exists, because Invoke needs a created handle.
        /// It then runs ShowResults synchronously on the UI thread, passing null for sender and
        /// event args.
        /// </summary>
        private void Thread()
        {
            try
            {
                while (!this.IsHandleCreated)
                {
                    System.Threading.Thread.Sleep(50);
                }

                this.Invoke(new EventHandler(this.ShowResults), null, null);
            }
            catch (ThreadInterruptedException)
            {
                // UpdateResults and OnPageLeave interrupt a worker still waiting here for the
                // handle or the results: this one just ends.
            }
        }

        /// <summary>
        /// The initial COMMAND_TEXT value is replaced in every branch. For example, in
        /// recommendation mode with the View All Recommendations item present in the catalog, the
        /// result is COMMAND_TEXT_REC; if that item is absent, the result is BACKUP_COMMAND. Each
        /// call performs a new catalog lookup.
        /// </summary>
        private string GetCommandText()
        {
            string returnCommandText = COMMAND_TEXT;
            CatalogManager catalogManager = new CatalogManager(BeldaviaApplicationContext.Current.User);
            if (_showRecommLink)
            {
                if (catalogManager.FindItemByPath(QUERY_PATH_REC) != null)
                {
                    returnCommandText = COMMAND_TEXT_REC;
                }
                else
                {
                    returnCommandText = BACKUP_COMMAND;
                }
            }
            else
            {
                if (catalogManager.FindItemByPath(QUERY_PATH) != null)
                {
                    returnCommandText = COMMAND_TEXT;
                }
                else
                {
                    returnCommandText = BACKUP_COMMAND;
                }
            }
            return returnCommandText;
        }

        /// <summary>
        /// Runs on the UI thread through Invoke from the worker.
        /// </summary>
        private void ShowResults(object sender, EventArgs e)
        {
            bool parametersFilled = true;
            // The grid is re-enabled on every run, because an earlier empty result may have
            // disabled it.
            this.resultGridControl.Enabled = true;
            Command command = new Command(BeldaviaApplicationContext.Current.User);
            command.CommandText = this.GetCommandText();
            command.Parameters.Generate();
            // Values are copied by position, which assumes the freshly generated command
            // parameters line up with the displayed ones; both come from GetCommandText. The first
            // null value stops the loop and skips the query. For example, with three parameters
            // where the second is null, the loop breaks at i=1 and the grid is left as it was.
            for (int i = 0; i < this.parameterContainer.Parameters.Length; i++)
            {
                command.Parameters[i].Value = this.parameterContainer.Parameters[i].Value;
                if (command.Parameters[i].Value == null)
                {
                    parametersFilled = false;
                    break;
                }
            }
            if (parametersFilled)
            {
                this.resultGridControl.Url = null;
                this.resultGridControl.ShowNavigationControls = true;
                // Parameter values are passed to OpenSavedQuery in the container's order.
                ArrayList param = new ArrayList();
                for (int i = 0; i < this.parameterContainer.Parameters.Length; i++)
                {
                    param.Add(this.parameterContainer.Parameters[i].Value);
                }
                // The first four columns are requested before the saved query for the current mode
                // is opened.
                this.resultGridControl.ColumnIndicies = new int[] { 0, 1, 2, 3 };
                if (_showRecommLink)
                {
                    this.resultGridControl.OpenSavedQuery(QUERY_PATH_REC, param);
                }
                else
                {
                    this.resultGridControl.OpenSavedQuery(QUERY_PATH, param);
                }
                // The hyperlink column is installed again after each query is opened.
                BuildHyperlinkColumns();
                Rowset rowset = this.resultGridControl.Rowset;
                DataSet dataSet = null;
                // Crash handling
                if (rowset != null)
                {
                    dataSet = rowset.GetDataSet();
                }
                // Disabling the resultGridControl to get the search fin message.
                DataTable dataTable = null;
                if (dataSet != null)
                {
                    dataTable = dataSet.Tables[0];
                }
                // Only a table with zero rows disables the grid. A missing rowset, dataset or
                // table leaves the grid enabled.
                if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count < 1)
                {
                    this.resultGridControl.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Puts a single hyperlink column on column 0 with one link. In recommendation mode the
        /// link opens the recommendation manager for an asset and uses the placeholders {0} to {2}.
        /// In component mode it opens the component screen with the key in {0}.
        /// </summary>
        private void BuildHyperlinkColumns()
        {
            try
            {
                RbiHyperlinkColumn[] rbiGridHyperlinkColumn = new RbiHyperlinkColumn[1];
                rbiGridHyperlinkColumn[0] = new RbiHyperlinkColumn();
                rbiGridHyperlinkColumn[0].ColumnIndex = 0;
                RbiHyperlink[] rbiHyperlinks = new RbiHyperlink[1];

                Hyperlink rbi22 = new Hyperlink();

                if (_showRecommLink)
                {
                    rbiHyperlinks[0] = new RbiHyperlink(true);
                    rbiHyperlinks[0].Url =
                        "beldavia://Registry/RecommendationManager?QUERY=Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\Recommendations by Asset&ASSET_KEYS={0}&ASSET_ID={1}&HEADER_TITLE={2}&LAYOUT=RBI&SHOW_TASK_ENABLED=true&SHOW_LINKING_MENU=true&Family_IDs=MI_RBIRECOM&Module_Name=RBI_MANAGERECOMM";
                }
                else
                {
                    rbiHyperlinks[0] = new RbiHyperlink(false);
                    rbiHyperlinks[0].Url = "beldavia://RBICLIENT?Module=ComponentScreen&EntityKeys={0}";
                }
                rbiGridHyperlinkColumn[0].Links = rbiHyperlinks;
                this.resultGridControl.Hyperlinks = rbiGridHyperlinkColumn;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// If the dialog returns OK, creates a component in the chosen family and sets its
        /// equipment and type. The component is saved before its key is read and before it is added
        /// to the asset found by EquipEntityKey. The asset is then saved and the new component
        /// opened.
        /// </summary>
        private void NavBarItemNewComponent_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            CreateComponentForm p = null;
            p = new CreateComponentForm(_user, this._session, null);

            if (p.ShowDialog() == DialogResult.OK)
            {
                string returnKey = string.Empty;

                long equipmentKey = p.EquipEntityKey;
                // The family id comes from the family chosen in the dialog and is passed to
                // CreateNew.
                string Tempid = UnitPerspective.GetFamilyId(p.FamilySelectionControl.SelectedFamily, _user);

                RBIComponent component = EntityWrapper.CreateNew<RBIComponent>(this._session, Tempid);
                component.Equipment = p.EquipEntityID;
                component.ComponentType = p.ComponentType;
                
                ((DataRecord)component.Entity).Update();
                returnKey = ((DataRecord)component.Entity).Key.ToString();
                Asset asset =
                EntityWrapper.WrapEntity<Asset>(
                 Entity.ExistingEntity(this._session, equipmentKey));

                asset.Components.Add(component);
                ((DataRecord)asset.Entity).Update();
                BeldaviaApplicationContext.Current.Navigate(
                    "beldavia://RBICLIENT?Module=ComponentScreen&EntityKeys=" + returnKey);
            }

        }

        /// <summary>
        /// Gathers the keys of all selected entities into one comma-separated list and opens them
        /// together in the component screen. Elements that are not Entity instances are skipped.
        /// </summary>
        private void NavBarItemOpenComponent_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            if (this.resultGridControl.GetSelectedRows() == null)
            {
                return;
            }
            if (_showRecommLink == false &&
                    this.resultGridControl.GetSelectedRows().Rows.Count > 0)
            {
                string childKeys = string.Empty;
                Entity[] entity = this.resultGridControl.GetSelectedEntities();
                for (int count = 0; count < entity.Length; count++)
                {
                    if (entity.GetValue(count) is Entity)
                    {
                        Entity generalEntity = (Entity)entity.GetValue(count);
                        childKeys = childKeys + (count == 0 ? "" : ",") + ((DataRecord)generalEntity).Key;
                    }
                }
                BeldaviaApplicationContext.Current.Navigate
                    ("beldavia://RBICLIENT?Module=ComponentScreen&EntityKeys=" + childKeys);
            }
        }

        private void NavBarItemDeleteComponent_LinkClicked(object sender,
            DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            if (this.resultGridControl.GetSelectedRows() == null)
            {
                return;
            }
            // deleteFlag is indexed by row position and later applied to the selected-entities
            // array at the same position, so both must list the selection in the same order.
            int count = resultGridControl.GetSelectedRows().Rows.Count;
            if (count > 0)
            {
                bool[] deleteFlag = new bool[count];
                Entity[] entity = this.resultGridControl.GetSelectedEntities();
                if (count == 1)
                {
                    // The component ID shown in the prompt is taken from the first column of the
                    // selected row.
                    string componentID = resultGridControl.GetSelectedRows().Rows[0].ItemArray[0].ToString();
                    BeldaviaMsgBoxButton dClickedBtn =
                    BeldaviaMsgBox.Show(
                        String.Format(Beldavia.RBI.Client.Properties.Resources.MSG_CONFIRM_DELETE, componentID),
                        Beldavia.RBI.Client.Properties.Resources.HEADER_CONFIRM_DEL,
                        BeldaviaMsgBoxButtons.YesNo,BeldaviaMsgBoxIcon.Question);
                    if (dClickedBtn == BeldaviaMsgBoxButton.Yes)
                    {
                        deleteFlag[0] = true;
                    }
                    else
                    {
                        deleteFlag[0] = false;
                    }
                }
                else
                {
                    // After YesAll or NoAll, keepSameOption becomes false and the remaining rows
                    // reuse that answer without another prompt. For example, with three rows,
                    // answering No for row 2 and YesAll for row 1 gives flags true, true, false.
                    bool keepSameOption = true;
                    BeldaviaMsgBoxButton deleteClickedBtn = BeldaviaMsgBoxButton.No;
                    // Itarate in backword Direction to avoid the index issue while delete.
                    for (int deleteCount = (count - 1); deleteCount >= 0; deleteCount--)
                    {
                        if (keepSameOption)
                        {
                            string componentID = resultGridControl.GetSelectedRows().Rows[deleteCount].ItemArray[0].ToString();
                            deleteClickedBtn =
                            BeldaviaMsgBox.Show(String.Format(
                                Beldavia.RBI.Client.Properties.Resources.MSG_CONFIRM_DELETE, componentID),
                                Beldavia.RBI.Client.Properties.Resources.HEADER_CONFIRM_DEL,
                                BeldaviaMsgBoxButtons.YesNoYesAllNoNoAll, BeldaviaMsgBoxIcon.Question);
                        }
                        if (deleteClickedBtn == BeldaviaMsgBoxButton.Yes)
                        {
                            deleteFlag[deleteCount] = true;
                        }
                        else if (deleteClickedBtn == BeldaviaMsgBoxButton.YesAll)
                        {
                            deleteFlag[deleteCount] = true;
                            keepSameOption = false;
                        }
                        else if (deleteClickedBtn == BeldaviaMsgBoxButton.No)
                        {
                            deleteFlag[deleteCount] = false;
                        }
                        else if (deleteClickedBtn == BeldaviaMsgBoxButton.NoAll)
                        {
                            deleteFlag[deleteCount] = false;
                            keepSameOption = false;
                        }

                    }
                }

                // The main window is repainted after the prompts close and before the wait cursor
                // is shown.
                this.MainFrameworkWindow.Refresh();
                Cursor.Current = Cursors.WaitCursor;
                // All allowed deletions are collected into one Updater, which runs only when at
                // least one entity was marked.
                Updater updateTransaction = new Updater(BeldaviaApplicationContext.Current.User);
                EntityCollection entityCollection = new EntityCollection();
                for (int deleteCount = (count - 1); deleteCount >= 0; deleteCount--)
                {
                    if (deleteFlag[deleteCount] && entity.GetValue(deleteCount) is Entity)
                    {
                        Entity generalEntity = (Entity)entity.GetValue(deleteCount);
                        RBIComponent component = EntityWrapper.WrapEntity<RBIComponent>(
                            Entity.ExistingEntity(_session, ((DataRecord)generalEntity).Key));
                        // Everything is loaded so the degradation mechanism and analysis counts
                        // are filled in. A component with any of either is reported and skipped
                        // instead of being deleted.
                        component.LoadEverything();
                        if (component.PotentialDegradationMechanisms.Count > 0 ||
                            (component.Analyses.Count > 0))
                        {
                            BeldaviaMsgBox.Show(this,
                                String.Format(Beldavia.RBI.Client.Properties.Resources.CANNOTDELETE,component.ComponentID),
                                string.Format(Beldavia.RBI.Client.Properties.Resources.DELETE_HEADER,
                                Beldavia.RBI.Client.Properties.Resources.SYSTEM),
                                BeldaviaMsgBoxButtons.OK,
                                BeldaviaMsgBoxIcon.Warning);
                        }
                        else
                        {
                            generalEntity.MarkForDelete(EntityDeleteAction.Delete);
                            entityCollection.Add(generalEntity);
                        }
                    }
                }
                if (entityCollection.Count > 0)
                {
                    updateTransaction.Add(entityCollection);
                    updateTransaction.Update(UpdateMode.Normal);
                }
                Cursor.Current = Cursors.Default;
                // The grid is reloaded through the Run button path so deleted rows disappear.
                this.runQueryButton_Click(this, new EventArgs());
            }
        }
        /// <summary>
        /// Execute the Help menu action method.
        /// </summary>
        /// <param name="clickedItem">data type of FrameworkMenuItem</param>
        /// <returns>True (If Successfully Executed). False (if not).</returns>
        protected override bool MenuItemClicked(FrameworkMenuItems clickedItem)
        {
            // Returns true only after help is shown for HELP_TOPICS or SPECIFIC_HELP. Any other
            // item, or an exception raised while showing help, leaves the result false.
            bool menuItemExecuted = false;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                switch (clickedItem)
                {
                    case FrameworkMenuItems.HELP_TOPICS:
                        Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Overview_of_Risk_Based_Inspection.htm");
                        menuItemExecuted = true;
                        break;
                    case FrameworkMenuItems.SPECIFIC_HELP:
                        Utility.ShowHelp(this, HelpNavigator.Index, "RBI.chm::/Aspects_of_the_RBI_Component_List_Page.htm");
                        menuItemExecuted = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown in an error dialog instead of being passed on to the
                // caller.
                ErrorDialog ed = null;
                ed = new ErrorDialog();
                ed.Exception = ex;
                ed.ShowDialog(this);
            }
            finally
            {
                // The cursor is reset in finally, whether or not help opened.
                Cursor = Cursors.Default;
            }
            return menuItemExecuted;
        }

        private void NavBarItemSendTo_LinkClicked(object sender,
            DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // The menu opens at the mouse's vertical position within the task window, with the
            // horizontal position pinned 10 pixels inside the task window's right edge.
            Point point = System.Windows.Forms.Control.MousePosition;
            point = this.taskWindow.PointToClient(point);
            point.X = this.taskWindow.Width - 10;

            // The URL and caption sent depend on the mode, so the target opens this page in the
            // same mode.
            if (_showRecommLink)
            {
                SendToManager.ShowMenu(this.taskWindow.Parent, point,
                    BeldaviaApplicationContext.Current.User,
                    "BELDAVIA://RBICLIENT?Module=ManageRecommendation", Beldavia.RBI.Client.Properties.Resources.MANAGE_RECOMM);
            }
            else
            {
                SendToManager.ShowMenu(this.taskWindow.Parent, point,
                    BeldaviaApplicationContext.Current.User,
                    "BELDAVIA://RBICLIENT?Module=Component",COMPONENT_LIST);
            }

        }

        private void PrintItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Prints whatever the grid currently shows.
            this.resultGridControl.Print();
        }

        private void NavBarItemHelp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Chooses the same help topics as the F1 handler below, depending on the mode.
            if (_showRecommLink == false)
            {
                Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Aspects_of_the_RBI_Component_List_Page.htm");
            }
            else
            {
                Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Viewing_RBI_Recommendation_Records_for_Multiple_Assets.htm");
            }
        }

        private void ComponentListPage_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (_showRecommLink == false)
            {
                Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Aspects_of_the_RBI_Component_List_Page.htm");
            }
            else
            {
                Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Viewing_RBI_Recommendation_Records_for_Multiple_Assets.htm");
            }
            // Marking the request handled stops it from being passed on to parent controls.
            hlpevent.Handled = true;
        }

    }
}
