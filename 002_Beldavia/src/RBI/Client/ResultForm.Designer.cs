using Beldavia.Common.Controls.UI;

namespace Beldavia.RBI.Client
{
    public partial class ResultForm
    {
        #region Fields

        /// <summary>
        /// FieldParameterPair attribute
        /// </summary>
        private const string ATTRIBUTE_NAME = "FieldParameterPairAttribute";

        /// <summary>
        /// Field Id
        /// </summary>
        private const string FIELD_ID = "FieldID";

        /// <summary>
        /// The filter option to save the file
        /// </summary>
        private const string FILTER = "Text file(*.txt)|*.txt|All Files|*.*";

        /// <summary>
        /// Methods executes within a thread
        /// </summary>
        System.Threading.Thread currThread;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.ProgressBar pBarCalculate;
        private System.Windows.Forms.TextBox textBox1;
        private BeldaviaButton btnCancel;
        private System.Windows.Forms.ImageList imageList1;
        private BeldaviaButton btnSave;
        #endregion

        #region Methods
        /// <summary>
        /// Method to close the panel when user click on cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
            currThread = System.Threading.Thread.CurrentThread;

            if (currThread.Name == "Equipment_Batch_Calculate" || currThread.Name == "Component_Batch_Calculate")
            {
                if (currThread != null && currThread.IsAlive)
                    currThread.Abort();
            }
        }

        /// <summary>
        /// Method to set the Label text
        /// </summary>
        /// <param name="value"></param>
        private void SetValues(string value, int increament, string appendText)
        {
            if (!string.IsNullOrEmpty(value))
                this.lblCurrent.Text = value;
            this.pBarCalculate.Value += increament;
            if (!string.IsNullOrEmpty(appendText))
                this.textBox1.Text += appendText+ System.Environment.NewLine + System.Environment.NewLine;
        }

        /// <summary>
        /// Method to set the value of the label to "Processing has completed." when the processing has completed in backgrount
        /// </summary>
        private void SetComplete()
        {
            this.lblCurrent.Text = "Processing has completed.";
        }

        /// <summary>
        /// Method to save the file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.Filter = FILTER;
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(sfd.FileName))
                {
                    sw.Write(this.textBox1.Text);
                    sw.Flush();
                }
            }
        }
        #endregion
    }
}
