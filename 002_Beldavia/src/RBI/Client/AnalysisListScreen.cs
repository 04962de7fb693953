/*
 * Lists RBI analyses by running a saved catalog query into a result grid, asking for query
 * parameters first when the query has any. Page enter, page refresh and the run-query button all
 * branch on _parameterDisplayed. While it is false they build the parameter container, or go
 * straight to results when there are no parameters. Once it is true they rerun the results. Each
 * run happens on a background thread that waits for the window handle and then marshals
 * ShowResults onto the UI thread through Invoke. A new run or leaving the page interrupts and
 * joins the previous worker. The open and delete handlers read the analysis key from column 0 of
 * the selected grid rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;

using Beldavia.Common.Controls.UI;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using DevExpress.XtraEditors;
using Beldavia.Core;
using Beldavia.Core.Catalog;
using Beldavia.Core.DataManager;
using Beldavia.Core.Framework;
using Beldavia.Common.Help;
using Beldavia.Registry.Framework;
using Beldavia.Registry.Framework.Tasks;
using Beldavia.Registry.ResultGrid;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Common.SendTo;
using Beldavia.Core.Framework.Security;
using Beldavia.Common.Utility;
using Beldavia.Common.Exception.UI;
using Beldavia.Common.EntityViews;
using Beldavia.Common.BeldaviaMsgBox;

namespace Beldavia.RBI.Client
{
	public class AnalysisListScreen : ChildFrameworkWindow
	{
		#region Fields
        /// <summary>
        /// Holds the same catalog path as QUERY_PATH, wrapped in command syntax; GetCommandText
        /// returns it only when that path is found in the catalog.
        /// </summary>
        private const string COMMAND_TEXT = "(! 'Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\Manage RBI Analyses')";
        private const string QUERY_PATH = "Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\Manage RBI Analyses";
        /// <summary>
        /// Returned by GetCommandText when the catalog lookup of QUERY_PATH finds nothing.
        /// </summary>
        private const string BACKUP_COMMAND = "";
        /// <summary>
        /// This category and the name below are handed to the grid in InitializeComponentEx as the
        /// preference under which its layout is kept.
        /// </summary>
        private const string PREFERENCE_CATEGORY = "RBI Analysis List Page";
        private const string LIST_VIEW_SETTINGS_PREFERENCE_NAME = "RBI Analysis List View Settings";
        private const string USER_NAME_COLUMN_ID = "SecurityUserName";
		private Panel parameterPanel;
		private BeldaviaButton runQueryButton;
		private ParameterContainer parameterContainer;
		private ResultGridControl resultGridControl;
		protected Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader;
        private AdminTaskWindow taskWindow;
        private SiteMapEx siteMap;
        /// <summary>
        /// Stays false until the parameters are filled in, or until the query turns out to have
        /// none; after that every trigger skips the parameter step and reruns the query with the
        /// container's current values.
        /// </summary>
        private bool _parameterDisplayed = false;
        /// <summary>
        /// The most recent results worker, kept so that the next run or leaving the page can
        /// interrupt it and wait for it.
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// Filled in InitializeComponentEx from resources and used as the site map link text, the
        /// worker thread name and the send-to title.
        /// </summary>
        private string ANALYSIS_LIST = string.Empty;
		#endregion

        /// <summary>
        /// Initializes a new instance of the AnalysisListScreen class.
        /// </summary>
        public AnalysisListScreen()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, because it wires events on parameterContainer
            // and resultGridControl, which the designer code creates.
            this.InitializeComponentEx();
        }

        /// <summary>
        /// Initializes any components that are not initialized in the designer.
        /// </summary>
        private void InitializeComponentEx()
        {
            this.taskWindow = new AdminTaskWindow();
            this.taskWindow.SendToItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(NavBarItemSendTo_LinkClicked);
            this.taskWindow.HelpItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemHelp_LinkClicked);
            // F1 on the screen or on the task window is routed to the help link handler with null
            // event args.
            this.HelpRequested += new HelpEventHandler((sender, e) => {
                this.NavBarItemHelp_LinkClicked(this, null);
            });
            this.taskWindow.HelpRequested += new HelpEventHandler((sender, e) => {
                this.NavBarItemHelp_LinkClicked(this, null);
            });
            ANALYSIS_LIST = string.Format(Properties.Resources.GENERAL_LIST, Properties.Resources.ANALYSIS);

            //Site Map
            this.siteMap = new SiteMapEx();
            this.siteMap.Dock = DockStyle.Top;
            this.siteMap.Text = RBI.Client.Properties.Resources.SiteMapText;
            // Leaves exactly two links, the RBI root and the analysis list; OnPageRefresh re-adds
            // the second one.
            this.siteMap.Links.Clear();
            this.siteMap.AddLink(RBI.Client.Properties.Resources.RBI_String, "beldavia://RBICLIENT");
            this.siteMap.AddLink(ANALYSIS_LIST, "beldavia://RBICLIENT?Module=Analysis");

            this.Controls.Add(this.siteMap);

            // When the user has supplied every parameter, this handler sets _parameterDisplayed
            // and starts the results run.
            this.parameterContainer.AllParametersReady += new EventHandler(this.parameterContainer_AllParametersReady);

            this.resultGridControl.User = BeldaviaApplicationContext.Current.User;
            this.resultGridControl.LayoutPreferenceName = LIST_VIEW_SETTINGS_PREFERENCE_NAME;
            this.resultGridControl.LayoutPreferenceCategory = PREFERENCE_CATEGORY;
        }

        /// <summary>
        /// Generates the parameters of the current command text. If there are any, it shows the
        /// parameter panel and waits for AllParametersReady. If there are none, it marks the
        /// parameters as done and runs the results at once.
        /// </summary>
        private void FillCommandParameterContainer()
        {
            Command command = new Command(BeldaviaApplicationContext.Current.User);
            command.CommandText = this.GetCommandText();
            command.Parameters.Generate();

            /*
             * If there are parameters then show the container to fill the values
             * else show results directly
             */
            if (command.Parameters.Count > 0)
            {
                this.parameterContainer.Parameters = command.Parameters.ToArray();
                this.parameterContainer.User = BeldaviaApplicationContext.Current.User;
                this.parameterPanel.Visible = true;
                this.parameterContainer.DisplayParameters();
            }
            else
            {
                // An empty array makes both loops in ShowResults run zero times, so the saved
                // query opens with an empty parameter list.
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
            this.UpdateResults();
        }

		protected override Beldavia.Registry.Framework.TaskWindow GetTaskWindow()
		{
			return this.taskWindow;
		}

        /// <summary>
        /// Executed when the page is entered.
        /// </summary>
        protected override void OnPageEnter(string url)
        {
            base.OnPageEnter(url);

            // Same routing as OnPageRefresh and runQueryButton_Click: rerun once the parameters
            // are settled, otherwise collect them first.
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
        /// Executed when the page is refreshed.
        /// </summary>
        protected override void OnPageRefresh(string url)
        {
            base.OnPageRefresh(url);

            // After RemoveLink(1), the analysis list link is added back, so the trail again ends
            // with the list link that InitializeComponentEx set up second.
            this.siteMap.RemoveLink(1);
            this.siteMap.AddLink(ANALYSIS_LIST, "beldavia://RBICLIENT?Module=Analysis");

            if (this._parameterDisplayed)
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
            // Stops any pending results worker and waits for it to finish before the page is left.
            if (this._thread != null)
            {
                this._thread.Interrupt();
                this._thread.Join();
            }
            base.OnPageLeave(e);
        }

		/// <summary>
		/// This method is called from the constructor to initialize
		/// the form.  The contents of the method cannot be modified 
		/// in the Code Editor.  It can only be modified using 
		/// the Windows Forms Designer.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisListScreen));
            this.parameterPanel = new System.Windows.Forms.Panel();
            this.runQueryButton = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.parameterContainer = new Beldavia.Registry.ResultGrid.ParameterContainer();
            this.beldaviaFormHeader = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
            this.resultGridControl = new Beldavia.Registry.ResultGrid.ResultGridControl();
            this.parameterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterPanel
            // 
            this.parameterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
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
            // resultGridControl
            // 
            this.resultGridControl.AccessibleDescription = ((string)(resources.GetObject("resultGridControl.AccessibleDescription")));
            this.resultGridControl.AccessibleName = ((string)(resources.GetObject("resultGridControl.AccessibleName")));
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
            this.resultGridControl.RowsetMode = Beldavia.Core.DataManager.RowsetMode.View;
            this.resultGridControl.Size = ((System.Drawing.Size)(resources.GetObject("resultGridControl.Size")));
            this.resultGridControl.TabIndex = ((int)(resources.GetObject("resultGridControl.TabIndex")));
            this.resultGridControl.Url = null;
            this.resultGridControl.Visible = ((bool)(resources.GetObject("resultGridControl.Visible")));
            this.resultGridControl.AllowMultiSelect = true;
            // 
            // beldaviaFormHeader
            // 
            resources.ApplyResources(this.beldaviaFormHeader, "beldaviaFormHeader");
            this.beldaviaFormHeader.Name = "beldaviaFormHeader";
            this.beldaviaFormHeader.OverrideBeldaviaStyle = true;
            this.beldaviaFormHeader.TabStop = false;
            this.beldaviaFormHeader.HeaderText = string.Format(RBI.Client.Properties.Resources.SELECT_GENERAL_FROM_LIST, RBI.Client.Properties.Resources.ANALYSIS);
            //
            // ListScreen
            //
            resources.ApplyResources(this, "$this");
            this.Text = string.Format(RBI.Client.Properties.Resources.SELECT_GENERAL_FROM_LIST, RBI.Client.Properties.Resources.ANALYSIS);
            this.Controls.Add(this.resultGridControl);
            this.Controls.Add(this.parameterPanel);
            this.Controls.Add(this.beldaviaFormHeader);
            this.Name = "ComponentListScreen";
            this.parameterPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}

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
        /// Interrupt wakes a previous worker out of Sleep with ThreadInterruptedException, and Join
        /// waits for it to end, so at most one worker from this screen is running when the new one
        /// starts.
        /// </summary>
        private void UpdateResults()
        {
            if (this._thread != null)
            {
                this._thread.Interrupt();
                this._thread.Join();
            }
            this._thread = new Thread(new ThreadStart(this.Thread));
            // A background thread does not keep the process alive at exit.
            this._thread.IsBackground = true;
            this._thread.Name = ANALYSIS_LIST;
            this._thread.Start();
        }

        private void Thread()
        {
            try
            {
                // Invoke needs a window handle, so the worker polls every 50 ms until one exists.
                while (!this.IsHandleCreated)
                {
                    System.Threading.Thread.Sleep(50);
                }
                // Runs ShowResults on the UI thread and blocks this worker until it returns.
                this.Invoke(new EventHandler(this.ShowResults));
            }
            catch (ThreadInterruptedException)
            {
                // UpdateResults and OnPageLeave interrupt a worker still waiting here for the
                // handle or the results: this one just ends.
            }
        }

        private string GetCommandText()
        {
            // The lookup uses the current user's catalog.
            CatalogManager cm = new CatalogManager(BeldaviaApplicationContext.Current.User);

            if (cm.FindItemByPath(QUERY_PATH) != null)
            {
                return COMMAND_TEXT;
            }

            return BACKUP_COMMAND;
        }

        /// <summary>
        /// Shows the result of the query of this list screen
        /// </summary>
        private void ShowResults(object sender, EventArgs e)
        {
            // Builds the command again and generates its parameters, then copies the container's
            // values into it by index. This relies on the container holding the parameters in the
            // same order as FillCommandParameterContainer generated them.
            Command command = new Command(BeldaviaApplicationContext.Current.User);
            command.CommandText = this.GetCommandText();

            command.Parameters.Generate();

            // Set the parameter values of the command.
            for (int i = 0; i < this.parameterContainer.Parameters.Length; i++)
            {
                // With two container parameters, for example, command.Parameters[0] and [1]
                // receive the container's first and second values.
                command.Parameters[i].Value = this.parameterContainer.Parameters[i].Value;
            }

            this.resultGridControl.Url = null;
            ArrayList parameters = new ArrayList();
            for (int i = 0; i < this.parameterContainer.Parameters.Length; i++)
            {
                parameters.Add(this.parameterContainer.Parameters[i].Value);
            }
            // The grid opens the saved query by path, with the values passed as a positional list
            // in container order.
            resultGridControl.OpenSavedQuery(QUERY_PATH, parameters);
        }

        private void NavBarItemNewAnalysis_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
        }

        /// <summary>
        /// Opens only the first selected row: it takes the key from column 0, uses the first entity
        /// matched by ExistingEntity and navigates to the record manager for that entity's key.
        /// </summary>
        private void NavBarItemOpenAnalysis_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // GetSelectedRows can return null, which ends the handler.
            if (this.resultGridControl.GetSelectedRows() == null) { return; }

            if (this.resultGridControl.GetSelectedRows().Rows.Count > 0)
            {
                string analysisKey = this.resultGridControl.GetSelectedRows().Rows[0].ItemArray[0].ToString();
                Entity analysis = Entity.ExistingEntity(BeldaviaApplicationContext.Current.User, analysisKey)[0];
                BeldaviaApplicationContext.Current.Navigate("beldavia://REGISTRY/RecordManager?EntityKey=" + analysis.Key);
            }
        }

        private void NavBarItemDeleteAnalysis_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            /*
             * Get the selected rows from the grid
             */
            if (this.resultGridControl.GetSelectedRows() == null) { return; }

            int numRows = this.resultGridControl.GetSelectedRows().Rows.Count;

            /*
             * If no rows are actually selected, don't do anything
             */
            if (numRows > 0)
            {
                // Entry i is true when selected row i is to be deleted.
                bool[] deleteUpdaterInvalid = new bool[numRows];

                if (numRows == 1)
                {
                    // A single selected row gets a plain Yes/No prompt showing its column-0 value.
                    string id = this.resultGridControl.GetSelectedRows().Rows[0].ItemArray[0].ToString();
                    BeldaviaMsgBoxButton dialogResult = BeldaviaMsgBox.Show(string.Format(Properties.Resources.DeleteDialogText, Properties.Resources.ANALYSIS, id), Properties.Resources.DeleteSystemDialogCaption, BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Critical);

                    if (dialogResult == BeldaviaMsgBoxButton.Yes)
                    {
                        deleteUpdaterInvalid[0] = true;
                    }
                    else
                    {
                        deleteUpdaterInvalid[0] = false;
                    }
                }
                else
                {
                    // Rows are asked about from last to first. After YesAll or NoAll, yesThrough
                    // turns false, prompting stops and the last answer applies to every remaining
                    // row. Example with three rows: No on row 2 and YesAll on row 1 marks rows 1
                    // and 0 for deletion and keeps row 2.
                    bool yesThrough = true;
                    BeldaviaMsgBoxButton dialogResult = BeldaviaMsgBoxButton.No;
                    for (int i = numRows - 1; i >= 0; i--)
                    {
                        if (yesThrough)
                        {
                            string title = this.resultGridControl.GetSelectedRows().Rows[i].ItemArray[0].ToString();
                            dialogResult = BeldaviaMsgBox.Show(string.Format(Properties.Resources.DeleteDialogText, Properties.Resources.ANALYSIS, title), Properties.Resources.DeleteSystemDialogCaption, BeldaviaMsgBoxButtons.YesYesAllNoNoAll, BeldaviaMsgBoxIcon.Critical);
                        }
                        if (dialogResult == BeldaviaMsgBoxButton.Yes)
                        {
                            deleteUpdaterInvalid[i] = true;
                        }
                        else if (dialogResult == BeldaviaMsgBoxButton.YesAll)
                        {
                            deleteUpdaterInvalid[i] = true;
                            yesThrough = false;
                        }
                        else if (dialogResult == BeldaviaMsgBoxButton.No)
                        {
                            deleteUpdaterInvalid[i] = false;
                        }
                        else if (dialogResult == BeldaviaMsgBoxButton.NoAll)
                        {
                            deleteUpdaterInvalid[i] = false;
                            yesThrough = false;
                        }
                    }
                }


                // Repaints the main window once the dialogs have closed, before the wait cursor is
                // shown and the update runs.
                this.MainFrameworkWindow.Refresh();
                Cursor.Current = Cursors.WaitCursor;

                Beldavia.Core.DataManager.Updater updater = new Beldavia.Core.DataManager.Updater(BeldaviaApplicationContext.Current.User);
                EntityCollection entities = new EntityCollection();

                // Walks the rows in the same last-to-first order, reading the key from the same
                // row index that the flags were set for.
                for (int i = numRows - 1; i >= 0; i--)
                {
                    if (deleteUpdaterInvalid[i])
                    {
                        string analysisKey = this.resultGridControl.GetSelectedRows().Rows[i].ItemArray[0].ToString();
                        Entity analysis = Entity.ExistingEntity(BeldaviaApplicationContext.Current.User, analysisKey)[0];
                        // Cascade delete marks the analysis and its dependent records for removal.
                        analysis.MarkForDelete(Beldavia.Core.DataManager.DataClasses.EntityDeleteAction.Cascade);
                        entities.Add(analysis);
                    }
                }

                // Every marked analysis is submitted in one Update call in SuppressErrors mode; if
                // none was chosen, the collection is empty.
                updater.Add(entities);
                updater.Update(UpdateMode.SuppressErrors);
                Cursor.Current = Cursors.Default;
                // Reruns the query through the button path so the grid drops the deleted rows.
                this.runQueryButton_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Method intended to be overridden by subclasses to implement behavior when
        /// items in the Tools menu are clicked.
        /// </summary>
        /// <returns>
        /// True if the command has been handled; otherwise, false.
        /// </returns>
        protected override bool MenuItemClicked(FrameworkMenuItems clickedItem)
        {
            // Help and HelpSearch call ShowHelp with the same topic, by topic and by index
            // respectively, and return true; any other item returns false. An exception is shown
            // in an ErrorDialog, and the cursor is restored in every case.
            bool commandHandled = false;

            this.Cursor = Cursors.WaitCursor;

            try
            {
                switch (clickedItem)
                {
                    case FrameworkMenuItems.Help:
                        this.ShowHelp(HelpNavigator.Topic, "ANAL_HELP_TOPIC");
                        commandHandled = true;
                        break;
                    case FrameworkMenuItems.HelpSearch:
                        this.ShowHelp(HelpNavigator.Index, "ANAL_HELP_TOPIC");
                        commandHandled = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorDialog ed = null;
                ed = new ErrorDialog();
                ed.Exception = ex;
                ed.ShowDialog(this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            return commandHandled;
        }

        private void ShowHelp(HelpNavigator HelpNavigator, string HelpTopic)
        {
            
        }

        private void NavBarItemSendTo_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Converts the mouse position to task window coordinates and pins X 10 pixels inside
            // its right edge, keeping only the vertical position of the click.
            Point sendToDropDownLocation = MousePosition;
            sendToDropDownLocation = this.taskWindow.PointToClient(sendToDropDownLocation);
            sendToDropDownLocation.X = this.taskWindow.Width - 10;

            // The menu is shown on the task window's parent, with this screen's URL and the list
            // title as the item to send.
            SendToManager.ShowMenu(this.taskWindow.Parent, sendToDropDownLocation, BeldaviaApplicationContext.Current.User, "BELDAVIA://RBICLIENT?Module=Analysis", ANALYSIS_LIST);
        }

        private void PrintItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Prints the result grid's current contents.
            this.resultGridControl.Print();
        }

        /// <summary>
        /// Implements Help functionality
        /// </summary>
        /// <param name="sender">The control or component that raised the event.</param>
        /// <param name="e">The event data.</param>
        private void NavBarItemHelp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
        }
	}
}
