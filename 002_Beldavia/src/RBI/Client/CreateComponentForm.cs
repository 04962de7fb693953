/*
 * Runs a dialog that collects three choices for a new component: an asset entity, a component
 * family limited to the families related to that asset's family, and a component type taken from a
 * reference table. The constructor that takes an asset key loads that asset at once and enables
 * the family tree. The other constructor leaves the tree disabled until the Find dialog returns
 * exactly one record, which goes through the same PopulateEquipment path. The OK button enables
 * only once a family, a type and an asset are all present. After a DialogResult of OK, the caller
 * reads the choices from the read-only properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Beldavia.Common.Controls.UI;
using Beldavia.Common.Controls.UI.BeldaviaStyle;
using Beldavia.Common.Exception.UI;
using Beldavia.Common.FamilySelection.UI;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.CriticalityCalculator.IndustrialStandards;
using Beldavia.Registry.Finder.UI;
using Beldavia.RBI.Common;

namespace Beldavia.RBI.Client
{
    public class CreateComponentForm : BeldaviaForm
    {
        #region private objects

        private ApplicationUser _user;
        private EntitySession _session;
        private long equipEntityKey;
        private long componentFamilyKey;
        long[] _entyKeys;
        string[] _entyFamilyIDs;
        Entity _assetEntity;
        /// <summary>
        /// Holds the family keys related to the asset's family; DisplayFamilyControl refreshes them
        /// each time it enables the tree and uses them as the tree's subset.
        /// </summary>
        private long[] _compFmlyKeys;
        /// <summary>
        /// Holds the family to preselect; it is applied only when DisplayFamilyControl runs with
        /// true, so it must be set before an asset is loaded.
        /// </summary>
        private EntityFamily _initialFamily;
        /// <summary>
        /// Set only by the Cancel button; callers can read it or reset it through CancelClicked.
        /// </summary>
        private bool _cancelClicked;

        #endregion

        #region public methods

        /// <summary>
        /// Constructor called when creating a component from within 
        /// an asset.  The component family tree will be shown.
        /// </summary>
        /// <param name="appUser">The user used to instantiate
        /// the EntitySession required to create a component.</param>
        /// <param name="session"><see cref=”EntitySession”/> for the current user</param>
        /// <param name="initialFamily">The initial family to select in the Family Selection control.</param>
        /// <param name="AssetKey">The key of the asset to generate the component</param>
        public CreateComponentForm(ApplicationUser appUser, EntitySession session, EntityFamily initialFamily, long AssetKey)
        {
            // InitializeComponent must run before PopulateEquipment, and _initialFamily must be
            // set before it too, because PopulateEquipment writes to the controls and calls
            // DisplayFamilyControl(true), which reads _initialFamily.
            _user = appUser;
            _session = session;
            InitializeComponent();
            _initialFamily = initialFamily;
            PopulateEquipment(AssetKey);
            // PopulateEquipment already enabled the tree on success, so this call repeats it; if
            // loading threw, _assetEntity stays null and this call disables the tree instead.
            DisplayFamilyControl(_assetEntity != null);
            PopulateComponentTypes(_user);
        }

        /// <summary>
        /// Constructor not called when creating a component from
        /// within an asset.  The family control will be  
        /// disabled until the asset has been selected.
        /// </summary>
        /// <param name="appUser">The user used to instantiate
        /// the EntitySession required to create a component.</param>
        /// <param name="session"><see cref=”EntitySession”/> for the current user</param>
        /// <param name="initialFamily">The initial family to select in the Family Selection control.</param>        
        public CreateComponentForm(ApplicationUser appUser, EntitySession session, EntityFamily initialFamily)
        {
            _user = appUser;
            _session = session;
            InitializeComponent();
            // The false branch does not read _initialFamily or _assetEntity, so assigning
            // _initialFamily afterwards still leaves it set in time for a later Find.
            DisplayFamilyControl(false);
            this.ComboComponentType.Enabled = false;
            PopulateComponentTypes(_user);
            _initialFamily = initialFamily;

        }

        /// <summary>
        /// Populates the asset when an instance has been passed in
        /// </summary>
        /// <param name="AssetKey">the asset for which the control will be populated.</param>
        private void PopulateEquipment(long AssetKey)
        {
            try
            {
                // If ExistingEntity throws, _assetEntity and the text box keep their previous
                // values and only the error dialog is shown.
                _assetEntity = Entity.ExistingEntity(_user, AssetKey);
                this.textBoxAsset.Text = this._assetEntity.ID;
                // The type combo stays disabled until the user picks a family;
                // familySelectionControl_SelectedItemChanged enables it again.
                this.ComboComponentType.Enabled = false;
                DisplayFamilyControl(true);
            }
            catch (Exception e)
            {
                ErrorDialog.ShowException(this, e);
            }
        }

        /// <summary>
        /// Enabling requires _assetEntity to be non-null, because the family subset is derived from
        /// the asset's family; disabling touches nothing else.
        /// </summary>
        private void DisplayFamilyControl(bool flag)
        {
            if (flag)
            {
                this.familySelectionControl.Enabled = true;
                UnitPerspective.GetRelatedComponentFamilyKeys(out _compFmlyKeys, _user, (EntityFamily)this._assetEntity.Family);
                familySelectionControl.FamilySubset = _compFmlyKeys;
                familySelectionControl.ProcessEnterKey = false;
                familySelectionControl.UseDatasheets = false;
                familySelectionControl.User = _user;

                // Super users see the tree unfiltered with no privilege mask; everyone else sees
                // it filtered by the combined Privilege1 and Privilege2 flags.
                if (_user.IsSuperUser)
                {
                    this.familySelectionControl.Filtered = false;
                    this.familySelectionControl.FilterPrivileges = 0;
                }
                else
                {
                    this.familySelectionControl.Filtered = true;
                    this.familySelectionControl.FilterPrivileges = SecurityPrivileges.Privilege1 | SecurityPrivileges.Privilege2;
                }

                if (_initialFamily != null)
                    this.familySelectionControl.SelectedFamily = _initialFamily.Key;

                // Refresh runs last, so the control redraws with the subset, filter and
                // preselection already applied.
                familySelectionControl.Refresh();
            }
            else
            {
                this.familySelectionControl.Enabled = false;
            }

        }

        /// <summary>
        /// Looks up both families by ID through a new MetadataReader and returns the predecessor
        /// family of the first relationship definition whose predecessor is not the system family.
        /// It throws BeldaviaException when every definition, or none at all, has the system family
        /// as predecessor.
        /// </summary>
        private EntityFamily GetEquipmentFamily(string systemFamilyID, string relationshipFamilyID)
        {
            MetadataReader mdReader = null;
            RelationshipDefinition returnItem = null;

            if (mdReader == null)
                mdReader = MetadataReader.CreateInstance(_user);

            EntityFamily systemFamily = (EntityFamily)mdReader.EntityFamilies.FindItem(systemFamilyID);
            RelationshipFamily childCompFamily = (RelationshipFamily)mdReader.RelationshipFamilies.FindItem(relationshipFamilyID);


            RelationshipDefinitionCollection relationships = childCompFamily.Relationships;
            foreach (RelationshipDefinition aDefinition in relationships)
            {
                // Definitions are scanned in collection order, so when several predecessors
                // qualify, the first one found wins.
                if (aDefinition.PredecessorFamily.Key != systemFamily.Key)
                {
                    returnItem = aDefinition;
                    break;
                }

            }

            if (returnItem == null)
            {
                throw new BeldaviaException(Properties.Resources.ERROR_RELATIONSHIP_NOT_FOUND);
            }
            return returnItem.PredecessorFamily;
        }

        /// <summary>
        /// Returns the keys of the predecessor families of the specified
        /// relationship family, other than the specified system family.
        /// </summary>
        private long[] GetEquipmentFamilyKeys(string systemFamilyID, string relationshipFamilyID)
        {
            MetadataReader mdReader = null;
            long[] returnItem = null;

            if (mdReader == null)
                mdReader = MetadataReader.CreateInstance(_user);

            EntityFamily systemFamily = (EntityFamily)mdReader.EntityFamilies.FindItem(systemFamilyID);
            RelationshipFamily childCompFamily = (RelationshipFamily)mdReader.RelationshipFamilies.FindItem(relationshipFamilyID);


            RelationshipDefinitionCollection relationships = childCompFamily.Relationships;
            // Capacity is only a hint; the list may end up shorter than the relationship count.
            ArrayList keyList = new ArrayList(relationships.Count);

            foreach (RelationshipDefinition aDefinition in relationships)
            {
                // Duplicates are not removed: predecessors A, S, A, B with S as the system family
                // give the keys [A, A, B], and an empty collection gives an empty array.
                if (aDefinition.PredecessorFamily.Key != systemFamily.Key)
                {

                    keyList.Add(aDefinition.PredecessorFamily.Key);
                }

            }

            // ArrayList.CopyTo unboxes each stored long into the typed array, which works because
            // only long keys were added.
            returnItem = new Int64[keyList.Count];
            keyList.CopyTo(returnItem);
            if (returnItem == null)
            {
                throw new BeldaviaException(Properties.Resources.ERROR_RELATIONSHIP_NOT_FOUND);
            }
            return returnItem;

        }

        /// <summary>
        /// Populates the ComboComponentType control with items.
        /// </summary>
        public void PopulateComponentTypes(ApplicationUser user)
        {
            // Column 0 of the ComponentType table supplies the combo's entries.
            ConstructPickList(user, SupportedReferenceTables.ComponentType, 0);
        }

        /// <summary>
        /// Adds the distinct values of the specified column of the
        /// specified reference table to the ComboComponentType control.
        /// </summary>
        /// <param name="user">The user used to read the reference table</param>
        /// <param name="table">The reference table to read</param>
        /// <param name="index">The 0-based index of the column for which the
        /// distinct values will be obtained</param>
        private void ConstructPickList(ApplicationUser user, SupportedReferenceTables table, int index)
        {
            // Items are appended, not replaced, so calling this twice would list each type twice.
            ReferenceTable refTable = ReferenceTable.CreateInstance(user, table);
            DataRow[] rows = refTable.Select();
            ArrayList distinct = GetDistinctValues(rows, index);

            // The foreach casts every distinct value to string, so the column must hold only
            // strings or nulls, or the loop throws InvalidCastException.
            foreach (string value in distinct)
            {
                ComboComponentType.Items.Add(value);
            }
        }

        /// <summary>
        /// Return an ArrayList with the distinct values from the specified
        /// column (indexed with zero-based indexing) for the specified Data Rows.
        /// </summary>
        /// <param name="drs">The Data Rows of interest</param>
        /// <param name="index">The 0-based index of the column for which the
        /// distinct values will be obtained</param>
        private static ArrayList GetDistinctValues(DataRow[] drs, int index)
        {
            // Using the cell value as both key and value collapses repeats, because equal values
            // overwrite the same Hashtable entry.
            Hashtable h = new Hashtable();
            for (int i = 0; i < drs.Length; i++)
            {
                h[drs[i][index]] = drs[i][index];
            }

            ArrayList distinct = new ArrayList();
            foreach (DictionaryEntry de in h)
            {
                // DBNull survives deduplication as a key of its own and is dropped only here.
                if (de.Value != DBNull.Value)
                {
                    distinct.Add(de.Value);
                }
            }

            // Hashtable order is arbitrary, so sorting gives a stable order: column values B, A,
            // B, DBNull become [A, B].
            distinct.Sort();
            return distinct;
        }

        /// <summary>
        /// Sets the OK CommandButton's Enabled property
        /// </summary>
        private void EnableOK()
        {
            // The asset condition checks the text box rather than _assetEntity, and only
            // PopulateEquipment fills that text box.
            this.OKButton.Enabled = (this.familySelectionControl.SelectedItem != null)
                && (this.ComboComponentType.SelectedIndex >= 0) && (this.textBoxAsset.TextLength > 0);
        }
        
        #endregion

        #region events

        private void OKButton_Click(object sender, EventArgs e)
        {
            // OK can be clicked only after EnableOK has seen a non-empty asset text, which
            // PopulateEquipment sets right after _assetEntity loads, so _assetEntity is set here.
            this.equipEntityID = _assetEntity.ID.ToString();
            this.equipEntityKey = _assetEntity.Key;
            this.equipFamilyID = _assetEntity.Family.ID;
            this.componentType = (string)this.ComboComponentType.SelectedItem;
            this.componentFamilyKey = this.familySelectionControl.SelectedFamily;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this._cancelClicked = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void familySelectionControl_SelectedItemChanged(object sender, EventArgs e)
        {
            // The designer wires this handler to both Click and SelectedItemChanged, so a plain
            // click on the tree also enables the type combo and re-checks OK.
            this.ComboComponentType.Enabled = true;
            this.EnableOK();
        }

        #endregion

        #region public  properties

        public FamilySelection FamilySelectionControl
        {
            get { return familySelectionControl; }

        }

        public long EquipEntityKey
        {
            get { return this.equipEntityKey; }
        }

        public string ComponentType
        {
            get { return this.componentType; }
        }

        public long ComponentFamilyKey
        {
            get { return this.componentFamilyKey; }
        }

        private string componentType = string.Empty;
        private string equipEntityID = string.Empty;
        private string equipFamilyID = string.Empty;

        public string EquipEntityID
        {
            get { return this.equipEntityID; }
        }

        public string EquipFamilyID
        {
            get { return this.equipFamilyID; }
        }

        public bool CancelClicked
        {
            get { return this._cancelClicked; }
            set { this._cancelClicked = value; }
        }

        #endregion

        private void ComboComponentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableOK();
        }

        private void ComboEquipment_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableOK();
        }

        /// <summary>
        /// Lets the user search only the predecessor families returned by GetEquipmentFamilyKeys
        /// for the given IDs, one record at a time. It loads the asset only when exactly one key
        /// comes back.
        /// </summary>
        private void findButton_Click(object sender, System.EventArgs e)
        {
            FinderDialog findDialog = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                findDialog = new FinderDialog(this._user);
                long[] _familyList = GetEquipmentFamilyKeys("MI_RBiSYS00", "MIR_HSRBICMP");
                findDialog.AllowRelatedFamilySelection = true;
                findDialog.AllowMultiSelect = false;
                findDialog.Title = Properties.Resources.FIND_EQUIPMENT;
                findDialog.AcceptButtonText = Properties.Resources.SELECT_CAPTION;
                findDialog.SearchFamilies = _familyList;

                // Both early returns still pass through finally, which disposes the dialog and
                // restores the cursor.
                if (findDialog.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                if (findDialog.SelectedRecords.Length <= 0)
                {
                    return;

                }
                // Converts the finder's records to entity keys; any result other than a single key
                // is ignored.
                long[] keyArray = UnitPerspective.SelectedRecordsToKeys(findDialog.SelectedRecords);

                if (keyArray.Length == 1)
                {
                    this.PopulateEquipment(keyArray[0]);
                }
                
            }

            catch (Exception ex)
            {
                // Failures in the key lookup, the dialog or the asset load are all shown to the
                // user instead of propagating.
                ErrorDialog.ShowException(this, ex);
            }
            finally
            {
                if (findDialog != null)
                    findDialog.Dispose();

                Cursor.Current = Cursors.Default; 
            }

        }

        #region Designer

        private IContainer components;
        private FamilySelection familySelectionControl;
        private BeldaviaTypeAheadCombo ComboComponentType;
        private Label label2;
        private Label label3;
        private Label label1;
        private BeldaviaButton OKButton;
        private BeldaviaButton cancelButton;
        private Panel panel1;
        private TextBox textBoxAsset;
        private BeldaviaButton findButton;

        /// <summary>
        /// Disposes the designer container, if one was created, before the base form releases its
        /// own resources.
        /// </summary>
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CreateComponentForm));
            this.familySelectionControl = new FamilySelection();
            this.ComboComponentType = new BeldaviaTypeAheadCombo();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label1 = new Label();
            this.OKButton = new BeldaviaButton();
            this.cancelButton = new BeldaviaButton();
            this.panel1 = new Panel();
            this.findButton = new BeldaviaButton();
            this.textBoxAsset = new TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // familySelectionControl
            // 
            resources.ApplyResources(this.familySelectionControl, "familySelectionControl");
            this.familySelectionControl.DisplayHierarchy = false;
            this.familySelectionControl.Name = "familySelectionControl";
            this.familySelectionControl.OverrideBeldaviaStyle = false;
            this.familySelectionControl.ProcessEnterKey = false;
            this.familySelectionControl.Click += new EventHandler(this.familySelectionControl_SelectedItemChanged);
            this.familySelectionControl.SelectedItemChanged += new EventHandler(this.familySelectionControl_SelectedItemChanged);
            // 
            // ComboComponentType
            // 
            this.ComboComponentType.BackColor = System.Drawing.Color.White;
            this.ComboComponentType.ForeColor = System.Drawing.Color.Black;
            this.ComboComponentType.FormattingEnabled = true;
            resources.ApplyResources(this.ComboComponentType, "ComboComponentType");
            this.ComboComponentType.Name = "ComboComponentType";
            this.ComboComponentType.ProcessEnterKey = true;
            this.ComboComponentType.SelectedIndexChanged += new EventHandler(this.ComboComponentType_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // OKButton
            // 
            this.OKButton.Cursor = Cursors.Hand;
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.ForeColor = System.Drawing.Color.Black;
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Cursor = Cursors.Hand;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.findButton);
            this.panel1.Controls.Add(this.textBoxAsset);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // findButton
            // 
            this.findButton.Cursor = Cursors.Hand;
            resources.ApplyResources(this.findButton, "findButton");
            this.findButton.ForeColor = System.Drawing.Color.Black;
            this.findButton.Name = "findButton";
            this.findButton.UseVisualStyleBackColor = true;
            this.findButton.Click += new EventHandler(this.findButton_Click);
            // 
            // textBoxAsset
            // 
            this.textBoxAsset.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBoxAsset, "textBoxAsset");
            this.textBoxAsset.ForeColor = System.Drawing.Color.Black;
            this.textBoxAsset.Name = "textBoxAsset";
            // 
            // CreateComponentForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CenterToParent();
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ComboComponentType);
            this.Controls.Add(this.familySelectionControl);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "CreateComponentForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region public properties

        public BeldaviaButton FindButton
        {
            get
            {
                return findButton;
            }
        }

        public TextBox TextBoxAsset
        {
            get
            {
                return textBoxAsset;
            }
            set
            {
                textBoxAsset = value;
            }
        }

        #endregion
    }
}
