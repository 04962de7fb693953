/*
 * Datasheet control that hosts two labels, a text box and a field control bound to a fixed field
 * ID, with layout and text applied from its resources. It answers the IBeldaviaDatasheetControl
 * members with constants or empty methods. Its only data path is DisplayRecord, which attaches the
 * field control to the record being shown.
 */
using System.Windows.Forms;
using System.ComponentModel;

using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Core.DataManager;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.Registry.Datasheet.UI;

namespace CustomForm
{
    public class UserControl1 : BeldaviaUserControl, IBeldaviaDatasheetControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// Bound in the designer to one field ID. DisplayRecord attaches it to each record and
        /// ignores the sheet argument.
        /// </summary>
        private Beldavia.Registry.Datasheet.UI.FieldControl fieldControl1;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public UserControl1()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        // <seealso cref="IBeldaviaDatasheetControl" />
        public bool CanShowExplorer
        {
            get
            {
                // Returns false without reading any state.
                return false;
            }
        }
        // <seealso cref="IBeldaviaDatasheetControl" />
        public string[] FamiliesSupported
        {
            get
            {
                // Returns null, and so do FormDescription and RenderingInfoDatasheet below.
                return null;
            }
        }
        // <seealso cref="IBeldaviaDatasheetControl" />
        public string FormDescription
        {
            get
            {
                return null;
            }
        }
        // <seealso cref="IBeldaviaDatasheetControl" />
        public Datasheet RenderingInfoDatasheet
        {
            get
            {
                return null;
            }
        }

        // <seealso cref="IBeldaviaDatasheetControl" />
        public bool DatasheetEnabled 
        {
            get
            {
                return true;
            }
            // The assigned value is discarded; the getter always reports true.
            set
            {

            }
        }
        // <seealso cref="IBeldaviaDatasheetControl" />
        public void DisplayRecord(Beldavia.Core.DataManager.DataRecord record, Datasheet sheet)
        {
             // Attach the fieldControl in the DesignerView to the record loaded. 
            fieldControl1.Attach((Beldavia.Core.DataManager.Entity)record);
        }
        // <seealso cref="IBeldaviaDatasheetControl" />
        public void RefreshRecord()
        {
        }
        // <seealso cref="IBeldaviaDatasheetControl" />
        public void Print()
        {
        }
        // <seealso cref="IBeldaviaDatasheetControl" />
        public bool ValidateCurrentCell()
        {
            // Returns false on every call without checking anything.
            return false;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControl1));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.fieldControl1 = new Beldavia.Registry.Datasheet.UI.FieldControl();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // fieldControl1
            // 
            resources.ApplyResources(this.fieldControl1, "fieldControl1");
            this.fieldControl1.FieldID = "MI_CRITANAL_FLD_BOUYANCY_C";
            this.fieldControl1.Name = "fieldControl1";
            this.fieldControl1.OverrideBeldaviaStyle = false;
            // 
            // UserControl1
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.fieldControl1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "UserControl1";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.textBox1, 0);
            this.Controls.SetChildIndex(this.fieldControl1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
