/*
 * Builds and runs the asset page's navigation tree and the toolbar actions that link degradation
 * mechanisms. BuildTree fills a tree of up to four levels from _assets: asset, component, analysis
 * and child analysis. Each node's Tag holds the wrapper object, and handlers cast it to the type
 * expected at that level. OnPageEnter reads the view and expand modes from the page URL, builds
 * the tree, then loads the datasheet, grids and task-window items for the first node; OnPageLeave
 * validates, saves grid preferences and clears _assets. The link, add and remove handlers use a
 * finder dialog limited to the MI_PTDEMECH family and MIR_HSPODEME relationship, save the chosen
 * records against the focused entity, and reload the grids that show them.
 */
namespace Beldavia.RBI.Client
{
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Layout;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.StyleFormatConditions;
    using Beldavia.Common;
    using Beldavia.Common.Exception.UI;
    using Beldavia.Common.Filter;
    using Beldavia.Common.BeldaviaMsgBox;
    using Beldavia.Common.Protocol;
    using Beldavia.Common.Query;
    using Beldavia.Core.BizActions;
    using Beldavia.Core.BizActions.ApprovalWorkflow;
    using Beldavia.Core.Configuration;
    using Beldavia.Core.DataManager;
    using Beldavia.Core.DataManager.DataClasses;
    using Beldavia.Core.DataManager.ObjectModel;
    using Beldavia.Core.DataManager.Query.InputGrammar;
    using Beldavia.Core.DataManager.Query.Mql;
    using Beldavia.Core.Metadata;
    using Beldavia.Core.Query.Iql;
    using Beldavia.Core.Query.Runtime;
    using Beldavia.Core.Query.Utility;
    using Beldavia.Core.Security;
    using Beldavia.Core.Security.ApplicationUser;
    using Beldavia.Core.Security.Exceptions;
    using Beldavia.Core.Services.Container;
    using Beldavia.Core.Services.Workflow;
    using Beldavia.Core.Sm;
    using Beldavia.Core.StateManagement;
    using Beldavia.Core.Types;
    using Beldavia.RBI.Client.AccordianNavBarControl;
    using Beldavia.RBI.Client.Asset_ApprovalPending;
    using Beldavia.RBI.Client.AssetView;
    using Beldavia.RBI.Client.CalculateConsequenceEventCategory;
    using Beldavia.RBI.Client.ChangeConfig;
    using Beldavia.RBI.Client.Common;
    using Beldavia.RBI.Client.Common.CalculateConsequenceEventCategory;
    using Beldavia.RBI.Client.Component;
    using Beldavia.RBI.Client.ConsequenceAnalysisFlow;
    using Beldavia.RBI.Client.ConsequenceAnalysisFlow.ConsequenceCategory;
    using Beldavia.RBI.Client.CreateCopy;
    using Beldavia.RBI.Client.CreateCopy.Analysis;
    using Beldavia.RBI.Client.CreateCopy.Asset_ApprovalPending;
    using Beldavia.RBI.Client.CreateCopy.Component;
    using Beldavia.RBI.Client.CreateCopy.CUI_ApprovalPending;
    using Beldavia.RBI.Client.CreateCopy.DF_ApprovalPending;
    using Beldavia.RBI.Client.CreateCopy.DM;
    using Beldavia.RBI.Client.CreateCopy.DMView_ApprovalPending;
    using Beldavia.RBI.Client.CreateCopy.PUI_ApprovalPending;
    using Beldavia.RBI.Client.CUI_ApprovalPending;
    using Beldavia.RBI.Client.DF_ApprovalPending;
    using Beldavia.RBI.Client.DP.RRPanel;
    using Beldavia.RBI.Client.DesignCheckVerificationFlow;
    using Beldavia.RBI.Client.DesignCheckVerificationFlow.Tasks;
    using Beldavia.RBI.Client.DMView_ApprovalPending;
    using Beldavia.RBI.Client.Exceptions;
    using Beldavia.RBI.Client.Properties;
    using Beldavia.RBI.Client.PUI_ApprovalPending;
    using Beldavia.RBI.Client.RemainingLife;
    using Beldavia.RBI.Client.RemainingLife.CalculateRemainingLife;
    using Beldavia.RBI.Client.RemainingLife.CalculateRemainingLife.CalculateSafeOperatingLimitWindow;
    using Beldavia.RBI.Client.RemainingLife.CalculateRemainingLife.DataWindows;
    using Beldavia.RBI.Client.RemainingLife.CalculateRemainingLife.SafeOperatingLimitFieldControls;
    using Beldavia.RBI.Client.RemainingLife.CalculateRemainingLife.SafeOperatingLimitHelpers;
    using Beldavia.RBI.Client.RemainingLife.CalculateRemainingLife.UserControls;
    using Beldavia.RBI.Client.RemainingLife.DataWindows;
    using Beldavia.RBI.Client.RemainingLife.FieldControls;
    using Beldavia.RBI.Client.RemainingLife.Helpers;
    using Beldavia.RBI.Client.RemainingLife.ManageInspection;
    using Beldavia.RBI.Client.RemainingLife.UserControls;
    using Beldavia.RBI.Client.RiskAssessmentView;
    using Beldavia.RBI.Client.SuppressedHistoryPanel;
    using Beldavia.RBI.Common;
    using Beldavia.RBI.IndustrialStandards;
    using Beldavia.RBI.IndustrialStandards.Modules.ASME.API_571;
    using Beldavia.RBI.IndustrialStandards.Modules.ASME.API_571.IDP;
    using Beldavia.RBI.IndustrialStandards.Modules.ASME.API_580;
    using Beldavia.RBI.IndustrialStandards.Modules.ASME.API_581.ConsequenceAreaDataShortCuts;
    using Beldavia.RBI.IndustrialStandards.Modules.ASME.API_581.FamilyDataShortCuts;
    using Beldavia.RBI.IndustrialStandards.Modules.ASME.API_581.FamilyDataShortCuts.API_580;
    using Beldavia.RBI.IndustrialStandards.Modules.ASME.API_581.FamilyDataShortCuts.FamilyDataCategories.General;
    using Beldavia.RBI.IndustrialStandards.Modules.ASME.API_581.FormulaBalloonTips;
    using Beldavia.RBI.IndustrialStandards.Modules.ASME.API_581.Helpers;
    using Beldavia.RBI.IndustrialStandards.Modules.ASME.API_581.RBIStandardsValueProvider;
    using Beldavia.RBI.IndustrialStandards.Modules.ASME.API_581.RBIStandardsValueProvider.DefaultValueProvider;
    using Beldavia.RBI.IndustrialStandards.Modules.ASME.API_581.ResultsSummary;
    using Beldavia.RBI.IndustrialStandards.Modules.EEMUA.EEMUA_159;
    using Beldavia.RBI.IndustrialStandards.Modules.IndustrialStandards;
    using Beldavia.Registry.Datasheet.Core;
    using Beldavia.Registry.Datasheet.UI;
    using Beldavia.Registry.Finder;
    using Beldavia.Registry.Finder.UI;
    using Beldavia.Registry.Framework;
    using Beldavia.Registry.Grid.Core;
    using Beldavia.Registry.Grid.Toolbar.Buttons;
    using Beldavia.Registry.Search.Core;
    using Beldavia.RelationshipManager.UI;
    using System;
    using System.Windows.Forms;

    public partial class AssetPerspective : ChildFrameworkWindow
    {
        /// <summary>
        /// Clears and rebuilds the whole tree from _assets. When displayAllAnalyses is false, an
        /// analysis is shown only if its MI_SM_STATE_ID_C value is one of the seven listed states;
        /// when true, every state passes. The flag is stored in _displayAllAnalyses.
        /// </summary>
        private void BuildTree(bool displayAllAnalyses)
        {
            // Keeps the current cursor so the finally block can restore it after the wait cursor.
            Cursor cursor = Cursor.Current;
            try
            {
                this._displayAllAnalyses = displayAllAnalyses;
                Cursor.Current = Cursors.WaitCursor;
                //Setting this property so that no event is fired when we will build the tree.
                this.assetViewTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.assetViewTree_FocusedNodeChanged);
                // Both batch modes are closed in the finally block, so the tree leaves update mode
                // even if loading throws.
                this.assetViewTree.BeginUpdate();
                this.assetViewTree.BeginUnboundLoad();
                this.assetViewTree.Nodes.Clear();
                // The StateImageIndex values set below (7, 1, 4, 6 and 5) are positions in
                // imageListNode.
                this.assetViewTree.StateImageList = this.imageListNode;

                foreach (Beldavia.RBI.Common.Asset asset in this._assets)
                {
                    // Reloads the asset entity before its ID is read for the node.
                    asset.Entity.ReloadEntityIfChanged();
                    // A parent ID of -1 makes this a root node. The single column value is the
                    // entity ID, and the Tag keeps the Asset wrapper for later casts.
                    TreeListNode assetNode = this.assetViewTree.AppendNode(new object[] { asset.Entity.ID }, -1, 0, 0, 0);
                    assetNode.Tag = asset;
                    assetNode.StateImageIndex = 7;
                    // Runs before Components is read, so the loop below sees the loaded
                    // components.
                    asset.LoadEverything();
                    for (int i = 0; i < asset.Components.Count; i++)
                    {
                        TreeListNode componentNode = this.assetViewTree.AppendNode(new object[] { asset.Components[i].Entity.ID }, assetNode.Id, 0, 0, 0);
                        componentNode.Tag = asset.Components[i];
                        componentNode.StateImageIndex = 1;
                        asset.Components[i].LoadEverything();
                        for (int j = 0; j < asset.Components[i].Analyses.Count; j++)
                        {
                            // Records whether analysis j already has a node, so at most one node
                            // is made for it even when several child analyses pass the filter.
                            bool consequenceAnalysisAdded = false;
                            TreeListNode analysisNode = null;

                            // The state filter has two parts: the analysis is in one of the listed
                            // states or all analyses were requested. It also needs an EventType
                            // other than "F" or "W" to get its own node with image 4. That
                            // EventType test is case-sensitive, unlike the child test below.
                            if (asset.Components[i].Analyses[j].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_UNDERDEVELOPMENT" ||
                                asset.Components[i].Analyses[j].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_PENDINGAPPROVAL" ||
                                asset.Components[i].Analyses[j].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_ACCEPTED" ||
                               asset.Components[i].Analyses[j].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_APPROVED" ||
                                    asset.Components[i].Analyses[j].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_PENDINGIMPLEMENTATION" ||
                                    asset.Components[i].Analyses[j].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_IMPLEMENTED" ||
                                    asset.Components[i].Analyses[j].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_REEVALUATING" ||
                                    displayAllAnalyses)
                            {
                                if (asset.Components[i].Analyses[j].EventType != "F" && asset.Components[i].Analyses[j].EventType != "W")
                                {
                                    analysisNode = this.assetViewTree.AppendNode(new object[] { asset.Components[i].Analyses[j].Entity.ID }, componentNode.Id, 0, 0, 0);
                                    analysisNode.Tag = asset.Components[i].Analyses[j];
                                    analysisNode.StateImageIndex = 4;
                                    consequenceAnalysisAdded = true;
                                }
                            }
                            // Runs whether or not a node was added, because the child analyses
                            // must be loaded before the loop below reads Analyses.
                            asset.Components[i].Analyses[j].LoadEverything();

                            // A child that passes the same state filter forces a parent node to
                            // exist. For example, with displayAllAnalyses false, a parent in
                            // MI_CREATED is skipped above. If its child is MI_APPROVED, the parent
                            // is still added here, without an image, and the child is placed under
                            // it.
                            for (int k = 0; k < asset.Components[i].Analyses[j].Analyses.Count; k++)
                            {
                                if (asset.Components[i].Analyses[j].Analyses[k].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_UNDERDEVELOPMENT" ||
                                   asset.Components[i].Analyses[j].Analyses[k].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_PENDINGAPPROVAL" ||
                                   asset.Components[i].Analyses[j].Analyses[k].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_ACCEPTED" ||
                                   asset.Components[i].Analyses[j].Analyses[k].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_APPROVED" ||
                                   asset.Components[i].Analyses[j].Analyses[k].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_PENDINGIMPLEMENTATION" ||
                                   asset.Components[i].Analyses[j].Analyses[k].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_IMPLEMENTED" ||
                                   asset.Components[i].Analyses[j].Analyses[k].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_REEVALUATING" ||
                                   displayAllAnalyses)
                                {
                                    // This node gets no StateImageIndex, unlike the one added
                                    // above, so parents that failed the filter or have type F or W
                                    // show without that image.
                                    if (!consequenceAnalysisAdded)
                                    {
                                        analysisNode = this.assetViewTree.AppendNode(new object[] { asset.Components[i].Analyses[j].Entity.ID }, componentNode.Id, 0, 0, 0);
                                        analysisNode.Tag = asset.Components[i].Analyses[j];
                                        consequenceAnalysisAdded = true;
                                    }
                                    if (analysisNode != null)
                                    {
                                        // Child nodes hang under the analysis node, giving level
                                        // 3. The child is loaded before being stored in the Tag.
                                        TreeListNode cAnalysisNode = this.assetViewTree.AppendNode(new object[] { asset.Components[i].Analyses[j].Analyses[k].Entity.ID }, analysisNode.Id, 0, 0, 0);
                                        asset.Components[i].Analyses[j].Analyses[k].LoadEverything();
                                        cAnalysisNode.Tag = asset.Components[i].Analyses[j].Analyses[k];
                                        // The event type is compared in upper case. "W" gets image
                                        // 6 and "F" gets image 5; any other type gets no state
                                        // image.
                                        if (asset.Components[i].Analyses[j].Analyses[k].EventType.ToUpperInvariant() == "W")
                                            cAnalysisNode.StateImageIndex = 6;
                                        else if (asset.Components[i].Analyses[j].Analyses[k].EventType.ToUpperInvariant() == "F")
                                            cAnalysisNode.StateImageIndex = 5;
                                    }
                                }

                            }
                        }
                    }

                }
                // Without _expandAll, only root asset nodes are expanded, so components are
                // visible but their analyses are collapsed.
                if (!this._expandAll)
                {
                    foreach (TreeListNode assetNode in this.assetViewTree.Nodes)
                    {
                        if (assetNode.Level == 0)
                        {
                            assetNode.Expanded = true;
                        }
                    }
                }
                else
                {
                    // With _expandAll, assets and components are expanded. Analysis nodes open
                    // only when their own state is in the active list, whatever displayAllAnalyses
                    // was.
                    foreach (TreeListNode assetNode in this.assetViewTree.Nodes)
                    {
                        if (assetNode.Level == 0)
                        {
                            assetNode.Expanded = true;
                        }
                        // Children of a root node are component nodes at level 1.
                        foreach (TreeListNode compNode in assetNode.Nodes)
                        {
                            compNode.Expanded = true;
                            foreach (TreeListNode anlNode in compNode.Nodes)
                            {
                                // Children of component nodes are analysis nodes at level 2.
                                if (anlNode.Level == 2)
                                {
                                    // Every level-2 Tag was set from a component's Analyses list,
                                    // which is why it is cast to Analysis here.
                                    string stateName = ((Beldavia.RBI.Common.Analysis)(anlNode.Tag)).Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString();
                                    if (stateName == "MI_UNDERDEVELOPMENT" ||
                                        stateName == "MI_PENDINGAPPROVAL" ||
                                        stateName == "MI_ACCEPTED" ||
                                        stateName == "MI_APPROVED" ||
                                        stateName == "MI_PENDINGIMPLEMENTATION" ||
                                        stateName == "MI_IMPLEMENTED" ||
                                        stateName == "MI_REEVALUATING")
                                    {
                                        anlNode.Expanded = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // Generates the title of the page.
                SetPageTitle();

                // The FocusedNodeChanged handler is detached at this point, so setting FocusedNode
                // does not raise it. The handler is therefore called directly, with the first root
                // node as both the new and the old node, to load that node's view.
                if (this.assetViewTree.Nodes.Count > 0)
                {
                    this.assetViewTree.FocusedNode = this.assetViewTree.Nodes[0];
                    this.assetViewTree_FocusedNodeChanged(this.assetViewTree, new FocusedNodeChangedEventArgs(this.assetViewTree.Nodes[0], this.assetViewTree.Nodes[0]));
                }

                //Setting this property so that event is fired whenever something is selected in the tree.
                this.assetViewTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.assetViewTree_FocusedNodeChanged);

                //Move First in Tree
                this.assetViewTree.MoveFirst();
            }
            finally
            {
                // Closes the unbound load and update started at the top, then puts back the cursor
                // saved on entry.
                this.assetViewTree.EndUnboundLoad();
                this.assetViewTree.EndUpdate();
                Cursor.Current = cursor;
            }

        }
        /// <summary>
        /// Builds _pageTitle from two resource strings and the asset IDs joined by commas with no
        /// spaces. For example, assets with IDs A1 and B2 end the title with " - A1,B2". With no
        /// assets, the title ends with " - ".
        /// </summary>
        private void SetPageTitle()
        {
          
            string titleAssetID = string.Empty;
            for (int itemIndex = 0; itemIndex < this._assets.Count; itemIndex++)
            {
                titleAssetID = titleAssetID + (itemIndex == 0 ? "" : ",") + this._assets[itemIndex].Entity.ID.ToString();
            }
            this._pageTitle = Resources.RBI_String + " " + Resources.ASSET_VIEW + " - " + titleAssetID;
        }
        /// <summary>
        /// Opens a modal edit datasheet for the entity, with the OK and Cancel buttons relabelled
        /// as save and close. The entity is reloaded before Initialize, and the call blocks until
        /// the dialog closes.
        /// </summary>
        public static void ShowEntityForm(Entity entity)
        {
            DatasheetDialog dd = new DatasheetDialog();
            dd.DatasheetDialogType = DatasheetDialogType.Edit;
            dd.Enabled = true;
            dd.okButtonText = Resources.TXT_SAVE;
            dd.cancelButtonText = Resources.TXT_CLOSE;

            entity.ReloadEntityIfChanged();
            dd.Initialize(entity);
            dd.ShowDialog();
        }
        /// <summary>
        /// Reads every value of the EntityKeys URL parameter and converts them to longs. For
        /// example, "12" and "34" give {12, 34}. A missing or empty parameter gives null.
        /// </summary>
        private long[] parseEntityKeys(BeldaviaUri uri)
        {
            long[] keys = null;
            string[] entKeys = uri.Parameters.GetValues(Launcher.Parameter.EntityKeys.ToString());
            if (entKeys != null && entKeys.Length > 0)
            {
                keys = CopyStringArrayToLongArray(entKeys);
            }
            else
            {
                keys = null;
            }
            return keys;
        }
        /// <summary>
        /// Returns null for null or empty input. long.Parse throws on any non-numeric value or one
        /// outside the long range, so a single bad key fails the whole conversion.
        /// </summary>
        private long[] CopyStringArrayToLongArray(string[] stringValues)
        {
            if (null == stringValues || 0 == stringValues.Length)
            {
                return null;
            }
            long[] longValues = new long[stringValues.Length];
            for (int i = 0; i < stringValues.Length; i++)
            {
                longValues[i] = long.Parse(stringValues[i]);
            }
            return longValues;
        }

        /// <summary>
        /// Order matters here. The session is created before ParsePageUrl and BuildTree, and the
        /// tree must exist before the first node's entity is used for the task window, datasheet
        /// and grids.
        /// </summary>
        protected override void OnPageEnter(string url)
        {
            base.OnPageEnter(url);
           
            this._session = new EntitySession(BeldaviaApplicationContext.Current.User);

            BeldaviaUri uri = new BeldaviaUri(url);
            this.ParsePageUrl(uri);
            string strViewMode = string.Empty;
            string strExpandMode = string.Empty;
            // If reading either parameter throws, for example when one is absent, the exception is
            // ignored and the value stays empty. Because ViewMode is read first, a failure there
            // also leaves ExpandMode empty.
            try
            {
                strViewMode = uri.Parameters["ViewMode"].ToString();
                strExpandMode = uri.Parameters["ExpandMode"].ToString();
            }
            catch
            {
                //do nothing
            }
            if (strExpandMode.Length > 0)
            {
                // "true" in any case sets _expandAll. Nothing in this method sets it back to
                // false, so an earlier true value remains.
                if (strExpandMode.ToUpperInvariant() == "True".ToUpperInvariant())
                {
                    this._expandAll = true;
                }
            }
            // ViewMode "ACTIVE" in any case, or no ViewMode, shows only analyses in the listed
            // states. Any other non-empty value shows analyses in all states.
            if (strViewMode.Length > 0)
            {
                if (strViewMode.ToUpperInvariant() == "ACTIVE")
                    this.BuildTree(false);
                else
                    this.BuildTree(true);
            }
            else
            {
                this.BuildTree(false);
            }
            // The steps below read FocusedNode.Tag, so they need the tree to have at least one
            // node.
            this.assetViewTree.FocusedNode = this.assetViewTree.Nodes.FirstNode;
            //reseting page items
            this._taskWindow.ConstructAssociatedPageItems(((EntityWrapper)this.assetViewTree.FocusedNode.Tag).Entity);


            // Loads the datasheet for the first node's entity key. LoadGrids receives the runtime
            // type of that node's wrapper.
            this.LoadDataSheet(((EntityWrapper)this.assetViewTree.FocusedNode.Tag).Entity.Key);
            this.LoadGrids(this.assetViewTree.FocusedNode.Tag.GetType(), null);
            EnableDisableNavBarTasks();
        }

        /// <summary>
        /// If validation fails, navigation is cancelled before any preference is saved or _assets
        /// is cleared. Otherwise preferences are saved by the focused level. Levels 2 and 3 save
        /// the DM and DME grids and the shared manager under PREFERENCE_NAME_CE; level 1 saves the
        /// shared manager under PREFERENCE_NAME_PDM; level 0 saves nothing.
        /// </summary>
        protected override void OnPageLeave(PageLeaveEventArgs e)
        {
            base.OnPageLeave(e);
            if (!this.ValidateData())
            {
                e.Cancel = true;
                return;
            }
            else
            {
                if (this.assetViewTree.FocusedNode.Level == 2 || this.assetViewTree.FocusedNode.Level == 3)
                {
                    this._dmeGridPreferenceManager.SavePreference();
                    this._dmGridPreferenceManager.SavePreference();
                    // The CE and PDM grids share one preference manager, so its PreferenceName
                    // must be set before each SavePreference call.
                    this._pdmCEGridPreferenceManager.PreferenceName = PREFERENCE_NAME_CE;
                    this._pdmCEGridPreferenceManager.SavePreference();
                }
                else if (this.assetViewTree.FocusedNode.Level == 1)
                {
                    this._pdmCEGridPreferenceManager.PreferenceName = PREFERENCE_NAME_PDM;
                    this._pdmCEGridPreferenceManager.SavePreference();
                }
            }
            // Empties the asset list after leaving, so a later BuildTree sees only assets added
            // again afterwards.
            this._assets.Clear();
        }

        protected override Beldavia.Registry.Framework.TaskWindow GetTaskWindow()
        {
            return this._taskWindow;
        }

        /// <summary>
        /// Expects the focused node to hold an RBIComponent. Opens a multi-select finder over the
        /// component's MIR_HSPODEME relationship to the MI_PTDEMECH family and links the chosen
        /// records to the component. Cancel or an empty selection returns without saving, but the
        /// finally block still disposes the dialog and resets the cursor.
        /// </summary>
        private void btnLinkPDM_Click(object sender, ItemClickEventArgs e)
        {
            FinderDialog dlg = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                dlg = new FinderDialog(this._user);

                Entity component = ((RBIComponent)this.assetViewTree.FocusedNode.Tag).Entity;
                MetadataReader mr = MetadataReader.CreateInstance(this._user);

                // The family and relationship are looked up by ID through a reader created for the
                // current user. Their keys feed the relationship filter and the search family
                // list.
                EntityFamily pdmFamily = (EntityFamily)mr.EntityFamilies.FindItem("MI_PTDEMECH");
                RelationshipFamily relFamily = (RelationshipFamily)mr.RelationshipFamilies.FindItem("MIR_HSPODEME");

                dlg.SetRelationshipFilter(
                    component.Key, component.Family.Key, pdmFamily.Key, relFamily.Key);

                dlg.AllowRelatedFamilySelection = true;
                dlg.AllowMultiSelect = true;

                dlg.Title = string.Format(Resources.FIND_EXISTING_CAPTION, pdmFamily.Caption, component.ID);
                dlg.AcceptButtonText = Resources.SELECT_CAPTION;
                dlg.FinderControlMode = FinderMode.AdvancedList;


                //if PDM's are already present and we still press this link existing button
                //it should provide search conditions accordingly.
                ((RBIComponent)this.assetViewTree.FocusedNode.Tag).LoadPotentialDegradationMechanisms();

                SearchCondition[] scs = Utility.AddSearchConditions((RBIComponent)this.assetViewTree.FocusedNode.Tag);

                // Search conditions are added only when the helper returns some. In both cases the
                // search is limited to the MI_PTDEMECH family.
                if (scs != null && scs.Length > 0)
                {
                    dlg.AdvancedFinderControl.AddSearchConditionProgramatically(scs, new long[] { pdmFamily.Key });
                    dlg.SearchFamilies = new long[] { pdmFamily.Key };
                }
                else
                {
                    dlg.SearchFamilies = new long[] { pdmFamily.Key };
                }

                if (dlg.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                if (dlg.SelectedRecords.Length <= 0)
                {
                    return;
                }

                // Linked records are saved to the component before the PDM grid reloads, so the
                // grid shows the new links.
                long[] selKeys = SelectedRecordsToKeys(dlg.SelectedRecords);
                this.SaveRelatedPDMs(selKeys);

                this.LoadPDMGrid();

            }
            catch (Exception ex)
            {
                // Any failure during lookup, dialog or save is shown in an error dialog instead of
                // being thrown.
                ErrorDialog.ShowException(this, ex);
            }
            finally
            {
                if (dlg != null)
                {
                    dlg.Dispose();
                }
                // Resets to the default cursor, not to the cursor in use before the click.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Expects the focused node to hold an Analysis. The variable named assetState holds that
        /// analysis entity's MI_SM_STATE_ID_C value. Mechanisms can be added only in MI_CREATED or
        /// MI_RESERVED_WHATIF; any other state shows a warning and returns before a dialog is
        /// created.
        /// </summary>
        private void btnAddDM_Click(object sender, ItemClickEventArgs e)
        {
            string assetState = ((Beldavia.RBI.Common.Analysis)(this.assetViewTree.FocusedNode.Tag)).Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString();
            string analysisState = ((Beldavia.RBI.Common.Analysis)(this.assetViewTree.FocusedNode.Tag)).Entity.StateManager.ActiveState.State.Caption;
            if (assetState != "MI_CREATED" && assetState != "MI_RESERVED_WHATIF")
            {
                string strWarningMsg = Resources.CANNOT_ADD_DM_MSG;
                BeldaviaMsgBox.Show(
                    this,
                    strWarningMsg,
                    Resources.CANNOT_ADD_DM_HDR,
                    BeldaviaMsgBoxButtons.OK,
                    BeldaviaMsgBoxIcon.Warning);

                return;
            }

            FinderDialog dlg = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                dlg = new FinderDialog(this._user);

                MetadataReader mr = MetadataReader.CreateInstance(this._user);

                EntityFamily pdmFamily = (EntityFamily)mr.EntityFamilies.FindItem("MI_PTDEMECH");
                RelationshipFamily relFamily = (RelationshipFamily)mr.RelationshipFamilies.FindItem("MIR_HSPODEME");

                // Filters the finder on the analysis entity's key and family, with the same PDM
                // family and relationship used to link mechanisms to components.
                dlg.SetRelationshipFilter(
                    ((Beldavia.RBI.Common.Analysis)(this.assetViewTree.FocusedNode.Tag)).Entity.Key, ((Beldavia.RBI.Common.Analysis)(this.assetViewTree.FocusedNode.Tag)).Entity.Family.Key, pdmFamily.Key, relFamily.Key);

                dlg.AllowRelatedFamilySelection = true;
                dlg.AllowMultiSelect = true;

                dlg.Title = Resources.ADD_DM_CAPTION;
                dlg.AcceptButtonText = Resources.SELECT_CAPTION;
                dlg.SearchFamilies = new long[] { pdmFamily.Key };

                if (dlg.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                if (dlg.SelectedRecords.Length <= 0)
                {
                    return;
                }

                // After the DMs are saved, the DM, DME and CE grids reload in that order, and then
                // EnableRiskAssessment runs.
                long[] selKeys = SelectedRecordsToKeys(dlg.SelectedRecords);
                this.SaveRelatedDMs(selKeys);
                this.LoadDMGrid();
                this.LoadDMEGrid();
                this.LoadCEGrid();

                EnableRiskAssessment();
            }
            catch (Exception ex)
            {
                ErrorDialog.ShowException(this, ex);
            }
            finally
            {
                if (dlg != null)
                {
                    dlg.Dispose();
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Nothing happens unless gridView3 has selected rows. The focused grid view decides what
        /// is deleted: a master row is a degradation mechanism, and a detail row is a
        /// Recommendation under one.
        /// </summary>
        private void btnRemoveDM_ItemClick(object sender, ItemClickEventArgs e)
        {
            string assetState = ((Beldavia.RBI.Common.Analysis)(this.assetViewTree.FocusedNode.Tag)).Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString();
            string analysisState = ((Beldavia.RBI.Common.Analysis)(this.assetViewTree.FocusedNode.Tag)).Entity.StateManager.ActiveState.State.Caption;

            if (this.gridView3.SelectedRowsCount > 0)
            {
                Cursor cursor = Cursor.Current;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Fetches the focused analysis again from _session by key, so the Update calls
                    // below go through this session's entity.
                    Beldavia.RBI.Common.Analysis analysis = EntityWrapper.WrapEntity<Beldavia.RBI.Common.Analysis>(
                                        Entity.ExistingEntity(this._session, ((Beldavia.RBI.Common.Analysis)(this.assetViewTree.FocusedNode.Tag)).Entity.Key));

                    // FocusedView can be the master view or an expanded detail view, and the
                    // IsMasterRow test below tells which.
                    DevExpress.XtraGrid.Views.Grid.GridView gv = this.gridControl3.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
                    if (gv.IsMasterRow(gv.FocusedRowHandle))
                    {
                        // Only deleting a mechanism is checked against the analysis state.
                        // Deleting a recommendation in the other branch has no such check.
                        if (assetState != "MI_CREATED" && assetState != "MI_RESERVED_WHATIF" )
                        {
                            string strWarningMsg = Resources.CANNOT_DELETE_DM_MSG;

                            BeldaviaMsgBox.Show(
                                this,
                                strWarningMsg,
                                Resources.CANNOT_DELETE_DM_HDR,
                                BeldaviaMsgBoxButtons.OK,
                                BeldaviaMsgBoxIcon.Warning);
                            return;
                        }
                        // Finds the mechanism from the focused master row, then names it in the
                        // confirmation message.
                        int focusedRowValue = gv.FocusedRowHandle;
                        DegradationMechanism selDM = GetSelectedDM(focusedRowValue);
                        string msg = string.Format(
                            Resources.MSG_CONFIRM_DELETE, selDM.DegradationMech);

                        BeldaviaMsgBoxButton result = BeldaviaMsgBox.Show(
                            msg,
                            Resources.HEADER_CONFIRM_DEL,
                            BeldaviaMsgBoxButtons.YesNo,
                            BeldaviaMsgBoxIcon.Question);

                        // On Yes, the mechanism is deleted, the analysis is updated, and the DM,
                        // DME and CE grids reload.
                        if (result == BeldaviaMsgBoxButton.Yes)
                        {
                            selDM.Delete();
                            ((DataRecord)analysis.Entity).Update();
                            this.LoadDMGrid();
                            this.LoadDMEGrid();
                            this.LoadCEGrid();
                        }
                    }
                    else
                    {
                        Recommendation rec = ((Recommendation)gv.GetRow(gv.FocusedRowHandle));
                        // In a detail view, SourceRowHandle is the handle of the master row that
                        // owns it, so GetSelectedDM returns the mechanism holding this
                        // recommendation.
                        int selectedRow = gv.SourceRowHandle;
                        DegradationMechanism selDM = GetSelectedDM(selectedRow);
                        string msg = string.Format(
                            Resources.MSG_CONFIRM_DELETE, rec.RecommendationID);
                        BeldaviaMsgBoxButton result = BeldaviaMsgBox.Show(
                            msg,
                            Resources.HEADER_CONFIRM_DEL,
                            BeldaviaMsgBoxButtons.YesNo,
                            BeldaviaMsgBoxIcon.Question);
                        if (result == BeldaviaMsgBoxButton.Yes)
                        {
                            // The recommendation is marked for deletion with its relationships,
                            // and its Update commits that. The mechanism and analysis are then
                            // updated. Only the DM and DME grids reload in this branch.
                            rec.Entity.MarkForDelete(EntityDeleteAction.DeleteRelationships);
                            ((DataRecord)rec.Entity).Update();
                            ((DataRecord)selDM.Entity).Update();
                            ((DataRecord)analysis.Entity).Update();

                            this.LoadDMGrid();
                            this.LoadDMEGrid();
                        }
                    }
                }
                finally
                {
                    // Runs after every path inside the try, including the state warning's return
                    // and a No answer, so risk assessment is re-evaluated even when nothing was
                    // deleted.
                    Cursor.Current = cursor;
                    EnableRiskAssessment();
                }
            }
        }
        /// <summary>
        /// pdmKeys must not be null. An empty array returns before any update. Each key is wrapped
        /// as an existing entity in _session and added to the focused component's collection, and
        /// one Update on the component at the end commits all the links together.
        /// </summary>
        private void SaveRelatedPDMs(long[] pdmKeys)
        {
            if (pdmKeys.Length == 0)
            {
                return;
            }

            long pdmKey;
            PotentialDegradationMechanism pdm = null;
            for (int i = 0; i < pdmKeys.Length; i++)
            {
                pdmKey = pdmKeys[i];
                pdm = EntityWrapper.WrapEntity<PotentialDegradationMechanism>(
                    Entity.ExistingEntity(this._session, pdmKey));

                ((RBIComponent)this.assetViewTree.FocusedNode.Tag).PotentialDegradationMechanisms.Add(pdm);
            }

            ((DataRecord)((RBIComponent)this.assetViewTree.FocusedNode.Tag).Entity).Update();
        }
    }
}
