/*
 * Handles the grid and tree events of the asset perspective window. A change of focus in
 * assetViewTree decides which grids are shown and loaded. A left click in the first visible column
 * of a grid opens that row's entity in a form, then saves the grid's layout preference and
 * rebuilds the grid. The degradation mechanism grid (gridView3) is a master-detail grid: its
 * single child level lists a mechanism's recommendations, loaded on demand and shown through a
 * view built by PopulateLevelNodes. The handlers share the focused tree node's Tag, where level 1
 * holds components and levels 2 and 3 hold analyses, plus the preference managers and
 * _assocLinksManager, which the associated-page context menus use.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using Beldavia.Plugins;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Data;
using DevExpress.XtraNavBar;
using Beldavia.Common.BeldaviaMsgBox;

using Beldavia;
using MI = Beldavia;
using MM = Beldavia.Core.Metadata;
using MC = Beldavia.Core;
using RBICommon = Beldavia.RBI.Common;
using Beldavia.Core.Offline.SystemSettings;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RBI.Common;
using Beldavia.RBI.ActiveX.RiskEngine;
using Beldavia.RBI.Client.Properties;
using Beldavia.Registry;
using Beldavia.Core.DataManager.ObjectModel;
using R=Beldavia.Registry;
using Beldavia.Registry.AssociatedLinks;
using Beldavia.Registry.UrlRegistration;
using Beldavia.Core.Security;
using Beldavia.Registry.Protocol;
using Beldavia.RBI.FlightRecorder;
using Beldavia.Registry.ApplicationPage;
using Beldavia.Registry.Framework;
using MC__DataManager = Beldavia.Core.DataManager;
using Beldavia.Core.Exceptions;
using Beldavia.CriticalityCalculator.Engine;

namespace Beldavia.RBI.Client
{
    /// <summary>
    /// AssetPerspective child window extends ChildFrameworkWindow frm Framework. 
    /// </summary>
    public partial class AssetPerspective : ChildFrameworkWindow
    {
        /// <summary>
        /// Asks the user what to do with unsaved data sheet edits. It returns false only for a
        /// Cancel result; every other path returns true, including the locked-analysis path, which
        /// throws the edits away.
        /// </summary>
        private bool ValidateData()
        {
            
                // Prompting happens only when the system control exists and its record is dirty;
                // otherwise nothing is touched and true is returned.
                if (systemControl1.SystemDSControl != null && systemControl1.SystemDSControl.DataRecord.IsDirty)
                {
                    // The data sheet's own entity, which is undone separately from the focused
                    // tree node's entity.
                    MC__DataManager.Entity entityChild = systemControl1.SystemDSControl.DataRecord as MC__DataManager.Entity;
                    // Levels 2 and 3 of the tree hold Analysis objects, so the Tag cast is valid
                    // only there; a locked analysis has its edits undone before the message, so
                    // nothing is saved.
                    if ((assetViewTree.FocusedNode.Level == 2 || assetViewTree.FocusedNode.Level == 3) &&
                         IsAnalysisLocked(((RBICommon.Analysis)assetViewTree.FocusedNode.Tag).Entity))
                    {
                           entityChild.Undo();
                           BeldaviaMsgBox.Show(Resources.LOCKED_ANALYSIS_MESSAGE, Resources.LOCKED_ANALYSIS_HEADER,
                                                BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Exclamation);
                           return true;
                    }
                   
                    // Yes saves and No discards; either way the caller may go on.
                    BeldaviaMsgBoxButton button = BeldaviaMsgBox.Show(this, Resources.NOT_SAVED,
                                               Resources.NOT_SAVED_HEADER,
                                               BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Exclamation);
                    switch (button)
                    {
                        case BeldaviaMsgBoxButton.Yes:                            
                            // Saves through the same handler the save button uses, passing null
                            // for sender and arguments.
                            SystemDSControl_OnSaveButtonClicked(null, null);
                            return true;
                        case BeldaviaMsgBoxButton.No:
                            ((Core.DataManager.DataRecord)((EntityWrapper)assetViewTree.FocusedNode.Tag).Entity).Undo();
                            // The focused tree entity is undone on the line above, then the data
                            // sheet entity; ReloadEntityIfChanged then refreshes the sheet's
                            // entity.
                            entityChild.Undo();
                            entityChild.ReloadEntityIfChanged();
                            return true;
                        case BeldaviaMsgBoxButton.Cancel:
                            return false;
                    }
                }
            return true;
        }
        #region Events

        /// <summary>
        /// For PDM Grid - click on hyperlink
        /// For CE Grid - click on hyperlink
        /// </summary>
                
        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Acts only on a left click on a real data row under a column, not on the empty area
            // below the rows.
            GridHitInfo hitInfo = gridView1.CalcHitInfo(new Point(e.X, e.Y));
            MC__DataManager.Entity entity = null;
            if (hitInfo.InRow && hitInfo.HitTest != GridHitTest.EmptyRow && e.Button == MouseButtons.Left && hitInfo.Column != null)
            {
                // Only the first visible column behaves as a link, matching the hyperlink editor
                // that LoadPDMGrid puts on column index 0.
                if (hitInfo.Column.VisibleIndex == 0)
                {
                    // gridView1 shows PDMs for a component (level 1) and CEs for an analysis
                    // (levels 2 and 3), so the tree level decides how the row handle is read.
                    if (assetViewTree.FocusedNode.Level == 1)
                    {
                        PotentialDegradationMechanism pdm = GetSelectedComponentPDM(hitInfo.RowHandle);
                        if (pdm != null)
                        {
                            if (pdm != null)
                            {
                                entity = pdm.Entity;
                                ShowEntityForm(entity);

                            }
                        }
                    }
                    else if (assetViewTree.FocusedNode.Level == 2 || assetViewTree.FocusedNode.Level == 3)
                    {
                        ConsequenceEvaluation ce = GetSelectedCE(hitInfo.RowHandle);
                        if (ce != null)
                        {
                            entity = ce.Entity;
                            ShowEntityForm(entity);
                            // After the form is shown, the CE layout is saved and the grid is
                            // rebuilt from current data, so the reload keeps the user's column
                            // layout.
                            _pdmCEGridPreferenceManager.SavePreference();
                            LoadCEGrid();

                        }
                    }
                }
            }
        }

        /// <summary>
        /// For Degradation Mechanism Evaluation Grid - click on hyperlink
        /// </summary>

        private void gridView2_MouseDown(object sender, MouseEventArgs e)
        {
            // Degradation mechanism evaluation grid; it needs only a left click on the first
            // visible column to open the row's entity.
            GridHitInfo info = gridView2.CalcHitInfo(new Point(e.X, e.Y));

            if (info.Column != null && e.Button == MouseButtons.Left)
            {
                if (info.Column != null && info.Column.VisibleIndex == 0)
                {
                    DegradationMechanismEvaluation dme = GetSelectedDME(info.RowHandle);
                    MC__DataManager.Entity entity = null;
                    if (dme != null)
                    {
                        entity = dme.Entity;
                        ShowEntityForm(entity);
                        _dmeGridPreferenceManager.SavePreference();
                        // The entity is reloaded before LoadDMEGrid so the rebuilt grid reads its
                        // current values.
                        dme.Entity.ReloadEntityIfChanged();
                        LoadDMEGrid();
                    }
                }
            }
        }

        /// <summary>
        /// For Degradation Mechanism grid - click on hyperlink
        /// </summary>

        private void gridView3_MouseDown(object sender, MouseEventArgs e)
        {

            // Two passes over one hit test. A click on any row cell updates the mitigated-risk
            // button, and a click in the first column also opens the mechanism's form.
            var hitInfo = gridView3.CalcHitInfo(new Point(e.X, e.Y));

            if ((hitInfo.InRow) && (hitInfo.InRow)
                    && (hitInfo.HitTest != DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowIndicator))
            {
                DegradationMechanism dm = GetSelectedDM(hitInfo.RowHandle);
                if (dm != null)
                {
                    dm.LoadRecommendations();
                    // Needs both feature flags and at least one recommendation. For example, a
                    // mechanism with zero recommendations disables the button even when both flags
                    // are true.
                    btnMitigatedRisk.Enabled = _riskAssessmentEnabled && _riskMitigationEnabled && dm.Recommendations.Count > 0;
                }
            }

            if (hitInfo.Column != null)
            {
                if (((hitInfo.InRow) && (hitInfo.InRow)
                    && (hitInfo.HitTest != DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowIndicator)))
                {
                    // First visible column only; _dmGridPreferenceManager_ConfiguringColumnStyle
                    // gives that column its hyperlink editor.
                    if (hitInfo.Column.VisibleIndex == 0)
                    {
                        DegradationMechanism dm = GetSelectedDM(hitInfo.RowHandle);
                        MC__DataManager.Entity entity = null;
                        if (dm != null)
                        {
                            entity = dm.Entity;
                            ShowEntityForm(entity);
                            // The layout is saved before LoadDMGrid rebuilds the grid, so the
                            // user's column settings carry over.
                            _dmGridPreferenceManager.SavePreference();
                            LoadDMGrid();


                        }
                    }
                }
            }
        }

        /// <summary>
        /// Has an empty body, so attaching it to an event has no effect.
        /// </summary>
        private void DummyEventHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// For Grid context menu
        /// </summary>
        /// <param name="user"></param>
        /// <param name="entity"></param>
        /// <param name="handler"></param>
        /// <param name="menu"></param>
        private void AssociatedPagesGridRow(MC.Security.ApplicationUser.ApplicationUser user, MC__DataManager.Entity entity, EventHandler handler, ref ContextMenu menu)
        {
            // With no entity the manager is cleared and the menu items get no click handler.
            if (entity == null)
            {
                this._assocLinksManager = null;
                return;
            }
            // A new manager is created on each call and replaces the old one, so link clicks act
            // on the most recently built menu.
            _assocLinksManager = new R.AssociatedLinks.AssociatedLinksManager(entity.ApplicationUser);
            foreach (MenuItem item in menu.MenuItems)
            {
                // Each item is cast to AssociatedPageMenuItem with a FamilyHyperlink tag; an item
                // of another type would throw here.
                item.Click += new EventHandler(handler);
                _assocLinksManager.AddItem(item, new AssociatedLink((FamilyHyperlink)((AssociatedPageMenuItem)item).Tag, false,
                    entity));
            }
        }

        #region Associated Link Page
        /// <summary>
        /// For grid context menu
        /// </summary>
                
        private void GridAssociatedPagesItem_LinkClicked(object sender, EventArgs e)
        {
            // Relies on AssociatedPagesGridRow having set _assocLinksManager; after a call with a
            // null entity the field is null.
            _assocLinksManager.InvokeItem(sender);
        }

        #endregion

        /// <summary>
        /// To change grid column name of degradation mechanism grid
        /// </summary>

        private void _dmGridPreferenceManager_ConfiguringColumnStyle(object sender, GridColumnEventArgs e)
        {
            // Captions come from the metadata fields of family MI_RBDEMECH, matched by field ID;
            // columns with no matching field keep their caption.
            MM.MetadataReader metadataReader = MM.MetadataReader.CreateInstance(_user);
            MM.MetadataFieldCollection fieldCol = metadataReader.EntityFamilies.FindItem("MI_RBDEMECH").Fields;

            if (fieldCol != null)
            {
                for (int i = 0; i < fieldCol.Count; i++)
                {
                    if (e.Column.FieldName == fieldCol[i].ID)
                    {
                        e.Column.Caption = fieldCol[i].Caption;
                    }
                }
            }
            // The first visible column gets a hyperlink editor, which is why gridView3_MouseDown
            // treats a click there as opening a link.
            if (e.Column.VisibleIndex == 0)
            {
                RepositoryItemHyperLinkEdit edit = new RepositoryItemHyperLinkEdit();
                e.Column.ColumnEdit = edit;
            }
        }

        /// <summary>
        /// For Degradation mechanism grid
        /// </summary>

        private void gridView3_MasterRowGetRelationName(object sender, MasterRowGetRelationNameEventArgs e)
        {
            // The only relation name. It must equal node1.RelationName in PopulateLevelNodes,
            // because gridView3_MasterRowGetLevelDefaultView looks up the level tree node by this
            // key.
            e.RelationName = "MI Has Recommendations";
        }

        /// <summary>
        /// For Degradation mechanism grid
        /// </summary>

        private void gridView3_MasterRowGetRelationDisplayCaption(object sender, MasterRowGetRelationNameEventArgs e)
        {
            // Display caption for the relation: index 0 gets the localized recommendations text
            // and any other index gets an empty string.
            e.RelationName = GetLocalizedRelationIdentifier(e.RelationIndex);
        }

        /// <summary>
        /// For Degradation Mechanism grid
        /// If grid has child , expand icon will be shown
        /// </summary>
                
        private void gridView3_MasterRowEmpty(object sender, MasterRowEmptyEventArgs e)
        {
            // IsEmpty decides whether the row can expand. Recommendations are reloaded on every
            // call, and when no mechanism is found the flag is left as the grid set it.
            DegradationMechanism dm = GetSelectedDM(e.RowHandle);
            if (dm != null)
            {
                dm.LoadRecommendations();
                e.IsEmpty = dm.Recommendations.Count == 0;
            }
        }

        /// <summary>
        /// For Degradation Mechanism grid
        /// </summary>
                
        private void gridView3_MasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
        {
            // Supplies the mechanism's recommendations as the detail rows, reloading them first so
            // the list is current when the row expands.
            DegradationMechanism dm = GetSelectedDM(e.RowHandle);
            if (dm != null)
            {
                dm.LoadRecommendations();
                e.ChildList = dm.Recommendations as IList;
            }
        }

        /// <summary>
        /// For Degradation Mechanism grid
        /// </summary>
        private void gridView3_MasterRowGetRelationCount(object sender, MasterRowGetRelationCountEventArgs e)
        {
            //number of childs
            e.RelationCount = 1;
        }

        /// <summary>
        /// For Degradation Mechanism grid
        /// </summary>
                
        private void gridView3_MasterRowGetLevelDefaultView(object sender, MasterRowGetLevelDefaultViewEventArgs e)
        {
            // Reuses the relation-name handler to get the key, then takes the view template that
            // PopulateLevelNodes registered under it.
            if (gridView3.GridControl == null) return;
            string str = string.Empty;
            MasterRowGetRelationNameEventArgs args = new MasterRowGetRelationNameEventArgs(e.RowHandle, e.RelationIndex, str);
            gridView3_MasterRowGetRelationName(sender, args);
            e.DefaultView = gridView3.GridControl.LevelTree.Nodes[args.RelationName].LevelTemplate;
        }

        /// <summary>
        /// For degradation mechanism grid
        /// </summary>

        private string GetLocalizedRelationIdentifier(int relationIndex)
        {
            // Only relation index 0 exists, matching the relation count of 1 set in
            // gridView3_MasterRowGetRelationCount.
            switch (relationIndex)
            {
                case 0:
                    return Resources.HAS_RECOMMENDATIONS;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// For Degradation mechanism grid
        /// </summary>
        private void PopulateLevelNodes()
        {
            // Registers one level node whose template is the recommendation view, wrapping the
            // change in BeginInit/EndInit on the grid control.
            if (gridView3.GridControl == null) return;
            List<GridLevelNode> levelnodes = new List<GridLevelNode>();

            GridLevelNode node1 = new GridLevelNode();

            // The built view is kept in _recommView and tied to the same grid control before it
            // becomes the level template.
            _recommView = BuildRecommendationView();
            _recommView.GridControl = gridView3.GridControl;
            node1.RelationName = "MI Has Recommendations";
            node1.LevelTemplate = _recommView;
            levelnodes.Add(node1);
            gridView3.GridControl.BeginInit();

            gridView3.GridControl.LevelTree.Nodes.AddRange(levelnodes.ToArray());
            gridView3.GridControl.EndInit();
        }

        /// <summary>
        /// For Degradation mechanism grid
        /// </summary>

        private BaseView BuildRecommendationView()
        {
            // Detail view for recommendations. EnableMasterViewMode is false, so recommendation
            // rows have no further detail level of their own.
            GridView gridView = new GridView();
            gridView.BeginInit();
            gridView.Name = "MI Has Recommendations";
            gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            gridView.OptionsBehavior.Editable = true;
            gridView.OptionsCustomization.AllowColumnMoving = false;
            gridView.OptionsCustomization.AllowGroup = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ColumnAutoWidth = true;
            gridView.OptionsDetail.EnableMasterViewMode = false;
            // GotFocus changes the toolbar to recommendation mode; MainView_GotFocus changes it
            // back.
            gridView.GotFocus += new EventHandler(detailView_GotFocus);
            gridView.RowCellStyle += new RowCellStyleEventHandler(view_RowCellStyle);

            GridColumn recomIDColumn = new GridColumn();
            GridColumn recommStateColumn = new GridColumn();
            GridColumn recommNameColumn = new GridColumn();

            // With SingleClick set, one click on a recommendation ID raises OpenLink, which opens
            // that recommendation's form.
            RepositoryItemHyperLinkEdit certlink = new RepositoryItemHyperLinkEdit();
            recomIDColumn.ColumnEdit = certlink;

            recomIDColumn.FieldName = "RecommendationID";
            recomIDColumn.Name = "RecommendationIDCol";
            recomIDColumn.Caption = Resources.RECOMMENDATION_ID;
            recomIDColumn.Visible = true;
            recomIDColumn.VisibleIndex = 0;

            certlink.Name = "recommLinkEditor";
            certlink.SingleClick = true;
            certlink.OpenLink += new OpenLinkEventHandler(recommLinkEditor_OpenLink);

            recommStateColumn.Name = "RecommendationStateCol";
            recommStateColumn.Caption = Resources.RECOMMENDATION_STATE;
            recommStateColumn.FieldName = "RecommendationState";
            recommStateColumn.Visible = true;
            recommStateColumn.VisibleIndex = 1;
            // State and headline are read-only; the view is editable, but only the ID column,
            // which has the link editor, is left open to editing.
            recommStateColumn.OptionsColumn.AllowEdit = false;

            recommNameColumn.Name = "RecommendationHeadlineCol";
            recommNameColumn.Caption = Resources.RECOMMENDATION_HEADLINE_CAPTION;
            recommNameColumn.FieldName = "RecommendationHeadline";
            recommNameColumn.Visible = true;
            recommNameColumn.VisibleIndex = 2;
            recommNameColumn.OptionsColumn.AllowEdit = false;

            gridView.Columns.AddRange(new GridColumn[] { recomIDColumn, recommStateColumn, recommNameColumn });
            gridView.EndInit();
            return gridView;
        }

        /// <summary>
        /// For Degradation mechanism grid
        /// </summary>

        void view_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            // Paints the focused row of a recommendation view in light yellow with black text.
            if (e.RowHandle == view.FocusedRowHandle)
            {
                e.Appearance.BackColor = Color.FromArgb(255, 255, 192);
                e.Appearance.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// For Degradation mechanism grid
        /// </summary>

        private void detailView_GotFocus(object sender, EventArgs e)
        {
            // While a recommendation list has focus, the add and risk buttons are disabled and the
            // remove button's hint changes to deleting a recommendation.
            btnAddDM.Enabled = false;
            btnUnMitigatedRisk.Enabled = false;
            btnMitigatedRisk.Enabled = false;
            btnRemoveDM.Hint = Resources.DELETE_RECOMM;
        }

        /// <summary>
        /// For Degradation mechanism grid
        /// </summary>

        private void MainView_GotFocus(object sender, EventArgs e)
        {
            // Restores mechanism mode. The mitigated-risk button is not enabled here;
            // gridView3_MouseDown sets it again from the clicked mechanism.
            btnAddDM.Enabled = true;
            btnUnMitigatedRisk.Enabled = _riskAssessmentEnabled;
            btnRemoveDM.Hint = Resources.REMOVE_DM_CAPTION;
        }

        /// <summary>
        /// For Degradation mechanism grid
        /// </summary>

        void recommLinkEditor_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // After a link click in a detail row, FocusedView is the recommendation view, and its
            // focused row is the clicked Recommendation.
            GridView view = gridControl3.FocusedView as GridView;
            Recommendation recomm = (Recommendation)view.GetRow(view.FocusedRowHandle);
            if (recomm != null)
            {
                MC__DataManager.Entity entity = recomm.Entity;
                ShowEntityForm(entity);
            }
        }

        /// <summary>
        /// For Degradation Mechanism grid
        /// funciton to draw the expansion icon for the grid rows which have child rows
        /// </summary>
                
        private void gridView3_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;

            // Only runs while gridView3 is in master view mode, when rows can have expand buttons.
            if ((view == null) || (!gridView3.OptionsDetail.EnableMasterViewMode)) return;

            if (e.Column.VisibleIndex == 0)
            {
                bool isEmpty = true;
                int relationCount = 0; ;
                // Gets the relation count from the same handler the grid uses (1), then checks
                // each relation for child rows.
                MasterRowGetRelationCountEventArgs args = new MasterRowGetRelationCountEventArgs(e.RowHandle, relationCount);
                gridView3_MasterRowGetRelationCount(sender, args);
                relationCount = args.RelationCount;
                for (int i = 0; i < relationCount; i++)
                {
                    if (!view.IsMasterRowEmptyEx(e.RowHandle, i))
                    {
                        isEmpty = false;
                        break;
                    }
                }
                // When no relation has rows, the cell's button rectangle is emptied so no expand
                // button is drawn.
                if (isEmpty)
                {
                    (e.Cell as GridCellInfo).CellButtonRect = Rectangle.Empty;
                }
            }
        }

        #region Grp Associated Pages Navbar item

        /// <summary>
        /// For Grp Associated Page Navbar Item
        /// </summary>

        private void NavBarGrpAssocPages_OnRootAssociatedPagesClicked(object sender, EventArgs e)
        {
            // The menu's x position is set 10 pixels inside the task window's right edge, while y
            // keeps the mouse position in that window's coordinates. For example, a width of 200
            // gives x = 190.
            int Xcor = -10;
            MC__DataManager.Entity entity = ((EntityWrapper)this.assetViewTree.FocusedNode.Tag).Entity;
            if (entity != null)
            {

                Point position = MousePosition;
                position = _taskWindow.PointToClient(position);
                position.X = _taskWindow.Width + Xcor;

                ContextMenu menu = new ContextMenu();
                // The menu header text comes from the FamilyHyperlink stored on the clicked nav
                // bar item's menu item.
                string headerText = ((FamilyHyperlink)((AssociatedPageMenuItem)((NavBarItem)sender).Tag).Tag).DefaultText;
                // Fills the menu for the focused entity, with InvokeItem as the handler of every
                // entry.
                ConstructMenu.ConstructContextMenu(_user, entity, new EventHandler(InvokeItem), headerText, ref menu);
                menu.Show(_taskWindow, position);
            }
        }

        /// <summary>
        /// For Grp Associted Pages Contextmenu
        /// </summary>

        public void InvokeItem(object sender, EventArgs arg)
        {
            // The item is cast before the null check, and the focused node's entity decides
            // whether the URL is resolved against it.
            AssociatedPageMenuItem item = (AssociatedPageMenuItem)sender;
            MC__DataManager.Entity entity = ((EntityWrapper)this.assetViewTree.FocusedNode.Tag).Entity;
            if (item == null) return;

            if (entity != null)
            {
                // Placeholders in the hyperlink URL are resolved from the entity; without an
                // entity, the line below navigates to the raw URL.
                BeldaviaProtocol.Navigate(AssociatedLink.ResolveUrl(((FamilyHyperlink)item.Tag).Url, entity));
            }
            else
            {
                BeldaviaProtocol.Navigate(((FamilyHyperlink)item.Tag).Url);
            }
        }
        #endregion

        /// <summary>
        /// When there is change of focus on the TreeView
        /// </summary>
                
        private void assetViewTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Order matters: the associated pages and data sheet follow the new node first, then
            // the grids load, with the old node's type passed in so its layouts are saved before
            // the grids are replaced.
            _taskWindow.ConstructAssociatedPageItems(((MC__DataManager.ObjectModel.EntityWrapper)this.assetViewTree.FocusedNode.Tag).Entity);
            LoadDataSheet(((MC__DataManager.DataRecord)((EntityWrapper)this.assetViewTree.FocusedNode.Tag).Entity).Key);
            // The old node or its Tag may be null, for example on first focus; then no preference
            // is saved.
            Type oldNodeType = (e.OldNode != null && e.OldNode.Tag != null) ? e.OldNode.Tag.GetType() : null;
            LoadGrids(this.assetViewTree.FocusedNode.Tag.GetType(), oldNodeType);
            this.EnableDisableNavBarTasks();

        }

        /// <summary>
        /// Makes sure the table has one column per metadata field of the family, adding any that
        /// are missing. It also updates a caption that differs when compared without regard to case
        /// (for example, "depth" and "Depth" count as equal and stay as they are). The same table
        /// instance is returned.
        /// </summary>
        public DataTable AddColumns(string familyId, DataTable datatable)
        {
            MM.MetadataReader metadataReader = MM.MetadataReader.CreateInstance(_user);
            MM.MetadataFieldCollection fieldCol = metadataReader.EntityFamilies.FindItem(familyId).Fields;

            for (int i = 0; i < fieldCol.Count; i++)
            {
                if (!datatable.Columns.Contains(fieldCol[i].ID))
                {
                    DataColumn column = new DataColumn(fieldCol[i].ID);
                    column.Caption = fieldCol[i].Caption;
                    datatable.Columns.Add(column);
                }
                else if (string.Compare(datatable.Columns[fieldCol[i].ID].Caption.ToString(), fieldCol[i].Caption.ToString(), StringComparison.OrdinalIgnoreCase) != 0)
                {
                    datatable.Columns[fieldCol[i].ID].Caption = fieldCol[i].Caption;
                }
                 
            }
            return datatable;
        }

        /// <summary>
        /// For The tabCtrl
        /// PDM/CE - PDM , CE Grid and again
        /// </summary>
                        
        private void LoadGrids(Type newNodeType, Type oldNodeType)
        {
            // Saves the layouts of the grids that belonged to the previous node type.
            // PreferenceName is switched because gridView1 is shared between the PDM and CE
            // layouts.
            if (oldNodeType != null)
            {
                if (oldNodeType.Name == typeof(RBICommon.RBIComponent).Name)
                {
                    _pdmCEGridPreferenceManager.PreferenceName = PREFERENCE_NAME_PDM;
                    _pdmCEGridPreferenceManager.SavePreference();
                }
                if (oldNodeType.Name == typeof(RBICommon.Analysis).Name)
                {
                    _dmeGridPreferenceManager.SavePreference();
                    _dmGridPreferenceManager.SavePreference();
                    _dmGridPreferenceManager.SavePreference();
                    _pdmCEGridPreferenceManager.PreferenceName = PREFERENCE_NAME_CE;
                    _pdmCEGridPreferenceManager.SavePreference();
                }

            }
            // An asset node shows no grids: both grid layouts and both splitters are hidden.
            if (newNodeType.Name == typeof(RBICommon.Asset).Name)
            {
                btnCollapse.Visible = false;
                bottomGridLayoutControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                topGridLayoutControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                splitterItem2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                splitterItem3.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            }
            else if (newNodeType.Name == typeof(RBICommon.RBIComponent).Name)
            {
                btnCollapse.Visible = true;
                bottomGridLayoutControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                topGridLayoutControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                splitterItem2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                splitterItem3.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                gridView1.Columns.Clear();
                gridControl1.DataSource = null;
                tabControl1.TabPages[0].Text = Resources.POTENTIAL_DEGRADATION_MECHANISM;
                bar1.Visible = true;
                bar2.Visible = true;
                tabControl1.Controls.Remove(tabPage2);
                LoadPDMGrid();

            }
            else if (newNodeType.Name == typeof(RBICommon.Analysis).Name)
            {
                btnCollapse.Visible = true;
                btnCollapse.Visible = true;
                bottomGridLayoutControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                topGridLayoutControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                splitterItem2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                splitterItem3.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                gridView1.Columns.Clear();
                gridControl1.DataSource = null;
                // tabPage2 is added back only if an earlier component view removed it, so the page
                // is never added twice.
                if (tabControl1.TabPages.Count == 1)
                {
                    tabControl1.Controls.Add(tabPage2);
                }
                tabControl1.TabPages[0].Text = Resources.CONSEQUENCE_EVALUATIONS;
                tabControl1.TabPages[1].Text = Resources.DEGRADATION_MECHANISM_EVALUATIONS;
                tabPage3.Text = Resources.DEGRADATION_MECHANISM;
                bar1.Visible = false;
                bar2.Visible = true;
                // All three analysis grids are loaded: CEs on the first tab, DMEs on the second
                // and mechanisms on tabPage3.
                LoadCEGrid();
                LoadDMEGrid();
                LoadDMGrid();
            }
        }

        /// <summary>
        /// Builds a table with the MI_PTDEMECH family columns and adds one row per potential
        /// degradation mechanism of the focused component. Each row gets the entity's field values
        /// by ID and its key in ENTY_KEY.
        /// </summary>
        private void LoadPDMGrid()
        {
            _pdmDatatable = Utility.CreateColumns("MI_PTDEMECH", _user);
            // Assumes the focused node's Tag is an RBIComponent; LoadGrids calls this only for
            // component nodes.
            for (int i = 0; i < ((RBIComponent)this.assetViewTree.FocusedNode.Tag).PotentialDegradationMechanisms.Count; i++)
            {
                DataRow dr = _pdmDatatable.NewRow();
                for (int j = 0; j < ((RBIComponent)this.assetViewTree.FocusedNode.Tag).PotentialDegradationMechanisms[i].Entity.Fields.Count; j++)
                {
                    dr[((RBIComponent)this.assetViewTree.FocusedNode.Tag).PotentialDegradationMechanisms[i].Entity.Fields[j].ID] =
                        ((RBIComponent)this.assetViewTree.FocusedNode.Tag).PotentialDegradationMechanisms[i].Entity.Fields[j].Value;
                }
                dr["ENTY_KEY"] = ((RBIComponent)this.assetViewTree.FocusedNode.Tag).PotentialDegradationMechanisms[i].Entity.Key;
                _pdmDatatable.Rows.Add(dr);
            }
            // The PDM preference is loaded after the data source is set, so the saved layout
            // applies to the new columns.
            gridControl1.DataSource = _pdmDatatable;
            _pdmCEGridPreferenceManager.PreferenceName = PREFERENCE_NAME_PDM;
            _pdmCEGridPreferenceManager.LoadPreference();
            gridControl1.Refresh();

            // Captions are then taken from the table's metadata captions, and the first visible
            // column gets the hyperlink editor that gridView1_MouseDown relies on.
            foreach (GridColumn col in gridView1.Columns)
            {
                col.Caption = _pdmDatatable.Columns[col.FieldName].Caption;
                if (col.VisibleIndex == 0)
                {
                    RepositoryItemHyperLinkEdit certlink = new RepositoryItemHyperLinkEdit();
                    col.ColumnEdit = certlink;
                }
            }
            // The data is refreshed and the columns sized to fit their contents once the captions
            // and editors are in place.
            gridView1.RefreshData();
            gridView1.BestFitColumns();
        }
        #endregion
    }
}
