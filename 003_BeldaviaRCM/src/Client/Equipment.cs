/*
 * Wraps an equipment entity as a node of an analysis and owns that equipment's failure modes. The
 * Parent setter keeps the owning analysis's Equipment collection in step, so creating, loading and
 * cloning all attach equipment by setting Parent. CreateNew and the PhysicalAsset setter link a
 * physical asset to the equipment through an MIR_IRCMEQP relationship, which the PhysicalAsset
 * getter reads back after loading predecessor relationships once. LoadAll builds equipment for a
 * whole subtree, matches each row to its owning analysis by entity key, and then loads the failure
 * modes.
 */
using System;
using System.Collections.Generic;

using Beldavia.Core.Internals;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;

namespace Beldavia.RCM.Client
{
	/// <summary>
    /// Provides functionality for working with RCM Equipment Entity.
	/// </summary>
    public class Equipment : AnalysisNode
    {
        private Equipment(EntitySession session)
            : base(session)
		{
			_failureModes = new AnalysisNodeCollection<FailureMode>();
        }

        internal Equipment(Entity entity)
            : base(entity)
        {
			_failureModes = new AnalysisNodeCollection<FailureMode>();
        }

        private AnalysisBase _parent;
        internal override AnalysisNode Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                // Detaching from the old parent first means that moving an equipment to another
                // analysis leaves it listed in one Equipment collection only.
                if (_parent != null)
                {
                    _parent.Equipment.Remove(this);
                }

                // A non-null value that is not an AnalysisBase makes this cast throw an
                // InvalidCastException before any collection is changed.
                _parent = (AnalysisBase)value;

                if (_parent != null)
                {
                    _parent.Equipment.Add(this);
                }
                base.Parent = value;
            }
        }

        public static Equipment CreateNew(AnalysisBase analysis, long assetKey)
        {
            Equipment eqpmnt = new Equipment(analysis.Entity.Session);
            // Setting Parent also adds the new equipment to analysis.Equipment.
            eqpmnt.Parent = analysis;

            // An assetKey of 0 means no asset. Otherwise the asset becomes the predecessor of an
            // MIR_IRCMEQP relationship, which is the one PhysicalAsset later reads.
            if (assetKey != 0)
            {
                Entity entity = Entity.ExistingEntity(analysis.Entity.Session, assetKey);
                MetadataReader metaReader = MetadataReader.CreateInstance(analysis.Entity.ApplicationUser);
                long relFam = metaReader.RelationshipFamilies.FindItem("MIR_IRCMEQP").Key;
                Relationship.NewRelationship(analysis.Entity.ApplicationUser, relFam, entity, eqpmnt.Entity);
            }

            return eqpmnt;
        }

        public static Equipment LoadExisting(Entity entity)
        {
            Equipment eqpmnt = new Equipment(entity);
			// Only this equipment's failure modes are loaded here; LoadAll loads them for every
			// equipment under an ancestor in one pass.
			FailureMode.LoadAll(eqpmnt);

			// Load any associated documents
			eqpmnt.LoadDocuments();

            return eqpmnt;
        }

        internal static void LoadAll(AnalysisNode ancestor)
        {
			// Load Equipment
            RowsetColumn equipUidColumn;
            int startingIndex;
            // equipUidColumn holds the key of the owning analysis for each row, and startingIndex
            // tells GetDataRecord where the equipment record starts in that row.
            Rowset equipRows = AnalysisNode.LoadEntities(ancestor, NodeType.Equipment, out equipUidColumn, out startingIndex);

			// Get the analyses
			Dictionary<long, AnalysisNode> analyses = new Dictionary<long,AnalysisNode>();
			// When the ancestor is itself an analysis, it is the only possible owner. Otherwise
			// every descendant analysis is collected, keyed by its entity key.
			if (ancestor.Type == NodeType.Analysis)
			{
				analyses.Add(ancestor.Entity.Key, ancestor);
			}
			else
			{
				ancestor.GetDescendants(NodeType.Analysis, analyses);
			}

			// link children components
            for (int i = 0; i < equipRows.Rows.Count; i++)
            {
                Equipment equipment = new Equipment(equipRows.GetDataRecord(i, startingIndex) as Entity);

			// get analysis node
			AnalysisNode owner = analyses[Convert.ToInt64(equipRows.Rows[i][equipUidColumn])];
			// The owner must be an AnalysisBase, because the Parent setter casts the value to that
			// type.
			if (owner == null || !(owner is AnalysisBase))
			{
				throw new BeldaviaException(string.Format(Resources.ErrorLinkingParentNode,
					ancestor.ID, equipment.ID));
			}
                // This adds the equipment to owner.Equipment, so the failure modes loaded next can
                // find it.
                equipment.Parent = owner;
            }

			// Load the failure modes
			FailureMode.LoadAll(ancestor);
        }

        private AnalysisNodeCollection<FailureMode> _failureModes;
        public AnalysisNodeCollection<FailureMode> FailureModes
        {
			get { return _failureModes; }
        }

		private bool _physicalAssetLoaded;
		public Entity PhysicalAsset
		{
			get
			{
				// The first MIR_IRCMEQP predecessor counts as the asset, and any further ones are
				// ignored.
				CheckRelationshipStatus();
				RelationshipCollection relations = _entity.PredecessorRelationships.Find(RelationshipProperty.FamilyID, "MIR_IRCMEQP");
				if (relations.Count > 0)
				{
					return relations[0].Predecessor;
				}
				return null;
			}
			set
			{
				CheckRelationshipStatus();
				RelationshipCollection relations = _entity.PredecessorRelationships.Find(RelationshipProperty.FamilyID, "MIR_IRCMEQP");
				if (relations.Count > 0)
				{
					// A relationship that has never been saved (key 0) is uncreated at once, while
					// a saved one is only marked for deletion.
					if(relations[0].Key == 0)
	                {
		                relations[0].Uncreate();
	                }
	                else
	                {
		                relations[0].MarkForDelete();
	                }
                }
                // Assigning null just removes the existing link and creates no new one.
                if (value != null)
                {
                    MetadataReader metaReader = MetadataReader.CreateInstance(_entity.ApplicationUser);
                    long relFam = metaReader.RelationshipFamilies.FindItem("MIR_IRCMEQP").Key;
                    Relationship.NewRelationship(_entity.ApplicationUser, relFam, value, _entity);

                    // Under an FMEA analysis, the asset-ID pick list of each failure mode and of
                    // each of its effects' recommendations is reset to exactly two choices: a
                    // blank and the new asset's ID.
                    if (this.Parent != null && this.Parent is FMEAAnalysis)
                    {
                        foreach (FailureMode failureMode in _failureModes)
                        {
                            DynamicPickList pickList = failureMode.Entity.Fields["MI_RCMFMODE_REL_ASSET_ID_C"].PickList as DynamicPickList;
                            if (pickList != null)
                            {
                                pickList.Clear();
                                pickList.Add(string.Empty);
                                pickList.Add(value.ID);
                            }
                            foreach (FailureEffect effect in failureMode.FailureEffects)
                            {
                                foreach (RCMRecommendation rec in effect.Recommendations)
                                {
                                    DynamicPickList pickList2 = rec.Entity.Fields["MI_REC_ASSET_ID_CHR"].PickList as DynamicPickList;
                                    if (pickList2 != null)
                                    {
                                        pickList2.Clear();
                                        pickList2.Add(string.Empty);
                                        pickList2.Add(value.ID);
                                    }
                                }
                            }
                        }
                    }
                }
			}
		}

		/// <summary>
		/// Method for checking to see if the relationships have to be loaded.
		/// </summary>
		private void CheckRelationshipStatus()
		{
			// The flag is set only once loading has happened for a saved entity. A new entity (key
			// 0) therefore retries on later calls, after it has been given a key.
			if (!_physicalAssetLoaded && _entity.Key != 0)
            {
                _entity.LoadPredecessorRelationships(false);
				_physicalAssetLoaded = true;
			}
		}

        protected override string FamilyID
        {
            get { return "MI_RCMEQPMT"; }
        }

        protected override string IDField
        {
            get { return "MI_RCMEQPMT_ID_C"; }
        }

        protected override string RelationshipFamilyID
        {
            get { return "MIR_HRCMEQP"; }
        }

        protected override AnalysisNode CreateNewInstance()
        {
            return new Equipment(_entity.Session);
        }

        protected override List<AnalysisNode> Children
        {
            get
            {
                // Under an RCMAnalysis no children are reported, so failure modes are left out of
                // any walk over Children. Otherwise a new list is returned, so callers cannot
                // change _failureModes through it.
                if (_parent != null && _parent is RCMAnalysis)
                {
                    return null;
                }
                if (_failureModes != null)
                {
                    return new List<AnalysisNode>(_failureModes.ConvertToAnalysisNodes());
                }
                return null;
            }
        }

		/// <summary>
		/// Override so we can also clone children.
		/// </summary>
		/// <returns>Object representing a clone of the current AnalysisNode image. With respect 
		/// to the Clone Method, it will also clone ALL the children.</returns>
		public override object Clone()
		{
			// base.Clone copies only this node. Each failure mode is then cloned and attached to
			// the clone by setting its Parent.
			Equipment clone = base.Clone() as Equipment;

			foreach (FailureMode failureMode in _failureModes)
			{
				FailureMode clonedFailureMode = failureMode.Clone() as FailureMode;
				clonedFailureMode.Parent = clone;
			}

			return clone;
		}

		/// <summary>
        /// Overridden Clone method that copies the top level node and, if requested, its children.
		/// </summary>
		/// <param name="copyChildren">Whether the failure modes are cloned as well.</param>
		/// <returns>Object representing a clone of the current AnalysisNode.
		/// </returns>
		public override object Clone(bool copyChildren)
		{
			// This does the same as Clone() but copies the failure modes only when copyChildren is
			// true. With false, the clone starts with an empty FailureModes collection.
			Equipment clone = base.Clone() as Equipment;

			if (copyChildren)
			{
				foreach (FailureMode failureMode in _failureModes)
				{
					FailureMode clonedFailureMode = failureMode.Clone() as FailureMode;
					clonedFailureMode.Parent = clone;
				}
			}
			return clone;
		}

        public override string DescriptionField
        {
            get { return "MI_RCMEQPMT_EQUIP_ID_C"; }
        }

		/// <summary>
		/// Gets the node type of the Equipment 
		/// </summary>
        public override NodeType Type
        {
			get { return NodeType.Equipment; }
        }
    }
}
