/*
 * Lets the user pick an RCM template by running a saved query in an embedded result grid, then
 * returns the entity key of the chosen row. Callers set User, NodeFamily and AnalysisType before
 * showing the dialog. OnLoad fills in the header texts, reads the saved query path for the
 * analysis type from the user's RCM preferences, and opens that query with the family ID as its
 * parameter. Grid query events turn the OK button on and off. After the dialog closes, the caller
 * reads SelectedEntity.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Common.Exception.UI;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Core.Configuration;
using Beldavia.Core.Metadata;
using Beldavia.Core.Preferences;
using Beldavia.Core.Query;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.TransactionManager;
using Beldavia.Core.TransactionManager.Save;

using Beldavia.Registry.Grids.Common;

using Beldavia.RCM.UI.Common;
using Beldavia.RCM.UI.Analysis;
using Beldavia.RCM.Client;

namespace Beldavia.RCM.UI.Controls
{
	/// <summary>
	/// Dialog that shows an embedded E2EE query..
	/// </summary>
	public class TemplateSelectionForm : BeldaviaForm
	{
		/// <summary>
		/// Name of the preference group that is loaded; it is also the group key used to index the
		/// returned collection.
		/// </summary>
		private const string RCM_PREFERENCES = "RCM_PREFERENCES";
		/// <summary>
		/// Format for the preference key. An analysis type whose name is Foo gives
		/// "Foo_TEMPLATE_QUERY_PATH", so each analysis type has its own saved query path.
		/// </summary>
		private const string TEMPLATE_QUERY_PATH = "{0}_TEMPLATE_QUERY_PATH";
		/// <summary>
		/// Column of the query result that holds the template's entity key, read by SelectedEntity.
		/// </summary>
		private const string TEMPLATE_ENTY_KEY = "[MI_RCMTMPLT].ENTY_KEY";

		/// <summary>
		/// Set through the public properties; OnLoad requires the family and the user to be
		/// non-null.
		/// </summary>
		private Beldavia.RCM.Client.AnalysisType _analysisType;
		private Beldavia.Core.Metadata.EntityFamily _family;
		private Beldavia.Core.Security.ApplicationUser.ApplicationUser _user;

		private System.ComponentModel.IContainer components = null;
		private Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader formHeader;
		private Beldavia.Registry.ResultGrid.ResultGridControl resultsGrid;
		private System.Windows.Forms.Panel panel1;
		private Beldavia.Common.Controls.UI.BeldaviaButton cancelButton;
		private Beldavia.Common.Controls.UI.BeldaviaButton okButton;
		

		/// <summary>
		/// User object to pass into the Client architecture.
		/// </summary>
		public Beldavia.Core.Security.ApplicationUser.ApplicationUser User
		{
			get
			{
				return this._user;
			}
			set
			{
				this._user = value;
			}
		}
		/// <summary>
		/// Family object to pass into the Client archtecture.
		/// </summary>
		public Beldavia.Core.Metadata.EntityFamily NodeFamily
		{
			get
			{
				return this._family;
			}
			set
			{
				this._family = value;
			}
		}
		/// <summary>
		/// Analysis type to pass into the Client architecture.
		/// </summary>
		public Beldavia.RCM.Client.AnalysisType AnalysisType
		{
			get
			{
				return this._analysisType;
			}
			set
			{
				this._analysisType = value;
			}
		}

		private System.Windows.Forms.ImageList imageList1;

		/// <summary>
		/// Ctor.
		/// </summary>
		public TemplateSelectionForm()
		{
			InitializeComponent();

			this.resultsGrid.PrintFooter = Beldavia.RCM.UI.Properties.Resources.DELETE_ACTION_DELETE_TXT;
			this.resultsGrid.PrintHeader = Beldavia.RCM.UI.Properties.Resources.DELETE_ACTION_DELETE_TXT;
			this.resultsGrid.CommandText = Beldavia.RCM.UI.Properties.Resources.DELETE_ACTION_DELETE_TXT;

            // These grid query events drive the OK button state and the error reporting.
            this.resultsGrid.QueryError += new QueryErrorEventHandler(this.resultGrid_QueryError);
            this.resultsGrid.QueryFinished += new EventHandler(this.resultGrid_QueryFinished);
            this.resultsGrid.QueryStarted += new EventHandler(this.resultGrid_QueryStarted);
            this.resultsGrid.QueryStopped += new EventHandler(this.resultGrid_QueryStopped);
            // Shows the grid's search panel above the results.
            this.resultsGrid.TopPanelState = Beldavia.Registry.ResultGrid.TopPanelStates.SearchPanel;
		}

		/// <summary>
		/// Gets he entity key of the currently selected row.
		/// </summary>
		public long SelectedEntity
		{
			get
			{
				// Multi-select is turned off in InitializeComponent, and only the first selected
				// row is read. A selected row whose ENTY_KEY is 42 yields 42; no selection yields
				// 0.
				Beldavia.Core.DataManager.RowsetRow[] rows = this.resultsGrid.GetSelectedRowsets();
                if (rows.Length > 0)
                {
                    return Convert.ToInt64(rows[0].GetValue(TEMPLATE_ENTY_KEY));
                }
				return 0;
			}
		}

		/// <summary>
		/// Raises the Load event of the form.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			//Ensure that the entity type has been set.
			if (this._family == null)
			{
				// This is thrown after base.OnLoad, so any Load handlers have already run when a
				// missing property stops the form.
				throw new System.InvalidOperationException("Need to set NodeFamily before showing the form");
			}
			if (this._user == null)
			{
				throw new System.InvalidOperationException("Need to set User before showing the form");
			}

			try 
			{
				// The header and helper texts set from the designer resources act as format
				// strings. The analysis type's name is used as a resource key to get its display
				// text, and the family caption fills in the header.
				this.formHeader.HelperText = string.Format(this.formHeader.HelperText, Beldavia.RCM.UI.Properties.Resources.ResourceManager.GetString(this._analysisType.ToString()));
				this.formHeader.HeaderText = string.Format(this.formHeader.HeaderText, this._family.Caption);

				//Get the query from the user prefs and show it!
				PreferenceManager manager = new PreferenceManager(this._user);

				PreferenceCollection prefs = null;
				string query = string.Empty;
				// Any failure here, such as a missing group or key, is swallowed. The query stays
				// empty, so the warning below is shown instead of the error dialog.
				try
				{
					prefs = manager.GetPreferences(RCM_PREFERENCES);

					Preference pref = prefs[RCM_PREFERENCES, string.Format(TEMPLATE_QUERY_PATH, this._analysisType.ToString())];
					query = pref.Value.ToString();
				}
				catch (Exception)
				{
					//Would normally nuke this exception, but we need to show a dialog warning the user
					//a query path has not been entered in the preferences.
				}
                if (query == string.Empty)
                {
                    BeldaviaMsgBox.Show(this, Beldavia.RCM.UI.Properties.Resources.NO_QUERY_FOUND_TEMPLATE, Beldavia.RCM.UI.Properties.Resources.NO_QUERY_FOUND_HEADER, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning);
                    // Returning here leaves the grid without a query, so QueryFinished never
                    // enables the OK button.
                    return;
                }

				this.resultsGrid.User = this._user;
                // The user is handed to the grid before the query is opened, and the family ID is
                // passed as the saved query's only parameter value.
                this.resultsGrid.OpenSavedQuery(query, new ArrayList() { this._family.ID });
			}
			catch (Exception ex)
			{
				// Errors from formatting the headers or opening the query end up here; the form
				// stays open after the dialog is closed.
				ErrorDialog dialog = new ErrorDialog();
				dialog.Exception = ex;
				dialog.ShowDialog(this);
			}
		}

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // OK starts disabled, so nothing can be confirmed before a query has finished.
            this.okButton.Enabled = false;
        }
        private void resultGrid_QueryFinished(object sender, EventArgs e)
        {
            // If the user then confirms with no row selected, SelectedEntity returns 0.
            this.okButton.Enabled = true;
        }

        private void resultGrid_QueryStarted(object sender, EventArgs e)
        {
            // OK is disabled while a query runs, so a result is not confirmed partway through a
            // query.
            this.okButton.Enabled = false;
        }

        private void resultGrid_QueryStopped(object sender, EventArgs e)
        {
        }

        private void resultGrid_NoRecordsReturned(object sender, EventArgs e)
        {
        }

        private void resultGrid_QueryError(object sender, Exception ex)
        {
            // Calls the no-records handler before reporting the exception in a modal error dialog
            // owned by this form.
            this.resultGrid_NoRecordsReturned(null, new EventArgs());
            ErrorDialog dialog = new ErrorDialog();
            dialog.Exception = ex;
            dialog.ShowDialog(this);
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// components owns the image list created in InitializeComponent, so disposing
					// it releases that list too.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateSelectionForm));
			this.formHeader = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
			this.resultsGrid = new Beldavia.Registry.ResultGrid.ResultGridControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cancelButton = new Beldavia.Common.Controls.UI.BeldaviaButton();
			this.okButton = new Beldavia.Common.Controls.UI.BeldaviaButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// formHeader
			// 
			resources.ApplyResources(this.formHeader, "formHeader");
			this.formHeader.Name = "formHeader";
			this.formHeader.OverrideBeldaviaStyle = true;
			this.formHeader.TabStop = false;
			// 
			// resultsGrid
			// 
			this.resultsGrid.AllowMultiSelect = false;
			resources.ApplyResources(this.resultsGrid, "resultsGrid");
			this.resultsGrid.Name = "resultsGrid";
			this.resultsGrid.OverrideBeldaviaStyle = false;
			this.resultsGrid.RowsetMode = Beldavia.Core.DataManager.RowsetMode.ROW_OBJECT_INDEPENDENT_ROWSET;
			this.resultsGrid.Url = null;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.cancelButton);
			this.panel1.Controls.Add(this.okButton);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.ForeColor = System.Drawing.Color.Black;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imageList1, "imageList1");
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// TemplateSelectionForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.resultsGrid);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.formHeader);
			this.Name = "TemplateSelectionForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        #endregion
    }
}
