/*
 * Wraps an equipment entity and works out a strategy indicator for it from three things: the
 * states of its components' analyses, its asset strategy entity, and that strategy's
 * implementation package. Reading AssetIndicator builds a StrategyIndicator, whose constructor
 * calls SetAssetStrategyIndicator. That method loads components and analyses, counts analysis
 * states, then passes the counts to one of two helpers depending on whether a package exists. The
 * strategy entity is found through a mapping that CreateAssetMapping loads from a rule project,
 * and it is cached in _assetStrategyEntity. The risk matrix comes from the related site reference,
 * or from the default matrix when there is none.
 */
using System;
using System.Data;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Metadata;
using Beldavia.Core;
using Beldavia.Common.RiskManagement.Client;
using Beldavia.Common.SiteReference.Client;

namespace Beldavia.RBI.Common
{


    /// <summary>
    /// Wraps a MI Equipment entity.
    /// </summary>
    public class Asset : EntityWrapper
    {
        /// <summary>
        /// The ID of the Site Reference relationship family.
        /// </summary>
        public const string SITE_REFERENCE_FAMILY_ID = "MI_SITEREF";

        /// <summary>
        /// Created lazily by Components, but LoadComponents replaces it with a new collection on
        /// every call.
        /// </summary>
        private RelatedEntityCollection<RBIComponent> _components;
        private RelatedEntityCollection<Recommendation> _recommendations;
        private MetadataReader _reader;

        /// <summary>
        /// Also acts as the "already loaded" flag for SiteReference, so both properties trigger
        /// LoadRiskMatrix only while this is null.
        /// </summary>
        private RiskMatrix _riskMatrix;
        /// <summary>
        /// Stays null when no related site reference row is found or when the load returns null,
        /// even after LoadRiskMatrix has run.
        /// </summary>
        private SiteReference _siteReference;

        /// <summary>
        /// This and the next two flags hold the last computed results; only the RBI-based flag is
        /// used as a cache.
        /// </summary>
        private bool _assetStrategyIsQuantitative;
        private bool _assetStrategyIsMasterTemplate;
        private bool _assetStrategyIsRBIBased;
        /// <summary>
        /// Holds the strategy found by the mapping; a null result is not cached, so the lookup
        /// repeats while no strategy exists.
        /// </summary>
        private Entity _assetStrategyEntity;

        /// <summary>
        /// Rebuilt on every read of AssetIndicator; the stored value is never reused.
        /// </summary>
        private StrategyIndicator _assetIndicator;



        #region Public Methods
        
        #region Strategy Indicator
        
        /// <summary>
        /// Recomputed on every read; the field only records the latest answer.
        /// </summary>
        public bool AssetStrategyIsQuantitative
        {
            get 
            {
                _assetStrategyIsQuantitative = GetAssetStrategyQuantitativeResult();
                return _assetStrategyIsQuantitative;
            }
        }

        /// <summary>
        /// Recomputed on every read, which queries ASMUtility each time a strategy entity exists.
        /// </summary>
        public bool AssetStrategyIsMasterTemplate
        {
            get 
            {
                _assetStrategyIsMasterTemplate = FindAssetStrategyIsMasterTemplate();
                return _assetStrategyIsMasterTemplate;
            }
        }

        /// <summary>
        /// Only a true result is effectively cached, because the check re-queries whenever the
        /// field is false; a strategy that is not RBI-based is looked up again on every read.
        /// </summary>
        public bool AssetStrategyIsRBIBased
        {
            get 
            {
                if (!_assetStrategyIsRBIBased)
                {
                    _assetStrategyIsRBIBased = this.IsAssetStrategyRBIBased();
                }
                
                return _assetStrategyIsRBIBased;
            }
        }

        /// <summary>
        /// Returns false without any query when no strategy entity is mapped. Otherwise it asks
        /// ASMUtility using the strategy key and writes the answer into the property's field, so a
        /// direct call also refreshes that cache.
        /// </summary>
        public bool IsAssetStrategyRBIBased()
        {
            if (AssetStrategyEntity == null)
            {
                return false;
            }

            ASMUtility asmUtility = new ASMUtility(Entity.Session);
            _assetStrategyIsRBIBased = asmUtility.GetAssetStrategyIsRBIBasedStrategy(AssetStrategyEntity.Key);
            return _assetStrategyIsRBIBased;
        }

        /// <summary>
        /// Reads the strategy's risk analysis type field. Only the text "Simulation" yields true;
        /// "Qualitative", any other text, a null value and a missing strategy all yield false.
        /// </summary>
        public bool GetAssetStrategyQuantitativeResult()
        {
            if (AssetStrategyEntity == null)
            {
                return false;
            }

            if (AssetStrategyEntity.Fields.FindItem("MI_ASTSTRAT_RISK_ANAL_TYPE_C").Value != null)
            {
                if (AssetStrategyEntity.Fields.FindItem("MI_ASTSTRAT_RISK_ANAL_TYPE_C").Value.ToString() == "Simulation")
                {
                    return true;
                }
                else if (AssetStrategyEntity.Fields.FindItem("MI_ASTSTRAT_RISK_ANAL_TYPE_C").Value.ToString() == "Qualitative")
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Same pattern as IsAssetStrategyRBIBased: false when no strategy is mapped, otherwise an
        /// ASMUtility lookup by strategy key whose result is also stored in the field.
        /// </summary>
        public bool FindAssetStrategyIsMasterTemplate()
        {
            if (AssetStrategyEntity == null)
            {
                return false;
            }

            ASMUtility asmUtility = new ASMUtility(Entity.Session);
            _assetStrategyIsMasterTemplate = asmUtility.GetAssetStrategyIsMasterTemplate(AssetStrategyEntity.Key);
            return _assetStrategyIsMasterTemplate;
        }

        /// <summary>
        /// Each read runs SetAssetStrategyIndicator again, which reloads components, analyses and
        /// degradation mechanisms, so callers that need the indicator more than once should keep
        /// the returned object.
        /// </summary>
        public StrategyIndicator AssetIndicator
        {
            get 
            {
                _assetIndicator = new StrategyIndicator(this);
                return _assetIndicator; 
            }
        }

        /// <summary>
        /// Pairs the computed indicator value with a caption taken from resources; both are fixed
        /// in the constructor, and because the setters are independent, a later assignment can
        /// leave value and caption out of step.
        /// </summary>
        public class StrategyIndicator
        {
            private AssetIndicatorEnum _strategyIndicatorValue;
            private Asset _asset;

            private string _strategyIndicatorCaption = string.Empty;

            public StrategyIndicator(Asset asset)
            {
                _asset = asset;
                // Computes the value first, because the caption below is chosen from it.
                _strategyIndicatorValue = _asset.SetAssetStrategyIndicator();

                switch (_strategyIndicatorValue)
                {
                    case AssetIndicatorEnum.AnalysisCreated:
                        _strategyIndicatorCaption = Beldavia.RBI.Client.Properties.Resources.ANALYSIS_CREATED_TEXT;
                        break;

                    case AssetIndicatorEnum.AnalysisCompleted:
                        _strategyIndicatorCaption = Beldavia.RBI.Client.Properties.Resources.ANALYSIS_COMPLETED;
                        break;

                    case AssetIndicatorEnum.StrategyActive:
                        _strategyIndicatorCaption = Beldavia.RBI.Client.Properties.Resources.STRATEGY_ACTIVE;
                        break;

                    case AssetIndicatorEnum.StrategyImplemented:
                        _strategyIndicatorCaption = Beldavia.RBI.Client.Properties.Resources.STRATEGY_IMPLEMENTED;
                        break;

                    case AssetIndicatorEnum.StrategyPendingReview:
                        _strategyIndicatorCaption = Beldavia.RBI.Client.Properties.Resources.STRATEGY_PENDING_REVIEW;
                        break;

                    case AssetIndicatorEnum.StrategyModified:
                        _strategyIndicatorCaption = Beldavia.RBI.Client.Properties.Resources.STRATEGY_MODIFIED;
                        break;

                    case AssetIndicatorEnum.StrategyDraft:
                        _strategyIndicatorCaption = Beldavia.RBI.Client.Properties.Resources.STRATEGY_DRAFT;
                        break;

                    // Unknown and any value not listed here both get the NONE_TEXT caption.
                    case AssetIndicatorEnum.Unknown:
                        _strategyIndicatorCaption = Beldavia.RBI.Client.Properties.Resources.NONE_TEXT;
                        break;

                    default:
                        _strategyIndicatorCaption = Beldavia.RBI.Client.Properties.Resources.NONE_TEXT;
                        break;
                }
            }

            public AssetIndicatorEnum StrategyIndicatorValue 
            {
                get { return _strategyIndicatorValue; }
                set { _strategyIndicatorValue = value; }
            }

            public string StrategyIndicatorCaption
            {
                get { return _strategyIndicatorCaption; }
                set { _strategyIndicatorCaption = value; }
            }
        }

        public Entity AssetStrategyEntity
        {
            get
            {
                // A null result is not stored as "known missing", so every read with no mapped
                // strategy runs the mapping lookup again.
                if (_assetStrategyEntity == null)
                {
                    _assetStrategyEntity = GetAssetStrategyEntity();
                }
                return _assetStrategyEntity;
            }
        }

        public Entity GetAssetStrategyEntity()
        {
            // Always performs the lookup and overwrites the cached entity, unlike the
            // AssetStrategyEntity property.
            IAssetMapping assetStrategyMapping = this.CreateAssetMapping();
            _assetStrategyEntity = assetStrategyMapping.FindExisting(Entity.ApplicationUser, this.Entity);
            return _assetStrategyEntity;
        }

        public AssetIndicatorEnum SetAssetStrategyIndicator()
        {
            // Stays Unknown only when no analysis in a counted state is found, including when the
            // asset has no components.
            AssetIndicatorEnum strategyIndicator = AssetIndicatorEnum.Unknown;
            // Reloads components so the counts reflect the current relationships rather than an
            // older collection.
            this.LoadComponents();

            // rcCounter and acceptedCounter rise at most once per component, because their
            // branches break out of that component's analysis loop, so neither can exceed
            // Components.Count. createdCounter rises once per created analysis and can exceed it.
            int rcCounter = 0, acceptedCounter = 0, createdCounter = 0;

            for (int c = 0; c < this.Components.Count; c++)
            {
                this.Components[c].LoadAllAnalysis();

                // Analysis order matters. For example, analyses [MI_CREATED, MI_CREATED,
                // MI_ACCEPTED] add 2 to createdCounter and 1 to acceptedCounter, while
                // [MI_ACCEPTED, MI_UNDERDEVELOPMENT] add only 1 to acceptedCounter.
                for (int b = 0; b < this.Components[c].AllAnalyses.Count; b++)
                {
                    this.Components[c].AllAnalyses[b].LoadDegradationMechanisms();

                    // ToString is called directly on the state value, so every loaded analysis is
                    // expected to carry a state here.
                    if (this.Components[c].AllAnalyses[b].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_UNDERDEVELOPMENT")
                    {
                        rcCounter++;
                        break;
                    }
                    else if (this.Components[c].AllAnalyses[b].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_ACCEPTED")
                    {
                        acceptedCounter++;
                        break;
                    } 
                    else if (this.Components[c].AllAnalyses[b].Entity.Fields.FindItem("MI_SM_STATE_ID_C").Value.ToString() == "MI_CREATED")
                    {
                        createdCounter++;
                    }
                    
                }
            }
            // With nothing counted, the result is Unknown, and the strategy and package are never
            // consulted.
            if (rcCounter == 0 && acceptedCounter == 0 && createdCounter == 0)
            {
                strategyIndicator = AssetIndicatorEnum.Unknown;
                return strategyIndicator;
            }

            strategyIndicator = AssetIndicatorEnum.AnalysisCreated;
            // Analyses only in the created state give AnalysisCreated straight away, skipping the
            // strategy lookups.
            if (rcCounter == 0 && acceptedCounter == 0 && createdCounter > 0)
            {
                return AssetIndicatorEnum.AnalysisCreated;
            }

            // This is a provisional value for the case where every component counted an
            // under-development analysis, for example 3 components with rcCounter 3. It is only
            // returned when there is no strategy, because both helpers below replace it.
            if (rcCounter == this.Components.Count)
            {
                strategyIndicator = AssetIndicatorEnum.AnalysisCompleted;
            }

            // Without a mapped strategy, the result is AnalysisCreated or AnalysisCompleted as
            // decided above. This check also ensures that both helpers can read the strategy's
            // state safely.
            if (this.AssetStrategyEntity == null)
            {
                return strategyIndicator;
            }
           
            Entity implementationPackage = null;
            EntityHelper entityHelper = new EntityHelper(Entity.ApplicationUser);
            // The package's presence decides which helper runs, and each helper computes a fresh
            // value rather than refining the provisional one.
            implementationPackage = entityHelper.GetImplementationPackage(AssetStrategyEntity);

            if (implementationPackage == null)
            {
                strategyIndicator = GetIndicatorWhenPackageDoesNotExist(rcCounter, acceptedCounter);
            }
            else 
            {
                strategyIndicator = GetIndicatorWhenPackageExists(rcCounter, acceptedCounter, createdCounter, implementationPackage);
            }

            return strategyIndicator;
        }

        /// <summary>
        /// For an RBI-based strategy with a package in MI_IMPLEMENTED: any under-development count
        /// gives AnalysisCompleted; otherwise, accepted analyses on every component give
        /// StrategyImplemented. With the package in any other state, the strategy's own state is
        /// mapped (Active, Modified, Pending Review, Draft). Every unmatched case falls through to
        /// AnalysisCreated. For a non-RBI strategy, under-development analyses on all components
        /// give AnalysisCompleted and fewer give AnalysisCreated. For example, with 2 components
        /// and AnalysisRC 1, the result is AnalysisCreated.
        /// </summary>
        private AssetIndicatorEnum GetIndicatorWhenPackageExists(int AnalysisRC, int AnalysisAccepted, int AnalysisCreated, Entity implementationPackage)
        {
            if (this.AssetStrategyIsRBIBased)
            {
                if (implementationPackage.StateManager.ActiveState.State.ID.ToString() == "MI_IMPLEMENTED")
                {
                    // The under-development count is checked before the accepted count, so a
                    // single under-development analysis blocks StrategyImplemented.
                    if (AnalysisRC > 0)
                    {
                        return AssetIndicatorEnum.AnalysisCompleted;
                    }
                    else if (AnalysisAccepted == Components.Count)
                    {
                        return AssetIndicatorEnum.StrategyImplemented;
                    }
                }
                else
                {
                    if (this.AssetStrategyEntity.StateManager.ActiveState.State.ID.ToString() == "Active")
                    {
                        return AssetIndicatorEnum.StrategyActive;
                    }
                    if (this.AssetStrategyEntity.StateManager.ActiveState.State.ID.ToString() == "Modified")
                    {
                        return AssetIndicatorEnum.StrategyModified;
                    }
                    if (this.AssetStrategyEntity.StateManager.ActiveState.State.ID.ToString() == "Pending Review")
                    {
                        return AssetIndicatorEnum.StrategyPendingReview;
                    }
                    if (this.AssetStrategyEntity.StateManager.ActiveState.State.ID.ToString() == "Draft")
                    {
                        return AssetIndicatorEnum.StrategyDraft;
                    }
                }
            }
            else if (!this.AssetStrategyIsRBIBased)
            {
                if (AnalysisRC == Components.Count)
                {
                    return AssetIndicatorEnum.AnalysisCompleted;
                }
                else if (AnalysisRC < Components.Count)
                {
                    return AssetIndicatorEnum.AnalysisCreated;
                }
            }
            return AssetIndicatorEnum.AnalysisCreated;
        }

        /// <summary>
        /// Starts from AnalysisCreated. For a non-RBI strategy, the result is AnalysisCompleted
        /// only when every component counted an under-development analysis. For an RBI-based
        /// strategy, accepted analyses on every component take precedence and map the strategy's
        /// state, with unlisted states keeping AnalysisCreated. Failing that, any under-development
        /// count gives AnalysisCompleted. For example, an RBI-based strategy with 3 components,
        /// AnalysisAccepted 2 and AnalysisRC 1 gives AnalysisCompleted.
        /// </summary>
        private AssetIndicatorEnum GetIndicatorWhenPackageDoesNotExist(int AnalysisRC, int AnalysisAccepted)
        {
            AssetIndicatorEnum strategyIndicator = AssetIndicatorEnum.AnalysisCreated;

            if (!this.AssetStrategyIsRBIBased)
            {
                if (AnalysisRC == Components.Count)
                {
                    strategyIndicator = AssetIndicatorEnum.AnalysisCompleted; 
                }
                else if (AnalysisRC < Components.Count)
                {
                    strategyIndicator = AssetIndicatorEnum.AnalysisCreated;
                }
            }
            else if (AnalysisAccepted == Components.Count)
            {
                if (this.AssetStrategyEntity.StateManager.ActiveState.State.ID.ToString() == "Active")
                {
                    strategyIndicator = AssetIndicatorEnum.StrategyActive;
                }
                else if (this.AssetStrategyEntity.StateManager.ActiveState.State.ID.ToString() == "Modified")
                {
                    strategyIndicator = AssetIndicatorEnum.StrategyModified;
                }
                else if (this.AssetStrategyEntity.StateManager.ActiveState.State.ID.ToString() == "Draft")
                {
                    strategyIndicator = AssetIndicatorEnum.StrategyDraft;
                }
                else if (this.AssetStrategyEntity.StateManager.ActiveState.State.ID.ToString() == "Pending Review")
                {
                    strategyIndicator = AssetIndicatorEnum.StrategyPendingReview;
                }
            }
            else if (AnalysisRC > 0)
            {
                strategyIndicator = AssetIndicatorEnum.AnalysisCompleted;
            }

            return strategyIndicator;
        }
        #endregion

        #region Components
        /// <summary>
        /// Gets the collection of components associated to this asset.
        /// </summary>
        public RelatedEntityCollection<RBIComponent> Components
        {
            get
            {
                // Created once over the MIR_HSRBICMP relationship; unlike LoadComponents, this
                // does not call LoadFamilyRelationships first.
                if (_components == null)
                    _components = new RelatedEntityCollection<RBIComponent>(this, "MIR_HSRBICMP", true);

                return _components;
            }
        }
        #endregion

        #region Recommendations
        /// <summary>
        /// Gets the collection of Recommendations associated to this asset.
        /// </summary>
        public RelatedEntityCollection<Recommendation> Recommendations
        {
            get
            {
                // Created once over the MI Has Recommendations relationship, without running the
                // query that LoadRecommendations executes.
                if (_recommendations == null)
                    _recommendations = new RelatedEntityCollection<Recommendation>(this,
                        "MI Has Recommendations", true);
                

                return _recommendations;
            }
        }
        #endregion

        #region Reader
        /// <summary>
        /// Lazy load a MetadataReader
        /// </summary>
        private MetadataReader Reader
        {
            get
            {
                // One metadata reader per Asset instance, created for the current application user
                // on first use.
                if (_reader == null)
                    _reader = MetadataReader.CreateInstance(Entity.ApplicationUser);

                return _reader;
            }
        }
        #endregion

        #region Load Components
        /// <summary>
        /// Load all components related to this asset via the HasRBIComponent
        /// relationship family, and create a collection of RBIComponent entities.
        /// </summary>
        public void LoadComponents()
        {
            // The family lookup goes through metadata, and the cast assumes the found item is a
            // RelationshipFamily.
            RelationshipFamily rFamily = (RelationshipFamily)Reader.RelationshipFamilies.FindItem("MIR_HSRBICMP");

            // Loads the relationships before the collection below is rebuilt, so the new
            // collection sees them.
            Entity.LoadFamilyRelationships(rFamily, true);

            // Replaces any earlier collection; references that callers took from Components before
            // this call still point at the old one.
            _components = new RelatedEntityCollection<RBIComponent>(this, "MIR_HSRBICMP", true);
        }
        #endregion

        #region Load Recommendations
        /// <summary>
        /// Load all recommendations related to this asset via the MI Has Recommendations
        /// relationship family, and create a collection of Recommendations entities.
        /// </summary>
        public void LoadRecommendations()
        {
            Command command = new Command(Entity.ApplicationUser);
            command.Session = Entity.Session;

            // Single quotes in the family ID are doubled before it is placed in the bracketed
            // name, and the doubled braces become literal braces, so the text contains {MI Has
            // Recommendations}.
            string cmdText = string.Format("SELECT rbiRecommendation.*,  RBIComp.ENTY_KEY  " +
                "FROM [{0}] RBIComp  JOIN_SUCC [MI_RBIRECOM] rbiRecommendation ON {{MI Has Recommendations}} WHERE RBIComp.ENTY_KEY = (? :n)",
                Entity.Family.ID.Replace("'", "''"));

            command.CommandText = cmdText;

            // The entity key is bound as a numeric parameter for the (? :n) placeholder rather
            // than being formatted into the text.
            CommandParameter cmdParam1 = new CommandParameter(Beldavia.Core.Internals.DataType.Number, Entity.Key);

            command.Parameters.Add(cmdParam1);
            // Runs in the entity's own session, which was set above, before the recommendation
            // collection is rebuilt.
            command.Execute(RowsetMode.Query);

            _recommendations = new RelatedEntityCollection<Recommendation>(this,
                "MI Has Recommendations", true);
        }
        #endregion

        #region RiskMatrix
        /// <summary>
        /// Gets the risk matrix associated to this asset.
        /// </summary>
        public RiskMatrix RiskMatrix
        {
            get
            {
                // After a load this is at least the default matrix, so the load normally happens
                // only once per instance.
                if (_riskMatrix == null)
                    LoadRiskMatrix();

                return _riskMatrix;
            }
        }
        #endregion

        #region SiteReference
        /// <summary>
        /// Gets the site reference associated to this asset.
        /// </summary>
        public SiteReference SiteReference
        {
            get
            {
                // The check is on _riskMatrix, not _siteReference, so once a matrix exists no
                // further site reference lookup happens and the result may remain null.
                if (_riskMatrix == null)
                    LoadRiskMatrix();

                return _siteReference;
            }
        }
        #endregion

        #region LoadRiskMatrix
        /// <summary>
        /// Load the risk matrix of the site reference related to this asset,
        /// falling back to the default matrix.
        /// </summary>
        public void LoadRiskMatrix()
        {
            RelationshipFamily rFamily = (RelationshipFamily)Reader.RelationshipFamilies.FindItem("MIR_HSSTREF");

            // Loads the site reference relationships on the entity before the relationship query
            // below runs.
            Entity.LoadFamilyRelationships(rFamily, true);
            long key;

            EntityHelper entityHelper = new EntityHelper(Entity.ApplicationUser);

            // The default matrix is assigned first and is kept whenever no site reference row is
            // found or the site reference fails to load.
            _riskMatrix = ReferenceDataReader.GetDefaultMatrix(Entity.ApplicationUser);

            // Same escaping as in LoadRecommendations: quotes in the family ID are doubled, and
            // {{MIR_HSSTREF}} becomes {MIR_HSSTREF}.
            string cmdText = string.Format("SELECT siteRef.ENTY_KEY FROM [{0}] equipment " +
                                            "JOIN_SUCC [MI_SITEREF] siteRef ON {{MIR_HSSTREF}} " +
                                            "WHERE equipment.ENTY_KEY = (? :n)",
                                            Entity.Family.ID.Replace("'", "''"));

            // Only the first row's first column is used, so when several site references are
            // related, whichever row the query returns first wins.
            DataTable dt = entityHelper.ExecuteQueryForRelationships(cmdText, Entity.Key);

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Converts the returned key value to long before loading the site reference.
                key = Convert.ToInt64(dt.Rows[0][0]);

                // If we have a reference, get its RiskMatrix.
                _siteReference = SiteReference.LoadExisting(Entity.Session, key);
                if (_siteReference != null)
                {
                    // Replaces the default matrix only when a site reference was actually loaded.
                    _riskMatrix = _siteReference.RiskMatrix;
                }
            }

        }
        #endregion

        #region LoadEverything
        /// <summary>
        /// Loads this asset's components and recommendations.
        /// </summary>
        public void LoadEverything()
        {
            // Components are loaded before recommendations; each call rebuilds both collections.
            LoadComponents();
            LoadRecommendations();
        }
        #endregion

        #region CreateAssetMapping
        public IAssetMapping CreateAssetMapping()
        {
            // The rule project path and result name select the factory that GetAssetStrategyEntity
            // relies on to find the strategy.
            string projectPath = "Rules Library\\Client\\RBI\\RBI_ASM_MappingFactory";
            string resultName = "AssetMappingFactory";

            // The cast throws InvalidCastException if the rule project's result does not implement
            // IAssetMappingFactory.
            IAssetMappingFactory assetMappingFactory = (IAssetMappingFactory)RuleUtility.LoadRuleProject(this.Entity.ApplicationUser, projectPath, resultName);
            // The mapping is created for this entity's ID, and GetAssetStrategyEntity then uses it
            // to find the existing strategy.
            return assetMappingFactory.CreateMapping(this.Entity.ApplicationUser, this.Entity.ID);
        }
        #endregion

        #region CopyAsset
        /// <summary>
        /// Copies an asset, carries over its functional location and saves the copy.
        /// </summary>
        public static Asset CopyAsset(Asset oldAsset)
        {
            // Loads components and recommendations on the source asset before its entity is
            // copied.
            oldAsset.LoadEverything();
            Asset newAsset;

            newAsset = WrapEntity<Asset>(oldAsset.Entity.Copy());

            // Assigns the functional location from the source to the copy explicitly before
            // saving.
            newAsset.Entity.Fields["MI_EQUIP000_FNC_LOC_C"].Value = oldAsset.Entity.Fields["MI_EQUIP000_FNC_LOC_C"].Value;
            // Persists the copy, so the returned Asset wraps a saved entity.
            newAsset.Entity.Update();
            return newAsset;
        }
        #endregion
        #endregion

    }
}
