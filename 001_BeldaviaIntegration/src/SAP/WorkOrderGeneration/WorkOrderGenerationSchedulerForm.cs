/*
 * A modal dialog with two tabs. One tab holds a scheduling control for run timing, and the other
 * holds a control for the user, password and data source that the job runs as. The public
 * properties read and write straight through to those child controls, so the values exist only as
 * long as the form does. OK is accepted only after the user control validates its entries; Cancel
 * closes the form through its DialogResult, without a click handler.
 */
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Integration.SAP.WorkOrderGeneration.Properties;

namespace Beldavia.Integration.SAP.WorkOrderGeneration
{
    public class WorkOrderGenerationSchedulerForm : BeldaviaForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        internal Beldavia.Core.Scheduling.UI.SchedulingControl _schedule;
        private System.Windows.Forms.TabPage tabPage1;
        internal Beldavia.Core.Scheduling.UI.RuntimeUserControl _user;
        private System.Windows.Forms.TabPage tabPage2;
        private Beldavia.Common.Controls.UI.BeldaviaButton _btnOk;
        private System.Windows.Forms.TabControl _tab;
        private Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;
        private Beldavia.Common.Controls.UI.BeldaviaButton _btnCancel;

        public WorkOrderGenerationSchedulerForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on the disposing path, while base.Dispose
            // runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region ProjectProperties
        /// <summary>
        /// Schedule, NextExecution and LastExecution pass straight through to _schedule. Callers
        /// set them before ShowDialog and read them back after it returns.
        /// </summary>
        public Beldavia.Core.Scheduling.Schedule Schedule
        {
            get
            {
                return _schedule.Schedule;
            }
            set
            {
                _schedule.Schedule = value;
            }
        }

        public System.DateTime NextExecution
        {
            get
            {
                return _schedule.NextExecution;
            }
            set
            {
                _schedule.NextExecution = value;
            }
        }

        public System.DateTime LastExecution
        {
            get
            {
                return _schedule.LastExecution;
            }
            set
            {
                _schedule.LastExecution = value;
            }
        }

        /// <summary>
        /// UserID, Password and DataSource are read-only and come from whatever was entered in the
        /// user control.
        /// </summary>
        public string UserID
        {
            get
            {
                return _user.UserID;
            }
        }

        public string Password
        {
            get
            {
                return _user.Password;
            }
        }

        public string DataSource
        {
            get
            {
                // This returns the ID of the selected data source object, not the object itself.
                return _user.Datasource.ID;
            }
        }

        #endregion ProjectProperties



        #region Event Handlers
        private void _btnOk_Click(object sender, System.EventArgs e)
        {
            // When the entries are invalid, a warning box is shown and DialogResult stays unset,
            // so the dialog remains open for correction.
            if (!_user.AreEnteredParametersValid())
            {
                BeldaviaMsgBox.Show(Resources.REQUIRED_FIELDS,
                    Resources.MESSAGE_INFORMATION,
                    BeldaviaMsgBoxButtons.OK,
                    BeldaviaMsgBoxIcon.Warning);
                return;
            }

            // Assigning DialogResult on a modal form closes it and makes ShowDialog return OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        #endregion Event Handlers



        #region InitializeComponent
        /// <summary>
        /// Layout is suspended on the containers while controls are created, resource settings are
        /// applied and children are added, then resumed at the end. The schedule control's
        /// LastExecution starts at zero ticks, which is DateTime.MinValue.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkOrderGenerationSchedulerForm));
            this._schedule = new Beldavia.Core.Scheduling.UI.SchedulingControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this._user = new Beldavia.Core.Scheduling.UI.RuntimeUserControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this._btnOk = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this._tab = new System.Windows.Forms.TabControl();
            this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
            this._btnCancel = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this._tab.SuspendLayout();
            this.SuspendLayout();
            // 
            // _schedule
            // 
            resources.ApplyResources(this._schedule, "_schedule");
            this._schedule.ForeColor = System.Drawing.Color.Black;
            this._schedule.LastExecution = new System.DateTime(((long)(0)));
            this._schedule.Name = "_schedule";
            this._schedule.OverrideBeldaviaStyle = false;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(212)), ((System.Byte)(215)));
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
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(212)), ((System.Byte)(215)));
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
            // _tab
            // 
            this._tab.Controls.Add(this.tabPage1);
            this._tab.Controls.Add(this.tabPage2);
            this._tab.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            resources.ApplyResources(this._tab, "_tab");
            this._tab.Name = "_tab";
            this._tab.SelectedIndex = 0;
            this._tab.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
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
            // WorkOrderGenerationSchedulerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._tab);
            this.Controls.Add(this.beldaviaFormHeader1);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkOrderGenerationSchedulerForm";
            this.ShowInTaskbar = false;
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this._tab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent
    }
}
