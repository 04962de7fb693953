/*
 * Dialog that collects the settings for a scheduled CMMS data collection: a run schedule, the
 * runtime user, and a date window per interface of one chosen CMMS system. The constructor loads
 * the user's CMMS systems into the combo box. Each change of selection discards the tabs and
 * builds one tab per related interface with default dates; each tab hosts a Parameters control
 * that is also kept in the parameters list, in tab order. Callers can replace those defaults with
 * saved dates through Initialize, and after an OK result they read Schedule, the user properties,
 * CurrentCMMSSystem and ScheduleDates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Integration.Properties;


namespace Beldavia.Integration.CMMS.DataCollection
{
    public class DataCollectionSchedulerForm : BeldaviaForm
    {
        /// <summary>
        /// One Parameters control per interface tab, added in the same order as the tab pages; both
        /// are cleared together, so ScheduleDates returns the dates in tab order.
        /// </summary>
        List<Parameters> parameters = new List<Parameters>();
        /// <summary>
        /// Set only by the user constructor; the parameterless constructor leaves it null, yet it
        /// is passed to every interface lookup when the selection changes.
        /// </summary>
        private ApplicationUser _appUser;
        private System.ComponentModel.IContainer components;

        #region Components

        internal Beldavia.Core.Scheduling.UI.SchedulingControl _schedule;
        private System.Windows.Forms.TabPage tabPage1;
        internal Beldavia.Core.Scheduling.UI.RuntimeUserControl _user;
        private System.Windows.Forms.TabPage tabPage2;
        private Beldavia.Common.Controls.UI.BeldaviaButton _btnOk;
        private System.Windows.Forms.TabControl Parameters;
        private Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;
        private Beldavia.Common.Controls.UI.BeldaviaButton _btnCancel;
        private System.Windows.Forms.TabPage tabPage4;
        internal Beldavia.Core.Scheduling.UI.SchedulingControl schedulingControl1;
        private System.Windows.Forms.TabPage tabPage5;
        internal Beldavia.Core.Scheduling.UI.RuntimeUserControl runtimeUserControl1;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label lblCMMSystem;
        private System.Windows.Forms.ComboBox cbxCMMSSystem;
        private DevExpress.XtraTab.XtraTabControl tabParameter;
               

        #endregion Components

        #region Constructor
        public DataCollectionSchedulerForm()
        {

            InitializeComponent();
        }

        public DataCollectionSchedulerForm(ApplicationUser appUser)
        {
            InitializeComponent();
            _appUser = appUser;
            // Fully qualified because, inside this class, the simple name Parameters in an
            // expression resolves to the TabControl field of that name, not to the type.
            EntityCollection allCMMSSystem = Beldavia.Integration.CMMS.DataCollection.Parameters.LoadCMMSSystem(appUser);
            // With no CMMS systems the combo stays unbound, no interface tabs are built and OK
            // stays disabled, so the dialog can only be cancelled.
            if (allCMMSSystem.Count < 1)
            {
                _btnOk.Enabled = false;                
                return;
            }
            // Binding a non-empty collection selects its first item, which raises
            // SelectedIndexChanged and so builds the interface tabs for that system.
            cbxCMMSSystem.DataSource = allCMMSSystem;
            cbxCMMSSystem.DisplayMember = "ID";
            
        }
      
        #endregion Constructor

        #region Properties

        public Core.Scheduling.Schedule Schedule
        {
            get
            {
                return this._schedule.Schedule;
            }
            set
            {
                this._schedule.Schedule = value;
            }
        }

        public DateTime NextExecution
        {
            get { return this._schedule.NextExecution; }
            set { this._schedule.NextExecution = value; }
        }

        public DateTime LastExecution
        {
            get { return this._schedule.LastExecution; }
            set { this._schedule.LastExecution = value; }
        }

        public string UserID
        {
            get { return this._user.UserID; }
            set { this._user.UserID = value; }
        }

        public string Password
        {
            get { return this._user.Password; }
        }

        public string DataSource
        {
            get { return this._user.Datasource.ID; }
        }        

        /// <summary>
        /// Builds a new list on each read, with one entry per Parameters control in tab order; it
        /// is empty when no tabs exist.
        /// </summary>
        public List<ScheduleDates> ScheduleDates
        {
            get
            {
                List<ScheduleDates> schedules = new List<ScheduleDates>();
                for (int i = 0; i < parameters.Count; i++)
                {
                    schedules.Add(parameters[i].ScheduleDate);
                }
                return schedules;
            }  
        }

        public Entity CurrentCMMSSystem
        {
            get
            {
                return cbxCMMSSystem.SelectedItem as Entity;
            }
            // Matches by ID rather than by reference; a null value, an empty list or no match
            // leaves the selection unchanged. A new index raises SelectedIndexChanged, which
            // rebuilds the tabs with default dates, so any saved dates must be applied afterwards
            // through Initialize.
            set
            {
                if ((value != null) && (cbxCMMSSystem.Items.Count > 0))
                {
                    for (int i = 0; i < cbxCMMSSystem.Items.Count; i++)
                    {
                        if (((Entity)cbxCMMSSystem.Items[i]).ID == value.ID)
                        {
                            cbxCMMSSystem.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
        }
      
        #endregion Properties

        #region Events
        private void cbxCMMSSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing both together keeps tab indexes and list indexes aligned for the rebuild.
            tabParameter.TabPages.Clear();
            parameters.Clear();
            LoadScheduleDates();
        }

        private void LoadScheduleDates()
        {
            EntityCollection allRelatedInterface = Beldavia.Integration.CMMS.DataCollection.Parameters.LoadRelatedInterfaces(_appUser, ((Entity)cbxCMMSSystem.SelectedItem).ID);
            // OK is enabled only when the selected system has at least one related interface.
            if (allRelatedInterface.Count < 1)
            {
                _btnOk.Enabled = false;
            }
            else
            {
                _btnOk.Enabled = true;
            }
            for (int i = 0; i < allRelatedInterface.Count; i++)
            {
                // New tabs start enabled, with both start and end set to the current time.
                AddPage(allRelatedInterface[i].ID, DateTime.Now, DateTime.Now, true);
            }
        }

        /// <summary>
        /// Replaces whatever tabs the current selection produced with one tab per saved schedule
        /// entry, keeping the saved order, dates and enabled flag.
        /// </summary>
        public void Initialize(CMMSSchedule scheduleDates)
        {
            tabParameter.TabPages.Clear();
            parameters.Clear();
            for (int i = 0; i < scheduleDates.Schedules.Length; i++)
            {
                AddPage(scheduleDates.Schedules[i].ID, scheduleDates.Schedules[i].StartDate, scheduleDates.Schedules[i].EndDate,scheduleDates.Schedules[i].IsEnabled);
            }
        }
        
        /// <summary>
        /// The tab is titled with the interface ID, which is also stored on the control so that
        /// ScheduleDates can carry it back.
        /// </summary>
        private void AddPage(string id, DateTime sDate, DateTime eDate, bool isEna)
        {
            DevExpress.XtraTab.XtraTabPage tabP = new DevExpress.XtraTab.XtraTabPage();
            tabP.Validating += new CancelEventHandler(tp_Validating);
            tabP.Text = id;
            Parameters parameter = new Parameters();
            parameter.StartDate = sDate;
            parameter.EndDate = eDate;
            parameter.InterfaceID = id;
            parameter.IsEnabled = isEna;
            parameters.Add(parameter);
            parameter.Dock = DockStyle.Fill;
            tabP.Controls.Add(parameter);
            tabParameter.TabPages.Add(tabP);
        }

        /// <summary>
        /// Runs when focus leaves an interface tab and treats the page's first control as its
        /// Parameters control. An invalid range shows a message and moves the start date onto the
        /// end date, and cancelling keeps focus on the page.
        /// </summary>
        private void tp_Validating(object sender, CancelEventArgs e)
        {
            DevExpress.XtraTab.XtraTabPage xp = sender as DevExpress.XtraTab.XtraTabPage;
            if (xp != null)
            {
                Parameters nc = xp.Controls[0] as Parameters;
                if (nc != null)
                {
                    if (!nc.ScheduleDate.IsValid)
                    {
                        BeldaviaMsgBox.Show(Resources.INVALID_DATE_RANGE, Resources.INVALID_DATE_RANGE_MSG_HEADER);
                        nc.StartDate = nc.EndDate;
                        e.Cancel = true;
                    }
                }
            }
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            // Only the runtime user fields are checked here; date ranges are checked per tab on
            // Validating. Setting DialogResult closes the modal dialog with OK.
            if (!_user.AreEnteredParametersValid())
            {
                BeldaviaMsgBox.Show(Resources.REQUIRED_FIELDS, Resources.MESSAGE_INFORMATION, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning);
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
       
        #endregion Events

        #region Designer

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataCollectionSchedulerForm));
        	this._schedule = new Beldavia.Core.Scheduling.UI.SchedulingControl();
        	this.tabPage1 = new System.Windows.Forms.TabPage();
        	this._user = new Beldavia.Core.Scheduling.UI.RuntimeUserControl();
        	this.tabPage2 = new System.Windows.Forms.TabPage();
        	this._btnOk = new Beldavia.Common.Controls.UI.BeldaviaButton();
        	this.Parameters = new System.Windows.Forms.TabControl();
        	this.tabPage3 = new System.Windows.Forms.TabPage();
        	this.tabParameter = new DevExpress.XtraTab.XtraTabControl();
        	this.lblCMMSystem = new System.Windows.Forms.Label();
        	this.cbxCMMSSystem = new System.Windows.Forms.ComboBox();
        	this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
        	this._btnCancel = new Beldavia.Common.Controls.UI.BeldaviaButton();
        	this.tabPage4 = new System.Windows.Forms.TabPage();
        	this.schedulingControl1 = new Beldavia.Core.Scheduling.UI.SchedulingControl();
        	this.tabPage5 = new System.Windows.Forms.TabPage();
        	this.runtimeUserControl1 = new Beldavia.Core.Scheduling.UI.RuntimeUserControl();
        	this.tabPage6 = new System.Windows.Forms.TabPage();
        	this.tabPage1.SuspendLayout();
        	this.tabPage2.SuspendLayout();
        	this.Parameters.SuspendLayout();
        	this.tabPage3.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.tabParameter)).BeginInit();
        	this.tabPage4.SuspendLayout();
        	this.tabPage5.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// _schedule
        	// 
        	resources.ApplyResources(this._schedule, "_schedule");
        	this._schedule.ForeColor = System.Drawing.Color.Black;
        	this._schedule.LastExecution = new System.DateTime(0L);
        	this._schedule.Name = "_schedule";
        	this._schedule.OverrideBeldaviaStyle = false;
        	// 
        	// tabPage1
        	// 
        	this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
        	this.tabPage1.Controls.Add(this._schedule);
        	resources.ApplyResources(this.tabPage1, "tabPage1");
        	this.tabPage1.ForeColor = System.Drawing.Color.Black;
        	this.tabPage1.Name = "tabPage1";
        	// 
        	// _user
        	// 
        	resources.ApplyResources(this._user, "_user");
        	this._user.ForeColor = System.Drawing.Color.Black;
        	this._user.Name = "_user";
        	this._user.OverrideBeldaviaStyle = false;
        	// 
        	// tabPage2
        	// 
        	this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
        	this.tabPage2.Controls.Add(this._user);
        	resources.ApplyResources(this.tabPage2, "tabPage2");
        	this.tabPage2.ForeColor = System.Drawing.Color.Black;
        	this.tabPage2.Name = "tabPage2";
        	// 
        	// _btnOk
        	// 
        	this._btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
        	resources.ApplyResources(this._btnOk, "_btnOk");
        	this._btnOk.ForeColor = System.Drawing.Color.Black;
        	this._btnOk.Name = "_btnOk";
        	this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
        	// 
        	// Parameters
        	// 
        	this.Parameters.Controls.Add(this.tabPage1);
        	this.Parameters.Controls.Add(this.tabPage2);
        	this.Parameters.Controls.Add(this.tabPage3);
        	this.Parameters.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
        	resources.ApplyResources(this.Parameters, "Parameters");
        	this.Parameters.Name = "Parameters";
        	this.Parameters.SelectedIndex = 0;
        	this.Parameters.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
        	// 
        	// tabPage3
        	// 
        	this.tabPage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
        	this.tabPage3.Controls.Add(this.tabParameter);
        	this.tabPage3.Controls.Add(this.lblCMMSystem);
        	this.tabPage3.Controls.Add(this.cbxCMMSSystem);
        	resources.ApplyResources(this.tabPage3, "tabPage3");
        	this.tabPage3.Name = "tabPage3";
        	// 
        	// tabParameter
        	// 
        	resources.ApplyResources(this.tabParameter, "tabParameter");
        	this.tabParameter.LookAndFeel.SkinName = "Beldavia";
        	this.tabParameter.LookAndFeel.UseDefaultLookAndFeel = false;
        	this.tabParameter.LookAndFeel.UseWindowsXPTheme = true;
        	this.tabParameter.Name = "tabParameter";
        	// 
        	// lblCMMSystem
        	// 
        	resources.ApplyResources(this.lblCMMSystem, "lblCMMSystem");
        	this.lblCMMSystem.MaximumSize = new System.Drawing.Size(150, 0);
        	this.lblCMMSystem.MinimumSize = new System.Drawing.Size(100, 20);
        	this.lblCMMSystem.Name = "lblCMMSystem";
        	// 
        	// cbxCMMSSystem
        	// 
        	this.cbxCMMSSystem.BackColor = System.Drawing.Color.White;
        	this.cbxCMMSSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.cbxCMMSSystem.ForeColor = System.Drawing.Color.Black;
        	this.cbxCMMSSystem.FormattingEnabled = true;
        	resources.ApplyResources(this.cbxCMMSSystem, "cbxCMMSSystem");
        	this.cbxCMMSSystem.Name = "cbxCMMSSystem";
        	this.cbxCMMSSystem.SelectedIndexChanged += new System.EventHandler(this.cbxCMMSSystem_SelectedIndexChanged);
        	// 
        	// beldaviaFormHeader1
        	// 
        	resources.ApplyResources(this.beldaviaFormHeader1, "beldaviaFormHeader1");
        	this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
        	this.beldaviaFormHeader1.OverrideBeldaviaStyle = true;
        	this.beldaviaFormHeader1.TabStop = false;
        	// 
        	// _btnCancel
        	// 
        	this._btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
        	this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        	resources.ApplyResources(this._btnCancel, "_btnCancel");
        	this._btnCancel.ForeColor = System.Drawing.Color.Black;
        	this._btnCancel.Name = "_btnCancel";
        	// 
        	// tabPage4
        	// 
        	this.tabPage4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
        	this.tabPage4.Controls.Add(this.schedulingControl1);
        	resources.ApplyResources(this.tabPage4, "tabPage4");
        	this.tabPage4.ForeColor = System.Drawing.Color.Black;
        	this.tabPage4.Name = "tabPage4";
        	// 
        	// schedulingControl1
        	// 
        	resources.ApplyResources(this.schedulingControl1, "schedulingControl1");
        	this.schedulingControl1.ForeColor = System.Drawing.Color.Black;
        	this.schedulingControl1.LastExecution = new System.DateTime(0L);
        	this.schedulingControl1.Name = "schedulingControl1";
        	this.schedulingControl1.OverrideBeldaviaStyle = false;
        	// 
        	// tabPage5
        	// 
        	this.tabPage5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
        	this.tabPage5.Controls.Add(this.runtimeUserControl1);
        	resources.ApplyResources(this.tabPage5, "tabPage5");
        	this.tabPage5.ForeColor = System.Drawing.Color.Black;
        	this.tabPage5.Name = "tabPage5";
        	// 
        	// runtimeUserControl1
        	// 
        	resources.ApplyResources(this.runtimeUserControl1, "runtimeUserControl1");
        	this.runtimeUserControl1.ForeColor = System.Drawing.Color.Black;
        	this.runtimeUserControl1.Name = "runtimeUserControl1";
        	this.runtimeUserControl1.OverrideBeldaviaStyle = false;
        	// 
        	// tabPage6
        	// 
        	this.tabPage6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
        	resources.ApplyResources(this.tabPage6, "tabPage6");
        	this.tabPage6.Name = "tabPage6";
        	// 
        	// DataCollectionSchedulerForm
        	// 
        	this.AcceptButton = this._btnOk;
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        	this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
        	this.CancelButton = this._btnCancel;
        	resources.ApplyResources(this, "$this");
        	this.Controls.Add(this._btnOk);
        	this.Controls.Add(this.Parameters);
        	this.Controls.Add(this.beldaviaFormHeader1);
        	this.Controls.Add(this._btnCancel);
        	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        	this.MaximizeBox = false;
        	this.MinimizeBox = false;
        	this.Name = "DataCollectionSchedulerForm";
        	this.ShowIcon = false;
        	this.ShowInTaskbar = false;
        	this.tabPage1.ResumeLayout(false);
        	this.tabPage2.ResumeLayout(false);
        	this.Parameters.ResumeLayout(false);
        	this.tabPage3.ResumeLayout(false);
        	this.tabPage3.PerformLayout();
        	((System.ComponentModel.ISupportInitialize)(this.tabParameter)).EndInit();
        	this.tabPage4.ResumeLayout(false);
        	this.tabPage5.ResumeLayout(false);
        	this.ResumeLayout(false);
        }
        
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

        #endregion Designer

    }
}
