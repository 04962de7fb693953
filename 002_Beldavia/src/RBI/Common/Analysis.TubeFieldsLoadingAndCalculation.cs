using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Beldavia.Common.FtFp.Client;
using Beldavia.Common.RiskManagement.Client;
using Beldavia.Core.Configuration;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals.CustomExceptions;
using Beldavia.Core.Internals.MessageManagement;
using Beldavia.Core.Metadata;
using Beldavia.Core.Internals;

namespace Beldavia.RBI.Common
{
    public partial class Analysis : EntityWrapper
    {
        #region Properties

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_INSP_INTVL_N</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_INSP_INTVL_N")]
        public double TubeInspectionInterval
        {
            get { return this.GetNumericValueUseDefault("MI_CRITANAL_TB_INSP_INTVL_N"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_INSP_INTVL_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_LEAK_DIRECT_C</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_LEAK_DIRECT_C")]
        public string TubeLeakDirection
        {
            get { return this.GetStringValue("MI_CRITANAL_TB_LEAK_DIRECT_C"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_LEAK_DIRECT_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_LST_PROD_VAL_N</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_LST_PROD_VAL_N")]
        public double TubeLostProductValue
        {
            get { return this.GetNumericValueUseDefault("MI_CRITANAL_TB_LST_PROD_VAL_N"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_LST_PROD_VAL_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_LST_PROD_CAT_C</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_LST_PROD_CAT_C")]
        public string TubeLostProductionCat
        {
            get { return this.GetStringValue("MI_CRITANAL_TB_LST_PROD_CAT_C"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_LST_PROD_CAT_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_MX_TX_REL_RTE_N</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_MX_TX_REL_RTE_N")]
        public double TubeMixedToxicReleaseRate
        {
            get { return this.GetNumericValueUseDefault("MI_CRITANAL_TB_MX_TX_REL_RTE_N"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_MX_TX_REL_RTE_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_OP_PRES_CHL_N</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_OP_PRES_CHL_N")]
        public double TubeOperatingPressChannel
        {
            get { return this.GetNumericValueUseDefault("MI_CRITANAL_TB_OP_PRES_CHL_N"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_OP_PRES_CHL_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_OP_PRES_SHL_N</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_OP_PRES_SHL_N")]
        public double TubeOperatingPressureShell
        {
            get { return this.GetNumericValueUseDefault("MI_CRITANAL_TB_OP_PRES_SHL_N"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_OP_PRES_SHL_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_OP_TEMP_CHL_N</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_OP_TEMP_CHL_N")]
        public double TubeOperatingTempChannel
        {
            get { return this.GetNumericValueUseDefault("MI_CRITANAL_TB_OP_TEMP_CHL_N"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_OP_TEMP_CHL_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_OP_TEMP_SHL_N</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_OP_TEMP_SHL_N")]
        public double TubeOperatingTempShell
        {
            get { return this.GetNumericValueUseDefault("MI_CRITANAL_TB_OP_TEMP_SHL_N"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_OP_TEMP_SHL_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_PCT_TOX_CHL_N</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_PCT_TOX_CHL_N")]
        public double TubePercentToxicChannel
        {
            get { return this.GetNumericValueUseDefault("MI_CRITANAL_TB_PCT_TOX_CHL_N"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_PCT_TOX_CHL_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_PCT_TOX_SHL_N</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_PCT_TOX_SHL_N")]
        public double TubePercentToxicShell
        {
            get { return this.GetNumericValueUseDefault("MI_CRITANAL_TB_PCT_TOX_SHL_N"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_PCT_TOX_SHL_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_PROD_LK_CAT_C</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_PROD_LK_CAT_C")]
        public string TubeProductLeakCat
        {
            get { return this.GetStringValue("MI_CRITANAL_TB_PROD_LK_CAT_C"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_PROD_LK_CAT_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_PROD_UNT_VAL_N</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_PROD_UNT_VAL_N")]
        public double TubeProductUnitValue
        {
            get { return this.GetNumericValueUseDefault("MI_CRITANAL_TB_PROD_UNT_VAL_N"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_PROD_UNT_VAL_N"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_REP_FLD_CHL_C</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_REP_FLD_CHL_C")]
        public string TubeRepFluidChannel
        {
            get { return this.GetStringValue("MI_CRITANAL_TB_REP_FLD_CHL_C"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_REP_FLD_CHL_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_REP_FLD_SHL_C</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_REP_FLD_SHL_C")]
        public string TubeRepFluidShell
        {
            get { return this.GetStringValue("MI_CRITANAL_TB_REP_FLD_SHL_C"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_REP_FLD_SHL_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_TX_CONSQ_CAT_C</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_TX_CONSQ_CAT_C")]
        public string TubeToxicConseqCat
        {
            get { return this.GetStringValue("MI_CRITANAL_TB_TX_CONSQ_CAT_C"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_TX_CONSQ_CAT_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_TOX_FLD_CHL_C</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_TOX_FLD_CHL_C")]
        public string TubeToxicFluidChannel
        {
            get { return this.GetStringValue("MI_CRITANAL_TB_TOX_FLD_CHL_C"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_TOX_FLD_CHL_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_TOX_FLD_SHL_C</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_TOX_FLD_SHL_C")]
        public string TubeToxicFluidShell
        {
            get { return this.GetStringValue("MI_CRITANAL_TB_TOX_FLD_SHL_C"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_TOX_FLD_SHL_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_TX_LK_RTE_CAT_C</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_TX_LK_RTE_CAT_C")]
        public string TubeToxicLeakRateCat
        {
            get { return this.GetStringValue("MI_CRITANAL_TB_TX_LK_RTE_CAT_C"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_TX_LK_RTE_CAT_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_TOX_LEAK_TYPE_C</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_TOX_LEAK_TYPE_C")]
        public string TubeToxicLeakType
        {
            get { return this.GetStringValue("MI_CRITANAL_TB_TOX_LEAK_TYPE_C"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_TOX_LEAK_TYPE_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_TOX_MIX_CHL_F</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_TOX_MIX_CHL_F")]
        public bool TubeToxicMixtureChannel
        {
            get { return this.GetBooleanValueUseDefault("MI_CRITANAL_TB_TOX_MIX_CHL_F"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_TOX_MIX_CHL_F"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TB_TOX_MIX_SHL_F</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_TOX_MIX_SHL_F")]
        public bool TubeToxicMixtureShell
        {
            get { return this.GetBooleanValueUseDefault("MI_CRITANAL_TB_TOX_MIX_SHL_F"); }
            set { this.Entity.Fields["MI_CRITANAL_TB_TOX_MIX_SHL_F"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_TURN_AROUN_DATE_D</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TURN_AROUN_DATE_D")]
        public DateTime? TurnAroundDate
        {
            get { return this.GetDateValue("MI_CRITANAL_TURN_AROUN_DATE_D"); }
            set { this.Entity.Fields["MI_CRITANAL_TURN_AROUN_DATE_D"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the Turnaround ID of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TURNAROUND_ID_C")]
        public string TurnaroundID
        {
            get { return this.GetStringValue("MI_CRITANAL_TURNAROUND_ID_C"); }
            set { this.Entity.Fields["MI_CRITANAL_TURNAROUND_ID_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_MRBIANAL_TYPE_C</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_MRBIANAL_TYPE_C")]
        public string Type
        {
            get { return this.GetStringValue("MI_MRBIANAL_TYPE_C"); }
            set { this.Entity.Fields["MI_MRBIANAL_TYPE_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_EQ_TYPE_C</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_EQ_TYPE_C")]
        public string TypeOfEquipment
        {
            get { return this.GetStringValue("MI_CRITANAL_EQ_TYPE_C"); }
            set { this.Entity.Fields["MI_CRITANAL_EQ_TYPE_C"].Value = value; }
        }

        /// <summary>
        /// Gets or sets the <c>MI_CRITANAL_EQ_UNIT_C</c> field of the underlying entity.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_EQ_UNIT_C")]
        public string Unit
        {
            get { return this.GetStringValue("MI_CRITANAL_EQ_UNIT_C"); }
            set { this.Entity.Fields["MI_CRITANAL_EQ_UNIT_C"].Value = value; }
        }

        [DataFieldProperty("MI_AN_VISUA_ATTRI_TX")]
        public string VisualAttributes
        {
            get { return this.GetStringValue("MI_AN_VISUA_ATTRI_TX"); }
            set { this.Entity.Fields["MI_AN_VISUA_ATTRI_TX"].Value = value; }
        }

        /// <summary>
        /// Gets the <see cref="Analysis">Analyses</see> that are children of this analysis.
        /// </summary>
        public RelatedEntityCollection<Analysis> Analyses
        {
            get
            {
                // Built on first access only. The Load methods replace this collection with one
                // built after fresh data is fetched.
                if (_analyses == null)
                {
                    _analyses = new RelatedEntityCollection<Analysis>(this, "MIR_CHLDRBI", true);
                }

                return _analyses;
            }
        }

        /// <summary>
        /// Gets the <see cref="ConsequenceEvaluation">ConsequenceEvaluations</see> that are related to this <see cref="Analysis"/>.
        /// </summary>
        public RelatedEntityCollection<ConsequenceEvaluation> ConsequenceEvaluations
        {
            get
            {
                if (_criticalityConsequenceEvaluations == null)
                {
                    _criticalityConsequenceEvaluations = new RelatedEntityCollection<ConsequenceEvaluation>(this, "MIR_HSCONEVA", true);
                }

                return _criticalityConsequenceEvaluations;
            }
        }

        /// <summary>
        /// Gets the <see cref="DegradationMechanism">DegradationMechanisms</see> that are related to this <see cref="Analysis"/>.
        /// </summary>
        public RelatedEntityCollection<DegradationMechanism> DegradationMechanisms
        {
            get
            {
                if (_degradationMechanisms == null)
                {
                    _degradationMechanisms = new RelatedEntityCollection<DegradationMechanism>(this, "MIR_HSDEGMEC", true);
                }

                return _degradationMechanisms;
            }
        }

        /// <summary>
        /// Gets the <see cref="DegradationMechanismEvaluation">DegredationMechanismEvalutions</see> that are related to this <see cref="Analysis"/>.
        /// </summary>
        public RelatedEntityCollection<DegradationMechanismEvaluation> DegredationMechanismEvalutions
        {
            get
            {
                if (_degredationMechanismEvaluations == null)
                {
                    _degredationMechanismEvaluations = new RelatedEntityCollection<DegradationMechanismEvaluation>(this, "MIR_HSRBIDME", true);
                }

                return _degredationMechanismEvaluations;
            }
        }

        /// <summary>
        /// Gets the <see cref="Recommendation">Recommendations</see> that are related to this <see cref="Analysis"/>.
        /// </summary>
        public RelatedEntityCollection<Recommendation> Recommendations
        {
            get
            {
                if (_recommendations == null)
                {
                    _recommendations = new RelatedEntityCollection<Recommendation>(this, "MI Has Recommendations", true);
                }

                return _recommendations;
            }
        }

        /// <summary>
        /// Gets the parent <see cref="Analysis"/> of this <see cref="Analysis"/>.
        /// </summary>
        public Analysis ParentAnalysis
        {
            get
            {
                // Loaded on demand. When no parent exists, each access runs the lookup again.
                if (_parentAnalysis == null)
                {
                    LoadParentAnalysis();
                }

                return _parentAnalysis;
            }
        }

        /// <summary>
        /// Gets the <see cref="RiskMatrix"/> associated to this <see cref="Analysis"/>.
        /// </summary>
        public RiskMatrix AnalysisMatrix
        {
            get
            {
                // Loaded on demand from the user's default matrix.
                if (_analysisMatrix == null)
                {
                    LoadAnalysisMatrix();
                }

                return _analysisMatrix;
            }
        }

        /// <summary>
        /// Gets the RBI Global preferences <see cref="GlobalPreferences"/>
        /// </summary>
        public GlobalPreferences RBIGlobalPreferences
        {
            get
            {
                if (_rbiGlobalPreferences == null)
                {
                    // Created once per wrapper from the session user and reused after that.
                    _rbiGlobalPreferences = new GlobalPreferences(this.Entity.Session.User);
                }
                return _rbiGlobalPreferences;
            }
        }

        private MetadataReader Reader
        {
            get
            {
                // Created once per wrapper and used to look up relationship families by ID.
                if (_reader == null)
                {
                    _reader = MetadataReader.CreateInstance(this.Entity.ApplicationUser);
                }

                return _reader;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Loads the AnalysisMatrix Property.
        /// </summary>
        public void LoadAnalysisMatrix()
        {
            // Keeps any matrix already loaded, so calling this again does nothing.
            if (_analysisMatrix == null)
            {
                _analysisMatrix = ReferenceDataReader.GetDefaultMatrix(this.Entity.Session.User);
            }
        }

        /// <summary>
        /// Loads the <see cref="DegradationMechanisms"/> collection.
        /// </summary>
        public void LoadDegradationMechanisms()
        {
            Command command = new Command(this.Entity.ApplicationUser);
            command.Session = this.Entity.Session;
            // The family ID is placed directly into the query text with single quotes doubled. The
            // entity key is passed as a numeric parameter.
            command.CommandText = @"SELECT dm.*, analysis.ENTY_KEY FROM [" + this.Entity.Family.ID.Replace("'", "''") + @"] analysis " +
                                  @"JOIN_SUCC [MI_RBDEMECH] dm ON {MIR_HSDEGMEC} " +
                                  @"WHERE analysis.ENTY_KEY = (? :n)";
            command.Parameters.Add(new CommandParameter(DataType.Numeric, this.Entity.Key));

            // The query runs before the collection is rebuilt, so the new wrapper collection sees
            // the related mechanisms that were just loaded.
            command.Execute(RowsetMode.Scroll);

            _degradationMechanisms = new RelatedEntityCollection<DegradationMechanism>(this, "MIR_HSDEGMEC", true);
        }

        /// <summary>
        /// Loads the <see cref="DegredationMechanismEvalutions"/> collection.
        /// </summary>
        public void LoadDegradationMechanismEvaluations()
        {
            RelationshipFamily relationshipFamily = (RelationshipFamily)Reader.RelationshipFamilies.FindItem("MIR_HSRBIDME");

            // Loads the relationship records into the entity so the collection built next has them
            // available.
            this.Entity.LoadFamilyRelationships(relationshipFamily, true);

            _degredationMechanismEvaluations = new RelatedEntityCollection<DegradationMechanismEvaluation>(this, "MIR_HSRBIDME", true);
        }

        /// <summary>
        /// Loads the <see cref="ConsequenceEvaluations"/> collection.
        /// </summary>
        public void LoadConsequenceEvaluations()
        {
            RelationshipFamily relationshipFamily = (RelationshipFamily)Reader.RelationshipFamilies.FindItem("MIR_HSCONEVA");
            this.Entity.LoadFamilyRelationships(relationshipFamily, true);
            _criticalityConsequenceEvaluations = new RelatedEntityCollection<ConsequenceEvaluation>(this, "MIR_HSCONEVA", true);
        }

        /// <summary>
        /// Loads the <see cref="Analyses"/> collection.
        /// </summary>
        public void LoadChildAnalyses()
        {
            RelationshipFamily relationshipFamily = (RelationshipFamily)Reader.RelationshipFamilies.FindItem("MIR_CHLDRBI");
            this.Entity.LoadFamilyRelationships(relationshipFamily, true);
            _analyses = new RelatedEntityCollection<Analysis>(this, "MIR_CHLDRBI", true);
        }

        /// <summary>
        /// Load the <see cref="ParentAnalysis"/> property.
        /// </summary>
        public void LoadParentAnalysis()
        {
            Command command = new Command(this.Entity.ApplicationUser);
            command.Session = this.Entity.Session;
            // Walks the child relationship backwards, from this analysis as child to its
            // predecessor of the same family.
            command.CommandText = @"SELECT  parentAnalysis.ENTY_KEY " +
                                  @" FROM [" + this.Entity.Family.ID.Replace("'", "''") + @"] childAnalysis " +
                                  @" JOIN_PRED [" + this.Entity.Family.ID.Replace("'", "''") + @"] parentAnalysis ON {MIR_CHLDRBI} " +
                                  @"WHERE childAnalysis.ENTY_KEY = (? :n)";


            EntityHelper entityHelper = new EntityHelper(this.Entity.ApplicationUser);
            DataTable idata = entityHelper.ExecuteQueryForRelationships(command.CommandText, this.Entity.Key);

            // If there is no parent row, the field stays null, so ParentAnalysis queries again on
            // every access.
            if (idata.Rows != null && idata.Rows.Count > 0)
            {
                // Only the first row is used, so a single parent is assumed.
                Entity entity = Entity.ExistingEntity(this.Entity.Session, Convert.ToInt64(idata.Rows[0][0]));
                _parentAnalysis = WrapEntity<Analysis>(entity);
            }

        }

        /// <summary>
        /// Load the <see cref="Recommendations"/> collection.
        /// </summary>
        public void LoadRecommendations()
        {

            Command command = new Command(this.Entity.ApplicationUser);
            command.Session = this.Entity.Session;
            // Loads the recommendations joined to this analysis before the collection below is
            // rebuilt over them.
            command.CommandText = @"SELECT rbiRecommendation.*,  Analysis.ENTY_KEY " +
                                  @" FROM [" + this.Entity.Family.ID.Replace("'", "''") + @"] Analysis " +
                                  @" JOIN_SUCC [MI_RBIRECOM] rbiRecommendation ON {MI Has Recommendations} " +
                                  @"WHERE Analysis.ENTY_KEY = (? :n)";
            command.Parameters.Add(new CommandParameter(DataType.Numeric, this.Entity.Key));

            command.Execute(RowsetMode.Scroll);

            _recommendations = new RelatedEntityCollection<Recommendation>(this, "MI Has Recommendations", true);
        }

        /// <summary>
        /// Loads the <see cref="DegradationMechanisms"/>, <see cref="DegredationMechanismEvalutions"/>, <see cref="ConsequenceEvaluations"/> and <see cref="Analyses"/> collections.
        /// </summary>
        public void LoadEverything()
        {
            // Recommendations are not part of this load. Call LoadRecommendations separately when
            // they are needed.
            this.LoadDegradationMechanisms();
            this.LoadDegradationMechanismEvaluations();
            this.LoadConsequenceEvaluations();
            this.LoadChildAnalyses();
        }



        /// <summary>
        /// Archives the analysis by Re-Setting its status to reflect as an Archived Analysis.
        /// </summary>
        public void ArchiveAnalysis()
        {
            // Analyses that are created, already archived, rejected or reserved as what-if keep
            // their state. Any other state is moved to archived.
            if (this.Entity.Fields["MI_SM_STATE_ID_C"].Value.ToString() != "MI_CREATED" &&
                this.Entity.Fields["MI_SM_STATE_ID_C"].Value.ToString() != "MI_ARCHIVED" &&
                this.Entity.Fields["MI_SM_STATE_ID_C"].Value.ToString() != "MI_REJECTED" &&
                this.Entity.Fields["MI_SM_STATE_ID_C"].Value.ToString() != "MI_RESERVED_WHATIF")
            {
                this.Entity.Fields["MI_SM_STATE_ID_C"].Value = "MI_ARCHIVED";
                // Saves the new state, then reloads so the wrapper reflects any changes made on
                // the server during the update.
                this.Entity.Update();
                this.Entity.ReloadEntityIfChanged();
            }
        }

        /// <summary>
        /// Creates a copy of the analysis through the copy handler configured for its family.
        /// </summary>
        /// <returns>Returns the copied analysis object</returns>
        public Analysis CopyAnalysis(List<DegradationMechanism> selectedDM, RBIComponent rbiComponent)
        {
            // The copy handler fills slot 1 of the parameter array with the new analysis;
            // returnVal is only a placeholder there and is read back after the call.
            Analysis returnVal = null;
            // The order of the array is part of the contract with the handler: this analysis, the
            // result slot, the selected mechanisms, then the component.
            Object[] parameters = new Object[]{this, returnVal, selectedDM, rbiComponent};

            // The handler is looked up by the family ID of this analysis, so each family can
            // supply its own copy behaviour while sharing the same call shape.
            Utilities.InvokeMethod("CopyAnalysis", "GetCopyAnalysis", this.Entity.Family.ID, "Copy", parameters, this.Entity.ApplicationUser);
            
            // Reads the copy back from the array, because the handler reports its result through
            // that slot and not through a return value. The result is null if the handler leaves
            // the slot unset.
            returnVal = (Analysis) parameters[1];

            return returnVal;
        }
        /// <summary>
        /// Deletes the associated analysis entities and its children
        /// </summary>
        public void Delete()
        {
            try
            {
                Updater updater = new Updater(this.Entity.ApplicationUser);
                // Everything is loaded first so that the mechanism collections hold every related
                // record before any of them are marked for deletion.
                this.LoadEverything();

                // Assessments under each mechanism are removed only when risk assessment is
                // enabled in the global preferences.
                if (this.RBIGlobalPreferences.RiskAssessmentEnabled)
                {
                    if (this.DegradationMechanisms.Count > 0)
                    {
                        for (int i = 0; i < this.DegradationMechanisms.Count; i++)
                        {
                            this.DegradationMechanisms[i].DeleteAllAssessments(updater);
                        }
                    }
                }

                // Recommendations hang off each mechanism and are removed only when risk
                // mitigation is enabled. They are queued before the mechanisms themselves.
                if (this.RBIGlobalPreferences.RiskMitigationEnabled)
                {
                    for (int i = 0; i < this.DegradationMechanisms.Count; i++)
                    {
                        this.DegradationMechanisms[i].LoadRecommendations();

                        for (int j = 0; j < this.DegradationMechanisms[i].Recommendations.Count; j++)
                        {
                            this.DegradationMechanisms[i].Recommendations[j].Entity.MarkForDelete();
                            updater.Add(this.DegradationMechanisms[i].Recommendations[j].Entity);
                        }
                    }
                }

                // Mechanisms are queued after their dependents and before the analysis. All marks
                // are sent together by the single Update call below.
                for (int i = 0; i < this.DegradationMechanisms.Count; i++)
                {
                    this.DegradationMechanisms[i].Entity.MarkForDelete();
                    updater.Add(this.DegradationMechanisms[i].Entity);
                }

                this.Entity.MarkForDelete();
                updater.Add(this.Entity);

                // Nothing is written until this call, so a failure while queuing leaves the stored
                // data untouched.
                updater.Update();
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a BeldaviaException that carries only the message.
                // The original exception type and stack trace are lost.
                throw new BeldaviaException(ex.Message);
            }
        }
        /// <summary>
        /// Progress Bar Updater.
        /// </summary>
        public delegate void UpdateProgressHandler(int progress);
        /// <summary>
        /// Calculate Method, ProgressBar Values.
        /// </summary>
        public event UpdateProgressHandler UpdateProgress;

        private void ProgressBarUpdate(int progress)
        {
            // Raised only when a handler is attached. Otherwise progress values are dropped.
            if (UpdateProgress != null)
            {
                UpdateProgress(progress);
            }
        }

        /// <summary>
        /// Returns the Messages happening in Engine.
        /// </summary>
        /// <param name="message">The Message in Display.</param>
        public delegate void CalculationMessageShown(string message);
        /// <summary>
        /// Returns the Messages shown event.
        /// </summary>
        public event CalculationMessageShown CalcMessageShown;
        private void ShowMessage(string message)
        {
            // Raised only when a handler is attached. Otherwise messages are dropped.
            if (CalcMessageShown != null)
            {
                CalcMessageShown(message);
            }
        }

        /// <summary>
        /// Calculate Method, if ProgressBarCustomization is set to true then the ProgressBar updates with its values.
        /// </summary>
        /// <param name="ProgressBarCustomization">The Progress Bar values are updated as per ProgressBarCustomization.</param>
        public void Calculate(Boolean ProgressBarCustomization)
        {
            // The error flag is cleared at the start of each run, so it only reflects failures
            // from this run. Each failing step sets it without stopping the others.
            this._calculationInErrorState = false;
            this.LoadEverything();
            // Progress values run 1, 3, 8 and 10 across the four stages, which gives the damage
            // stage the largest share of the bar.
            if (ProgressBarCustomization)
                this.ProgressBarUpdate(1);
            // Consequence evaluations are calculated before damage evaluations, and roll-up comes
            // last, so each stage works on the results of the one before it.
            this.CalculateConsequenceEvaluation();
            if (ProgressBarCustomization)
                this.ProgressBarUpdate(3);
            this.CalculateDamageEvaluation();
            if (ProgressBarCustomization)
                this.ProgressBarUpdate(8);
            this.RollUp();
            if (ProgressBarCustomization)
                this.ProgressBarUpdate(10);
        }
        /// <summary>
        /// Calculate Method.
        /// </summary>
        public void Calculate()
        {
            // Runs the full calculation without reporting progress.
            this.Calculate(false);
        }

        /// <summary>
        /// Calculates data for both Consequence Analysis and Simple Consequence Analysis.
        /// </summary>
        public void CalculateConsequenceEvaluation()
        {
            // A failure in one evaluation is reported and flagged but does not stop the loop, so
            // the remaining evaluations are still calculated.
            for (int i = 0; i < this.ConsequenceEvaluations.Count; i++)
            {
                Boolean calculationSuccess = true;

                try
                {
                    this.ShowMessage(Beldavia.RBI.Common.Properties.Resources.CALCULATING + "   " + this.ConsequenceEvaluations[i].Entity.Family.ID + ": " + this.ConsequenceEvaluations[i].Entity.ID);
                    this.ConsequenceEvaluations[i].Calculate(this);
                }
                catch (Exception e)
                {
                    this.ShowMessage(Beldavia.RBI.Common.Properties.Resources.CALCULATION_FAILED + "   " + e.Message);
                    calculationSuccess = false;
                    this._calculationInErrorState = true;
                }

                if (calculationSuccess)
                {
                    this.ShowMessage("..." + Beldavia.RBI.Common.Properties.Resources.SUCCESS);
                }
            }
            // Reloads after all evaluations, since their calculations may change fields of this
            // analysis.
            this.Entity.ReloadEntityIfChanged();
        }

        /// <summary>
        /// Calculates data for both Damage Analysis and Simple Damage Analysis.
        /// </summary>
        public void CalculateDamageEvaluation()
        {
            // Damage evaluations are calculated before the mechanism roll-ups below, because each
            // mechanism rolls up the results of its evaluations.
            for (int i = 0; i < this.DegredationMechanismEvalutions.Count; i++)
            {
                Boolean calculationSuccess = true;

                try
                {
                    this.ShowMessage(Beldavia.RBI.Common.Properties.Resources.CALCULATING + "   " + this.DegredationMechanismEvalutions[i].Entity.Family.ID + ": " + this.DegredationMechanismEvalutions[i].Entity.ID);
                    this.DegredationMechanismEvalutions[i].Calculate(this);
                }
                catch (Exception e)
                {
                    this.ShowMessage(Beldavia.RBI.Common.Properties.Resources.CALCULATION_FAILED + "   " + e.Message);
                    calculationSuccess = false;
                    this._calculationInErrorState = true;
                }

                if (calculationSuccess)
                {
                    this.ShowMessage("..." + Beldavia.RBI.Common.Properties.Resources.SUCCESS);
                }
            }

            // Each mechanism is rolled up on its own, and a failure is only reported and flagged,
            // as in the loop above.
            for (int i = 0; i < this.DegradationMechanisms.Count; i++)
            {
                Boolean calculationSuccess = true;

                try
                {
                    this.ShowMessage(Beldavia.RBI.Common.Properties.Resources.ROLLUP + "   " + this.DegradationMechanisms[i].Entity.Family.ID + ": " + this.DegradationMechanisms[i].Entity.ID);
                    this.DegradationMechanisms[i].Rollup(this);
                }
                catch (Exception e)
                {
                    this.ShowMessage(Beldavia.RBI.Common.Properties.Resources.ROLLUP_FAILED + "   " + e.Message);
                    calculationSuccess = false;
                    this._calculationInErrorState = true;
                }

                if (calculationSuccess)
                {
                    this.ShowMessage("..." + Beldavia.RBI.Common.Properties.Resources.SUCCESS);
                }
            }
        }

        #endregion Methods
    }
}
