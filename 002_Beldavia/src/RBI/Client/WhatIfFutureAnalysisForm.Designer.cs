namespace Beldavia.RBI.Client
{
    partial class WhatIfFutureAnalysisForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhatIfFutureAnalysisForm));
            this.textBoxTA = new System.Windows.Forms.TextBox();
            this.labelTA = new System.Windows.Forms.Label();
            this.FutureDateLabel = new System.Windows.Forms.Label();
            this.btnOK = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.btnCancel = new Beldavia.Common.Controls.UI.BeldaviaButton();
            this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxTA
            // 
            resources.ApplyResources(this.textBoxTA, "textBoxTA");
            this.textBoxTA.Name = "textBoxTA";
            // 
            // labelTA
            // 
            resources.ApplyResources(this.labelTA, "labelTA");
            this.labelTA.Name = "labelTA";
            // 
            // FutureDateLabel
            // 
            resources.ApplyResources(this.FutureDateLabel, "FutureDateLabel");
            this.FutureDateLabel.Name = "FutureDateLabel";
            // 
            // btnOK
            // 
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dateEdit1
            // 
            this.dateEdit1.Name = "dateEdit1";
            resources.ApplyResources(this.dateEdit1, "dateEdit1");
            this.dateEdit1.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.True;
            this.dateEdit1.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit1.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // WhatIfFutureAnalysisForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.FutureDateLabel);
            this.Controls.Add(this.textBoxTA);
            this.Controls.Add(this.labelTA);
            this.Controls.Add(this.dateEdit1);
            this.KeyPreview = true;
            this.Name = "WhatIfFutureAnalysisForm";
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.TextBox textBoxTA;
        internal System.Windows.Forms.Label labelTA;
        internal System.Windows.Forms.Label FutureDateLabel;
        private Beldavia.Common.Controls.UI.BeldaviaButton btnOK;
        private Beldavia.Common.Controls.UI.BeldaviaButton btnCancel;
        internal DevExpress.XtraEditors.DateEdit dateEdit1;
    }
}
