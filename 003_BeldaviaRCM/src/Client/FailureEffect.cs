using System.Collections.Generic;

using Beldavia.Common.RiskManagement.Client;
using Beldavia.Common.SiteReference.Client;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.FilterFactoryExpressions;
using Beldavia.Core.Expressions;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;
using DataRelationship = Beldavia.Core.DataManager.Relationship;

namespace Beldavia.RCM.Client
{
    /// <summary>
    /// Represents an RCM Failure Effect.
    /// </summary>
    public class FailureEffect : AnalysisNode
    {
        private FailureMode _parent;
        private AnalysisNodeCollection<RCMRecommendation> _recommendations;
        private Beldavia.Core.DataManager.EntityCollection _risks;

        #region Constructors

        private FailureEffect(EntitySession session)
            : base(session)
        {
        }

        internal FailureEffect(Entity entity)
            : base(entity)
        {
        }

        #endregion

        #region Public methods

        #region Static methods

        /// <summary>
        /// Creates a new instance of the <see cref="FailureEffect"/> class that is the child of the 
        /// specified parent <see cref="FailureMode"/>.
        /// </summary>
        /// <param name="parent">
        /// The <see cref="FailureMode"/> that is the parent of the new Failure Effect.
        /// </param>
        /// <param name="siteReferenceKey">
        /// The Entity Key of the Site Reference whose Risk Matrix should be used
        /// to determine which Risks should be associated with the new Failure Effect.
        /// </param>
        /// <returns>A new instance of the <see cref="FailureEffect"/> class.</returns>
        /// <exception cref="System.ArgumentException">
        /// Thrown if <b>parent</b> is <b>null</b>.
        /// </exception>
        public static FailureEffect CreateNew(FailureMode parent, long siteReferenceKey)
        {
            // The new node shares the parent's entity session, so it is saved together with the
            // rest of the analysis tree. A null parent fails here on the dereference, before
            // anything is created.
            FailureEffect failureEffect = new FailureEffect(parent.Entity.Session);

            RiskMatrix matrix;

            // A key of zero means no site reference was given. It takes the same default-matrix
            // path as a key that loads no record.
            if (siteReferenceKey != 0)
            {
                SiteReference siteRecord = SiteReference.LoadExisting(parent.Entity.Session, siteReferenceKey);

                if (siteRecord != null)
                {
                    matrix = siteRecord.RiskMatrix;
                }
                else
                {
                    matrix = ReferenceDataReader.GetDefaultMatrix(parent.Entity.ApplicationUser);
                }
            }
            else
            {
                matrix = ReferenceDataReader.GetDefaultMatrix(parent.Entity.ApplicationUser);
            }

            // Set the matrix used for the new failure effect.
            failureEffect.Entity.Fields["MI_RCMFEFFT_RISK_MATRIX_KEY_N"].Value = matrix.Key;
            // Risks are created before the parent is set. If the matrix has no categories and no
            // financial category, the effect gets no risk records at all.
            failureEffect.CreateRisks(matrix);

            // Setting Parent also adds this effect to the failure mode's FailureEffects
            // collection.
            failureEffect.Parent = parent;

            return failureEffect;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="FailureEffect"/> class that is the child of the 
        /// specified parent <see cref="FailureMode"/>.
        /// </summary>
        /// <param name="parent">The <see cref="FailureMode"/> that is the parent of the new Failure Effect.</param>
        /// <returns>A new instance of the <see cref="FailureEffect"/> class.</returns>
        /// <exception cref="System.ArgumentException">Thrown if <b>parent</b> is <b>null</b>.</exception>
        public static FailureEffect CreateNew(FailureMode parent)
        {
            return CreateNew(parent, 0);
        }

        /// <summary>
        /// Loads an existing <see cref="FailureEffect"/> object from the specified <see cref="Entity"/>.
        /// </summary>
        /// <param name="entity">
        /// The <see cref="Entity"/> that represents the <see cref="FailureEffect"/> to load.
        /// </param>
        /// <returns>The specified <see cref="Entity"/> as a <see cref="FailureEffect"/>.</returns>
        internal static FailureEffect LoadExisting(Entity entity)
        {
            FailureEffect failureEffect = new FailureEffect(entity);

            // Recommendations are loaded first so that the Recommendations collection is filled
            // before anything reads it.
            RCMRecommendation.LoadAll(failureEffect);
            failureEffect.LoadDocuments();

            // Preload Risks
            PreloadRelationships(failureEffect, NodeType.FailureEffect, GetAnalysisType(failureEffect), "MIR_HSRSKCA", "MI_RISK");

            return failureEffect;
        }

        #endregion

        #region Instance methods

        /// <summary>
        /// Loads all <see cref="FailureEffect"/> objects that are associated with the specified 
        /// <see cref="AnalysisNode"/>.
        /// </summary>
        /// <param name="ancestor">
        /// The <see cref="AnalysisNode"/> to use to load all descendant <see cref="FailureEffect"/> objects.
        /// </param>
        internal static void LoadAll(AnalysisNode ancestor)
        {
            // LoadAll fetches every failure effect under the ancestor in one rowset, then attaches
            // each row to its failure mode by the key in the link column.
            RowsetColumn linkColumn;
            int entityColumn;

            Rowset rst = LoadEntities(ancestor, NodeType.FailureEffect, out linkColumn, out entityColumn);
            Dictionary<long, AnalysisNode> descendants = new Dictionary<long, AnalysisNode>();

            // When the ancestor is itself a failure mode, it is the only possible parent.
            // Otherwise every failure mode below it is gathered, keyed by record key.
            if (ancestor.Type == NodeType.FailureMode)
            {
                descendants.Add((ancestor.Entity as DataRecord).Key, ancestor);
            }
            else
            {
                ancestor.GetDescendants(NodeType.FailureMode, descendants);
            }

            for (int i = 0; i < rst.Rows.Count; i++)
            {
                FailureEffect failureEffect = new FailureEffect(rst.GetDataRecord(i, entityColumn) as Entity);
                // The dictionary indexer throws KeyNotFoundException when the link key is not
                // among the gathered failure modes. The null check below only covers keys that map
                // to null or to a node that is not a failure mode.
                AnalysisNode parent = descendants[System.Convert.ToInt64(rst.Rows[i][linkColumn])];

                if (parent == null || !(parent is FailureMode))
                {
                    throw new BeldaviaException(string.Format(Resources.ErrorLinkingParentNode, ancestor.ID, failureEffect.ID));
                }

                failureEffect.Parent = parent;
            }

            // Preload Risks
            PreloadRelationships(ancestor, NodeType.FailureEffect, GetAnalysisType(ancestor), "MIR_HSRSKCA", "MI_RISK");

            // Preloading RCMRecommendations
            RCMRecommendation.LoadAll(ancestor);
        }

        /// <summary>
        /// Creates one Risk per matrix category and one FinancialRisk when the matrix has a
        /// financial category, each linked to this effect through the risk relationship family.
        /// Calling it twice creates a second set.
        /// </summary>
        internal void CreateRisks(RiskMatrix matrix)
        {
            // Create new Risks for the Failure Effect
            RelationshipFamily relationshipFamily = Metadata.RelationshipFamilies.FindItem("MIR_HSRSKCA") as RelationshipFamily;

            foreach (RiskCategory category in matrix.Categories)
            {
                Risk risk = Risk.CreateNew(this._entity.Session, matrix, category);
                DataRelationship.NewRelationship(_entity.ApplicationUser, relationshipFamily.Key, _entity, risk.Entity);
            }

            if (matrix.FinancialCategory != null)
            {
                FinancialRisk risk = FinancialRisk.CreateNew(this._entity.Session, matrix, matrix.FinancialCategory);
                DataRelationship.NewRelationship(_entity.ApplicationUser, relationshipFamily.Key, _entity, risk.Entity);
            }
        }

        /// <summary>
        /// Adjusts the risk ranks of the recommendations' risk assessments so that none of them
        /// exceeds the corresponding risk rank of this <see cref="FailureEffect"/>.
        /// </summary>
        public void AdjustMitigatedRiskRanks()
        {
            // The effect's own risk assessment is the unmitigated baseline. Each recommendation's
            // assessed factors are capped at the baseline values.
            RiskAssessment baseAssessment = RiskAssessment.LoadExisting(_entity);
            Updater updater = new Updater(_entity.ApplicationUser);

            foreach (RCMRecommendation recommendation in Recommendations)
            {
                if (recommendation.RiskAssessment != null)
                {
                    
                    // A recommendation is queued for saving only if at least one of its factors
                    // was lowered, so unchanged ones are not written back.
                    bool shouldUpdate = false;

                    foreach (Risk assessedRisk in recommendation.RiskAssessment.Risks)
                    {
                        // Risks are matched by category name. An assessed risk whose category has
                        // no match in the baseline is left unchanged.
                        RiskCollection origRisk = baseAssessment.Risks.Find(RiskProperty.CategoryName, assessedRisk.Category.Name);

                        if (origRisk.Count > 0)
                        {
                            // Each factor is compared separately and only when both sides have a
                            // value. For example, an assessed probability factor of 4 against a
                            // baseline of 3 is replaced by the baseline probability, while an
                            // assessed 2 is kept.
                            if (assessedRisk.Probability != null && 
                            origRisk[0].Probability != null &&
                            assessedRisk.Probability.Factor > origRisk[0].Probability.Factor)
                            {
                                assessedRisk.Probability = origRisk[0].Probability;
                                shouldUpdate = true;
                            }

                            if (assessedRisk.Consequence != null &&
                                origRisk[0].Consequence != null &&
                                assessedRisk.Consequence.Factor > origRisk[0].Consequence.Factor)
                            {
                                assessedRisk.Consequence = origRisk[0].Consequence;
                                shouldUpdate = true;
                            }

                            if (assessedRisk.ProtectionLevel != null &&
                                origRisk[0].ProtectionLevel != null &&
                                assessedRisk.ProtectionLevel.Factor > origRisk[0].ProtectionLevel.Factor)
                            {
                                assessedRisk.ProtectionLevel = origRisk[0].ProtectionLevel;
                                shouldUpdate = true;
                            }
                        }
                    }


                    // The financial risk is capped the same way, but only when both the baseline
                    // and the recommendation have one.
                    FinancialRisk origFinancial = (FinancialRisk)baseAssessment.FinancialRisk;
                    FinancialRisk recoFinancial = (FinancialRisk)recommendation.RiskAssessment.FinancialRisk;

                    if (recoFinancial != null && origFinancial != null)
                    {
                        
                        if (recoFinancial.Probability != null && origFinancial.Probability != null &&
                            recoFinancial.Probability.Factor > origFinancial.Probability.Factor)
                        {
                            recoFinancial.Probability = origFinancial.Probability;

                            shouldUpdate = true;
                        }

                        // Use ConsequenceValue so that if one is text and one is numeric they can be
                        // compared.
                        if (recoFinancial.Consequence != null && origFinancial.Consequence != null &&
                            recoFinancial.ConsequenceValue > origFinancial.ConsequenceValue)
                        {
                            recoFinancial.Consequence = origFinancial.Consequence;

                            shouldUpdate = true;
                        }
                    }

                    if (shouldUpdate)
                    {
                        updater.Add(recommendation.Entity);
                    }
                }
            }

            // All changed recommendations are saved in one update call. Update runs even when
            // nothing was queued.
            updater.Update();
        }

        #endregion

        #endregion

        #region Public Properties

        /// <summary>
        /// A collection of all of the <see cref="RCMRecommendation"/> objects that are created for the
        /// <see cref="FailureEffect"/>.
        /// </summary>
        public AnalysisNodeCollection<RCMRecommendation> Recommendations
        {
            get
            {
                if (_recommendations == null)
                {
                    // The collection is created on first read, so this property never returns
                    // null.
                    _recommendations = new AnalysisNodeCollection<RCMRecommendation>();
                }

                return _recommendations;
            }
        }

        #endregion

        #region Protected Properties

        #region AnalysisComponent Members

        internal override AnalysisNode Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                // The effect is removed from its old failure mode's collection before being added
                // to the new one, so it is never listed under two parents. Setting null only
                // detaches it.
                if (_parent != null)
                {
                    _parent.FailureEffects.Remove(this);
                }

                // A value that is not a FailureMode throws InvalidCastException here, before the
                // base parent is changed.
                _parent = (FailureMode)value;

                if (_parent != null)
                {
                    _parent.FailureEffects.Add(this);
                }

                base.Parent = value as AnalysisNode;
            }
        }

        #endregion

        #region AnalysisNode Members

        protected override string FamilyID
        {
            get
            {
                return "MI_RCMFEFFT";
            }
        }

        protected override string IDField
        {
            get
            {
                return "MI_RCMFEFFT_ID_C";
            }
        }

        protected override string RelationshipFamilyID
        {
            get
            {
                return "MIR_HRCMFEF";
            }
        }

        protected override List<AnalysisNode> Children
        {
            get
            {
                // Only recommendations are tree children. Risk records are held separately in
                // Risks.
                return Recommendations.ConvertToAnalysisNodes();
            }
        }

        protected override AnalysisNode CreateNewInstance()
        {
            return new FailureEffect(_entity.Session);
        }

        #endregion



        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new instance that is a copy of this instance, including the relationship to
        /// the parent, but does not copy the child nodes and their relationships to this node.
        /// </summary>
        /// <returns>
        /// New object that is a copy of this instance, including the relationship to
        /// the parent, but does not copy the child nodes and their relationships to this node.
        /// </returns>
        public override object Clone()
        {
            // The base clone is followed by a copy of each recommendation and fresh risk entities,
            // so the copy does not share risk rows with the source.
            FailureEffect retValue = base.Clone() as FailureEffect;

            foreach (RCMRecommendation recommendation in this.Recommendations)
            {
                RCMRecommendation newRecommendation =
                    recommendation.Clone() as RCMRecommendation;

                // Setting Parent attaches the cloned recommendation to the new effect's
                // collection.
                newRecommendation.Parent = retValue;
            }

            foreach (Entity risk in this.Risks)
            {
                Entity clonedRisk = Entity.NewEntity(_entity.Session, Metadata.EntityFamilies.FindItem("MI_RISK").Key);

                foreach (DataField field in risk.Fields)
                {
                    // Calculated fields are skipped, since the new entity derives them itself.
                    if (!field.MetadataField.IsCalculated)
                    {
                        clonedRisk.Fields[field.ID].Value = field.Value;
                    }
                }

                DataRelationship.NewRelationship
                    (
                    _entity.ApplicationUser, Metadata.RelationshipFamilies.FindItem("MIR_HSRSKCA").Key, 
                    retValue.Entity, 
                    clonedRisk
                    );
            }

            return retValue;
        }

        /// <summary>
        /// Creates a new instance that is a copy of this instance, including the relationship to
        /// the parent. Optionally, the child nodes and their relationships to this node are not copied.
        /// </summary>
        /// <returns>
        /// New object that is a copy of this instance, including the relationship to
        /// the parent. Optionally, the child nodes and their relationships to this node may not be copied.
        /// </returns>
        public override object Clone(bool CopyChildren)
        {
            FailureEffect retValue = base.Clone(CopyChildren) as FailureEffect;

            // When CopyChildren is false, only the base clone is made. The copy then has no
            // recommendations and no risk records, not even a newly built set.
            if (CopyChildren)
            {
                foreach (RCMRecommendation recommendation in this.Recommendations)
                {
                    RCMRecommendation newRecommendation =
                        recommendation.Clone() as RCMRecommendation;

                    newRecommendation.Parent = retValue;
                }

                foreach (Entity risk in this.Risks)
                {
                    Entity clonedRisk = Entity.NewEntity(_entity.Session, Metadata.EntityFamilies.FindItem("MI_RISK").Key);

                    foreach (DataField field in risk.Fields)
                    {
                        if (!field.MetadataField.IsCalculated)
                        {
                            clonedRisk.Fields[field.ID].Value = field.Value;
                        }
                    }

                    DataRelationship.NewRelationship
                        (
                        _entity.ApplicationUser, Metadata.RelationshipFamilies.FindItem("MIR_HSRSKCA").Key, 
                        retValue.Entity, 
                        clonedRisk
                        );
                }
            }

            return retValue;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// A collection of <see cref="Risk"/> objects that are associated with this  
        /// <see cref="FailureEffect"/>.
        /// </summary>
        public Beldavia.Core.DataManager.EntityCollection Risks
        {
            get
            {
                if (_risks == null)
                {
                    // The relationships are read once on the first access and cached. Risks added
                    // or linked after that access are not reflected in _risks.
                    RelationshipCollection relationships = _entity.SuccessorRelationships.Find
                        (RelationshipProperty.RelationshipFamilyID, "MIR_HSRSKCA");

                    // When nothing is loaded, the relationships are loaded for each definition
                    // with this family as predecessor, and the collection is found again after
                    // that load.
                    if (relationships.Count == 0)
                    {
                        RelationshipFamily riskFamily =
                            this.Metadata.RelationshipFamilies.FindItem("MIR_HSRSKCA") as RelationshipFamily;

                        RelationshipDefinitionCollection relationshipDefinitions =
                            riskFamily.Relationships.Find(RelationshipDefinitionProperty.PredecessorFamilyId,
                            "MI_RCMFEFFT", false);

                        foreach (RelationshipDefinition relationshipDefinition in relationshipDefinitions)
                        {
                            _entity.LoadRelationships(relationshipDefinition);
                        }

                        relationships = _entity.SuccessorRelationships.Find
                            (RelationshipProperty.RelationshipFamilyID, "MIR_HSRSKCA");
                    }

                    _risks = new Beldavia.Core.DataManager.EntityCollection();

                    foreach (DataRelationship relationship in relationships)
                    {
                        _risks.Add(relationship.Successor);
                    }
                }

                return _risks;
            }
        }

        #endregion

        #region AnalysisNode Members

        public override string DescriptionField
        {
            get
            {
                return "MI_RCMFEFFT_NAME_C";
            }
        }

        #endregion

        #region Properties

        public override NodeType Type
        {
            get
            {
                return NodeType.FailureEffect;
            }
        }

        #endregion
    }
}
