/*
 * Wraps a data-layer Entity as a node in an analysis tree and gives subclasses shared logic for
 * IDs, parent links, saving, deleting, cloning and bulk loading of related records. Subclasses
 * supply the family IDs, the ID and description field names, the child list and the node type, and
 * the base class builds on these. IDs are hierarchical: a parent ID, a separator, then the next
 * free number. Setting Parent replaces the single predecessor relationship. ID generation, ID
 * clearing, deletion and parent-change notification all recurse through Children. Loading methods
 * walk the RCM or FMEA hierarchy from an ancestor's type downward, turn the family lists into a
 * MetaSQL join rooted at the ancestor's key, and run it in the ancestor's session.
 */
namespace Beldavia.RCM.Client
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.RegularExpressions;

    using Beldavia.Core.DataManager;
    using Beldavia.Core.DataManager.DataClasses;
    using Beldavia.Core.Internals;
    using Beldavia.Core.Metadata;

    /// <summary>
    /// Abstract base for entity-backed tree nodes; the ICloneable support copies the entity and its
    /// reference document links into a fresh instance of the same subclass.
    /// </summary>
    public abstract class AnalysisNode : ICloneable
    {
        #region Private Fields

        /// <summary>
        /// Cached reader, created on first use by the Metadata property.
        /// </summary>
        private MetadataReader _metadata;
        /// <summary>
        /// Placed between the parent ID and the sequence number in GenerateID, so parent "A" and
        /// number 3 give "A-3".
        /// </summary>
        protected const string ID_TEMPLATE_SEPARATOR = "-";
        protected Entity _entity;

        /// <summary>
        /// Matches the run of digits at the end of an ID; "A-12" yields 12, while an ID ending in a
        /// non-digit gives no match and is ignored by GetMaxIDNumber.
        /// </summary>
        protected static Regex __IDRegex = new Regex(@"\d+$", RegexOptions.Compiled);

        #endregion

        #region Abstract Properties

        /// <summary>
        /// Read from the session constructor, which runs before any subclass constructor body, so
        /// an override must not rely on subclass fields set during construction.
        /// </summary>
        protected abstract string FamilyID
        {
            get;
        }

        /// <summary>
        /// Name of the field holding the hierarchical ID, read by ID and written by GenerateID and
        /// ClearID.
        /// </summary>
        protected abstract string IDField
        {
            get;
        }

        public abstract string DescriptionField
        {
            get;
        }

        /// <summary>
        /// Relationship family linking this node to its parent; an empty string makes
        /// RelationshipFamily return null and makes the Parent setter skip all relationship
        /// handling.
        /// </summary>
        protected abstract string RelationshipFamilyID
        {
            get;
        }

        /// <summary>
        /// May be null for a node without children; every recursive walk in this class checks for
        /// null before iterating.
        /// </summary>
        protected abstract List<AnalysisNode> Children
        {
            get;
        }

        /// <summary>
        /// Selects hierarchy levels in the loading methods and limits GetMaxIDNumber and
        /// GetDescendants to nodes of matching type.
        /// </summary>
        public abstract NodeType Type { get; }
        #endregion

        #region Protected Properties

         protected RelationshipFamily RelationshipFamily
         {
             get
             {
                 if (this.RelationshipFamilyID == string.Empty)
                 {
                     return null;
                 }

                 // A fresh reader is created on each access instead of using the cached Metadata
                 // property.
                 MetadataReader metadataReader =
                    MetadataReader.CreateInstance(this._entity.ApplicationUser);

                 // The `as` cast yields null if the found item is not a RelationshipFamily.
                 return metadataReader.RelationshipFamilies.FindItem(this.RelationshipFamilyID) as RelationshipFamily;
             }
         }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a brand-new entity in the given session, turning FamilyID into a family key
        /// through the session user's metadata.
        /// </summary>
        protected AnalysisNode(EntitySession session)
        {
            MetadataReader analysisMetadata =
                MetadataReader.CreateInstance(session.User);

            this._entity = Entity.NewEntity(
                session,
                ((MetadataCollectionItem)analysisMetadata.EntityFamilies.FindItem(this.FamilyID)).Key);
        }

        /// <summary>
        /// Wraps an existing entity as is, with nothing loaded or copied.
        /// </summary>
        protected AnalysisNode(Entity entity)
        {
            this._entity = entity;
        }

        /// <summary>
        /// Each subclass returns an empty node of its own concrete type so Clone can fill it.
        /// </summary>
        protected abstract AnalysisNode CreateNewInstance();

        #endregion

        #region Public Properties

        public Entity Entity
        {
            get
            {
                return this._entity;
            }
        }

        /// <summary>
        /// Maps a database null to an empty string, which is the "no ID yet" test that GenerateID
        /// relies on.
        /// </summary>
        public string ID
        {
            get
            {
                object id = this._entity.Fields[this.IDField].Value;

                if (id == DBNull.Value)
                {
                    return string.Empty;
                }

                return id.ToString();
            }
        }

        public string Description
        {
            get
            {
                // Same null-to-empty rule as ID, using the subclass's description field.
                object description = this._entity.Fields[this.DescriptionField].Value;

                if (description == DBNull.Value)
                {
                    return string.Empty;
                }

                return description.ToString();
            }
        }

        /// <summary>
        /// The base getter always returns null, so GetAnalysis cannot climb past a node whose
        /// subclass does not override it; the setter is the one place that rewires the stored
        /// parent relationship.
        /// </summary>
        internal virtual AnalysisNode Parent
        {
            get
            {
                return null;
            }
            set
            {
                // If this entity has been disposed then bail out
                if (this._entity.IsDisposed)
                {
                    // On a disposed entity the setter does nothing: no ID is generated, no
                    // relationship changes and ParentChanged is not raised.
                    return;
                }

                // If new parent provided and if it's in
                // another entity session, throw exception
                if (value != null && value.Entity.Session != this._entity.Session)
                {
                    // Parent and child must share one entity session because the relationship
                    // created below links entities from both.
                    throw new BeldaviaException(
                        string.Format(
                        Resources.InvalidChildEntitySession,
                        this._entity.Family.Caption,
                        this.Description));
                }

                if (value != null)
                {
                    // Runs before relationships are touched; GenerateID only fills an empty ID, so
                    // a node that already has one keeps it, which is why MergeChild clears IDs
                    // first.
                    this.GenerateID(value);
                }

                // If the families don't provide a relationship, there is nothing more to do
                if (this.RelationshipFamilyID != string.Empty)
                {
                // Remove existing parent relationships
                RelationshipCollection existingRelationships =
                    this.Entity.PredecessorRelationships.Find(
                    RelationshipProperty.RelationshipFamilyName,
                    this.RelationshipFamilyID);

                    // With exactly one existing parent link, keep it if it already points to the
                    // new parent, otherwise remove it before creating the replacement.
                    if (existingRelationships.Count == 1)
                {
                    // The relationship already exists, so no need to create another.
                        if (value != null && ((DataRecord)existingRelationships[0].Predecessor).Key == ((DataRecord)value.Entity).Key)
                    {
                        // Children are still notified even though the link is unchanged, and the
                        // early return avoids a duplicate relationship.
                        this.ParentChanged();

                        return;
                    }
                    else
                    {
                        // If the old relationship has been created, tell it to go away
                            if (((DataRecord)existingRelationships[0]).Key != 0)
                        {
                                // A nonzero key means the relationship was saved, so it is marked
                                // for deletion at the next update.
                                existingRelationships[0].MarkForDelete();
                        }
                        // Otherwise just remove it from the collection since 
                        // it seems to hang around even if it was never saved
                        else
                        {
                                // A zero key means it was never saved, so it is dropped from the
                                // collection directly.
                                existingRelationships[0].Uncreate();
                        }
                    }
                }
                else if (existingRelationships.Count > 1)
                {
                    // More than one parent link breaks the single-parent rule, so the setter
                    // refuses to pick one.
                    throw new BeldaviaException(
                        string.Format(
                        Resources.MORE_THAN_ONE_PARENT_RELATIONSHIP,
                            this.ID));
                }

                // Assigning null only removes the old link; a new one is made only for a real
                // parent, with the parent as predecessor and this node as successor.
                if (value != null)
                    {
                    // Create a new relationship between this entity
                    // and the new parent
                    Relationship.NewRelationship(
                            this._entity.ApplicationUser,
                            this.RelationshipFamily.Key,
                        value.Entity,
                            this.Entity);
                    }

                // Raised whether the parent was replaced or cleared, and also when the node has no
                // relationship family.
                this.ParentChanged();
            }
        }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// The base version only forwards the notification through the whole subtree; an override
        /// that reacts should still call it to keep the cascade going.
        /// </summary>
        internal virtual void ParentChanged()
        {
            if (this.Children != null)
            {
                foreach (AnalysisNode child in this.Children)
                {
                    child.ParentChanged();
            }
        }
        }

        /// <summary>
        /// Returns the node itself when it is an analysis, otherwise follows Parent upward until an
        /// AnalysisBase or a null parent; null means no analysis encloses the node.
        /// </summary>
        internal virtual AnalysisBase GetAnalysis()
        {
            if (this is AnalysisBase)
            {
                return this as AnalysisBase;
            }

            AnalysisNode node = this.Parent;

            while (!(node is AnalysisBase) && node != null)
            {
                node = node.Parent;
            }

            return node as AnalysisBase;
        }

        /// <summary>
        /// Gathers nodes of the given type keyed by entity key, and stops descending at the first
        /// matching level of each branch. Unsaved nodes (key 0) get negative keys from the running
        /// count, so with two entries already present the next one gets -3. Dictionary.Add throws
        /// if the same saved key is reached twice.
        /// </summary>
        internal virtual void GetDescendants(NodeType type,
            Dictionary<long, AnalysisNode> descendants)
        {
            if (this.Children == null)
            {
                return;
            }

            foreach (AnalysisNode node in this.Children)
            {
                if (node.Type == type)
                {
                    if (node.Entity.Key != 0L)
                    {
                        descendants.Add(node.Entity.Key, node);
                    }
                    else
                    {
                        descendants.Add(-(descendants.Keys.Count + 1), node);
                    }
                }
                else
                {
                    // Only non-matching nodes are searched further, so matches nested below a
                    // match are not collected.
                    node.GetDescendants(type, descendants);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Saves this entity together with every adjacent relationship, and the entity at its other
        /// end, where either is new or changed, all in one strict update; unchanged neighbours are
        /// left out.
        /// </summary>
        public virtual void SaveImmediate()
        {
            Updater updater = new Updater(this._entity.ApplicationUser);
            updater.Add(this._entity);

            // Links where this node is predecessor, which is how the Parent setter links a parent
            // to its children.
            foreach (Relationship relationship in this._entity.SuccessorRelationships)
            {
                if (relationship.IsNew || relationship.IsDirty ||
                    relationship.Successor.IsDirty || relationship.Successor.IsNew)
                {
                    updater.Add(relationship.Successor);
                    updater.Add(relationship);
                }
            }

            // Links where this node is successor, which is how its own parent link is stored.
            foreach (Relationship relationship in this._entity.PredecessorRelationships)
            {
                if (relationship.IsDirty || relationship.IsNew ||
                    relationship.Predecessor.IsDirty || relationship.Predecessor.IsNew)
                {
                    updater.Add(relationship.Predecessor);
                    updater.Add(relationship);
                }
            }

            updater.Update(UpdateMode.Strict);
        }

        /// <summary>
        /// Writes only this entity; relationships and related entities are not saved here, unlike
        /// SaveImmediate.
        /// </summary>
        public virtual void Save()
        {
            this._entity.Update();
        }

        public virtual void Delete()
        {
            // Queues this node and its subtree for deletion and commits them in one strict update,
            // then assigns null to Parent so the setter deals with the remaining parent link.
            Updater deleteUpdater = new Updater(this._entity.ApplicationUser);
            this.MarkForDelete(deleteUpdater);
            deleteUpdater.Update(UpdateMode.Strict);

            // Take out the reference to this node from its parent, if applicable
            this.Parent = null;
        }

        /// <summary>
        /// Only saved entities (nonzero key) are archived, deleted and queued; unsaved ones are
        /// skipped, but their children are still visited, so a saved child under an unsaved node is
        /// still queued.
        /// </summary>
        internal virtual void MarkForDelete(Updater updater)
        {
            if (Entity.Key != 0)
            {
                Entity.MarkForDelete(EntityDeleteAction.ArchiveThenDelete);
                updater.Add(Entity);
            }

            List<AnalysisNode> children = this.Children;

            if (children != null)
            {
                foreach (AnalysisNode child in children)
                {
                    child.MarkForDelete(updater);
                }
            }
        }

        /// <summary>
        /// Merge the child node into this node and create a relationship between them.
        /// </summary>
        public virtual void MergeChild(AnalysisNode childNode)
        {
            if (childNode == null)
            {
                throw new ArgumentException("childNode cannot be null");
            }

            // The only thing we need to do here is create a ref/target relationship
            // between the passed in node and this node
            childNode.ClearID();
            // Because the IDs were just cleared, the setter's GenerateID call gives the child and
            // all its descendants fresh IDs numbered under this node.
            childNode.Parent = this;
        }

        /// <summary>
        /// Sets the ID field of the current node (if it needs to be set) and calls the method recursively on its children
        /// </summary>
        /// <param name="parent">can be null if the current node doesn't have a parent</param>
        public virtual void GenerateID(AnalysisNode parent)
        {
            // Only an empty ID under a parent that has an ID is filled. If parent "A" has
            // same-type children "A-1" and "A-4", the max is 4 and the new ID is "A-5".
            // parent.Children must be non-null here because GetMaxIDNumber iterates it.
            if (this.ID == string.Empty && parent != null && parent.ID != string.Empty)
            {
                int maxIDNumber = this.GetMaxIDNumber(parent.Children);
                string newID = parent.ID + AnalysisNode.ID_TEMPLATE_SEPARATOR + (maxIDNumber + 1);
                this._entity.Fields[this.IDField].Value = newID;
            }

            if (this.Children != null)
            {
                foreach (AnalysisNode child in this.Children)
                {
                    // Passes this node as the parent, so descendants are numbered only once this
                    // node has an ID; under a node that still has none, children stay empty.
                    child.GenerateID(this);
                }
            }
        }

        /// <summary>
        /// Sets the ID to an empty string, which ID then reports as no ID, and repeats this for the
        /// whole subtree.
        /// </summary>
        public void ClearID()
        {
            this._entity.Fields[this.IDField].Value = string.Empty;

            if (this.Children != null)
            {
                foreach (AnalysisNode child in this.Children)
                {
                    child.ClearID();
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Parses the trailing number of each same-type sibling and returns the largest, or 0 when
        /// none match, so the first child is numbered 1. int.Parse throws an OverflowException for
        /// a digit run beyond int range.
        /// </summary>
        private int GetMaxIDNumber(List<AnalysisNode> list)
        {
            int maxID = 0;

            Match m;
            int num;
            foreach (AnalysisNode analysisNode in list)
            {
                if (analysisNode.Type == this.Type)
                {
                    m = __IDRegex.Match(analysisNode.ID);

                    if (m.Success)
                    {
                        num = int.Parse(m.Value);

                        if (num > maxID)
                        {
                            maxID = num;
                        }
                    }
                }
            }

            return maxID;
        }

        /// <summary>
        /// Query a set of related rows from the ancestor entity down to the specified level.
        /// The order of columns in the rows is from ancestor to each subsequent item in the relationship chain.
        /// </summary>
        protected static Rowset LoadEntities(AnalysisNode ancestor, NodeType type, out RowsetColumn parentColumn, out int entityIndex)
        {
            // Runs one join query from the ancestor down to the requested type and returns a
            // disconnected rowset holding the leaf family's columns plus one PARENT_KEYn column
            // per level above. For families [ancestor, mid, leaf], parentColumn is PARENT_KEY1
            // (mid's key) and entityIndex is 2. Asking for the ancestor's own type yields one
            // family, and the query builder then throws.
            List<string> entityFamilyList, relationshipFamilyList;

            // Determine the path to the type of node that was asked for
            AnalysisType analysisType = GetAnalysisType(ancestor);
            BuildRelationshipHierarchy(ancestor, type, out entityFamilyList, out relationshipFamilyList, analysisType);

            Command command = new Command(ancestor.Entity.ApplicationUser);

            command.Session = ancestor.Entity.Session;

            command.CommandText =
                GenerateLeafLevelMetaSQL(entityFamilyList, relationshipFamilyList, ancestor.Entity.Key);

            Rowset rowset = command.Execute(RowsetMode.Disconnected);

            // We know the entity family ahead of time and the unique ID generated
            // by MetaSQL generation, so get away with creating a column object here
            parentColumn =
                rowset.Columns.FindByUniqueID(
                    "PARENT_KEY" + (entityFamilyList.Count - 2));
            entityIndex = entityFamilyList.Count - 1;

            return rowset;
        }

        /// <summary>
        /// Queries the datasource and loads attached documents only
        /// </summary>
        public void ReloadDocuments()
        {
            // Loads documents for this node's own level only, unlike LoadDocuments, which also
            // continues down the hierarchy.
            AnalysisType analysisType = GetAnalysisType(this);
            LoadDocuments(this, this.Type, analysisType);
        }

        /// <summary>
        /// Loads reference documents for this node's level and then for every level below it in its
        /// analysis hierarchy, until the hierarchy returns NodeType.None.
        /// </summary>
        protected void LoadDocuments()
        {
            AnalysisType analysisType = GetAnalysisType(this);
            LoadDocuments(this, this.Type, analysisType);

            if (analysisType == AnalysisType.RCM)
            {
                for (NodeType nodeType = RCMHierarchy.GetChild(this.Type); nodeType != NodeType.None; nodeType = RCMHierarchy.GetChild(nodeType))
                {
                    LoadDocuments(this, nodeType, analysisType);
                }
            }
            else if (analysisType == AnalysisType.FMEA)
            {
                for (NodeType nodeType = FMEAHierarchy.GetChild(this.Type); nodeType != NodeType.None; nodeType = FMEAHierarchy.GetChild(nodeType))
                {
                    LoadDocuments(this, nodeType, analysisType);
                }
            }
        }

        /// <summary>
        /// Appends the document family as one extra level so the query reaches documents attached
        /// to nodes of nodeType. When nodeType equals the ancestor's type, this gives two families
        /// and one relationship, which passes the builder's checks.
        /// </summary>
        private static void LoadDocuments(AnalysisNode ancestor, NodeType nodeType, AnalysisType analysisType)
        {
            List<string> entityFamilyList, relationshipFamilyList;

            // Determine the path to the type of node that was asked for
            BuildRelationshipHierarchy(ancestor, nodeType, out entityFamilyList, out relationshipFamilyList, analysisType);

            // Also add the document family to the mix
            entityFamilyList.Add("MI Reference Document");
            relationshipFamilyList.Add("MI Has Reference Documents");

            Command command = new Command(ancestor.Entity.ApplicationUser);

            command.Session = ancestor.Entity.Session;

            // Generate the MetaSQL incorporating the document family
            command.CommandText =
                GenerateLeafLevelMetaSQL(entityFamilyList, relationshipFamilyList, ancestor.Entity.Key);

            // Just execute the query... the returned rows aren't being used so we don't
            // even construct a return value.  The point here is to get the attached family loaded
            command.Execute(RowsetMode.Disconnected);
        }

        /// <summary>
        /// Follows the pattern of the static LoadDocuments with a caller-chosen related family and
        /// relationship, and runs only so that those records are loaded.
        /// </summary>
        protected static void PreloadRelationships(AnalysisNode ancestor, NodeType nodeType, AnalysisType analysisType,
            string relationshipFamily, string relatedFamily)
        {
            List<string> entityFamilyList, relationshipFamilyList;

            BuildRelationshipHierarchy(ancestor, nodeType, out entityFamilyList, out relationshipFamilyList, analysisType);

            entityFamilyList.Add(relatedFamily);
            relationshipFamilyList.Add(relationshipFamily);

            Command command = new Command(ancestor.Entity.ApplicationUser);

            command.Session = ancestor.Entity.Session;

            command.CommandText =
                GenerateLeafLevelMetaSQL(entityFamilyList, relationshipFamilyList, ancestor.Entity.Key);

            command.Execute(RowsetMode.Disconnected);
        }

        /// <summary>
        /// Fills two parallel lists. entityFamilies starts with the ancestor's family, and each
        /// step down adds the child's entity family and the relationship linking it to its parent,
        /// so relationshipFamilies is always one shorter. Stopping two levels down gives three
        /// families and two relationships; if stopLevel never appears, the lists run to the bottom
        /// of the hierarchy.
        /// </summary>
        private static void BuildRelationshipHierarchy(AnalysisNode ancestor, NodeType stopLevel,
            out List<string> entityFamilies, out List<string> relationshipFamilies,
            AnalysisType analysisType)
        {
            entityFamilies = new List<string>();
            relationshipFamilies = new List<string>();

            if (analysisType == AnalysisType.RCM)
            {
                entityFamilies.Add(RCMHierarchy.GetEntityFamily(ancestor.Type));

                // The ancestor is the parent, so if the stop level is
                // the same as the ancestor's type, return now
                if (ancestor.Type == stopLevel)
                {
                    return;
                }

                for (NodeType currType = RCMHierarchy.GetChild(ancestor.Type);
                    currType != NodeType.None; currType = RCMHierarchy.GetChild(currType))
                {
                    entityFamilies.Add(RCMHierarchy.GetEntityFamily(currType));
                    relationshipFamilies.Add(RCMHierarchy.GetRelationshipFamily(currType));

                    if (currType == stopLevel)
                    {
                        return;
                    }
                }
            }
            else if (analysisType == AnalysisType.FMEA)
            {
                entityFamilies.Add(FMEAHierarchy.GetEntityFamily(ancestor.Type));

                // The ancestor is the parent, so if the stop level is
                // the same as the ancestor's type, return now
                if (ancestor.Type == stopLevel)
                {
                    return;
                }

                for (NodeType currType = FMEAHierarchy.GetChild(ancestor.Type);
                    currType != NodeType.None; currType = FMEAHierarchy.GetChild(currType))
                {
                    entityFamilies.Add(FMEAHierarchy.GetEntityFamily(currType));
                    relationshipFamilies.Add(FMEAHierarchy.GetRelationshipFamily(currType));

                    if (currType == stopLevel)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the enclosing analysis's class when there is one, and throws for an analysis class
        /// that is neither RCM nor FMEA. A node with no analysis above it is classed by its own
        /// type: Equipment maps to FMEA, and everything else, Function and FunctionalFailure
        /// included, maps to RCM.
        /// </summary>
        protected static AnalysisType GetAnalysisType(AnalysisNode ancestor)
        {
            AnalysisNode parentAnalysis = ancestor.GetAnalysis();
            AnalysisType analysisType = AnalysisType.RCM;

            if (parentAnalysis != null)
            {
                if (parentAnalysis is RCMAnalysis)
                {
                analysisType = AnalysisType.RCM;
            }
                else if (parentAnalysis is FMEAAnalysis)
                {
                    analysisType = AnalysisType.FMEA;
            }
                else
                {
                    throw new NotSupportedException("Invalid analysis class " + parentAnalysis.GetType().FullName);
            }
            }
            else if (ancestor is Function || ancestor is FunctionalFailure)
                {
                analysisType = AnalysisType.RCM;
                }
            else if (ancestor is Equipment)
                    {
                analysisType = AnalysisType.FMEA;
                }
                        else
                        {
                analysisType = AnalysisType.RCM;
                            }
            return analysisType;
        }

        /// <summary>
        /// Selects ENTY_KEY aliased PARENT_KEYi for every family but the last, all columns of the
        /// leaf family, ENRL_KEY aliased REL_KEYi for every relationship but the last, and all
        /// columns of the last relationship. It needs at least two families and exactly one fewer
        /// relationship than families.
        /// </summary>
        protected static string GenerateLeafLevelMetaSQL(List<string> entityFamilies, List<string> relationshipFamilies,
            long rootKey)
        {
            if (entityFamilies.Count <= 1)
            {
                throw new ArgumentException("entityFamilies collection must have more than one item");
            }

            if (relationshipFamilies.Count == 0)
            {
                throw new ArgumentException("relationshipFamilies collection must have at least one item");
            }

            if (relationshipFamilies.Count != entityFamilies.Count - 1)
            {
                throw new ArgumentException("relationshipFamilies collection must have one less " +
                    "element than the entityFamilies collection");
            }

            StringBuilder buf = new StringBuilder();

            buf.Append("SELECT ");

            for (int i = 0; i < (entityFamilies.Count - 1); i++)
            {
                buf.Append("[" + entityFamilies[i] + "].ENTY_KEY \"PARENT_KEY" + i.ToString() + "\", ");
            }

            buf.Append("[" + entityFamilies[entityFamilies.Count - 1] + "].*, ");

            for (int i = 0; i < (relationshipFamilies.Count - 1); i++)
            {
                buf.Append("{" + relationshipFamilies[i] + "}.ENRL_KEY \"REL_KEY" + i.ToString() + "\", ");
            }

            buf.Append("{" + relationshipFamilies[relationshipFamilies.Count - 1] + "}.* ");

            buf.Append("FROM [" + entityFamilies[0] + "] ");

            // Chains each family as the successor of the one before it, in list order.
            for (int i = 1; i < entityFamilies.Count; i++)
            {
                buf.Append("JOIN_SUCC [" + entityFamilies[i] + "] ");
            }

            // Do in reverse since we're now specifying ON conditions
            for (int i = relationshipFamilies.Count - 1; i >= 0; i--)
            {
                // For families A, B, C and relationships R0, R1 this produces "FROM [A] JOIN_SUCC
                // [B] JOIN_SUCC [C] ON {R1} ON {R0} WHERE [A].ENTY_KEY=key".
                buf.Append("ON {" + relationshipFamilies[i] + "} ");
            }

            // Limits the result to the single root record given by its numeric key.
            buf.Append("WHERE [" + entityFamilies[0] + "].ENTY_KEY=" + rootKey.ToString());

            return buf.ToString();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reader for the entity's user, created once and reused afterwards.
        /// </summary>
        protected MetadataReader Metadata
        {
            get
            {
                if (this._metadata == null)
                {
                    this._metadata = MetadataReader.CreateInstance(this._entity.ApplicationUser);
                }

                return this._metadata;
            }
        }

        #endregion
        #region ICloneable Members

        /// <summary>
        /// The copy is a new, unsaved entity of the same family carrying the copied field values
        /// and linked to the same reference document entities, which are shared with the original
        /// rather than duplicated; children and the parent link are not copied.
        /// </summary>
        public virtual object Clone()
        {
            // Call the virtual member function to create the appropriate
            // type of object to hold the copy
            AnalysisNode copyNode = this.CreateNewInstance();

            // Copy the attributes of the entity
            copyNode._entity = this.CopyEntity(this._entity, new List<string>());

            // Copy any reference document relationships
            foreach (Relationship docRelationship in
                this._entity.SuccessorRelationships.Find(RelationshipProperty.RelationshipFamilyName, "MI Has Reference Documents"))
            {
                Relationship.NewRelationship(
                    this._entity.ApplicationUser,
                    ((MetadataCollectionItem)docRelationship.Family).Key,
                    copyNode._entity,
                    docRelationship.Successor);
            }

            return copyNode;
        }

        /// <summary>
        /// Follows the same steps as Clone(): a new instance, a copied entity, and links to the
        /// original's reference documents.
        /// </summary>
        public virtual object Clone(bool CopyChildren)
        {
            // Call the virtual member function to create the appropriate
            // type of object to hold the copy
            AnalysisNode copyNode = this.CreateNewInstance();

            // Copy the attributes of the entity
            copyNode._entity = this.CopyEntity(this._entity, new List<string>());

            // Copy any reference document relationships
            foreach (Relationship docRelationship in
                this._entity.SuccessorRelationships.Find(RelationshipProperty.RelationshipFamilyName, "MI Has Reference Documents"))
            {
                Relationship.NewRelationship(
                    this._entity.ApplicationUser,
                    ((MetadataCollectionItem)docRelationship.Family).Key,
                    copyNode._entity,
                    docRelationship.Successor);
            }

            return copyNode;
        }

        /// <summary>
        /// Creates a new entity of the same family, in the source's session when it has one and
        /// otherwise for its user. Values are copied in two passes, ID fields first and then the
        /// rest, skipping calculated fields, state-management fields and any listed in
        /// fieldsToExclude.
        /// </summary>
        protected Entity CopyEntity(Entity entity, List<string> fieldsToExclude)
        {
            Entity copiedEntity;

            // Make sure that any newly created entity is in the same session as the current entity
            if (entity.Session != null)
            {
                copiedEntity = Entity.NewEntity(entity.Session, ((MetadataCollectionItem)entity.Family).Key);
            }
            else
            {
                copiedEntity = Entity.NewEntity(entity.ApplicationUser, ((MetadataCollectionItem)entity.Family).Key);
            }

            foreach (DataField dataField in entity.Fields)
            {
                if (!dataField.MetadataField.IsCalculated && !dataField.MetadataField.IsStateManagementField &&
                !fieldsToExclude.Contains(dataField.ID) && dataField.MetadataField.IsIDField)
                {
                    copiedEntity.Fields[dataField.ID].Value = dataField.Value;
                }
            }
            // The second pass copies every remaining eligible non-ID field, after all ID fields
            // have been set.
            foreach (DataField dataField in entity.Fields)
            {
                if (!dataField.MetadataField.IsCalculated && !dataField.MetadataField.IsStateManagementField &&
                    !fieldsToExclude.Contains(dataField.ID) && !dataField.MetadataField.IsIDField)
            {
                    copiedEntity.Fields[dataField.ID].Value = dataField.Value;
            }
            }

            return copiedEntity;
        }

        #endregion
    }
}
