/*
 * Handles the asset perspective's task links and context menu, working on a tree whose root nodes
 * hold assets, level 1 holds components, level 2 holds analyses and level 3 holds child analyses,
 * with each node's Tag carrying the wrapped entity. Each handler works out the entities it needs
 * from FocusedNode and its ParentNode chain, changes data through the entity wrappers, and then
 * edits the tree between BeginUpdate and EndUpdate. Most handlers call EnableDisableNavBarTasks
 * after changing the tree, so the available tasks match the new selection state. The
 * recommendation handlers first check that the asset family has the RBI recommendation
 * relationship. Bulk calculation resolves any unsaved datasheet edits, then runs
 * CalculateAllAnalyses on a worker thread while a modeless ResultForm is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Web.Services.Protocols;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;

using Beldavia.CriticalityCalculator.Engine;

using Beldavia.Common.DataBinding.Controls.Select;
using Beldavia.Common.DataBinding.Controls.Select.DataSources;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Common.Exception.UI;
using Beldavia.Common.Licensing.Service;
using Beldavia.Common.DataBinding.Controls;

using Beldavia.Core.ExceptionHandling.Generic;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.Exceptions;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.DataClasses;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Data;
using Beldavia.Core.Data.Query;
using Beldavia.Core.Data.Query.Structure;
using Beldavia.Core.Metadata;
using Beldavia.Core.DataBinding;
using Beldavia.Core.DataBinding.Interfaces;
using Beldavia.Core.DataTypes;
using Beldavia.Core.Registry;
using Beldavia.Core.FoundationSystem.Task;
using Beldavia.Core.Licensing.Service;

using Beldavia.Registry.Framework;

using Beldavia.RBI.Common;
using Beldavia.RBI.Common.Lookups;
using Beldavia.RBI.IndustrialStandards;

    namespace Beldavia.RBI.Client {

    /// <summary>
    /// Asset perspective Class
    /// </summary>
    public partial class AssetPerspective : ChildFrameworkWindow {

        #region User events

        /// <summary>
        /// Handles the LinkClicked event of the Add RBI Component task.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The <see cref="NavBarLinkEventArgs"/> instance containing the event data.</param>
        private void addRBICompItem_LinkClicked(object sender, NavBarLinkEventArgs e) {
            // entityArray is set only when the dialog returns a non-empty selection. The cancel,
            // null and empty cases all return before the tree is touched.
            Entity[] entityArray = null;
            // The outer finally restores the cursor saved here, so the wait cursor is cleared on
            // every return path, including the early exits after the dialog.
            Cursor cur = Cursor.Current;
            try {
                Cursor.Current = Cursors.WaitCursor;

                SelectComponentForm selectedComponentsForm = new SelectComponentForm(_user, true);
                
                if (selectedComponentsForm.ShowDialog(this) == DialogResult.Cancel) {
                    return;                    
                }

                if (selectedComponentsForm.SelectedEntities == null) {
                    return;
                }

                if (selectedComponentsForm.SelectedEntities.Length > 0) {
                    entityArray = selectedComponentsForm.SelectedEntities;
                }

                if (entityArray == null) {
                    return;
                }

                try {
                    // Repainting is suspended while several nodes may be appended. The inner
                    // finally pairs this call with EndUpdate even if wrapping or adding a
                    // component throws.
                    assetViewTree.BeginUpdate();
                    for (int i = 0; i < entityArray.Length; i++) {
                        // Each selected entity is reopened by its key in this window's _session
                        // and wrapped as an RBIComponent, so every component added to the tree
                        // belongs to the same session as the rest of the tree.
                        RBIComponent rbiComponent = EntityWrapper.WrapEntity<RBIComponent>(Entity.ExistingEntity(_session, entityArray[i].Key));
                        this.AddComponentToTree(rbiComponent);
                    }
                }
                finally {
                    assetViewTree.EndUpdate();
                }
            }
            finally {
                Cursor.Current = cur;
            }
        }
        
        
        /// <summary>
        /// Places a component under its owning asset's root node, creating that root when it is
        /// missing, and makes sure the asset's Components relationship contains the component. The
        /// owner is found by matching EquipmentInformation.EquipmentKey against the keys of the
        /// root nodes' assets. If the component has no equipment information, or already appears
        /// under its asset node, the method returns early and EnableDisableNavBarTasks is not
        /// called.
        /// </summary>
        private void AddComponentToTree(RBIComponent rbicomponent) {
            bool assetExists = false;            
           
            // To store the node id of the Asset to which component belongs.
            int assetNodeId = 0;

            // EquipmentInformation is read only after this load, so LoadEquipment must run first.
            rbicomponent.LoadEquipment();

            // If Equipment Information is null then don't add any node to the tree.
            if (rbicomponent.EquipmentInformation == null) {
                return;
            }
            
            // Check to see if the parent Asset is already added to the tree
            for (int index = 0; index < assetViewTree.Nodes.Count; index++) {
                // Only root nodes are scanned, and their Tags are cast to Asset, so every root
                // node must carry an Asset. The first root whose entity key equals the equipment
                // key is used.
                if (((Asset)assetViewTree.Nodes[index].Tag).Entity.Key == rbicomponent.EquipmentInformation.EquipmentKey) {
                    assetExists = true;
                    assetNodeId = index;
                    break;
                }
            }

            if (assetExists) {
                // The asset already exists in the tree so add the component as a child of the Asset Node

                #region Check If Already Exists
                // Check whether the asset component already exists in the Tree, as it is possible that the component has just been added to the relationship
                // therefore the user was querying the tree repeatedly to try to add the same component because of the delay in relationship get updated. 
                for (int index = 0; index < assetViewTree.Nodes[assetNodeId].Nodes.Count; index++) {
                    // Duplicates are detected by entity key. For example, if the asset node
                    // already has children keyed 40 and 41 and component 41 is added again, the
                    // method returns here without adding a second node.
                    if (rbicomponent.Entity.Key == ((RBIComponent)assetViewTree.Nodes[assetNodeId].Nodes[index].Tag).Entity.Key) {
                        return;
                    }
                }
                #endregion

                Asset tempAsset = (Asset)assetViewTree.Nodes[assetNodeId].Tag;

                // The relationship is reloaded before the Contains test, so the asset entity is
                // updated only when the link is not already stored.
                tempAsset.LoadComponents();
                if (!tempAsset.Components.Contains(rbicomponent)) {
                    ((Asset)assetViewTree.Nodes[assetNodeId].Tag).Components.Add(rbicomponent);
                    ((Asset)assetViewTree.Nodes[assetNodeId].Tag).Entity.Update();
                }

                // The component ID is the node's single column value and the asset node's Id is
                // the parent. StateImageIndex 1 is the image that component nodes receive
                // throughout this file.
                TreeListNode treeNode = assetViewTree.AppendNode(new object[] { rbicomponent.Entity.ID }, assetViewTree.Nodes[assetNodeId].Id, 0, 0, 0); ;
                treeNode.Tag = rbicomponent;
                treeNode.StateImageIndex = 1;
            }
            else {
                // The Asset in which the component falls is not yet added to the tree so add it now

                // Retrieve the Asset entity
                Entity assetEntity = Entity.ExistingEntity(_session, rbicomponent.EquipmentInformation.EquipmentKey);
                // The asset is wrapped from an entity opened in _session by the component's
                // equipment key, so the new root node and the lookup above compare the same kind
                // of key.
                Asset asset = EntityWrapper.WrapEntity<Asset>(assetEntity);

                // Add Asset to Tree
                TreeListNode treeRootNode = assetViewTree.AppendNode(new object[] { assetEntity.ID }, -1, 0, 0, 0);
                // The parent id of -1 makes this a root node. State image 7 marks asset nodes, and
                // the node is expanded so the component appended below is visible.
                treeRootNode.Tag = asset;
                treeRootNode.StateImageIndex = 7;
                treeRootNode.Expanded = true;
                // _assets gains an entry only on this path, where a new root node has just been
                // created, so this method adds each asset to it at most once per root node.
                _assets.Add(asset);

                // Add component as a child of the Asset node
                asset.LoadComponents();
                if (!asset.Components.Contains(rbicomponent)) {
                    asset.Components.Add(rbicomponent);
                    asset.Entity.Update();
                }

                // Add component node under the Asset node
                TreeListNode TreeNode = assetViewTree.AppendNode(new object[] { rbicomponent.Entity.ID }, treeRootNode.Id, 0, 0, 0); ;
                TreeNode.Tag = rbicomponent;
                TreeNode.StateImageIndex = 1;                
            }

            // The tree has changed, so the nav bar tasks are re-evaluated against it.
            EnableDisableNavBarTasks();
        }
                
        /// <summary>
        /// Handles the LinkClicked event of the Create Recommendation task.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The <see cref="NavBarLinkEventArgs"/> instance containing the event data.</param>
        private void createRecommendationItem_LinkClicked(object sender, NavBarLinkEventArgs e) {
            // This stays null unless the wizard returns OK and a mechanism with the chosen name is
            // found. Only then are its recommendations reloaded and its grid row expanded.
            DegradationMechanism selectedDegradationMech = null;
            Asset asset = null;
            RBIComponent rbiComponent = null;
            
            // A level 2 node is an analysis directly under a component. A level 3 node is a child
            // analysis one step deeper, so its asset and component are one ParentNode further up.
            // At any other level, asset and rbiComponent stay null.
            if (assetViewTree.FocusedNode.Level == 2) {
                asset = (Asset)assetViewTree.FocusedNode.ParentNode.ParentNode.Tag;
                rbiComponent = (RBIComponent)assetViewTree.FocusedNode.ParentNode.Tag;
            }
            else if (assetViewTree.FocusedNode.Level == 3) {
                asset = (Asset)assetViewTree.FocusedNode.ParentNode.ParentNode.ParentNode.Tag;
                rbiComponent = (RBIComponent)assetViewTree.FocusedNode.ParentNode.ParentNode.Tag;
            }
            
            Analysis analysis = (Analysis)assetViewTree.FocusedNode.Tag;

            // Check for the existance of asset recommendation relationship
            if (!CheckAssetRecommendationRelationshipExists(asset)) {
                BeldaviaMsgBox.Show(string.Format(Properties.Resources.MSG_NORECOMM_GENERATED, asset.Entity.Family.ID, "MI_RBIRECOM"), Properties.Resources.CREATE_RBI_RECOMMENDATION,
                    BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information);
                return;
            }

            // The wizard receives the asset, component and analysis resolved from the tree, so the
            // focused node must be an analysis or child analysis for these casts to hold.
            CreateRecommendationWizard recommendationWizard = new CreateRecommendationWizard(asset, rbiComponent, analysis);

            if (recommendationWizard.ShowDialog(this) == DialogResult.OK) {
                // The wizard reports the chosen mechanism only as the combo's text. After the
                // mechanisms are reloaded, that text is mapped back to an entity by comparing it
                // with each DegradationMech name, and the first match is used.
                string selectedDegradationMechanism = (string)recommendationWizard.pDegMechCombo.SelectedItem;

                analysis.LoadDegradationMechanisms();
                for (int dmindex = 0; dmindex < analysis.DegradationMechanisms.Count; dmindex++) {
                    if (selectedDegradationMechanism == analysis.DegradationMechanisms[dmindex].DegradationMech) {
                        selectedDegradationMech = analysis.DegradationMechanisms[dmindex];
                        break;
                    }
                }
            }

            if (selectedDegradationMech != null) {
                // Recommendations are reloaded so that the detail rows shown when the row is
                // expanded include any the wizard created.
                selectedDegradationMech.LoadRecommendations();
                this.FindDMRowandExpand(selectedDegradationMech.Entity.Key);
            }
        }

        /// <summary>
        /// Finds the gridView3 row whose ENTY_KEY column equals Key and reopens its master row. It
        /// scans row indices from 0 to DataRowCount - 1; for example, with keys 101, 205 and 330
        /// and Key 205, rowHandle becomes 1. Because rowHandle starts at 0, the first row is the
        /// one collapsed and expanded when no row matches.
        /// </summary>
        private void FindDMRowandExpand(long Key) {
            int rowHandle = 0;
            
            for (int i = 0, cnt = gridView3.DataRowCount; i < cnt; i++) {
                DataRow row = gridView3.GetDataRow(i);
                // ENTY_KEY is converted with Convert.ToInt64, so the column must hold a value
                // convertible to long and not DBNull.
                long EnKey = System.Convert.ToInt64(row["ENTY_KEY"]);
                if (EnKey == Key) {
                    rowHandle = i;
                    break;
                }
            }

            // restoring the master row status
            gridControl3.SuspendLayout();
            // The row is collapsed and then expanded again, so it ends up open showing its detail
            // rows rather than being left in its previous state.
            gridView3.CollapseMasterRow(rowHandle, 0);
            gridView3.ExpandMasterRow(rowHandle);
            // Layout was suspended around the collapse and expand so the grid lays out once after
            // both.
            gridControl3.ResumeLayout();
        }

        /// <summary>
        /// Handles the Delete Analysis Task
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The <see cref="NavBarLinkEventArgs"/> instance containing the event data.</param>
        private void deleteAnalysis_LinkClicked(object sender, NavBarLinkEventArgs e) {

            // The cursor is saved before the confirmation and restored only at the end of the
            // method.
            Cursor currentCursor = Cursor.Current;

            // The confirmation names the focused analysis's entity ID, so the focused node must
            // carry an Analysis.
            BeldaviaMsgBoxButton Result = BeldaviaMsgBox.Show(this, string.Format(Properties.Resources.MSG_CONFIRM_DELETE, ((Analysis)assetViewTree.FocusedNode.Tag).Entity.ID), Properties.Resources.HEADER_CONFIRM_DEL,
                BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Question);

            if (Result == BeldaviaMsgBoxButton.Yes) {
                // This records whether the parent is a component (level 2) or an analysis (level
                // 3). Focus moves to the parent before the node is removed, and the parent's kind
                // decides which collections are reloaded afterwards.
                bool nodeWasUnderTreeRootNode = false;
                Cursor.Current = Cursors.WaitCursor;
                try {
                    if (assetViewTree.FocusedNode.Level == 2) {
                        // The analysis node was selected so this was node is a child of the Tree node.
                        nodeWasUnderTreeRootNode = true;
                    }

                    TreeListNode focusedNode = assetViewTree.FocusedNode;
                    // Focus moves to the parent before the delete, so the tree never focuses a
                    // removed node. From here on, FocusedNode is the parent.
                    assetViewTree.FocusedNode = assetViewTree.FocusedNode.ParentNode;

                    Cursor.Current = Cursors.WaitCursor;

                    ((Analysis)focusedNode.Tag).Delete();

                    assetViewTree.BeginUpdate();
                    assetViewTree.Nodes.Remove(focusedNode);

                    // For a child analysis, both the parent analysis's child list and the owning
                    // component's analysis list are reloaded. For a top-level analysis, only the
                    // component's list is reloaded.
                    if (!nodeWasUnderTreeRootNode) {
                        // This ok because the node selected had to be a child (depth 3) in order to call this method.
                        ((Analysis)assetViewTree.FocusedNode.Tag).LoadChildAnalyses();
                        ((RBIComponent)assetViewTree.FocusedNode.ParentNode.Tag).LoadAnalysis();
                    }
                    else {
                        ((RBIComponent)assetViewTree.FocusedNode.Tag).LoadAnalysis();
                    }

                    EnableDisableNavBarTasks();
                }
                finally {
                    // EndUpdate pairs with the BeginUpdate above even if the delete or a reload
                    // throws.
                    assetViewTree.EndUpdate();
                }
            }

            Cursor.Current = currentCursor;
        }

        /// <summary>
        /// Handles the LinkClicked event of the Create Component task.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The <see cref="NavBarLinkEventArgs"/> instance containing the event data.</param>
        private void createComponentItem_LinkClicked(object sender, NavBarLinkEventArgs e) {
            // The focused node must be an asset, since its Tag is cast to Asset both when the form
            // is built and when the component is attached.
            Cursor currentCursor = Cursor.Current;            
            try {
                CreateComponentForm createComponentForm = null;                
                // The form is bound to the focused asset's key. The find button is hidden and the
                // asset box is filled and disabled, so the new component can only belong to this
                // asset.
                createComponentForm = new CreateComponentForm(_user, _session, null, ((Asset)assetViewTree.FocusedNode.Tag).Entity.Key);

                createComponentForm.FindButton.Visible = false;
                createComponentForm.TextBoxAsset.Text = ((Asset)assetViewTree.FocusedNode.Tag).Entity.ID;
                createComponentForm.TextBoxAsset.Enabled = false;
                // The rest runs only when the dialog returns OK, including the finally block that
                // restores the cursor and refreshes the tasks.
                if (createComponentForm.ShowDialog() == DialogResult.OK) {
                    try {
                        Cursor.Current = Cursors.WaitCursor;
                        assetViewTree.BeginUpdate();

                        // The family chosen in the form is converted into a family ID through
                        // UnitPerspective.GetFamilyId, and that ID is the family the new component
                        // is created in.
                        string barSelectedFamily = UnitPerspective.GetFamilyId(createComponentForm.FamilySelectionControl.SelectedFamily, _user);

                        // Equipment and ComponentType are copied from the form onto the new
                        // component before it is attached to the asset and the asset entity is
                        // updated.
                        RBIComponent newRBIComponent = EntityWrapper.CreateNew<RBIComponent>(_session, barSelectedFamily);
                        newRBIComponent.Equipment = createComponentForm.EquipEntityID;
                        newRBIComponent.ComponentType = createComponentForm.ComponentType;

                        ((Asset)assetViewTree.FocusedNode.Tag).Components.Add(newRBIComponent);
                        ((Asset)assetViewTree.FocusedNode.Tag).Entity.Update();

                        // The new node goes under the focused asset node, with the component ID as
                        // its value and the component image index.
                        TreeListNode newNode = assetViewTree.AppendNode(new object[] { newRBIComponent.Entity.ID }, assetViewTree.FocusedNode.Id, 0, 0, 0); ;
                        newNode.Tag = newRBIComponent;
                        newNode.StateImageIndex = 1;
                    }
                    finally {
                        // The tree update is ended and the tasks and indicator are refreshed even
                        // if creating or attaching the component throws.
                        assetViewTree.EndUpdate();

                        EnableDisableNavBarTasks();

                        resetIndicator();

                        Cursor.Current = currentCursor;
                    }                    
                }
            }
            catch (Exception ex) {
                // Exceptions from building the form, the dialog or the creation are shown in an
                // error dialog instead of leaving the event handler.
                ErrorDialog.ShowException(this, ex);
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the Delete Component task.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The <see cref="NavBarLinkEventArgs"/> instance containing the event data.</param>
        private void deleteComponentItem_LinkClicked(object sender, NavBarLinkEventArgs e) {
            Cursor currentCursor = Cursor.Current;

            try {
                Cursor.Current = Cursors.WaitCursor;
                assetViewTree.BeginUpdate();

                // The focused node must be a component node, because its Tag is cast to
                // RBIComponent.
                RBIComponent rbiComponent = (RBIComponent)assetViewTree.FocusedNode.Tag;

                BeldaviaMsgBoxButton Result = BeldaviaMsgBox.Show(string.Format(Properties.Resources.MSG_CONFIRM_DELETE, rbiComponent.Entity.ID),
                                        Properties.Resources.HEADER_CONFIRM_DEL, BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Question);

                if (Result == BeldaviaMsgBoxButton.Yes) {
                    // Deletion is refused while the component still has potential degradation
                    // mechanisms or analyses. The user is told why, and neither the tree nor the
                    // data changes.
                    if (rbiComponent.PotentialDegradationMechanisms.Count > 0 || rbiComponent.Analyses.Count > 0) {
                        BeldaviaMsgBox.Show(this, string.Format(Properties.Resources.CANNOTDELETE, rbiComponent.Entity.ID),
                            string.Format(Properties.Resources.DELETE_HEADER, Properties.Resources.COMPONENT), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information);
                    }
                    else {
                        TreeListNode treeNode = assetViewTree.FocusedNode;
                        // Focus moves to the parent asset before the node is removed. Afterwards,
                        // LoadComponents reads that asset from FocusedNode.
                        this.assetViewTree.FocusedNode = assetViewTree.FocusedNode.ParentNode;

                        assetViewTree.Nodes.Remove(treeNode);

                        // Set the Component to marked for delete.
                        rbiComponent.Entity.MarkForDelete(EntityDeleteAction.Delete);
                        // MarkForDelete only flags the entity; this Update commits the deletion.
                        rbiComponent.Entity.Update();

                        assetViewTree.Nodes.Remove(treeNode);
                        ((Asset)assetViewTree.FocusedNode.Tag).LoadComponents();
                    }
                }
            }
            finally {
                assetViewTree.EndUpdate();
                Cursor.Current = currentCursor;
            }
            // The tasks are refreshed after the finally block, whether the user confirmed,
            // declined or was refused.
            EnableDisableNavBarTasks();
        }

        /// <summary>
        /// Handles the LinkClicked event of the Create Analysis task.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The <see cref="NavBarLinkEventArgs"/> instance containing the event data.</param>
        private void createAnalysisItem_LinkClicked(object sender, NavBarLinkEventArgs e) {
            Analysis analysis;
            TreeListNode treeListNode = null;
            // The saved cursor and the indicator are restored in the finally block, so this also
            // covers the early return when no component is focused.
            Cursor currentCursor = Cursor.Current;
            try {
                Cursor.Current = Cursors.WaitCursor;

                // If the focused node is a component node get its parent asset node
                if (assetViewTree.FocusedNode.Level == 1) {
                    // The parent of a component node is its asset node, which supplies the risk
                    // matrix when risk assessment is enabled.
                    treeListNode = assetViewTree.FocusedNode.ParentNode;
                }

                // If no component node was focused 
                if (treeListNode == null) {
                    return;
                }

                assetViewTree.BeginUpdate();

                // With risk assessment enabled, the analysis is created with the owning asset's
                // RiskMatrix; otherwise the overload without arguments is used.
                if (_riskAssessmentEnabled) {
                    analysis = ((RBIComponent)(assetViewTree.FocusedNode.Tag)).CreateAnalysis(_riskAssessmentEnabled, ((Asset)(treeListNode.Tag)).RiskMatrix);
                }
                else {
                    analysis = ((RBIComponent)(assetViewTree.FocusedNode.Tag)).CreateAnalysis();
                }

                // The analysis node is appended under the focused component. Image 4 marks
                // analysis nodes, and the component is then expanded so the new node is visible.
                TreeListNode treeNode = assetViewTree.AppendNode(new object[] { analysis.Entity.ID }, assetViewTree.FocusedNode.Id, 0, 0, 0);
                treeNode.Tag = analysis;
                treeNode.StateImageIndex = 4;

                assetViewTree.FocusedNode.Expanded = true;
            }
            finally {
                assetViewTree.EndUpdate();
                Cursor.Current = currentCursor;

                resetIndicator();
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the Generate Recommendation task.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The <see cref="NavBarLinkEventArgs"/> instance containing the event data.</param>
        private void NavBarItemGenerateRecommendations_LinkClicked(object sender, NavBarLinkEventArgs e) {
            BeldaviaMsgBoxButton Result;
            bool recommendationsWereGenerated = false;
            // This holds the recommendation count before generating. Recommendations count as
            // generated only if the count after the reload is larger; for example, 3 before and 5
            // after shows the created message, while 3 and 3 shows the not-created message.
            int noOfRecommSource = 0;
            
            Cursor currentCursor = Cursor.Current;
            try {
                Cursor.Current = Cursors.WaitCursor;
                
                // For a top-level analysis, the asset is two levels up and the relationship check
                // runs before anything is generated.
                if (assetViewTree.FocusedNode.Level == 2) {
                    Analysis analysis = (Analysis)assetViewTree.FocusedNode.Tag;
                    Asset asset = (Asset)assetViewTree.FocusedNode.ParentNode.ParentNode.Tag;

                    // Check for asset recommendation relationship existance
                    if (!CheckAssetRecommendationRelationshipExists(asset)) {
                        BeldaviaMsgBox.Show(string.Format(Properties.Resources.MSG_NORECOMM_GENERATED, asset.Entity.Family.ID, "MI_RBIRECOM"), Properties.Resources.CREATE_RBI_RECOMMENDATION,
                            BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information);
                        return;
                    }

                    analysis.LoadRecommendations();
					noOfRecommSource= analysis.Recommendations.Count;

                    // Confirmation is asked only when the analysis already has recommendations.
                    // Answering No leaves the method without generating anything.
                    if (analysis.Recommendations.Count > 0) {
                        string strCreateRecomm = string.Format(Properties.Resources.MSG_CONFIRM_CREATE_RECOMM, analysis.Entity.ID.Trim());
                        Result = BeldaviaMsgBox.Show(strCreateRecomm, Properties.Resources.CREATE_RBI_RECOMMENDATION, BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Question);
                        if (Result == BeldaviaMsgBoxButton.No) {
                            return;
                        }
                    }

                    RBIComponent rbiComponent = (RBIComponent)assetViewTree.FocusedNode.ParentNode.Tag;
                    // GenerateRecommendation receives the asset and component resolved from the
                    // tree. The reload that follows gives the count compared against
                    // noOfRecommSource.
                    analysis.GenerateRecommendation(asset, rbiComponent);
                    analysis.LoadRecommendations();
					if(noOfRecommSource<analysis.Recommendations.Count)
                        recommendationsWereGenerated = true;

                    // The degradation mechanism grid is rebuilt so it reflects the recommendations
                    // just generated.
                    LoadDMGrid();
                }
                else if (assetViewTree.FocusedNode.Level == 3) {
                    Analysis analysis = (Analysis)assetViewTree.FocusedNode.Tag;
                    // Child analyses generate recommendations only when EventType is "F", and this
                    // branch does not check the recommendation relationship. Other child analyses,
                    // and nodes at other levels, fall through to the not-created message.
                    if (analysis.EventType == "F") {
                        analysis.LoadRecommendations();
						noOfRecommSource=analysis.Recommendations.Count;
                        if (analysis.Recommendations.Count > 0) {
                            string strCreateRecomm = string.Format(Properties.Resources.MSG_CONFIRM_CREATE_RECOMM, analysis.Entity.ID);
                            Result = BeldaviaMsgBox.Show(strCreateRecomm, Properties.Resources.CREATE_RBI_RECOMMENDATION, BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Question);
                            if (Result == BeldaviaMsgBoxButton.No) {
                                return;
                            }
                        }

                        // For a child analysis, the asset is three levels up and the component two
                        // levels up.
                        Asset asset = (Asset)assetViewTree.FocusedNode.ParentNode.ParentNode.ParentNode.Tag;
                        RBIComponent rbiComponent = (RBIComponent)assetViewTree.FocusedNode.ParentNode.ParentNode.Tag;

                        analysis.GenerateRecommendation(asset, rbiComponent);
                        analysis.LoadRecommendations();
						if(noOfRecommSource < analysis.Recommendations.Count)
							recommendationsWereGenerated = true;

                        LoadDMGrid();
                    }
                }

                // The cursor is restored before the result message so the dialog does not show the
                // wait cursor. The finally block restores it again for the early returns.
                Cursor.Current = currentCursor;

                if (recommendationsWereGenerated) {
                    BeldaviaMsgBox.Show(Properties.Resources.MSG_RECOMM_CREATED,
                        Properties.Resources.CREATE_RBI_RECOMMENDATION, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information);
                }
                else {
                    BeldaviaMsgBox.Show(Properties.Resources.MSG_NORECOMM_CREATED,
                        Properties.Resources.CREATE_RBI_RECOMMENDATION, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information); 
                }
            }
            finally {
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// Checks whether the RBI recommendation relationship exists.
        /// </summary>
        /// <param name="asset">Asset to be checked</param>
        /// <returns>True if relationship is defined.</returns>
        private bool CheckAssetRecommendationRelationshipExists(Asset asset) {
            // A family that is not an EntityFamily, or is null, is treated as having no
            // recommendation relationship.
            EntityFamily assetFamily = asset.Entity.Family as EntityFamily;
            if (assetFamily == null) {
                return false;
            }

            RelationshipDefinitionCollection assetSuccessorFamilys = assetFamily.Successors;
            if (assetSuccessorFamilys.Count > 0) {
                foreach (RelationshipDefinition suceessor in assetSuccessorFamilys) {
                    // A successor definition matches only when both the relationship family ID and
                    // the successor family ID equal these literal strings. The first match returns
                    // true.
                    if (suceessor.RelationshipFamily.ID == "MI Has Recommendations" && suceessor.SuccessorFamily.ID == "MI_RBIRECOM") {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Handles the LinkClicked event of the "Complete Bulk Calculation" task.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The <see cref="NavBarLinkEventArgs"/> instance containing the event data.</param>
        private void BulkCalculateAnalysesItem_LinkClicked(object sender, NavBarLinkEventArgs e) {
            // Unsaved datasheet changes are resolved only when an analysis is focused and a
            // datasheet control exists. Otherwise the calculation starts straight away.
            if (assetViewTree.FocusedNode.Level == 2 && systemControl1.SystemDSControl != null) {
                if (systemControl1.SystemDSControl.DataRecord.IsDirty) {
                    // The dirty record is taken as an Entity so the No choice can undo its
                    // changes.
                    Entity anlAsset = systemControl1.SystemDSControl.DataRecord as Entity;

                    BeldaviaMsgBoxButton result = BeldaviaMsgBox.Show(this, Properties.Resources.ANALYSIS_NOT_SAVED, Properties.Resources.NOT_SAVED_HEADER,
                        BeldaviaMsgBoxButtons.YesNoCancel, BeldaviaMsgBoxIcon.Information);

                    switch (result) {
                        case BeldaviaMsgBoxButton.Yes:
                            Cursor.Current = Cursors.WaitCursor;

                            // Yes saves through the same handler the datasheet's save button uses
                            // before the calculation starts.
                            this.SystemDSControl_OnSaveButtonClicked(null, null);
                            break;
                        case BeldaviaMsgBoxButton.No:
                            Cursor.Current = Cursors.WaitCursor;
                            // No discards the pending edits with Undo, then calls
                            // MenuOperations_ItemClicked with null arguments.
                            anlAsset.Undo();

                            this.MenuOperations_ItemClicked(null, null);
                            break;
                        case BeldaviaMsgBoxButton.Cancel:
                            // Cancel leaves without creating the result form or starting the
                            // thread.
                            return;
                    }
                }
            }

            #region Bulk Calculations Part
            // A new ResultForm replaces any previous _resultForm. It is shown modeless with its
            // cancel button disabled, and FormClosed is handled by _resultForm_FormClosed.
            _resultForm = new ResultForm();
            _resultForm.BtnCancel.Enabled = false;
            _resultForm.FormClosed += new FormClosedEventHandler(_resultForm_FormClosed);
            _resultForm.Show();

            // CalculateAllAnalyses runs on a new named thread, started after the form is shown.
            // The UI thread's culture and UI culture are copied so formatting and resources on the
            // worker match the UI.
            Thread thread = new Thread(CalculateAllAnalyses);
            thread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            thread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            thread.Name = "Equipment_Batch_Calculate";
            thread.Start();
            #endregion
        }


        #endregion
        /// <summary>
        /// A right-click shows popupMenuNodes at the screen position of the mouse, but only when
        /// the focused node, not necessarily the node under the mouse, is an analysis or child
        /// analysis.
        /// </summary>
        private void assetViewTree_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (e.Button == System.Windows.Forms.MouseButtons.Right) {
                if (assetViewTree.FocusedNode != null && (assetViewTree.FocusedNode.Level == 2 || assetViewTree.FocusedNode.Level == 3)) {
                    this.assetViewTree.PointToClient(System.Windows.Forms.Control.MousePosition);
                    popupMenuNodes.ShowPopup(System.Windows.Forms.Control.MousePosition);
                }
            }
        }
        /// <summary>
        /// The focused node must be an analysis. Its entity is reloaded through
        /// ReloadEntityIfChanged and its consequence evaluations are reloaded before RefreshUI
        /// rebuilds the grids and datasheet from them, so this order must be kept.
        /// </summary>
        private void bbRefreshCE_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            Cursor currentCursor = Cursor.Current;
            
            try {
                Cursor.Current = Cursors.WaitCursor;

                Analysis analysis = (Analysis)assetViewTree.FocusedNode.Tag;
                analysis.Entity.ReloadEntityIfChanged();
                analysis.LoadConsequenceEvaluations();

                this.RefreshUI();
            }
            finally {
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// MUST BE CALLED AFTER bbRefreshCE_ItemClick() because the the CE, SF, BPF, and CM has to be available to
        /// this method.
        /// </summary>
        private void RefreshUI() {
            // Update the grids
            if (assetViewTree.FocusedNode.Level == 2 || assetViewTree.FocusedNode.Level == 3) {
                // The focused Tag's type is passed for both LoadGrids arguments, and the datasheet
                // is loaded by the Tag's entity key. Both steps run only for analysis and child
                // analysis nodes.
                LoadGrids(assetViewTree.FocusedNode.Tag.GetType(), assetViewTree.FocusedNode.Tag.GetType());
                LoadDataSheet(((EntityWrapper)assetViewTree.FocusedNode.Tag).Entity.Key);

                try {
                    // When a result form exists, it is brought forward and a line break is
                    // appended to its results text, separating successive outputs.
                    if (_resultForm != null) {
                        _resultForm.Focus();
                        _resultForm.TextBoxCalculationResults.Text += Environment.NewLine;
                    }
                }
                catch {
                    // Eat the excpetion because this operation will fail in the event that the main window is not shown.
                }
            }
        }
    }
}
