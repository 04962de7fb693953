/*
 * Handles the commands for editing a degradation mechanism's unmitigated and mitigated risk
 * assessments in a risk assessment dialog, and also shows the asset's strategy indicator and
 * disposes the window. Both item-click handlers read the workflow state of the focused node's
 * analysis to decide whether the dialog is read-only. They then walk up the tree to the level-0
 * asset, load its risk matrix, and either create a new assessment or reopen the first existing one
 * inside a RiskAnalysis. After an OK with editing allowed, the recalculated ranks are copied onto
 * the degradation mechanism and saved, and LoadDMGrid refreshes the grid. A mitigated assessment
 * needs an existing unmitigated one, and a new mitigated assessment is seeded from it through
 * UpdateMitigatedRiskAssessment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Beldavia.Core.DataManager;
using Beldavia.RBI.Common;
using Beldavia.Registry.Client;
using Beldavia.Registry.Framework;
using Beldavia.Utilities.CommandManager;
using Beldavia.Utilities.CommandManager.Shell;
using Beldavia.Common.RiskManagement.UI;
using Beldavia.Common.RiskManagement.Client;
using Beldavia.Core;
using Beldavia.Core.Common;
using Beldavia.Security;
using Beldavia.Security.AccessControl;
using Beldavia.Utilities.DataManager;
using Beldavia.Common.RiskManagement;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Common.BeldaviaMsgBox;

using DevExpress.XtraBars;
using Beldavia.Common.Variables;
using Beldavia.CriticalityCalculator.Engine;

namespace Beldavia.RBI.Client
{
    public partial class AssetPerspective : ChildFrameworkWindow
    {
        # region Event Handling

        private void UnMitigatedRisk_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TreeListNode parentNode = null;

            //For Jira No - POF-7391, blocks the risk matrix to be changed for Ad-hoc What-If analysis and FMEA Analysis scenario.
            bool disableRiskMatrix = false;
            DegradationMechanism dmObj = GetSelectedDM();
            // The state is read from the focused node's Tag, which is cast to Analysis at whatever
            // tree level the focused node sits.
            String riskAnalysisState =
                   ((Analysis)assetViewTree.FocusedNode.Tag).Entity.Fields.FindItem(
                         "MI_SM_STATE_ID_C").Value.ToString();
            
            // Editing stays allowed only in these two states. Any other state value makes the
            // dialog read-only further down and blocks the save after OK.
            if (riskAnalysisState != "MI_RESERVED_WHATIF" && riskAnalysisState != "MI_CREATED")
            {
                    disableRiskMatrix = true;
            }
            

            // Focused nodes at level 2 or 3 sit under an asset node at level 0. Level 2 climbs two
            // parents and level 3 climbs three. At any other level parentNode stays null and the
            // handler does nothing more, not even a grid refresh.
            if (this.assetViewTree.FocusedNode.Level == 2)
            {
                parentNode = assetViewTree.FocusedNode.ParentNode.ParentNode;
            }
            else if (this.assetViewTree.FocusedNode.Level == 3)
            {
                parentNode = assetViewTree.FocusedNode.ParentNode.ParentNode.ParentNode;
            }

            if (parentNode != null)
            {
                RiskAssessmentDialog riskForm = new RiskAssessmentDialog();
                RiskAssessment newRiskAssessment;
                RiskAnalysis analysis;
           
                // The mechanism's unmitigated assessments and the asset's risk matrix are loaded
                // first, because the branch below needs both the list count and the matrix for a
                // new assessment.
                dmObj.LoadUnmitigatedRiskAssessment();
                
                ((Asset)parentNode.Tag).LoadRiskMatrix();
                
                // With no saved unmitigated assessment, a new record is built against the asset's
                // matrix but not attached yet. It is linked to the mechanism only after the user
                // confirms with OK. Otherwise the first existing assessment is reopened and any
                // further entries in the list are ignored.
                if (dmObj.UnmitigatedRiskAssessments.Count == 0)
                {
                    newRiskAssessment = RiskAssessment.CreateNew(dmObj.Entity.Session, "MI_RISKASSE", 
                        "MI_RISKASSE_RANK_N", "MI_RISKASSE_FINAN_RISK_N", "MI_RISKASSE_DRIV_RISK_RANK_N",
                        "MI_RISKASSE_DRIV_RISK_CATEG_C", "MI_RISKASSE_DRIV_RISK_ALIAS_C", ((Asset)parentNode.Tag).RiskMatrix);
                    analysis = RiskAnalysis.CreateInstance(newRiskAssessment, null);
                }
                else
                {
                    newRiskAssessment = RiskAssessment.LoadExisting(
                        dmObj.UnmitigatedRiskAssessments[0].Entity, 
                        "MI_RISKASSE_RANK_N", "MI_RISKASSE_FINAN_RISK_N", 
                        "MI_RISKASSE_DRIV_RISK_RANK_N", "MI_RISKASSE_DRIV_RISK_CATEG_C");

                    analysis = RiskAnalysis.Load(newRiskAssessment.Entity.Key, 
                        "MI_RISKASSE_RANK_N", "MI_RISKASSE_FINAN_RISK_N", 0, 
                        string.Empty, string.Empty,
                        "MI_RISKASSE_DRIV_RISK_RANK_N", "MI_RISKASSE_DRIV_RISK_CATEG_C", 
                        string.Empty, string.Empty, dmObj.Entity.Session);
                }
                
                // Whichever branch ran, the analysis handed to the dialog is built here from
                // newRiskAssessment alone, with no mitigated assessment.
                analysis = RiskAnalysis.CreateInstance(newRiskAssessment, null);

                riskForm.AssessmentType = AssessmentType.Unmitigated;
                riskForm.User = BeldaviaApplicationContext.Current.User;
                riskForm.RiskAnalysis = analysis;
                riskForm.SiteReference = ((Asset)parentNode.Tag).SiteReference;
                riskForm.RiskOf = dmObj.Entity;

                // The dialog is read-only when override calculation is off or the state check
                // disabled the matrix. The same two flags gate the recalculation after OK.
                if(_overrideCalculationEnabled == false || disableRiskMatrix == true)
                {
                    riskForm.ReadOnly = true;
                }
                
                riskForm.Initialize();

                DialogResult rslt = riskForm.ShowDialog(this);

                if (rslt == DialogResult.OK)
                {
                    // Within this method nothing adds to the list between the first count check
                    // and this one. So a newly created assessment is the one wrapped, added to the
                    // mechanism and saved here through the mechanism's entity.
                    if (dmObj.UnmitigatedRiskAssessments.Count == 0)
                    {
                        UnmitigatedRiskAssessment unratAssess =  EntityWrapper.WrapEntity<UnmitigatedRiskAssessment>(newRiskAssessment.Entity);
                        dmObj.UnmitigatedRiskAssessments.Add(unratAssess);
                        dmObj.Entity.Update();
                    }

                    // When editing is allowed, the recalculated unmitigated rank, financial rank
                    // and alias are written to both the unmitigated and mitigated fields of the
                    // mechanism. The mitigated values therefore start equal to the unmitigated
                    // ones until the mitigated handler changes them.
                    if (_overrideCalculationEnabled == true && disableRiskMatrix == false)
                    {
                        analysis.UnmitigatedAssessment.RecalculateRiskRank();
                        analysis.UnmitigatedAssessment.Entity.Update();
                        dmObj.UnmitigatedRiskRank = analysis.UnmitigatedAssessment.RiskRank;
                        dmObj.MitigatedRiskRank = analysis.UnmitigatedAssessment.RiskRank;
                        dmObj.UnmitigatedFinancialRiskRank = analysis.UnmitigatedAssessment.FinancialRiskRank;
                        dmObj.MitigatedFinancialRiskRank = dmObj.UnmitigatedFinancialRiskRank;
                        dmObj.UnmitigatedRiskAlias = analysis.UnmitigatedAssessment.RiskRankAlias;
                        dmObj.MitigatedRiskAlias = analysis.UnmitigatedAssessment.RiskRankAlias;
                        dmObj.Entity.Update();
                    }

                    // The grid is refreshed only after OK; a cancelled dialog leaves it as it was.
                    LoadDMGrid();
               }
           }
        }

        private void MitigatedRisk_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TreeListNode parentNode = null;

            //For Jira No - POF-7391, blocks the risk matrix to be changed for Ad-hoc What-If analysis and FMEA Analysis scenario.
            bool disableRiskMatrix = false;
            DegradationMechanism dmObj = GetSelectedDM();
            String riskAnalysisState =  ((Analysis)assetViewTree.FocusedNode.Tag).Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString();
            
            // This handler also allows MI_UNDERDEVELOPMENT, one more editable state than the
            // unmitigated handler.
            if (riskAnalysisState != "MI_RESERVED_WHATIF" && riskAnalysisState != "MI_UNDERDEVELOPMENT" && riskAnalysisState != "MI_CREATED")
            {
                disableRiskMatrix = true;
            }

            RiskAssessmentDialog riskForm = new RiskAssessmentDialog();


            dmObj.LoadMitigatedRiskAssessment();
            dmObj.LoadUnmitigatedRiskAssessment();
            
            // A mitigated assessment is derived from the unmitigated one. Without it, the user
            // gets a message and the handler returns before the tree is inspected and before
            // LoadDMGrid runs.
            if (dmObj.UnmitigatedRiskAssessments.Count == 0)
            {
                BeldaviaMsgBox.Show(this, Properties.Resources.RISK_MATRIX_NO_UNMIT_EXISTS,
                                              Properties.Resources.RISK_MATRIX_NO_UNMIT_HEADER);

                return;
            }

            // This is the same climb to the level-0 asset as in the unmitigated handler. At levels
            // 0 and 1 no dialog opens, but the grid is still reloaded at the end.
            if (this.assetViewTree.FocusedNode.Level == 2)
            {
                parentNode = assetViewTree.FocusedNode.ParentNode.ParentNode;
            }
            else if (this.assetViewTree.FocusedNode.Level == 3)
            {
                parentNode = assetViewTree.FocusedNode.ParentNode.ParentNode.ParentNode;
            }

            if (parentNode != null)
            {
                ((Asset)parentNode.Tag).LoadRiskMatrix();

                RiskAnalysis analysis;
                RiskAssessment newRiskAssessment = null;

                dmObj.LoadMitigatedRiskAssessment();

                // If there is no mitigated assessment yet, a new one is created against the
                // asset's matrix, added to the mechanism and saved at once, before the dialog
                // opens. It therefore stays saved even if the dialog is cancelled. It is then
                // paired with the unmitigated assessment and overwritten with a copy of it.
                if (dmObj.MitigatedRiskAssessments.Count == 0)
                {
                    newRiskAssessment = RiskAssessment.CreateNew(dmObj.Entity.Session, "MI_RISKASSE", "MI_RISKASSE_RANK_N", "MI_RISKASSE_FINAN_RISK_N", "MI_RISKASSE_DRIV_RISK_RANK_N", "MI_RISKASSE_DRIV_RISK_CATEG_C", "MI_RISKASSE_DRIV_RISK_ALIAS_C", ((Asset)parentNode.Tag).RiskMatrix);
                    MitigatedRiskAssessment mitAssess = EntityWrapper.WrapEntity<MitigatedRiskAssessment>(newRiskAssessment.Entity);
                    dmObj.MitigatedRiskAssessments.Add(mitAssess);
                    dmObj.MitigatedRiskAssessments[0].Entity.Update();


                    RiskAssessment unmitAssessO = RiskAssessment.LoadExisting(dmObj.UnmitigatedRiskAssessments[0].Entity, "MI_RISKASSE_RANK_N", "MI_RISKASSE_FINAN_RISK_N", "MI_RISKASSE_DRIV_RISK_RANK_N", "MI_RISKASSE_DRIV_RISK_CATEG_C");

                    analysis = RiskAnalysis.CreateInstance(unmitAssessO, newRiskAssessment);

                    UpdateMitigatedRiskAssessment(unmitAssessO, newRiskAssessment);
                }
                else
                {
                    // If one exists, both assessments are loaded from the first entries of their
                    // lists. The analysis is loaded by the unmitigated key, with the mitigated key
                    // as its second assessment.
                    RiskAssessment unmitAssessO = RiskAssessment.LoadExisting(dmObj.UnmitigatedRiskAssessments[0].Entity, "MI_RISKASSE_RANK_N", "MI_RISKASSE_FINAN_RISK_N", "MI_RISKASSE_DRIV_RISK_RANK_N", "MI_RISKASSE_DRIV_RISK_CATEG_C");

                    newRiskAssessment = RiskAssessment.LoadExisting(dmObj.MitigatedRiskAssessments[0].Entity, "MI_RISKASSE_RANK_N", "MI_RISKASSE_FINAN_RISK_N", "MI_RISKASSE_DRIV_RISK_RANK_N", "MI_RISKASSE_DRIV_RISK_CATEG_C");

                    analysis = RiskAnalysis.Load(dmObj.UnmitigatedRiskAssessments[0].Entity.Key, 
                        "MI_RISKASSE_RANK_N", "MI_RISKASSE_FINAN_RISK_N", newRiskAssessment.Entity.Key,
                        "MI_RISKASSE_RANK_N", "MI_RISKASSE_FINAN_RISK_N", "MI_RISKASSE_DRIV_RISK_RANK_N", "MI_RISKASSE_DRIV_RISK_CATEG_C",
                        "MI_RISKASSE_DRIV_RISK_RANK_N", "MI_RISKASSE_DRIV_RISK_CATEG_C",
                        dmObj.Entity.Session);
                }
                riskForm.AssessmentType = AssessmentType.Mitigated;
                riskForm.User = BeldaviaApplicationContext.Current.User;
                riskForm.RiskAnalysis = analysis;
                riskForm.SiteReference = ((Asset)parentNode.Tag).SiteReference;
                riskForm.RiskOf = dmObj.Entity;
                riskForm.MitigatedBy = dmObj.Entity;

                // Unlike the unmitigated handler, read-only here depends only on the state check
                // and not on the override-calculation flag.
                if (disableRiskMatrix == true)             
                {
                    riskForm.ReadOnly = true;
                }

                riskForm.Initialize();

                DialogResult rslt = riskForm.ShowDialog(this);

                // Only the mitigated fields of the mechanism change here; the unmitigated ones
                // keep the values written by the unmitigated handler.
                if (rslt == DialogResult.OK && disableRiskMatrix == false)
                {
                    analysis.MitigatedAssessment.RecalculateRiskRank();
                    analysis.MitigatedAssessment.Entity.Update();
                    dmObj.MitigatedRiskRank = analysis.MitigatedAssessment.RiskRank;
                    dmObj.MitigatedFinancialRiskRank = analysis.MitigatedAssessment.FinancialRiskRank;
                    dmObj.MitigatedRiskAlias = analysis.MitigatedAssessment.RiskRankAlias;
                    dmObj.Entity.Update();
                }
            }

            // The grid reloads whether the dialog was confirmed, cancelled, or never opened
            // because the focused node was at level 0 or 1.
            LoadDMGrid();
        }

        /// <summary>
        /// Copies one assessment onto another, then saves only the records that are dirty
        /// afterwards, in one Updater batch built with the source assessment's user.
        /// </summary>
        private void UpdateMitigatedRiskAssessment(RiskAssessment sourceRiskAssessment, RiskAssessment targetRiskAssessment)
        {
            Boolean _dirty = false;
            Updater updater = new Updater(sourceRiskAssessment.User);

            // The dirty checks below see whatever changes CopyTo made to the target's risk,
            // financial risk and assessment records.
            sourceRiskAssessment.CopyTo(targetRiskAssessment);

            // First update the risks
            foreach (Risk risk in targetRiskAssessment.Risks)
            {
                // Each risk record is queued only when dirty; clean records are not sent.
                if (((DataRecord)risk.Entity).IsDirty)
                {
                    updater.Add((DataRecord)risk.Entity);
                    _dirty = true;
                }
            }

            //Update financial risk if exist                
            if (targetRiskAssessment.FinancialRisk != null)
            {
                // The financial risk is optional; when present and dirty it joins the same batch
                // as the risks.
                if (((DataRecord)targetRiskAssessment.FinancialRisk.Entity).IsDirty)
                {
                    updater.Add((DataRecord)targetRiskAssessment.FinancialRisk.Entity);
                    _dirty = true;
                }
            }

            if (((DataRecord)targetRiskAssessment.Entity).IsDirty)
            {
                updater.Add((DataRecord)targetRiskAssessment.Entity);
                _dirty = true;
            }

            // With nothing dirty, no update call is made. An exception from the batch update is
            // caught and not passed on, so the mitigated handler still goes on to open the dialog
            // with the copied values.
            if (_dirty)
            {
                try
                {
                    updater.Update(UpdateMode.Default);
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        # region Public Methods

        /// <summary>
        /// Resets the view indicater for the asset.
        /// </summary>
        private void resetIndicator()
        {
            // The indicator group is hidden on every call. The strategy panel and its layout item
            // are shown only when _rbiToASMIntegrationEnabled is set; otherwise both are hidden
            // and nothing else is updated.
            _taskWindow.AssetIndicatorGroup.Visible = false;
            if (_rbiToASMIntegrationEnabled)
            {
                this.panelStrategy.Visible = true;
                this.layoutControlItem2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                this.panelStrategy.Visible = false;
                this.layoutControlItem2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                return;
            }

            Asset asset = null;
            TreeListNode node = assetViewTree.FocusedNode;

            // The method climbs from the focused node to its level-0 ancestor, whose Tag is the
            // Asset. A node deeper than level 3 leaves asset null, so the method returns with the
            // strategy label and status left as they were.
            if (node.Level == 0)
            {
                asset = (Asset)node.Tag;
            }
            else if (node.Level == 1)
            {
                asset = (Asset)node.ParentNode.Tag;
            }
            else if (node.Level == 2)
            {
                asset = (Asset)node.ParentNode.ParentNode.Tag;
            }
            else if (node.Level == 3)
            {
                asset = (Asset)node.ParentNode.ParentNode.ParentNode.Tag;
            }

            // Load asset indicator for strategy link
            if (asset == null)
            {
                return;
            }

            lblStrategy.Visible = true;
            StatusResult.Visible = true;
            // The caption is set with leading spaces and the image is cleared before the switch
            // picks one for the indicator value.
            StatusResult.Text = "       " + asset.AssetIndicator.StrategyIndicatorCaption;
            StatusResult.ImageIndex = -1;

            // Each listed indicator value maps to a fixed image index. Unknown replaces the
            // caption with the NONE resource text, and both Unknown and any unlisted value show no
            // image (-1).
            switch (asset.AssetIndicator.StrategyIndicatorValue)
            {
                case AssetIndicatorEnum.AnalysisCreated:
                    StatusResult.ImageIndex = 36;
                    break;
                case AssetIndicatorEnum.AnalysisCompleted:
                    StatusResult.ImageIndex = 26;
                    break;
                case AssetIndicatorEnum.StrategyActive:
                    StatusResult.ImageIndex = 27;
                    break;
                case AssetIndicatorEnum.StrategyImplemented:
                    StatusResult.ImageIndex = 30;
                    break;
                case AssetIndicatorEnum.StrategyPendingReview:
                    StatusResult.ImageIndex = 33;
                    break;
                case AssetIndicatorEnum.StrategyModified:
                    StatusResult.ImageIndex = 37;
                    break;
                case AssetIndicatorEnum.StrategyDraft:
                    StatusResult.ImageIndex = 34;
                    break;
                case AssetIndicatorEnum.Unknown:
                    StatusResult.Text = " " + Properties.Resources.NONE;
                    StatusResult.ImageIndex = -1;
                    break;
                default:
                    StatusResult.ImageIndex = -1;
                    break;
            }
        }
    
  
        /// <summary>
        /// Exposes tabControl2 to callers; setting the property replaces the field itself.
        /// </summary>
        public TabControl DMTabControl
        {
            get { return tabControl2; }
            set { tabControl2 = value; }

        }
         
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only on an explicit dispose (disposing
            // true) and only when it exists. The base implementation is called in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

	        #endregion
    }
}
