/*
 * Fills the asset view's three RBI grids and moves an asset's degradation mechanisms into its
 * strategy. LoadDMGrid, LoadDMEGrid and LoadCEGrid each read the Analysis held in the focused tree
 * node's Tag. Each turns that analysis's child entities into one DataTable row apiece and binds it
 * to a grid. They then load the grid's saved layout and set captions and a hyperlink editor on the
 * first visible column. The ResettingGridStyle handlers apply those captions again when a layout
 * is reset. transitionToASM and its helpers find the matching failure risk, then create, remove or
 * mark it deleted according to its workflow state, and navigate to the strategy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Beldavia.Common.Exception.UI;
using Beldavia.Core.Internals;
using Beldavia.Registry.Framework;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Drawing.Imaging;
using Beldavia.RBI.Shell.StrategyManagementAddIn.Views;
using Beldavia.Core.Metadata;
using Beldavia.RBI.Common;
using Beldavia.RBI.Client.Properties;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Core;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.DataManager.WorkflowEngine;
using Beldavia.Core.DataManager.Securables;
using System.Windows.Forms.Integration;

namespace Beldavia.RBI.Client
{
	/// <summary>
	/// Asset View of RBI
	/// </summary>

	public partial class AssetPerspective : ChildFrameworkWindow
	{
		/// <summary>
		/// Each row holds one degradation mechanism evaluation's field values by field ID, plus
		/// ENTY_KEY, which the row-to-entity lookups read back. The focused node's Tag must be an
		/// Analysis; the casts throw otherwise.
		/// </summary>
		private void LoadDMEGrid()
		{
			this._dmeDatatable = Utility.CreateColumns("MI_RBDEMEEV", this._user);
			EntityFamily family = ((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).Entity).Family as EntityFamily;
			RelationshipDefinitionCollection successors = family.Successors;
			// Columns from each successor family reached through the MIR_HSRBIDME relationship,
			// with this analysis's family as predecessor, are added beside the base MI_RBDEMEEV
			// columns. This lets related fields be written into the same row.
			if (successors.Count > 0)
			{

				foreach (RelationshipDefinition rel in successors)
				{
					if (rel.RelationshipFamily.ID == "MIR_HSRBIDME" && rel.PredecessorFamily.ID == family.ID)
					{
						_dmeDatatable = AddColumns(rel.SuccessorFamily.ID, _dmeDatatable);
					}
				}
			}


			for (int i = 0; i < ((Analysis)this.assetViewTree.FocusedNode.Tag).DegredationMechanismEvalutions.Count; i++)
			{
				DataRow dr = this._dmeDatatable.NewRow();

				for (int j = 0; j < ((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegredationMechanismEvalutions[i].Entity).Fields.Count; j++)
				{
					dr[((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegredationMechanismEvalutions[i].Entity).Fields[j].ID] = ((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegredationMechanismEvalutions[i].Entity).Fields[j].Value;
				}
				dr["ENTY_KEY"] = ((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegredationMechanismEvalutions[i].Entity).Key;
				this._dmeDatatable.Rows.Add(dr);
			}
			#region DME Grid
			gridControl2.DataSource = this._dmeDatatable;
			// The saved layout can hold columns that the current table lacks, so the loop below
			// skips any column whose FieldName is not in the table rather than reading a caption
			// that is not there.
			this._dmeGridPreferenceManager.LoadPreference();
			gridControl2.Refresh();

			foreach (GridColumn col in this.gridView2.Columns)
			{
				if (!_dmeDatatable.Columns.Contains(col.FieldName))
				{
					continue;
				}
				col.Caption = _dmeDatatable.Columns[col.FieldName].Caption;
				// Whichever column is first in visible order gets the hyperlink editor, after the
				// preference has set column order.
				if (col.VisibleIndex == 0)
				{
					RepositoryItemHyperLinkEdit hl = new RepositoryItemHyperLinkEdit();
					col.ColumnEdit = hl;
				}
			}
			this.gridView2.BestFitColumns();
			this.gridView2.RefreshData();
			#endregion
		}

		/// <summary>
		/// Builds the consequence evaluation grid like LoadDMEGrid, using MI_CRCOEVAL columns and
		/// successors linked through MIR_HSCONEVA.
		/// </summary>
		private void LoadCEGrid()
		{
			this._ceDatatable = Utility.CreateColumns("MI_CRCOEVAL", this._user);
			EntityFamily family = ((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).Entity).Family as EntityFamily;
			RelationshipDefinitionCollection successors = family.Successors;
			if (successors.Count > 0)
			{

				foreach (RelationshipDefinition rel in successors)
				{
					if (rel.RelationshipFamily.ID == "MIR_HSCONEVA" && rel.PredecessorFamily.ID == family.ID)
					{
						_ceDatatable = AddColumns(rel.SuccessorFamily.ID, _ceDatatable);
					}
				}
			}
			for (int i = 0; i < ((Analysis)this.assetViewTree.FocusedNode.Tag).ConsequenceEvaluations.Count; i++)
			{
				DataRow dr = this._ceDatatable.NewRow();

				for (int j = 0; j < ((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).ConsequenceEvaluations[i].Entity).Fields.Count; j++)
				{
					dr[((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).ConsequenceEvaluations[i].Entity).Fields[j].ID] = ((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).ConsequenceEvaluations[i].Entity).Fields[j].Value;
				}
				dr["ENTY_KEY"] = ((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).ConsequenceEvaluations[i].Entity).Key;
				this._ceDatatable.Rows.Add(dr);
			}

				#region CE Grid
				this.gridControl1.DataSource = this._ceDatatable;
				// gridControl1 also shows the PDM table (see
				// _pdmCEGridPreferenceManager_ResettingGridStyle), so the preference name is set
				// to the CE layout before loading, not left at whatever the last load used.
				this._pdmCEGridPreferenceManager.PreferenceName = PREFERENCE_NAME_CE;
				this._pdmCEGridPreferenceManager.LoadPreference();
				this.gridControl1.Refresh();


				foreach (GridColumn col in this.gridView1.Columns)
				{
					col.Caption = _ceDatatable.Columns[col.FieldName].Caption;
					if (col.VisibleIndex == 0)
					{
						RepositoryItemHyperLinkEdit hl = new RepositoryItemHyperLinkEdit();
						col.ColumnEdit = hl;

					}
				}
					
				this.gridView1.BestFitColumns();
				this.gridView1.RefreshData();

				#endregion
		}

		/// <summary>
		/// Builds the degradation mechanism grid from MI_RBDEMEEV's sibling family MI_RBDEMECH,
		/// with no successor columns added.
		/// </summary>
		private void LoadDMGrid()
		{
			this._dmDatatable = Utility.CreateColumns("MI_RBDEMECH", this._user);
			for (int i = 0; i < ((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms.Count; i++)
			{
				DataRow dr = this._dmDatatable.NewRow();


				for (int j = 0; j < ((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms[i].Entity).Fields.Count; j++)
				{
					// These four risk fields are stored as their formatted display text. Every
					// other field keeps its raw value.
					if (((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms[i].Entity).Fields[j].ID == "MI_DEGRMECH_UNMIT_RISK_N" ||
						((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms[i].Entity).Fields[j].ID == "MI_DEGRMECH_UNMIT_FIN_RISK_N" ||
						((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms[i].Entity).Fields[j].ID == "MI_DEGRMECH_MITIG_FINAN_RISK_N" ||
						((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms[i].Entity).Fields[j].ID == "MI_DEGR_MECH_RSK_DEG_MECH_N")
					{
						dr[((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms[i].Entity).Fields[j].ID] = ((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms[i].Entity).Fields[j].GetFormattedFieldValue(((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms[i].Entity).Fields[j].Value);
					}
					else
						dr[((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms[i].Entity).Fields[j].ID] = ((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms[i].Entity).Fields[j].Value;
				}
				dr["ENTY_KEY"] = ((DataRecord)((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms[i].Entity).Key;
				this._dmDatatable.Rows.Add(dr);
			}
            // The button starts disabled, so an analysis with no mechanisms leaves it off.
            // Otherwise it is enabled only if risk assessment and risk mitigation are both enabled
            // and the first mechanism has at least one recommendation. Only that first mechanism's
            // recommendations are loaded and counted.
            btnMitigatedRisk.Enabled = false;
			if (((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms.Count > 0)
			{
				((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms[0].LoadRecommendations();
				this.btnMitigatedRisk.Enabled = this._riskAssessmentEnabled && this._riskMitigationEnabled &&
                    ((Analysis)this.assetViewTree.FocusedNode.Tag).DegradationMechanisms[0].Recommendations.Count > 0;
			}
			#region Degradation Mechanisms Grid
			gridControl3.DataSource = this._dmDatatable;

			this._dmGridPreferenceManager.LoadPreference();
			this.gridView3.RefreshData();

			// Runs after the data source is bound and the preference loaded, and before the final
			// Refresh.
			this.PopulateLevelNodes();

			gridControl3.Refresh();
			#endregion
		}

		/// <summary>
		/// Fires when the DM grid's layout is reset. It puts back captions from _dmDatatable and
		/// the hyperlink on the first visible column, because a reset leaves neither in place. The
		/// type is matched by its Name string, so any other node type is left untouched.
		/// </summary>
		private void _dmGridPreferenceManager_ResettingGridStyle(object sender, EventArgs e)
		{
			if (this.assetViewTree.FocusedNode.Tag.GetType().Name == "Analysis")
			{
				foreach (GridColumn col in this.gridView3.Columns)
				{
					col.Caption = this._dmDatatable.Columns[col.FieldName].Caption;
					if (col.VisibleIndex == 0)
					{
						RepositoryItemHyperLinkEdit hl = new RepositoryItemHyperLinkEdit();
						col.ColumnEdit = hl;
					}
				}
			}
		}
		/// <summary>
		/// Same reset handling for the DME grid, with the Contains check that LoadDMEGrid uses for
		/// columns the table lacks.
		/// </summary>
		private void _dmeGridPreferenceManager_ResettingGridStyle(object sender, EventArgs e)
		{
			if (this.assetViewTree.FocusedNode.Tag.GetType().Name == "Analysis")
			{
				foreach (GridColumn col in this.gridView2.Columns)
				{
					if (this._dmeDatatable.Columns.Contains(col.FieldName))
					{
						col.Caption = this._dmeDatatable.Columns[col.FieldName].Caption;
						if (col.VisibleIndex == 0)
						{
							RepositoryItemHyperLinkEdit hl = new RepositoryItemHyperLinkEdit();
							col.ColumnEdit = hl;
						}
					}
				}
			}
		}
		/// <summary>
		/// gridView1 is shared, so captions come from _pdmDatatable when the focused node is an
		/// RBIComponent and from _ceDatatable for any other node.
		/// </summary>
		private void _pdmCEGridPreferenceManager_ResettingGridStyle(object sender, EventArgs e)
		{
			if (this.assetViewTree.FocusedNode.Tag.GetType().Name == "RBIComponent")
			{
				foreach (GridColumn col in this.gridView1.Columns)
				{
					col.Caption = this._pdmDatatable.Columns[col.FieldName].Caption;
					if (col.VisibleIndex == 0)
					{
						RepositoryItemHyperLinkEdit hl = new RepositoryItemHyperLinkEdit();
						col.ColumnEdit = hl;
					}
				}
			}
			else
			{
				foreach (GridColumn col in this.gridView1.Columns)
				{
					col.Caption = this._ceDatatable.Columns[col.FieldName].Caption;
					if (col.VisibleIndex == 0)
					{
						RepositoryItemHyperLinkEdit hl = new RepositoryItemHyperLinkEdit();
						col.ColumnEdit = hl;
					}
				}
			}
		}

		/// <summary>
		/// Runs before the tree changes focus. With unsaved system data, the user chooses: Yes
		/// saves and moves on, No undoes the edits and moves on, and Cancel keeps the current node
		/// focused. With no unsaved data it still calls OnSaveClicked and reloads the entity if it
		/// changed on the server.
		/// </summary>
		private void assetViewTree_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
		{
			// The cursor is saved here and put back in finally, because the Yes and No branches
			// switch to a wait cursor and an exception may occur partway through.
			Cursor current = Cursor.Current;
			try
			{
				if (systemControl1.SystemDSControl != null)
				{
					if (systemControl1.SystemDSControl.DataRecord.IsDirty)
					{
						Entity entity = systemControl1.SystemDSControl.DataRecord as Entity;

						BeldaviaMsgBoxButton result2 = BeldaviaMsgBox.Show(this, Resources.NOT_SAVED,
							Resources.NOT_SAVED_HEADER, BeldaviaMsgBoxButtons.YesNoCancel, BeldaviaMsgBoxIcon.Warning);

						switch (result2)
						{
							case BeldaviaMsgBoxButton.Yes:
								Cursor.Current = Cursors.WaitCursor;
								this.SystemDSControl_OnSaveButtonClicked(null, null);
								e.CanFocus = true;
								break;
							case BeldaviaMsgBoxButton.No:
								Cursor.Current = Cursors.WaitCursor;
								entity.Undo();
								e.CanFocus = true;
								break;
							case BeldaviaMsgBoxButton.Cancel:
								e.CanFocus = false;
								break;
						}
					}
					else
					{
						systemControl1.SystemDSControl.OnSaveClicked();
                        Entity focusedNodeEntity = systemControl1.SystemDSControl.DataRecord as Entity;
                        focusedNodeEntity.ReloadEntityIfChanged();
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure while saving or undoing is shown in a dialog and not passed on.
				// Focus then changes according to whatever CanFocus already held.
				ErrorDialog.ShowException(this, ex);
			}
			finally
			{
				Cursor.Current = current;
			}
		}

        /// <summary>
        /// Returns the PDM for the first selected row of gridView1, or null when nothing is
        /// selected.
        /// </summary>
        public PotentialDegradationMechanism GetSelectedPDM()
        {
            if (gridView1.GetSelectedRows().Length == 0)
            {
                return null;
            }
            else
            {
                return GetSelectedPDM(gridView1.GetSelectedRows()[0]);
            }
        }

        public PotentialDegradationMechanism GetSelectedPDM(int rowHandle)
        {
            // A negative handle does not map to a data row, so null is returned. For a data row,
            // the ENTY_KEY column is read as Int64 and the existing entity with that key is
            // wrapped.
            if (rowHandle >= 0)
            {
                PotentialDegradationMechanism pdm = EntityWrapper.WrapEntity<PotentialDegradationMechanism>(Entity.ExistingEntity(this._session,
                Convert.ToInt64(((DataRowView)this.gridView1.GetRow(rowHandle)).Row["ENTY_KEY"])));
                return pdm;
            }

            return null;
        }
		#region Open ASM and Promote

		/// <summary>
		/// Opens the strategy for the focused asset only if a mapped failure risk already exists.
		/// Otherwise nothing happens. The cursor is restored before navigating.
		/// </summary>
		private void openASM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			Cursor current = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			IAssetMapping mapping = ((Asset)this.assetViewTree.FocusedNode.Tag).CreateAssetMapping();

			Entity failureRisk = null;
			failureRisk = mapping.FindExisting(this._user, ((Asset)this.assetViewTree.FocusedNode.Tag).Entity);
			Cursor.Current = current;
			if (failureRisk != null)
			{
				BeldaviaApplicationContext.Current.Navigate(String.Format(STRATEGY_MANAGEMENT_URL, failureRisk.Key));
			}
			
		}

        /// <summary>
        /// Takes an asset's mechanisms into its strategy. It returns silently when
        /// GetFinalizedDegradationMechanisms finds none. Every later action uses only the first
        /// mechanism in that list.
        /// </summary>
        public static void transitionToASM(Asset asset, bool riskAssessmentEnabled, bool riskMitigationEnabled)
        {
            bool currentAssetHasRecommendationsNotFinalized = false;

            List<DegradationMechanism> finalizedDMs =
                GetFinalizedDegradationMechanisms(ref currentAssetHasRecommendationsNotFinalized, asset);

            if (finalizedDMs.Count == 0)
            {
                return;
            }

            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            IAssetMapping mapping = asset.CreateAssetMapping();

            Entity failureRisk = null;
            failureRisk = mapping.FindExisting(asset.Entity.ApplicationUser, asset.Entity);

            // With no mapped failure risk, the user is asked whether to create one. On Yes, the
            // new entity is saved by Update before the mechanism is promoted into it, then the
            // strategy opens. On No, nothing changes.
            if (failureRisk == null)
            {
                BeldaviaMsgBoxButton result =
                    BeldaviaMsgBox.Show(string.Format(Resources.CREATE_STRATEGY_AUTOMATICALLY, asset.Entity.ID),
                                        Resources.CREATE_STRATEGY_AUTOMATICALLY_HEADER,
                                        BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Question);
                if (result == BeldaviaMsgBoxButton.Yes)
                {
                    failureRisk = mapping.MapToNew(asset.Entity.ApplicationUser, asset.Entity);
                    failureRisk.Update();
                    DegradationMechanism dm = finalizedDMs[0];
                    dm.PromoteAsNewFailureRisk(failureRisk, asset, riskAssessmentEnabled, riskMitigationEnabled);
                    BeldaviaApplicationContext.Current.Navigate(String.Format(STRATEGY_MANAGEMENT_URL, failureRisk.Key)); 
                }
            }
            else
            {
                // Quantitative strategies and master templates are refused before the state is
                // checked.
                if (asset.AssetStrategyIsQuantitative)
                {
                    BeldaviaMsgBox.Show(
                        string.Format(Resources.UNABLE_TO_PROMOTE_STRATEGY_QUANTITATIVE, asset.Entity.ID),
                        Resources.UNABLE_TO_PROMOTE_HEADER, BeldaviaMsgBoxButtons.OK,
                        BeldaviaMsgBoxIcon.Error);
                    return;
                }
                else if (asset.AssetStrategyIsMasterTemplate)
                {
                    BeldaviaMsgBox.Show(
                        string.Format(Resources.UNABLE_TO_PROMOTE_STRATEGY_MASTER_TEMPLATE, asset.Entity.ID),
                        Resources.UNABLE_TO_PROMOTE_HEADER, BeldaviaMsgBoxButtons.OK,
                        BeldaviaMsgBoxIcon.Error);
                    return;
                }
                else
                {
                    // The state is compared as its display text. A Draft risk is removed, while an
                    // Active or Modified risk is only marked deleted; either way the strategy
                    // opens. A Pending Review risk gets an error. Any other state does nothing.
                    if (failureRisk.StateManager.ActiveState.State.ToString() == "Draft")
                    {
                        DegradationMechanism dm = finalizedDMs[0];
                        dm.RemoveFailureRisk(failureRisk, asset, riskAssessmentEnabled, riskMitigationEnabled);
                        BeldaviaApplicationContext.Current.Navigate(String.Format(STRATEGY_MANAGEMENT_URL, failureRisk.Key)); 
                        return;
                    }
                    else if (failureRisk.StateManager.ActiveState.State.ToString() == "Active" || failureRisk.StateManager.ActiveState.State.ToString() == "Modified")
                    {
                        DegradationMechanism dm = finalizedDMs[0];
                        dm.MarkFailureRiskDeleted(failureRisk, asset, riskAssessmentEnabled, riskMitigationEnabled);
                        BeldaviaApplicationContext.Current.Navigate(String.Format(STRATEGY_MANAGEMENT_URL, failureRisk.Key)); 
                        return;
                    }
                    else if (failureRisk.StateManager.ActiveState.State.ToString() == "Pending Review")
                    {

                        BeldaviaMsgBox.Show(
                            string.Format(Resources.UNABLE_TO_PROMOTE, asset.Entity.ID),
                            Resources.UNABLE_TO_PROMOTE_HEADER, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Error);
                    }
                }
            }

        }

		/// <summary>
		/// Runs transitionToASM on the focused node, which must be an Asset. The two flags come
		/// from this window's fields.
		/// </summary>
		private void promoteToASM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			MetadataReader.CreateInstance(this._user);
			Updater newUpdater = new Updater(this._user);
			Asset asset = (Asset)this.assetViewTree.FocusedNode.Tag;
            transitionToASM(asset, 
                _riskAssessmentEnabled,
                _riskMitigationEnabled);
		}

		/// <summary>
		/// RBI has a 1 to 1 relationship with DM
		/// </summary>
		private List<Analysis> GetArchivedAnalyses(DegradationMechanism dm)
		{
			// Follows the first linked RBI analysis to its first component and collects every
			// analysis on that component whose state field is MI_ARCHIVED. Both links must return
			// at least one item for the index 0 reads to work.
			List<Analysis> archivedAnalyses = new List<Analysis>();
			dm.LoadAnalysis();
			dm.RBIAnalysis[0].LoadComponent();
			dm.RBIAnalysis[0].RBIComponent[0].LoadAnalysis();
			for (int i = 0; i < dm.RBIAnalysis[0].RBIComponent[0].Analyses.Count; i++)
			{
				Analysis analysisFromComp = dm.RBIAnalysis[0].RBIComponent[0].Analyses[i] as Analysis;
				if (analysisFromComp.Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_ARCHIVED")
				{
					archivedAnalyses.Add(analysisFromComp);
				}
			}
			return archivedAnalyses;
		}

		/// <summary>
		/// Gathers the recommendations of every analysis in state MI_UNDERDEVELOPMENT across the
		/// asset's components. Recommendations are loaded for every analysis, but only those under
		/// development are collected. Components and their analyses must already be loaded, as they
		/// are not loaded here.
		/// </summary>
		private List<Recommendation> GetSelectedRecommendations()
		{
			List<Recommendation> dms = new List<Recommendation>();
			Asset asset = this.assetViewTree.FocusedNode.Tag as Asset;
			for (int i = 0; i < asset.Components.Count; i++)
			{
				for (int j = 0; j < asset.Components[i].Analyses.Count; j++)
				{
					((Analysis)asset.Components[i].Analyses[j]).LoadRecommendations();
					if (asset.Components[i].Analyses[j].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_UNDERDEVELOPMENT")
					{
						for (int k = 0; k < ((Analysis)asset.Components[i].Analyses[j]).Recommendations.Count; k++)
						{
							dms.Add(((Analysis)asset.Components[i].Analyses[j]).Recommendations[k]);
						}

					}
				}
			}
			return dms;
		}

		/// <summary>
		/// Returns every degradation mechanism of each analysis in state MI_UNDERDEVELOPMENT,
		/// loading components, all analyses, mechanisms and recommendations on the way. The
		/// caller's flag is only ever set to true, never reset.
		/// </summary>
		public static List<DegradationMechanism> GetFinalizedDegradationMechanisms(ref bool recommendationNotFinalized, Asset currentAsset)
		{
			Asset asset = currentAsset;
			List<DegradationMechanism> dms = new List<DegradationMechanism>();
			asset.LoadComponents();
			for (int i = 0; i < asset.Components.Count; i++)
			{
				asset.Components[i].LoadAllAnalysis();
				for (int j = 0; j < asset.Components[i].AllAnalyses.Count; j++)
				{
					((Analysis)asset.Components[i].AllAnalyses[j]).LoadDegradationMechanisms();
					if (asset.Components[i].AllAnalyses[j].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_UNDERDEVELOPMENT")
					{
						for (int k = 0; k < asset.Components[i].AllAnalyses[j].DegradationMechanisms.Count; k++)
						{
							dms.Add(asset.Components[i].AllAnalyses[j].DegradationMechanisms[k]);
							asset.Components[i].AllAnalyses[j].DegradationMechanisms[k].LoadRecommendations();

							// Once the flag is true, the remaining mechanisms are not checked.
							// Both branches break after one pass, so only a mechanism's first
							// recommendation decides. For example, if its recommendation states
							// are MI_CREATED then something else, the flag becomes true. If the
							// order is reversed, this mechanism leaves the flag unchanged.
							if (recommendationNotFinalized == false)
							{
								for (int l = 0; l < asset.Components[i].AllAnalyses[j].DegradationMechanisms[k].Recommendations.Count; l++)
								{
									if (asset.Components[i].AllAnalyses[j].DegradationMechanisms[k].Recommendations[l].Entity.StateManager.ActiveState.State.ID == "MI_CREATED")
									{
										recommendationNotFinalized = true;
										break;
									}
									else
									{
										break;
									}
								}
							}
						}
					}
				}
			}
			return dms;
		}
		#endregion

		
	}
}
