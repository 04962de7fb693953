/*
 * Shows and saves four on/off RBI global settings for the current user on an administrative page
 * hosted as a child framework window. The constructor builds the controls, creates the task pane
 * whose save, help and send-to links call this page's handlers, and fills the site map. Each time
 * the page is entered, the settings are reloaded through Beldavia.RBI.Common.GlobalPreferences
 * with the check box handlers detached, so loading never marks the page dirty. Check box changes
 * set the shared _isDirty flag. That flag controls whether the save link is enabled and whether
 * the unsaved-changes prompt appears on page leave. SaveData checks the combination of settings,
 * then writes each one as a "True"/"False" string preference and updates the collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Beldavia.Common.Controls.UI.Beldavia_FormHeader;
using Beldavia.Registry.Framework;
using Beldavia.Common.SiteMap.UI;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.DataManager;
using Beldavia.Core.Preferences;

using Beldavia.RBI.Common;
using Beldavia.Common.Trace;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.Exception.UI;
using Beldavia.RBI.Client.Properties;


namespace Beldavia.RBI.Client
{
    /// <summary>
    /// Class GlobalPreferences.
    /// </summary>
    public class GlobalPreferences : ChildFrameworkWindow
    {

        #region Fields
        /// <summary>
        /// The task window
        /// </summary>
	    private AdminTaskWindow taskWindow;

        /// <summary>
        /// The _user
        /// </summary>
	    private ApplicationUser _user;
        /// <summary>
        /// The _session
        /// </summary>
        private EntitySession _session;
        /// <summary>
        /// The _is dirty
        /// </summary>
        private bool _isDirty = false;
        /// <summary>
        /// The _RBI global preferences
        /// </summary>
        private PreferenceCollection _rbiGlobalPreferences;
        /// <summary>
        /// The _preference manager
        /// </summary>
        private PreferenceManager _preferenceManager;
        /// <summary>
        /// The _RBI global preference item
        /// </summary>
        private Preference _rbiGlobalPreferenceItem;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The site map control
        /// </summary>
        private BeldaviaSiteMapControl siteMapControl;
        /// <summary>
        /// The form header
        /// </summary>
        private BeldaviaFormHeader formHeader;
        /// <summary>
        /// The risk mitigation check box
        /// </summary>
        private System.Windows.Forms.CheckBox riskMitigationCheckBox;
        /// <summary>
        /// The use risk assessment label
        /// </summary>
        private System.Windows.Forms.Label useRiskAssessmentLabel;
        /// <summary>
        /// The risk analysis check box
        /// </summary>
        private System.Windows.Forms.CheckBox riskAssessmentCheckBox;
        /// <summary>
        /// The label1
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The override calculated check box
        /// </summary>
        private System.Windows.Forms.CheckBox OverideCalcCheckBox;
        /// <summary>
        /// The label2
        /// </summary>
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// AI/RBI ASM Integration
        /// </summary>
        private System.Windows.Forms.CheckBox RBIASMCheckBox;
        /// <summary>
        /// The label for preference AI/RBI ASM Integration
        /// </summary>
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// The admin_tasks
        /// </summary>
        private string admin_tasks = string.Empty;
        #endregion

        #region Constructors
        public GlobalPreferences()
		{
			

			// This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
            // Order matters: InitializeRest creates taskWindow, which EnableDisableNavBarTasks
            // dereferences, so that call must stay after it. Because _isDirty is still false at
            // this point, the save link starts disabled.
            this.InitializeRest();
            this.PrepareSiteMap();
            this.EnableDisableNavBarTasks();
		}
        #endregion

        #region Methods
        /// <summary>
        /// Prepares the site map.
        /// </summary>
        private void PrepareSiteMap()
        {
           // The same resource text is used as the window title and as the text of the second site
           // map link. The first link points to the RBI client root and the second reopens this
           // module.
           this.admin_tasks = Resources.ADMIN_TASKS;
            this.Text = Resources.ADMIN_TASKS;
            this.siteMapControl.Text = Resources.SiteMapText;
            // Clearing first means the control ends with exactly these two links, whatever it held
            // before.
            this.siteMapControl.Links.Clear();
            this.siteMapControl.AddLink(Resources.RBI_String, "beldavia://RBICLIENT");
            this.siteMapControl.AddLink(this.admin_tasks, "beldavia://RBICLIENT?Module=AdminPreferences");
        }
        /// <summary>
        /// Initializes the rest.
        /// </summary>
        private void InitializeRest()
        {
            // The task window is created in code, and GetTaskWindow hands it to the framework. Its
            // three link events are routed to this page's handlers.
            taskWindow = new AdminTaskWindow();
            taskWindow.SendToItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemSendTo_LinkClicked);
            taskWindow.HelpItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemHelp_LinkClicked);
            taskWindow.SavePrefItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemSave_LinkClicked);
            // F1 on the page opens the same help topic as the task pane's Help link.
            this.HelpRequested += new HelpEventHandler(this.AdminPage_HelpRequested);
        }

        /// <summary>
        /// Handles the LinkClicked event of the NavBarItemSendTo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraNavBar.NavBarLinkEventArgs"/> instance containing the event data.</param>
        private void NavBarItemSendTo_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // The mouse position is converted from screen to task window client coordinates. X is
            // then pinned 10 pixels inside the window's right edge while Y stays at the click
            // height, so for a 200-pixel-wide task window the menu anchors at X = 190.
            Point currentPoint = Control.MousePosition;
            currentPoint = this.taskWindow.PointToClient(currentPoint);
            currentPoint.X = this.taskWindow.Width - 10;
            // The send-to entry carries this module's address and a title built from the RBI
            // string, a dash and the admin tasks string.
            Beldavia.Common.SendTo.SendToManager.ShowMenu(this.taskWindow.Parent, currentPoint, Beldavia.Registry.Framework.BeldaviaApplicationContext.Current.User, "BELDAVIA://RBICLIENT?Module=AdminPreferences", Resources.RBI_String + " - " + Resources.ADMIN_TASKS);
        }

        /// <summary>
        /// Handles the LinkClicked event of the NavBarItemHelp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraNavBar.NavBarLinkEventArgs"/> instance containing the event data.</param>
        private void NavBarItemHelp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            Utility.ShowHelp(this, HelpNavigator.Topic, " /RBI.chm::/Aspects_of_the_Administrative_Tasks_Page.htm");
        }

		/// <summary>
		/// Handles the LinkClicked event of the NavBarItemSave control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraNavBar.NavBarLinkEventArgs"/> instance containing the event data.</param>
        private void NavBarItemSave_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
			// Saving from the task pane goes through the same validation and write path as
			// choosing to save in the leave prompt.
			this.SaveData();
        }

        /// <summary>
        /// Handles the HelpRequested event of the page.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="hlpevent">The <see cref="System.Windows.Forms.HelpEventArgs"/> instance containing the event data.</param>
        private void AdminPage_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Utility.ShowHelp(this, HelpNavigator.Topic, " /RBI.chm::/Aspects_of_the_Administrative_Tasks_Page.htm");
            // Marking the event handled keeps WinForms from passing the help request on to parent
            // controls.
            hlpevent.Handled = true;
        }


        /// <summary>
        /// Menus the item clicked.
        /// </summary>
        /// <param name="clickedItem">The clicked item.</param>
        /// <returns>System.Boolean.</returns>
        protected override bool MenuItemClicked(FrameworkMenuItems clickedItem)
        {
            // Returns true only for the two help items. For any other item, or when showing help
            // throws, the item is reported as not handled.
            bool clicked = false;
            try
            {
                // The finally block restores the default cursor even if the error dialog itself
                // throws.
                Cursor = Cursors.WaitCursor;
                ErrorDialog dlg;
                try
                {
                    switch (clickedItem)
                    {
                        case FrameworkMenuItems.RegistryHelp:
                            Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Overview_of_Risk_Based_Inspection.htm");
                            clicked = true;
                            break;
                        case FrameworkMenuItems.TaskHelp:
                            // Task help opens the help file on its index tab, whereas registry
                            // help opens a topic page directly.
                            Utility.ShowHelp(this, HelpNavigator.Index, " /RBI.chm::/Aspects_of_the_Administrative_Tasks_Page.htm");
                            clicked = true;
                            break;
                    }
                }
                catch (System.Exception ex)
                {
                    // Failures are shown to the user in an error dialog instead of propagating out
                    // of the menu handler.
                    dlg = new ErrorDialog();
                    dlg.Exception = ex;
                    dlg.ShowDialog(this);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            return clicked;
        }

        /// <summary>
        /// Gets the task window.
        /// </summary>
        /// <returns>TaskWindow.</returns>
        protected override Beldavia.Registry.Framework.TaskWindow GetTaskWindow()
        {
            // Returns the pane created in InitializeRest, so the framework shows the same instance
            // whose links this page handles.
            return this.taskWindow;
        }

        /// <summary>
        /// Called when [page enter].
        /// </summary>
        /// <param name="url">The URL.</param>
        protected override void OnPageEnter(string url)
        {
            base.OnPageEnter(url);
            // The user and session are fetched again on each entry, so LoadGlobalPref and SaveData
            // act for whoever is the current user at that moment.
            _user = Beldavia.Registry.Framework.BeldaviaApplicationContext.Current.User;
            _session = new EntitySession(_user);

            // Reloading on every entry replaces whatever the check boxes showed with the stored
            // values and resets _isDirty.
            LoadGlobalPref();
        }



        /// <summary>
        /// Called when [page leave].
        /// </summary>
        /// <param name="evntArgs">The <see cref="Beldavia.Registry.Framework.PageLeaveEventArgs"/> instance containing the event data.</param>
        protected override void OnPageLeave(PageLeaveEventArgs evntArgs)
        {
            // The base call runs first. The branches below then set Cancel themselves, except the
            // save branch, which leaves it as it was.
            base.OnPageLeave(evntArgs);
            // With no unsaved change the page is left without a prompt.
            if (_isDirty)
            {
                BeldaviaMsgBoxButton answer = BeldaviaMsgBox.Show(this, Resources.PREFERENCES_NOT_SAVED, Resources.NOT_SAVED_HEADER, BeldaviaMsgBoxButtons.YesNoCancel, BeldaviaMsgBoxIcon.Exclamation);

                // First button: save, then return without touching Cancel. If SaveData rejects the
                // combination, _isDirty stays true.
                if (answer == BeldaviaMsgBoxButton.Button1)
                {
                    SaveData();
                    return;
                }

                // Third button: discard the edits and allow leaving. Clearing _isDirty keeps the
                // prompt from appearing again.
                if (answer == BeldaviaMsgBoxButton.Button3)
                {
                    evntArgs.Cancel = false;
                    _isDirty = false;
                    return;
                }

                // Any other answer, such as the second button, sets Cancel so the page stays open
                // with the edits intact.
                evntArgs.Cancel = true;
            }

        }


        #region Eventhandlers
        /// <summary>
        /// Handles the CheckedChanged event of the riskAssessmentCheckBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void riskAssessmentCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking risk assessment also unchecks and disables the override box, matching
            // SaveData, which stores override as true only together with assessment. That Checked
            // change also fires CheckBox_CheckedChanged for the override box.
            _isDirty = true;
            if (!riskAssessmentCheckBox.Checked)
            {
                OverideCalcCheckBox.Checked = false;
            }
            // Checking assessment again re-enables the override box but leaves it unchecked.
            OverideCalcCheckBox.Enabled = riskAssessmentCheckBox.Checked;
            EnableDisableNavBarTasks();
        }
        /// <summary>
        /// Handles the CheckedChanged event of the CheckBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by the mitigation, override and ASM boxes. Any toggle counts as a change,
            // even one back to the loaded value.
            _isDirty = true;
            EnableDisableNavBarTasks();
        }
        #endregion Eventhandlers





        /// <summary>
        /// Enables the disable nav bar tasks.
        /// </summary>
        private void EnableDisableNavBarTasks()
        {
            // The save link is enabled exactly while there are unsaved changes, so callers must
            // update _isDirty before calling this.
            taskWindow.SavePrefItem.Enabled = this._isDirty;
        }

        /// <summary>
        /// Loads the global preference.
        /// </summary>
        private void LoadGlobalPref()
        {

            // Each load reads the values through a fresh settings object built for the current
            // user.
            Beldavia.RBI.Common.GlobalPreferences _globalPreferences = new Beldavia.RBI.Common.GlobalPreferences(_user);
            // Handlers are detached while the boxes are set, so these programmatic changes neither
            // mark the page dirty nor run the assessment/override coupling. They are reattached at
            // the end.
            this.RemoveEventHandlers();
            riskAssessmentCheckBox.Checked = _globalPreferences.RiskAssessmentEnabled;
            riskMitigationCheckBox.Checked = _globalPreferences.RiskMitigationEnabled;
            OverideCalcCheckBox.Checked = _globalPreferences.OverrideCalculationEnabled;
            // When ASM is not installed, the integration box is forced off and disabled whatever
            // the stored value is, so a later save writes "False" for it.
            if (!ASMUtility.IsASMInstalled(_user))
            {
                this.RBIASMCheckBox.Checked = false;
                this.RBIASMCheckBox.Enabled = false;
            }
            else
            {
                RBIASMCheckBox.Enabled = true;
                RBIASMCheckBox.Checked = _globalPreferences.RBIASMIntegrationEnabled;
            }
            // Applied after all values are set. Loading does not uncheck override when assessment
            // is off; it only disables the box.
            OverideCalcCheckBox.Enabled = riskAssessmentCheckBox.Checked;

            
           // The boxes now match what was just read, so the leave prompt treats the page as clean.
           _isDirty = false;
            this.AddEventHandlers();
        }

        /// <summary>
        /// Removes the event handlers.
        /// </summary>
        private void RemoveEventHandlers()
        {
            // Each -= removes one subscription. Paired with AddEventHandlers, this keeps exactly
            // one handler per box, counting the one wired in InitializeComponent.
            this.riskAssessmentCheckBox.CheckedChanged -= new System.EventHandler(this.riskAssessmentCheckBox_CheckedChanged);
            this.riskMitigationCheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.OverideCalcCheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.RBIASMCheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
        }

        /// <summary>
        /// Adds the event handlers.
        /// </summary>
        private void AddEventHandlers()
        {
            // Must subscribe the same handler to the same box that RemoveEventHandlers
            // unsubscribes; otherwise handlers would pile up or be lost across loads.
            this.riskAssessmentCheckBox.CheckedChanged += new System.EventHandler(this.riskAssessmentCheckBox_CheckedChanged);
            this.riskMitigationCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.OverideCalcCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.RBIASMCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        private void SaveData()
        {
            // ASM integration on its own, with both assessment and mitigation off, is rejected.
            // The user is warned, nothing is written and _isDirty stays set.
            if(! riskAssessmentCheckBox.Checked && ! riskMitigationCheckBox.Checked && RBIASMCheckBox.Checked)
            {
                BeldaviaMsgBox.Show(this, 
                               Resources.PREF_OPTIONS_NOT_VALID,
                               Resources.PREF_OPTIONS_NOT_VALID_HEADER,
                               BeldaviaMsgBoxButtons.OK,
                               BeldaviaMsgBoxIcon.Exclamation);
                return;
            }
           
            try
            {
                
                // All four settings live in one category. Each is looked up by category and name,
                // created if absent, and given its new value, and then a single Update writes the
                // collection.
                PreferenceManager prefMgr = new PreferenceManager(_user);
                PreferenceCollection prefCol = prefMgr.GetPreferences ( "MI_RBI_GLOBALPREFERENCES" );

                //setting risk assessment enable preference
                Preference riskAssessmentEnabled = prefCol[ "MI_RBI_GLOBALPREFERENCES", "Risk Assessment Enabled"];
                if ( riskAssessmentEnabled == null )
                {
                    // A missing entry is built with category, name, String type and value, then
                    // inserted into the collection.
                    riskAssessmentEnabled = new Preference();
                    riskAssessmentEnabled.Category = "MI_RBI_GLOBALPREFERENCES";
                    riskAssessmentEnabled.Name = "Risk Assessment Enabled";
                    riskAssessmentEnabled.Type = Beldavia.Core.Preferences.DataClasses.PreferenceTypes.String;
                    // Check box state is stored as the strings "True" or "False", not as a
                    // boolean.
                    riskAssessmentEnabled.Value = this.riskAssessmentCheckBox.Checked ? "True" : "False";
                    prefCol.Insert ( riskAssessmentEnabled );
                }
                else
                {
                    // An existing entry gets its value and also has its type reset to String.
                    riskAssessmentEnabled.Value = this.riskAssessmentCheckBox.Checked ? "True" : "False";
                    riskAssessmentEnabled.Type = Beldavia.Core.Preferences.DataClasses.PreferenceTypes.String;
                }

                //setting risk mitigation enable preference
                Preference riskMitigationEnabled = prefCol[ "MI_RBI_GLOBALPREFERENCES", "Risk Mitigation Enabled"];
                if ( riskMitigationEnabled == null )
                {
                    riskMitigationEnabled = new Preference();
                    riskMitigationEnabled.Category = "MI_RBI_GLOBALPREFERENCES";
                    riskMitigationEnabled.Name = "Risk Mitigation Enabled";
                    riskMitigationEnabled.Type = Beldavia.Core.Preferences.DataClasses.PreferenceTypes.String;
                    riskMitigationEnabled.Value = this.riskMitigationCheckBox.Checked ? "True" : "False";
                    prefCol.Insert ( riskMitigationEnabled );
                }
                else
                {
                    riskMitigationEnabled.Value = this.riskMitigationCheckBox.Checked ? "True" : "False";
                    riskMitigationEnabled.Type = Beldavia.Core.Preferences.DataClasses.PreferenceTypes.String;
                }

                //setting rbi & asm integration enable preference
                Preference rbiASMIntegrationEnabled = prefCol["MI_RBI_GLOBALPREFERENCES", "RBI ASM Integration Enabled"];
                if (rbiASMIntegrationEnabled == null)
                {
                    rbiASMIntegrationEnabled = new Preference();
                    rbiASMIntegrationEnabled.Category = "MI_RBI_GLOBALPREFERENCES";
                    rbiASMIntegrationEnabled.Name = "RBI ASM Integration Enabled";
                    rbiASMIntegrationEnabled.Type = Beldavia.Core.Preferences.DataClasses.PreferenceTypes.String;
                    rbiASMIntegrationEnabled.Value = this.RBIASMCheckBox.Checked ? "True" : "False";
                    prefCol.Insert(rbiASMIntegrationEnabled);
                }
                else
                {
                    rbiASMIntegrationEnabled.Value = this.RBIASMCheckBox.Checked ? "True" : "False";
                    rbiASMIntegrationEnabled.Type = Beldavia.Core.Preferences.DataClasses.PreferenceTypes.String;
                }

                //setting override unmitigated risk preference
                Preference overrideRisk = prefCol[ "MI_RBI_GLOBALPREFERENCES", "Override Calculated Unmitigated Risk Enabled"];
                if ( overrideRisk == null )
                {
                    overrideRisk = new Preference();
                    overrideRisk.Category = "MI_RBI_GLOBALPREFERENCES";
                    overrideRisk.Name = "Override Calculated Unmitigated Risk Enabled";
                    overrideRisk.Type = Beldavia.Core.Preferences.DataClasses.PreferenceTypes.String ;
                    // Override is written as "True" only when both its box and the assessment box
                    // are checked. With override checked and assessment off, "False" is stored.
                    overrideRisk.Value = this.OverideCalcCheckBox.Checked && this.riskAssessmentCheckBox.Checked ? "True" : "False" ;
                    prefCol.Insert ( overrideRisk );
                }
                else
                {
                    overrideRisk.Value = this.OverideCalcCheckBox.Checked && this.riskAssessmentCheckBox.Checked ? "True" : "False" ;
                    overrideRisk.Type = Beldavia.Core.Preferences.DataClasses.PreferenceTypes.String;
                }
                
                // _isDirty is cleared before Update runs. If Update throws, the catch shows the
                // error and the finally clears the flag again, so after any attempt that passes
                // validation the save link ends up disabled.
                _isDirty = false;
                
                prefCol.Update ();

            }
            catch ( System.Exception ex )
            {
                // Errors from reading or writing preferences are shown in a dialog rather than
                // propagated to the click or leave handlers.
                ErrorDialog dlg = null;
                dlg = new ErrorDialog();
                dlg.Exception = ex;
                dlg.ShowDialog(this);
            }
            finally
            {
                 _isDirty = false;
            }

            // Refreshes the save link from the flag that was just cleared.
            this.EnableDisableNavBarTasks();
        }

        #endregion Methods

       #region designer methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) 
        { 
            // The null check covers the case where no component container was created.
            if( disposing && components != null ) 
            { 
                components.Dispose(); 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalPreferences));
            this.siteMapControl = new BeldaviaSiteMapControl();
            this.formHeader = new BeldaviaFormHeader();
            this.riskMitigationCheckBox = new System.Windows.Forms.CheckBox();
            this.useRiskAssessmentLabel = new System.Windows.Forms.Label();
            this.riskAssessmentCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.OverideCalcCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.RBIASMCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // siteMapControl
            // 
            this.siteMapControl.ActiveLinkColor = System.Drawing.Color.Blue;
            this.siteMapControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            resources.ApplyResources(this.siteMapControl, "siteMapControl");
            this.siteMapControl.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.siteMapControl.LinkColor = System.Drawing.Color.Blue;
            this.siteMapControl.Name = "siteMapControl";
            this.siteMapControl.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // formHeader
            // 
            resources.ApplyResources(this.formHeader, "formHeader");
            this.formHeader.Name = "formHeader";
            this.formHeader.OverrideBeldaviaStyle = true;
            this.formHeader.TabStop = false;
            // 
            // riskMitigationCheckBox
            // 
            resources.ApplyResources(this.riskMitigationCheckBox, "riskMitigationCheckBox");
            this.riskMitigationCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            this.riskMitigationCheckBox.ForeColor = System.Drawing.Color.Black;
            this.riskMitigationCheckBox.Name = "riskMitigationCheckBox";
            this.riskMitigationCheckBox.UseVisualStyleBackColor = false;
            this.riskMitigationCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // useRiskAssessmentLabel
            // 
            resources.ApplyResources(this.useRiskAssessmentLabel, "useRiskAssessmentLabel");
            this.useRiskAssessmentLabel.BackColor = System.Drawing.Color.Transparent;
            this.useRiskAssessmentLabel.ForeColor = System.Drawing.Color.Black;
            this.useRiskAssessmentLabel.Name = "useRiskAssessmentLabel";
            // 
            // riskAssessmentCheckBox
            // 
            resources.ApplyResources(this.riskAssessmentCheckBox, "riskAssessmentCheckBox");
            this.riskAssessmentCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            this.riskAssessmentCheckBox.ForeColor = System.Drawing.Color.Black;
            this.riskAssessmentCheckBox.Name = "riskAssessmentCheckBox";
            this.riskAssessmentCheckBox.UseVisualStyleBackColor = false;
            this.riskAssessmentCheckBox.CheckedChanged += new System.EventHandler(this.riskAssessmentCheckBox_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // OverideCalcCheckBox
            // 
            resources.ApplyResources(this.OverideCalcCheckBox, "OverideCalcCheckBox");
            this.OverideCalcCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            this.OverideCalcCheckBox.ForeColor = System.Drawing.Color.Black;
            this.OverideCalcCheckBox.Name = "OverideCalcCheckBox";
            this.OverideCalcCheckBox.UseVisualStyleBackColor = false;
            this.OverideCalcCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Name = "label2";
            // 
            // RBIASMCheckBox
            // 
            resources.ApplyResources(this.RBIASMCheckBox, "RBIASMCheckBox");
            this.RBIASMCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            this.RBIASMCheckBox.ForeColor = System.Drawing.Color.Black;
            this.RBIASMCheckBox.Name = "RBIASMCheckBox";
            this.RBIASMCheckBox.UseVisualStyleBackColor = false;
            this.RBIASMCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Name = "label3";
            // 
            // GlobalPreferences
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.RBIASMCheckBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.OverideCalcCheckBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.riskAssessmentCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.riskMitigationCheckBox);
            this.Controls.Add(this.useRiskAssessmentLabel);
            this.Controls.Add(this.formHeader);
            this.Controls.Add(this.siteMapControl);
            this.Name = "GlobalPreferences";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
	}
}
