// Stand-in for the host platform's datasheet control (Beldavia.Registry.Datasheet.UI.DatasheetControl):
// shows one record through one of its family's datasheets, under a toolbar (datasheet choice, New,
// Save, Delete, Print, Reference Documents, Validate). A sectioned datasheet is shown in a
// DatasheetGrid; a custom form is the control its datasheet names, given the datasheet's
// parameters (ISupportRuntimeParameters) with this control as its parent window, then the record
// (IBeldaviaDatasheetControl.DisplayRecord). Save writes the record with every changed record
// linked to it; Delete deletes it; New shows a new record of the family.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.DataClasses;
using Beldavia.Core.Metadata;
using Beldavia.Core.Preferences;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Registry.Framework;
using Beldavia.Registry.ReferenceDocuments;
using RenderingDatasheet = Beldavia.Core.RenderingInfo.Reader.Datasheet;

namespace Beldavia.Registry.Datasheet.UI
{
    using Relationship = Beldavia.Core.DataManager.Relationship;
    [Flags]
    public enum DatasheetToolbarItems
    {
        None = 0, New = 1, Delete = 2, Save = 4, Print = 8, ReferenceDocuments = 16, ProcessingOptions = 32,
        Help = 64, ValidationButton = 128, All = 255
    }

    public partial class NewEntityDisplayedEventArgs : EventArgs
    {
        public NewEntityDisplayedEventArgs(Entity oldEntity, Entity newEntity)
        {
            OldEntity = oldEntity;
            NewEntity = newEntity;
        }

        /// <summary>The record shown before the new one (null when none was).</summary>
        public Entity OldEntity { get; private set; }
        public Entity NewEntity { get; private set; }
    }

    public delegate void NewEntityDisplayedEventHandler(object sender, NewEntityDisplayedEventArgs e);

    /// <summary>Asks the page for the user when the control has no record to take one from.</summary>
    public partial class UserRequestedEventArgs : EventArgs
    {
        public ApplicationUser User { get; set; }
    }

    public delegate void UserRequestedEventHandler(object sender, UserRequestedEventArgs e);

    public partial class DatasheetControl : UserControl
    {
        /// <summary>Chooses the family of the record that New makes (null: none is made).</summary>
        public delegate EntityFamily GetFamilyForNewRecord(DataRecord current);

        private const string SelectionCategory = "Datasheet Selection";

        private readonly ToolStrip _toolbar = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        private readonly ToolStripComboBox _sheets = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly ToolStripButton _new = new ToolStripButton("New");
        private readonly ToolStripButton _save = new ToolStripButton("Save");
        private readonly ToolStripButton _delete = new ToolStripButton("Delete");
        private readonly ToolStripButton _print = new ToolStripButton("Print");
        private readonly ToolStripButton _documents = new ToolStripButton("Reference Documents");
        private readonly ToolStripButton _validate = new ToolStripButton("Validate");
        private readonly ToolStripLabel _state = new ToolStripLabel { Alignment = ToolStripItemAlignment.Right };
        private readonly Panel _body = new Panel { Dock = DockStyle.Fill };
        private readonly DatasheetGrid _grid = new DatasheetGrid { Dock = DockStyle.Fill };
        private readonly DatasheetGridOptions _options = new DatasheetGridOptions();
        private DatasheetToolbarItems _enabledItems = DatasheetToolbarItems.All;
        private DatasheetToolbarItems _visibleItems = DatasheetToolbarItems.All;
        private IBeldaviaDatasheetControl _current;
        private bool _listing;
        private ApplicationUser _user;

        public DatasheetControl()
        {
            _toolbar.Items.AddRange(new ToolStripItem[] { _sheets, _new, _save, _delete, _print, _documents, _validate, _state });
            _sheets.SelectedIndexChanged += OnSheetChosen;
            _new.Click += delegate { Run(OnNewButtonClicked, OnNewClicked); };
            _save.Click += delegate { Run(OnSaveButtonClicked, OnSaveClicked); };
            _delete.Click += delegate { Run(OnDeleteButtonClicked, OnDeleteClicked); };
            _print.Click += delegate { Run(null, OnPrintClicked); };
            _documents.Click += delegate { Run(null, OnReferenceDocumentsClicked); };
            _validate.Click += delegate { Run(null, delegate { ValidateCurrentCell(); }); };
            _grid.DataGridCellValueChanged += delegate { RefreshState(); };
            Controls.Add(_body);
            Controls.Add(_toolbar);
            EnableDatasheet = true;
            UpdateToolbar();
        }

        #region Events

        /// <summary>A handler of a button event takes the button over: the click raises the event instead of doing the button's work.</summary>
        public event EventHandler OnSaveButtonClicked;
        public event EventHandler OnNewButtonClicked;
        public event EventHandler OnDeleteButtonClicked;
        /// <summary>Raised after a record has been shown through a datasheet.</summary>
        public event EventHandler DatasheetChanged;
        public event NewEntityDisplayedEventHandler NewEntityDisplayed;
        public event UserRequestedEventHandler UserRequested;

        private void Run(EventHandler takenOver, Action work)
        {
            try
            {
                if (takenOver != null) takenOver(this, EventArgs.Empty);
                else work();
            }
            catch (Exception ex)
            {
                Utility.ShowException(ex);
            }
        }

        #endregion

        #region Properties

        public DataRecord DataRecord { get; private set; }

        /// <summary>The datasheet the record is shown through.</summary>
        private RenderingDatasheet Datasheet { get; set; }

        public DatasheetGridOptions DatasheetGridOptions { get { return _options; } }
        public bool OverrideBeldaviaStyle { get; set; }
        public GetFamilyForNewRecord NewRecordSelector { get; set; }

        public bool EnableDatasheet
        {
            get { return _body.Enabled; }
            set { _body.Enabled = value; if (_current != null) _current.DatasheetEnabled = value; }
        }

        public DatasheetToolbarItems EnabledToolbarItems
        {
            get { return _enabledItems; }
            set { _enabledItems = value; UpdateToolbar(); }
        }

        public DatasheetToolbarItems VisibleToolbarItems
        {
            get { return _visibleItems; }
            set { _visibleItems = value; UpdateToolbar(); }
        }

        /// <summary>Whether the record's state is shown in the toolbar.</summary>
        public bool StateManagementControlsVisible
        {
            get { return _state.Visible; }
            set { _state.Visible = value; }
        }

        /// <summary>False when the custom form shown says (CanShowExplorer) that the page's explorer is to be hidden.</summary>
        public bool CanShowExplorer
        {
            get
            {
                PropertyInfo property = _current == null ? null : _current.GetType().GetProperty("CanShowExplorer", typeof(bool));
                return property == null || (bool)property.GetValue(_current, null);
            }
        }

        /// <summary>Datasheets of the stand-in never drive the page's explorer.</summary>
        public bool DatasheetControlsExplorer { get { return false; } }
        public object ExplorerController { get { return null; } }

        /// <summary>The page (ChildFrameworkWindow) that holds the control; null when it is on no page.</summary>
        public new ChildFrameworkWindow ParentForm
        {
            get
            {
                Control parent = Parent;
                while (parent != null && !(parent is ChildFrameworkWindow)) parent = parent.Parent;
                return (ChildFrameworkWindow)parent;
            }
        }

        private ApplicationUser User
        {
            get
            {
                if (DataRecord != null) return DataRecord.ApplicationUser;
                if (_user == null && UserRequested != null)
                {
                    UserRequestedEventArgs e = new UserRequestedEventArgs();
                    UserRequested(this, e);
                    _user = e.User;
                }
                return _user ?? BeldaviaApplicationContext.Current.User;
            }
        }

        #endregion

        #region Showing a record

        /// <summary>Shows the record through its datasheet: the one it names, else the one chosen last for the family, else the default.</summary>
        public void Initialize(DataRecord record)
        {
            Initialize(null, record);
        }

        /// <summary>Shows the record through the datasheet (null: as Initialize(record) chooses).</summary>
        public void Initialize(RenderingDatasheet datasheet, DataRecord record)
        {
            DataRecord = record;
            Datasheet = datasheet ?? ChooseDatasheet(record);
            DisplayDatasheet();
        }

        private RenderingDatasheet ChooseDatasheet(DataRecord record)
        {
            if (record == null) return null;
            DatasheetCollection sheets = new RenderingInfoReader(record.ApplicationUser, record.Family).Datasheets;
            RenderingDatasheet sheet = record.DatasheetID != null ? sheets[record.DatasheetID] : null;
            if (sheet == null)
            {
                PreferenceCollection chosen = new PreferenceManager(record.ApplicationUser).GetPreferences(SelectionCategory, record.Family.ID);
                if (chosen.Count > 0) sheet = sheets[Convert.ToString(chosen[0].Value)];
            }
            return sheet ?? sheets.Default;
        }

        /// <summary>Shows the current record through the current datasheet again.</summary>
        public void DisplayDatasheet()
        {
            _body.SuspendLayout();
            Control old = _current as Control;
            _body.Controls.Clear();
            if (old != null && old != _grid) old.Dispose();
            _current = null;
            if (DataRecord != null && Datasheet != null)
            {
                DataRecord.DatasheetID = Datasheet.ID;
                if (Datasheet.IsCustomForm)
                {
                    Control form = (Control)Activator.CreateInstance(Datasheet.CustomFormType);
                    ISupportRuntimeParameters parameters = form as ISupportRuntimeParameters;
                    if (parameters != null) parameters.SetParameters(Datasheet.CustomFormParameters, this);
                    form.Dock = DockStyle.Fill;
                    _body.Controls.Add(form);
                    _current = (IBeldaviaDatasheetControl)form;
                }
                else
                {
                    _grid.DatasheetGridOptions.RowCaptionColumnDefaultWidthOption = _options.RowCaptionColumnDefaultWidthOption;
                    _body.Controls.Add(_grid);
                    _current = _grid;
                }
                _current.DatasheetEnabled = EnableDatasheet;
                _current.DisplayRecord(DataRecord, Datasheet);
            }
            _body.ResumeLayout();
            ListDatasheets();
            RefreshState();
            UpdateToolbar();
            if (DatasheetChanged != null) DatasheetChanged(this, EventArgs.Empty);
        }

        private void ListDatasheets()
        {
            _listing = true;
            try
            {
                _sheets.Items.Clear();
                if (DataRecord == null) return;
                foreach (RenderingDatasheet sheet in new RenderingInfoReader(DataRecord.ApplicationUser, DataRecord.Family).Datasheets)
                {
                    _sheets.Items.Add(sheet);
                    if (Datasheet != null && sheet.ID == Datasheet.ID) _sheets.SelectedItem = sheet;
                }
            }
            finally { _listing = false; }
        }

        private void OnSheetChosen(object sender, EventArgs e)
        {
            if (_listing || DataRecord == null) return;
            Datasheet = (RenderingDatasheet)_sheets.SelectedItem;
            SaveCurrentDatasheetSelection();
            DisplayDatasheet();
        }

        /// <summary>Keeps the datasheet chosen for the family (preference category "Datasheet Selection", named by the family ID).</summary>
        protected virtual void SaveCurrentDatasheetSelection()
        {
            if (DataRecord == null || Datasheet == null) return;
            PreferenceCollection chosen = new PreferenceManager(DataRecord.ApplicationUser).GetPreferences(SelectionCategory, DataRecord.Family.ID);
            foreach (Preference old in new System.Collections.Generic.List<Preference>(chosen)) chosen.Delete(old);
            chosen.Insert(new Preference(SelectionCategory, DataRecord.Family.ID, Datasheet.ID));
            chosen.Update();
        }

        private void RefreshState()
        {
            Entity entity = DataRecord as Entity;
            _state.Text = entity != null && entity.Family.IsStateManagementEnabled && entity.StateManager.ActiveState != null
                ? "State: " + entity.StateManager.ActiveState.State.Caption : string.Empty;
        }

        private void UpdateToolbar()
        {
            Set(_sheets, DatasheetToolbarItems.ProcessingOptions);
            Set(_new, DatasheetToolbarItems.New);
            Set(_save, DatasheetToolbarItems.Save);
            Set(_delete, DatasheetToolbarItems.Delete);
            Set(_print, DatasheetToolbarItems.Print);
            Set(_documents, DatasheetToolbarItems.ReferenceDocuments);
            Set(_validate, DatasheetToolbarItems.ValidationButton);
            _documents.Enabled &= DataRecord is Entity && !DataRecord.IsNew;
        }

        private void Set(ToolStripItem item, DatasheetToolbarItems flag)
        {
            item.Visible = (_visibleItems & flag) != 0;
            item.Enabled = (_enabledItems & flag) != 0 && (DataRecord != null || flag == DatasheetToolbarItems.New);
        }

        /// <summary>Shows the record's values again (they may have been changed by code).</summary>
        public override void Refresh()
        {
            if (_current != null) _current.RefreshRecord();
            RefreshState();
            base.Refresh();
        }

        /// <summary>Gives the focus to the record's display.</summary>
        public void SelectGridControl()
        {
            if (_current == _grid) _grid.SelectFirstField();
            else if (_current != null) ((Control)_current).Select();
        }

        /// <summary>Writes the edit in progress into the record; false when it is not a valid value.</summary>
        public bool ValidateCurrentCell()
        {
            return _current == null || _current.ValidateCurrentCell();
        }

        public void Print()
        {
            if (_current != null) _current.Print();
        }

        #endregion

        #region Toolbar actions

        /// <summary>Writes the record (with the changed records linked to it) and shows it again.</summary>
        public virtual void OnSaveClicked()
        {
            if (DataRecord == null || !ValidateCurrentCell()) return;
            DataRecord.Update();
            UpdateToolbar();
            Refresh();
        }

        public virtual void OnNewClicked()
        {
            OnNewClicked(true);
        }

        /// <summary>Shows a new record: of the family NewRecordSelector gives (when asked to use it), else of the current record's family.</summary>
        public virtual void OnNewClicked(bool useSelector)
        {
            EntityFamily family = useSelector && NewRecordSelector != null ? NewRecordSelector(DataRecord)
                : DataRecord != null ? DataRecord.Family as EntityFamily : null;
            if (family == null) return;
            EntitySession session = DataRecord != null ? DataRecord.Session : null;
            Entity entity = session != null ? Entity.NewEntity(session, family.Key) : Entity.NewEntity(User, family.Key);
            RenderingDatasheet sheet = Datasheet != null && Datasheet.Family == family ? Datasheet : null;
            Entity old = DataRecord as Entity;
            Initialize(sheet, entity);
            if (NewEntityDisplayed != null) NewEntityDisplayed(this, new NewEntityDisplayedEventArgs(old, entity));
        }

        /// <summary>Asks, then deletes the record (a new one is only dropped) and shows none.</summary>
        public virtual void OnDeleteClicked()
        {
            Entity entity = DataRecord as Entity;
            if (entity == null) return;
            if (MessageBox.Show(this, "Delete " + entity.Caption + "?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            if (!entity.IsNew)
            {
                entity.MarkForDelete(EntityDeleteAction.Cascade);
                // A refused delete (a rule of the family threw) leaves the record as it was.
                try { entity.Update(); }
                catch { entity.IsMarkedForDelete = false; throw; }
            }
            Initialize(null, null);
        }

        public virtual void OnPrintClicked()
        {
            Print();
        }

        /// <summary>Shows the reference documents of the record.</summary>
        public virtual void OnReferenceDocumentsClicked()
        {
            Entity entity = DataRecord as Entity;
            if (entity == null) return;
            using (ReferenceDocumentsForm form = new ReferenceDocumentsForm())
                form.ShowDialog(this, new ReferenceDocumentsManager(entity.ApplicationUser, entity));
        }

        #endregion
    }

    /// <summary>The datasheet helpers pages call.</summary>
    public static partial class Utility
    {
        public static void ShowException(Exception ex)
        {
            MessageBox.Show(ex.Message, "Beldavia", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Before leaving a changed record: asks to save it (Yes saves, No drops the changes); false when the user cancels.</summary>
        public static bool OnEntityLeave(Entity entity)
        {
            if (entity == null || entity.IsDisposed || !entity.IsDirty) return true;
            DialogResult answer = MessageBox.Show("Save the changes to " + entity.Caption + "?", "Beldavia", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel) return false;
            if (answer == DialogResult.Yes) entity.Update();
            else if (!entity.IsNew) entity.Undo();
            return true;
        }
    }

    /// <summary>The bulk data form's grid; here only its saving of a link.</summary>
    public partial class BulkDataFormGrid
    {
        /// <summary>Links the two entities through the definition's relationship family (the one of the definition's predecessor family first; in a link of a family to itself, the related one) and writes the link.</summary>
        public static void SaveRelationship(Entity entity, RelationshipDefinition definition, Entity related)
        {
            bool entityFirst = definition.PredecessorFamily == entity.Family && definition.SuccessorFamily == related.Family && definition.PredecessorFamily != definition.SuccessorFamily;
            Relationship link = Relationship.NewRelationship(entity.ApplicationUser, definition.RelationshipFamily.Key,
                entityFirst ? entity : related, entityFirst ? related : entity);
            link.Update();
        }
    }
}
