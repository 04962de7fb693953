using System.Collections.Generic;

using Beldavia.Common.SiteReference.Client;
using Beldavia.Core.DataManager;
using Beldavia.Core.Expressions;
using Beldavia.Core.Internals;
using Beldavia.Common.RiskManagement.Client;
using DataRelationship = Beldavia.Core.DataManager.Relationship;

namespace Beldavia.RCM.Client
{
    /// <summary>
    /// Represents an RCM Failure Mode.
    /// </summary>
    public class FailureMode : AnalysisNode
    {
        #region Private member variables

        /// <summary>
        /// The parent is either a FunctionalFailure in an RCM analysis or an Equipment in an FMEA
        /// analysis.
        /// </summary>
        private AnalysisNode _parent;

        private AnalysisNodeCollection<FailureEffect> _failureEffects;
        /// <summary>
        /// A collection of all of the <see cref="FailureEffect"/> objects that are created for the
        /// <see cref="FailureMode"/>.
        /// </summary>
        public AnalysisNodeCollection<FailureEffect> FailureEffects
        {
            get
            {
                return _failureEffects;
            }
        }

        #endregion

        #region Constructors

        private FailureMode(EntitySession session)
            : base(session)
        {
            // Both constructors create the effects collection eagerly, so FailureEffects and
            // Children never see null.
            _failureEffects = new AnalysisNodeCollection<FailureEffect>();
        }

        internal FailureMode(Entity entity)
            : base(entity)
        {
            _failureEffects = new AnalysisNodeCollection<FailureEffect>();
        }

        #endregion

        #region Public methods

        #region Static methods

        /// <summary>
        /// Creates a new instance of the <see cref="FailureMode"/> class that is the child of the 
        /// specified parent <see cref="FunctionalFailure"/>.
        /// </summary>
        /// <param name="parent">The <see cref="FunctionalFailure"/> that is the parent of the new Failure Mode.</param>
        /// <returns>A new instance of the <see cref="FailureMode"/> class.</returns>
        /// <exception cref="System.ArgumentException">Thrown if <b>parent</b> is <b>null</b>.</exception>
        public static FailureMode CreateNew(FunctionalFailure parent)
        {
            FailureMode failureMode = new FailureMode(parent.Entity.Session);

            failureMode.Parent = parent;

            return failureMode;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="FailureMode"/> class that is the child of the 
        /// specified parent <see cref="Equipment"/>.
        /// </summary>
        /// <param name="parent">The <see cref="Equipment"/> that is the parent of the new Failure Mode.</param>
        /// <returns>A new instance of the <see cref="FailureMode"/> class.</returns>
        /// <exception cref="System.ArgumentException">Thrown if <b>parent</b> is <b>null</b>.</exception>
        public static FailureMode CreateNew(Equipment parent)
        {
            FailureMode failureMode = new FailureMode(parent.Entity.Session);

            failureMode.Parent = parent;

            return failureMode;
        }


        #endregion

        #endregion

        #region Protected methods

        #region AnalysisComponent Members

        internal override AnalysisNode Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                // The failure mode is removed from the old parent's list by that parent's concrete
                // type, since both parent types keep their own FailureModes collection.
                if (_parent != null)
                {
                    if (_parent is FunctionalFailure)
                    {
                        ((FunctionalFailure)_parent).FailureModes.Remove(this);
                    }
                    else if (_parent is Equipment)
                    {
                        ((Equipment)_parent).FailureModes.Remove(this);
                    }
                }

                if (value is FunctionalFailure)
                {
                    FunctionalFailure functionalFailure = value as FunctionalFailure;

                    _parent = functionalFailure;

                    if (functionalFailure != null)
                    {
                        functionalFailure.FailureModes.Add(this);
                    }
                }
                else if (value is Equipment)
                {
                    Equipment equipment = value as Equipment;

                    _parent = equipment;

                    if (equipment != null)
                    {
                        equipment.FailureModes.Add(this);
                    }
                }
                else if (value == null)
                {
                    this._parent = null;
                }

                base.Parent = value;
            }
        } 

        #endregion

        #region AnalysisNode Members

        protected override string FamilyID
        {
            get
            {
                return "MI_RCMFMODE";
            }
        }

        protected override string IDField
        {
            get
            {
                return "MI_RCMFMODE_ID_C";
            }
        }

        protected override string RelationshipFamilyID
        {
            get
            {
                return "MIR_HRCMFMD";
            }
        }

        protected override List<AnalysisNode> Children
        {
            get
            {
                return _failureEffects.ConvertToAnalysisNodes();
            }
        }

        protected override AnalysisNode CreateNewInstance()
        {
            return new FailureMode(_entity.Session);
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
            FailureMode retValue = this.CreateNewInstance() as FailureMode;

            List<string> ExcludedFields = new List<string>();

            // The excluded-fields list is empty, so every field is copied.
            retValue._entity = this.CopyEntity(this._entity, ExcludedFields);


            // The links to reference documents are copied to point at the same documents. The
            // documents themselves are not duplicated.
            foreach (DataRelationship relationship in this._entity.SuccessorRelationships.Find(RelationshipProperty.RelationshipFamilyID, "MI Has Reference Documents"))
            {
                DataRelationship.NewRelationship(
                    this._entity.ApplicationUser,
                    relationship.Family.Key,
                    retValue._entity,
                    relationship.Successor);
            }

            // Despite the summary, Clone() copies every failure effect. Each one is cloned
            // together with its recommendations and risks.
            foreach (FailureEffect failureEffect in this._failureEffects)
            {
                FailureEffect newFailureEffect = 
                    failureEffect.Clone() as FailureEffect;

                newFailureEffect.Parent = retValue;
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
            FailureMode retValue = this.CreateNewInstance() as FailureMode;

            List<string> ExcludedFields = new List<string>();

            retValue._entity = this.CopyEntity(this._entity, ExcludedFields);


            foreach (DataRelationship relationship in this._entity.SuccessorRelationships.Find(RelationshipProperty.RelationshipFamilyID, "MI Has Reference Documents"))
            {
                DataRelationship.NewRelationship(
                    this._entity.ApplicationUser,
                    relationship.Family.Key,
                    retValue._entity,
                    relationship.Successor);
            }

            // Reference document links are copied even when CopyChildren is false. Only the
            // failure effects depend on the flag.
            if (CopyChildren)
            {
                foreach (FailureEffect failureEffect in this._failureEffects)
                {
                    FailureEffect newFailureEffect =
                        failureEffect.Clone() as FailureEffect;

                    newFailureEffect.Parent = retValue;
                }
            }
            return retValue;
        }

        #endregion

        #region AnalysisNode Members

        public override string DescriptionField
        {
            get
            {
                return "MI_RCMFMODE_NAME_C";
            }
        }

        #endregion

        #region Properties

        public override NodeType Type
        {
            get
            {
                return NodeType.FailureMode;
            }
        }

        #endregion	
    
        #region Constructors

        /// <summary>
        /// Loads an existing <see cref="FailureMode"/> object from the specified <see cref="Entity"/>.
        /// </summary>
        /// <param name="entity">The <see cref="Entity"/> that represents the <see cref="FailureMode"/> to load.</param>
        /// <returns>The specified <see cref="Entity"/> as a <see cref="FailureMode"/>.</returns>
        internal static FailureMode LoadExisting(Entity entity)
        {
            FailureMode failureMode = new FailureMode(entity);

            // Effects are loaded before documents, and each effect loads its own recommendations
            // and risks.
            FailureEffect.LoadAll(failureMode);
            failureMode.LoadDocuments();

            return failureMode;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads all <see cref="FailureMode"/> objects that are associated with the specified 
        /// <see cref="AnalysisNode"/>.
        /// </summary>
        /// <param name="ancestor">
        /// The <see cref="AnalysisNode"/> to use to load all descendant <see cref="FailureMode"/> objects.
        /// </param>
        internal static void LoadAll(AnalysisNode ancestor)
        {
            RowsetColumn linkColumn;
            int entityColumn;

            Rowset rst = LoadEntities(ancestor, NodeType.FailureMode, out linkColumn, out entityColumn);
            Dictionary<long, AnalysisNode> descendants = new Dictionary<long, AnalysisNode>();
            AnalysisType analysisType;

            // The ancestor type decides the analysis type. Functional failures and non-FMEA
            // analyses are RCM, where parents must be FunctionalFailures. Equipment and FMEA
            // analyses are FMEA, where parents must be Equipment.
            if (ancestor.Type == NodeType.FunctionalFailure)
            {
                analysisType = AnalysisType.RCM;
                descendants.Add((ancestor.Entity as DataRecord).Key, ancestor);
            }
            else if (ancestor.Type == NodeType.Equipment)
            {
                analysisType = AnalysisType.FMEA;
                descendants.Add((ancestor.Entity as DataRecord).Key, ancestor);
            }
            else if (ancestor.Type == NodeType.Analysis && ancestor is FMEAAnalysis)
            {
                analysisType = AnalysisType.FMEA;
                ancestor.GetDescendants(NodeType.Equipment, descendants);
            }
            else
            {
                analysisType = AnalysisType.RCM;
                ancestor.GetDescendants(NodeType.FunctionalFailure, descendants);
            }

            for (int i = 0; i < rst.Rows.Count; i++)
            {
                FailureMode failureMode = new FailureMode(rst.GetDataRecord(i, entityColumn) as Entity);
                // A link key that is missing from the gathered parents throws KeyNotFoundException
                // from the indexer, before the check below runs.
                AnalysisNode parent = descendants[System.Convert.ToInt64(rst.Rows[i][linkColumn])];

                if (parent == null || 
                    (analysisType == AnalysisType.RCM && !(parent is FunctionalFailure)) ||
                    (analysisType == AnalysisType.FMEA && !(parent is Equipment)))
                {
                    throw new BeldaviaException(string.Format(Resources.ErrorLinkingParentNode, ancestor.ID, failureMode.ID));
                }

                failureMode.Parent = parent;
            }

            // Effects are loaded after every mode is linked, because FailureEffect.LoadAll looks
            // up its parents among the ancestor's descendant failure modes.
            FailureEffect.LoadAll(ancestor);
        }

        internal override void ParentChanged()
        {
            // The pick list is filled only when it has been initialized and is still empty, or
            // holds just the blank entry. A list that already has choices is left as it is.
            if (_entity.Fields["MI_RCMFMODE_REL_ASSET_ID_C"].IsPicklistInitialized)
            {
                DynamicPickList pickList = _entity.Fields["MI_RCMFMODE_REL_ASSET_ID_C"].PickList as DynamicPickList;

                if (pickList != null)
                {
                    if (pickList.Count == 0 || pickList.Count == 1 && pickList[0].Value.Equals(string.Empty))
                    {
                        // Under Equipment, the only choices are blank and the parent's equipment
                        // ID. Under a functional failure, the choices are blank plus every
                        // equipment ID in the analysis.
                        if (Parent.Type == NodeType.Equipment)
                        {
                            pickList.Clear();
                            pickList.Add(string.Empty);
                            pickList.Add(Parent.Entity.Fields["MI_RCMEQPMT_EQUIP_ID_C"].Value);
                        }
                        else
                        {
                            AnalysisBase analysis = GetAnalysis();

                            if (analysis != null)
                            {
                                pickList.Clear();

                                pickList.Add(string.Empty);

                                foreach (Equipment equipment in analysis.Equipment)
                                {
                                    pickList.Add(equipment.Entity.Fields["MI_RCMEQPMT_EQUIP_ID_C"].Value);
                                }
                            }
                        }
                    }
                }
            }

            base.ParentChanged();
        }
        #endregion
    }
}
