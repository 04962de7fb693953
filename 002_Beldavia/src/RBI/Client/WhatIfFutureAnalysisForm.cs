using System;
using System.Windows.Forms;
using Beldavia.RBI.Client.Properties;
using Beldavia.Common.BeldaviaMsgBox;

namespace Beldavia.RBI.Client
{
    /// <summary>
    /// Form to display the analysis input and Date when Future Analysis is invoked
    /// </summary>
    public partial class WhatIfFutureAnalysisForm : Beldavia.Common.Controls.UI.BeldaviaStyle.BeldaviaForm
    {
        /// <summary>
        /// Whether the future date controls are shown and the date is checked on OK.
        /// </summary>
        private bool bDisplayDate;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bFutureRisk">Whether the future date is displayed and validated</param>
        public WhatIfFutureAnalysisForm(bool bFutureRisk)
        {
            InitializeComponent();
            // Button text is set from resources after the designer layout and before the
            // visibility choice.
            SetAttributes();
            this.bDisplayDate = bFutureRisk;
            // The date controls are hidden when the analysis has no future date.
            if (this.bDisplayDate)
            {
                dateEdit1.Visible = true;
                FutureDateLabel.Visible = true;
            }
            else
            {
                dateEdit1.Visible = false;
                FutureDateLabel.Visible = false;
            }
        }

        /// <summary>
        /// ok button click event. Sets dialog result as ok.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (bDisplayDate)
            {
                // The editor allows time editing, but only the calendar day matters here: any time
                // on today's date passes the check.
                DateTime UserEnteredDate = dateEdit1.DateTime;
                // Dates before today are rejected and the dialog stays open.
                if (UserEnteredDate < System.DateTime.Now.Date)
                {
                    // The trailing colon is trimmed from the label text so it reads cleanly inside
                    // the message.
                    BeldaviaMsgBox.Show(
                        String.Format(Resources.INVALID_DATA, FutureDateLabel.Text.ToString().TrimEnd(new char[] { ':' })),
                        Resources.INVALID_DATE);
                    // Focus goes back to the date editor so the user can correct the date without
                    // closing the dialog.
                    dateEdit1.Focus();
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// cancel button click event. Closes this form
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Method sets the button text being displayed on this form
        /// </summary>
        private void SetAttributes()
        {
            // Button captions come from resources so that they follow the client's localization.
            btnOK.Text = Beldavia.RBI.Client.Properties.Resources.OK;
            btnCancel.Text = Beldavia.RBI.Client.Properties.Resources.CANCEL;
        }
    }
}
