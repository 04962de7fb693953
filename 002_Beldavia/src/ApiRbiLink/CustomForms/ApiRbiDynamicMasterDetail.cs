using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

using Beldavia.Common.Configuration;
using Beldavia.Common.DataManager;
using Beldavia.Common.CustomForms.MasterDetail;
using Beldavia.Core.DataManager;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.Registry.Datasheet.UI;

namespace Beldavia.ApiRbiLink.CustomForms
{
    /// <summary>
    /// Summary description for ApiRbiDynamicMasterDetail.
    /// </summary>
    internal class ApiRbiDynamicMasterDetail : MasterDetailForm, IBeldaviaDatasheetControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ApiRbiDynamicMasterDetail()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Private member functions

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        #region IBeldaviaDatasheetControl Members

        /// <summary>
        /// Gets a list of Families supported by this Datasheet. This can be used to turn on menu items and tool bar items.
        /// </summary>
        public new string[] FamiliesSupported
        {
            get { return base.FamiliesSupported; }
        }

        /// <summary>
        /// Gets a flag indicating if we are able to show a "View in Explorer" link.
        /// </summary>
        public new bool CanShowExplorer
        {
            get { return base.CanShowExplorer; }
        }

        /// <summary>
        /// Gets the rendering information for this.
        /// </summary>
        public new Datasheet RenderingInfoDatasheet
        {
            get { return base.RenderingInfoDatasheet; }
        }

        /// <summary>
        /// Displays the specified record. This record could be a New (blank) record or an existing record.
        /// 
        /// This interface method implementation creates and attaches a DataHelper class to the record and updates the state of the fields.
        /// </summary>
        public new void DisplayRecord(DataRecord record, Datasheet sheet)
        {
            // A new record has no saved key yet, so the detail pane and its splitter stay hidden
            // until the save completes.
            if (record.IsNew)
            {
                // if the referesh was successful, the record will no longer be new
                // its new because its a parent
                this.SuspendLayout();
                this.detailBox.Hide();
                splitter1.Hide();
                // True forces a layout pass, so the master pane fills the space the hidden detail
                // pane leaves.
                this.ResumeLayout(true);

                // attach the handler 
                ((Entity)record).NewRecordRefreshedAfterUpdate += ApiRbiDynamicMasterDetail_NewRecordRefreshedAfterUpdate;
            }

            // The base call runs after the hide, so the base form lays out against the reduced set
            // of panes.
            base.DisplayRecord(record, sheet);
        }

        /// <summary>
        /// Validates the currently focused control.
        /// </summary>
        public new bool ValidateCurrentCell()
        {
            return base.ValidateCurrentCell();
        }

        /// <summary>
        /// Prints the datasheet.
        /// </summary>
        public new void Print()
        {
            base.Print();
        }

        /// <summary>
        /// Gets the description of the form.
        /// </summary>
        public new string FormDescription
        {
            get { return base.FormDescription; }
        }
        #endregion

        #region IBeldaviaDatasheetControl Members


        public new void RefreshRecord()
        {
            base.RefreshRecord();
        }

        #endregion

        /// <summary>
        /// Raised once the new record has been saved and refreshed, when detail rows can be linked
        /// to it.
        /// </summary>
        void ApiRbiDynamicMasterDetail_NewRecordRefreshedAfterUpdate(object sender, EventArgs e)
        {
            // now that the new record has been saved, we can show the detail item
            this.SuspendLayout();
            // The splitter is shown before the detail box, reversing the hide order.
            this.splitter1.Show();
            this.detailBox.Show();
            // Bringing panel1, then splitter1, then detailBox to the front resets the docking
            // z-order, so the docked panes share the space in the right sequence once they are
            // shown again.
            this.panel1.BringToFront();
            this.splitter1.BringToFront();
            this.detailBox.BringToFront();
            this.ResumeLayout(true);

        }

        #endregion
    }
}
