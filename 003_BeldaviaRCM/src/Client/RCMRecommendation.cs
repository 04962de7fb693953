/*
 * Represents a recommendation that hangs under a failure effect in an analysis tree. CreateNew
 * builds an unsaved one, LoadExisting wraps one stored entity, and LoadAll loads every
 * recommendation below an ancestor in a single rowset and attaches each to its failure effect. The
 * Parent setter keeps the failure effect's Recommendations list in step with the node.
 * ParentChanged stamps the owning analysis's type, ID and key onto the entity. SaveImmediate
 * gathers the entity and its related records into one Updater and writes them in a single Update
 * call.
 */
using System;
using System.Collections.Generic;
using Beldavia.Common.RiskManagement.Client;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.FetchDepth;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;

namespace Beldavia.RCM.Client
{
	public class RCMRecommendation : AnalysisNode
	{
		#region Fields

		/// <summary>
		/// Typed as FailureEffect and written only through the Parent setter, which casts the
		/// incoming AnalysisNode.
		/// </summary>
		private FailureEffect _parent;
		/// <summary>
		/// Lets MasterRecommendation load its two relationship families once per instance and not
		/// on every read.
		/// </summary>
		private bool _masterRecommendationLoaded;

		#endregion

		#region Constructor

		private RCMRecommendation(EntitySession session)
			: base(session)
		{
		}

		internal RCMRecommendation(Entity entity)
			: base(entity)
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Uses the parent's session, so the new entity belongs to the same session as the failure
		/// effect it joins.
		/// </summary>
		public static RCMRecommendation CreateNew(FailureEffect parent)
		{
			RCMRecommendation recommendation = new RCMRecommendation(parent.Entity.Session);
			recommendation.Parent = parent;
			return recommendation;
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// After loading documents, preloads MIR_MITRISK links to MI_RISKASSE entities so that
		/// reading RiskAssessment later has the relationship at hand.
		/// </summary>
		internal static RCMRecommendation LoadExisting(Entity entity)
		{
			RCMRecommendation recommendation = new RCMRecommendation(entity);
			recommendation.LoadDocuments();
			PreloadRelationships(recommendation, NodeType.Recommendation, GetAnalysisType(recommendation), RelationshipFamilies.MIR_MITRISK, "MI_RISKASSE");
			return recommendation;
		}

		/// <summary>
		/// Each rowset row carries the parent's entity key in parentKeyColumn, and that key is
		/// looked up in a key-to-node map of candidate failure effects.
		/// </summary>
		internal static void LoadAll(AnalysisNode ancestor)
		{
			RowsetColumn parentKeyColumn;
			int depthLevel;

			Rowset rowset = LoadEntities(ancestor, NodeType.Recommendation, out parentKeyColumn, out depthLevel);
			Dictionary<long, AnalysisNode> failureEffects = new Dictionary<long, AnalysisNode>();

			// When the ancestor is itself a failure effect, it is the only possible parent;
			// otherwise every failure effect below it is collected into the map.
			if (ancestor.Type == NodeType.FailureEffect)
			{
				failureEffects.Add(ancestor.Entity.Key, ancestor);
			}
			else
			{
				ancestor.GetDescendants(NodeType.FailureEffect, failureEffects);
			}

			for (int i = 0; i < rowset.Rows.Count; i++)
			{
				RCMRecommendation recommendation = new RCMRecommendation(rowset.GetDataRecord(i, depthLevel) as Entity);
				AnalysisNode parent = failureEffects[Convert.ToInt64(rowset.Rows[i][parentKeyColumn])];

				// Rejects a null entry or a node that is not a FailureEffect, reporting both the
				// ancestor and recommendation IDs.
				if (parent == null || !(parent is FailureEffect))
				{
					throw new BeldaviaException(string.Format(Resources.ErrorLinkingParentNode, ancestor.ID, recommendation.ID));
				}

				recommendation.Parent = parent;
			}

			// Risk assessment links are preloaded once for the whole subtree, after all
			// recommendations are attached.
			PreloadRelationships(ancestor, NodeType.Recommendation, GetAnalysisType(ancestor), RelationshipFamilies.MIR_MITRISK, "MI_RISKASSE");
		}

		#endregion

		#region Overriden Properties

		internal override AnalysisNode Parent
		{
			get { return _parent; }
			// The value must be a FailureEffect or null, or the cast throws InvalidCastException.
			// The node is removed from the old parent's list before being added to the new one, so
			// it never sits in two lists.
			set
			{
				if (_parent != null)
				{
					_parent.Recommendations.Remove(this);
				}

				_parent = (FailureEffect)value;

				if (_parent != null)
				{
					_parent.Recommendations.Add(this);
				}

				base.Parent = value;
			}
		}

		/// <summary>
		/// Gets the Failure Effect object associated with the Recommendation.
		/// </summary>
		public FailureEffect FailureEffect
		{
			get { return _parent; }
		}

        /// <summary>
        /// MIR_HSCONREC is checked before MIR_HSSUPREC, and only the first predecessor of a family
        /// is returned; the result is null when neither family has a link.
        /// </summary>
        public Entity MasterRecommendation
        {
            get
            {
                if (!_masterRecommendationLoaded)
                {
                    _entity.LoadFamilyRelationships((RelationshipFamily)Metadata.RelationshipFamilies.FindItem("MIR_HSCONREC"), false);
                    _entity.LoadFamilyRelationships((RelationshipFamily)Metadata.RelationshipFamilies.FindItem("MIR_HSSUPREC"), false);
                    _masterRecommendationLoaded = true;
                }

                RelationshipCollection relationship = _entity.PredecessorRelationships.Find(RelationshipProperty.Family, "MIR_HSCONREC");
                if (relationship.Count > 0)
                {
                    return relationship[0].Predecessor;
                }

                relationship = _entity.PredecessorRelationships.Find(RelationshipProperty.Family, "MIR_HSSUPREC");
                if (relationship.Count > 0)
                {
                    return relationship[0].Predecessor;
                }

                return null;
            }
        }

        protected override string FamilyID
		{
			get { return "MI_RECRCM"; }
		}

		protected override string IDField
		{
			get { return "MI_REC_ID"; }
		}

		protected override string RelationshipFamilyID
		{
			get { return RelationshipFamilies.MIR_HRCMREC; }
		}

		/// <summary>
		/// Null here means a recommendation has no child nodes of its own.
		/// </summary>
		protected override List<AnalysisNode> Children
		{
			get { return null; }
		}

		protected override AnalysisNode CreateNewInstance()
		{
			return new RCMRecommendation(_entity.Session);
		}

		/// <summary>
		/// Gets the name of the field holding the description of this node.
		/// </summary>
		public override string DescriptionField
		{
			get
			{
				return "MI_REC_SHORT_DESCR_CHR";
			}
		}

		public override NodeType Type
		{
			get { return NodeType.Recommendation; }
		}

		/// <summary>
		/// Gets the Risk Assessment object associated with the Recommendation.
		/// </summary>
        public RiskAssessment RiskAssessment
        {
            get
            {
                // The lookup runs on every read, and each hit calls RiskAssessment.LoadExisting,
                // so repeated reads return separate objects.
                RelationshipCollection relationship = _entity.SuccessorRelationships.Find(RelationshipProperty.Family, RelationshipFamilies.MIR_MITRISK, false);
                if (relationship.Count > 0)
                {
                    return RiskAssessment.LoadExisting(relationship[0].Successor);
                }

                return null;
            }
        }

		/// <summary>
		/// Returns a deep copy of this object, i.e. the Entity and child Entities tree are copied from the current instance.
		/// </summary>
		/// <returns>A deep copy of this object</returns>
		public override object Clone()
		{
			RCMRecommendation clone = base.Clone() as RCMRecommendation;
			// The asset ID is cleared on the copy only; the source keeps its value.
			clone.Entity.Fields["MI_REC_ASSET_ID_CHR"].Value = null;

            // When a risk assessment exists, it is copied and linked to the cloned entity through
            // a new MIR_MITRISK relationship, created with this instance's application user.
            if (RiskAssessment != null)
            {
                RiskAssessment riskAssessment = RiskAssessment.Clone();
                Relationship.NewRelationship(
                    this._entity.ApplicationUser,
                    Metadata.RelationshipFamilies.FindItem(RelationshipFamilies.MIR_MITRISK).Key,
                    clone.Entity,
                    riskAssessment.Entity);
            }

			return clone;
		}

		/// <summary>
		/// Saves any items with unsaved changes immediately to the database.
		/// </summary>
		public override void SaveImmediate()
		{
			Updater updater = new Updater(_entity.ApplicationUser);

			updater.Add(_entity);

			foreach (Relationship relationship in _entity.SuccessorRelationships)
			{
				// A successor is saved only when it or its link is new or changed; for a risk
				// assessment, its own changed successors one level down are added as well.
				if (relationship.IsNew || relationship.IsDirty || relationship.Successor.IsDirty || relationship.Successor.IsNew)
				{
					updater.Add(relationship);
					updater.Add(relationship.Successor);

					if (relationship.Successor.Family.ID == "MI_RISKASSE")
					{
						foreach (Relationship child in relationship.Successor.SuccessorRelationships)
						{
							if (child.IsNew || child.IsDirty || child.Successor.IsDirty || child.Successor.IsNew)
							{
								updater.Add(child);
								updater.Add(child.Successor);
							}
						}
					}
				}
			}

            foreach (Relationship relationship in _entity.PredecessorRelationships)
            {
                // A failure effect predecessor is always added, along with its MI_RCMFMODE
                // predecessors, whatever their state; other predecessors are added only when new
                // or changed.
                if (relationship.Predecessor.Family.ID == "MI_RCMFEFFT")
                {
                    updater.Add(relationship);
                    updater.Add(relationship.Predecessor);

                    foreach (Relationship fms in relationship.Predecessor.PredecessorRelationships)
                    {
                        if (fms.Predecessor.Family.ID == "MI_RCMFMODE")
                        {
                            updater.Add(fms);
                            updater.Add(fms.Predecessor);
                        }
                    }
                }
                else
                {
                    if (relationship.IsDirty || relationship.IsNew ||
                        relationship.Predecessor.IsDirty || relationship.Predecessor.IsNew)
                    {
                        updater.Add(relationship);
                        updater.Add(relationship.Predecessor);
                    }
                }
            }

			updater.Update();
		}

		internal override void ParentChanged()
		{
			// Does nothing without a parent, or when the parent has no analysis; otherwise it
			// copies the analysis type, ID and key into the recommendation's fields.
			if (_parent != null)
			{
				AnalysisBase analysis = _parent.GetAnalysis();

				if (analysis != null)
				{
					_entity.Fields["MI_REC_TYPE_CHR"].Value = analysis.Entity.Fields["MI_AN_ANALY_TYPE_CHR"].Value;
					_entity.Fields["MI_REC_ANALY_ID_CHR"].Value = analysis.Entity.ID;
					_entity.Fields["MI_REC_ANALY_KEY_NBR"].Value = analysis.Entity.Key;
				}
			}
		}

		#endregion
	}
}
