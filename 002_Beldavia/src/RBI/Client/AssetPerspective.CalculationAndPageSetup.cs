using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraNavBar;
using DevExpress.Utils;


using Beldavia.Common.Exception.UI;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.Protocol;
using Beldavia.Core;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.StateManagement.Configuration;
using Beldavia.RBI.Common;
using Beldavia.Registry.Framework;
using Beldavia.Registry.AssociatedLinks;

namespace Beldavia.RBI.Client
{
	/// <summary>
	/// A Framework Window (form) that was designed to house a page.
	/// </summary>
	public partial class AssetPerspective : ChildFrameworkWindow
	{
		/// <summary>
		/// The Event Handler to be called when an item in the navigator bar is clicked.
		/// </summary>
		/// <param name="sender">Object that is raising the event.</param>
		/// <param name="e">Arguments associated with this event.</param>
		private void NavBarItemUpdateAnalysis_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			Cursor oldCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// Only an analysis whose EventType is "W" can push its values to the parent; any
				// other type just gets an information box.
				if (((Analysis)assetViewTree.FocusedNode.Tag).EventType == "W")
				{
					// Equipment item type and equipment ID of the parent and child analyses are
					// compared case-insensitively; a mismatch asks the user, and Yes, the default,
					// still updates the parent. Requires the parent node's Tag to be an Analysis.
					if (String.Compare(
						((DataRecord)((Analysis)assetViewTree.FocusedNode.ParentNode.Tag).Entity).Fields.FindItem("MI_CRITANAL_EQ_ITEM_TYPE_C").Value.ToString(),
						((DataRecord)((Analysis)assetViewTree.FocusedNode.Tag).Entity).Fields.FindItem("MI_CRITANAL_EQ_ITEM_TYPE_C").Value.ToString(), StringComparison.OrdinalIgnoreCase) != 0
						|| String.Compare(
						((DataRecord)((Analysis)assetViewTree.FocusedNode.ParentNode.Tag).Entity).Fields.FindItem("MI_CRITANAL_EQ_ID_C").Value.ToString(),
						((DataRecord)((Analysis)assetViewTree.FocusedNode.Tag).Entity).Fields.FindItem("MI_CRITANAL_EQ_ID_C").Value.ToString(), StringComparison.OrdinalIgnoreCase) != 0)
					{
						if (BeldaviaMsgBox.Show(this, Properties.Resources.CANNOT_UPDATE, Properties.Resources.INVALID_OPERATION, BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Warning, 0, BeldaviaMsgBoxButton.Yes) == BeldaviaMsgBoxButton.No)
						{
							return;
						}
					}

					((Analysis)assetViewTree.FocusedNode.Tag).UpdateParentAnalysis();
					((Analysis)assetViewTree.FocusedNode.ParentNode.Tag).Entity.ReloadEntityIfChanged();
					// The parent entity is reloaded before this message so the tree holds what
					// UpdateParentAnalysis wrote.
					BeldaviaMsgBox.Show(this, Properties.Resources.PARENT_UPDATED, Properties.Resources.UPDATE_ANALYSIS_INFO, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information);
				}
				else
				{
					BeldaviaMsgBox.Show(this, Properties.Resources.CANNOT_UPDATE, Properties.Resources.INVALID_OPERATION, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information);
				}
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// The Event Handler to be called when the collapse button was clicked.
		/// </summary>
		/// <param name="sender">Object that is raising the event.</param>
		/// <param name="e">Arguments associated with this event.</param>
		private void btnCollapse_Click(object sender, EventArgs e)
	    {
		    // The splitter position is saved before collapsing to 0 and restored on expand;
		    // _datasheetY is only meaningful after a collapse.
		    if (!this.collapsed)
		    {
			    this._datasheetY = this.splitterItem2.Y;
			    this.splitterItem2.Y = 0;
		    }
		    else
		    {
			    this.splitterItem2.Y = this._datasheetY;
		    }
		    this.collapsed = !this.collapsed;
			// Must follow the flag toggle, because SetToolTip reads collapsed.
			SetToolTip();
	    }

		private void SetToolTip()
		{
			// The tooltip and image describe what the next click will do: image 1 with "collapse"
			// while expanded, image 0 with "expand" while collapsed.
			if (!this.collapsed)
			{
				toolTipController1.SetToolTip(this.btnCollapse, Properties.Resources.COLLAPSE_DATASHEET);
				this.btnCollapse.ImageIndex = 1;
				return;
			}
			this.btnCollapse.ImageIndex = 0;
			toolTipController1.SetToolTip(this.btnCollapse, Properties.Resources.EXPAND_DATASHEET);
		}

		/// <summary>
		/// Shows the help topic that corresponds to the Help menu item that was clicked.
		/// </summary>
		/// <param name="clickedItem">The FrameworkMenuItems object that represents the Help menu item that was clicked.</param>
		/// <returns>Returns true if the event was handled, otherwise false.</returns>
		protected override bool MenuItemClicked(FrameworkMenuItems clickedItem)
		{
			// Menu items other than the two help items return false; if ShowHelp throws, the error
			// is shown and false is returned as well.
			bool eventHandled = false;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				switch (clickedItem)
				{
					case FrameworkMenuItems.HelpMenuItemUserGuide:
						Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Overview_of_Risk_Based_Inspection.htm");
						eventHandled = true;
						break;
					case FrameworkMenuItems.HelpMenuItemOnlineHelp:
						Utility.ShowHelp(this, HelpNavigator.Index, "RBI.chm::/Aspects_of_the_RBI_Asset_View_-__Asset_Record_ID__Page.htm");
						eventHandled = true;
						break;
				}
			}
			catch (Exception ex)
			{
				ErrorDialog dlg = null;

				dlg = new ErrorDialog();
				dlg.Exception = ex;
				dlg.ShowDialog(this);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
			return eventHandled;
		}

		/// <summary>
		/// Display the user guide for Asset View page if the F1 key is pressed.
		/// </summary>
		/// <param name="sender">The object that raised this event.</param>
		/// <param name="hlpevent">The arguments associated with this event.</param>
		private void AssetViewPage_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Aspects_of_the_RBI_Asset_View_-__Asset_Record_ID__Page.htm");
			hlpevent.Handled = true;
		}

		#region Init

		/// <summary>
		/// The Event Handler to be called when the 'View All Analysis' task link is clicked.
		/// </summary>
		/// <param name="sender">Object that is raising the event.</param>
		/// <param name="e">Arguments associated with this event.</param>
		private void ViewAllAnalysisItem_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			Cursor oldCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				BuildTree(true);
				EnableDisableNavBarTasks();
				// True means the tree shows all analyses, false only active ones.
				_currentView = true;
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// The Event Handler to be called when the 'View Active Analysis' task link is clicked.
		/// </summary>
		/// <param name="sender">Object that is raising the event.</param>
		/// <param name="e">Arguments associated with this event.</param>
		private void ViewActiveAnalysisItem_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			Cursor oldCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				BuildTree(false);
				EnableDisableNavBarTasks();
				_currentView = false;
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// The Event Handler to be called when the Calculation is to be done.
		/// </summary>
		/// <returns></returns>
		private void CalculateAnalysisItem_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			Cursor oldCursor = Cursor.Current;

			// Without a datasheet control the click does nothing.
			if (systemControl1.SystemDSControl != null)
			{
				#region Check if there are any unsaved changes

				// Unsaved datasheet changes are resolved first: Yes saves, No discards, Cancel
				// stops without calculating.
				if (systemControl1.SystemDSControl.DataRecord.IsDirty)
				{
					Entity entity = systemControl1.SystemDSControl.DataRecord as Entity;

					BeldaviaMsgBoxButton notSavedResponse = BeldaviaMsgBox.Show(this, Properties.Resources.ANALYSIS_NOT_SAVED, Properties.Resources.NOT_SAVED_HEADER, BeldaviaMsgBoxButtons.YesNoCancel, BeldaviaMsgBoxIcon.Information);
					switch (notSavedResponse)
					{
						// YES -> Save Changes
						case BeldaviaMsgBoxButton.Yes:
							Cursor.Current = Cursors.WaitCursor;
							SystemDSControl_OnSaveButtonClicked(null, null);
							// After saving, calculation continues only if the record's state ID is
							// still "MI_CREATED"; otherwise the click ends here with the wait
							// cursor still set.
							if (entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() != "MI_CREATED")
							{ return; }
							break;
						// NO -> Cancel Changes
						case BeldaviaMsgBoxButton.No:
							Cursor.Current = Cursors.WaitCursor;
							// After Undo, the state label is refreshed; that handler ignores its
							// arguments, so nulls are passed.
							entity.Undo();
							MenuOperations_ItemClicked(null, null);
							Cursor.Current = oldCursor;
							// Same state rule as the Yes path, checked after the undo.
							if (entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() != "MI_CREATED")
							{ return; }
							break;
						// CANCEL -> Don't do anything
						case BeldaviaMsgBoxButton.Cancel:
							return;
					}
				}

				#endregion

				// _resultForm is shared with the worker thread and the progress and message
				// handlers, and is set to null when the form closes.
				_resultForm = new ResultForm();
				// Cancel stays disabled until CalculateAnalysis finishes, success or failure, and
				// re-enables it.
				_resultForm.BtnCancel.Enabled = false;
				_resultForm.FormClosed += new FormClosedEventHandler(_resultForm_FormClosed);

				_resultForm.LblCurrentCalculation.Text = Properties.Resources.CALCULATION_STARTED;
				_resultForm.PBarCalculate.Minimum = 0;
				// ProgressBar throws if Value goes past Maximum, so every value from
				// UpdateProgress plus the final +1 in CalculateAnalysis must stay within 0..11;
				// for example, a last reported progress of 10 ends at 11.
				_resultForm.PBarCalculate.Maximum = 11;

				Analysis currentAnalysisRecord = (Analysis)assetViewTree.FocusedNode.Tag;

				// Handlers are attached before the worker starts so early events reach the dialog;
				// they are detached after ShowDialog returns, through the same focused node, which
				// the modal dialog keeps the user from changing.
				currentAnalysisRecord.UpdateProgress += new Analysis.UpdateProgressHandler(AssetPerspective_UpdateProgress);
				currentAnalysisRecord.CalcMessageShown += new Analysis.CalculationMessageShown(AssetPerspective_CalcMessageShown);

				Thread t = new Thread(new ThreadStart(CalculateAnalysis));
				// A new thread does not inherit the caller's cultures, so they are copied to keep
				// resource strings and number formats on the worker the same as on the UI thread.
				t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
				t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
				t.Name = "Calculate";
				t.Start();

				_resultForm.TextBoxCalculationResults.Text += Properties.Resources.ANALYSIS + " " + currentAnalysisRecord.Entity.ID;
				_resultForm.TextBoxCalculationResults.Text += Environment.NewLine;
				_resultForm.TextBoxCalculationResults.Text += "==================================";
				_resultForm.TextBoxCalculationResults.Text += Environment.NewLine;
				// Blocks until the user closes the dialog; afterwards the grids and datasheet are
				// reloaded to show the calculated values.
				_resultForm.ShowDialog();

				((Analysis)assetViewTree.FocusedNode.Tag).UpdateProgress -= new Analysis.UpdateProgressHandler(AssetPerspective_UpdateProgress);
				((Analysis)assetViewTree.FocusedNode.Tag).CalcMessageShown -= new Analysis.CalculationMessageShown(AssetPerspective_CalcMessageShown);

				// Both arguments are the type of the focused analysis.
				LoadGrids(((Analysis)assetViewTree.FocusedNode.Tag).GetType(), ((Analysis)assetViewTree.FocusedNode.Tag).GetType());

				LoadDataSheet(((EntityWrapper)assetViewTree.FocusedNode.Tag).Entity.Key);
			}
		}

		private void _resultForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			_resultForm = null;
		}

		/// <summary>
		/// The Event Handler to be called when the message is being streamed for calculations. 
		/// </summary>
		/// <returns></returns>
		private void AssetPerspective_CalcMessageShown(string message)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(delegate { AssetPerspective_CalcMessageShown(message); }));
				return;
			}
			_resultForm.TextBoxCalculationResults.Text += message;
			_resultForm.TextBoxCalculationResults.Text += Environment.NewLine;
		}

		/// <summary>
		/// The Event Handler to be called for the progress counter.
		/// </summary>
		/// <returns></returns>
		private void AssetPerspective_UpdateProgress(int progress)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(delegate { AssetPerspective_UpdateProgress(progress); }));
				return;
			}
			_resultForm.PBarCalculate.Value = progress;
		}

		/// <summary>
		/// This method will call the CalcEngine and calulate calculations for current analysis record.
		/// </summary>
		private void CalculateAnalysis()
		{
			// Success or failure, the label and text box are updated, Cancel is enabled and the
			// progress bar advances by one.
			try
			{
				((Analysis)assetViewTree.FocusedNode.Tag).Calculate(true);
				Invoke(new MethodInvoker(delegate
				{
					_resultForm.LblCurrentCalculation.Text = Properties.Resources.CALCULATION_COMPLETED;
				}));
			}
			catch (Exception ex)
			{
				Invoke(new MethodInvoker(delegate
				{
					_resultForm.TextBoxCalculationResults.Text += Properties.Resources.CALCULATION_FAILED + ":" + ex.Message;
					_resultForm.LblCurrentCalculation.Text = Properties.Resources.CALCULATION_FAILED;
				}));
			}
			Invoke(new MethodInvoker(delegate
			{
				_resultForm.BtnCancel.Enabled = true;
				_resultForm.PBarCalculate.Value += 1;
				_resultForm.TextBoxCalculationResults.SelectionLength = 1;
				_resultForm.TextBoxCalculationResults.SelectionLength = 0;
			}));
		}

		/// <summary>
		/// Initialize.
		/// </summary>
		private void Init()
		{
			_siteMap = new SiteMapEx();
			_siteMap.Dock = DockStyle.Top;
			_siteMap.Text = Properties.Resources.SiteMapText;
			_siteMap.Links.Clear();
			_siteMap.AddLink(Properties.Resources.RBI_String, "beldavia://RBICLIENT");
			string centerTitle = string.Format(Properties.Resources.GENERAL_LIST, Properties.Resources.COMPONENT);
			_siteMap.AddLink(centerTitle, "beldavia://RBICLIENT?Module=Component");
			_siteMap.AddLink(Properties.Resources.ASSET_VIEW, "beldavia://RBICLIENT?Module=ComponentScreen&EntityKeys");
			Controls.Add(_siteMap);

			// Must run before the DM grid is set up, because _riskAssessmentEnabled picks that
			// grid's preference name and default columns.
			LoadGlobalPref();

			this.systemControl1.SystemDSControl.OnSaveButtonClicked += new EventHandler(SystemDSControl_OnSaveButtonClicked);

			this._pdmCEGridPreferenceManager = new GridPreferenceManager(this.gridView1);
			this._pdmCEGridPreferenceManager.PreferenceCategory = AssetPerspective.PREFERENCE_CATEGORY;
			this._pdmCEGridPreferenceManager.PreferenceName = AssetPerspective.PREFERENCE_NAME_PDM;
			this._pdmCEGridPreferenceManager.DefaultVisibleFields.AddRange(new string[]
			{
				"MI_CRCOEVAL_FLAM_CONS_CAT_C",
				"MI_CRCOEVAL_TOX_CONS_CAT_C",
				"MI_CRCOEVAL_LOST_PROD_CAT_C",
				"MI_CRCOEVAL_ENV_CONS_CAT_C",
				"MI_CRCOEVAL_PROD_LK_CAT_C",
				"MI_PTDEMECH_DEG_MECH_C",
				"MI_PTDEMECH_DM_METH_C",
				"MI_PTDEMECH_METH_TP_C"
			});

			#region _dmGridPreferenceManager

			this._dmGridPreferenceManager = new GridPreferenceManager(this.gridView3);
			this._dmGridPreferenceManager.PreferenceCategory = AssetPerspective.PREFERENCE_CATEGORY;
			this._dmGridPreferenceManager.PreferenceName = AssetPerspective.PREFERENCE_NAME_DM;
			if (_riskAssessmentEnabled)
			{
				// The 10-column and 4-column layouts are stored under separate preference names,
				// so a layout saved in one mode is not applied in the other.
				this._dmGridPreferenceManager.PreferenceName = AssetPerspective.PREFERENCE_NAME_DM2;
				this._dmGridPreferenceManager.DefaultVisibleFields.AddRange(new string[]
				{
					"MI_DEGR_MECH_DEG_MECH_C",
					"MI_DEGR_MECH_PRO_OF_FAIL_C",
					"MI_DEGR_MECH_COF_C",
					"MI_DEGRMECH_INSPE_PRIOR_N",
					"MI_DEGRMECH_UNMIT_RISK_RANK_N",
					"MI_DEGRMECH_MITIG_RISK_RANK_N",
					"MI_DEGRMECH_UNMT_FIN_RSK_RNK_N",
					"MI_DEGRMECH_MIT_FIN_RSK_RANK_N",
					"MI_DEGRMECH_UNMIT_RISK_ALIAS_C",
					"MI_DEGRMECH_MIT_RISK_ALIAS_C"
				});
			}
			else
			{
				this._dmGridPreferenceManager.DefaultVisibleFields.AddRange(new string[]
				{
					"MI_DEGR_MECH_DEG_MECH_C",
					"MI_DEGR_MECH_PRO_OF_FAIL_C",
					"MI_DEGR_MECH_COF_C",
					"MI_DEGRMECH_INSPE_PRIOR_N"
				});
			}
			this._dmGridPreferenceManager.ConfiguringColumnStyle += new EventHandler<GridColumnEventArgs>(this._dmGridPreferenceManager_ConfiguringColumnStyle);

			#endregion


			this._dmeGridPreferenceManager = new GridPreferenceManager(this.gridView2);
			this._dmeGridPreferenceManager.PreferenceCategory = AssetPerspective.PREFERENCE_CATEGORY;
			this._dmeGridPreferenceManager.PreferenceName = AssetPerspective.PREFERENCE_NAME_DME;
			this._dmeGridPreferenceManager.DefaultVisibleFields.AddRange(new string[]{
				"MI_RBDEMEEV_DAM_MECH_C",
				"MI_RBDEMEEV_DF_N",
				"MI_RBDEMEEV_LIKE_CAT_C"});

			// Focus on the degradation mechanism grid's main view is routed to MainView_GotFocus.
			this.gridView3.GridControl.MainView.GotFocus += new EventHandler(this.MainView_GotFocus);
		}

		private void LoadGlobalPref()
		{
			Beldavia.RBI.Common.GlobalPreferences globPrefs = new Beldavia.RBI.Common.GlobalPreferences(_user);

			_riskAssessmentEnabled = globPrefs.RiskAssessmentEnabled;
			_riskMitigationEnabled = globPrefs.RiskMitigationEnabled;
			_overrideCalculationEnabled = globPrefs.OverrideCalculationEnabled;
			_rbiToASMIntegrationEnabled = globPrefs.RBIASMIntegrationEnabled;
			btnUnMitigatedRisk.Enabled = _riskAssessmentEnabled;
			// The mitigated-risk button always starts disabled, whatever the preferences say.
			btnMitigatedRisk.Enabled = false;
		}

		#endregion

		#region Datasheet Methods

		/// <summary>
		/// Returns true at the first dirty field whose ID does not contain "MI_SM_STATE_", so a
		/// state change alone does not count; null fields are skipped and an empty field list gives
		/// false.
		/// </summary>
		private bool DatsheetFieldValueChanged()
		{
			bool changed = false;
			for (int i = 0, fieldCount = systemControl1.SystemDSControl.DataRecord.Fields.Count; i < fieldCount; i++)
			{
				if (systemControl1.SystemDSControl.DataRecord.Fields[i] != null)
				{
					if (systemControl1.SystemDSControl.DataRecord.Fields[i].IsDirty && !systemControl1.SystemDSControl.DataRecord.Fields[i].ID.Contains("MI_SM_STATE_"))
					{
						changed = true;
						break;
					}
				}
			}
			return changed;
		}

		/// <summary>
		/// Saves the datasheet and reloads the tree node and the related entities.
		/// </summary>
		private void SystemDSControl_OnSaveButtonClicked(object sender, EventArgs e)
		{
			// Order matters: save, reload the entity, relabel the node with its possibly changed
			// ID, update level-2 records, reload related tree entities, then refresh the nav bar
			// tasks that depend on them.
			systemControl1.SystemDSControl.OnSaveClicked();
			Entity entity = systemControl1.SystemDSControl.DataRecord as Entity;
			entity.ReloadEntityIfChanged();
			assetViewTree.FocusedNode.SetValue(0, entity.ID);
			if (assetViewTree.FocusedNode.Level == 2)
			{
				Entity entity1 = (Entity)systemControl1.SystemDSControl.DataRecord;
				entity1.Update();
			}
			RefreshEntities();
			((EntityWrapper)assetViewTree.FocusedNode.Tag).Entity.ReloadEntityIfChanged();
			EnableDisableNavBarTasks();
		}

		#endregion

		#region Misc Methods

		/// <summary>This method will re-load the tree</summary>
		private void RefreshEntities()
		{
			TreeListNode assetNode = null;
			// Level 2 is a child and level 3 a grandchild of the asset node; any other level
			// returns without reloading anything.
			if (assetViewTree.FocusedNode.Level == 2)// child node
				assetNode = assetViewTree.FocusedNode.ParentNode;
			else if (assetViewTree.FocusedNode.Level == 3)// grandchild node
				assetNode = assetViewTree.FocusedNode.ParentNode.ParentNode;
			if (assetNode == null)
			{ return; }
			// Only the asset node's children and grandchildren are reloaded, two levels deep.
			for (int j = 0; j < assetNode.Nodes.Count; j++)
			{
				((EntityWrapper)assetNode.Nodes[j].Tag).Entity.ReloadEntityIfChanged();
				for (int i = 0; i < assetNode.Nodes[j].Nodes.Count; i++)
				{
					((EntityWrapper)assetNode.Nodes[j].Nodes[i].Tag).Entity.ReloadEntityIfChanged();
				}
			}
		}

		/// <summary>
		/// Constructs the context menu.
		/// </summary>
		/// <param name="user">ApplicationUser object.</param>
		/// <param name="dataRecord">Entity object.</param>
		/// <param name="handler">EventHander object.</param>
		/// <param name="parentMenuName">Context menu tab name.</param>
		/// <param name="linkMenu">ContextMenu object.</param>
		public static void ConstructContextMenu(ApplicationUser user, DataRecord dataRecord, EventHandler handler, string parentMenuName, ref ContextMenu linkMenu)
		{
			ConstructMenu.ConstructContextMenu(user, dataRecord, handler, parentMenuName, ref linkMenu);
		}

		private void ParsePageUrl(BeldaviaUri uri)
		{
			//RBI Datasheet RecordID -> convert to entity key -> look for HSR BI Cmp relationship -> get the inspection under it, add it to the gridview
			long[] entityKeys = parseEntityKeys(uri);

			// For each key, HSR BI component predecessors are collected, skipping the
			// "MI_RBiSYS00" family; assets are matched by entity ID, so one asset linked from
			// several keys is added once, and existing _assets entries are kept.
			for (int i = 0; i < entityKeys.Length; i++)
			{
				Entity entity = Entity.ExistingEntity(_session, entityKeys[i]);
				entity.LoadPredecessorRelationships();
				RelationshipCollection results = entity.PredecessorRelationships.Find(RelationshipProperty.FamilyID, "MIR_HSRBICMP");
				for (int j = 0; j < results.Count; j++)
				{
					if (results[j].Predecessor.Family.ID != "MI_RBiSYS00") //System
					{
						Asset assetTemp = EntityWrapper.WrapEntity<Asset>(results[j].Predecessor);
						if (!_assets.Exists(asset => asset.Entity.ID == assetTemp.Entity.ID))
						{
							_assets.Add(assetTemp);
						}
						
					}
				}
			}
		}

		private void LoadDataSheet(long EntyKey)
		{
			// This loads through the application context's current user, not _session as
			// ParsePageUrl does.
			Entity entity = Entity.ExistingEntity(BeldaviaApplicationContext.Current.User, EntyKey);
			entity.ReloadEntityIfChanged();
			systemControl1.SystemDSControl.Initialize(entity);
			systemControl1.SystemDSControl.Visible = true;
			systemControl1.SystemDSControl.Refresh();
		}


		/// <summary>
		/// Refreshes 'StateID' label after the save operation or refresh operation earlier performed.
		/// </summary>
		/// <param name="sender">An Object containing value of object that has raised the event.</param>
		/// <param name="e">An EventArgs object that contains the event data.</param>
		private void MenuOperations_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			labelStateID.Text = Properties.Resources.STATE + ": " + GetStateCaption((EntityFamily)systemControl1.SystemDSControl.DataRecord.Family, systemControl1.SystemDSControl.DataRecord.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString());
		}

		/// <summary>
		/// This function returns caption for state mentioned by 'stateId' for the entity
		/// mentioned by 'entityFamily'.
		/// </summary>
		/// <param name="entityFamily">EntityFamily object.</param>
		/// <param name="stateId">An string containing state id.</param>
		/// <returns>An string containing caption.</returns>
		private string GetStateCaption(EntityFamily entityFamily, string stateId)
		{
			State state = entityFamily.StateConfiguration.States.FindItem(stateId);
			return state.Caption;
		}

		#endregion
	}
}
