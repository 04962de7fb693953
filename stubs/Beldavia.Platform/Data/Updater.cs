// Stand-in for the host platform's batch save (Beldavia.Core.DataManager.Updater): writes the added
// records to the records store in one transaction - new and changed entities, then links, then the
// links and entities marked for delete (an entity goes with all its stored links).
using System;
using System.Collections.Generic;
using System.Text;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Platform.Data;
using Mono.Data.Sqlite;

namespace Beldavia.Core.DataManager
{
    public partial class Updater
    {
        private readonly List<DataRecord> _records = new List<DataRecord>();

        public Updater(ApplicationUser user) { User = user; }

        public ApplicationUser User { get; private set; }

        public void Add(DataRecord record)
        {
            if (record != null && !_records.Contains(record)) _records.Add(record);
        }

        public void Add(EntityCollection entities)
        {
            foreach (Entity entity in entities) Add(entity);
        }

        public void Update(UpdateMode mode) { Update(); }

        public void Update()
        {
            // Links need stored ends; an entity brings its new links and its links marked for delete.
            List<DataRecord> records = new List<DataRecord>();
            Action<DataRecord> add = r => { if (!records.Contains(r)) records.Add(r); };
            foreach (DataRecord record in _records)
            {
                Relationship relationship = record as Relationship;
                if (relationship != null && !relationship.IsMarkedForDelete)
                {
                    if (relationship.Predecessor.IsNew) add(relationship.Predecessor);
                    if (relationship.Successor.IsNew) add(relationship.Successor);
                }
                add(record);
                Entity entity = record as Entity;
                if (entity != null)
                {
                    foreach (Relationship r in entity._predecessors.All) if (r.IsMarkedForDelete || r.IsNew) add(r);
                    foreach (Relationship r in entity._successors.All) if (r.IsMarkedForDelete || r.IsNew) add(r);
                }
            }

            // The families' rules see each entity before it is written or deleted; a rule that throws stops the update.
            foreach (DataRecord record in records.ToArray())
            {
                Entity entity = record as Entity;
                FamilyRules rules = entity == null || !entity.IsDirty ? null : FamilyRules.Of(entity.Family, User ?? entity.ApplicationUser);
                if (rules == null) continue;
                if (entity.IsMarkedForDelete) { if (!entity.IsNew) rules.BeforeDelete(entity); continue; }
                if (entity.IsNew) rules.BeforeInsert(entity);
                rules.BeforeSave(entity);
            }

            List<DataRecord> inserted = new List<DataRecord>();
            long userKey = RecordStore.UserKey(User != null ? User.UserID : null);
            DateTime now = DateTime.Now;
            SqliteTransaction transaction = RecordStore.Connection.BeginTransaction();
            try
            {
                foreach (DataRecord record in records)
                    if (record is Entity && !record.IsMarkedForDelete) Write(record, inserted, userKey, now);
                foreach (DataRecord record in records)
                    if (record is Relationship && !record.IsMarkedForDelete && !record.IsDisposed) Write(record, inserted, userKey, now);
                foreach (DataRecord record in records)
                    if (record is Relationship && record.IsMarkedForDelete && !record.IsNew)
                        RecordStore.Run("DELETE FROM " + RecordStore.Q(record.Family.ID) + " WHERE ENRL_KEY = ?", record.Key);
                foreach (DataRecord record in records)
                    if (record is Entity && record.IsMarkedForDelete && !record.IsNew) DeleteEntity((Entity)record);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                foreach (DataRecord record in inserted) record.Key = 0;
                throw;
            }
            finally
            {
                transaction.Dispose();
            }

            foreach (DataRecord record in records)
            {
                if (record.IsMarkedForDelete)
                {
                    if (record is Relationship) ((Relationship)record).Detach();
                    else DisposeEntity((Entity)record);
                    continue;
                }
                record.AcceptChanges();
                Entity entity = record as Entity;
                if (entity != null)
                {
                    entity._storedStamp = RecordStore.Scalar("SELECT LAST_UPDT_DT FROM " + RecordStore.Q(entity.Family.ID) + " WHERE ENTY_KEY = ?", entity.Key);
                    if (entity.Session != null) entity.Session.Stored(entity);
                    if (inserted.Contains(entity)) entity.RaiseNewRecordRefreshed();
                }
            }
        }

        private static void Write(DataRecord record, List<DataRecord> inserted, long userKey, DateTime now)
        {
            if (!record.IsDirty) return;
            Entity entity = record as Entity;
            Relationship relationship = record as Relationship;
            List<string> columns = new List<string>();
            List<object> values = new List<object>();
            if (record.IsNew)
            {
                record.Key = RecordStore.NextSequence("ENTY_KEY");
                inserted.Add(record);
            }
            if (entity != null)
            {
                string id = entity.Family.IDFields.Count > 0 ? entity.ID : record.Key.ToString();
                entity.SetStoredId(id);
                columns.AddRange(new[] { "ENTY_KEY", "ENTY_ID", "FMLY_KEY" });
                values.AddRange(new object[] { record.Key, id, record.Family.Key });
                RecordStore.Run("INSERT OR REPLACE INTO MI_ENTITIES (ENTY_KEY, FMLY_KEY, ENTY_ID) VALUES (?, ?, ?)", record.Key, record.Family.Key, id);
            }
            else
            {
                columns.AddRange(new[] { "ENRL_KEY", "FMLY_KEY", "RLDF_KEY", "PRED_ENTY_KEY", "SUCC_ENTY_KEY" });
                values.AddRange(new object[] { record.Key, record.Family.Key, relationship.Definition.Key,
                    relationship.Predecessor.Key, relationship.Successor.Key });
            }
            columns.Add("LAST_UPDT_DT"); values.Add(now);
            columns.Add("LAST_UPBY_SEUS_KEY"); values.Add(userKey);
            foreach (DataField field in record.Fields)
            {
                columns.Add(RecordStore.Q(field.ID));
                values.Add(field.Value);
            }
            StringBuilder sql = new StringBuilder("INSERT OR REPLACE INTO " + RecordStore.Q(record.Family.ID) + " (");
            sql.Append(string.Join(", ", columns.ToArray())).Append(") VALUES (");
            for (int i = 0; i < columns.Count; i++) sql.Append(i == 0 ? "?" : ", ?");
            sql.Append(")");
            RecordStore.Run(sql.ToString(), values.ToArray());
        }

        private static void DeleteEntity(Entity entity)
        {
            foreach (Family family in MetadataReader.Current.RelationshipFamilies)
                RecordStore.Run("DELETE FROM " + RecordStore.Q(family.ID) + " WHERE PRED_ENTY_KEY = ? OR SUCC_ENTY_KEY = ?", entity.Key, entity.Key);
            RecordStore.Run("DELETE FROM " + RecordStore.Q(entity.Family.ID) + " WHERE ENTY_KEY = ?", entity.Key);
            RecordStore.Run("DELETE FROM MI_ENTITIES WHERE ENTY_KEY = ?", entity.Key);
        }

        private static void DisposeEntity(Entity entity)
        {
            foreach (Relationship r in entity._predecessors.All) r.Detach();
            foreach (Relationship r in entity._successors.All) r.Detach();
            entity.IsDisposed = true;
            if (entity.Session != null) entity.Session.Stored(entity);
            Entity.RaiseDeleted(entity);
        }
    }
}
