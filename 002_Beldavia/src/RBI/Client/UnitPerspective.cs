/*
 * Shows a page with a three-level tree of units, their RBI systems and the systems' components,
 * beside a datasheet for the focused node and a grid of potential degradation mechanisms for
 * systems and components. OnPageEnter reads system entity keys from the page URL, ParsePageUrl
 * collects the units those systems hang off, and BuildTree fills the tree. Each focus change then
 * reloads the datasheet, the grid and the enabled state of the task links. Task links create,
 * link, unlink, delete and copy systems and components through the shared EntitySession, then
 * patch the tree in place. Node levels 0, 1 and 2 double as state image indexes, and handlers cast
 * FocusedNode.Tag to the type expected at the level where their link is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.RBI.Common;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using Beldavia.Core.Internals;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.DataManager.DataClasses;
using Beldavia.Registry.Datasheet.UI;
using Beldavia.Registry.Framework;
using Beldavia.Registry.Finder;
using Beldavia.Registry.Finder.UI;
using Beldavia.Registry.UrlRegistration;
using Beldavia.Registry.AssociatedLinks;
using Beldavia.Registry.ReferenceDocuments;
using Beldavia.Registry.Protocol;
using Beldavia.Common.Protocol;
using Beldavia.Common.Controls.UI.Beldavia_FormHeader;
using Beldavia.Common.Exception.UI;


namespace Beldavia.RBI.Client
{

    /// <summary>
    /// Unit view page showing units with their RBI systems and components.
    /// </summary>
    public class UnitPerspective : ChildFrameworkWindow
    {
        #region private Fields
        /// <summary>
        /// Category and name under which the grid preference manager stores the PDM grid layout;
        /// LoadPDMGrid sets the name again before every preference load.
        /// </summary>
        private const string PREFERENCE_CATEGORY = "RBI Grid Preference";
        private const string PREFERENCE_NAME_PDM = "PDM Grid";
        /// <summary>
        /// Tree depth constants, compared with TreeListNode.Level and also used as StateImageIndex;
        /// they line up with imageListNodes, whose images 0, 1 and 2 are keyed for unit, system and
        /// component.
        /// </summary>
        private const int UNIT_LEVEL = 0;
        private const int SYSTEM_LEVEL = 1;
        private const int COMPONENT_LEVEL = 2;
        /// <summary>
        /// User captured at construction; finders, the metadata reader, CreateColumns and context
        /// menus all run under it.
        /// </summary>
        private ApplicationUser _user;
        /// <summary>
        /// Session used to load and create entities. The constructor makes one, and OnPageEnter
        /// replaces it with a new session on each page visit.
        /// </summary>
        private EntitySession _session;
        /// <summary>
        /// Task pane returned by GetTaskWindow; the constructor wires its links and
        /// EnableDisableNavBarTasks enables them by node level.
        /// </summary>
        private ProcessUnitTaskWindow _taskWindow;
        /// <summary>
        /// Units found from the URL, unique by entity ID. ParsePageUrl clears and refills it;
        /// BuildTree, SetPageTitle and the Send To handler read it. The tree's unit node tags are
        /// these same objects.
        /// </summary>
        private List<Unit> _units = new List<Unit>();
        private SiteMapEx _siteMap;
        /// <summary>
        /// Assigned once in Init with the formatted system list caption, which becomes the text of
        /// the second site map link.
        /// </summary>
        private string SYSTEM_DETAILS = string.Empty;
        /// <summary>
        /// Built by SetPageTitle from the unit IDs and handed to the Send To menu as the page
        /// title.
        /// </summary>
        private string _pageTitle = string.Empty;
        /// <summary>
        /// Recreated on every right-click in the PDM grid; GridAssociatedPagesItem_LinkClicked
        /// dispatches through whichever manager the last right-click built.
        /// </summary>
        private AssociatedLinksManager _assocLinksManager;
        /// <summary>
        /// Collapse toggle state for btnCollapse; false means the datasheet is at its normal
        /// height.
        /// </summary>
        private bool collapsed;
        /// <summary>
        /// Splitter Y position saved just before collapsing, so the second click can put it back.
        /// </summary>
        private int _datasheetY;
        /// <summary>
        /// Rebuilt from scratch by each LoadPDMGrid call; the grid binds to it, and the style reset
        /// handler reads its column captions.
        /// </summary>
        private DataTable _pdmDatatable = new DataTable();
        /// <summary>
        /// System keys parsed from the URL, or null when the URL has none. BuildTree passes them to
        /// Unit.LoadSystems for each unit.
        /// </summary>
        private long[] systemEntityKeys;
        /// <summary>
        /// Saves and restores the PDM grid layout. Created in Init; saved on leaving a non-unit
        /// node and on page leave, loaded in LoadPDMGrid.
        /// </summary>
        private GridPreferenceManager _pdmGridPreferenceManager;
        #endregion


        #region Constructors
        public UnitPerspective()
        {
            // The session and user must exist before Init and the handlers run, since both use
            // them.
            _user = BeldaviaApplicationContext.Current.User;
            _session = new EntitySession(_user);
            InitializeComponent();

            btnLinkPDM.Hint = Properties.Resources.LINK_CAPTION;
            btnUnLinkPDM.Hint = Properties.Resources.UNLINK_CAPTION;
            btnRefDocs.Hint = Properties.Resources.PDM_REF_DOC;

            // Every toolbar item except Help and Print is both enabled and visible. Printing stays
            // reachable through the task pane print item, which calls datasheetControl1.Print.
            datasheetControl1.EnabledToolbarItems = DatasheetToolbarItems.All & (~DatasheetToolbarItems.Help & ~DatasheetToolbarItems.Print);
            datasheetControl1.VisibleToolbarItems = DatasheetToolbarItems.All & (~DatasheetToolbarItems.Help & ~DatasheetToolbarItems.Print);

            _taskWindow = new ProcessUnitTaskWindow();
            // Each task link maps to one handler below. Most of those handlers cast the focused
            // node's Tag without checking its level, so they depend on EnableDisableNavBarTasks
            // leaving the link disabled at other levels.
            _taskWindow.componentTemplateItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(componentTemplateItem_LinkClicked);
            _taskWindow.createSystemLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(createSystemLink_LinkClicked);
            _taskWindow.unlinkSystemLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(unlinkSystemLink_LinkClicked);
            _taskWindow.deleteSystemLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(deleteSystemLink_LinkClicked);
            _taskWindow.openAssetView.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(openAssetView_LinkClicked);
            _taskWindow.createRBIComponentLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(createRBIComponentLink_LinkClicked);
            _taskWindow.linkExistingComponentLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(linkExistingComponentLink_LinkClicked);
            _taskWindow.unlinkRBIComponentLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(unlinkRBIComponentLink_LinkClicked);
            _taskWindow.deleteRBIComp.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(deleteRBIComp_LinkClicked);
            _taskWindow.openCompInAssetViewLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(openCompInAssetViewLink_LinkClicked);
            _taskWindow.sendToItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(NavBarItemSendTo_LinkClicked);//Send To Menu item
            _taskWindow.helpItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(NavBarItemHelp_LinkClicked);//Help
            _taskWindow.printItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(PrintItem_LinkClicked);
            // F1 on the page opens the same help topic as the task pane help link.
            this.HelpRequested += new HelpEventHandler(UnitViewPage_HelpRequested);//Help Requested when F1 key pressed
            _taskWindow.OnRootAssociatedPagesClicked += new EventHandler(NavBarGrpAssocPages_OnRootAssociatedPagesClicked);
            // Init runs last because it attaches to gridView1 and datasheetControl1, which
            // InitializeComponent creates.
            Init();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Copies the focused component onto each piece of equipment picked in a finder. The
        /// focused node must be a component: its Tag is the source RBIComponent and its parent's
        /// Tag is the RBISystem. For example, picking three pieces of equipment gives three copies,
        /// each related to the same system and appended under its node.
        /// </summary>
        private void componentTemplateItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // The previous cursor is restored in finally, so early returns on cancel or empty
            // selection restore it too.
            Cursor preCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                FinderDialog finder = new FinderDialog(_user);
                RBIComponent sourceRbiComp = (RBIComponent)unitTreeView.FocusedNode.Tag;
                RBISystem rbiSys = (RBISystem)unitTreeView.FocusedNode.ParentNode.Tag;
                long compEntKey;
                // Equipment must be loaded before EquipmentInformation is read for the key of the
                // source component's equipment.
                sourceRbiComp.LoadEquipment();
                compEntKey = sourceRbiComp.EquipmentInformation.EquipmentKey;
                Entity enty = Entity.ExistingEntity(_session, compEntKey);
                // The finder searches only this equipment's family, plus related families because
                // AllowRelatedFamilySelection is on.
                long famKey = enty.Family.Key;
                finder.AllowRelatedFamilySelection = true;
                finder.AllowMultiSelect = true;
                finder.Title = Properties.Resources.FIND_EQUIPMENT;
                finder.AcceptButtonText = Properties.Resources.SELECT_CAPTION;
                finder.SearchFamilies = new long[] { famKey };
                // Cancel or an empty selection returns before anything is created or saved.
                if (finder.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                if (finder.SelectedRecords.Length <= 0)
                {
                    return;
                }

                // SelectedRecordsToKeys returns null for a null or empty array, so the second
                // guard covers both cases.
                long[] newEquipmentKeys = SelectedRecordsToKeys(finder.SelectedRecords);
                if (newEquipmentKeys == null || newEquipmentKeys.Length == 0)
                {
                    return;
                }
                for (int index = 0; index < newEquipmentKeys.Length; index++)
                {
                    Asset newEquipment = EntityWrapper.WrapEntity<Asset>(Entity.ExistingEntity(_session, newEquipmentKeys[index]));
                    RBIComponent copyComponent = sourceRbiComp.CopyComponent(sourceRbiComp, newEquipment);
                    // Components are loaded before the Contains check, so it tests against what is
                    // stored for the equipment and avoids adding the copy twice.
                    newEquipment.LoadComponents();
                    if (!newEquipment.Components.Contains(copyComponent))
                    {
                        newEquipment.Components.Add(copyComponent);
                    }
                    // Equipment is saved first, then the copy is related to the source system and
                    // saved, then the tree gets its node.
                    newEquipment.Entity.Update();
                    rbiSys.RelateComponentToSystem(copyComponent);
                    copyComponent.Entity.Update();
                    // The node is added by a search over the whole tree instead of under the
                    // focused node, because the focused node here is the source component, not its
                    // system.
                    AddComponentToTree(rbiSys, copyComponent);
                }
            }
            finally
            {
                Cursor.Current = preCursor;
            }
        }

        #region private methods
        /// <summary>
        /// Add component to tree
        /// </summary>
        /// <param name="rbiSystem"></param>
        /// <param name="newComponent"></param>
        private void AddComponentToTree(RBISystem rbiSystem, RBIComponent newComponent)
        {
            // Looks through the system children of every unit node for the node whose system
            // entity key matches, appends a component node under it and expands it. break leaves
            // only the inner loop, so a system that appears under more than one unit gets the node
            // under each. Nothing is added when no match exists.
            unitTreeView.BeginUpdate();
            
            try
            {
            
                for (int unitNode = 0; unitNode < unitTreeView.Nodes.Count; unitNode++)
                {
                    // Get the Systems for each Unit (in the current Unit node)
                    if (unitTreeView.Nodes[unitNode].Nodes != null && unitTreeView.Nodes[unitNode].Nodes.Count > 0)
                    {
                        for (int systemNode = 0; systemNode < unitTreeView.Nodes[unitNode].Nodes.Count; systemNode++)
                        {
                            // Matching is by entity key, so the tag and rbiSystem do not need to
                            // be the same wrapper instance.
                            if (rbiSystem.Entity.Key == ((RBISystem)unitTreeView.Nodes[unitNode].Nodes[systemNode].Tag).Entity.Key)
                            {
                                // AppendNode takes the single column value (the entity ID), the
                                // parent node Id and three image indexes; the level icon comes
                                // from StateImageIndex set below.
                                DevExpress.XtraTreeList.Nodes.TreeListNode newNode = unitTreeView.AppendNode(new object[] { newComponent.Entity.ID }, unitTreeView.Nodes[unitNode].Nodes[systemNode].Id, 0, 0, 0);
                                newNode.Tag = newComponent;
                                newNode.StateImageIndex = COMPONENT_LEVEL;
                                unitTreeView.Nodes[unitNode].Nodes[systemNode].Expanded = true;
                                break;
                            }
                        }
                    }
                }
            }
            finally 
            { 
                unitTreeView.EndUpdate(); 
            }
        }
        #endregion

        /// <summary>
        /// Fired when user reset column widths or column properties in the grid
        /// </summary>
        private void _pdmGridPreferenceManager_ResettingGridStyle(object sender, EventArgs e)
        {
            // After the preference manager resets the grid style, captions come back from the
            // DataTable columns built by Utility.CreateColumns, and the first visible column gets
            // a hyperlink editor again, matching LoadPDMGrid's last loop.
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView1.Columns)
            {
                column.Caption = _pdmDatatable.Columns[column.FieldName].Caption;

                // The hyperlink look on the first visible column goes with gridView1_MouseDown,
                // which opens the PDM datasheet on a left click in that column.
                if (column.VisibleIndex == 0)
                {
                    DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit lnk = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
                    column.ColumnEdit = lnk;
                }
            }
        }

        /// <summary>
        /// Relates components picked in SelectComponentForm to the focused system. Each picked
        /// entity already related to any system is skipped and counted; every other one is wrapped,
        /// related and appended under the focused node.
        /// </summary>
        private void linkExistingComponentLink_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            Cursor preCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                RBISystem rbiSys = (RBISystem)unitTreeView.FocusedNode.Tag;
                SelectComponentForm frm = new SelectComponentForm(_user);
                if (frm.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                if (frm.SelectedEntities.Length <= 0)
                {
                    return;
                }
                // Despite the variable name, these are whole entities, not keys; Key and ID are
                // read from each.
                Entity[] newCompKeys = frm.SelectedEntities;
                string isnotlinkedkeys = string.Empty;
                for (int index = 0; index < newCompKeys.Length; index++)
                {
                    long compEntKey = newCompKeys[index].Key;
                    string compKey = newCompKeys[index].ID;
                    // The check covers links to any system, not only the focused one, so a
                    // component can end up under at most one system through this handler.
                    if (IsAlreadyLinkedtoRBISystem(newCompKeys[index]))
                    {
                        // Builds a comma-separated list of skipped IDs, e.g. "C1, C4". Only its
                        // length is used below: the warning text is formatted with the system's
                        // ID.
                        isnotlinkedkeys = isnotlinkedkeys + (isnotlinkedkeys.Length == 0 ? "" : ", ") + compKey.ToString();
                    }
                    else
                    {
                        RBIComponent rbiComponent =
                            EntityWrapper.WrapEntity<RBIComponent>(Entity.ExistingEntity(_session, compEntKey));
                        rbiSys.RelateComponentToSystem(rbiComponent);
                        DevExpress.XtraTreeList.Nodes.TreeListNode newNode = unitTreeView.AppendNode(new object[] { rbiComponent.Entity.ID }, unitTreeView.FocusedNode.Id, 0, 0, 0);
                        newNode.Tag = rbiComponent;
                        newNode.StateImageIndex = COMPONENT_LEVEL;
                    }
                }
                if (isnotlinkedkeys.Length != 0)
                {
                    BeldaviaMsgBox.Show(string.Format(Properties.Resources.MSG_CANNOTLINK, rbiSys.Entity.ID), Properties.Resources.MSG_UNABLETOLINK, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning, 400, BeldaviaMsgBoxButton.None);
                }
                // The system entity is saved once after the loop rather than once per component;
                // the tree nodes are already appended by then.
                rbiSys.Entity.Update();
            }
            finally
            {
                Cursor.Current = preCursor;
            }
        }

        /// <summary>
        /// Loads the component's predecessor relationships, keeps those whose family ID is the one
        /// unlinkRBIComponentLink_LinkClicked uses between a system and a component, and returns
        /// true as soon as one predecessor belongs to the family ID that
        /// createSystemLink_LinkClicked creates systems in.
        /// </summary>
        private bool IsAlreadyLinkedtoRBISystem(Entity CompEntity)
        {
            CompEntity.LoadPredecessorRelationships();
            RelationshipCollection rels = CompEntity.PredecessorRelationships.Find(RelationshipProperty.FamilyID, "MIR_HSRBICMP");
            for (int relIndex = 0; relIndex < rels.Count; relIndex++)
                if (rels[relIndex].Predecessor.Family.ID == "MI_RBiSYS00")
                    return true;
            return false;
        }

        /// <summary>
        /// Opens the component screen for the focused node. At system level it takes that system's
        /// components; at unit level, the components of all the unit's systems. Duplicate keys are
        /// dropped, so keys 11, 12, 11 become "11,12". No components gives a warning instead.
        /// </summary>
        private void openAssetView_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            string selectedEntityKey = string.Empty;
            List<long> compEntityKeys = new List<long>();
            Cursor preCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Only the unit and system levels are handled; EnableDisableNavBarTasks enables
                // this link at just those two levels.
                if (unitTreeView.FocusedNode.Level == SYSTEM_LEVEL)
                {
                    for (int index = 0; index < ((RBISystem)unitTreeView.FocusedNode.Tag).Components.Count; index++)
                    {
                        if (!compEntityKeys.Contains(((RBISystem)unitTreeView.FocusedNode.Tag).Components[index].Entity.Key))
                        {
                            compEntityKeys.Add(((RBISystem)unitTreeView.FocusedNode.Tag).Components[index].Entity.Key);
                        }
                    }
                }
                else if (unitTreeView.FocusedNode.Level == UNIT_LEVEL)
                {
                    for (int systemIndex = 0; systemIndex < ((Unit)unitTreeView.FocusedNode.Tag).Systems.Count; systemIndex++)
                    {
                        for (int index = 0; index < ((Unit)unitTreeView.FocusedNode.Tag).Systems[systemIndex].Components.Count; index++)
                        {
                            if (!compEntityKeys.Contains(((Unit)unitTreeView.FocusedNode.Tag).Systems[systemIndex].Components[index].Entity.Key))
                            {
                                compEntityKeys.Add(((Unit)unitTreeView.FocusedNode.Tag).Systems[systemIndex].Components[index].Entity.Key);
                            }
                        }
                    }

                }

                for (int index = 0; index < compEntityKeys.Count; index++)
                {
                    // Keys are joined with commas and no leading comma, for appending to the
                    // EntityKeys parameter.
                    selectedEntityKey = selectedEntityKey + (index == 0 ? "" : ",") + compEntityKeys[index].ToString();
                }

                if (selectedEntityKey.Length > 0)
                {
                    // The cursor is put back before Navigate as well as in finally.
                    Cursor.Current = preCursor;
                    BeldaviaApplicationContext.Current.Navigate("beldavia://RBICLIENT?Module=ComponentScreen&EntityKeys=" + selectedEntityKey);
                }
                else
                {
                    BeldaviaMsgBox.Show(Properties.Resources.NO_COMPONENTS_FOUND, Properties.Resources.NO_COMPONENTS_FOUND_HDR, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning, 250, BeldaviaMsgBoxButton.None);
                }
            }
            finally
            {
                Cursor.Current = preCursor;
            }
        }

        /// <summary>
        /// Metadata reader for _user, created on first use and reused for every relationship family
        /// lookup in this page.
        /// </summary>
        private MetadataReader Reader
        {
            get
            {
                if (_reader == null)
                {
                    _reader = MetadataReader.CreateInstance(_user);
                }
                return _reader;
            }
        }
        MetadataReader _reader;

        /// <summary>
        /// Opens the component screen for just the focused component's key.
        /// </summary>
        private void openCompInAssetViewLink_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            BeldaviaApplicationContext.Current.Navigate("beldavia://RBICLIENT?Module=ComponentScreen&EntityKeys=" + ((RBIComponent)unitTreeView.FocusedNode.Tag).Entity.Key.ToString());
        }

        /// <summary>
        /// Deletes the focused component after confirmation. It refuses while the component still
        /// has potential degradation mechanisms or analyses; otherwise it cascade-deletes and drops
        /// the tree node.
        /// </summary>
        private void deleteRBIComp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            RBIComponent comp = (RBIComponent)unitTreeView.FocusedNode.Tag;
            BeldaviaMsgBoxButton res = BeldaviaMsgBox.Show(string.Format(Properties.Resources.MSG_CONFIRM_DELETE, comp.Entity.ID), Properties.Resources.HEADER_CONFIRM_DEL, BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Question);
            if (res == BeldaviaMsgBoxButton.Yes)
            {
                // Loads all of the component's data so the two counts below are based on stored
                // data.
                comp.LoadEverything();

                if (comp.PotentialDegradationMechanisms.Count > 0 || comp.Analyses.Count > 0)
                {
                    BeldaviaMsgBox.Show(this, string.Format(Properties.Resources.CANNOTDELETE, Properties.Resources.COMPONENT), string.Format(Properties.Resources.DELETE_HEADER, Properties.Resources.COMPONENT), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning);
                    return;
                }

                comp.Entity.MarkForDelete(EntityDeleteAction.Cascade);
                // UpdateMode.Complete writes the cascade delete at once.
                comp.Entity.Update(UpdateMode.Complete);
                DevExpress.XtraTreeList.Nodes.TreeListNode prev = unitTreeView.FocusedNode;
                // Focus moves to the parent system before the node is removed, so the removed node
                // is never the focused one. The move runs the focus handlers, which load the
                // system's datasheet and grid.
                unitTreeView.FocusedNode = unitTreeView.FocusedNode.ParentNode;

                unitTreeView.Nodes.Remove(prev);
            }
        }

        /// <summary>
        /// Deletes only the relationship between the parent system and the focused component; the
        /// component entity itself stays.
        /// </summary>
        private void unlinkRBIComponentLink_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            Cursor preCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                DevExpress.XtraTreeList.Nodes.TreeListNode sourceNode = unitTreeView.FocusedNode;
                // The relationship is found by family key plus the two entity ends, with the
                // system as predecessor and the component as successor.
                RelationshipFamily rel = (RelationshipFamily)Reader.RelationshipFamilies.FindItem("MIR_HSRBICMP");
                Relationship relationship = Relationship.ExistingRelationship(_session.User,
                    rel.Key, ((RBISystem)unitTreeView.FocusedNode.ParentNode.Tag).Entity, ((RBIComponent)unitTreeView.FocusedNode.Tag).Entity);
                relationship.MarkForDelete();
                relationship.Update();

                //refresh tree
                unitTreeView.FocusedNode = sourceNode.ParentNode;
                // Focus is moved to the system before the child node is removed from that system's
                // Nodes.
                unitTreeView.FocusedNode.Nodes.Remove(sourceNode);
                ((RBISystem)unitTreeView.FocusedNode.Tag).LoadComponents();
            }
            finally
            {
                // The system's components are reloaded above, so its collection no longer holds
                // the unlinked component.
                Cursor.Current = preCursor;
            }

        }

        /// <summary>
        /// Creates a component from CreateComponentForm under the focused system. The form gives a
        /// family key, which GetFamilyId turns into the family ID for CreateNew, plus the equipment
        /// key and ID and a component type.
        /// </summary>
        private void createRBIComponentLink_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            CreateComponentForm cmpFrm = null;
            cmpFrm = new CreateComponentForm(_user, _session, null);
            if (cmpFrm.ShowDialog() == DialogResult.OK)
            {
                RBIComponent comp = EntityWrapper.CreateNew<RBIComponent>(_session, GetFamilyId(cmpFrm.FamilySelectionControl.SelectedFamily, _user));
                comp.Equipment = cmpFrm.EquipEntityID;
                comp.ComponentType = cmpFrm.ComponentType;
                // The equipment is loaded from the key chosen in the form, and its components are
                // loaded before the new one is added.
                Asset eqp = EntityWrapper.WrapEntity<Asset>(Entity.ExistingEntity(_session, cmpFrm.EquipEntityKey));
                eqp.LoadComponents();
                eqp.Components.Add(comp);
                ((RBISystem)unitTreeView.FocusedNode.Tag).RelateComponentToSystem(comp);
                // Only the component entity is saved in this handler after it is related to the
                // system.
                comp.Entity.Update();

                //add node to tree
                DevExpress.XtraTreeList.Nodes.TreeListNode newNode = unitTreeView.AppendNode(new object[] { comp.Entity.ID }, unitTreeView.FocusedNode.Id, 0, 0, 0);
                newNode.Tag = comp;
                newNode.StateImageIndex = COMPONENT_LEVEL;
                // Focusing the new node runs the focus handlers, so its datasheet opens and
                // component-level tasks become enabled.
                unitTreeView.FocusedNode = newNode;
            }
        }

        /// <summary>
        /// Deletes the focused system after confirmation, refusing while it still has PDMs or
        /// components. The counts come from what is loaded into the wrapper, which BuildTree fills
        /// with LoadEverything.
        /// </summary>
        private void deleteSystemLink_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            RBISystem sys = (RBISystem)unitTreeView.FocusedNode.Tag;
            BeldaviaMsgBoxButton res = BeldaviaMsgBox.Show(string.Format(Properties.Resources.MSG_CONFIRM_DELETE, sys.Entity.ID), Properties.Resources.HEADER_CONFIRM_DEL, BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Question);
            if (res == BeldaviaMsgBoxButton.Yes)
            {
                if (sys.PotentialDegradationMechanisms.Count > 0 || sys.Components.Count > 0)
                {
                    BeldaviaMsgBox.Show(this, string.Format(Properties.Resources.CANNOTDELETE, Properties.Resources.SYSTEM), string.Format(Properties.Resources.DELETE_HEADER, Properties.Resources.SYSTEM), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning);
                    return;
                }

                sys.Entity.MarkForDelete(EntityDeleteAction.Cascade);
                // Unlike the component delete, this Update passes no UpdateMode.
                sys.Entity.Update();
                DevExpress.XtraTreeList.Nodes.TreeListNode prev = unitTreeView.FocusedNode;
                // Focus moves to the parent unit first, so the removed node is never the focused
                // one.
                unitTreeView.FocusedNode = unitTreeView.FocusedNode.ParentNode;

                unitTreeView.Nodes.Remove(prev);
            }
        }

        /// <summary>
        /// Deletes the relationship between the parent unit and the focused system, leaving the
        /// system entity in place, then drops the node. No confirmation is asked.
        /// </summary>
        private void unlinkSystemLink_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            RelationshipFamily rel = (RelationshipFamily)Reader.RelationshipFamilies.FindItem("MIR_HSRBISYS");
            Relationship relationship = Relationship.ExistingRelationship(_session.User,
                rel.Key, ((Unit)unitTreeView.FocusedNode.ParentNode.Tag).Entity, ((RBISystem)unitTreeView.FocusedNode.Tag).Entity);

            relationship.MarkForDelete();
            relationship.Update();
            //refresh tree
            DevExpress.XtraTreeList.Nodes.TreeListNode prev = unitTreeView.FocusedNode;
            unitTreeView.FocusedNode = unitTreeView.FocusedNode.ParentNode;

            unitTreeView.Nodes.Remove(prev);
        }

        /// <summary>
        /// Creates a system in the fixed family ID, adds it to the focused unit's Systems, saves
        /// the unit and appends a system node. Focus stays on the unit.
        /// </summary>
        private void createSystemLink_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            RBISystem newSys = EntityWrapper.CreateNew<RBISystem>(_session, "MI_RBiSYS00");
            ((Unit)unitTreeView.FocusedNode.Tag).Systems.Add(newSys);
            ((Unit)unitTreeView.FocusedNode.Tag).Entity.Update();

            //refresh tree and add the new node
            DevExpress.XtraTreeList.Nodes.TreeListNode newNode = unitTreeView.AppendNode(new object[] { newSys.Entity.ID }, unitTreeView.FocusedNode.Id, 0, 0, 0);
            newNode.Tag = newSys;
            newNode.StateImageIndex = SYSTEM_LEVEL;
        }

        /// <summary>
        /// Invokes Print when clicked print from NavigationBarmenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Prints the datasheet control only; the tree and the PDM grid are not printed.
            datasheetControl1.Print();
        }

        /// <summary>
        /// Shows help when clicked help from NavigationBarmenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavBarItemHelp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Same help topic as the F1 handler below.
            Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Aspects_of_the_RBI_Unit_View_-__Functional_Location_Record_ID__Page.htm");
        }

        /// <summary>
        /// event to launch help when user is on pdmpage and presses F1 key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void UnitViewPage_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Aspects_of_the_RBI_Unit_View_-__Functional_Location_Record_ID__Page.htm");
            // Marking the event handled stops it from going any further after the topic is shown.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Shows the Send To menu for the systems of the listed units
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavBarItemSendTo_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // The menu opens at the mouse's height but is pinned 10 pixels inside the task pane's
            // right edge.
            Point pt = System.Windows.Forms.Control.MousePosition;
            pt = _taskWindow.PointToClient(pt);
            pt.X = _taskWindow.Width - 10;

            string systemKeys = string.Empty;
            // Collects the key of every system of every listed unit, e.g. unit A with systems 5
            // and 6 plus unit B with system 9 gives "5,6,9". A system listed under two units
            // appears twice.
            for (int index = 0; index < _units.Count; index++)
            {
                Unit tempUnit = _units[index];
                for (int sysindex = 0; sysindex < tempUnit.Systems.Count; sysindex++)
                {
                    systemKeys = systemKeys + (systemKeys.Length == 0 ? "" : ",") + _units[index].Systems[sysindex].Entity.Key.ToString();
                }
            }

            string pageTitle = string.Format(Properties.Resources.GENERAL_LIST, Properties.Resources.SYSTEM);

            Beldavia.Common.SendTo.SendToManager.ShowMenu(_taskWindow.Parent, pt, BeldaviaApplicationContext.Current.User, "beldavia://RBICLIENT?Module=SystemScreen&EntityKeys=" + systemKeys, this._pageTitle);

        }

        /// <summary>
        /// Handles the framework help menu items
        /// </summary>
        /// <param name="clickedItem"></param>
        /// <returns></returns>
        protected override bool MenuItemClicked(FrameworkMenuItems clickedItem)
        {
            // Handles only the help contents and help index items and returns true for them; every
            // other item returns false.
            bool handled = false;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                try
                {
                    switch (clickedItem)
                    {
                        case FrameworkMenuItems.HelpContents:
                            Utility.ShowHelp(this, HelpNavigator.Topic, "RBI.chm::/Overview_of_Risk_Based_Inspection.htm");
                            handled = true;
                            break;
                        case FrameworkMenuItems.HelpIndex:
                            Utility.ShowHelp(this, HelpNavigator.Index, "RBI.chm::/Aspects_of_the_RBI_Unit_View_-__Functional_Location_Record_ID__Page.htm");
                            handled = true;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // An exception while showing help goes to the error dialog, and handled keeps
                    // its value from before the throw.
                    ShowException(ex);
                }
            }
            finally
            {
                // The cursor is set to Default here rather than restored to what it was before.
                this.Cursor = Cursors.Default;
            }
            return handled;
        }
        #endregion
        #region Initialization/Launch UI Component methods


        /// <summary>
        /// Called to load this user control
        /// </summary>
        private void Init()
        {
            // Builds the site map at the top with three links, then sets up the PDM grid
            // preference manager with its category, name, style reset handler and default visible
            // fields.
            _siteMap = new SiteMapEx();
            _siteMap.Dock = System.Windows.Forms.DockStyle.Top;
            _siteMap.Text = Properties.Resources.SiteMapText;
            _siteMap.Links.Clear();
            _siteMap.AddLink(Properties.Resources.RBI_String, "beldavia://RBICLIENT");
            // The formatted caption is kept in SYSTEM_DETAILS as well as used as the link text.
            SYSTEM_DETAILS = string.Format(Properties.Resources.GENERAL_LIST, Properties.Resources.SYSTEM);
            _siteMap.AddLink(SYSTEM_DETAILS, "beldavia://RBICLIENT?Module=System");
            _siteMap.AddLink(Properties.Resources.UNIT_VIEW, "beldavia://RBICLIENT?Module=SystemScreen&EntityKeys");
            this.Controls.Add(_siteMap);

            // The manager is bound to gridView1, so each save and load works on that view's
            // columns.
            _pdmGridPreferenceManager = new GridPreferenceManager(gridView1);
            _pdmGridPreferenceManager.PreferenceCategory = PREFERENCE_CATEGORY;
            _pdmGridPreferenceManager.PreferenceName = PREFERENCE_NAME_PDM;
            _pdmGridPreferenceManager.ResettingGridStyle += new EventHandler(_pdmGridPreferenceManager_ResettingGridStyle);
            _pdmGridPreferenceManager.DefaultVisibleFields.AddRange(new string[] {"MI_PTDEMECH_DEG_MECH_C",
                "MI_PTDEMECH_DM_METH_C", 
                "MI_PTDEMECH_METH_TP_C"});
            datasheetControl1.OnSaveButtonClicked += new EventHandler(datasheetControl1_OnSaveButtonClicked);
        }

        /// <summary>
        /// Finds the relationship definition whose predecessor is the family dsFamID and whose
        /// successor is pdmFamily, searching the definitions of the relationship family relFamID.
        /// The first match is returned; no match throws with the relationship-not-found message.
        /// </summary>
        public static RelationshipDefinition LoadDefinitions(ApplicationUser user,
            string dsFamID, string detailFamID, string relFamID, EntityFamily pdmFamily)
        {
            RelationshipDefinitionCollection succs;
            RelationshipDefinition relDef = null;
            MetadataReader mdReader;
            RelationshipFamily relFamily = null;
            EntityFamily dsfamily = null;

            // A new metadata reader is created per call because the method is static and can't use
            // Reader.
            mdReader = MetadataReader.CreateInstance(user);

            relFamily = mdReader.RelationshipFamilies.FindItem(relFamID) as RelationshipFamily;
            dsfamily = mdReader.EntityFamilies.FindItem(dsFamID) as EntityFamily;


            succs = relFamily.Relationships;

            //find the definition
            foreach (RelationshipDefinition rel in succs)
            {
                // Families are compared by key, so different family object instances still match.
                if (rel.SuccessorFamily.Key == pdmFamily.Key && rel.PredecessorFamily.Key == dsfamily.Key)
                {
                    relDef = rel;
                    break;
                }
            }
            if (relDef == null)
            {
                throw new BeldaviaException(Properties.Resources.ERROR_RELATIONSHIP_NOT_FOUND);
            }

            return relDef;
        }

        /// <summary>
        /// Parse the url. Gets the system entity keys defined on the url
        /// and collects the units the systems belong to.
        /// </summary>
        /// <param name="uri"></param>
        private void ParsePageUrl(BeldaviaUri uri)
        {
            // Reads the system keys from the URL and, for each system, follows its predecessor
            // relationships of the family that unlinkSystemLink_LinkClicked uses between unit and
            // system. Each predecessor is wrapped as a Unit. For example, systems 5 and 6 both
            // under unit U1 give _units = [U1].
            systemEntityKeys = parseEntityKeys(uri);
            _units.Clear();
            // No keys leaves _units empty, and OnPageEnter then shows the missing-unit warning.
            if (systemEntityKeys == null)
            {
                return;
            }

            for (int index = 0; index < systemEntityKeys.Length; index++)
            {
                Entity assetEntity = Entity.ExistingEntity(_session, systemEntityKeys[index]);


                assetEntity.LoadPredecessorRelationships();
                RelationshipCollection rels = assetEntity.PredecessorRelationships.Find(RelationshipProperty.FamilyID, "MIR_HSRBISYS");

                for (int relIndex = 0; relIndex < rels.Count; relIndex++)
                {
                    //Only add a unit with a unique id (there can be multiple relationships, but there will normally only be 1).
                    Unit unitTemp = EntityWrapper.WrapEntity<Unit>(rels[relIndex].Predecessor);
                    // Uniqueness is by entity ID, not by key or wrapper reference.
                    if (!_units.Exists((Unit unit) => { return unit.Entity.ID == unitTemp.Entity.ID; }))
                    {
                        _units.Add(unitTemp);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the data sheet with the selected Entity.
        /// </summary>
        /// <param name="enty"></param>
        private void LoadDataSheet(Entity enty)
        {
            // Points the datasheet at the entity, makes it visible and repaints; called for the
            // first unit on page enter and for every focus change.
            datasheetControl1.Initialize(enty);
            datasheetControl1.Visible = true;
            datasheetControl1.Refresh();
        }

        /// <summary>
        /// Builds the tree from the units found in the URL.
        /// Under each unit are its RBI systems, and under each system its components.
        /// </summary>
        private void BuildTree()
        {
            // Rebuilds the whole tree from _units: a root node per unit, system nodes under it and
            // component nodes under each system, each node tagged with its wrapper.
            Cursor preCursor = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The focus handler is detached while nodes are cleared and appended, so it
                // doesn't load datasheets or grids for a half-built tree; it is attached again at
                // the end of the try block.
                unitTreeView.FocusedNodeChanged -= new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(unitTreeView_FocusedNodeChanged);
                unitTreeView.BeginUpdate();
                // BeginUpdate and BeginUnboundLoad batch the node changes; their End calls are in
                // finally.
                unitTreeView.BeginUnboundLoad();
                unitTreeView.Nodes.Clear();
                unitTreeView.StateImageList = imageListNodes;
                //Create the tree. This includes all of the units, systems, and components.
                foreach (Unit unitTemp in _units)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode unitNode = unitTreeView.AppendNode(new object[] { unitTemp.Entity.ID }, -1, 0, 0, 0);
                    unitNode.Tag = unitTemp;
                    unitNode.StateImageIndex = UNIT_LEVEL;

                    //Get each of the RBISystems for the Unit
                    unitTemp.LoadSystems(systemEntityKeys);

                    for (int systemIndex = 0; systemIndex < unitTemp.Systems.Count; systemIndex++)
                    {
                        DevExpress.XtraTreeList.Nodes.TreeListNode systemNode = unitTreeView.AppendNode(new object[] { unitTemp.Systems[systemIndex].Entity.ID }, unitNode.Id, 0, 0, 0);
                        systemNode.Tag = unitTemp.Systems[systemIndex];
                        systemNode.StateImageIndex = SYSTEM_LEVEL;
                        // LoadEverything fills each system's and component's collections, which
                        // LoadPDMGrid and the delete checks read later without loading again.
                        unitTemp.Systems[systemIndex].LoadEverything();

                        for (int componentIndex = 0; componentIndex < unitTemp.Systems[systemIndex].Components.Count; componentIndex++)
                        {
                            DevExpress.XtraTreeList.Nodes.TreeListNode compNode = unitTreeView.AppendNode(new object[] { unitTemp.Systems[systemIndex].Components[componentIndex].Entity.ID }, systemNode.Id, 0, 0, 0);
                            compNode.Tag = unitTemp.Systems[systemIndex].Components[componentIndex];
                            compNode.StateImageIndex = COMPONENT_LEVEL;
                            unitTemp.Systems[systemIndex].Components[componentIndex].LoadEverything();
                        }
                    }
                }

                // unitTreeView.Nodes holds only root nodes, so every unit is expanded while
                // systems stay collapsed.
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode nd in unitTreeView.Nodes)
                {
                    if (nd.Level == UNIT_LEVEL)
                    {
                        nd.Expanded = true;
                    }
                }
                // The title is built here because _units is final once the tree exists.
                SetPageTitle();

                unitTreeView.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(unitTreeView_FocusedNodeChanged);
            }
            finally
            {
                // The End calls pair with the Begin calls even when loading throws.
                unitTreeView.EndUnboundLoad();
                unitTreeView.EndUpdate();
                Cursor.Current = preCursor;
            }
        }

        /// <summary>
        /// Sets the title of the page
        /// </summary>
        private void SetPageTitle()
        {
            // Joins unit IDs with commas after the RBI and unit view captions, e.g. units U1 and
            // U2 give "<RBI> <Unit View> - U1,U2".
            string unitKeys = string.Empty;
            for (int index = 0; index < _units.Count; index++)
            {
                unitKeys = unitKeys + (index == 0 ? "" : ",") + _units[index].Entity.ID.ToString();
            }
            _pageTitle = Properties.Resources.RBI_String + " " + Properties.Resources.UNIT_VIEW + " - " + unitKeys;
        }

        /// <summary>
        /// Rebuilds the PDM table from scratch. Columns come from Utility.CreateColumns for the PDM
        /// family; rows come from the focused component's or system's
        /// PotentialDegradationMechanisms, one row per mechanism. At unit level the table has
        /// columns but no rows.
        /// </summary>
        private void LoadPDMGrid()
        {
            _pdmDatatable = Utility.CreateColumns("MI_PTDEMECH", _user);
            if (unitTreeView.FocusedNode.Level == COMPONENT_LEVEL)
            {
                for (int index = 0; index < ((RBIComponent)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms.Count; index++)
                {
                    DataRow dr = _pdmDatatable.NewRow();
                    for (int colindex = 0; colindex < ((RBIComponent)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms[index].Entity.Fields.Count; colindex++)
                    {
                        // Each field's value goes into the column named by its field ID, so every
                        // field ID must be a column of the table; the DataRow indexer throws for
                        // an unknown column name.
                        dr[((RBIComponent)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms[index].Entity.Fields[colindex].ID] = ((RBIComponent)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms[index].Entity.Fields[colindex].Value;
                    }
                    // ENTY_KEY keeps the entity key on each row so GetSelectedPDM can reload the
                    // mechanism from a selected row.
                    dr["ENTY_KEY"] = ((RBIComponent)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms[index].Entity.Key;
                    _pdmDatatable.Rows.Add(dr);
                }
            }
            else if (unitTreeView.FocusedNode.Level == SYSTEM_LEVEL)
            {
                for (int index = 0; index < ((RBISystem)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms.Count; index++)
                {
                    DataRow dr = _pdmDatatable.NewRow();
                    for (int colindex = 0; colindex < ((RBISystem)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms[index].Entity.Fields.Count; colindex++)
                    {
                        dr[((RBISystem)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms[index].Entity.Fields[colindex].ID] = ((RBISystem)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms[index].Entity.Fields[colindex].Value;
                    }
                    dr["ENTY_KEY"] = ((RBISystem)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms[index].Entity.Key;
                    _pdmDatatable.Rows.Add(dr);
                }
            }

            gridControl1.DataSource = _pdmDatatable;
            // The name is set again before LoadPreference, so the stored PDM layout is read
            // whichever node is focused.
            _pdmGridPreferenceManager.PreferenceName = PREFERENCE_NAME_PDM;
            _pdmGridPreferenceManager.LoadPreference();

            gridControl1.Refresh();

            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView1.Columns)
            {
                // Captions are copied from the table after the preference load.
                column.Caption = _pdmDatatable.Columns[column.FieldName].Caption;

                if (column.VisibleIndex == 0)
                {
                    // A new hyperlink editor goes on the first visible column after each load, so
                    // the link follows whichever column the preference placed first.
                    DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit lnk = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
                    column.ColumnEdit = lnk;
                }
            }

            gridView1.RefreshData();
            // Column widths are fitted to the rows just loaded.
            gridView1.BestFitColumns();
        }

        /// <summary>
        /// Reads the values of the EntityKeys parameter and converts each to a long. A missing or
        /// empty parameter gives null.
        /// </summary>
        private long[] parseEntityKeys(BeldaviaUri uri)
        {
            long[] returnKeys = null;
            string[] keys = uri.Parameters.GetValues(Launcher.Parameter.EntityKeys.ToString());

            if (keys != null && keys.Length > 0)
            {
                // Each value must parse as a long; a bad value throws, and OnPageEnter catches it
                // and shows it in the error dialog.
                returnKeys = CopyStringArrayToLongArray(keys);
            }
            else
            {
                returnKeys = null;
            }
            return returnKeys;
        }
        #endregion
        #region Utility Methods
        /// <summary>
        /// Converts strings to longs in order, e.g. ["42", "7"] gives [42, 7]. A null or empty
        /// array gives null.
        /// </summary>
        private long[] CopyStringArrayToLongArray(string[] stringValues)
        {
            if (stringValues == null || stringValues.Length == 0)
            {
                return null;
            }

            long[] longValues = new long[stringValues.Length];
            for (int index = 0; index < stringValues.Length; index++)
            {
                // long.Parse throws FormatException for non-numeric text and OverflowException for
                // values outside the long range.
                longValues[index] = long.Parse(stringValues[index]);
            }
            return longValues;
        }
        #endregion


        #region ChildFrameworkWindow Members
        /// <summary>
        /// Runs on each visit. It makes a new session, parses the URL and either warns that no unit
        /// was found or builds the tree and loads everything for the first unit.
        /// </summary>
        protected override void OnPageEnter(string url)
        {
            try
            {

                base.OnPageEnter(url);

                // A new session per visit, so entities loaded during this visit come from it.
                _session = new EntitySession(BeldaviaApplicationContext.Current.User);

                BeldaviaUri uri = new BeldaviaUri(url);
                ParsePageUrl(uri);// Gets the entities to display from the URL.

                if (_units.Count == 0)
                {
                    BeldaviaMsgBox.Show(Properties.Resources.MISSING_UNIT, Properties.Resources.MISSING_HEADER, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning);
                    // With no units, the layout holding the tree, datasheet and grid is hidden.
                    layoutControl2.Visible = false;
                }
                else
                {
                    BuildTree();
                    // The first root node is always a unit, so the casts to Unit below hold.
                    unitTreeView.FocusedNode = unitTreeView.Nodes.FirstNode;
                    LoadDataSheet(((Unit)unitTreeView.FocusedNode.Tag).Entity);
                    // These explicit calls bring the datasheet, grid visibility, PDM grid and task
                    // states in line with the first unit whether or not the focus assignment ran
                    // the focus handler.
                    DisplayGrids();
                    LoadPDMGrid();
                    EnableDisableNavBarTasks();
                }
            }
            catch (Exception e)
            {
                ErrorDialog.ShowException(this, e);
            }
        }

        /// <summary>
        /// Leaving is cancelled when ValidateData returns false, which happens when the user
        /// answers No to the unsaved-changes prompt. Otherwise the grid layout is saved.
        /// </summary>
        protected override void OnPageLeave(PageLeaveEventArgs e)
        {
            base.OnPageLeave(e);
            if (!this.ValidateData())
            {
                e.Cancel = true;
                return;
            }

            _pdmGridPreferenceManager.SavePreference();
        }

        /// <summary>
        /// Gets the TaskWindow
        /// </summary>
        /// <returns>Returns the Task Window for the current window class to show.</returns>
        protected override Beldavia.Registry.Framework.TaskWindow GetTaskWindow()
        {
            // The pane is created once in the constructor and returned on every call.
            return _taskWindow;
        }
        /// <summary>
        /// enable/disable tasks
        /// </summary>
        private void EnableDisableNavBarTasks()
        {
            // Enables each task link by level of the focused node. For example, a system node
            // (level 1) enables unlink and delete system, open asset view, and create and link
            // component, and disables the rest. The collapse button shows only for systems and
            // components.
            _taskWindow.componentTemplateItem.Enabled = (unitTreeView.FocusedNode.Level == COMPONENT_LEVEL);
            _taskWindow.createSystemLink.Enabled = (unitTreeView.FocusedNode.Level == UNIT_LEVEL);
            _taskWindow.unlinkSystemLink.Enabled = (unitTreeView.FocusedNode.Level == SYSTEM_LEVEL);
            _taskWindow.deleteSystemLink.Enabled = (unitTreeView.FocusedNode.Level == SYSTEM_LEVEL);
            _taskWindow.openAssetView.Enabled = (unitTreeView.FocusedNode.Level == SYSTEM_LEVEL || unitTreeView.FocusedNode.Level == UNIT_LEVEL);
            _taskWindow.createRBIComponentLink.Enabled = (unitTreeView.FocusedNode.Level == SYSTEM_LEVEL);
            _taskWindow.linkExistingComponentLink.Enabled = (unitTreeView.FocusedNode.Level == SYSTEM_LEVEL);
            _taskWindow.unlinkRBIComponentLink.Enabled = (unitTreeView.FocusedNode.Level == COMPONENT_LEVEL);
            _taskWindow.deleteRBIComp.Enabled = (unitTreeView.FocusedNode.Level == COMPONENT_LEVEL);
            _taskWindow.openCompInAssetViewLink.Enabled = (unitTreeView.FocusedNode.Level == COMPONENT_LEVEL);

            if (unitTreeView.FocusedNode.Level == SYSTEM_LEVEL || unitTreeView.FocusedNode.Level == COMPONENT_LEVEL)
            {
                btnCollapse.Visible = true;
            }
            else
            {
                btnCollapse.Visible = false;
            }
            // The header text follows the same focused node.
            showPageHeaderText();
        }
        /// <summary>
        /// changes the pageheader text on selection of different levels
        /// </summary>
        private void showPageHeaderText()
        {
            // The header always shows the owning unit's ID: one parent hop for a system, two for a
            // component. A component under system S under unit U shows U's ID.
            if (unitTreeView.FocusedNode.Level == UNIT_LEVEL)
            {
                this.Text = string.Format(Properties.Resources.UNIT_VIEW_TITLE, ((Unit)unitTreeView.FocusedNode.Tag).Entity.ID);
            }
            else if (unitTreeView.FocusedNode.Level == SYSTEM_LEVEL)
            {
                this.Text = string.Format(Properties.Resources.UNIT_VIEW_TITLE, ((Unit)unitTreeView.FocusedNode.ParentNode.Tag).Entity.ID);
            }
            else if (unitTreeView.FocusedNode.Level == COMPONENT_LEVEL)
            {
                this.Text = string.Format(Properties.Resources.UNIT_VIEW_TITLE, ((Unit)unitTreeView.FocusedNode.ParentNode.ParentNode.Tag).Entity.ID);
            }
        }

        /// <summary>
        /// show/hide the bottom grids
        /// </summary>
        private void DisplayGrids()
        {
            // Only layout visibility changes here. The grid data comes from LoadPDMGrid, which the
            // focus handler skips at unit level. Hiding the group also hides the link, unlink and
            // reference document toolbar, which docks inside groupBox1.
            if (unitTreeView.FocusedNode.Level != UNIT_LEVEL)
            {
                // systems and components show the pdm grid, units hide it.
                layoutControlItem5.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                splitterItem2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                layoutControlItem5.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                splitterItem2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            }
        }

        /// <summary>
        /// Get PDM selected row
        /// </summary>
        /// <returns></returns>
        public PotentialDegradationMechanism GetSelectedPDM()
        {
            // Uses the first selected row and returns null when nothing is selected.
            if (gridView1.GetSelectedRows().Length == 0)
            {
                return null;
            }
            return GetSelectedPDM(gridView1.GetSelectedRows()[0]);
        }

        /// <summary>
        /// Get PDM selected row
        /// </summary>
        /// <returns></returns>
        public PotentialDegradationMechanism GetSelectedPDM(int rowHandle)
        {
            // Row handles below zero are not data rows, so they return null.
            if (rowHandle >= 0)
            {
                // The mechanism is reloaded from ENTY_KEY as a new wrapper, so it is not the same
                // instance held in the system's or component's collection; callers compare
                // mechanisms by value.
                PotentialDegradationMechanism pdmData = EntityWrapper.WrapEntity<PotentialDegradationMechanism>(Entity.ExistingEntity(_session, Convert.ToInt64(((DataRowView)gridView1.GetRow(rowHandle)).Row["ENTY_KEY"])));
                return pdmData;
            }
            return null;
        }

        /// <summary>
        /// Links existing PDM records to the focused system or component through a finder. The
        /// finder is filtered by the relationship definition between the focused entity's family
        /// and the PDM family, and every selected record is added to the focused node's collection.
        /// </summary>
        private void btnLinkPDM_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FinderDialog targetFinder = null;
            Cursor preCursor = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                targetFinder = new FinderDialog(_user);
                EntityFamily smPDMfam = Reader.EntityFamilies.FindItem("MI_PTDEMECH") as EntityFamily;
                // LoadDefinitions throws when no definition exists for this family pair; the catch
                // below shows that in the error dialog.
                RelationshipDefinition rel = LoadDefinitions(_user, ((EntityWrapper)unitTreeView.FocusedNode.Tag).Entity.Family.ID, "MI_PTDEMECH", "MIR_HSPODEME", smPDMfam);
                Entity pdmEnty = ((EntityWrapper)unitTreeView.FocusedNode.Tag).Entity;
                targetFinder.SetRelationshipFilter(pdmEnty.Key, pdmEnty.Family.Key, smPDMfam.Key, rel.RelationshipFamily.Key);
                targetFinder.AllowRelatedFamilySelection = true;
                targetFinder.AllowMultiSelect = true;
                targetFinder.Title = string.Format(Properties.Resources.FIND_EXISTING_CAPTION, smPDMfam.Caption, pdmEnty.ID);
                targetFinder.AcceptButtonText = Properties.Resources.SELECT_CAPTION;
                // At component level the advanced finder is used, preloaded with conditions built
                // from the component when Utility.AddSearchConditions gives any; otherwise the
                // search is limited to the PDM family.
                if (unitTreeView.FocusedNode.Level == COMPONENT_LEVEL)
                {
                    FinderMode ogModel = FinderMode.AdvancedFinderControl;
                    targetFinder.FinderControlMode = ogModel;
                    SearchCondition[] searchConditions = Utility.AddSearchConditions(((RBIComponent)unitTreeView.FocusedNode.Tag));
                    if (searchConditions != null && searchConditions.Length > 0)
                    {
                        targetFinder.AdvancedFinderControl.AddSearchConditionProgramatically(searchConditions, new long[] { smPDMfam.Key });
                    }
                    else
                    {
                        targetFinder.SearchFamilies = new long[] { smPDMfam.Key };
                    }
                }
                else
                {
                    targetFinder.SearchFamilies = new long[] { smPDMfam.Key };
                }

                if (targetFinder.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                if (targetFinder.SelectedRecords.Length <= 0)
                {
                    return;
                }
                for (int index = 0; index < targetFinder.SelectedRecords.Length; index++)
                {
                    PotentialDegradationMechanism pdmData = EntityWrapper.WrapEntity<PotentialDegradationMechanism>(Entity.ExistingEntity(_session, targetFinder.SelectedRecords[index].EntityKey));
                    // Only system and component nodes are handled; at unit level the toolbar is
                    // hidden along with the grid group.
                    if (unitTreeView.FocusedNode.Level == SYSTEM_LEVEL)
                    {
                        ((RBISystem)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms.Add(pdmData);
                    }
                    else if (unitTreeView.FocusedNode.Level == COMPONENT_LEVEL)
                    {
                        ((RBIComponent)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms.Add(pdmData);
                    }
                }
                ((EntityWrapper)unitTreeView.FocusedNode.Tag).Entity.Update();

                // The grid is rebuilt from the collection just changed, so new rows show.
                LoadPDMGrid();
            }
            catch (Exception exception)
            {
                ErrorDialog.ShowException(this, exception);
            }
            finally
            {
                if (targetFinder != null)
                {
                    // The finder is disposed in finally, including after cancel, empty selection
                    // or an exception.
                    targetFinder.Dispose();
                }
                Cursor.Current = preCursor;
            }
        }

        /// <summary>
        /// Copies EntityKey from each selected record in order. Null or empty input gives null, not
        /// an empty array.
        /// </summary>
        public static long[] SelectedRecordsToKeys(SelectedRecord[] records)
        {
            if (records == null || records.Length == 0)
            {
                return null;
            }

            long[] selectedEquipmentKeys = new long[records.Length];
            for (int index = 0; index < records.Length; index++)
            {
                selectedEquipmentKeys[index] = records[index].EntityKey;
            }
            return selectedEquipmentKeys;
        }

        /// <summary>
        /// Unlinks PDMs selected in the grid from the focused node. At system level only the first
        /// selected row is confirmed and unlinked; at component level each selected row gets its
        /// own confirmation.
        /// </summary>
        private void btnUnLinkPDM_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridView1.SelectedRowsCount > 0)
            {
                if (unitTreeView.FocusedNode.Level == SYSTEM_LEVEL)
                {
                    PotentialDegradationMechanism pdm = GetSelectedPDM();
                    string msg = string.Format(Properties.Resources.MSG_CONFIRM_UNLINK, pdm.DegradationMechanism);
                    BeldaviaMsgBoxButton res = BeldaviaMsgBox.Show(msg, Properties.Resources.HEADER_CONFIRM_UNLINK, BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Question);
                    if (res == BeldaviaMsgBoxButton.Yes)
                    {
                        for (int index = 0; index < ((RBISystem)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms.Count; index++)
                        {
                            // Matching is by DegradationMechanism value because GetSelectedPDM
                            // returns a separate wrapper.
                            if (((RBISystem)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms[index].DegradationMechanism == pdm.DegradationMechanism)
                            {
                                ((RBISystem)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms.RemoveAt(index);
                                // The relationship deleted is the one between the focused system
                                // and the selected mechanism's entity, found by relationship
                                // family key.
                                RelationshipFamily rel = (RelationshipFamily)Reader.RelationshipFamilies.FindItem("MIR_HSPODEME");
                                Relationship relationship = Relationship.ExistingRelationship(_session.User,
                                    rel.Key, ((RBISystem)unitTreeView.FocusedNode.Tag).Entity, pdm.Entity);
                                relationship.MarkForDelete();
                                relationship.Update();
                            }
                        }
                    }
                }
                else if (unitTreeView.FocusedNode.Level == COMPONENT_LEVEL)
                {
                    int[] selectedRows = gridView1.GetSelectedRows();
                    foreach (int rowHandle in selectedRows)
                    {
                        PotentialDegradationMechanism pdm = GetSelectedPDM(rowHandle);
                        string msg = string.Format(Properties.Resources.MSG_CONFIRM_UNLINK, pdm.DegradationMechanism);
                        BeldaviaMsgBoxButton res = BeldaviaMsgBox.Show(msg, Properties.Resources.HEADER_CONFIRM_UNLINK, BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Question);
                        if (res == BeldaviaMsgBoxButton.Yes)
                        {
                            for (int index = 0; index < ((RBIComponent)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms.Count; index++)
                            {
                                // Same matching by DegradationMechanism value as the system
                                // branch.
                                if (((RBIComponent)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms[index].DegradationMechanism == pdm.DegradationMechanism)
                                {
                                    ((RBIComponent)unitTreeView.FocusedNode.Tag).PotentialDegradationMechanisms.RemoveAt(index);
                                    RelationshipFamily rel = (RelationshipFamily)Reader.RelationshipFamilies.FindItem("MIR_HSPODEME");
                                    Relationship relationship = Relationship.ExistingRelationship(_session.User,
                                        rel.Key, ((RBIComponent)unitTreeView.FocusedNode.Tag).Entity, pdm.Entity);
                                    relationship.MarkForDelete();
                                    relationship.Update();
                                }
                            }
                        }
                    }
                }
                // The grid is reloaded once after all unlinks.
                LoadPDMGrid();
            }
        }
        /// <summary>
        /// Gets the family id for a given family key.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public static string GetFamilyId(long key, ApplicationUser user)
        {
            // Creates a new metadata reader per call and looks up the entity family by key. Any
            // exception, including a lookup that returns null, gives an empty string.
            MetadataReader mdReader = null;

            Family fam = null;
            mdReader = MetadataReader.CreateInstance(user);
            try
            {
                if (fam == null || fam.Key != key)
                {
                    fam = mdReader.EntityFamilies.FindItem(key);
                }
                return fam.ID;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Check if dirty bit is set ,then saved ,if not then ask to confirm
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {
            // Returns true when there is nothing unsaved. Yes saves, Cancel discards changes, and
            // No keeps the user on the page.
            if (datasheetControl1.DataRecord != null && datasheetControl1.DataRecord.IsDirty)
            {
                BeldaviaMsgBoxButton res = BeldaviaMsgBox.Show(this, Properties.Resources.NOT_SAVED, Properties.Resources.NOT_SAVED_HEADER, BeldaviaMsgBoxButtons.YesNoCancel, BeldaviaMsgBoxIcon.Warning);
                // Yes saves with ent.Update directly rather than through the save handler, so the
                // tree node text isn't updated from here.
                Entity ent = datasheetControl1.DataRecord as Entity;
                switch (res)
                {
                    case BeldaviaMsgBoxButton.Yes://save
                        ent.Update();
                        return true;
                    case BeldaviaMsgBoxButton.Cancel://don't save
                        ent.Undo();
                        return true;
                    case BeldaviaMsgBoxButton.No:
                        return false;

                }
            }
            return true;
        }

        /// <summary>
        /// Shows the exception in a modal error dialog owned by this page.
        /// </summary>
        private void ShowException(Exception ex)
        {
            ErrorDialog edf = new ErrorDialog();
            edf.Exception = ex;
            edf.ShowDialog(this);
        }
        /// <summary>
        /// Treats relFam as the predecessor side. Among its successor definitions, it returns the
        /// first whose relationship family ID matches and whose successor family is entFam. Returns
        /// null when relFam is not an EntityFamily or no definition matches.
        /// </summary>
        public static RelationshipDefinition GetRelationshipDefinition(Family entFam, Family relFam, string relationshipFamilyID)
        {
            EntityFamily eFam = relFam as EntityFamily;
            if (eFam == null)
            {
                return null;
            }
            RelationshipDefinitionCollection relationshipDefinitions = eFam.Successors;
            RelationshipDefinition rd = null;
            //find the relationship def corresponding to the given relationship id and successor family.
            if (relationshipDefinitions.Count > 0)
            {
                foreach (RelationshipDefinition temp in relationshipDefinitions)
                {
                    if (temp.RelationshipFamily.ID == relationshipFamilyID)
                    {
                        // Successor families are compared with ==, not by key as LoadDefinitions
                        // does.
                        if (temp.SuccessorFamily == entFam)
                        {
                            rd = temp;
                            break;
                        }
                    }
                }
            }
            if (rd != null)
            {
                return rd;
            }
            return null;
        }
        /// <summary>
        /// saves the entities passed as parameters using the relationship
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="definition"></param>
        /// <param name="relatedEntity"></param>
        /// <returns></returns>
        public static bool SaveRelationship(Entity entity, RelationshipDefinition definition, Entity relatedEntity)
        {
            // Creates the relationship between entity and relatedEntity unless one already exists
            // under the same definition. Returns true when it exists or is saved, and false for a
            // null related entity or definition or a failed save.
            if (relatedEntity == null || definition == null)
            {
                return false;
            }
            entity.LoadRelationships(definition);
            // Only relationships of this definition are loaded and searched.
            RelationshipCollection relationships = entity.Relationships.Find(RelationshipProperty.DefinitionKey, definition.Key, true);

            //check whether asset has the same relationship created
            bool hasRelationshipCreated = false;
            for (int index = 0; index < relationships.Count; index++)
            {
                Relationship rel = relationships[index];
                // Either direction counts: with entity key 10 and related key 20, both 20→10 and
                // 10→20 mean the relationship already exists.
                if ((((DataRecord)rel.Predecessor).Key == ((DataRecord)relatedEntity).Key && (((DataRecord)rel.Successor).Key == ((DataRecord)entity).Key)) || (((DataRecord)rel.Successor).Key == ((DataRecord)relatedEntity).Key && (((DataRecord)rel.Predecessor).Key == ((DataRecord)entity).Key)))
                {
                    hasRelationshipCreated = true;
                    break;
                }
            }
            if (!hasRelationshipCreated)
            {
                Relationship rel = null;

                // Direction follows the definition: when entity's family is the successor family,
                // relatedEntity becomes the predecessor. In CreateNewRBISystem the new system is
                // the successor and the unit the predecessor.
                if (definition.SuccessorFamily.Key == ((DataRecord)entity).Family.Key)
                {
                    // The relationship is created under the application's current user, not an
                    // entity's user.
                    rel = Relationship.NewRelationship(BeldaviaApplicationContext.Current.User,
                                              definition.RelationshipFamily.Key, relatedEntity, entity);
                }
                else
                {
                    rel = Relationship.NewRelationship(BeldaviaApplicationContext.Current.User,
                                              definition.RelationshipFamily.Key, entity, relatedEntity);
                }
                try
                {

                    // Any exception from the save is swallowed and reported as false.
                    rel.Update(UpdateMode.Complete);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Create a new RBI system
        /// </summary>
        /// <param name="session"></param>
        /// <param name="user"></param>
        /// <param name="unitKey"></param>
        /// <returns></returns>
        public static RBISystem CreateNewRBISystem(EntitySession session, ApplicationUser user, long unitKey)
        {
            // Creates and saves a new system, then relates it to the unit with the given key when
            // a matching definition exists. The system is returned even when no definition
            // matches, and SaveRelationship's result is not checked. Any exception gives null.
            Entity proUnitEnty = null;
            RBISystem newSys = null;

            try
            {
                proUnitEnty = Entity.ExistingEntity(user, unitKey);
                newSys = EntityWrapper.CreateNew<RBISystem>(session, "MI_RBiSYS00");
                // The system is saved before the relationship to the unit is built.
                newSys.Entity.Update();

                RelationshipDefinition rled = GetRelationshipDefinition(newSys.Entity.Family, proUnitEnty.Family, "MIR_HSRBISYS");
                if (rled != null)
                {
                    SaveRelationship(newSys.Entity, rled, proUnitEnty);
                }
                return newSys;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Saves the datasheet record, writes its ID into the focused node's first column so a
        /// changed ID shows in the tree, then reloads the tag's entity if it changed.
        /// unitTreeView_BeforeFocusNode also calls this with null arguments while the old node is
        /// still focused.
        /// </summary>
        private void datasheetControl1_OnSaveButtonClicked(object sender, EventArgs e)
        {
            datasheetControl1.OnSaveClicked();
            Entity ent = datasheetControl1.DataRecord as Entity;
            ent.Update();
            unitTreeView.FocusedNode.SetValue(0, ent.ID);
            ((EntityWrapper)unitTreeView.FocusedNode.Tag).Entity.ReloadEntityIfChanged();
        }
        /// <summary>
        /// Returns, in definition order, the successor family keys of every definition in the
        /// relationship family that IsAlreadyLinkedtoRBISystem uses whose predecessor is
        /// assetFamily. No match gives an empty array, not null.
        /// </summary>
        public static void GetRelatedComponentFamilyKeys(out long[] compFmlyKeys, ApplicationUser user, EntityFamily assetFamily)
        {
            MetadataReader mdReader = MetadataReader.CreateInstance(user);
            RelationshipFamily relFamily = mdReader.RelationshipFamilies.FindItem("MIR_HSRBICMP") as RelationshipFamily;
            // The ArrayList is sized to the full definition count, an upper bound on the matches.
            ArrayList fmlyKeys = new ArrayList(relFamily.Relationships.Count);
            foreach (RelationshipDefinition rDef in relFamily.Relationships)
            {
                if (rDef.PredecessorFamily.Key == assetFamily.Key)
                {
                    fmlyKeys.Add(rDef.SuccessorFamily.Key);
                }
            }
            compFmlyKeys = new long[fmlyKeys.Count];
            fmlyKeys.CopyTo(compFmlyKeys);
        }
        /// <summary>
        /// Opens the reference documents of the first selected PDM; nothing happens with no
        /// selection.
        /// </summary>
        private void btnRefDocs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PotentialDegradationMechanism pdm = GetSelectedPDM();
            if (pdm != null)
            {
                Entity ent = pdm.Entity;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    ReferenceDocumentsForm refForm = new ReferenceDocumentsForm();
                    refForm.ShowDialog(this, new ReferenceDocumentsManager(ent.ApplicationUser, ent));
                }
                catch (Exception ex)
                {
                    ShowException(ex);
                }
                finally
                {
                    // The cursor goes back to Default in finally, not to what it was before.
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Handles collapse or expand functionality of datasheet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCollapse_Click(object sender, EventArgs e)
        {
            // The first click saves the splitter's Y and moves it to 0; the next puts it back. For
            // example, Y 161 becomes 0, then 161 again.
            if (!collapsed)
            {
                _datasheetY = splitterItem2.Y;
                splitterItem2.Y = 0;
            }
            else
            {
                splitterItem2.Y = _datasheetY;
            }
            collapsed = !collapsed;
            // The tooltip and image follow the new state.
            SetToolTip();
        }

        /// <summary>
        /// Sets tooltip and image of the collapse button according to collapsed state
        /// </summary>
        private void SetToolTip()
        {
            // When expanded, the button uses image 1 with the collapse tooltip; when collapsed,
            // image 0 with the expand tooltip.
            if (!collapsed)
            {
                toolTipController1.SetToolTip(btnCollapse, Properties.Resources.COLLAPSE_DATASHEET);
                btnCollapse.ImageIndex = 1;
            }
            else
            {
                btnCollapse.ImageIndex = 0;
                toolTipController1.SetToolTip(btnCollapse, Properties.Resources.EXPAND_DATASHEET);
            }
        }

        /// <summary>
        /// Handles clicks on data rows outside the row indicator. A right click shows a context
        /// menu of associated pages for the row's PDM; a left click in the first visible column
        /// opens that PDM's datasheet for editing.
        /// </summary>
        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info;
            info = gridView1.CalcHitInfo(new Point(e.X, e.Y));

            if (info.InRow && info.HitTest != DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowIndicator)
            {
                PotentialDegradationMechanism pdm = GetSelectedPDM(info.RowHandle);
                if (e.Button == MouseButtons.Right)
                {
                    ContextMenu linkMenu = new ContextMenu();
                    EventHandler handler = new EventHandler(GridAssociatedPagesItem_LinkClicked);
                    // The empty parent menu name passes no header text to the menu builder.
                    ConstructContextMenu(_user, pdm.Entity, handler, "", ref linkMenu);
                    // AssociatedPagesGridRow wires each built item to _assocLinksManager, which
                    // the click handler later uses.
                    AssociatedPagesGridRow(_user, pdm.Entity, handler, ref linkMenu);
                    linkMenu.Show(gridControl1, new Point(e.X, e.Y));
                }
                else if (e.Button == MouseButtons.Left)
                {
                    // Only the first visible column, which LoadPDMGrid shows as a hyperlink, opens
                    // the datasheet.
                    if (info.Column != null && info.Column.VisibleIndex == 0)
                    {
                        Entity pdmEntity = null;
                        if (pdm != null)
                        {
                            pdmEntity = pdm.Entity;
                            DatasheetDialog datasheet = new DatasheetDialog();
                            datasheet.DatasheetDialogType = DatasheetDialogType.Edit;
                            datasheet.Enabled = true;
                            datasheet.okButtonText = Properties.Resources.TXT_SAVE;
                            datasheet.cancelButtonText = Properties.Resources.TXT_CLOSE;
                            datasheet.Initialize(pdmEntity);
                            datasheet.ShowDialog();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to construct context menu which contains the list of predecessor pages.
        /// </summary>
        /// <param name="user"></param>
        /// <param name="dataRecord"></param>
        /// <param name="handler"></param>
        /// <param name="parentMenuName"></param>
        /// <param name="linkMenu"></param>
        public static void ConstructContextMenu(ApplicationUser user, DataRecord dataRecord, EventHandler handler, string parentMenuName, ref ContextMenu linkMenu)
        {
            // Static wrapper that passes every argument straight to the associated links menu
            // builder.
            Beldavia.Registry.AssociatedLinks.ConstructMenu.ConstructContextMenu(user, dataRecord, handler, parentMenuName, ref linkMenu);
        }
        /// <summary>
        /// constructs context menu for pdm grid
        /// </summary>
        /// <param name="user"></param>
        /// <param name="entity"></param>
        /// <param name="handler"></param>
        /// <param name="menu"></param>
        private void AssociatedPagesGridRow(ApplicationUser user, Entity entity, EventHandler handler, ref ContextMenu menu)
        {

            // A null entity clears the manager and leaves the menu unwired.
            if (entity == null)
            {
                _assocLinksManager = null;
                return;
            }
            // A new manager each time replaces the one from the previous right-click.
            _assocLinksManager = new AssociatedLinksManager(entity.ApplicationUser);

            foreach (MenuItem mitem in menu.MenuItems)
            {
                mitem.Click += new EventHandler(handler.Invoke);
                // Every menu item must be an AssociatedPageMenuItem whose Tag is a
                // FamilyHyperlink, or these casts throw.
                _assocLinksManager.AddItem(mitem, new AssociatedLink((FamilyHyperlink)((AssociatedPageMenuItem)mitem).Tag, false, entity));
            }
        }
        /// <summary>
        /// click event of mouse click in PDM Grid, opens the corresponding pages
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridAssociatedPagesItem_LinkClicked(object sender, EventArgs e)
        {
            // Dispatches through the manager built by the last right-click.
            _assocLinksManager.InvokeItem(sender);
        }

        /// <summary>
        /// Opens the navigation pages defined in AssociatedLinks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavBarGrpAssocPages_OnRootAssociatedPagesClicked(object sender, EventArgs e)
        {

            // The menu opens at the mouse's height, 10 pixels inside the task pane's right edge.
            int xOffset = -10;
            Entity ent = ((EntityWrapper)unitTreeView.FocusedNode.Tag).Entity;
            if (ent != null)
            {
                Point pt = System.Windows.Forms.Control.MousePosition;
                pt = _taskWindow.PointToClient(pt);
                pt.X = _taskWindow.Width + xOffset;
                ContextMenu menu = new ContextMenu();

                // The sender's Tag is an associated page menu item whose own Tag is a
                // FamilyHyperlink; its default text becomes the menu's parent name.
                string pageHeaderText = ((FamilyHyperlink)((AssociatedPageMenuItem)((DevExpress.XtraNavBar.NavElement)((DevExpress.XtraNavBar.NavBarItem)sender)).Tag).Tag).DefaultText;
                // Items built here call InvokeItem directly rather than going through
                // _assocLinksManager.
                ConstructContextMenu(_user, ((EntityWrapper)unitTreeView.FocusedNode.Tag).Entity, InvokeItem, pageHeaderText, ref menu);
                menu.Show(_taskWindow, pt);
            }
        }

        /// <summary>
        /// when a user selects associated page, parse it and call beldaviaprotocol navigate(called by datasht ui as well)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        public void InvokeItem(object sender, EventArgs arg)
        {
            // A direct cast lets null through, so the check below catches only a null sender.
            AssociatedPageMenuItem mitem = (AssociatedPageMenuItem)sender;
            if (mitem == null)
            {
                return;
            }

            if (((EntityWrapper)unitTreeView.FocusedNode.Tag).Entity != null)
            {
                // The hyperlink URL is resolved against the focused node's entity; without an
                // entity the raw URL is used.
                BeldaviaProtocol.Navigate(AssociatedLink.ResolveUrl(((FamilyHyperlink)mitem.Tag).Url, ((EntityWrapper)unitTreeView.FocusedNode.Tag).Entity));
            }
            else
            {
                BeldaviaProtocol.Navigate(((FamilyHyperlink)mitem.Tag).Url);
            }
        }
        #endregion
        #region Event handling

        /// <summary>
        /// Runs after focus changes: rebuilds the task pane's associated pages, loads the
        /// datasheet, saves the grid layout of the node being left, then shows or hides and reloads
        /// the PDM grid and updates the task links.
        /// </summary>
        private void unitTreeView_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            _taskWindow.ConstructAssociatedPageItems(((EntityWrapper)unitTreeView.FocusedNode.Tag).Entity);
            LoadDataSheet(((EntityWrapper)unitTreeView.FocusedNode.Tag).Entity);
            // The layout is saved only when the node being left showed the grid, and before
            // LoadPDMGrid loads the preference back.
            if (e.OldNode.Level != UNIT_LEVEL)
            {
                _pdmGridPreferenceManager.SavePreference();
            }
            DisplayGrids();
            // Units have no PDM grid, so no reload is done for them.
            if (unitTreeView.FocusedNode.Level != UNIT_LEVEL)
            {
                LoadPDMGrid();
            }
            EnableDisableNavBarTasks();
        }

        /// <summary>
        /// Runs before focus moves. When the datasheet has unsaved changes it asks: Yes saves and
        /// moves, Cancel undoes and moves, No keeps focus on the current node.
        /// </summary>
        private void unitTreeView_BeforeFocusNode(object sender, DevExpress.XtraTreeList.BeforeFocusNodeEventArgs e)
        {
            Cursor preCursor = Cursor.Current;

            try
            {
                if (datasheetControl1 != null && datasheetControl1.DataRecord != null && datasheetControl1.DataRecord.IsDirty)
                {
                    Entity ent = datasheetControl1.DataRecord as Entity;
                    BeldaviaMsgBoxButton res = BeldaviaMsgBox.Show(this, Properties.Resources.NOT_SAVED, Properties.Resources.NOT_SAVED_HEADER, BeldaviaMsgBoxButtons.YesNoCancel, BeldaviaMsgBoxIcon.Warning);
                    switch (res)
                    {
                        case BeldaviaMsgBoxButton.Yes:
                            //save
                            Cursor.Current = Cursors.WaitCursor;

                            // The save handler runs while the old node is still focused, so the
                            // saved ID is written to that node.
                            datasheetControl1_OnSaveButtonClicked(null, null);
                            e.CanFocus = true;
                            break;

                        case BeldaviaMsgBoxButton.Cancel:
                            //don't save
                            Cursor.Current = Cursors.WaitCursor;

                            ent.Undo();
                            e.CanFocus = true;
                            break;
                        case BeldaviaMsgBoxButton.No:
                            // CanFocus false cancels the move, and the current node stays focused.
                            e.CanFocus = false;
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors while saving or undoing go to the error dialog, and the cursor is
                // restored in finally.
                ErrorDialog.ShowException(this, exception);
            }
            finally
            {
                Cursor.Current = preCursor;
            }
        }

        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components in the designer container are disposed here, and only when
            // disposing is true.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnitPerspective));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.beldaviaFormHeader1 = new Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.datasheetControl1 = new Beldavia.Registry.Datasheet.UI.DatasheetControl();
            this.btnCollapse = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.unitTreeView = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.imgListSmall = new System.Windows.Forms.ImageList(this.components);
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnLinkPDM = new DevExpress.XtraBars.BarButtonItem();
            this.btnUnLinkPDM = new DevExpress.XtraBars.BarButtonItem();
            this.btnRefDocs = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barManager2 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.imageListNodes = new System.Windows.Forms.ImageList(this.components);
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            this.datasheetControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unitTreeView)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Entities20.bmp");
            // 
            // layoutControl1
            // 
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.layoutControl1.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup2;
            // 
            // beldaviaFormHeader1
            // 
            resources.ApplyResources(this.beldaviaFormHeader1, "beldaviaFormHeader1");
            this.beldaviaFormHeader1.Name = "beldaviaFormHeader1";
            this.beldaviaFormHeader1.OverrideBeldaviaStyle = true;
            this.beldaviaFormHeader1.TabStop = false;
            // 
            // layoutControl2
            // 
            this.layoutControl2.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl2.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.layoutControl2.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl2.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.layoutControl2.Controls.Add(this.datasheetControl1);
            this.layoutControl2.Controls.Add(this.unitTreeView);
            this.layoutControl2.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.layoutControl2, "layoutControl2");
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup1;
            // 
            // datasheetControl1
            // 
            resources.ApplyResources(this.datasheetControl1, "datasheetControl1");
            this.datasheetControl1.Controls.Add(this.btnCollapse);
            this.datasheetControl1.DatasheetGridOptions.AutoWidth = true;
            this.datasheetControl1.EnableDatasheet = true;
            this.datasheetControl1.ForeColor = System.Drawing.Color.Black;
            this.datasheetControl1.Name = "datasheetControl1";
            this.datasheetControl1.OverrideBeldaviaStyle = false;
            this.datasheetControl1.StateManagementControlsVisible = true;
            this.datasheetControl1.OnSaveButtonClicked += new System.EventHandler(this.datasheetControl1_OnSaveButtonClicked);
            // 
            // btnCollapse
            // 
            resources.ApplyResources(this.btnCollapse, "btnCollapse");
            this.btnCollapse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCollapse.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(219)))));
            this.btnCollapse.FlatAppearance.BorderSize = 0;
            this.btnCollapse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCollapse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCollapse.ImageList = this.imageList2;
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.UseVisualStyleBackColor = true;
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "_down.png");
            this.imageList2.Images.SetKeyName(1, "_up.png");
            // 
            // unitTreeView
            // 
            this.unitTreeView.Appearance.FocusedCell.BackColor = System.Drawing.Color.DarkBlue;
            this.unitTreeView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.unitTreeView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.unitTreeView.Appearance.FocusedCell.Options.UseForeColor = true;
            this.unitTreeView.Appearance.FocusedRow.BackColor = System.Drawing.Color.White;
            this.unitTreeView.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            resources.ApplyResources(this.unitTreeView, "unitTreeView");
            this.unitTreeView.LookAndFeel.SkinName = "Beldavia";
            this.unitTreeView.LookAndFeel.UseDefaultLookAndFeel = false;
            this.unitTreeView.Name = "unitTreeView";
            this.unitTreeView.OptionsBehavior.Editable = false;
            this.unitTreeView.OptionsView.ShowIndicator = false;
            this.unitTreeView.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.unitTreeView_FocusedNodeChanged);
            this.unitTreeView.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.unitTreeView_BeforeFocusNode);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "RBI Explorer";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gridControl1);
            this.groupBox1.Controls.Add(this.barDockControlLeft);
            this.groupBox1.Controls.Add(this.barDockControlRight);
            this.groupBox1.Controls.Add(this.barDockControlBottom);
            this.groupBox1.Controls.Add(this.barDockControlTop);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.LookAndFeel.SkinName = "Beldavia";
            this.gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridView1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridView1.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridView1.Appearance.SelectedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.gridView1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsDetail.ShowDetailTabs = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.ForeColor = System.Drawing.Color.Black;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.ForeColor = System.Drawing.Color.Black;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.ForeColor = System.Drawing.Color.Black;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.ForeColor = System.Drawing.Color.Black;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.splitterItem1,
            this.splitterItem2,
            this.layoutControlItem5,
            this.layoutControlItem3,
            this.layoutControlItem4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(711, 442);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // splitterItem1
            // 
            resources.ApplyResources(this.splitterItem1, "splitterItem1");
            this.splitterItem1.Location = new System.Drawing.Point(209, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(6, 440);
            // 
            // splitterItem2
            // 
            resources.ApplyResources(this.splitterItem2, "splitterItem2");
            this.splitterItem2.Location = new System.Drawing.Point(215, 161);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(494, 6);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.groupBox1;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(215, 167);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(494, 273);
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.datasheetControl1;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(215, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(494, 161);
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.unitTreeView;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(209, 440);
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.barDockControl3);
            this.groupBox2.Controls.Add(this.barDockControl4);
            this.groupBox2.Controls.Add(this.barDockControl5);
            this.groupBox2.Controls.Add(this.barDockControl2);
            this.groupBox2.Controls.Add(this.barDockControl1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // imgListSmall
            // 
            this.imgListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSmall.ImageStream")));
            this.imgListSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSmall.Images.SetKeyName(0, "link_16x16.png");
            this.imgListSmall.Images.SetKeyName(1, "unlink.png");
            this.imgListSmall.Images.SetKeyName(2, "datasheet.ico");
            this.imgListSmall.Images.SetKeyName(3, "Reference_documents.png");
            this.imgListSmall.Images.SetKeyName(4, "12");
            this.imgListSmall.Images.SetKeyName(5, "22");
            this.imgListSmall.Images.SetKeyName(6, "25");
            this.imgListSmall.Images.SetKeyName(7, "26");
            this.imgListSmall.Images.SetKeyName(8, "oDelete.png");
            this.imgListSmall.Images.SetKeyName(9, "image001.png");
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.AppearancesBar.Bar.BackColor = System.Drawing.Color.Transparent;
            this.barAndDockingController1.AppearancesBar.Bar.Options.UseBackColor = true;
            this.barAndDockingController1.LookAndFeel.SkinName = "Beldavia";
            this.barAndDockingController1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this.groupBox1;
            this.barManager1.Images = this.imgListSmall;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.btnLinkPDM,
            this.btnUnLinkPDM,
            this.btnRefDocs,
            this.barButtonItem2});
            this.barManager1.MaxItemId = 6;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLinkPDM),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUnLinkPDM),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRefDocs)});
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // btnLinkPDM
            // 
            this.btnLinkPDM.Id = 1;
            this.btnLinkPDM.ImageIndex = 0;
            this.btnLinkPDM.Name = "btnLinkPDM";
            this.btnLinkPDM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLinkPDM_Click);
            // 
            // btnUnLinkPDM
            // 
            this.btnUnLinkPDM.Id = 3;
            this.btnUnLinkPDM.ImageIndex = 1;
            this.btnUnLinkPDM.Name = "btnUnLinkPDM";
            this.btnUnLinkPDM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUnLinkPDM_ItemClick);
            // 
            // btnRefDocs
            // 
            this.btnRefDocs.Id = 4;
            this.btnRefDocs.ImageIndex = 3;
            this.btnRefDocs.Name = "btnRefDocs";
            this.btnRefDocs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRefDocs_ItemClick);
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 5;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barManager2
            // 
            this.barManager2.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager2.Controller = this.barAndDockingController1;
            this.barManager2.DockControls.Add(this.barDockControl1);
            this.barManager2.DockControls.Add(this.barDockControl2);
            this.barManager2.DockControls.Add(this.barDockControl4);
            this.barManager2.DockControls.Add(this.barDockControl5);
            this.barManager2.Form = this.groupBox2;
            this.barManager2.Images = this.imgListSmall;
            this.barManager2.MaxItemId = 3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 1";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.AllowRename = true;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // imageListNodes
            // 
            this.imageListNodes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListNodes.ImageStream")));
            this.imageListNodes.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListNodes.Images.SetKeyName(0, "unit.png");
            this.imageListNodes.Images.SetKeyName(1, "system.png");
            this.imageListNodes.Images.SetKeyName(2, "component.png");
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(600, 400);
            this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // UnitPerspective
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.layoutControl2);
            this.Controls.Add(this.beldaviaFormHeader1);
            this.Name = "UnitPerspective";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            this.datasheetControl1.ResumeLayout(false);
            this.datasheetControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unitTreeView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Component Designer

        /// <summary>
        /// Designer container; the image lists, tooltip controller and bar managers are created
        /// with it, and Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private Beldavia.Common.Controls.UI.Beldavia_FormHeader.BeldaviaFormHeader beldaviaFormHeader1;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        /// <summary>
        /// Splitter between the datasheet above and the PDM group below; btnCollapse moves its Y,
        /// and DisplayGrids hides it at unit level.
        /// </summary>
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Layout item hosting groupBox1, which holds the PDM grid and its toolbar; DisplayGrids
        /// toggles its visibility.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private System.Windows.Forms.ImageList imgListSmall;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        /// <summary>
        /// Docks the toolbar with the link, unlink and reference document buttons inside groupBox1,
        /// using images from imgListSmall.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnLinkPDM;
        private DevExpress.XtraBars.BarButtonItem btnUnLinkPDM;
        private DevExpress.XtraGrid.GridControl gridControl1;
        /// <summary>
        /// Read-only view of the PDM table. Its MouseDown opens the row menu or datasheet, and the
        /// preference manager saves and loads its layout.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DatasheetControl datasheetControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraBars.BarButtonItem btnRefDocs;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraBars.BarManager barManager2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.Bar bar2;
        /// <summary>
        /// Non-editable single-column tree. Its FocusedNodeChanged and BeforeFocusNode handlers are
        /// wired in InitializeComponent, and BuildTree detaches and reattaches the first while
        /// loading.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList unitTreeView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        /// <summary>
        /// BuildTree makes this the tree's state image list; its images keyed for unit, system and
        /// component sit at 0, 1 and 2, matching the level constants.
        /// </summary>
        private System.Windows.Forms.ImageList imageListNodes;
        /// <summary>
        /// Sits inside datasheetControl1. Its images come from imageList2, and SetToolTip switches
        /// between indexes 0 and 1.
        /// </summary>
        private System.Windows.Forms.Button btnCollapse;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2; 
        #endregion
    }
}
