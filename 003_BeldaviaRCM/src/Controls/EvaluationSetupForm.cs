/*
 * Lets a user turn date-based and event-based re-evaluation on or off for one entity and edit
 * their settings, writing each change straight back to that entity. The constructor reads the
 * entity's family ID to pick the header text, the title and the field names, with three cases: the
 * analysis family, the asset family, and every other family, which uses the MI_RECRCM fields.
 * Ticking a box opens a DateSetupForm or EventSetupForm filled from the entity by the Populate
 * methods. OK runs the matching Save method, which copies the dialog's values into fields and
 * calls Update, while Cancel unticks the box. Unticking writes false and calls Update at once, so
 * the entity changes before this dialog's own OK or Cancel. The analysis type set by the caller
 * chooses the help topic and the string passed to the child dialogs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Beldavia.Common.Controls.UI;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Common.Controls.UI.Beldavia_FormHeader;
using Beldavia.Core.DataManager;
using Beldavia.Registry.Framework;

namespace Beldavia.RCM.Controls
{
    public class EvaluationSetupForm : BeldaviaForm
    {
        /// <summary>
        /// Each topic path is passed as the topic argument of Help.ShowHelp against HELP_FILE, one
        /// per analysis type.
        /// </summary>
        private const string HELP_PATH_RCM = @"RCM.chm::/About_Recommendation_Evaluations.htm";
        private const string HELP_PATH_FMEA = @"RCM.chm::/About_Recommendation_Evaluations_FMEA.htm";
        private const string HELP_FILE = @"ClientMaster.chm";
        /// <summary>
        /// Reports the live state of the date check box, not the stored field value.
        /// </summary>
        public bool EvaluateDate
        {
            get { return this.checkBoxDate.Checked; }
        }
        
        /// <summary>
        /// Reports the live state of the event check box, which is hidden for the analysis family.
        /// </summary>
        public bool EvaluateEvent
        {
            get { return this.checkBoxEvent.Checked; }
        }

        /// <summary>
        /// Entity whose fields this dialog reads and writes; its Family.ID decides which set of
        /// field names every method uses.
        /// </summary>
        private Entity _currentEntity;
        /// <summary>
        /// A new instance is made each time the date dialog opens. SaveDateConfiguration reads
        /// whichever instance was shown last, so it must run after PopulateDateForm and ShowDialog
        /// on that same instance.
        /// </summary>
        private DateSetupForm _dateForm;
        /// <summary>
        /// Follows the same rule as _dateForm: it is replaced on each opening and read by
        /// SaveEventConfiguration afterwards.
        /// </summary>
        private EventSetupForm _eventForm;
        private Client.AnalysisType _analysisType;
        /// <summary>
        /// Read only when a child dialog is filled or help is shown, not in the constructor, so the
        /// caller can set it after construction as long as that happens before the user opens
        /// either.
        /// </summary>
        public Client.AnalysisType CurrentAnalysisType
        {
            get { return _analysisType; }
            set { _analysisType = value; }
        }
        /// <summary>
        /// currentEntity must be non-null, and the flag fields for its family must exist, because
        /// the constructor reads them immediately.
        /// </summary>
        public EvaluationSetupForm(Entity currentEntity)
        {
            this.InitializeComponent();
            this._currentEntity = currentEntity;
            this.beldaviaFormHeader1.HelperText = Beldavia.RCM.UI.Properties.Resources.DELETE_ACTION_DELETE_TXT;

            //Sets the appropriate labels to the header text and title on basis of the entity recieved
            if (_currentEntity.Family.ID == "MI_RCMANALY")
            {
                beldaviaFormHeader1.HeaderText = Beldavia.RCM.UI.Properties.Resources.EVAL_HEADER_ANALYSIS;
                this.Text = Beldavia.RCM.UI.Properties.Resources.EVAL_TITLE_ANALYSIS;

                //Sets the checkbox to the appropriate values based on the supplied entity's fields
                checkBoxDate.Checked = Convert.ToBoolean(_currentEntity.Fields["MI_RCMANALY_DATE_EVAL_F"].Value);
                // The analysis family has only a date flag, so the event check box and its setup
                // button are hidden and checkBoxEvent keeps its designer default.
                checkBoxEvent.Visible = false;
                buttonSetupEvent.Visible = false;
            }

            else if (_currentEntity.Family.ID == "MI_RCMEQPMT")
            {
                beldaviaFormHeader1.HeaderText = Beldavia.RCM.UI.Properties.Resources.EVAL_HEADER_ASSET;
                this.Text = Beldavia.RCM.UI.Properties.Resources.EVAL_TITLE_ASSET;

                checkBoxDate.Checked = Convert.ToBoolean(_currentEntity.Fields["MI_RCMEQPMT_DATE_EVAL_F"].Value);
                checkBoxEvent.Checked = Convert.ToBoolean(_currentEntity.Fields["MI_RCMEQPMT_EVENT_EVAL_F"].Value);
            }

            else
            {
                // Any family other than the two checked above uses the recommendation field names.
                beldaviaFormHeader1.HeaderText = Beldavia.RCM.UI.Properties.Resources.EVAL_HEADER_REC;
                this.Text = Beldavia.RCM.UI.Properties.Resources.EVAL_TITLE_REC;

                checkBoxDate.Checked = Convert.ToBoolean(_currentEntity.Fields["MI_RECRCM_DATE_EVAL_L"].Value);
                checkBoxEvent.Checked = Convert.ToBoolean(_currentEntity.Fields["MI_RECRCM_EVENT_EVAL_L"].Value);
            }

            //Some event handlers
            this.checkBoxDate.CheckedChanged += new EventHandler(checkBoxDate_CheckedChanged);
            // Both handlers are attached only after the initial Checked values are loaded, so
            // restoring the saved flags neither opens the setup dialogs nor writes back to the
            // entity.
            this.checkBoxEvent.CheckedChanged += new EventHandler(checkBoxEvent_CheckedChanged);
        }

        #region Dispose code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvaluationSetupForm));
            this.buttonOK = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.buttonCancel = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
            this.checkBoxDate = new System.Windows.Forms.CheckBox();
            this.checkBoxEvent = new System.Windows.Forms.CheckBox();
            this.buttonSetupDate = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.buttonSetupEvent = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.buttonHelp = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackColor = System.Drawing.Color.Transparent;
            this.buttonOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.ForeColor = System.Drawing.Color.Black;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = false;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ForeColor = System.Drawing.Color.Black;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // beldaviaFormHeader1
            // 
            resources.ApplyResources(this.beldaviaFormHeader1, "beldaviaFormHeader1");
            this.beldaviaFormHeader1.HelperText = "";
            this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
            this.beldaviaFormHeader1.OverrideBeldaviaStyle = true;
            this.beldaviaFormHeader1.TabStop = false;
            // 
            // checkBoxDate
            // 
            resources.ApplyResources(this.checkBoxDate, "checkBoxDate");
            this.checkBoxDate.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxDate.Name = "checkBoxDate";
            this.checkBoxDate.UseVisualStyleBackColor = false;
            // 
            // checkBoxEvent
            // 
            resources.ApplyResources(this.checkBoxEvent, "checkBoxEvent");
            this.checkBoxEvent.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxEvent.Name = "checkBoxEvent";
            this.checkBoxEvent.UseVisualStyleBackColor = false;
            // 
            // buttonSetupDate
            // 
            resources.ApplyResources(this.buttonSetupDate, "buttonSetupDate");
            this.buttonSetupDate.BackColor = System.Drawing.Color.Transparent;
            this.buttonSetupDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonSetupDate.ForeColor = System.Drawing.Color.Black;
            this.buttonSetupDate.Name = "buttonSetupDate";
            this.buttonSetupDate.UseVisualStyleBackColor = false;
            this.buttonSetupDate.Click += new System.EventHandler(this.buttonSetupDate_Click);
            // 
            // buttonSetupEvent
            // 
            resources.ApplyResources(this.buttonSetupEvent, "buttonSetupEvent");
            this.buttonSetupEvent.BackColor = System.Drawing.Color.Transparent;
            this.buttonSetupEvent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonSetupEvent.ForeColor = System.Drawing.Color.Black;
            this.buttonSetupEvent.Name = "buttonSetupEvent";
            this.buttonSetupEvent.UseVisualStyleBackColor = false;
            this.buttonSetupEvent.Click += new System.EventHandler(this.buttonSetupEvent_Click);
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonHelp.ForeColor = System.Drawing.Color.Black;
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click_1);
            // 
            // EvaluationSetupForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonSetupEvent);
            this.Controls.Add(this.buttonSetupDate);
            this.Controls.Add(this.checkBoxEvent);
            this.Controls.Add(this.checkBoxDate);
            this.Controls.Add(this.beldaviaFormHeader1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EvaluationSetupForm";
            this.HelpRequested += new HelpEventHandler(EvaluationSetupForm_HelpRequested);
            this.ResumeLayout(false);

        }
        #endregion

        private BeldaviaButton buttonOK;
        private BeldaviaButton buttonCancel;
        private BeldaviaFormHeader beldaviaFormHeader1; 
        private System.Windows.Forms.CheckBox checkBoxDate;
        private System.Windows.Forms.CheckBox checkBoxEvent;
        private BeldaviaButton buttonSetupDate;
        private BeldaviaButton buttonSetupEvent;

        private System.ComponentModel.Container components;
        private BeldaviaButton buttonHelp;

        private void buttonSetupDate_Click(object sender, EventArgs e)
        {
            // If the box is already ticked, the dialog opens here. If not, the assignment below
            // ticks it, which fires checkBoxDate_CheckedChanged and opens the dialog from there
            // instead, so one click shows it only once.
            if (this.checkBoxDate.Checked == true)
            {
                this._dateForm = new DateSetupForm();
                this.PopulateDateForm();
                if (this._dateForm.ShowDialog() == DialogResult.OK)
                {
                    this.SaveDateConfiguration();
                }
            }
            // Assigning true when the box is already true raises no CheckedChanged, so this
            // matters only in the unticked case. If that dialog is cancelled, the handler unticks
            // the box again.
            this.checkBoxDate.Checked = true;
        }

        /// <summary>
        /// Uses the same pattern as the date button: an unticked box is ticked here, so the
        /// CheckedChanged handler opens the event dialog.
        /// </summary>
        private void buttonSetupEvent_Click(object sender, EventArgs e)
        {
            if (this.checkBoxEvent.Checked == true)
            {
                this._eventForm = new EventSetupForm();
                this.PopulateEventForm();
                if (this._eventForm.ShowDialog() == DialogResult.OK)
                {
                    this.SaveEventConfiguration();
                }
            }
            this.checkBoxEvent.Checked = true;
        }

        /// <summary>
        /// Ticking opens the date dialog. Cancel unticks the box, which re-enters this handler
        /// through the else branch and stores false with Update. A result other than OK or Cancel
        /// leaves the box ticked and saves nothing.
        /// </summary>
        private void checkBoxDate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxDate.Checked == true)
            {
                // A fresh dialog each time means nothing carries over from an earlier cancelled
                // dialog; everything shown comes from the entity through PopulateDateForm.
                this._dateForm = new DateSetupForm();
                this.PopulateDateForm();
                DialogResult result = this._dateForm.ShowDialog();
                if (result == DialogResult.Cancel)
                {
                    this.checkBoxDate.Checked = false;
                }
                
                else if (result == DialogResult.OK)
                {
                    this.SaveDateConfiguration();
                }
            }
                
            else
            {
                //Sets the appropriate field values for the entity we're evaluating
                if (_currentEntity.Family.ID == "MI_RCMANALY")
                {
                    // Unticking writes only the flag. The stored date, interval, units and notify
                    // values stay on the entity, so they reappear the next time the dialog is
                    // filled.
                    _currentEntity.Fields["MI_RCMANALY_DATE_EVAL_F"].Value = this.checkBoxDate.Checked;
                }

                else if (_currentEntity.Family.ID == "MI_RCMEQPMT")
                {
                    _currentEntity.Fields["MI_RCMEQPMT_DATE_EVAL_F"].Value = this.checkBoxDate.Checked;
                }

                else
                {
                    _currentEntity.Fields["MI_RECRCM_DATE_EVAL_L"].Value = this.checkBoxDate.Checked;
                }
                // Update is called here at once, not when this dialog closes, and nothing in this
                // form reverts it on Cancel.
                _currentEntity.Update();
            }
            
        }

        /// <summary>
        /// Mirrors the date handler for the event flag. The unticked branch checks only the asset
        /// family; any other family writes the MI_RECRCM event field.
        /// </summary>
        private void checkBoxEvent_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxEvent.Checked == true)
            {
                this._eventForm = new EventSetupForm();
                this.PopulateEventForm();
                DialogResult result = this._eventForm.ShowDialog();
                if (result == DialogResult.Cancel)
                {
                    // Unticking here re-enters this handler's else branch, which stores false and
                    // calls Update.
                    this.checkBoxEvent.Checked = false;
                }
                
                else if (result == DialogResult.OK)
                {
                    this.SaveEventConfiguration();
                }
            }
                
            else
            {
                //Sets the appropriate field values for the entity we're evaluating
                if (_currentEntity.Family.ID == "MI_RCMEQPMT")
                {
                    _currentEntity.Fields["MI_RCMEQPMT_EVENT_EVAL_F"].Value = this.checkBoxEvent.Checked;
                }

                else
                {
                    _currentEntity.Fields["MI_RECRCM_EVENT_EVAL_L"].Value = this.checkBoxEvent.Checked;
                }
                _currentEntity.Update();
            }
        }

        private void SaveDateConfiguration()
        {
            // When the dialog's interval option is off, the interval is forced to 0 and the units
            // are cleared before saving, so values loaded by PopulateDateForm are not written
            // back. For example, a stored interval of 6 that is loaded and then disabled is saved
            // as 0.
            if (this._dateForm.checkBoxInterval.Checked == false)
            {
                this._dateForm.EvaluationInterval = 0;
                this._dateForm.EvaluationUnits = "";
            }

            // Both callers run this only while the box is ticked, so the flag written here is
            // true; writing it still turns a previously false field to true.
            if (_currentEntity.Family.ID == "MI_RCMANALY")
            {
                _currentEntity.Fields["MI_RCMANALY_DATE_EVAL_F"].Value = this.checkBoxDate.Checked;
                _currentEntity.Fields["MI_RCMANALY_ANALY_REEV_D"].Value = this._dateForm.EvaluationDate;
                _currentEntity.Fields["MI_RCMANALY_EVAL_NOTIF_ADDR_C"].Value = this._dateForm.Notify;
                _currentEntity.Fields["MI_RCMANALY_REEV_TIME_INTER_N"].Value = this._dateForm.EvaluationInterval;
                _currentEntity.Fields["MI_RCMANALY_REEV_TIME_UNITS_C"].Value = this._dateForm.EvaluationUnits;
            }

            else if (_currentEntity.Family.ID == "MI_RCMEQPMT")
            {
                _currentEntity.Fields["MI_RCMEQPMT_DATE_EVAL_F"].Value = this.checkBoxDate.Checked;
                _currentEntity.Fields["MI_RCMEQPMT_NEXT_REEV_DATE_D"].Value = this._dateForm.EvaluationDate;
                // The notification address field is shared with SaveEventConfiguration for the
                // asset and recommendation families, so whichever dialog is saved last decides its
                // value.
                _currentEntity.Fields["MI_RCMEQPMT_EVAL_NOTIF_ADDR_C"].Value = this._dateForm.Notify;
                _currentEntity.Fields["MI_RCMEQPMT_REEV_TIME_INTER_N"].Value = this._dateForm.EvaluationInterval;
                _currentEntity.Fields["MI_RCMEQPMT_REEV_TIME_UNITS_C"].Value = this._dateForm.EvaluationUnits;
            }

            else
            {
                _currentEntity.Fields["MI_RECRCM_DATE_EVAL_L"].Value = this.checkBoxDate.Checked;
                _currentEntity.Fields["MI_RECRCM_NEXT_REEV_DT_D"].Value = this._dateForm.EvaluationDate;
                _currentEntity.Fields["MI_RECRCM_EVAL_NOTIF_ADDR_C"].Value = this._dateForm.Notify;
                _currentEntity.Fields["MI_RECRCM_REEV_TIME_INTER_N"].Value = this._dateForm.EvaluationInterval;
                _currentEntity.Fields["MI_RECRCM_REEV_TIME_UNITS_C"].Value = this._dateForm.EvaluationUnits;
            }
            // All five fields are set before a single Update call.
            _currentEntity.Update();
        }

        /// <summary>
        /// Copies each stored value into the new dialog only when the field is not DBNull, so empty
        /// fields leave the dialog's own defaults. Convert.ToInt32 and Convert.ToDateTime still
        /// throw on a non-null value they cannot convert.
        /// </summary>
        private void PopulateDateForm()
        {
            //Sets all the appropriate values from the supplied enity's fields in case they are available in the Date Form
            if (_currentEntity.Family.ID == "MI_RCMANALY")
            {
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RCMANALY_ANALY_REEV_D"].Value))
                    this._dateForm.EvaluationDate = Convert.ToDateTime(_currentEntity.Fields["MI_RCMANALY_ANALY_REEV_D"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RCMANALY_REEV_TIME_INTER_N"].Value))
                    this._dateForm.EvaluationInterval = Convert.ToInt32(_currentEntity.Fields["MI_RCMANALY_REEV_TIME_INTER_N"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RCMANALY_REEV_TIME_UNITS_C"].Value))
                    this._dateForm.EvaluationUnits = Convert.ToString(_currentEntity.Fields["MI_RCMANALY_REEV_TIME_UNITS_C"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RCMANALY_EVAL_NOTIF_ADDR_C"].Value))
                    this._dateForm.Notify = Convert.ToString(_currentEntity.Fields["MI_RCMANALY_EVAL_NOTIF_ADDR_C"].Value);
                
                // The child dialog takes the analysis type as a string: RCM maps to "RCM" and
                // every other enum value maps to "FMEA".
                _dateForm.AnalysisType = _analysisType == Client.AnalysisType.RCM ? "RCM" : "FMEA";
            }

            else if (_currentEntity.Family.ID == "MI_RCMEQPMT")
            {
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RCMEQPMT_NEXT_REEV_DATE_D"].Value))
                    this._dateForm.EvaluationDate = Convert.ToDateTime(_currentEntity.Fields["MI_RCMEQPMT_NEXT_REEV_DATE_D"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RCMEQPMT_REEV_TIME_INTER_N"].Value))
                    this._dateForm.EvaluationInterval = Convert.ToInt32(_currentEntity.Fields["MI_RCMEQPMT_REEV_TIME_INTER_N"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RCMEQPMT_REEV_TIME_UNITS_C"].Value))
                    this._dateForm.EvaluationUnits = Convert.ToString(_currentEntity.Fields["MI_RCMEQPMT_REEV_TIME_UNITS_C"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RCMEQPMT_EVAL_NOTIF_ADDR_C"].Value))
                    this._dateForm.Notify = Convert.ToString(_currentEntity.Fields["MI_RCMEQPMT_EVAL_NOTIF_ADDR_C"].Value);
                _dateForm.AnalysisType = _analysisType == Client.AnalysisType.RCM ? "RCM" : "FMEA";
            }

            else
            {
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RECRCM_NEXT_REEV_DT_D"].Value))
                    this._dateForm.EvaluationDate = Convert.ToDateTime(_currentEntity.Fields["MI_RECRCM_NEXT_REEV_DT_D"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RECRCM_REEV_TIME_INTER_N"].Value))
                    this._dateForm.EvaluationInterval = Convert.ToInt32(_currentEntity.Fields["MI_RECRCM_REEV_TIME_INTER_N"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RECRCM_REEV_TIME_UNITS_C"].Value))
                    this._dateForm.EvaluationUnits = Convert.ToString(_currentEntity.Fields["MI_RECRCM_REEV_TIME_UNITS_C"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RECRCM_EVAL_NOTIF_ADDR_C"].Value))
                    this._dateForm.Notify = Convert.ToString(_currentEntity.Fields["MI_RECRCM_EVAL_NOTIF_ADDR_C"].Value);
                _dateForm.AnalysisType = _analysisType == Client.AnalysisType.RCM ? "RCM" : "FMEA";
            }
        }

        /// <summary>
        /// Writes the event flag, both failure options, both thresholds, the start date and the
        /// notify address. Only the asset family is tested; every other family uses the MI_RECRCM
        /// names.
        /// </summary>
        private void SaveEventConfiguration()
        {
            if (_currentEntity.Family.ID == "MI_RCMEQPMT")
            {
                _currentEntity.Fields["MI_RCMEQPMT_EVENT_EVAL_F"].Value = this.checkBoxEvent.Checked;
                _currentEntity.Fields["MI_RCMEQPMT_EVAL_FAIL_COUNT_F"].Value = this._eventForm.EvaluateFailureCount;
                _currentEntity.Fields["MI_RCMEQPMT_EVAL_FAIL_COST_F"].Value = this._eventForm.EvaluateFailureCost;
                _currentEntity.Fields["MI_RCMEQPMT_FAIL_COUNT_THRES_N"].Value = this._eventForm.FailureCountThreshold;
                _currentEntity.Fields["MI_RCMEQPMT_FAIL_COST_THRES_N"].Value = this._eventForm.FailureCostThreshold;
                _currentEntity.Fields["MI_RCMEQPMT_FAIL_EVAL_START_D"].Value = this._eventForm.FailureStartDate;
                _currentEntity.Fields["MI_RCMEQPMT_EVAL_NOTIF_ADDR_C"].Value = this._eventForm.Notify;
            }

            else
            {
                _currentEntity.Fields["MI_RECRCM_EVENT_EVAL_L"].Value = this.checkBoxEvent.Checked;
                _currentEntity.Fields["MI_RECRCM_EVAL_FAIL_COUNT_L"].Value = this._eventForm.EvaluateFailureCount;
                _currentEntity.Fields["MI_RECRCM_EVAL_FAIL_COST_L"].Value = this._eventForm.EvaluateFailureCost;
                _currentEntity.Fields["MI_RECRCM_FAIL_COUNT_THRES_N"].Value = this._eventForm.FailureCountThreshold;
                _currentEntity.Fields["MI_RECRCM_FAIL_COST_THRES_N"].Value = this._eventForm.FailureCostThreshold;
                _currentEntity.Fields["MI_RECRCM_FAIL_EVAL_STR_DT_D"].Value = this._eventForm.FailureStartDate;
                _currentEntity.Fields["MI_RECRCM_EVAL_NOTIF_ADDR_C"].Value = this._eventForm.Notify;
            }
            _currentEntity.Update();

        }
        
        /// <summary>
        /// Works in reverse of SaveEventConfiguration: it fills the event dialog from the same
        /// fields and skips any that are DBNull. Thresholds go through Convert.ToInt32, so a
        /// fractional stored number is rounded to even, for example 12.5 becomes 12 and 13.5
        /// becomes 14.
        /// </summary>
        private void PopulateEventForm()
        {
            if (_currentEntity.Family.ID == "MI_RCMEQPMT")
            {
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RCMEQPMT_EVAL_FAIL_COUNT_F"].Value))
                    this._eventForm.EvaluateFailureCount = Convert.ToBoolean(_currentEntity.Fields["MI_RCMEQPMT_EVAL_FAIL_COUNT_F"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RCMEQPMT_EVAL_FAIL_COST_F"].Value))
                    this._eventForm.EvaluateFailureCost = Convert.ToBoolean(_currentEntity.Fields["MI_RCMEQPMT_EVAL_FAIL_COST_F"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RCMEQPMT_FAIL_COUNT_THRES_N"].Value))
                    this._eventForm.FailureCountThreshold = Convert.ToInt32(_currentEntity.Fields["MI_RCMEQPMT_FAIL_COUNT_THRES_N"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RCMEQPMT_FAIL_COST_THRES_N"].Value))
                    this._eventForm.FailureCostThreshold = Convert.ToInt32(_currentEntity.Fields["MI_RCMEQPMT_FAIL_COST_THRES_N"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RCMEQPMT_FAIL_EVAL_START_D"].Value))
                    this._eventForm.FailureStartDate = Convert.ToDateTime(_currentEntity.Fields["MI_RCMEQPMT_FAIL_EVAL_START_D"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RCMEQPMT_EVAL_NOTIF_ADDR_C"].Value))
                    this._eventForm.Notify = Convert.ToString(_currentEntity.Fields["MI_RCMEQPMT_EVAL_NOTIF_ADDR_C"].Value);               
                _eventForm.AnalysisType = _analysisType == Client.AnalysisType.RCM ? "RCM" : "FMEA";
            }

            else
            {
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RECRCM_EVAL_FAIL_COUNT_L"].Value))
                    this._eventForm.EvaluateFailureCount = Convert.ToBoolean(_currentEntity.Fields["MI_RECRCM_EVAL_FAIL_COUNT_L"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RECRCM_EVAL_FAIL_COST_L"].Value))
                    this._eventForm.EvaluateFailureCost = Convert.ToBoolean(_currentEntity.Fields["MI_RECRCM_EVAL_FAIL_COST_L"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RECRCM_FAIL_COUNT_THRES_N"].Value))
                    this._eventForm.FailureCountThreshold = Convert.ToInt32(_currentEntity.Fields["MI_RECRCM_FAIL_COUNT_THRES_N"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RECRCM_FAIL_COST_THRES_N"].Value))
                    this._eventForm.FailureCostThreshold = Convert.ToInt32(_currentEntity.Fields["MI_RECRCM_FAIL_COST_THRES_N"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RECRCM_FAIL_EVAL_STR_DT_D"].Value))
                    this._eventForm.FailureStartDate = Convert.ToDateTime(_currentEntity.Fields["MI_RECRCM_FAIL_EVAL_STR_DT_D"].Value);
                if (!Convert.IsDBNull(_currentEntity.Fields["MI_RECRCM_EVAL_NOTIF_ADDR_C"].Value))
                    this._eventForm.Notify = Convert.ToString(_currentEntity.Fields["MI_RECRCM_EVAL_NOTIF_ADDR_C"].Value);
                _eventForm.AnalysisType = _analysisType == Client.AnalysisType.RCM ? "RCM" : "FMEA";
            }
        }

        /// <summary>
        /// Handles F1 and other help requests. Marking the event handled stops it from passing up
        /// to a parent control.
        /// </summary>
        private void EvaluationSetupForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
            hlpevent.Handled = true;
        }

        /// <summary>
        /// The help button shows the same topic as F1.
        /// </summary>
        private void buttonHelp_Click_1(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// HELP_FILE is a relative name, so File.Exists looks in the process's current directory.
        /// When the file is absent there, the application context downloads it by name before the
        /// viewer opens it.
        /// </summary>
        private void ShowHelp()
        {
            //To download the file from server.
            if (File.Exists(HELP_FILE) == false)
            {
                BeldaviaApplicationContext.Current.DownloadFile(Path.GetFileName(HELP_FILE));
            }
            // RCM opens the RCM topic; any other analysis type opens the FMEA topic, both in the
            // same help file.
            if (_analysisType == Client.AnalysisType.RCM)
                Help.ShowHelp(this, HELP_FILE, HelpNavigator.Topic, HELP_PATH_RCM);
            else
                Help.ShowHelp(this, HELP_FILE, HelpNavigator.Topic, HELP_PATH_FMEA);
        }
    }
}
