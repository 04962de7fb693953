using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.RCM.UI.Properties;

namespace Beldavia.RCM.Controls
{
	/// <summary>
	/// Form used to set up the date-based evaluation of an analysis, asset or recommendation: the
	/// next evaluation date, optionally an interval (in Days, Weeks, Months or Years) by which the
	/// scheduled evaluation moves that date, and the address notified. OK needs an address.
	/// </summary>
	public class DateSetupForm : BeldaviaForm
	{
		private const int MESSAGE_BOX_WIDTH = 250;

		/// <summary>When clear, the caller stores no interval (0 and no units).</summary>
		public CheckBox checkBoxInterval;
		private Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;
		private DevExpress.XtraEditors.DateEdit dateEdit1;
		private NumericUpDown numericInterval;
		private ComboBox comboUnits;
		private TextBox textBoxNotify;
		private Label labelDate;
		private Label labelNotify;
		private Common.Controls.UI.BeldaviaButton buttonOK;
		private Common.Controls.UI.BeldaviaButton buttonCancel;
		private bool okClicked = false;

		public DateSetupForm()
		{
			InitializeComponent();
		}

		/// <summary>The type of analysis ("RCM" or "FMEA") the evaluation is set up for.</summary>
		public string AnalysisType { get; set; }

		/// <summary>The next evaluation date.</summary>
		public DateTime EvaluationDate
		{
			get { return this.dateEdit1.DateTime; }
			set { this.dateEdit1.DateTime = value; }
		}

		/// <summary>
		/// The interval; setting a positive one ticks checkBoxInterval. Read from the text shown, since
		/// Mono's NumericUpDown takes typed text into Value only once it validates.
		/// </summary>
		public int EvaluationInterval
		{
			get
			{
				decimal typed;
				return (int)(decimal.TryParse(this.numericInterval.Text, out typed) ? Math.Min(Math.Max(typed, 0), this.numericInterval.Maximum) : this.numericInterval.Value);
			}
			set
			{
				this.numericInterval.Value = Math.Max(0, value);
				if (value > 0) this.checkBoxInterval.Checked = true;
			}
		}

		/// <summary>The interval's units: "Days", "Weeks", "Months" or "Years" (empty for none).</summary>
		public string EvaluationUnits
		{
			get { return Convert.ToString(this.comboUnits.SelectedItem ?? string.Empty); }
			set { this.comboUnits.SelectedItem = value; }
		}

		/// <summary>The e-mail address notified of the evaluation.</summary>
		public string Notify
		{
			get { return this.textBoxNotify.Text; }
			set { this.textBoxNotify.Text = value; }
		}

		private void InitializeComponent()
		{
			this.beldaviaFormHeader1 = new Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
			this.labelDate = new Label();
			this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
			this.checkBoxInterval = new CheckBox();
			this.numericInterval = new NumericUpDown();
			this.comboUnits = new ComboBox();
			this.labelNotify = new Label();
			this.textBoxNotify = new TextBox();
			this.buttonOK = new Common.Controls.UI.BeldaviaButton();
			this.buttonCancel = new Common.Controls.UI.BeldaviaButton();
			this.SuspendLayout();

			this.beldaviaFormHeader1.HeaderText = "Date-Based Evaluation";
			this.beldaviaFormHeader1.HelperText = "Enter the next evaluation date, the interval and the address to notify.";
			this.labelDate.Text = "Next evaluation date:";
			this.labelDate.SetBounds(12, 76, 130, 20);
			this.dateEdit1.SetBounds(150, 74, 150, 20);
			this.dateEdit1.DateTime = DateTime.Today;
			this.checkBoxInterval.Text = "Repeat every";
			this.checkBoxInterval.SetBounds(12, 106, 130, 20);
			this.checkBoxInterval.CheckedChanged += new EventHandler(this.checkBoxInterval_CheckedChanged);
			this.numericInterval.SetBounds(150, 106, 60, 20);
			this.numericInterval.Maximum = 9999;
			this.numericInterval.Enabled = false;
			this.comboUnits.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboUnits.Items.AddRange(new object[] { "Days", "Weeks", "Months", "Years" });
			this.comboUnits.SetBounds(216, 106, 84, 20);
			this.comboUnits.Enabled = false;
			this.labelNotify.Text = "Notify (e-mail):";
			this.labelNotify.SetBounds(12, 138, 130, 20);
			this.textBoxNotify.SetBounds(150, 136, 230, 20);
			this.buttonOK.Text = "OK";
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.SetBounds(224, 176, 75, 24);
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.SetBounds(305, 176, 75, 24);

			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(394, 212);
			this.Controls.AddRange(new Control[] { this.labelDate, this.dateEdit1, this.checkBoxInterval, this.numericInterval,
				this.comboUnits, this.labelNotify, this.textBoxNotify, this.buttonOK, this.buttonCancel, this.beldaviaFormHeader1 });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Evaluation Date Setup";
			this.Name = "DateSetupForm";
			this.Closing += new CancelEventHandler(this.DateSetupForm_Closing);
			this.ResumeLayout(false);
		}

		private void checkBoxInterval_CheckedChanged(object sender, EventArgs e)
		{
			this.numericInterval.Enabled = this.checkBoxInterval.Checked;
			this.comboUnits.Enabled = this.checkBoxInterval.Checked;
			if (this.checkBoxInterval.Checked && this.comboUnits.SelectedIndex < 0)
			{
				this.comboUnits.SelectedIndex = 0;
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			okClicked = true;
		}

		/// <summary>Keeps the form open when OK was clicked without an address or a date.</summary>
		private void DateSetupForm_Closing(object sender, CancelEventArgs e)
		{
			if (okClicked && (this.textBoxNotify.Text.Trim().Length == 0 || this.dateEdit1.DateTime == DateTime.MinValue))
			{
				BeldaviaMsgBox.Show(Resources.DATE_SETUP_ERR_NO_EMAIL, Resources.DATE_SETUP_ERR_NO_EMAIL_HEADER,
					BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Error, MESSAGE_BOX_WIDTH, BeldaviaMsgBoxButton.OK);
				e.Cancel = true;
			}
			okClicked = false;
		}
	}
}
