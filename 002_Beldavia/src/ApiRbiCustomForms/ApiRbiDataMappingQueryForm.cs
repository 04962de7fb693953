/*
 * A Windows Forms user control that edits records of the "MI_MPPG_QRY" family, laying out several
 * bound FieldControls and two "..." buttons. DisplayRecord keeps the record, if it is an Entity,
 * and attaches it to every FieldControl child, each of which finds its own data by its FieldID.
 * The two button handlers read that stored record, open a catalog dialog that only offers single
 * query items, and write the chosen item's path back into the Source Query or Target Update Query
 * field. Both buttons do nothing until DisplayRecord has been given an Entity.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using Beldavia.Common.Exception.UI;
using Beldavia.Core.DataManager;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.Core.Catalog;
using Beldavia.Core.Catalog.DataClasses;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Registry.Catalog.Control;
using Beldavia.Registry.Catalog.DataClasses;
using Beldavia.Registry.Datasheet.UI;



namespace ApiRbiCustomForms
{
   /// <summary>
   /// Summary description for ApiRbiDataMappingQueryForm.
   /// </summary>
   public class ApiRbiDataMappingQueryForm : System.Windows.Forms.UserControl,IBeldaviaDatasheetControl
   {
      private FieldControl fctlQuery;
      private FieldControl fctlFamily;
      
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      #region Private members

      private Datasheet _dataSheet = null;
      private Entity _record = null;

        /// <summary>
        /// The family this control reports to the framework through FamiliesSupported; the FieldIDs
        /// of the controls below all share its prefix.
        /// </summary>
        private static readonly string[] _familiesSupported =
      {
         "MI_MPPG_QRY"
      };
      #endregion

      private System.Windows.Forms.Button buttonCatalog;
      private FieldControl fctrlTargetType;
      private FieldControl fctrlTargetQuery;
      private Button buttonUpdateCatalog;
      private FieldControl fclID;

      #region Constructors

      /// <summary>
      /// Constructor required by IBeldaviaDatasheetControl.
      /// </summary>
      public ApiRbiDataMappingQueryForm()
      {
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


      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
            this.fctlQuery = new Beldavia.Registry.Datasheet.UI.FieldControl();
            this.fctlFamily = new Beldavia.Registry.Datasheet.UI.FieldControl();
            this.buttonCatalog = new System.Windows.Forms.Button();
            this.fctrlTargetType = new Beldavia.Registry.Datasheet.UI.FieldControl();
            this.fctrlTargetQuery = new Beldavia.Registry.Datasheet.UI.FieldControl();
            this.buttonUpdateCatalog = new System.Windows.Forms.Button();
            this.fclID = new Beldavia.Registry.Datasheet.UI.FieldControl();
            this.SuspendLayout();
            // 
            // fctlQuery
            // 
            this.fctlQuery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fctlQuery.BackColor = System.Drawing.Color.Transparent;
            this.fctlQuery.CaptionWidth = 168;
            this.fctlQuery.DesignerLabel = "Source Query";
            this.fctlQuery.FieldID = "MI_MPPG_QRY_QUERY_C";
            this.fctlQuery.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.fctlQuery.Location = new System.Drawing.Point(8, 30);
            this.fctlQuery.Name = "fctlQuery";
            this.fctlQuery.OverrideBeldaviaStyle = false;
            this.fctlQuery.Size = new System.Drawing.Size(312, 24);
            this.fctlQuery.TabIndex = 0;
            // 
            // fctlFamily
            // 
            this.fctlFamily.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fctlFamily.BackColor = System.Drawing.Color.Transparent;
            this.fctlFamily.CaptionWidth = 168;
            this.fctlFamily.DesignerLabel = "Target Entity Family";
            this.fctlFamily.FieldID = "MI_MPPG_QRY_TARGT_ENTTY_FMLY_C";
            this.fctlFamily.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.fctlFamily.Location = new System.Drawing.Point(8, 78);
            this.fctlFamily.Name = "fctlFamily";
            this.fctlFamily.OverrideBeldaviaStyle = false;
            this.fctlFamily.Size = new System.Drawing.Size(344, 24);
            this.fctlFamily.TabIndex = 2;
            // 
            // buttonCatalog
            // 
            this.buttonCatalog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCatalog.Location = new System.Drawing.Point(320, 30);
            this.buttonCatalog.Name = "buttonCatalog";
            this.buttonCatalog.Size = new System.Drawing.Size(32, 24);
            this.buttonCatalog.TabIndex = 1;
            this.buttonCatalog.Text = "...";
            this.buttonCatalog.Click += new System.EventHandler(this.buttonCatalog_Click);
            // 
            // fctrlTargetType
            // 
            this.fctrlTargetType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fctrlTargetType.BackColor = System.Drawing.Color.Transparent;
            this.fctrlTargetType.CaptionWidth = 168;
            this.fctrlTargetType.DesignerLabel = "Target Type";
            this.fctrlTargetType.FieldID = "MI_MPPG_QRY_TARGE_TYPE_C";
            this.fctrlTargetType.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.fctrlTargetType.Location = new System.Drawing.Point(8, 54);
            this.fctrlTargetType.Name = "fctrlTargetType";
            this.fctrlTargetType.OverrideBeldaviaStyle = false;
            this.fctrlTargetType.Size = new System.Drawing.Size(344, 24);
            this.fctrlTargetType.TabIndex = 4;
            // 
            // fctrlTargetQuery
            // 
            this.fctrlTargetQuery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fctrlTargetQuery.BackColor = System.Drawing.Color.Transparent;
            this.fctrlTargetQuery.CaptionWidth = 168;
            this.fctrlTargetQuery.DesignerLabel = "Target Update Query";
            this.fctrlTargetQuery.FieldID = "MI_MPPG_QRY_TAR_UPDAT_QUERY_C";
            this.fctrlTargetQuery.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.fctrlTargetQuery.Location = new System.Drawing.Point(8, 102);
            this.fctrlTargetQuery.Name = "fctrlTargetQuery";
            this.fctrlTargetQuery.OverrideBeldaviaStyle = false;
            this.fctrlTargetQuery.Size = new System.Drawing.Size(312, 24);
            this.fctrlTargetQuery.TabIndex = 5;
            // 
            // buttonUpdateCatalog
            // 
            this.buttonUpdateCatalog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUpdateCatalog.Location = new System.Drawing.Point(320, 102);
            this.buttonUpdateCatalog.Name = "buttonUpdateCatalog";
            this.buttonUpdateCatalog.Size = new System.Drawing.Size(32, 24);
            this.buttonUpdateCatalog.TabIndex = 6;
            this.buttonUpdateCatalog.Text = "...";
            this.buttonUpdateCatalog.Click += new System.EventHandler(this.buttonUpdateCatalog_Click);
            // 
            // fclID
            // 
            this.fclID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fclID.BackColor = System.Drawing.Color.Transparent;
            this.fclID.CaptionWidth = 168;
            this.fclID.DesignerLabel = "Query ID";
            this.fclID.FieldID = "MI_MPPG_QRY_ID_C";
            this.fclID.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.fclID.Location = new System.Drawing.Point(8, 6);
            this.fclID.Name = "fclID";
            this.fclID.OverrideBeldaviaStyle = false;
            this.fclID.Size = new System.Drawing.Size(344, 24);
            this.fclID.TabIndex = 7;
            // 
            // ApiRbiDataMappingQueryForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(212)), ((System.Byte)(215)));
            this.Controls.Add(this.fclID);
            this.Controls.Add(this.buttonUpdateCatalog);
            this.Controls.Add(this.fctrlTargetQuery);
            this.Controls.Add(this.fctrlTargetType);
            this.Controls.Add(this.buttonCatalog);
            this.Controls.Add(this.fctlQuery);
            this.Controls.Add(this.fctlFamily);
            this.Name = "ApiRbiDataMappingQueryForm";
            this.Size = new System.Drawing.Size(360, 152);
            this.ResumeLayout(false);

      }
      #endregion

      #region IBeldaviaDatasheetControl Members

      /// <summary>
      /// Enables/disables all of the editing capabilities of the form.
      /// </summary>
      public bool DatasheetEnabled
      {
         get { return true; }
         set
         {
         }
      }

      /// <summary>
      /// Gets a list of Families supported by this Datasheet. This can be used to turn on menu items and tool bar items.
      /// </summary>
      public string[] FamiliesSupported
      {
         get { return _familiesSupported; }
      }

      /// <summary>
      /// Gets a flag indicating if we are able to show a "View in Explorer" link.
      /// </summary>
      public bool CanShowExplorer
      {
         get { return true; }
      }

      /// <summary>
      /// Gets the rendering information for this.
      /// </summary>
      public Datasheet RenderingInfoDatasheet
      {
         get { return _dataSheet; }
      }

      /// <summary>
      /// Displays the specified record. This record could be a New (blank) record or an existing record.
      /// 
      /// This interface method implementation creates and attaches a DataHelper class to the record and updates the state of the fields.
      /// </summary>
      public void DisplayRecord(DataRecord record, Datasheet sheet)
      {
         // store the record
         _record = record as Entity;    // record could not be cast.
         // A record that is not an Entity leaves _record null, which also disables both catalog
         // buttons, and leaves _dataSheet at its previous value.
         if (_record == null) return;

         // display the record
         SuspendLayout();
         // Loop through each FieldControl in the ExplorerContent Collection
         foreach (Control ctrl in Controls)
         {
            // Each Attach is guarded separately, so one field that fails to bind does not stop the
            // others from being attached.
            try
            {
               // If the control is a field control
               if (ctrl is FieldControl)
               {
                  // Attach the record to the field control.
                  ((FieldControl)ctrl).Attach(_record);
               }
            }
            catch (System.Exception e)
            {
               ErrorDialog.ShowException(this, e);
               // The failing field is hidden after the error is shown, so it cannot be edited
               // while it is unbound.
               ctrl.Visible = false;
            }
         }
         // Passing false resumes layout without forcing an immediate layout pass.
         ResumeLayout(false);
         // store the rendering info
         _dataSheet = sheet;
      }

      /// <summary>
      /// Validates the currently focused control.
      /// </summary>
      public bool ValidateCurrentCell()
      {
         // grab the focused field control
         FieldControl focusedControl = ActiveControl as FieldControl;

         // When the focus is on a non-field control, such as one of the buttons, there is nothing
         // to validate and the check passes.
         if (focusedControl == null)
         {
            return true;
         }

         // return validation result
         return focusedControl.Validate();
      }

      /// <summary>
      /// Prints the datasheet.
      /// </summary>
      public void Print()
      {
      }

      /// <summary>
      /// Gets the description of the form.
      /// </summary>
      public string FormDescription
      {
         get { return "Custom form for Data Mapping Query family."; }
      }
      #endregion


      #region IBeldaviaDatasheetControl Members


          public void RefreshRecord()
          {
              
          }

          #endregion


          private void buttonCatalog_Click(object sender, EventArgs e)
          {
              if (_record == null) return;
              var m = new CatalogManager(_record.ApplicationUser);
              CatalogDialogForm cdf = new CatalogDialogForm();
              cdf.Initialize(_record.ApplicationUser, m);


              cdf.CatalogItemTypes = new CatalogItemType[] { CatalogItemType.Query };
              cdf.CatalogItemType = CatalogItemType.Query;
              cdf.SetActionType = ActionType.Single;

              // The Source Query field's value is read from the record by the control's FieldID,
              // not from the control itself.
              DataField f = _record.Fields[fctlQuery.FieldID];

              // The current value is treated as a catalog path, so the dialog opens in the
              // matching folder; when no folder matches, the dialog keeps its own starting folder.
              Folder folder = m.FindFolderByPath(f.Value.ToString());
              if (folder != null) cdf.Folder = folder;

              cdf.Title = "Query";

              // Cancelling the dialog, or confirming with no item selected, leaves the field value
              // unchanged.
              if (cdf.ShowDialog() == DialogResult.OK)
              {
                  if (cdf.CatalogItem != null)
                  {
                      // Writing to the DataField updates the record, which the attached
                      // FieldControl displays.
                      f.Value = cdf.CatalogItem.Path;
                  }
              }
              
          }

          /// <summary>
          /// Works like buttonCatalog_Click, but reads and writes the Target Update Query field.
          /// </summary>
          private void buttonUpdateCatalog_Click(object sender, EventArgs e)
          {
              if (_record == null) return;
              var m = new CatalogManager(_record.ApplicationUser);
              CatalogDialogForm cdf = new CatalogDialogForm();
              cdf.Initialize(_record.ApplicationUser, m);


              cdf.CatalogItemTypes = new CatalogItemType[] { CatalogItemType.Query };
              cdf.CatalogItemType = CatalogItemType.Query;
              cdf.SetActionType = ActionType.Single;

              // The field comes from fctrlTargetQuery's FieldID, so the chosen path lands in the
              // target update query and not the source query.
              DataField f = _record.Fields[fctrlTargetQuery.FieldID];

              Folder folder = m.FindFolderByPath(f.Value.ToString());
              if (folder != null) cdf.Folder = folder;

              cdf.Title = "Query";

              if (cdf.ShowDialog() == DialogResult.OK)
              {
                  if (cdf.CatalogItem != null)
                  {
                      f.Value = cdf.CatalogItem.Path;
                  }
              }
          }
   }
}
