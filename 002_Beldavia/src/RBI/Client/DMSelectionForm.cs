/*
 * Shows a grid of an analysis's degradation mechanisms, each with a SELECTED check column that
 * starts true, and returns the mechanisms still checked. The caller calls ShowDMs before showing
 * the dialog and GetSelectedDM after it closes. ShowDMs rebuilds the backing DataTable, binds it
 * and applies the saved grid layout. Only the SELECTED column is editable. Both buttons save the
 * layout under a fixed preference category and name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using Beldavia.Common.Controls.UI;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Core.DataManager;
using Beldavia.Core.TableManager;
using Beldavia.RBI.Common;

namespace Beldavia.RBI.Client
{
    public class DMSelectionForm : BeldaviaForm
    {
        #region CONSTANTS
        private const string PREFERENCE_CATEGORY = "RBI Grid Preference";
        private const string PREFERENCE_NAME_DM = "DM Selection Grid";
        #endregion

        #region private objects

        private DataTable _dmDatatable = new DataTable();
        GridPreferenceManager _dmGridPreferenceManager;
        EntitySession _session;

        #endregion

        #region Constructor

        public DMSelectionForm(EntitySession session)
        {
            InitializeComponent();

            BeldaviaStyles.EstablishBeldaviaGridStyles(this.DMgridControl);
            this._dmGridPreferenceManager = new GridPreferenceManager(this.DMgridView);
            this._dmGridPreferenceManager.PreferenceCategory = PREFERENCE_CATEGORY;
            this._dmGridPreferenceManager.PreferenceName = PREFERENCE_NAME_DM;
            // Registers these two columns as the manager's default visible fields, next to the
            // fixed preference category and name.
            this._dmGridPreferenceManager.DefaultVisibleFields.AddRange(new[] { "MI_DEGR_MECH_DEG_MECH_C", "SELECTED" });
            this._session = session;

        }

        #endregion

        #region private methods

        public void ShowDMs(Analysis analysis)
        {
            // The table must be rebuilt before binding, because LoadDMGrid replaces _dmDatatable
            // with a new instance.
            LoadDMGrid(analysis);
            this.DMgridControl.DataSource = _dmDatatable;
            try
            {
                // Any exception from loading the saved layout is swallowed, so the grid still
                // shows with whatever columns the binding produced.
                _dmGridPreferenceManager.LoadPreference();
            }
            catch { ; }

            // Runs after the layout load so that the edit flags apply to the columns that are
            // actually present.
            this.EnableDisableDMColumns();
            this.DMgridView.RefreshData();
            this.DMgridControl.Refresh();

        }

        /// <summary>
        /// Enables and disable the Table cell in Selection grid 
        /// </summary>
        private void EnableDisableDMColumns()
        {
            for (int i = 0; i < this.DMgridView.Columns.Count; i++)
            {
                GridColumn col = this.DMgridView.Columns[i];
                if (col.FieldName == "SELECTED")
                {
                    col.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    col.OptionsColumn.AllowEdit = false;
                }
            }
        }
        
        /// <summary>
        /// Event to enable the editor only for SELECTED column in grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DMgridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.FocusedColumn.FieldName == "SELECTED")
            {
                // Other columns are already blocked by AllowEdit false; this handler only clears
                // Cancel for SELECTED.
                e.Cancel = false;
            }
        }
        
        /// <summary>
        /// Load the Degradation Table in the Selection form(DataTable). 
        /// </summary>
        /// <param name="analysis"></param>
        private void LoadDMGrid(Analysis analysis)
        {

            // Clears the previous table's columns, then swaps in a fresh table whose columns come
            // from Utility.CreateColumns for the given family ID.
            _dmDatatable.Columns.Clear();
            this._dmDatatable = Utility.CreateColumns("MI_RBDEMECH", _session.User);
            DataColumn dtSelected = new DataColumn("SELECTED");
            dtSelected.Caption = Properties.Resources.SELECTED;
            dtSelected.DataType = typeof(bool);
            // Every row starts checked, so an analysis with three mechanisms shows three selected
            // rows until the user clears some.
            dtSelected.DefaultValue = true;
            this._dmDatatable.Columns.Add(dtSelected);

            for (int i = 0; i < analysis.DegradationMechanisms.Count; i++)
            {
                DataRow newRow = this._dmDatatable.NewRow();
                for (int index = 0; index < analysis.DegradationMechanisms[i].Entity.Fields.Count; index++)
                {
                    // Each field ID is used as a column name, so every field must have a matching
                    // column, or the DataRow indexer throws.
                    newRow[analysis.DegradationMechanisms[i].Entity.Fields[index].ID] = analysis.DegradationMechanisms[i].Entity.Fields[index].Value;
                }
                // ENTY_KEY is the only link GetSelectedDM uses to reload each mechanism, so this
                // column must exist in the created table.
                newRow["ENTY_KEY"] = analysis.DegradationMechanisms[i].Entity.Key;
                this._dmDatatable.Rows.Add(newRow);

            }
        }

        #endregion

        #region events

        private void OKButton_Click(object sender, System.EventArgs e)
        {
            _dmGridPreferenceManager.SavePreference();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            // Cancel saves the layout too, so column changes persist whichever button closes the
            // dialog.
            _dmGridPreferenceManager.SavePreference(); 
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Public methods and properties

        public List<DegradationMechanism> GetSelectedDM()
        {
            List<DegradationMechanism> _returnList = new List<DegradationMechanism>();
            if (_dmDatatable != null && _dmDatatable.Rows != null || _dmDatatable.Rows.Count > 0)
            {
                for (int i = 0; i < _dmDatatable.Rows.Count; i++)
                {

                    // Only checked rows are kept; each one is reloaded from the session by its
                    // entity key and wrapped, in grid row order, not from the objects passed to
                    // ShowDMs.
                    if (Convert.ToBoolean(_dmDatatable.Rows[i]["SELECTED"]) == true)
                    {
                        long EntyKey = Convert.ToInt64(_dmDatatable.Rows[i]["ENTY_KEY"]);
                        DegradationMechanism dm = Beldavia.Core.DataManager.ObjectModel.EntityWrapper.WrapEntity<DegradationMechanism>(Beldavia.Core.DataManager.Entity.ExistingEntity(_session, EntyKey));
                        _returnList.Add(dm);
                    }
                }
            }
            return _returnList;
        }

        #endregion

        #region Designer

        private IContainer components;
        private Panel panelDM;
        private BeldaviaButton cancelButton;
        private BeldaviaButton OKButton;
        private GridControl DMgridControl;
        private GridView DMgridView;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DMSelectionForm));
            this.panelDM = new Panel();
            this.DMgridControl = new GridControl();
            this.DMgridView = new GridView();
            this.cancelButton = new BeldaviaButton();
            this.OKButton = new BeldaviaButton();
            this.panelDM.SuspendLayout();
            ((ISupportInitialize)(this.DMgridControl)).BeginInit();
            ((ISupportInitialize)(this.DMgridView)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDM
            // 
            resources.ApplyResources(this.panelDM, "panelDM");
            this.panelDM.Controls.Add(this.DMgridControl);
            this.panelDM.Name = "panelDM";
            // 
            // DMgridControl
            // 
            resources.ApplyResources(this.DMgridControl, "DMgridControl");
            this.DMgridControl.LookAndFeel.SkinName = "Beldavia";
            this.DMgridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.DMgridControl.MainView = this.DMgridView;
            this.DMgridControl.Name = "DMgridControl";
            this.DMgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.DMgridView });
            // 
            // DMgridView
            // 
            this.DMgridView.GridControl = this.DMgridControl;
            this.DMgridView.Name = "DMgridView";
            this.DMgridView.ShowingEditor += new CancelEventHandler(this.DMgridView_ShowingEditor);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = Cursors.Hand;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Cursor = Cursors.Hand;
            this.OKButton.ForeColor = System.Drawing.Color.Black;
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // DMSelectionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.panelDM);
            this.Name = "DMSelectionForm";
            this.panelDM.ResumeLayout(false);
            ((ISupportInitialize)(this.DMgridControl)).EndInit();
            ((ISupportInitialize)(this.DMgridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
