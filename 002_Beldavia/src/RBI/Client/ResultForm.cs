/*
 * A progress and results dialog: InitializeComponent lays out a status label, progress bar,
 * read-only results text box and Save and Cancel buttons. The public properties expose these
 * controls, so calling code can drive the progress display and read the results.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Beldavia.RBI.Client
{
    public partial class ResultForm : Beldavia.Common.Controls.UI.BeldaviaStyle.BeldaviaForm
    {
        #region Constructors

		/// <summary>
		/// Paremeterless Constructor
		/// </summary>
        public ResultForm()
        {
            this.InitializeComponent();
        }

        public ResultForm(Core.DataManager.EntitySession session, Core.DataManager.Rowset lookUps, DataView view)
        {
            this.InitializeComponent();
        } 
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns imageList1, so disposing it releases the image list.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultForm));
            this.lblCurrent = new System.Windows.Forms.Label();
            this.pBarCalculate = new System.Windows.Forms.ProgressBar();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnCancel = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnSave = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.SuspendLayout();
            // 
            // lblCurrent
            // 
            resources.ApplyResources(this.lblCurrent, "lblCurrent");
            this.lblCurrent.Name = "lblCurrent";
            // 
            // pBarCalculate
            // 
            resources.ApplyResources(this.pBarCalculate, "pBarCalculate");
            this.pBarCalculate.Name = "pBarCalculate";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ApproveTask.png");
            this.imageList1.Images.SetKeyName(1, "cancelled_recommendation2.png");
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ResultForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CenterToParent();
            this.ControlBox = false;
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.pBarCalculate);
            this.Controls.Add(this.lblCurrent);
            this.Name = "ResultForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Each setter only swaps the field; the control already in Controls stays on the form, so
        /// a replacement is not shown unless the caller adds it.
        /// </summary>
        public System.Windows.Forms.Label LblCurrentCalculation
        {
            get { return lblCurrent; }
            set { lblCurrent = value; }
        }

        /// <summary>
        /// SetValues adds increments to this bar's Value, and ProgressBar throws
        /// ArgumentOutOfRangeException once Value would pass Maximum.
        /// </summary>
        public System.Windows.Forms.ProgressBar PBarCalculate
        {
            get { return pBarCalculate; }
            set { pBarCalculate = value; }
        }
        
        public System.Windows.Forms.TextBox TextBoxCalculationResults
        {
            get { return textBox1; }
            set { textBox1 = value; }
        }
        public Beldavia.Common.Controls.UI.BeldaviaButton BtnCancel
        {
            get { return btnCancel; }
            set { btnCancel = value; }
        }
    }
}
