/*
 * Handles the mechanism and selection side of the asset tree view, where level 0 nodes hold an
 * Asset, level 1 an RBIComponent, and levels 2 and 3 an Analysis. Chosen potential degradation
 * mechanisms are turned into degradation mechanisms, evaluations and consequences on the focused
 * analysis, and a component's link to one can be removed. The task pane's buttons are switched on
 * or off from the focused node's level, the analysis state field MI_SM_STATE_ID_C and the module
 * flags. Grid rows are mapped back to entities through their ENTY_KEY column. Nearly every method
 * reads assetViewTree.FocusedNode and casts its Tag, so each one expects a node of a matching
 * level to be focused.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Beldavia.Common.Exception.UI;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.Utility;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Registry.Finder;
using Beldavia.Registry.Framework;
using Beldavia.Registry.ReferenceDocuments;
using Beldavia.RBI.Common;
using Beldavia.Core.Data.DataSets.RBI;

using Beldavia.Registry.Windows;
using Beldavia.Registry.Framework.GridViewClipboard;
using Beldavia.Registry.CatalogProviders.AlarmCatalogs;

using DevExpress.XtraGrid.Views.Layout;
using Beldavia.RBI.GapAnalysis;
using Beldavia.RBI.Common.Events;
using Beldavia.RBI.Common.ImportSCE.Wizard;

namespace Beldavia.RBI.Client
{
	public partial class AssetPerspective : ChildFrameworkWindow
	{
		#region Methods

		/// <summary>
		/// Expects the focused node to be an analysis at level 2 or 3. For each potential mechanism
		/// key it either reports the mechanism as already linked or builds the mechanism, its
		/// evaluation and consequence and saves them on that analysis. An empty array returns at
		/// once with no message.
		/// </summary>
		private void SaveRelatedDMs(long[] pdmKeys)
		{
			long pdmKey;
			PotentialDegradationMechanism currentPDM = null;
			if (pdmKeys.Length == 0)
			{
				return;
			}
			// Collects the names of mechanisms that the analysis already has, each followed by a
			// comma. Example: A and B already present gives "A,B,".
			string alreadyLinkedPDMs = string.Empty;

			for (int formViewKeyCounter = 0; formViewKeyCounter < pdmKeys.Length; formViewKeyCounter++)
			{
				pdmKey = pdmKeys[formViewKeyCounter];
				currentPDM = EntityWrapper.WrapEntity<PotentialDegradationMechanism>(Entity.ExistingEntity(_session, pdmKey));
				bool blnMatchPDMDegRelation = false;
				// Matching is by mechanism name and not by entity key. Each new mechanism is added
				// to this same collection further down, so a second key with the same name later
				// in the array is reported as already linked rather than created twice.
				for (int i = 0; i < ((Analysis)assetViewTree.FocusedNode.Tag).DegradationMechanisms.Count; i++)
				{                    
					if (currentPDM.DegradationMechanism == ((Analysis)assetViewTree.FocusedNode.Tag).DegradationMechanisms[i].DegradationMech)
					{
						blnMatchPDMDegRelation = true;
						alreadyLinkedPDMs = alreadyLinkedPDMs + currentPDM.DegradationMechanism + ",";
						break;
					}
				}

				if (!blnMatchPDMDegRelation)
				{
					//create degradation mechanism
					DegradationMechanism dm = EntityWrapper.CreateNew<DegradationMechanism>(_session, "MI_RBDEMECH");
					dm.DegradationMech = currentPDM.DegradationMechanism;
					dm.DegMechComments = currentPDM.DegradationMechanism;
					dm.DegradationMechanismDescription = currentPDM.DegradationMechanismDescription;				
					((Analysis)assetViewTree.FocusedNode.Tag).DegradationMechanisms.Add(dm);

					// The evaluation's family ID is looked up from the caption held in the
					// potential mechanism's methodology field.
					string familyID = GetFamilyID(currentPDM.DMMethodology);

					//create dem
                    DegradationMechanismEvaluation dme = 
                        EntityWrapper.CreateNew<DegradationMechanismEvaluation>(_session, familyID);
					dme.DamageMechanism = currentPDM.DegradationMechanism;
					dme.DegradationMechanismDescription = currentPDM.DegradationMechanismDescription;					
					((Analysis)assetViewTree.FocusedNode.Tag).DegredationMechanismEvalutions.Add(dme);
					

					((Analysis)assetViewTree.FocusedNode.Tag).CreateConsequenceFromDegMech(dm);
					
					// Field mapping uses the owning component: the parent node for a level 2
					// analysis, or the grandparent for a level 3 analysis, whose parent is itself
					// an analysis.
					if (assetViewTree.FocusedNode.Level == 2)
					{
                        ((RBIComponent)assetViewTree.FocusedNode.ParentNode.Tag).FieldMappingConsequenceEval((Analysis)assetViewTree.FocusedNode.Tag);
                        ((RBIComponent)assetViewTree.FocusedNode.ParentNode.Tag).FieldMappingDegMechEval((Analysis)assetViewTree.FocusedNode.Tag);
					}
                    else if (assetViewTree.FocusedNode.Level == 3) 
					{
                        ((RBIComponent)assetViewTree.FocusedNode.ParentNode.ParentNode.Tag).FieldMappingConsequenceEval((Analysis)assetViewTree.FocusedNode.Tag);
                        ((RBIComponent)assetViewTree.FocusedNode.ParentNode.ParentNode.Tag).FieldMappingDegMechEval((Analysis)assetViewTree.FocusedNode.Tag);
					}
					// The asset node is found by walking up two levels from a level 2 node or
					// three from a level 3 node. The asset's risk matrix is loaded before an
					// unmitigated risk assessment is created for the new mechanism.
					if (_riskAssessmentEnabled)
					{
						TreeListNode assetNode = null;
						if (assetViewTree.FocusedNode.Level == 2)
							assetNode = assetViewTree.FocusedNode.ParentNode.ParentNode;
						else if (assetViewTree.FocusedNode.Level == 3)
							assetNode = assetViewTree.FocusedNode.ParentNode.ParentNode.ParentNode;
						if (assetNode != null)
						{
							((Asset)assetNode.Tag).LoadRiskMatrix();                            
							dm.CreateUnMitigatedRiskAssessment(((Asset)assetNode.Tag).RiskMatrix);
							dm.Entity.Update();
						}
					}
					((Analysis)assetViewTree.FocusedNode.Tag).Entity.Update();
				}
			}

			// Drops the trailing comma, so "A,B," becomes "A,B", then shows one information box
			// listing every duplicate at once.
			if (!string.IsNullOrEmpty(alreadyLinkedPDMs))
			{
				alreadyLinkedPDMs = alreadyLinkedPDMs.Substring(0, alreadyLinkedPDMs.Length - 1);
				Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(string.Format(Beldavia.RBI.Client.Properties.Resources.DUPLICATE_DM_MESSAGE, alreadyLinkedPDMs), Beldavia.RBI.Client.Properties.Resources.DUPLICATE_DM_HEADER, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information);
			}
		}

		/// <summary>
		/// Returns the first fmly_id whose family caption equals the given text, or an empty string
		/// when no row matches.
		/// </summary>
		private string GetFamilyID(string sFamName)
		{
			string sSQLText = string.Empty;
			Command objCommand = null;
			Rowset objRS = null;
			string sFamilyID = string.Empty;

			//Get the fami_id based on the caption
			sSQLText = "select fmly_id from mi_families where fmly_caption_tx = '" + (sFamName ?? string.Empty).Replace("'", "''") + "'";

			//Create the Command object
			objCommand = new Command(_user);

			//Create the Command object based on the text.
			objCommand.CommandText = sSQLText;
			//Execute the Query
            objRS = objCommand.Execute(RowsetMode.ForwardOnlyReadOnly);
			// Only the first row is used if several families share the caption.
			if (objRS.Rows.Count > 0)
			{
				sFamilyID = Convert.ToString(objRS.Rows[0][0]);
				return sFamilyID;
			}

			return string.Empty;
		}

		/// <summary>
		/// Opens the reference documents dialog for the PDM selected in the component grid. Nothing
		/// happens when no row is selected, because the lookup then returns null.
		/// </summary>
		private void btnRefDocPDM_ItemClick(object sender, ItemClickEventArgs e)
		{
			PotentialDegradationMechanism componentPDM = GetSelectedComponentPDM();
			if (componentPDM != null)
			{
				Entity currentEntity = componentPDM.Entity;

				// The wait cursor is reset in finally, so it is cleared whether the dialog closes
				// normally or throws.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				try
				{
					ReferenceDocumentsForm referenceDocumentsForm = new ReferenceDocumentsForm();
					referenceDocumentsForm.ShowDialog(this, new ReferenceDocumentsManager(currentEntity.ApplicationUser, currentEntity));

				}
				catch (Exception ex)
				{
					// Errors from building or showing the dialog are reported in the error dialog
					// and are not rethrown.
					ShowException(ex);
				}
				finally
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Shows the exception in a modal error dialog owned by this window.
		/// </summary>
		private void ShowException(Exception ex)
		{
			ErrorDialog ed = new ErrorDialog();
			ed.Exception = ex;
			ed.ShowDialog(this);
		}

		/// <summary>
		/// Called when component PDM grid is right-clicked
		/// UnLink the component PDM from the component.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnUnLinkPDM_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (gridView1.SelectedRowsCount > 0)
			{
				// The PDM is taken from the focused row, which can differ from the first selected
				// row when several rows are selected.
				int rowFocused = gridView1.FocusedRowHandle;
				PotentialDegradationMechanism pdm = GetSelectedPDM(rowFocused);

				string _msg = string.Format(Beldavia.RBI.Client.Properties.Resources.MSG_CONFIRM_UNLINK, pdm.DegradationMechanism);
				BeldaviaMsgBoxButton msgBoxButton = BeldaviaMsgBox.Show(_msg, Beldavia.RBI.Client.Properties.Resources.HEADER_CONFIRM_UNLINK, BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Question);

				// Nothing changes unless the user confirms with Yes.
				if (msgBoxButton == BeldaviaMsgBoxButton.Yes)
				{
					MetadataReader meta = MetadataReader.CreateInstance(this._user);
					// The cursor in use before the operation is saved and restored in finally,
					// rather than being reset to Default.
					Cursor saveCursor = Cursor.Current;
					try
					{
						Cursor.Current = Cursors.WaitCursor;

						// Finds the component's PDM entries by mechanism name. For each match it
						// removes the entry from the in-memory list and deletes the stored link of
						// relationship family MIR_HSPODEME between the component entity and the
						// PDM entity.
						for (int i = 0; i < ((RBIComponent)assetViewTree.FocusedNode.Tag).PotentialDegradationMechanisms.Count; i++)
						{
                            if (((RBIComponent)assetViewTree.FocusedNode.Tag).PotentialDegradationMechanisms[i].DegradationMechanism == pdm.DegradationMechanism)
							{
                                ((RBIComponent)assetViewTree.FocusedNode.Tag).PotentialDegradationMechanisms.RemoveAt(i);

								RelationshipFamily rf = (RelationshipFamily)meta.RelationshipFamilies.FindItem("MIR_HSPODEME");
								Relationship relationship = Relationship.ExistingRelationship(this._session.User, rf.Key, ((RBIComponent)assetViewTree.FocusedNode.Tag).Entity, pdm.Entity);
								relationship.MarkForDelete();
								relationship.Update();
							}
						}

                        ((RBIComponent)assetViewTree.FocusedNode.Tag).Entity.Update();

                        // The grid is reloaded only after the component entity is updated, so it
                        // shows the list without the removed PDM.
                        LoadPDMGrid();
					}
					finally
					{
						Cursor.Current = saveCursor;
					}
				}
			}
		}

		/// <summary>
		/// Reports an analysis as locked when its state ID is anything other than the six listed
		/// states. An unknown or empty state ID therefore also counts as locked.
		/// </summary>
		private bool IsAnalysisLocked(Entity analysisEntity)
		{
			string anlsStateID = analysisEntity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString();

			if (anlsStateID != "MI_CREATED" && anlsStateID != "MI_REJECTED" && anlsStateID != "MI_ARCHIVED" && anlsStateID != "MI_UNDERDEVELOPMENT" && anlsStateID != "MI_ACCEPTED" && anlsStateID != "MI_RESERVED_WHATIF")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sets each task item's Enabled flag from the focused node's level: 0 for asset, 1 for
		/// component, 2 for analysis, 3 for an analysis under another analysis. It also refreshes
		/// the state label, the window title, the risk button and the indicator.
		/// </summary>
		private void EnableDisableNavBarTasks()
		{
            _taskWindow.assetTemplateItem.Enabled = assetViewTree.FocusedNode.Level == 0;
			_taskWindow.componentTemplateItem.Enabled = assetViewTree.FocusedNode.Level == 1;
            _taskWindow.createComponentItem.Enabled = assetViewTree.FocusedNode.Level == 0;
            _taskWindow.unitViewItem.Enabled = true;
            _taskWindow.deleteComponentItem.Enabled = assetViewTree.FocusedNode.Level == 1;
            _taskWindow.addRBICompItem.Enabled = assetViewTree.FocusedNode.Level == 0;
            _taskWindow.analysisTemplateItem.Enabled = assetViewTree.FocusedNode.Level == 2;
            #region deleteAnalysis

			// At level 2 the analysis can be deleted only while in MI_CREATED with no
			// recommendations and no related analyses. Example: a created analysis with one
			// recommendation keeps Delete disabled.
			if (assetViewTree.FocusedNode.Level == 2)
			{
				Analysis analysis = (Analysis)assetViewTree.FocusedNode.Tag;
                labelStateID.Visible = true;
                labelStateID.Text = Beldavia.RBI.Client.Properties.Resources.STATE + ": " + GetStateCaption(analysis.Entity.Family, analysis.Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString());
				int referencePlanCount = analysis.Recommendations.Count;
				int relatedAnalysesCount = analysis.Analyses.Count;

				// Only created analyses are deletable and only if they
				// aren't part of a reference plan and they aren't part
				// of a relationship to another analysis

                _taskWindow.deleteAnalysis.Enabled = referencePlanCount <= 0 && relatedAnalysesCount <= 0 && analysis.Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_CREATED";
			}
            else if (assetViewTree.FocusedNode.Level == 3)
			{
				Analysis analysis = (Analysis)assetViewTree.FocusedNode.Tag;
                labelStateID.Visible = true;
                labelStateID.Text = Beldavia.RBI.Client.Properties.Resources.STATE + ": " + GetStateCaption(analysis.Entity.Family, analysis.Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString());

				// At level 3 the rule depends on event type. For "F" the analysis must be in
				// MI_CREATED with no recommendations. For "W" it only needs no recommendations,
				// whatever its state. Any other event type leaves deleteAnalysis as it was before.
				if (analysis.EventType == "F")
				{
					int gblRefPlanCount = analysis.Recommendations.Count;
					_taskWindow.deleteAnalysis.Enabled = gblRefPlanCount <= 0 && analysis.Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_CREATED";
				}
				else if (analysis.EventType == "W")
				{
					_taskWindow.deleteAnalysis.Enabled = analysis.Recommendations.Count <= 0;
				}
			}
			else
			{
                _taskWindow.deleteAnalysis.Enabled = false;
			}

			#endregion
            // The state label belongs only to analysis nodes, so it is hidden for assets and
            // components.
            if (assetViewTree.FocusedNode.Level == 1 || assetViewTree.FocusedNode.Level == 0)
                labelStateID.Visible = false;

            _taskWindow.createAnalysisItem.Enabled = assetViewTree.FocusedNode.Level == 1;
            // Calculation is allowed for a created level 2 analysis, a created "F" analysis at
            // level 3, or any "W" analysis at level 3.
            _taskWindow.calculateAnalysisItem.Enabled = 
                (assetViewTree.FocusedNode.Level == 2 && ((Analysis)assetViewTree.FocusedNode.Tag).Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_CREATED") ||
                (assetViewTree.FocusedNode.Level == 3 && ((Analysis)assetViewTree.FocusedNode.Tag).EventType.ToString() == "F" && ((Analysis)assetViewTree.FocusedNode.Tag).Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_CREATED") ||
                (assetViewTree.FocusedNode.Level == 3 && ((Analysis)assetViewTree.FocusedNode.Tag).EventType.ToString() == "W");
            _taskWindow.calculateAllAnalysesItem.Enabled = true;
            _taskWindow.createWhatIfItem.Enabled = assetViewTree.FocusedNode.Level == 2 && ((Analysis)assetViewTree.FocusedNode.Tag).Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_CREATED";
            _taskWindow.createFutureRiskItem.Enabled = assetViewTree.FocusedNode.Level == 2 && ((Analysis)assetViewTree.FocusedNode.Tag).Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_CREATED" && ((Analysis)assetViewTree.FocusedNode.Tag).Entity.Family.ID == "MI_MRBIANAL";
            // Updating a "W" analysis depends on the state of its parent analysis, not its own.
            _taskWindow.updateAnalysisItem.Enabled = assetViewTree.FocusedNode.Level == 3 && ((Analysis)assetViewTree.FocusedNode.Tag).EventType == "W" && ((Analysis)assetViewTree.FocusedNode.ParentNode.Tag).Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_CREATED";
            _taskWindow.viewActiveAnalysisItem.Enabled = true;
            _taskWindow.viewAllAnalysisItem.Enabled = true;            
            // Both recommendation items need the risk mitigation flag and an analysis in
            // MI_UNDERDEVELOPMENT with at least one degradation mechanism, either at level 2 or as
            // an "F" analysis at level 3.
            _taskWindow.generateRecommendationsItem.Enabled = _riskMitigationEnabled && (
                (assetViewTree.FocusedNode.Level == 2 && ((Analysis)assetViewTree.FocusedNode.Tag).Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_UNDERDEVELOPMENT" && ((Analysis)assetViewTree.FocusedNode.Tag).DegradationMechanisms.Count > 0) ||
                (assetViewTree.FocusedNode.Level == 3 && ((Analysis)assetViewTree.FocusedNode.Tag).EventType == "F" && ((Analysis)assetViewTree.FocusedNode.Tag).Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_UNDERDEVELOPMENT" && ((Analysis)assetViewTree.FocusedNode.Tag).DegradationMechanisms.Count > 0));
            _taskWindow.createRecommendationItem.Enabled = _riskMitigationEnabled && (
                (assetViewTree.FocusedNode.Level == 2 && ((Analysis)assetViewTree.FocusedNode.Tag).Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_UNDERDEVELOPMENT" && ((Analysis)assetViewTree.FocusedNode.Tag).DegradationMechanisms.Count > 0) ||
                (assetViewTree.FocusedNode.Level == 3 && ((Analysis)assetViewTree.FocusedNode.Tag).EventType == "F" && ((Analysis)assetViewTree.FocusedNode.Tag).Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_UNDERDEVELOPMENT" && ((Analysis)assetViewTree.FocusedNode.Tag).DegradationMechanisms.Count > 0));
            _taskWindow.reviewRecommendationsItem.Enabled = _riskMitigationEnabled;
            
            // Opening the strategy requires the integration flag, the installed module and an
            // existing mapped asset. assetStrategyExists only returns true at level 0, so this
            // item is enabled only on asset nodes.
            _taskWindow.OpenASMItem.Enabled = ASMUtility.IsASMInstalled(_user) && assetStrategyExists() && _rbiToASMIntegrationEnabled;
			EnableRiskAssessment();
			showPageHeaderText();
			resetIndicator();            
			// The && chain checks the level first, so the focused Tag is cast to Asset and its
			// components are loaded only when an asset node is focused.
			_taskWindow.promoteToASMItem.Enabled = (assetViewTree.FocusedNode.Level == 0
				&& AssetContainsRiskCompletedAnalysis((Asset)assetViewTree.FocusedNode.Tag)
				&& ASMUtility.IsASMInstalled(_user)
				&& _rbiToASMIntegrationEnabled
				&& ((Asset)assetViewTree.FocusedNode.Tag).AssetIndicator.StrategyIndicatorValue != AssetIndicatorEnum.AnalysisCreated);
		}

		/// <summary>
		/// Loads every component of the asset and each component's analyses. It returns true as
		/// soon as any analysis found is in MI_UNDERDEVELOPMENT, and false when the asset has no
		/// components or none match.
		/// </summary>
		public static bool AssetContainsRiskCompletedAnalysis(Asset currentAsset)
		{
			bool isRiskCompleted = false;
			currentAsset.LoadComponents();

			for (int i = 0; i < currentAsset.Components.Count; i++)
			{
				currentAsset.Components[i].LoadAnalysis();
				for (int j = 0; j < currentAsset.Components[i].Analyses.Count; j++)
				{
					if (currentAsset.Components[i].Analyses[j].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_UNDERDEVELOPMENT")
					{
						isRiskCompleted = true;
						break;
					}

					if (isRiskCompleted)
					{
						break;
					}
				}
			}

			return isRiskCompleted; 
		}

		/// <summary>
		/// Returns true only on an asset node whose mapping finds an existing defined entity for
		/// that asset. Any other level returns false without a lookup.
		/// </summary>
		private bool assetStrategyExists()
		{
            if (assetViewTree.FocusedNode.Level == 0)
			{
				IAssetMapping assetMapping = ((Asset)assetViewTree.FocusedNode.Tag).CreateAssetMapping();
				Entity definedAsset = null;


				definedAsset = assetMapping.FindExisting(_user, ((Asset)assetViewTree.FocusedNode.Tag).Entity);

				if (definedAsset != null)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The title always names the asset ID. The code walks up from the focused node to the
		/// level 0 node, going up as many parents as the node's level.
		/// </summary>
		private void showPageHeaderText()
		{
            if (assetViewTree.FocusedNode.Level == 0)
                this.Text = Beldavia.RBI.Client.Properties.Resources.RBI_String + " " + Beldavia.RBI.Client.Properties.Resources.ASSET_VIEW + " - " + ((Asset)assetViewTree.FocusedNode.Tag).Entity.ID;
            else if (assetViewTree.FocusedNode.Level == 1)
                this.Text = Beldavia.RBI.Client.Properties.Resources.RBI_String + " " + Beldavia.RBI.Client.Properties.Resources.ASSET_VIEW + " - " + ((Asset)assetViewTree.FocusedNode.ParentNode.Tag).Entity.ID;
            else if (assetViewTree.FocusedNode.Level == 2)
                this.Text = Beldavia.RBI.Client.Properties.Resources.RBI_String + " " + Beldavia.RBI.Client.Properties.Resources.ASSET_VIEW + " - " + ((Asset)assetViewTree.FocusedNode.ParentNode.ParentNode.Tag).Entity.ID;
            else if (assetViewTree.FocusedNode.Level == 3)
                this.Text = Beldavia.RBI.Client.Properties.Resources.RBI_String + " " + Beldavia.RBI.Client.Properties.Resources.ASSET_VIEW + " - " + ((Asset)assetViewTree.FocusedNode.ParentNode.ParentNode.ParentNode.Tag).Entity.ID;             
		}

		/// <summary>
		/// The button's state changes only on analysis nodes. On asset or component nodes it keeps
		/// whatever state it last had.
		/// </summary>
		private void EnableRiskAssessment()
		{            
            if (assetViewTree.FocusedNode.Level == 2 ||assetViewTree.FocusedNode.Level == 3)
            {
                btnUnMitigatedRisk.Enabled = _riskAssessmentEnabled && ((Analysis)assetViewTree.FocusedNode.Tag).DegradationMechanisms.Count > 0;
            }
		}

        /* 470653 - removed hard coded column indices. Can't work after trans, no way to sync the columns indices
         * with hard coded values unless the column order in mi_grid_cols is the same as the hard coded indices.
         * Solution, find by dataRow["ENTY_KEY"] instead.
         */
		#region Selected PDM

		public DegradationMechanism GetSelectedDM(int rowHandle)
		{
			// A negative row handle yields null without reading the grid.
			if (rowHandle >= 0)
			{
				System.Data.DataRow dataRow = this.gridView3.GetDataRow(rowHandle);

				long entityKey = Convert.ToInt64(dataRow["ENTY_KEY"]);
                // Returns the instance already held in the focused analysis's collection with a
                // matching key, so edits reach the object the analysis will save. It returns null
                // if no key matches.
                for (int i = 0; i < ((Analysis)assetViewTree.FocusedNode.Tag).DegradationMechanisms.Count; i++)
                {
                    if (((Analysis)assetViewTree.FocusedNode.Tag).DegradationMechanisms[i].Entity.Key == entityKey)
                        return ((Analysis)assetViewTree.FocusedNode.Tag).DegradationMechanisms[i];
				}
			}
			return null;
		}

		/// <summary>
		/// The caller must make sure at least one row is selected, because this reads the first
		/// element of the selection array.
		/// </summary>
		public DegradationMechanism GetSelectedDM()
		{
			return GetSelectedDM(this.gridView3.GetSelectedRows()[0]);
		}


		public PotentialDegradationMechanism GetSelectedComponentPDM(int rowHandle)
		{
			if (rowHandle >= 0)
			{
				// Unlike the other lookups, this builds a new wrapper for the entity key from the
				// session instead of searching a collection loaded on the tree node.
				PotentialDegradationMechanism pdm = EntityWrapper.WrapEntity<PotentialDegradationMechanism>(Entity.ExistingEntity(this._session, Convert.ToInt64(((System.Data.DataRowView)(gridView1).GetRow(rowHandle)).Row["ENTY_KEY"])));
				return pdm;
			}
			return null;
		}

		public PotentialDegradationMechanism GetSelectedComponentPDM()
		{
			// Returns null when nothing is selected. Otherwise it uses the first selected row.
			if (this.gridView1.GetSelectedRows().Length == 0)
				return null;

			return GetSelectedComponentPDM(this.gridView1.GetSelectedRows()[0]);
		}
		#endregion

		#region Selected DME

		/// <summary>
		/// Searches the focused analysis's evaluations by the ENTY_KEY of the row in gridView2. It
		/// returns null for a negative handle or when no key matches.
		/// </summary>
		public DegradationMechanismEvaluation GetSelectedDME(int rowHandle)
		{
			if (rowHandle >= 0)
			{
                System.Data.DataRow dataRow = this.gridView2.GetDataRow(rowHandle);

				long entityKey = Convert.ToInt64(dataRow["ENTY_KEY"]);
                for (int i = 0; i < ((Analysis)assetViewTree.FocusedNode.Tag).DegredationMechanismEvalutions.Count; i++)
                {
                    if (((Analysis)assetViewTree.FocusedNode.Tag).DegredationMechanismEvalutions[i].Entity.Key == entityKey)
                        return ((Analysis)assetViewTree.FocusedNode.Tag).DegredationMechanismEvalutions[i];
				}
			}
			return null;
		}

		/// <summary>
		/// As with the mechanism lookup, at least one row must be selected in gridView2.
		/// </summary>
		public DegradationMechanismEvaluation GetSelectedDME()
		{
			return GetSelectedDME(this.gridView2.GetSelectedRows()[0]);
		}

		#endregion

		#region Selected CE
		/// <summary>
		/// Reads the ENTY_KEY from the gridView1 row and matches it against the focused analysis's
		/// consequence evaluations. It returns null for a negative handle or when no key matches.
		/// </summary>
		public ConsequenceEvaluation GetSelectedCE(int rowHandle)
		{
			if (rowHandle >= 0)
			{
                System.Data.DataRow dataRow = this.gridView1.GetDataRow(rowHandle);

				long entityKey = Convert.ToInt64(dataRow["ENTY_KEY"]);
                for (int i = 0; i < ((Analysis)assetViewTree.FocusedNode.Tag).ConsequenceEvaluations.Count; i++)
                {
                    if (((Analysis)assetViewTree.FocusedNode.Tag).ConsequenceEvaluations[i].Entity.Key == entityKey)
                        return ((Analysis)assetViewTree.FocusedNode.Tag).ConsequenceEvaluations[i];
				}
			}
			return null;
		}

		/// <summary>
		/// At least one row must be selected in gridView1.
		/// </summary>
		public ConsequenceEvaluation GetSelectedCE()
		{
			return GetSelectedCE(this.gridView1.GetSelectedRows()[0]);
		}
		#endregion

		/// <summary>
		/// Called to convert a "SelectedRecord" array returned by a finder into an array of keys.
		/// </summary>
		/// <param name="records">The records returned by a finder.</param>
		/// <returns>An array of entity keys</returns>
		private static long[] SelectedRecordsToKeys(SelectedRecord[] records)
		{

			// Both null and an empty array give null rather than an empty array, so callers must
			// check for null.
			if (records == null || records.Length == 0)
			{
				return null;
			}

			// Keys are returned in the same order as the finder returned the records.
			long[] entityKeys = new long[records.Length];

			for (int i = 0; i < records.Length; i++)
			{
				entityKeys[i] = records[i].EntityKey;
			}

			return entityKeys;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Called when the user selects a different focused node in the tree view.
		/// </summary>
		/// <param name="sender">Parameter not used.</param>
		/// <param name="e">Parameter not used.</param>
        private void componentTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// Cancelling keeps the current node selected when validation of its data fails. If
			// validation throws, the error is shown and the selection change still goes ahead.
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				if (!ValidateData())
				{
					e.Cancel = true;
				}
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowException(this, ex);
			}
			finally
			{
				// The cursor is always reset to Default here, not to the cursor in use before.
				Cursor.Current = Cursors.Default;
			}
		}
		#endregion
	}
}
