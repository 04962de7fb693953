// Stand-in for the host platform's records (Beldavia.Core.DataManager): DataRecord, Entity and the
// session that keeps one object per stored record. An entity's fields are read from its family's
// table in the records store; its links are loaded by queries run in its session or by the
// Load*Relationships calls, and saved by Update or an Updater.
using System;
using System.Collections;
using System.Collections.Generic;
using Beldavia.Core.DataManager.DataClasses;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Platform.Data;

namespace Beldavia.Core.DataManager
{
    /// <summary>A stored (or new) record of a family: an entity or a relationship.</summary>
    public abstract partial class DataRecord
    {
        private readonly DataFieldCollection _fields = new DataFieldCollection();
        internal ApplicationUser _user;
        internal EntitySession _session;

        /// <summary>Raised after a record has been written to the store.</summary>
        public static event RecordEventHandler RecordRefreshedAfterServerUpdate;

        protected DataRecord(ApplicationUser user, EntitySession session, Family family)
        {
            _user = user ?? (session != null ? session.User : null);
            _session = session;
            Family = family;
            foreach (MetadataField field in family.Fields)
                _fields.Add(new DataField(this, field));
        }

        public long Key { get; internal set; }
        public Family Family { get; private set; }
        public DataFieldCollection Fields { get { return _fields; } }
        public ApplicationUser ApplicationUser { get { return _user; } }
        public EntitySession Session { get { return _session; } }
        public bool IsNew { get { return Key == 0; } }
        public bool IsMarkedForDelete { get; internal set; }

        /// <summary>The datasheet the record is shown with; null for its family's default one.</summary>
        public string DatasheetID { get; set; }

        /// <summary>The family's rules object; the stand-in's families have none.</summary>
        public object CustomizationObject { get { return null; } }
        public bool IsDisposed { get; internal set; }

        public virtual bool IsDirty
        {
            get
            {
                if (IsDisposed) return false;
                if (IsNew || IsMarkedForDelete) return true;
                foreach (DataField field in _fields)
                    if (field.IsDirty) return true;
                return false;
            }
        }

        /// <summary>Fills the fields from a stored row and takes them as unchanged.</summary>
        internal void Load(Dictionary<string, object> row)
        {
            foreach (DataField field in _fields)
            {
                object value;
                field.SetLoaded(row.TryGetValue(field.ID, out value) ? value : DBNull.Value);
            }
        }

        /// <summary>Takes the current values as the stored ones.</summary>
        internal void AcceptChanges()
        {
            foreach (DataField field in _fields) field.SetLoaded(field.Value);
            if (RecordRefreshedAfterServerUpdate != null) RecordRefreshedAfterServerUpdate(new RecordEventArgs(this));
        }

        /// <summary>Puts back the stored values of the fields.</summary>
        public virtual void Undo()
        {
            foreach (DataField field in _fields) field.Value = field.OriginalValue;
            IsMarkedForDelete = false;
        }

        internal virtual void OnFieldChanged(DataField field) { }

        /// <summary>Writes the record (an entity with every changed record linked to it).</summary>
        public abstract void Update();

        public void Update(UpdateMode mode) { Update(); }

        /// <summary>Marks the record to be deleted by the next update (an entity with its links).</summary>
        public void MarkForDelete() { IsMarkedForDelete = true; }
    }

    /// <summary>A record of an entity family.</summary>
    public partial class Entity : DataRecord
    {
        internal readonly RelationshipCollection _predecessors = new RelationshipCollection();
        internal readonly RelationshipCollection _successors = new RelationshipCollection();
        private string _storedId = string.Empty;
        internal object _storedStamp;

        public event EventHandler IDChanged;
        public event EventHandler NewRecordRefreshedAfterUpdate;

        /// <summary>A record of a family with states starts in the family's first state (a stored one's is read over it).</summary>
        internal Entity(ApplicationUser user, EntitySession session, EntityFamily family) : base(user, session, family)
        {
            if (family.StateConfiguration != null) Fields["MI_SM_STATE_ID_C"].Value = family.StateConfiguration.States[0].ID;
            foreach (DataField field in Fields) if (field.MetadataField.DefaultValue != null) field.Value = field.MetadataField.DefaultValue;
        }

        public new EntityFamily Family { get { return (EntityFamily)base.Family; } }

        /// <summary>The record ID: the values of the family's ID fields, joined by " - ".</summary>
        public string ID
        {
            get
            {
                if (Family.IDFields.Count == 0) return IsNew ? string.Empty : _storedId;
                List<string> parts = new List<string>();
                foreach (MetadataField idField in Family.IDFields)
                {
                    object value = Fields[idField.ID].Value;
                    if (value != DBNull.Value && value.ToString().Length > 0) parts.Add(value.ToString());
                }
                return string.Join(" - ", parts.ToArray());
            }
        }

        public string Caption { get { return ID.Length > 0 ? ID : Family.Caption; } }

        public RelationshipCollection PredecessorRelationships { get { return _predecessors; } }
        public RelationshipCollection SuccessorRelationships { get { return _successors; } }

        /// <summary>The links in both directions.</summary>
        public RelationshipCollection Relationships
        {
            get
            {
                RelationshipCollection all = new RelationshipCollection();
                foreach (Relationship r in _predecessors) all.Add(r);
                foreach (Relationship r in _successors) all.Add(r);
                return all;
            }
        }

        internal override void OnFieldChanged(DataField field)
        {
            if (field.MetadataField.IsIDField && IDChanged != null) IDChanged(this, EventArgs.Empty);
        }

        internal void SetStoredId(string id) { _storedId = id ?? string.Empty; }

        internal void RaiseNewRecordRefreshed()
        {
            if (NewRecordRefreshedAfterUpdate != null) NewRecordRefreshedAfterUpdate(this, EventArgs.Empty);
        }

        public override string ToString() { return Caption; }

        #region Making and finding entities

        public static Entity NewEntity(EntitySession session, long familyKey)
        {
            Entity entity = new Entity(session.User, session, FindFamily(familyKey));
            session.Add(entity);
            return entity;
        }

        public static Entity NewEntity(ApplicationUser user, long familyKey)
        {
            return new Entity(user, null, FindFamily(familyKey));
        }

        private static EntityFamily FindFamily(long familyKey)
        {
            EntityFamily family = MetadataReader.Current.EntityFamilies.FindItem(familyKey) as EntityFamily;
            if (family == null) throw new BeldaviaException("No entity family has the key " + familyKey + ".");
            return family;
        }

        /// <summary>The stored entity with this key; in a session, the session's object for it.</summary>
        public static Entity ExistingEntity(EntitySession session, long key)
        {
            Entity entity = session.Find(key);
            if (entity != null) return entity;
            entity = Load(session.User, session, key);
            session.Add(entity);
            return entity;
        }

        public static Entity ExistingEntity(ApplicationUser user, long key)
        {
            return Load(user, null, key);
        }

        public static Entity ExistingEntity(ApplicationUser user, long key, long familyKey)
        {
            Entity entity = Load(user, null, key);
            if (entity.Family.Key != familyKey)
                throw new BeldaviaException("The record " + key + " is not of the family " + familyKey + ".");
            return entity;
        }

        /// <summary>The stored entities whose record ID is this text.</summary>
        public static EntityCollection ExistingEntity(ApplicationUser user, string id)
        {
            EntityCollection found = new EntityCollection();
            using (Mono.Data.Sqlite.SqliteCommand command = RecordStore.NewCommand("SELECT ENTY_KEY FROM MI_ENTITIES WHERE ENTY_ID = ? ORDER BY ENTY_KEY", id))
            using (Mono.Data.Sqlite.SqliteDataReader reader = command.ExecuteReader())
            {
                List<long> keys = new List<long>();
                while (reader.Read()) keys.Add(reader.GetInt64(0));
                reader.Close();
                foreach (long key in keys) found.Add(Load(user, null, key));
            }
            return found;
        }

        internal static Entity Load(ApplicationUser user, EntitySession session, long key)
        {
            EntityFamily family = RecordStore.FamilyOf(key) as EntityFamily;
            Dictionary<string, object> row = family == null ? null : RecordStore.LoadRow(family, key);
            if (row == null) throw new BeldaviaException("No record has the key " + key + ".");
            Entity entity = new Entity(user, session, family);
            entity.Key = key;
            entity.Load(row);
            entity.SetStoredId(row["ENTY_ID"] as string);
            entity._storedStamp = row["LAST_UPDT_DT"];
            return entity;
        }

        #endregion

        #region Saving

        /// <summary>Marks the entity to be deleted, with its links, by the next update.</summary>
        public void MarkForDelete(EntityDeleteAction action)
        {
            IsMarkedForDelete = true;
        }

        /// <summary>Writes this entity and every changed record linked to it (through loaded links, at any depth).</summary>
        public override void Update()
        {
            Updater updater = new Updater(ApplicationUser);
            HashSet<Entity> seen = new HashSet<Entity>();
            Queue<Entity> queue = new Queue<Entity>();
            queue.Enqueue(this);
            seen.Add(this);
            while (queue.Count > 0)
            {
                Entity entity = queue.Dequeue();
                if (entity.IsDirty) updater.Add(entity);
                foreach (Relationship relationship in entity._successors.All)
                {
                    if (relationship.IsDirty) updater.Add(relationship);
                    if (seen.Add(relationship.Successor)) queue.Enqueue(relationship.Successor);
                }
                foreach (Relationship relationship in entity._predecessors.All)
                {
                    if (relationship.IsDirty) updater.Add(relationship);
                    if (seen.Add(relationship.Predecessor)) queue.Enqueue(relationship.Predecessor);
                }
            }
            updater.Update();
        }

        public void Update(UpdateMode mode) { Update(); }

        /// <summary>A new entity of the same family (and session) with the same field values, but for the fields named.</summary>
        public Entity Copy() { return Copy(new string[0]); }

        public Entity Copy(long[] excludedFieldKeys)
        {
            List<string> excluded = new List<string>();
            foreach (long key in excludedFieldKeys)
            {
                DataField field = Fields.FindItem(key);
                if (field != null) excluded.Add(field.ID);
            }
            return Copy(excluded.ToArray());
        }

        public Entity Copy(string[] excludedFieldIds)
        {
            Entity copy = Session != null ? NewEntity(Session, Family.Key) : NewEntity(ApplicationUser, Family.Key);
            foreach (DataField field in Fields)
                if (!field.MetadataField.IsCalculated && Array.IndexOf(excludedFieldIds, field.ID) < 0)
                    copy.Fields[field.ID].Value = field.Value;
            return copy;
        }

        /// <summary>Reads the fields again when the stored record was saved since they were read.</summary>
        public void ReloadEntityIfChanged()
        {
            if (IsNew) return;
            Dictionary<string, object> row = RecordStore.LoadRow(Family, Key);
            if (row == null || Equals(row["LAST_UPDT_DT"], _storedStamp)) return;
            Load(row);
            SetStoredId(row["ENTY_ID"] as string);
            _storedStamp = row["LAST_UPDT_DT"];
        }

        #endregion

        #region Loading links

        /// <summary>Loads the stored links of the entity in both directions.</summary>
        public void LoadAllRelationships() { LoadLinks(null, true, true); }

        /// <summary>Loads the stored links in which this entity is the predecessor.</summary>
        public void LoadSuccessorRelationships() { LoadLinks(null, true, false); }

        public void LoadSuccessorRelationships(bool reload) { LoadLinks(null, true, false); }

        /// <summary>Loads the stored links in which this entity is the successor.</summary>
        public void LoadPredecessorRelationships() { LoadLinks(null, false, true); }

        public void LoadPredecessorRelationships(bool reload) { LoadLinks(null, false, true); }

        /// <summary>Loads the stored links of one relationship definition, in the direction the definition gives.</summary>
        public void LoadRelationships(RelationshipDefinition definition)
        {
            bool asPredecessor = definition.PredecessorFamily == Family;
            bool asSuccessor = definition.SuccessorFamily == Family;
            LoadLinks(definition.RelationshipFamily, asPredecessor, asSuccessor);
        }

        /// <summary>Loads the stored links of one relationship family, both directions.</summary>
        public void LoadFamilyRelationships(RelationshipFamily family, bool reload)
        {
            LoadLinks(family, true, true);
        }

        private void LoadLinks(RelationshipFamily only, bool successors, bool predecessors)
        {
            if (IsNew) return;
            foreach (Family family in MetadataReader.Current.RelationshipFamilies)
            {
                if (only != null && family != only) continue;
                List<long> keys = new List<long>();
                string where = successors && predecessors ? "PRED_ENTY_KEY = ? OR SUCC_ENTY_KEY = ?"
                    : successors ? "PRED_ENTY_KEY = ? OR 0 = ?" : "SUCC_ENTY_KEY = ? OR 0 = ?";
                using (Mono.Data.Sqlite.SqliteCommand command = RecordStore.NewCommand(
                    "SELECT ENRL_KEY FROM " + RecordStore.Q(family.ID) + " WHERE " + where, Key, Key))
                using (Mono.Data.Sqlite.SqliteDataReader reader = command.ExecuteReader())
                    while (reader.Read()) keys.Add(reader.GetInt64(0));
                foreach (long key in keys) Relationship.Attach(this, (RelationshipFamily)family, key);
            }
        }

        #endregion
    }

    /// <summary>Keeps one object per stored record, so that every query run in it sees the same entities.</summary>
    public partial class EntitySession
    {
        private readonly Dictionary<long, Entity> _entities = new Dictionary<long, Entity>();
        private readonly List<Entity> _new = new List<Entity>();

        public EntitySession(ApplicationUser user) { User = user; }

        public ApplicationUser User { get; private set; }

        public void Add(Entity entity)
        {
            entity._session = this;
            if (entity.IsNew) { if (!_new.Contains(entity)) _new.Add(entity); }
            else _entities[entity.Key] = entity;
        }

        internal Entity Find(long key)
        {
            Entity entity;
            return _entities.TryGetValue(key, out entity) ? entity : null;
        }

        /// <summary>Moves a new entity to the stored ones once it has a key, or takes out a deleted one.</summary>
        internal void Stored(Entity entity)
        {
            _new.Remove(entity);
            if (entity.IsDisposed) _entities.Remove(entity.Key);
            else _entities[entity.Key] = entity;
        }
    }

    public enum EntityProperty { Key, ID }

    /// <summary>A list of entities; bindable (IList) with DisplayMember "ID".</summary>
    public partial class EntityCollection : CollectionBase
    {
        public void Add(Entity entity) { List.Add(entity); }
        public void Remove(Entity entity) { List.Remove(entity); }
        public bool Contains(Entity entity) { return List.Contains(entity); }
        public Entity this[int index] { get { return (Entity)List[index]; } }

        /// <summary>The entities whose key (or ID) is the value.</summary>
        public EntityCollection Find(EntityProperty property, object value)
        {
            EntityCollection found = new EntityCollection();
            foreach (Entity entity in List)
                if (property == EntityProperty.Key ? entity.Key == Convert.ToInt64(value) : entity.ID == Convert.ToString(value)) found.Add(entity);
            return found;
        }

        public Entity FindItem(long key)
        {
            foreach (Entity entity in List) if (entity.Key == key) return entity;
            return null;
        }

        public static implicit operator Entity[](EntityCollection collection)
        {
            Entity[] array = new Entity[collection.Count];
            collection.List.CopyTo(array, 0);
            return array;
        }
    }
}
