using System;
using Beldavia.Common.RiskManagement.Client;
using Beldavia.Core.Async;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.DataClasses;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Internals;
using Beldavia.Core.Logging;
using Beldavia.Core.Metadata;
using Beldavia.Core.Util;
using C = System.Data;

namespace Beldavia.RBI.Common
{
    /// <summary>
    /// Class that encapsulates the Degradation Mechanism metaclass.
    /// </summary>
    public class DegradationMechanism : EntityWrapper
    {

        #region Fields

        private RelatedEntityCollection<Recommendation> _recommendations;

        private RelatedEntityCollection<FailureRisk> _failureRisks;

        private RelatedEntityCollection<Analysis> _rbiAnalysis;

        /// <summary>
        /// _unmitigatedRiskAssessment can only be represented by 0 or 1 unmitigated risk
        /// assessment.
        /// </summary>

        private RelatedEntityCollection<UnmitigatedRiskAssessment> _unmitigatedRiskAssessment;
        /// <summary>
        /// _mitigatedRiskAssessment can only be represented by 0 or 1 mitigated risk
        /// assessment.
        /// </summary>

        private RelatedEntityCollection<MitigatedRiskAssessment> _mitigatedRiskAssessment;
        /// <summary>
        /// Reader object to read the metadata.
        /// </summary>

        private MetadataReader _reader;
        #endregion Fields

        #region Properties
        private MetadataReader Reader
        {
            get
            {
                // The metadata reader is created on first use for the entity's application user
                // and then reused for every relationship lookup in this instance.
                if (_reader == null)
                {
                    _reader = MetadataReader.CreateInstance(this.Entity.ApplicationUser);
                }
                return _reader;
            }
        }

        /// <summary>
        /// Gets or sets the value for Consequence of Failure.
        /// </summary>
        [DataFieldProperty("MI_DEGR_MECH_COF_C")]
        public string COF
        {
            get { return base.GetStringValue("MI_DEGR_MECH_COF_C"); }
            set { this.Entity.Fields["MI_DEGR_MECH_COF_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for an Component's Id
        /// </summary>
        [DataFieldProperty("MI_DEGRMECH_COMPO_ID_C")]
        public string ComponentID
        {
            get { return base.GetStringValue("MI_DEGRMECH_COMPO_ID_C"); }
            set { this.Entity.Fields["MI_DEGRMECH_COMPO_ID_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for the Degradation Mechanism.
        /// </summary>
        [DataFieldProperty("MI_DEGR_MECH_DEG_MECH_C")]
        public string DegradationMech
        {
            get { return base.GetStringValue("MI_DEGR_MECH_DEG_MECH_C"); }
            set { this.Entity.Fields["MI_DEGR_MECH_DEG_MECH_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for Degradation Mech Assessor Comments.
        /// </summary>
        [DataFieldProperty("MI_DEGR_MECH_DEG_MECH_COMM_TX")]
        public string DegMechComments
        {
            get { return base.GetStringValue("MI_DEGR_MECH_DEG_MECH_COMM_TX"); }
            set { this.Entity.Fields["MI_DEGR_MECH_DEG_MECH_COMM_TX"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for Degradation Mechanism Desccription
        /// </summary>
        [DataFieldProperty("MI_DEGR_MECH_DEG_MECH_DES_C")]
        public string DegradationMechanismDescription
        {
            get { return base.GetStringValue("MI_DEGR_MECH_DEG_MECH_DES_C"); }
            set { this.Entity.Fields["MI_DEGR_MECH_DEG_MECH_DES_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for a Degradation Mechanism ID
        /// </summary>
        [DataFieldProperty("MI_DEGR_MECH_DEG_MECH_ID_C")]
        public string DegradationMechanismID
        {
            get { return base.GetStringValue("MI_DEGR_MECH_DEG_MECH_ID_C"); }
            set { this.Entity.Fields["MI_DEGR_MECH_DEG_MECH_ID_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for An Equipment ID
        /// </summary>
        [DataFieldProperty("MI_DEGRMECH_EQUIP_ID_C")]
        public string EquipmentID
        {
            get { return base.GetStringValue("MI_DEGRMECH_EQUIP_ID_C"); }
            set { this.Entity.Fields["MI_DEGRMECH_EQUIP_ID_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for Inspection Priority
        /// </summary>
        [DataFieldProperty("MI_DEGRMECH_INSPE_PRIOR_N")]
        public double InspectionPriority
        {
            // Numeric getters use the default-aware read, so a field with no stored value still
            // returns a double instead of failing.
            get { return base.GetNumericValueUseDefault("MI_DEGRMECH_INSPE_PRIOR_N"); }
            set { this.Entity.Fields["MI_DEGRMECH_INSPE_PRIOR_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for Inspection Priority of the Degradation Mechanism
        /// </summary>
        [DataFieldProperty("MI_DEGR_MECH_INS_PRI_DE_ME_C")]
        public string InspectionPriorityDegMech
        {
            get { return base.GetStringValue("MI_DEGR_MECH_INS_PRI_DE_ME_C"); }
            set { this.Entity.Fields["MI_DEGR_MECH_INS_PRI_DE_ME_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for a Probability of Failure
        /// </summary>
        [DataFieldProperty("MI_DEGR_MECH_PRO_OF_FAIL_C")]
        public string ProbabilityOfFailure
        {
            get { return base.GetStringValue("MI_DEGR_MECH_PRO_OF_FAIL_C"); }
            set { this.Entity.Fields["MI_DEGR_MECH_PRO_OF_FAIL_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value Risk Degradation Mechanisms
        /// </summary>
        [DataFieldProperty("MI_DEGR_MECH_RSK_DEG_MECH_N")]
        public double RiskDegMech
        {
            get { return base.GetNumericValueUseDefault("MI_DEGR_MECH_RSK_DEG_MECH_N"); }
            set { this.Entity.Fields["MI_DEGR_MECH_RSK_DEG_MECH_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for Unmitigated Financial Risk Rank of Degradation Mechanism
        /// </summary>
        [DataFieldProperty("MI_DEGRMECH_UNMT_FIN_RSK_RNK_N")]
        public double UnmitigatedFinancialRiskRank
        {
            get { return base.GetNumericValueUseDefault("MI_DEGRMECH_UNMT_FIN_RSK_RNK_N"); }
            set { this.Entity.Fields["MI_DEGRMECH_UNMT_FIN_RSK_RNK_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for Unmitigated Risk Rank of Degradation Mechanism
        /// </summary>
        [DataFieldProperty("MI_DEGRMECH_UNMIT_RISK_RANK_N")]
        public double UnmitigatedRiskRank
        {
            get { return base.GetNumericValueUseDefault("MI_DEGRMECH_UNMIT_RISK_RANK_N"); }
            set { this.Entity.Fields["MI_DEGRMECH_UNMIT_RISK_RANK_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for Mitigated Financial Risk Rank of Degradation Mechanism
        /// </summary>
        [DataFieldProperty("MI_DEGRMECH_MIT_FIN_RSK_RANK_N")]
        public double MitigatedFinancialRiskRank
        {
            get { return base.GetNumericValueUseDefault("MI_DEGRMECH_MIT_FIN_RSK_RANK_N"); }
            set { this.Entity.Fields["MI_DEGRMECH_MIT_FIN_RSK_RANK_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for Mitigated Risk Rank of Degradation Mechanism
        /// </summary>
        [DataFieldProperty("MI_DEGRMECH_MITIG_RISK_RANK_N")]
        public double MitigatedRiskRank
        {
            get { return base.GetNumericValueUseDefault("MI_DEGRMECH_MITIG_RISK_RANK_N"); }
            set { this.Entity.Fields["MI_DEGRMECH_MITIG_RISK_RANK_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for Mitigated SHE Risk of Degradation Mechanism
        /// </summary>
        [DataFieldProperty("MI_DEGR_MECH_RSK_DEG_MECH_N")]
        public double MitigatedSHERisk
        {
            // This property reads and writes the same field as RiskDegMech, so setting either one
            // changes the value returned by both.
            get { return base.GetNumericValueUseDefault("MI_DEGR_MECH_RSK_DEG_MECH_N"); }
            set { this.Entity.Fields["MI_DEGR_MECH_RSK_DEG_MECH_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for Mitigated Financial Risk of Degradation Mechanism
        /// </summary>
        [DataFieldProperty("MI_DEGRMECH_MITIG_FINAN_RISK_N")]
        public double MitigatedFinancialRisk
        {
            get { return base.GetNumericValueUseDefault("MI_DEGRMECH_MITIG_FINAN_RISK_N"); }
            set { this.Entity.Fields["MI_DEGRMECH_MITIG_FINAN_RISK_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for the Unmitigated Risk Alias.
        /// </summary>
        [DataFieldProperty("MI_DEGRMECH_UNMIT_RISK_ALIAS_C")]
        public string UnmitigatedRiskAlias
        {
            get { return base.GetStringValue("MI_DEGRMECH_UNMIT_RISK_ALIAS_C"); }
            set { this.Entity.Fields["MI_DEGRMECH_UNMIT_RISK_ALIAS_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the value for Mitigated Risk Alias.
        /// </summary>
        [DataFieldProperty("MI_DEGRMECH_MIT_RISK_ALIAS_C")]
        public string MitigatedRiskAlias
        {
            get { return base.GetStringValue("MI_DEGRMECH_MIT_RISK_ALIAS_C"); }
            set { this.Entity.Fields["MI_DEGRMECH_MIT_RISK_ALIAS_C"].Value = value; }
        }

        #region Non-persistent Fields
        /// <summary>gets or sets the unmitigated financial risk</summary>
        public double UnmitigatedFinancialRisk
        {
            get { return base.GetNumericValueUseDefault("MI_DEGRMECH_UNMIT_FIN_RISK_N"); }
            set { this.Entity.Fields["MI_DEGRMECH_UNMIT_FIN_RISK_N"].Value = value; }
        }
        /// <summary>gets or sets the unmitigated risk</summary>
        public double UnmitigatedRisk
        {
            get { return base.GetNumericValueUseDefault("MI_DEGRMECH_UNMIT_RISK_N"); }
            set { this.Entity.Fields["MI_DEGRMECH_UNMIT_RISK_N"].Value = value; }
        }
        #endregion
        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets or sets the <see cref="Beldavia.RBI.Common.Recommendation">recommendations</see> that
        /// are associated with this DegredationMechanism instance.
        /// </summary>
        public RelatedEntityCollection<Recommendation> Recommendations
        {
            get
            {
                // The collection is built lazily on first access and kept; call
                // LoadRecommendations to replace it after the related rows have been queried.
                if (_recommendations == null)
                {
                    _recommendations = new RelatedEntityCollection<Recommendation>(this, "MI Has Recommendations", true);
                }
                return _recommendations;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Beldavia.RBI.Common.FailureRisk">failure risk</see> that
        /// are associated with this DegredationMechanism instance.
        /// </summary>
        public RelatedEntityCollection<FailureRisk> FailureRisks
        {
            get
            {
                if (_failureRisks == null)
                {
                    _failureRisks = new RelatedEntityCollection<FailureRisk>(this, "MIR_IRBIDMC", true);
                }
                return _failureRisks;
            }
        }

        public IDegradationMechanismMapping CreateDegradationMechanismMapping()
        {
            IDegradationMechanismMapping mechanism = (IDegradationMechanismMapping)RuleUtility.LoadRuleProject(this.Entity.ApplicationUser, "Rules Library\\Client\\RBI\\RBI_ASM_Mapping", "RBI_ASM_Mapping");
            
            return null;
        }

        /// <summary>
        /// Creates a new <see cref="Beldavia.RBI.Common.FailureRisk">failure risk</see> from this
        /// Degradation mechanism.
        /// </summary>
        public void PromoteAsNewFailureRisk(Entity strategy, Asset asset, bool riskAssessmentEnabled, bool riskMitigationEnabled)
        {
            // The updater is created for the asset's user and handed to the mapping, which decides
            // what to add to it; this method itself never calls Update.
            Updater updater = new Updater(asset.Entity.ApplicationUser);
            // The mapping rule project is loaded on every call rather than cached, and the cast
            // fails if the loaded project does not implement IDegradationMechanismMapping.
            IDegradationMechanismMapping mechanism = (IDegradationMechanismMapping)RuleUtility.LoadRuleProject(this.Entity.ApplicationUser, "Rules Library\\Client\\RBI\\RBI_ASM_Mapping", "RBI_ASM_Mapping");
            mechanism.MapToNew(Entity.ApplicationUser, this, asset, updater, riskAssessmentEnabled, riskMitigationEnabled);
        }

        public void RemoveFailureRisk(Entity strategy, Asset asset, bool riskAssessmentEnabled, bool riskMitigationEnabled)
        {
            IDegradationMechanismMapping mechanism = (IDegradationMechanismMapping)RuleUtility.LoadRuleProject(this.Entity.ApplicationUser, "Rules Library\\Client\\RBI\\RBI_ASM_Mapping", "RBI_ASM_Mapping");
            mechanism.RemoveFailureRisk(Entity.ApplicationUser, this, asset, riskAssessmentEnabled, riskMitigationEnabled);
        }
        public void MarkFailureRiskDeleted(Entity strategy, Asset asset, bool riskAssessmentEnabled, bool riskMitigationEnabled)
        {
            IDegradationMechanismMapping mechanism = (IDegradationMechanismMapping)RuleUtility.LoadRuleProject(this.Entity.ApplicationUser, "Rules Library\\Client\\RBI\\RBI_ASM_Mapping", "RBI_ASM_Mapping");
            mechanism.MarkFailureRiskDeleted(Entity.ApplicationUser, this, asset, riskAssessmentEnabled, riskMitigationEnabled);

        }

        public void LoadFailureRisks()
        {
            RelationshipFamily degMechToFailureRiskRelation = (RelationshipFamily)Reader.RelationshipFamilies.FindItem("MIR_IRBIDMC");
            base.Entity.LoadFamilyRelationships(degMechToFailureRiskRelation, true);
            // The relationships are loaded on the entity first and the collection is rebuilt
            // afterwards, so the new collection sees the freshly loaded failure risks instead of
            // the cached one.
            this._failureRisks = new RelatedEntityCollection<FailureRisk>(this, "MIR_IRBIDMC", true);
        }



        public void LoadRecommendations()
        {
            Command command = new Command(this.Entity.ApplicationUser);
            command.Session = this.Entity.Session;

            // The family ID is inserted into the query text with single quotes doubled, while the
            // entity key is passed as an integer parameter rather than joined into the text.
            command.CommandText =
                "SELECT rbiRecommendation.*,  DegMech.ENTY_KEY " +
                " FROM [" + this.Entity.Family.ID.Replace("'", "''") + "] DegMech " +
                " JOIN_SUCC [MI_RBIRECOM] rbiRecommendation ON {MI Has Recommendations}" +
                " WHERE DegMech.ENTY_KEY = (? :n)";

            command.Parameters.Add(new CommandParameter(DataType.Integer, this.Entity.Key));
            // The query runs in non-forward-only mode and its rowset is not read here; the
            // recommendations collection is recreated afterwards so it reflects the related rows
            // loaded by this query.
            command.Execute(RowsetMode.NonForwardOnly);
            _recommendations = new RelatedEntityCollection<Recommendation>(this, "MI Has Recommendations", true);
        }


        public void Rollup(Analysis analysis)
        {
            // The analysis is passed first and this mechanism second; the rollup method is looked
            // up by the family ID and receives the parameters in that order.
            object[] parameters = new object[] { analysis, this };
            Utilities.InvokeMethod("DegMechRollup", "GetRollup", this.Entity.Family.ID, "Rollup", parameters, this.Entity.ApplicationUser);
            // The entity is saved straight after the rollup, so the values the rollup writes onto
            // this mechanism are stored without a separate update by the caller.
            this.Entity.Update();
        }
        #endregion Methods

        #region FullyWrappedRelationships
        /// <summary>
        /// Gets or sets the <see cref="Beldavia.RBI.Common.Analysis">RBIAnalysis</see> objects that are
        /// associated with this <see cref="Beldavia.RBI.Common.DegradationMechanism">DegradationMechanism</see> object.
        /// </summary>
        public RelatedEntityCollection<Analysis> RBIAnalysis
        {
            get
            {
                if (_rbiAnalysis == null)
                {
                    _rbiAnalysis = new RelatedEntityCollection<Analysis>(this,
                        "MIR_HSDEGMEC", false);
                }

                return _rbiAnalysis;
            }
        }

        /// <summary>
        /// Loads the Analysis related entity collection for this DegradationMechanism
        /// </summary>
        public void LoadAnalysis()
        {
            // The relationship family is looked up by ID through the metadata reader; the cast
            // assumes the lookup returns a RelationshipFamily.
            RelationshipFamily relationship = (RelationshipFamily)Reader.RelationshipFamilies.FindItem("MIR_HSDEGMEC");

            base.Entity.LoadFamilyRelationships(relationship, true);
            // The analysis collection is built with its last flag false, unlike the other related
            // collections of this class, which pass true.
            this._rbiAnalysis = new RelatedEntityCollection<Analysis>(this,
                "MIR_HSDEGMEC", false);
        }

        /// <summary>
        /// Gets or sets the <see cref="Beldavia.RBI.Common.UnmitigatedRiskAssessment">UnmitigatedRiskAssessments</see> objects that are
        /// associated with this <see cref="Beldavia.RBI.Common.DegradationMechanism">DegradationMechanism</see> object.
        /// </summary>
        public RelatedEntityCollection<UnmitigatedRiskAssessment> UnmitigatedRiskAssessments
        {
            get
            {
                if (_unmitigatedRiskAssessment == null)
                {
                    _unmitigatedRiskAssessment = new RelatedEntityCollection<UnmitigatedRiskAssessment>(this,
                        "MIR_HSUNMTR", true);
                }

                return _unmitigatedRiskAssessment;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Beldavia.RBI.Common.MitigatedRiskAssessment">MitigatedRiskAssessments</see> objects that are
        /// associated with this <see cref="Beldavia.RBI.Common.DegradationMechanism">DegradationMechanism</see> object.
        /// </summary>
        public RelatedEntityCollection<MitigatedRiskAssessment> MitigatedRiskAssessments
        {
            get
            {
                if (_mitigatedRiskAssessment == null)
                {
                    _mitigatedRiskAssessment = new RelatedEntityCollection<MitigatedRiskAssessment>(this,
                        "MIR_ISMITIG", true);
                }

                return _mitigatedRiskAssessment;
            }
        }

        /// <summary>
        /// Loads the UnmitigatedRiskAssessment related entity collection for this DegradationMechanism
        /// </summary>
        public void LoadUnmitigatedRiskAssessment()
        {
            RelationshipFamily relationship = (RelationshipFamily)Reader.RelationshipFamilies.FindItem("MIR_HSUNMTR");

            // Relationships are loaded before the collection is recreated, so DeleteAllAssessments
            // sees any assessment already stored for this mechanism.
            base.Entity.LoadFamilyRelationships(relationship, true);

            this._unmitigatedRiskAssessment = new RelatedEntityCollection<UnmitigatedRiskAssessment>(this,
                        "MIR_HSUNMTR", true);
        }

        /// <summary>
        /// Loads the MitigatedRiskAssessment related entity collection for this DegradationMechanism
        /// </summary>
        public void LoadMitigatedRiskAssessment()
        {
            RelationshipFamily relationship = (RelationshipFamily)Reader.RelationshipFamilies.FindItem("MIR_ISMITIG");

            base.Entity.LoadFamilyRelationships(relationship, true);
            this._mitigatedRiskAssessment = new RelatedEntityCollection<MitigatedRiskAssessment>(this,
                        "MIR_ISMITIG", true);
        }

        /// <summary>
        /// Creates an unmitigated asset strategy risk assessment using the definition of specified risk matrix.
        /// Unmitigated Asset Strategy Risk Assessments define how to evaluate the risk of a strategy if no steps
        /// have been taken to mitigate the risk. Calling this method "Unmitigated Risk Assessment" associates the 
        /// assessment to the current unmitigated asset strategy entity.
        /// </summary>
        /// <param name="matrix">The risk matrix that will be used to create the assessment.</param>
        /// <returns>The unmitigated risk assessment that was created.</returns>
        public UnmitigatedRiskAssessment CreateUnMitigatedRiskAssessment(Beldavia.Common.RiskManagement.Client.RiskMatrix matrix)
        {
            // The assessment is created in this entity's session from the given matrix, using the
            // risk assessment family and its rank, financial risk and driving-risk fields.
            RiskAssessment assessment = RiskAssessment.CreateNew(Entity.Session,
                "MI_RISKASSE", "MI_RISKASSE_RANK_N", "MI_RISKASSE_FINAN_RISK_N", "MI_RISKASSE_DRIV_RISK_RANK_N",
                "MI_RISKASSE_DRIV_RISK_CATEG_C", "MI_RISKASSE_DRIV_RISK_ALIAS_C", matrix);

            // The created assessment is rewrapped as an UnmitigatedRiskAssessment over the same
            // entity, so the returned object and the one added to the collection share that
            // entity.
            UnmitigatedRiskAssessment unMitigatedAssessment = EntityWrapper.WrapEntity<UnmitigatedRiskAssessment>(((WrappedEntity)assessment).Entity);
            // This adds to the collection without checking for an existing assessment, so calling
            // it twice relates two unmitigated assessments to the mechanism.
            this.UnmitigatedRiskAssessments.Add(unMitigatedAssessment);
            return unMitigatedAssessment;
        }

        /// <summary>
        /// Deletes the specified Degradation Mechanism and all its children
        /// </summary>
        public void Delete()
        {
            Updater updater = new Updater(this.Entity.ApplicationUser);
            try
            {

                DeleteAllAssessments(updater);


                // The mechanism is marked and queued only after its assessments and their risks,
                // so the updater receives the children first and this entity last in the same
                // batch.
                this.Entity.MarkForDelete(EntityDeleteAction.Cascade);
                updater.Add(this.Entity);
            }
            catch (Exception exception)
            {
                // The original exception is rewrapped with its message only, so callers see a
                // BeldaviaException whatever the underlying failure was.
                throw new BeldaviaException(exception.Message);
            }
            finally
            {
                // Update runs in the finally block, so it is called even when marking fails;
                // anything already added to the updater before the failure is still submitted, and
                // the rethrown exception then surfaces only after that attempt.
                updater.Update();
            }
        }

        /// <summary>
        /// Both assessment relationships are reloaded here before reading them, so the check for an
        /// assessment reflects the stored relationships rather than a collection cached earlier.
        /// Nothing is saved here; every risk and assessment is only marked and added to the
        /// caller's updater, which must call Update afterwards.
        /// </summary>
        public void DeleteAllAssessments(Updater updater)
        {
            //Delete Unmitigated Assessment AND RISKS
            this.LoadUnmitigatedRiskAssessment();
            // When no unmitigated assessment is related, this block is skipped and nothing is
            // queued for it. Only the first entry is used, matching the rule that a mechanism
            // holds at most one unmitigated assessment.
            if (this.UnmitigatedRiskAssessments.Count > 0)
            {
                RiskAssessment unMitigatedRiskAssessment = RiskAssessment.LoadExisting(this.UnmitigatedRiskAssessments[0].Entity,
                    "MI_RISKASSE_RANK_N", "MI_RISKASSE_FINAN_RISK_N", "MI_RISKASSE_DRIV_RISK_RANK_N", "MI_RISKASSE_DRIV_RISK_CATEG_C");

                // Each risk is marked and queued before its owning assessment, so the batch lists
                // the risks ahead of the assessment that holds them.
                foreach (Risk unMitigatedRisk in unMitigatedRiskAssessment.Risks)
                {
                    unMitigatedRisk.Entity.MarkForDelete(EntityDeleteAction.Cascade);
                    updater.Add(unMitigatedRisk.Entity);
                }
                unMitigatedRiskAssessment.Entity.MarkForDelete(EntityDeleteAction.Cascade);
                updater.Add(unMitigatedRiskAssessment.Entity);
            }
            //Delete Mitigated Assessment AND RISKS
            this.LoadMitigatedRiskAssessment();
            // As with the unmitigated side, an empty collection queues nothing, and only the first
            // mitigated assessment is taken.
            if (this.MitigatedRiskAssessments.Count > 0)
            {
                RiskAssessment mitigatedRiskAssessment = RiskAssessment.LoadExisting(this.MitigatedRiskAssessments[0].Entity,
                    "MI_RISKASSE_RANK_N", "MI_RISKASSE_FINAN_RISK_N", "MI_RISKASSE_DRIV_RISK_RANK_N", "MI_RISKASSE_DRIV_RISK_CATEG_C");

                foreach (Risk mitigatedRisk in mitigatedRiskAssessment.Risks)
                {
                    mitigatedRisk.Entity.MarkForDelete(EntityDeleteAction.Cascade);
                    updater.Add(mitigatedRisk.Entity);
                }
                mitigatedRiskAssessment.Entity.MarkForDelete(EntityDeleteAction.Cascade);
                updater.Add(mitigatedRiskAssessment.Entity);
            }
        }

        #endregion FullyWrappedRelationships
    }
}
