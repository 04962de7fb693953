// Stand-in for the host platform's typed record wrappers (Beldavia.Core.DataManager.ObjectModel):
// a class derived from EntityWrapper reads and writes one entity's fields; RelatedEntityCollection
// lists the wrapped entities linked to an owner through one relationship family.
using System;
using System.Collections;
using System.Collections.Generic;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;

namespace Beldavia.Core.DataManager.ObjectModel
{
    /// <summary>Names the entity family a wrapper class stands for.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed partial class EntityFamilyWrapperAttribute : Attribute
    {
        public EntityFamilyWrapperAttribute(string familyId) { FamilyID = familyId; }
        public string FamilyID { get; private set; }
    }

    /// <summary>Names the field a wrapper property reads and writes.</summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed partial class DataFieldPropertyAttribute : Attribute
    {
        public DataFieldPropertyAttribute(string fieldId) { FieldID = fieldId; }
        public string FieldID { get; private set; }
    }

    public abstract partial class EntityWrapper
    {
        public Entity Entity { get; private set; }

        /// <summary>The wrapper of type T around the entity; null for no entity.</summary>
        public static T WrapEntity<T>(Entity entity) where T : EntityWrapper
        {
            if (entity == null) return null;
            T wrapper = (T)Activator.CreateInstance(typeof(T), true);
            wrapper.Entity = entity;
            return wrapper;
        }

        /// <summary>A new entity of the family (by ID) in the session, wrapped.</summary>
        public static T CreateNew<T>(EntitySession session, string familyId) where T : EntityWrapper
        {
            Family family = MetadataReader.CreateInstance(session.User).EntityFamilies.FindItem(familyId);
            if (family == null) throw new BeldaviaException("No entity family " + familyId + ".");
            return WrapEntity<T>(Entity.NewEntity(session, family.Key));
        }

        /// <summary>The text of the field; null when it is empty.</summary>
        protected string GetStringValue(string fieldId)
        {
            object value = Entity.Fields[fieldId].Value;
            return value == DBNull.Value ? null : Convert.ToString(value);
        }

        /// <summary>The number in the field; 0 when it is empty.</summary>
        protected double GetNumericValueUseDefault(string fieldId)
        {
            object value = Entity.Fields[fieldId].Value;
            return value == DBNull.Value ? 0 : Convert.ToDouble(value);
        }

        /// <summary>The flag in the field; false when it is empty.</summary>
        protected bool GetBooleanValueUseDefault(string fieldId)
        {
            object value = Entity.Fields[fieldId].Value;
            return value != DBNull.Value && Convert.ToBoolean(value);
        }

        /// <summary>The date in the field; null when it is empty.</summary>
        protected DateTime? GetDateValue(string fieldId)
        {
            object value = Entity.Fields[fieldId].Value;
            return value == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(value);
        }
    }

    /// <summary>
    /// The entities linked to the owner through a relationship family (as successors when
    /// ownerIsPredecessor, else as predecessors), as wrappers of type T. It lists the links the
    /// owner has loaded, as they stand when read: a link made through another wrapper of the owner
    /// shows, a deleted record's link does not. Add links a new one.
    /// </summary>
    public partial class RelatedEntityCollection<T> : IEnumerable<T> where T : EntityWrapper
    {
        private readonly EntityWrapper _owner;
        private readonly string _relationshipFamily;
        private readonly bool _ownerIsPredecessor;
        private readonly List<T> _items = new List<T>();

        public RelatedEntityCollection(EntityWrapper owner, string relationshipFamilyId, bool ownerIsPredecessor)
        {
            _owner = owner;
            _relationshipFamily = relationshipFamilyId;
            _ownerIsPredecessor = ownerIsPredecessor;
            Populate();
        }

        /// <summary>Lists again the entities the owner's loaded links lead to.</summary>
        public void Populate()
        {
            List<T> items = new List<T>();
            foreach (Relationship link in Links())
            {
                Entity entity = _ownerIsPredecessor ? link.Successor : link.Predecessor;
                T known = _items.Find(w => w.Entity == entity);
                items.Add(known ?? EntityWrapper.WrapEntity<T>(entity));
            }
            _items.Clear();
            _items.AddRange(items);
        }

        private RelationshipCollection Links()
        {
            RelationshipCollection links = _ownerIsPredecessor ? _owner.Entity.SuccessorRelationships : _owner.Entity.PredecessorRelationships;
            return links.Find(RelationshipProperty.RelationshipFamilyID, _relationshipFamily);
        }

        /// <summary>The listed wrappers, after the owner's links as they now stand.</summary>
        private List<T> Items { get { Populate(); return _items; } }

        public int Count { get { return Items.Count; } }
        public T this[int index] { get { return Items[index]; } }
        /// <summary>True when the item's record (the same entity, or a stored one of the same key) is listed.</summary>
        public bool Contains(T item) { return Items.Exists(w => w.Entity == item.Entity || (w.Entity.Key != 0 && w.Entity.Key == item.Entity.Key)); }

        /// <summary>Links the item to the owner (a new link, saved with the owner).</summary>
        public void Add(T item)
        {
            if (Contains(item)) return;
            long family = MetadataReader.CreateInstance(_owner.Entity.ApplicationUser).RelationshipFamilies.FindItem(_relationshipFamily).Key;
            if (_ownerIsPredecessor) Relationship.NewRelationship(_owner.Entity.ApplicationUser, family, _owner.Entity, item.Entity);
            else Relationship.NewRelationship(_owner.Entity.ApplicationUser, family, item.Entity, _owner.Entity);
            _items.Add(item);
        }

        /// <summary>Unlinks the item (a stored link is deleted when the owner is saved).</summary>
        public void Remove(T item)
        {
            foreach (Relationship link in Links())
            {
                if ((_ownerIsPredecessor ? link.Successor : link.Predecessor) != item.Entity) continue;
                if (link.IsNew) link.Uncreate();
                else link.MarkForDelete();
            }
            _items.Remove(item);
        }

        public void RemoveAt(int index) { Remove(Items[index]); }

        public IEnumerator<T> GetEnumerator() { return new List<T>(Items).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
