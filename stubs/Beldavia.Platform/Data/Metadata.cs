// Stand-in for the host platform's metadata (Beldavia.Core.Metadata): the entity and relationship
// families, their fields and the relationship definitions, read from the platform's data file
// (metadata.txt) with the keys that the records store gave them.
using System;
using System.Collections;
using System.Collections.Generic;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Platform.Data;

namespace Beldavia.Core.Metadata
{
    public partial class MetadataCollectionItem
    {
        public long Key { get; internal set; }
        public string ID { get; internal set; }
        public string Caption { get; internal set; }
        public override string ToString() { return Caption; }
    }

    public enum FamilyProperty { ID, Id, Key, Caption, Name }

    public partial class Family : MetadataCollectionItem
    {
        private readonly MetadataFieldCollection _fields = new MetadataFieldCollection();

        public MetadataFieldCollection Fields { get { return _fields; } }
        public bool IsRelationship { get { return this is RelationshipFamily; } }
    }

    public partial class EntityFamily : Family
    {
        /// <summary>The ID fields, in order; the record ID is built from their values.</summary>
        internal List<MetadataField> IDFields = new List<MetadataField>();

        /// <summary>The relationship definitions in which this family is the successor.</summary>
        public RelationshipDefinitionCollection Predecessors
        {
            get { return MetadataReader.Current.DefinitionsWhere(d => d.SuccessorFamily == this); }
        }

        /// <summary>The relationship families that have a definition with this family at either end.</summary>
        public FamilyCollection RelatedRelationshipFamilies
        {
            get
            {
                FamilyCollection families = new FamilyCollection();
                foreach (RelationshipDefinition d in MetadataReader.Current.Definitions)
                    if ((d.PredecessorFamily == this || d.SuccessorFamily == this) && families.FindItem(d.RelationshipFamily.Key) == null)
                        families.Add(d.RelationshipFamily);
                return families;
            }
        }

        /// <summary>The relationship definitions in which this family is the predecessor.</summary>
        public RelationshipDefinitionCollection Successors
        {
            get { return MetadataReader.Current.DefinitionsWhere(d => d.PredecessorFamily == this); }
        }
    }

    public partial class RelationshipFamily : Family
    {
        private readonly RelationshipDefinitionCollection _relationships = new RelationshipDefinitionCollection();

        public RelationshipDefinitionCollection Relationships { get { return _relationships; } }
    }

    public partial class RelationshipDefinition : MetadataCollectionItem
    {
        public RelationshipFamily RelationshipFamily { get; internal set; }
        public EntityFamily PredecessorFamily { get; internal set; }
        public EntityFamily SuccessorFamily { get; internal set; }
    }

    public enum RelationshipDefinitionProperty
    {
        PredecessorFamilyId, PredecessorFamilyID, PredecessorEntityFamilyID, SuccessorFamilyID, RelationshipFamilyRecordId
    }

    public partial class RelationshipDefinitionCollection : IEnumerable<RelationshipDefinition>
    {
        private readonly List<RelationshipDefinition> _items = new List<RelationshipDefinition>();

        internal void Add(RelationshipDefinition item) { _items.Add(item); }
        public int Count { get { return _items.Count; } }
        public RelationshipDefinition this[int index] { get { return _items[index]; } }

        public RelationshipDefinition FindItem(long key)
        {
            return _items.Find(d => d.Key == key);
        }

        public RelationshipDefinitionCollection Find(RelationshipDefinitionProperty property, object value, bool caseSensitive)
        {
            RelationshipDefinitionCollection found = new RelationshipDefinitionCollection();
            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            foreach (RelationshipDefinition d in _items)
            {
                string actual;
                switch (property)
                {
                    case RelationshipDefinitionProperty.SuccessorFamilyID: actual = d.SuccessorFamily.ID; break;
                    case RelationshipDefinitionProperty.RelationshipFamilyRecordId: actual = d.RelationshipFamily.ID; break;
                    default: actual = d.PredecessorFamily.ID; break;
                }
                if (string.Equals(actual, Convert.ToString(value), comparison)) found.Add(d);
            }
            return found;
        }

        public IEnumerator<RelationshipDefinition> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public partial class MetadataField : MetadataCollectionItem
    {
        public Family Family { get; internal set; }
        public DataType DataType { get; internal set; }
        public int Length { get; internal set; }
        public bool IsCalculated { get; internal set; }
        public bool IsIDField { get; internal set; }
        public bool IsStateManagementField { get; internal set; }
        public bool IsRequired { get; internal set; }
        public Beldavia.Core.Uom.Uom UnitOfMeasure { get; internal set; }
    }

    public partial class MetadataFieldCollection : IEnumerable<MetadataField>
    {
        private readonly List<MetadataField> _items = new List<MetadataField>();
        private readonly Dictionary<string, MetadataField> _byId = new Dictionary<string, MetadataField>(StringComparer.OrdinalIgnoreCase);

        internal void Add(MetadataField field) { _items.Add(field); _byId[field.ID] = field; }
        public int Count { get { return _items.Count; } }
        public MetadataField this[int index] { get { return _items[index]; } }
        public MetadataField this[string id] { get { return FindItem(id); } }

        public MetadataField FindItem(string id)
        {
            MetadataField field;
            return id != null && _byId.TryGetValue(id, out field) ? field : null;
        }

        public MetadataField FindItem(long key) { return _items.Find(f => f.Key == key); }

        public IEnumerator<MetadataField> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public partial class FamilyCollection : IEnumerable<Family>
    {
        private readonly List<Family> _items = new List<Family>();
        private readonly Dictionary<string, Family> _byId = new Dictionary<string, Family>(StringComparer.OrdinalIgnoreCase);

        internal void Add(Family family) { _items.Add(family); _byId[family.ID] = family; }
        public int Count { get { return _items.Count; } }
        public Family this[int index] { get { return _items[index]; } }

        /// <summary>The family with this ID, else the one with this caption; null when there is none.</summary>
        public Family FindItem(string id)
        {
            Family family;
            if (id == null) return null;
            if (_byId.TryGetValue(id, out family)) return family;
            return _items.Find(f => string.Equals(f.Caption, id, StringComparison.OrdinalIgnoreCase));
        }

        public Family FindItem(long key) { return _items.Find(f => f.Key == key); }

        /// <summary>The families whose ID (or caption, for Caption and Name) is the value.</summary>
        public FamilyCollection Find(FamilyProperty property, object value, bool caseSensitive)
        {
            FamilyCollection found = new FamilyCollection();
            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            foreach (Family family in _items)
            {
                bool match = property == FamilyProperty.Key ? family.Key == Convert.ToInt64(value)
                    : string.Equals(property == FamilyProperty.Caption || property == FamilyProperty.Name ? family.Caption : family.ID,
                        Convert.ToString(value), comparison);
                if (match) found.Add(family);
            }
            return found;
        }

        /// <summary>The families ordered by ID, or by caption for Caption and Name.</summary>
        public FamilyCollection Sort(FamilyProperty property, bool ascending, bool caseSensitive)
        {
            List<Family> sorted = new List<Family>(_items);
            StringComparer comparer = caseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase;
            Func<Family, string> text = f => property == FamilyProperty.Caption || property == FamilyProperty.Name ? f.Caption : f.ID;
            sorted.Sort((a, b) => (ascending ? 1 : -1) * comparer.Compare(text(a), text(b)));
            FamilyCollection result = new FamilyCollection();
            foreach (Family family in sorted) result.Add(family);
            return result;
        }

        public IEnumerator<Family> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>The metadata of the records store; one instance, whatever the user.</summary>
    public partial class MetadataReader
    {
        private readonly FamilyCollection _entityFamilies = new FamilyCollection();
        private readonly FamilyCollection _relationshipFamilies = new FamilyCollection();
        private readonly List<RelationshipDefinition> _definitions = new List<RelationshipDefinition>();

        internal MetadataReader() { }

        public static MetadataReader CreateInstance(ApplicationUser user) { return Current; }

        internal static MetadataReader Current { get { return RecordStore.Metadata; } }

        public FamilyCollection EntityFamilies { get { return _entityFamilies; } }
        public FamilyCollection RelationshipFamilies { get { return _relationshipFamilies; } }

        internal IEnumerable<RelationshipDefinition> Definitions { get { return _definitions; } }

        internal void AddDefinition(RelationshipDefinition definition)
        {
            _definitions.Add(definition);
            definition.RelationshipFamily.Relationships.Add(definition);
        }

        internal RelationshipDefinitionCollection DefinitionsWhere(Predicate<RelationshipDefinition> match)
        {
            RelationshipDefinitionCollection found = new RelationshipDefinitionCollection();
            foreach (RelationshipDefinition d in _definitions)
                if (match(d)) found.Add(d);
            return found;
        }

        /// <summary>The family (entity or relationship) with this key, or null.</summary>
        internal Family FindFamily(long key)
        {
            return _entityFamilies.FindItem(key) ?? _relationshipFamilies.FindItem(key);
        }
    }
}
