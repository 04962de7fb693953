/*
 * Modal dialog that collects the settings for event-based evaluation: whether to evaluate failure
 * count and failure cost, an integer threshold for each, a start date and a notify address.
 * Callers set and read these values through the public properties, which map directly onto the
 * controls. The threshold getters parse the text boxes, so they should be read only when the text
 * holds an integer. Each text box is checked in its Validating handler, and errors are shown
 * through the ErrorProvider. The Closing handler uses the okClicked flag, set by the OK button and
 * cleared on every Closing, to hold back an OK close when the address or date is missing or
 * neither evaluation box is checked.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.RCM.UI.Properties;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Registry.Framework;

namespace Beldavia.RCM.Controls
{
    /// <summary>
    /// Form used to set up the event-based evaluation of an analysis.
    /// </summary>
    public class EventSetupForm : BeldaviaForm
    {
        /// <summary>
        /// Help topics inside HELP_FILE; ShowHelp picks HELP_PATH_RCM only when AnalysisType is
        /// exactly "RCM", and picks HELP_PATH_FMEA otherwise.
        /// </summary>
        private const string HELP_PATH_RCM = "RCM.chm::/Setting_Up_an_Event-Based_Evaluation.htm";
        private const string HELP_PATH_FMEA = "RCM.chm::/Setting_Up_Event-Based_Evaluations_FMEA.htm";
        /// <summary>
        /// A relative path, so File.Exists in ShowHelp resolves it against the process's current
        /// directory.
        /// </summary>
        private const string HELP_FILE = "ClientMaster.chm";
        /// <summary>
        /// Width passed to the message box shown when Closing rejects an OK click.
        /// </summary>
        private const int MESSAGE_BOX_WIDTH = 250;

        private Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;
        private CheckBox checkBoxCount;
        private CheckBox checkBoxCost;
        private TextBox textBoxNotify;
        private Common.Controls.UI.BeldaviaButton buttonCancel;
        private Common.Controls.UI.BeldaviaButton buttonOK;
        private DevExpress.XtraEditors.DateEdit dateEdit1;
        private Label label1;
        private Label label2;
        private TextBox textBoxCount;
        private TextBox textBoxCost;
        private ErrorProvider errorProvider1;
        private Common.Controls.UI.BeldaviaButton buttonHelp;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Backing field for AnalysisType; ShowHelp compares it to "RCM" with ordinal,
        /// case-sensitive equality, so null or "rcm" selects the FMEA topic.
        /// </summary>
        private string _analysisType;

        /// <summary>
        /// Indicates whether or not the OK button was clicked
        /// </summary>
        private bool okClicked = false;

        /// <summary>
        /// Gets or sets a string containing the type of analysis for which the Event Setup form is begin used
        /// </summary>
        public string AnalysisType
        {
            get
            {
                return _analysisType;
            }
            set
            {
                _analysisType = value;
            }
        }

        /// <summary>
        /// Gets or sets the "Evaluate Failure Count" value
        /// </summary>
        public bool EvaluateFailureCount 
        {
            get
            {
                return checkBoxCount.Checked;
            }
            set
            {
                // Setting Checked raises CheckedChanged only when the value changes, so
                // CountCheckChanged does not run if the box is already unchecked; the explicit
                // disable below keeps the text box in step when false is assigned.
                checkBoxCount.Checked = value;
                if (value == false)
                {
                    textBoxCount.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the "Evaluate Failure Cost" value
        /// </summary>
        public bool EvaluateFailureCost 
        {
            get
            {
                return checkBoxCost.Checked;
            }
            set
            {
                // Same reasoning as EvaluateFailureCount: a false value that does not change
                // Checked would not reach CostCheckChanged.
                checkBoxCost.Checked = value;
                if (value == false)
                {
                    textBoxCost.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the failure count threshold value
        /// </summary>
        public int FailureCountThreshold
        {
            get
            {
                // Convert.ToInt32 throws FormatException for empty or non-numeric text, and
                // OverflowException above Int32.MaxValue, e.g. for "3000000000".
                return Convert.ToInt32(textBoxCount.Text);
            }
            set
            {
                textBoxCount.Text = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the failure cost threshold value
        /// </summary>
        public int FailureCostThreshold
        {
            get
            {
                // Parsed the same way as FailureCountThreshold, so the same exceptions apply to
                // textBoxCost.
                return Convert.ToInt32(textBoxCost.Text);
            }
            set
            {
                textBoxCost.Text = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the failure start date
        /// </summary>
        public DateTime FailureStartDate
        {
            get
            {
                return this.dateEdit1.DateTime;
            }
            set
            {
                this.dateEdit1.DateTime = value;
            }
        }

        /// <summary>
        /// Gets or sets a string containing the email values used to notify Analyses of Events
        /// </summary>
        public string Notify
        {
            get
            {
                return textBoxNotify.Text;
            }
            set
            {
                textBoxNotify.Text = value;
            }
        }

        /// <summary>
        /// Constructor - initializes the form and its header text
        /// </summary>
        public EventSetupForm()
        {
            InitializeComponent();
            // InitializeComponent sets HelperText to an empty string, so the resource text has to
            // be assigned after that call.
            beldaviaFormHeader1.HelperText = Resources.SETUP_EFFECT_BACK_TXT;
            errorProvider1.DataMember = Resources.SETUP_EFFECT_BACK_TXT;
        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components holds the ErrorProvider created in InitializeComponent, so disposing
                // it also releases that provider.
                if (components != null) 
				{
					components.Dispose();
				}
			}
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventSetupForm));
			this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
			this.checkBoxCount = new System.Windows.Forms.CheckBox();
			this.checkBoxCost = new System.Windows.Forms.CheckBox();
			this.textBoxNotify = new System.Windows.Forms.TextBox();
			this.buttonCancel = new Beldavia.Common.Controls.UI.BeldaviaButton();
			this.buttonOK = new Beldavia.Common.Controls.UI.BeldaviaButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxCount = new System.Windows.Forms.TextBox();
			this.textBoxCost = new System.Windows.Forms.TextBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
			this.buttonHelp = new Beldavia.Common.Controls.UI.BeldaviaButton();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// beldaviaFormHeader1
			// 
			resources.ApplyResources(this.beldaviaFormHeader1, "beldaviaFormHeader1");
			this.beldaviaFormHeader1.HelperText = "";
			this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
			this.beldaviaFormHeader1.OverrideBeldaviaStyle = true;
			this.beldaviaFormHeader1.TabStop = false;
			// 
			// checkBoxCount
			// 
			this.checkBoxCount.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.checkBoxCount, "checkBoxCount");
			this.checkBoxCount.Name = "checkBoxCount";
			this.checkBoxCount.UseVisualStyleBackColor = false;
			this.checkBoxCount.CheckedChanged += new System.EventHandler(this.CountCheckChanged);
			// 
			// checkBoxCost
			// 
			this.checkBoxCost.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.checkBoxCost, "checkBoxCost");
			this.checkBoxCost.Name = "checkBoxCost";
			this.checkBoxCost.UseVisualStyleBackColor = false;
			this.checkBoxCost.CheckedChanged += new System.EventHandler(this.CostCheckChanged);
			// 
			// textBoxNotify
			// 
			this.textBoxNotify.BackColor = System.Drawing.Color.White;
			this.textBoxNotify.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.textBoxNotify, "textBoxNotify");
			this.textBoxNotify.Name = "textBoxNotify";
			this.textBoxNotify.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateNotify);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
			this.buttonCancel.CausesValidation = false;
			this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ForeColor = System.Drawing.Color.Black;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = System.Drawing.Color.Transparent;
			this.buttonOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// textBoxCount
			// 
			this.textBoxCount.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.textBoxCount, "textBoxCount");
			this.textBoxCount.Name = "textBoxCount";
			this.textBoxCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressEventHandler);
			this.textBoxCount.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateCount);
			// 
			// textBoxCost
			// 
			this.textBoxCost.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.textBoxCost, "textBoxCost");
			this.textBoxCost.Name = "textBoxCost";
			this.textBoxCost.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressEventHandler);
			this.textBoxCost.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateCost);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			resources.ApplyResources(this.errorProvider1, "errorProvider1");
			// 
			// dateEdit1
			// 
			resources.ApplyResources(this.dateEdit1, "dateEdit1");
			this.dateEdit1.Name = "dateEdit1";
			this.dateEdit1.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
			this.dateEdit1.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.True;
			this.dateEdit1.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			// 
			// buttonHelp
			// 
			this.buttonHelp.BackColor = System.Drawing.Color.Transparent;
			this.buttonHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonHelp.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.buttonHelp, "buttonHelp");
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.UseVisualStyleBackColor = false;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// EventSetupForm
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.dateEdit1);
			this.Controls.Add(this.textBoxCost);
			this.Controls.Add(this.textBoxCount);
			this.Controls.Add(this.textBoxNotify);
			this.Controls.Add(this.beldaviaFormHeader1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.checkBoxCost);
			this.Controls.Add(this.checkBoxCount);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EventSetupForm";
			this.Load += new System.EventHandler(this.EventSetupForm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EventSetupForm_Closing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.EventSetupForm_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
        
        /// <summary>
        /// Validate each character for textboxes CountThreshold and CostThreshold
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeyPressEventHandler(object sender, KeyPressEventArgs e)
        {
            // Lets through only digits and backspace ((char)8). Any other key, including '-' and
            // '.', is marked handled and never reaches the box. Pasted text bypasses KeyPress, so
            // ValidateCount and ValidateCost still parse the whole text.
            if(!Char.IsDigit(e.KeyChar)&!(e.KeyChar==(char)8))
            {
                e.Handled=true;
            }

        }

        /// <summary>
        /// Validates notify emailaddress
        /// </summary>
        private void ValidateAddress()
        {
            // An empty address passes here; EventSetupForm_Closing is what rejects an empty
            // address when OK is clicked.
            if(textBoxNotify.Text.Length == 0 )
                return;

            string pattern = @"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+(?:[a-z]{2}|com|edu|org|net|gov|mil|biz|info|mobi|name|aero|jobs|museum|co)\b";

            Regex r = new Regex(pattern);
            Match m = r.Match(textBoxNotify.Text);

            if (!m.Success)
            {
                // Thrown rather than returned so that ValidateNotify can take the message from the
                // exception and put it on the ErrorProvider.
                throw new Exception(Resources.ERROR_INVALID_EMAIL);
            }
        }
        
        /// <summary>
        /// Validates that the count TextBox holds an integer value
        /// </summary>
        private void ValidateCount(object sender, CancelEventArgs e)
        {
            try
            {
                // Empty text, a value over Int32.MaxValue such as "9999999999", or pasted
                // non-digits all land in the catch; the parsed value is not kept.
                int countValue = Convert.ToInt32(textBoxCount.Text);
                // An empty string clears an error left by an earlier failed attempt.
                errorProvider1.SetError(textBoxCount, "");
            }
            catch
            {
                // Cancelling Validating keeps focus in the box until the text parses; buttonCancel
                // has CausesValidation off, so Cancel can still close the form.
                e.Cancel = true;
                // Selects the whole text so that the next keystroke replaces the bad value.
                textBoxCount.Select(0, textBoxCount.Text.Length);
                string message = "Count must be an integer value greater than or equal to zero.\nFor example, '5'";
                errorProvider1.SetError(textBoxCount, message);
            }
        }
        
        /// <summary>
        /// Check for Notification email address, start date and evaluation options.
        /// Keeps the form open when OK was clicked and a value is missing.
        /// </summary>
        private void EventSetupForm_Closing(object sender, CancelEventArgs e)
        {

            // Rejects the close when the address is empty, the date is still DateTime.MinValue, or
            // both evaluation boxes are unchecked; all three cases show the same message.
            if (textBoxNotify.Text == string.Empty || dateEdit1.DateTime == DateTime.MinValue ||
                (!checkBoxCount.Checked && !checkBoxCost.Checked))
            {
                // Only an OK click is held back; Cancel, Escape or the title-bar close leave
                // okClicked false and close without these checks.
                if (okClicked)
                {
                    BeldaviaMsgBox.Show(Resources.EVENT_SETUP_ERR_NO_EMAIL,
                        Resources.EVENT_SETUP_ERR_NO_EMAIL_HEADER,
                        BeldaviaMsgBoxButtons.OK,
                        BeldaviaMsgBoxIcon.Error,
                        MESSAGE_BOX_WIDTH,
                        BeldaviaMsgBoxButton.OK);
                    // Cancelling Closing keeps the modal dialog open so that the user can correct
                    // the values.
                    e.Cancel = true;
                }
            }
            // Cleared on every Closing, so that after a rejected OK, a later Cancel or window
            // close is not blocked.
            okClicked = false;
        }

       
        /// <summary>
        /// Helps to cancel the closing event of "EventSetupForm"
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The button's dialog result closes the form only after Click returns, so
            // EventSetupForm_Closing sees this flag set.
            okClicked = true;
        }

         
        /// <summary>
        /// Allows the user to click the help button to navigate to the RCM Help Documentation
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Occurs when the F1 key is pushed and the form has focus
        /// </summary>
        private void EventSetupForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
            // Marking the event handled stops it from being passed on to parent controls.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Shows the help file
        /// </summary>
        private void ShowHelp()
        {
            // If the help file is not in the current directory, it is fetched by file name through
            // the application context before Help.ShowHelp opens it.
            if (!File.Exists(HELP_FILE))
            {
                BeldaviaApplicationContext.Current.DownloadFile(Path.GetFileName(HELP_FILE));
            }

            if (this._analysisType == "RCM")
            {
                Help.ShowHelp(this, HELP_FILE, HelpNavigator.Topic, HELP_PATH_RCM);
            }
            else
            {
                Help.ShowHelp(this, HELP_FILE, HelpNavigator.Topic, HELP_PATH_FMEA);
            }
        }

        /// <summary>
        /// Defaults the start date to the current date when none is set.
        /// </summary>
        private void EventSetupForm_Load(object sender, EventArgs e)
        {
            // Keeps a date that was set through FailureStartDate before the form was shown, and
            // fills in the current date and time only when none was set.
            if (dateEdit1.DateTime == DateTime.MinValue)
            {
                dateEdit1.DateTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Sets the text box state based on the check box state
        /// </summary>
        private void CostCheckChanged(object sender, EventArgs e)
        {
            // Mirrors checkBoxCost.Checked onto textBoxCost.Enabled whenever the check state
            // changes, including changes made through EvaluateFailureCost.
            if (checkBoxCost.Checked)
            {
                textBoxCost.Enabled = true;
            }
            else
            {
                textBoxCost.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the text box state based on the check box state
        /// </summary>
        private void CountCheckChanged(object sender, EventArgs e)
        {
            // Mirrors checkBoxCount.Checked onto textBoxCount.Enabled, the same way
            // CostCheckChanged does for cost.
            if (checkBoxCount.Checked)
            {
                textBoxCount.Enabled = true;
            }
            else
            {
                textBoxCount.Enabled = false;
            }
        }

        /// <summary>
        /// Same checks as ValidateCount, applied to textBoxCost: a failed parse cancels Validating,
        /// selects the text and sets the error, and a good parse clears the error.
        /// </summary>
        private void ValidateCost(object sender, CancelEventArgs e)
        {
            try
            {
                int costValue = Convert.ToInt32(textBoxCost.Text);
                errorProvider1.SetError(textBoxCost, "");
            }
            catch
            {
                e.Cancel = true;
                textBoxCost.Select(0, textBoxCost.Text.Length);
                string message = "Cost must be an integer value greater than or equal to zero.\nFor example, '5'";
                errorProvider1.SetError(textBoxCost, message);
            }
        }

        /// <summary>
        /// Turns the exception from ValidateAddress into an ErrorProvider message and cancels
        /// Validating so that focus stays on the notify box.
        /// </summary>
        private void ValidateNotify(object sender, CancelEventArgs e)
        {
            try
            {
                this.ValidateAddress();
                errorProvider1.SetError(textBoxNotify, "");
            }
            catch (Exception emailError)
            {
                e.Cancel = true;
                textBoxNotify.Select(0, textBoxNotify.Text.Length);
                errorProvider1.SetError(textBoxNotify, emailError.Message);
            }
        }
    }
}
