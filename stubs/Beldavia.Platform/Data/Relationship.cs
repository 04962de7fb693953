// Stand-in for the host platform's links between records (Beldavia.Core.DataManager.Relationship,
// RelationshipCollection): a record of a relationship family that links a predecessor entity to a
// successor entity under one of the family's relationship definitions.
using System;
using System.Collections;
using System.Collections.Generic;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Platform.Data;

namespace Beldavia.Core.DataManager
{
    public partial class Relationship : DataRecord
    {
        internal Relationship(ApplicationUser user, RelationshipFamily family, RelationshipDefinition definition, Entity predecessor, Entity successor)
            : base(user, predecessor.Session ?? successor.Session, family)
        {
            Definition = definition;
            Predecessor = predecessor;
            Successor = successor;
        }

        public new RelationshipFamily Family { get { return (RelationshipFamily)base.Family; } }
        public RelationshipDefinition Definition { get; private set; }
        public Entity Predecessor { get; private set; }
        public Entity Successor { get; private set; }

        /// <summary>Links two entities; the relationship family must define a link between their families.</summary>
        public static Relationship NewRelationship(ApplicationUser user, long relationshipFamilyKey, Entity predecessor, Entity successor)
        {
            RelationshipFamily family = MetadataReader.Current.RelationshipFamilies.FindItem(relationshipFamilyKey) as RelationshipFamily;
            if (family == null) throw new BeldaviaException("No relationship family has the key " + relationshipFamilyKey + ".");
            RelationshipDefinition definition = null;
            foreach (RelationshipDefinition d in family.Relationships)
                if (d.PredecessorFamily == predecessor.Family && d.SuccessorFamily == successor.Family) definition = d;
            if (definition == null)
                throw new BeldaviaException(string.Format("The relationship family {0} does not link {1} to {2}.",
                    family.ID, predecessor.Family.ID, successor.Family.ID));
            Relationship relationship = new Relationship(user, family, definition, predecessor, successor);
            predecessor._successors.Add(relationship);
            successor._predecessors.Add(relationship);
            return relationship;
        }

        /// <summary>The stored link of the relationship family from the predecessor to the successor; null when there is none.</summary>
        public static Relationship ExistingRelationship(ApplicationUser user, long relationshipFamilyKey, Entity predecessor, Entity successor)
        {
            RelationshipFamily family = MetadataReader.Current.RelationshipFamilies.FindItem(relationshipFamilyKey) as RelationshipFamily;
            if (family == null) throw new BeldaviaException("No relationship family has the key " + relationshipFamilyKey + ".");
            object key = RecordStore.Scalar("SELECT ENRL_KEY FROM " + RecordStore.Q(family.ID) + " WHERE PRED_ENTY_KEY = ? AND SUCC_ENTY_KEY = ?",
                predecessor.Key, successor.Key);
            return key == null ? null : Attach(predecessor, family, Convert.ToInt64(key), successor);
        }

        /// <summary>Puts the stored link with this key on the entity (and its other end) unless it is there.</summary>
        internal static Relationship Attach(Entity entity, RelationshipFamily family, long key, Entity otherEnd = null)
        {
            foreach (Relationship r in entity._predecessors.All) if (r.Key == key) return r;
            foreach (Relationship r in entity._successors.All) if (r.Key == key) return r;
            Dictionary<string, object> row = RecordStore.LoadRow(family, key);
            if (row == null) return null;
            long predecessorKey = Convert.ToInt64(row["PRED_ENTY_KEY"]);
            long successorKey = Convert.ToInt64(row["SUCC_ENTY_KEY"]);
            Func<long, Entity> other = k => k == entity.Key ? entity : otherEnd != null && k == otherEnd.Key ? otherEnd
                : entity.Session != null ? Entity.ExistingEntity(entity.Session, k) : Entity.ExistingEntity(entity.ApplicationUser, k);
            Entity predecessor = other(predecessorKey);
            Entity successor = other(successorKey);
            Relationship relationship = predecessor._successors.All.Find(r => r.Key == key)
                ?? successor._predecessors.All.Find(r => r.Key == key);
            if (relationship == null)
            {
                relationship = new Relationship(entity.ApplicationUser, family,
                    family.Relationships.FindItem(Convert.ToInt64(row["RLDF_KEY"])), predecessor, successor);
                relationship.Key = key;
                relationship.Load(row);
            }
            predecessor._successors.Add(relationship);
            successor._predecessors.Add(relationship);
            return relationship;
        }

        /// <summary>Takes a link that was never stored off both its ends.</summary>
        public void Uncreate()
        {
            if (!IsNew) throw new BeldaviaException("A stored relationship cannot be uncreated; mark it for delete.");
            Detach();
        }

        internal void Detach()
        {
            Predecessor._successors.Remove(this);
            Successor._predecessors.Remove(this);
        }

        /// <summary>Writes the link (and a new end first, when it has no key yet).</summary>
        public override void Update()
        {
            Updater updater = new Updater(ApplicationUser);
            updater.Add(this);
            updater.Update();
        }
    }

    /// <summary>The links of an entity; links marked for delete are left out of lists and searches.</summary>
    public partial class RelationshipCollection : IEnumerable<Relationship>
    {
        private readonly List<Relationship> _items = new List<Relationship>();

        internal List<Relationship> All { get { return new List<Relationship>(_items); } }

        internal void Add(Relationship relationship) { if (!_items.Contains(relationship)) _items.Add(relationship); }
        internal void Remove(Relationship relationship) { _items.Remove(relationship); }

        private List<Relationship> Live { get { return _items.FindAll(r => !r.IsMarkedForDelete); } }

        public int Count { get { return Live.Count; } }
        public Relationship this[int index] { get { return Live[index]; } }

        public RelationshipCollection Find(RelationshipProperty property, object value)
        {
            return Find(property, value, false);
        }

        /// <summary>
        /// The links whose relationship family (by ID, caption or key) is the value; for DefinitionKey
        /// and RelationshipDefID a number is a definition key; SuccessorFamilyID matches the successor's family.
        /// </summary>
        public RelationshipCollection Find(RelationshipProperty property, object value, bool caseSensitive)
        {
            RelationshipCollection found = new RelationshipCollection();
            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            bool isNumber = value is long || value is int;
            foreach (Relationship r in Live)
            {
                bool match;
                if (property == RelationshipProperty.SuccessorFamilyID)
                    match = string.Equals(r.Successor.Family.ID, Convert.ToString(value), comparison);
                else if (isNumber && (property == RelationshipProperty.DefinitionKey || property == RelationshipProperty.RelationshipDefID))
                    match = r.Definition != null && r.Definition.Key == Convert.ToInt64(value);
                else if (isNumber)
                    match = r.Family.Key == Convert.ToInt64(value);
                else
                    match = string.Equals(r.Family.ID, Convert.ToString(value), comparison)
                        || string.Equals(r.Family.Caption, Convert.ToString(value), comparison);
                if (match) found.Add(r);
            }
            return found;
        }

        public EntityCollection PredecessorCollection()
        {
            EntityCollection entities = new EntityCollection();
            foreach (Relationship r in Live) entities.Add(r.Predecessor);
            return entities;
        }

        public EntityCollection SuccessorCollection()
        {
            EntityCollection entities = new EntityCollection();
            foreach (Relationship r in Live) entities.Add(r.Successor);
            return entities;
        }

        public IEnumerator<Relationship> GetEnumerator() { return Live.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
