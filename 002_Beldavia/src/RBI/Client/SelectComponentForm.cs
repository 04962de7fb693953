/*
 * Form that runs a saved catalog query and lets the user pick components from its results, then
 * hands them back as entities. The constructors choose one of two query paths. They then either
 * show the query's parameters or, if it has none, run it at once. Each run goes through
 * UpdateResults, which replaces any earlier background worker. The worker waits for the window
 * handle and invokes ShowResults on the UI thread, which loads the saved query with the parameter
 * values and enables the grid by row count. The link button stores the selected entities and
 * closes with OK; other exits leave DialogResult at Cancel.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Common.Exceptions;
using Beldavia.Common.Interfaces;
using Beldavia.Common.Licensing;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.DataManager;
using Beldavia.Core.Util;
using Beldavia.Registry.Framework;
using Beldavia.Registry.ResultGrid;
using Beldavia.Common;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RBI.Client.Properties;
using System.Threading;

namespace Beldavia.RBI.Client
{
    public class SelectComponentForm : BeldaviaForm
    {
        #region Constants
        //The command that will run the query on the database server.
        private const string COMMAND_TEXT = "(! 'Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\Select RBI Components')";
        /// <summary>
        /// Each path is used both to check that the query exists in the catalog and to open it in
        /// the grid. The matching command text wraps the same path, so each pair must change
        /// together.
        /// </summary>
        private const string QUERY_PATH = "Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\Select RBI Components";
        private const string MULTI_COMMAND_TEXT = "(! 'Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\Manage RBI Components')";
        private const string MULTI_QUERY_PATH = "Public\\Beldavia\\Modules\\Risk Based Inspection\\Queries\\Manage RBI Components";
        //If no query is found to run, store an empty string
        private const string BACKUP_COMMAND = "";
        /// <summary>
        /// Category and name under which the result grid saves and restores its column layout.
        /// </summary>
        private const string PREFERENCE_CATEGORY = "Select RBI Components Page";
        private const string LIST_VIEW_SETTINGS_PREFERENCE_NAME = "Select RBI Components Settings";
        private const string USER_NAME_COLUMN_ID = "SecurityUserName";
        #endregion

        #region Private Members
        /// <summary>
        /// Only read as the name given to each worker thread.
        /// </summary>
        private string COMPONENT_LIST = string.Empty;
        private ApplicationUser user;
        /// <summary>
        /// False until the parameter container reports all parameters ready or the query turns out
        /// to have none. While it is false, Run Query rebuilds the parameter panel instead of
        /// running the query.
        /// </summary>
        private bool _parameterDisplayed = false;
        /// <summary>
        /// Worker started by the latest UpdateResults call, kept so the next call can stop it
        /// first.
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// Assigned only when the link button is clicked with at least one selected row; otherwise
        /// it stays null.
        /// </summary>
        private Entity[] selectedEntities = null;
        /// <summary>
        /// Set only by the two-argument constructor. It switches both the catalog check and the
        /// grid load to the Manage query.
        /// </summary>
        private bool _multiSelectQuery = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel parameterPanel;
        private Beldavia.Common.Controls.UI.BeldaviaButton runQueryButton;
        private Beldavia.Registry.ResultGrid.ParameterContainer parameterContainer;
        private System.Windows.Forms.Panel panel2;
        private Beldavia.Registry.ResultGrid.ResultGridControl resultGridControl;
        private System.Windows.Forms.Panel panelBottom;
        private Beldavia.Common.Controls.UI.BeldaviaButton cancelButton;
        private Beldavia.Common.Controls.UI.BeldaviaButton linkButton;
        private Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;

        #endregion

        #region Constructor
        public SelectComponentForm(ApplicationUser appUser)            
        {            
            user = appUser;
            
            InitializeComponent();
            InitializeComponentEx();
            // Must follow InitializeComponent, which sets AllowMultiSelect to false.
            resultGridControl.AllowMultiSelect = true;
            if (_parameterDisplayed == true)
            {
                this.UpdateResults();
            }
            else
            {
                this.FillCommandParameterContainer();
            }
        }
        public SelectComponentForm(ApplicationUser appUser, bool MultiSelect)
        {
            // Selects the Manage query for every later command and grid load; the link button
            // below is relabelled OK.
            _multiSelectQuery = true;
            user = appUser;

            InitializeComponent();
            InitializeComponentEx();
            resultGridControl.AllowMultiSelect = true;
            this.linkButton.Text = Resources.OK;
            if (_parameterDisplayed == true)
            {
                this.UpdateResults();
            }
            else
            {
                this.FillCommandParameterContainer();
            }
        }

        /// <summary>
        /// Setup that must follow InitializeComponent. It hooks parameter readiness to
        /// UpdateResults and overrides the designer's grid user, layout preference and focus colour
        /// settings.
        /// </summary>
        private void InitializeComponentEx()
        {
            parameterContainer.AllParametersReady +=new EventHandler(parameterContainer_AllParametersReady);
            resultGridControl.User = this.user;
            resultGridControl.LayoutPreferenceName = LIST_VIEW_SETTINGS_PREFERENCE_NAME;
            resultGridControl.LayoutPreferenceCategory = PREFERENCE_CATEGORY;
            resultGridControl.IsLightFocusBackColor = true;
            resultGridControl.TopPanelState = TopPanelStates.HideAllButton;
            // Default result, so closing the window any way other than a confirmed selection
            // reports Cancel.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// This method will create the command parameter object for the command and then generate
        /// the command parameters needed to execute the command.
        /// </summary>
        private void FillCommandParameterContainer()
        {
            // Builds a throwaway command only to learn which parameters the chosen query declares.
            Command command = new Command(BeldaviaApplicationContext.Current.User);
            // Set the CommmandText property
            command.CommandText = GetCommandText();
            // Generate the command parameters
            command.Parameters.Generate();
            // if the command had parameters...
            if (command.Parameters.Count > 0)
            {
                // ...display the parameters in the parameter container
                this.parameterContainer.Parameters = command.Parameters.ToArray();
                this.parameterContainer.User = this.user;
                // The user fills in the values, and the container then raises AllParametersReady,
                // which runs the query.
                this.parameterPanel.Visible = true;
                this.parameterContainer.DisplayParameters();
            }
            else
            {
                // With no parameters, an empty array keeps the index loops and the first-value
                // check in ShowResults from running. Setting the flag makes later Run Query clicks
                // rerun directly.
                this.parameterContainer.Parameters = new CommandParameter[0];
                this.parameterContainer.User = this.user;
                this.parameterPanel.Visible = false;
                _parameterDisplayed = true;
                this.UpdateResults();
            }
        }

        private void parameterContainer_AllParametersReady(object sender, EventArgs e)
        {
            // Set before running, so from now on Run Query reruns with the current values instead
            // of regenerating the parameters.
            _parameterDisplayed = true;
            this.UpdateResults();
        }

        private void runQueryButton_Click(object sender, EventArgs e)
        {
            // Same branch as the constructors: rebuild the parameters until they are ready, and
            // rerun afterwards.
            if (_parameterDisplayed == true)
            {
                this.UpdateResults();
            }
            else
            {
                this.FillCommandParameterContainer();
            }

        }

        /// <summary>
        /// UpdateResults handles terminating the currently running and building thread and starts a new thread to populate the result grid's query to pull in new data.  We are using threads
        /// to make sure the calculation we ar running is fast and responsive to the user
        /// </summary>
        private void UpdateResults()
        {
            // Stops the previous worker before a new one starts, so only one worker at a time can
            // queue ShowResults. Join blocks the calling thread until the old worker has ended.
            if (_thread != null)
            {
                _thread.Interrupt();
                _thread.Join();
            }

            _thread = new Thread(Thread);
            // A background thread does not keep the process alive if the form goes away while the
            // thread is still waiting.
            _thread.IsBackground = true;
            _thread.Name = COMPONENT_LIST;
            _thread.Start();
        }

        /// <summary>
        /// Worker thread that waits for the form's handle and then shows the results on the UI thread.
        /// </summary>
        private void Thread()
        {
            try
            {
                // The constructors call UpdateResults before the form is shown, and Invoke needs a
                // window handle, so the worker polls every 50 ms until the handle exists.
                while (this.IsHandleCreated == false)
                {
                    System.Threading.Thread.Sleep(50);
                }
                // We have to use Invoke here because the code 
                // runs on a different thread than the UI.
                this.Invoke(new EventHandler(this.ShowResults));
            }
            catch (ThreadInterruptedException)
            {
                // UpdateResults interrupts a worker still waiting here for the handle or the
                // results (Run Query clicked right after the parameters were ready) to start the
                // next one: this one just ends.
            }
        }

        /// <summary>
        /// Returns the selected query's command text only when its path is found in the catalog for
        /// this.user; otherwise it returns BACKUP_COMMAND.
        /// </summary>
        private string GetCommandText()
        {
            CatalogManager catalogManager = new CatalogManager(this.user);
            if (_multiSelectQuery == true)
            {
                if (catalogManager.FindItemByPath(MULTI_QUERY_PATH) != null)
                {
                    return SelectComponentForm.MULTI_COMMAND_TEXT;
                }
                else
                {
                    return SelectComponentForm.BACKUP_COMMAND;
                }
            }
            else
            {
                if (catalogManager.FindItemByPath(QUERY_PATH) != null)
                {
                    return SelectComponentForm.COMMAND_TEXT;
                }
                else
                {
                    return SelectComponentForm.BACKUP_COMMAND;
                }
            }
        }

        /// <summary>
        /// This method actually runs the query once the parameters have been populated.
        /// </summary>
        private void ShowResults(object sender, EventArgs e)
        {
            // Regenerates the query's parameters and copies the container's values into them by
            // position.
            Command command = new Command(this.user);
            command.CommandText = GetCommandText();

            command.Parameters.Generate();
            // Set the command parameter values using the selections in
            // the parameter container
            for (int i = 0; i < this.parameterContainer.Parameters.Length; i++)
            {
                // The loop runs to the container's count, so the command must generate at least as
                // many parameters as the container holds, in the same order.
                command.Parameters[i].Value = this.parameterContainer.Parameters[i].Value;
            }

            // A null first parameter means the query has not been filled in, so the grid is
            // disabled and no query runs. A query without parameters runs at once.
            if (this.parameterContainer.Parameters.Length > 0 && this.parameterContainer.Parameters[0].Value == null)
            {
                // The grid stays disabled and keeps whatever it showed before; no query is loaded.
                this.resultGridControl.Enabled = false;
                return;
            }
            else
            {
                resultGridControl.Url = null;
                // Values are passed to OpenSavedQuery as a positional list, in the container's
                // order.
                ArrayList parameterValues = new ArrayList();
                for (int i = 0; i < this.parameterContainer.Parameters.Length; i++)
                {
                    parameterValues.Add(this.parameterContainer.Parameters[i].Value);
                }
                // Uses the same flag as GetCommandText, so the path loaded here matches the one
                // checked in the catalog.
                if (_multiSelectQuery == true)
                {
                    this.resultGridControl.OpenSavedQuery(MULTI_QUERY_PATH, parameterValues);
                }
                else
                {
                    this.resultGridControl.OpenSavedQuery(QUERY_PATH, parameterValues);
                }
            }

            // Reads back what the load produced; a null at any step leaves dataTable null.
            Rowset rowset = resultGridControl.Rowset;
            DataSet dset = null;
            if (rowset != null)
            {
                dset = rowset.GetDataSet();
            }

            DataTable dataTable = null;
            if(dset != null)
            {
                dataTable = dset.Tables[0];
            }

            // Disables the grid only when a first table exists and has zero rows; if the rowset,
            // data set or table is missing, the grid is enabled. For example, 0 rows disables the
            // grid and 3 rows enable it.
            if(dataTable != null && dataTable.Rows != null && dataTable.Rows.Count < 1)
            {
                this.resultGridControl.Enabled = false; 
            }
            else
            {
                this.resultGridControl.Enabled = true; 
            }
        }

        private void linkButton_Click(object sender, EventArgs e)
        {
            // With no selection at all, a notice is shown and the form stays open.
            if (this.resultGridControl.GetSelectedRows() == null)
            {            
                BeldaviaMsgBox.Show(
                this, Resources.ERR_NO_RECORDS_SELECTED, Resources.ERR_NO_RECORDS_SELECTED_CAPTION, Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBoxButtons.OK, Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBoxIcon.Information);
            }
            else
            {
                // A selection object with zero rows closes the form with the default Cancel
                // result, leaving SelectedEntities null.
                if (this.resultGridControl.GetSelectedRows().Rows.Count > 0)
                {
                    selectedEntities = resultGridControl.GetSelectedEntities();
                    DialogResult = DialogResult.OK;
                }
                this.Close();
            }
        }

        /// <summary>
        /// Meant to be read after the form closes; it is assigned only on the same path that sets
        /// DialogResult to OK.
        /// </summary>
        public Entity[] SelectedEntities
        {
            get { return this.selectedEntities; }
        }

        /// <summary>
        /// This method gets and sets the User property, which is the user that is logged in.
        /// </summary>
        public ApplicationUser User
        {
            // A new user is read by later GetCommandText, FillCommandParameterContainer and
            // ShowResults calls. The grid keeps the user it was given in InitializeComponentEx.
            set
            {
                this.user = value;
            }

            get
            {
                return user;
            }
        }

        #endregion Constructor
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Closes with Cancel regardless of any selection in the grid.
            DialogResult = DialogResult.Cancel;
            Close();
        }


        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer component container, if present, only on explicit disposal,
            // then lets the base form release its controls.
            if(disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion Dispose

        #region Designer Generated Code
        /// <summary>
        /// Designer layout in which the panels, buttons and form share one grey background.
        /// AllowMultiSelect, IsLightFocusBackColor, LayoutPreferenceCategory and
        /// LayoutPreferenceName are set here but overwritten by the constructors and
        /// InitializeComponentEx, so change those settings there.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectComponentForm));
            this.parameterPanel = new System.Windows.Forms.Panel();
            this.runQueryButton = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.parameterContainer = new Beldavia.Registry.ResultGrid.ParameterContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.resultGridControl = new Beldavia.Registry.ResultGrid.ResultGridControl();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.cancelButton = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.linkButton = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
            this.parameterPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterPanel
            // 
            resources.ApplyResources(this.parameterPanel, "parameterPanel");
            this.parameterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            this.parameterPanel.Controls.Add(this.runQueryButton);
            this.parameterPanel.Controls.Add(this.parameterContainer);
            this.parameterPanel.Name = "parameterPanel";
            // 
            // runQueryButton
            // 
            resources.ApplyResources(this.runQueryButton, "runQueryButton");
            this.runQueryButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.runQueryButton.ForeColor = System.Drawing.Color.Black;
            this.runQueryButton.Name = "runQueryButton";
            this.runQueryButton.UseVisualStyleBackColor = true;
            this.runQueryButton.Click += new System.EventHandler(this.runQueryButton_Click);
            this.runQueryButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            // 
            // parameterContainer
            // 
            resources.ApplyResources(this.parameterContainer, "parameterContainer");
            this.parameterContainer.CurrentQuery = "";
            this.parameterContainer.ForeColor = System.Drawing.Color.Black;
            this.parameterContainer.HideCurrentQuery = true;
            this.parameterContainer.Name = "parameterContainer";
            this.parameterContainer.OverrideBeldaviaStyle = false;
            this.parameterContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.resultGridControl);
            this.panel2.Name = "panel2";
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            // 
            // resultGridControl
            // 
            this.resultGridControl.AllowMasterDetail = true;
            this.resultGridControl.AllowMultiSelect = false;
            resources.ApplyResources(this.resultGridControl, "resultGridControl");
            this.resultGridControl.CommandText = "";
            this.resultGridControl.ForeColor = System.Drawing.Color.Black;
            this.resultGridControl.IsLightFocusBackColor = false;
            this.resultGridControl.LayoutPreferenceCategory = "Result Grid Layout";
            this.resultGridControl.LayoutPreferenceName = "";
            this.resultGridControl.Name = "resultGridControl";
            this.resultGridControl.OverrideBeldaviaStyle = false;
            this.resultGridControl.PreloadRelationships = false;
            this.resultGridControl.PrintFooter = "";
            this.resultGridControl.PrintHeader = "";
            this.resultGridControl.RelationshipsToPreload = null;
            this.resultGridControl.RowsetMode = Beldavia.Core.DataManager.RowsetMode.Insertable;
            this.resultGridControl.Url = null;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.cancelButton);
            this.panelBottom.Controls.Add(this.linkButton);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.cancelButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215))))); 
            // 
            // linkButton
            // 
            resources.ApplyResources(this.linkButton, "linkButton");
            this.linkButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkButton.ForeColor = System.Drawing.Color.Black;
            this.linkButton.Name = "linkButton";
            this.linkButton.UseVisualStyleBackColor = true;
            this.linkButton.Click += new System.EventHandler(this.linkButton_Click);
            // 
            // beldaviaFormHeader1
            // 
            resources.ApplyResources(this.beldaviaFormHeader1, "beldaviaFormHeader1");
            this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
            this.beldaviaFormHeader1.OverrideBeldaviaStyle = true;
            this.beldaviaFormHeader1.TabStop = false;
            // 
            // SelectComponentForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.beldaviaFormHeader1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.parameterPanel);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.Name = "SelectComponentForm";
            this.ShowInTaskbar = false;
            this.parameterPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Designer Generated Code       
    }
}
