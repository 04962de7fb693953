/*
 * Shows a fixed-size modal dialog with two tabs: one holds a SchedulingControl and the other a
 * RuntimeUserControl. The dialog has no control box, so it is closed through its two buttons. The
 * Cancel button, or Esc, closes it with DialogResult.Cancel and runs no check. The accept button,
 * or Enter, closes it with OK only after the runtime parameters pass validation. Both controls are
 * public fields, so the code that opens the dialog can read what the user entered once it has
 * closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Beldavia.Core.DataManager;
using Beldavia.Registry;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.RCM.Client;
using Beldavia.RCM.UI;
using Beldavia.RCM.UI.Common.DataBoundObject;
using Beldavia.Core.Scheduling;
using Beldavia.RCM.UI.CommonLib;
using Beldavia.Common.Controls.UI;
using Beldavia.RCM.UI.DataBoundControls;
using Beldavia.RCM.UI.OutlookControls;
using CMS = Beldavia.RCM.UI.Properties.Resources;
using SECR = Beldavia.RCM.UI.Properties.Resources;
using FMR = Beldavia.RCM.UI.Properties.Resources;
using TAN = Beldavia.RCM.UI.Properties.Resources;
using SA = Beldavia.RCM.UI.Properties.Resources;
using SOL = Beldavia.RCM.UI.Properties.Resources;
using UI_OB = Beldavia.RCM.UI.DataBoundObjects;
using Beldavia.Core.Scheduling.UI;
using RDU_PID = Beldavia.RCM.UI.Reports.DataUtilities.ReportTypes.PTAScheduleReport.PTAScheduleReportConstants;
using Beldavia.Core.DataManager.DataStoreProvider;
using Beldavia.Core.Logger;

namespace Beldavia.RCM.Evaluation
{
    public class ScheduleEvaluationForm : BeldaviaForm
    {
        /// <summary>
        /// Cancel button: designer code gives it DialogResult.Cancel and makes it the form's
        /// CancelButton, so it closes the dialog without running any handler in this class.
        /// </summary>
        private BeldaviaButton beldaviaButton1;
        /// <summary>
        /// Accept button: its Click handler decides whether the dialog closes with OK.
        /// </summary>
        private BeldaviaButton beldaviaButton2;
        /// <summary>
        /// Public so the caller can read the schedule the user set after ShowDialog returns.
        /// </summary>
        public SchedulingControl schedulingControl1;
        public RuntimeUserControl runtimeUserControl1;
        private Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// The whole layout comes from InitializeComponent and the form's resources.
        /// </summary>
        public ScheduleEvaluationForm()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer container; on the finalizer path only
			// the base class runs.
			if( disposing )
			{
				if( components != null )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleEvaluationForm));
            this.beldaviaButton1 = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.beldaviaButton2 = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.schedulingControl1 = new Beldavia.Core.Scheduling.UI.SchedulingControl();
            this.runtimeUserControl1 = new Beldavia.Core.Scheduling.UI.RuntimeUserControl();
            this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // beldaviaButton1
            // 
            resources.ApplyResources(this.beldaviaButton1, "beldaviaButton1");
            this.beldaviaButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.beldaviaButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.beldaviaButton1.ForeColor = System.Drawing.Color.Black;
            this.beldaviaButton1.Name = "beldaviaButton1";
            // 
            // beldaviaButton2
            // 
            resources.ApplyResources(this.beldaviaButton2, "beldaviaButton2");
            this.beldaviaButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.beldaviaButton2.ForeColor = System.Drawing.Color.Black;
            this.beldaviaButton2.Name = "beldaviaButton2";
            this.beldaviaButton2.Click += new System.EventHandler(this.beldaviaButton2_Click);
            // 
            // schedulingControl1
            // 
            resources.ApplyResources(this.schedulingControl1, "schedulingControl1");
            this.schedulingControl1.ForeColor = System.Drawing.Color.Black;
            this.schedulingControl1.LastExecution = new System.DateTime(0L);
            this.schedulingControl1.Name = "schedulingControl1";
            this.schedulingControl1.OverrideBeldaviaStyle = false;
            // 
            // runtimeUserControl1
            // 
            resources.ApplyResources(this.runtimeUserControl1, "runtimeUserControl1");
            this.runtimeUserControl1.ForeColor = System.Drawing.Color.Black;
            this.runtimeUserControl1.Name = "runtimeUserControl1";
            this.runtimeUserControl1.OverrideBeldaviaStyle = false;
            // 
            // beldaviaFormHeader1
            // 
            resources.ApplyResources(this.beldaviaFormHeader1, "beldaviaFormHeader1");
            this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
            this.beldaviaFormHeader1.OverrideBeldaviaStyle = true;
            this.beldaviaFormHeader1.TabStop = false;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            this.tabPage1.Controls.Add(this.schedulingControl1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            this.tabPage2.Controls.Add(this.runtimeUserControl1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            // 
            // ScheduleEvaluationForm
            // 
            this.AcceptButton = this.beldaviaButton2;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.beldaviaButton1;
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.beldaviaFormHeader1);
            this.Controls.Add(this.beldaviaButton2);
            this.Controls.Add(this.beldaviaButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScheduleEvaluationForm";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion

        private void beldaviaButton2_Click(object sender, System.EventArgs e)
        {
            // Only runtimeUserControl1 is validated here. Because the form's AcceptButton is
            // beldaviaButton2, pressing Enter runs this same check.
            if (!this.runtimeUserControl1.AreEnteredParametersValid())
            {
                // Shows an information box naming the required fields and leaves DialogResult
                // unset, so the dialog stays open for correction.
                Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(Beldavia.RCM.Properties.Resources.REQUIRED_FIELDS,Beldavia.RCM.Properties.Resources.MESSAGE_INFORMATION , Common.BeldaviaMsgBox.BeldaviaMsgBoxButtons.OK, Common.BeldaviaMsgBox.BeldaviaMsgBoxIcon.Information);
                return;
            }
            // beldaviaButton2 has no DialogResult of its own, so the dialog closes with OK only
            // once this line runs.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }


    }
}
