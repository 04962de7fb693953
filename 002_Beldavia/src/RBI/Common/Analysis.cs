using System;
using System.Collections.Generic;
using Beldavia.Common.RiskManagement.Client;
using Beldavia.Common.Utility;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Metadata;
using Beldavia.Core.SystemDataCollection;

namespace Beldavia.RBI.Common
{
    /// <summary>
    /// This class was implemented based on the Analysis Entity Definition document V 2.0.
    /// </summary>
    public partial class Analysis : EntityWrapper
    {
        /// <summary>
        /// These related collections and cached objects are per-instance state held beside the
        /// wrapped entity. The property accessors below never touch them; every accessor goes
        /// straight to Entity.Fields.
        /// </summary>
        private RelatedEntityCollection<Analysis> _analyses;
        private RelatedEntityCollection<ConsequenceEvaluation> _criticalityConsequenceEvaluations;
        private RelatedEntityCollection<DegradationMechanism> _degradationMechanisms;
        private RelatedEntityCollection<DegradationMechanismEvaluation> _degredationMechanismEvaluations;
        private RelatedEntityCollection<Recommendation> _recommendations;
        private Analysis _parentAnalysis;
        private MetadataReader _reader;
        private RiskMatrix _analysisMatrix;
        private GlobalPreferences _rbiGlobalPreferences;
        private RelatedEntityCollection<RBIComponent> _rbicomponent;
        /// <summary>
        /// Per-instance flag. None of the field accessors in this file read or reset it.
        /// </summary>
        private bool _calculationInErrorState;
        /// <summary>
        /// Callback fields for progress and message notification. They are stored per wrapper
        /// instance, so two wrappers over the same record do not share handlers.
        /// </summary>
        private UpdateProgressHandler _updateProgressHandler;
        private CalculationMessageShown _calculationMessageShownHandler;

        ///<summary>Allowable Internal Temperature, Degrees Fahrenheit</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_FLD_AIT_N")]
        public double AIT
        {
            // The return type is a plain double, so an empty field comes back as the helper's
            // default. A caller cannot tell an unset temperature from one stored as that default.
            // Keep the field name identical to the one in the attribute above and in the setter,
            // or reads and writes will go to different fields.
            get { return GetNumericValueUseDefault("MI_CRITANAL_FLD_AIT_N"); }
            // The setter writes straight through the Fields indexer with no range check. Whatever
            // double is passed, including negative or NaN, is stored as given.
            set { Entity.Fields["MI_CRITANAL_FLD_AIT_N"].Value = value; }
        }

        ///<summary>A value assigned to the Allowable Stress attribute SHALL be assigned manually by the user or, alternatively,
        ///be calculated using Microsoft Excel; else, the user SHALL specify a value that is available in the CO2002AllowableStresses node of ML114F1130.
        ///For purposes of validation, CO2002E2T1TableE1.2PublicFig1.2AllowableStresses.docx SHALL be used to determine an initial calculated reference value for an Allowable Stress.
        ///It SHALL be possible to override this calculated Allowable Stress based on the results of a code verification.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_MTL_ALLOW_STRESS_N")]
        public double AllowableStress
        {
            // A stored value of zero and an empty field look the same to callers. Check
            // AllowableStressOverride before treating zero as a user-entered stress.
            get { return GetNumericValueUseDefault("MI_CRITANAL_MTL_ALLOW_STRESS_N"); }
            // The setter does not look at AllowableStressOverride. Any "edit only when overridden"
            // rule has to be enforced by the caller, not here.
            set { Entity.Fields["MI_CRITANAL_MTL_ALLOW_STRESS_N"].Value = value; }
        }

        /// <summary>
        /// The system SHALL default the value of the Allowable Stress Overriden attribute to False.
        /// When a user registers a new Analysis Entity, the system SHALL enable the user to specify a value for the Allowable Stress Overriden attribute.
        /// When the value of the Allowable Stress Overriden attribute is set to True, the system SHALL expose the Allowable Stress attribute for manual editing and value entry.
        /// The system SHALL NOT permit a user to manually edit the Allowable Stress attribute when the value of the Allowable Stress Overriden attribute is set to False.
        /// When a user edits the Analysis Entity using the Analysis Builder wizard, the system SHALL specify whether a calculated value for Allowable Stress MUST be recalculated and SHALL NOT
        /// preserve the value of the Allowable Stress attribute.
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_MTL_A_STRESS_OVR_F")]
        public bool AllowableStressOverride
        {
            // The getter returns a non-nullable bool, so an empty flag reads as the helper's
            // default. The flag therefore has only two states for callers, never "not set".
            get { return GetBooleanValueUseDefault("MI_CRITANAL_MTL_A_STRESS_OVR_F"); }
            // This always writes true or false. The field can never be put back into an empty
            // state through this property.
            set { Entity.Fields["MI_CRITANAL_MTL_A_STRESS_OVR_F"].Value = value; }
        }

        ///<summary>When a user edits the Analysis Entity using the Analysis Entity Builder wizard, the system, by default, SHALL populate the value of the Analysis End Date attribute based on a user-defined global preference on the RBIGlobalPreferenceSetEntity.
        ///Date that an analysis encompasses, used for recordkeeping purposes and does not impact risk calculations. This value can be either the anticipated end date of a future analysis or the end date of a completed analysis.
        ///When a user registers an analysis of the Multi-Component Equipment Analysis type, system: (a) assigns the MULTICOMPONENT_END_DATE_MAX constant as the value for the Analysis End Date field; (b) disables the Analysis End Date field on the General page of the Analysis Entity Builder wizard.</summary>
        [DataFieldPropertyAttribute("MI_AN_ANALY_END_DATE_DT")]
        public DateTime? AnalysisEndDate
        {
            // A null result means the field holds no date. Callers doing date arithmetic with
            // AnalysisStartDate must handle null on either side.
            get { return GetDateValue("MI_AN_ANALY_END_DATE_DT"); }
            // Assigning null clears the stored end date rather than leaving the old value in
            // place.
            set { Entity.Fields["MI_AN_ANALY_END_DATE_DT"].Value = value; }
        }

        ///<summary>User-defined GUID that can identify an Analysis Entity.
        ///When a user validates an Asset as part of defining a Criticality Analysis, the system SHALL insert the value of the attribute in this field into this Analysis ID attribute.
        ///For a Multi-Component or Multi-Equipment Analysis, this attribute is also inserted as a Multi-Component Analysis Hierarchy record or a Multi-Equipment Analysis Hierarchy Relationship record.</summary>
        [DataFieldPropertyAttribute("MI_AN_ANALY_ID_CHR")]
        public string AnalysisID
        {
            // String reads have no default helper, unlike the numeric and boolean getters. Callers
            // should expect whatever GetStringValue yields for an empty field, including a
            // possible null.
            get { return GetStringValue("MI_AN_ANALY_ID_CHR"); }
            set { Entity.Fields["MI_AN_ANALY_ID_CHR"].Value = value; }
        }

        ///<summary>For convenience, attribute pre-populated by Beldavia framework for all entities:
        ///Lifecycle's current record state (e.g. Active, Inactive, etc.)</summary>
        [DataFieldPropertyAttribute("MI_MRBIANAL_ANLY_RECOR_STATE_C")]
        public string AnalysisRecordState
        {
            get { return GetStringValue("MI_MRBIANAL_ANLY_RECOR_STATE_C"); }
            set { Entity.Fields["MI_MRBIANAL_ANLY_RECOR_STATE_C"].Value = value; }
        }

        ///<summary>When a user edits the Analysis Entity using the Analysis Entity Builder wizard, the system, by default, SHALL populate the value of the Analysis Start Date attribute based on a user-defined global preference on the RBIGlobalPreferenceSetEntity.
        ///Date that an analysis begins and extends to the Analysis End Date attribute. The Analysis Start Date is the current date for active analyses.</summary>
        [DataFieldPropertyAttribute("MI_AN_ANALY_START_DATE_DT")]
        public DateTime? AnalysisStartDate
        {
            // Nullable like the end date. Nothing here checks that the start is on or before
            // AnalysisEndDate, so any ordering rule belongs to the caller.
            get { return GetDateValue("MI_AN_ANALY_START_DATE_DT"); }
            set { Entity.Fields["MI_AN_ANALY_START_DATE_DT"].Value = value; }
        }

        ///<summary>User-defined attribute description of Analysis Entity.
        ///Can only be specified manually or by import; else, for at most two of three possible combinations of user-specified analysis characteristics,
        ///the system SHALL default values derived from the Analysis type (“T”), application (“A”), or methodology (“M”).
        ///For example, providing a task analysis of the “T” analysis type with portable items of “A”, the system SHALL default the value of the Analysis State “AToFailureRateTable”.</summary>
        [DataFieldPropertyAttribute("MI_AN_ANALY_STATE_CHR")]
        public string AnalysisState
        {
            get { return GetStringValue("MI_AN_ANALY_STATE_CHR"); }
            set { Entity.Fields["MI_AN_ANALY_STATE_CHR"].Value = value; }
        }

        ///<summary>User-defined attribute description of Analysis Entity. Specifies the analysis to RBI Core.
        ///When a user edits the Analysis Entity using the Analysis Entity Builder wizard, the system, by default, SHALL populate the value of
        ///the Analysis type attribute based on either the value of the Asset type attribute associated with the Analysis Entity
        ///or a user-defined constant on the RBIGlobalPreferenceSetEntity.</summary>
        [DataFieldPropertyAttribute("MI_AN_ANALY_TYPE_CHR")]
        public string AnalysisType
        {
            get { return GetStringValue("MI_AN_ANALY_TYPE_CHR"); }
            set { Entity.Fields["MI_AN_ANALY_TYPE_CHR"].Value = value; }
        }

        /// <summary>Environment Category: {(A) Humid; (B-) Light Condensation; (B) Heavy Condensation; (D+)World Tropic; (C) Outdoor or Industrial; (D) Extreme Tropical}</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_AREA_HUMID_C")]
        public string AreaHumidity
        {
            get { return GetStringValue("MI_CRITANAL_EXT_AREA_HUMID_C"); }
            set { Entity.Fields["MI_CRITANAL_EXT_AREA_HUMID_C"].Value = value; }
        }

        /// <summary>When a user registers a new Analysis Entity, initialized based on choice made for the Area Humidity attribute (Area Humidity is a classification of yearly or daily atmospheric conditions).
        /// When a user edits the Analysis Entity using the Analysis Entity Builder wizard, the system SHALL NOT preserve the value of the Area Humidity Factor attribute and SHALL recalculate this value based on the value of the Area Humidity attribute.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_AREA_HUMID_FACT_N")]
        public double AreaHumidityFactor
        {
            // This factor is stored on its own and is not derived from AreaHumidity inside this
            // class. Changing AreaHumidity leaves the stored factor as it was until something else
            // recalculates it.
            get { return GetNumericValueUseDefault("MI_CRITANAL_AREA_HUMID_FACT_N"); }
            // Stored exactly as passed, with no link back to the AreaHumidity code.
            set { Entity.Fields["MI_CRITANAL_AREA_HUMID_FACT_N"].Value = value; }
        }

        ///<summary>Not to be confused with Analytical Beta value used to determine relative safety of asset.
        ///Failure rate for an industry data table in a corrosion prediction model. It is the mean time between failures (MTBF) in hours not corrected for erratic failure rates.
        ///When a user registers a new Analysis Entity, the system SHALL initialize the Beta attribute using the value of the Failure Rate attribute.
        ///When a user edits the Analysis Entity using the Analysis Entity Builder wizard, the system SHALL NOT preserve the value of the Beta attribute and SHALL recalculate this value.
        ///The user SHALL be allowed to provide input for Beta as this value is an assumption that is used by the RBI Calculation Engine. No algorithm is used to calculate the Beta value.</summary>
        [DataFieldPropertyAttribute("MI_MRBIANAL_BETA_N")]
        public double Beta
        {
            // A plain stored number. No calculation happens in this accessor, so the value
            // reflects only the last assignment.
            get { return GetNumericValueUseDefault("MI_MRBIANAL_BETA_N"); }
            set { Entity.Fields["MI_MRBIANAL_BETA_N"].Value = value; }
        }

        ///<summary>Starting Temperature for 80% distilled, Degrees Fahrenheit</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_FLD_BOIL_PT_N")]
        public double BoilPt
        {
            // Numeric fluid property read with a default. Zero and "not entered" cannot be told
            // apart by callers.
            get { return GetNumericValueUseDefault("MI_CRITANAL_FLD_BOIL_PT_N"); }
            set { Entity.Fields["MI_CRITANAL_FLD_BOIL_PT_N"].Value = value; }
        }

        ///<summary>Yes/no field, Fluid more bouyant than water? {Y(Yes);N(No)}";</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_FLD_BOUYANCY_C")]
        public string Bouyancy
        {
            // Held as free text, not a bool. A comparison must match the stored code exactly,
            // including case.
            get { return GetStringValue("MI_CRITANAL_FLD_BOUYANCY_C"); }
            set { Entity.Fields["MI_CRITANAL_FLD_BOUYANCY_C"].Value = value; }
        }

        ///<summary>When a user edits the Analysis Entity using the Analysis Entity Builder wizard, the system SHALL automatically populate the value of the Calculated Date attribute
        ///using the Current timestamp UTC function; else, when a user edits the Analysis Entity using the Edit action in the Watch List module, the system SHALL NOT populate the value of this Calculated Date attribute.</summary>
        [DataFieldPropertyAttribute("MI_AN_CALC_DT")]
        public DateTime? CalculatedDate
        {
            // The value is only stored here. Nothing in this property stamps the current time, so
            // the caller must assign it when a calculation runs.
            get { return GetDateValue("MI_AN_CALC_DT"); }
            set { Entity.Fields["MI_AN_CALC_DT"].Value = value; }
        }

        ///<summary>Where asset only has inlets and outlets, factor is 0: “NOT APPLICABLE”; uses throughput of up to 21 for Simple(S); 21 and 80 exclusive, for Medium(M); Complex(C) is anything greater or equal to 80.";</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_CIRC_COMP_FACT_N")]
        public double CircuitComplexity
        {
            // The stored number is returned as is. The Simple, Medium and Complex banding in the
            // summary is not applied by this accessor.
            get { return GetNumericValueUseDefault("MI_CRITANAL_CIRC_COMP_FACT_N"); }
            set { Entity.Fields["MI_CRITANAL_CIRC_COMP_FACT_N"].Value = value; }
        }

        ///<summary>Circuit Name from which the process stream originates in simulator or Simulator Unit Name.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_CIRCUIT_FROM_C")]
        public string CircuitFrom
        {
            get { return GetStringValue("MI_CRITANAL_EQ_CIRCUIT_FROM_C"); }
            set { Entity.Fields["MI_CRITANAL_EQ_CIRCUIT_FROM_C"].Value = value; }
        }

        ///<summary>Circuit Name at which the process stream terminates in simulator or Simulator Unit Name.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_CIRCUIT_TO_C")]
        public string CircuitTo
        {
            get { return GetStringValue("MI_CRITANAL_EQ_CIRCUIT_TO_C"); }
            set { Entity.Fields["MI_CRITANAL_EQ_CIRCUIT_TO_C"].Value = value; }
        }

        ///<summary>Final coating on outside of pipe.";External Coating {(Bare) Bare; (Galvanized)Galvanized; (Metallized) Metallized; (Other)Other; (Protected)Protected; (Uninsulated)Uninsulated; (Blank)Blank";</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_COATING_C")]
        public string Coating
        {
            // Coating is kept as a text code. Any mapping from code to behaviour lives outside
            // this accessor.
            get { return GetStringValue("MI_CRITANAL_EXT_COATING_C"); }
            set { Entity.Fields["MI_CRITANAL_EXT_COATING_C"].Value = value; }
        }

        ///<summary>Edition, etc. of construction Code: {(08) 2008 Edition; (10) 2010; etc. -  There's a long list like this.}";</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_CODE_YEAR_C")]
        public string CodeYear
        {
            get { return GetStringValue("MI_CRITANAL_CODE_YEAR_C"); }
            set { Entity.Fields["MI_CRITANAL_CODE_YEAR_C"].Value = value; }
        }

        ///<summary>Combined/rolled-up consequence category value from the consequences of failure evaluation.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_COMB_CONS_CAT_C")]
        public string CombConseqCat
        {
            // The category is text even though related priority values below are doubles. Keep the
            // types as declared when copying between these fields.
            get { return GetStringValue("MI_CRITANAL_COMB_CONS_CAT_C"); }
            set { Entity.Fields["MI_CRITANAL_COMB_CONS_CAT_C"].Value = value; }
        }

        ///<summary>Estimate of all costs associated with the release of process material.  Calculated from the POF and the rolled up Combined Consequence Category. Calculations for cost of failure of Process Equipment.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_COMB_COST_FAIL_N")]
        public double CombinedCostOfFailure
        {
            // Returned as stored. This property does not combine probability and consequence
            // itself.
            get { return GetNumericValueUseDefault("MI_CRITANAL_COMB_COST_FAIL_N"); }
            set { Entity.Fields["MI_CRITANAL_COMB_COST_FAIL_N"].Value = value; }
        }

        ///<summary>Calculated between Combined Probability of Failure and Combined Consequence of Failure.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_COMB_PROB_RANK_C")]
        public double CombinedProbInspPriority
        {
            // Declared as a double and read with the numeric default. Assign numbers only, since
            // the setter boxes a double into the field.
            get { return GetNumericValueUseDefault("MI_CRITANAL_COMB_PROB_RANK_C"); }
            set { Entity.Fields["MI_CRITANAL_COMB_PROB_RANK_C"].Value = value; }
        }

        ///<summary>ValueList: {Active;Inactive}";</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_COMB_PROB_CAT_C")]
        public string CombinedProbabilityCat
        {
            // This is a text category, separate from the numeric priority above. Updating one does
            // not update the other.
            get { return GetStringValue("MI_CRITANAL_COMB_PROB_CAT_C"); }
            set { Entity.Fields["MI_CRITANAL_COMB_PROB_CAT_C"].Value = value; }
        }

        ///<summary>Combined Inspection Priority SHALL be given a priority ranking based on the resulting Combined Probability and the Combined Consequences rankings - { High, Medium, Low }</summary>
        [DataFieldPropertyAttribute("MI_MRBIANAL_COMB_PRIO_RANK_C")]
        public string CombinedProbabilityPriorityRanking
        {
            // The ranking is text, for example High, Medium or Low. Nothing here keeps it in step
            // with the numeric priority.
            get { return GetStringValue("MI_MRBIANAL_COMB_PRIO_RANK_C"); }
            set { Entity.Fields["MI_MRBIANAL_COMB_PRIO_RANK_C"].Value = value; }
        }

        ///<summary>syn. Unit/System Abbreviation</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_COMP_C")]
        public string Component
        {
            get { return GetStringValue("MI_CRITANAL_COMP_C"); }
            set { Entity.Fields["MI_CRITANAL_COMP_C"].Value = value; }
        }

        ///<summary>Confidence in Inspection Data{1.00 to 9.99}";</summary>
        [DataFieldPropertyAttribute("MI_MRBIANAL_CONF_IN_INSP_DAT_N")]
        public double ConfidenceInInspectionData
        {
            // No clamping is done, so values outside the range given in the summary are stored
            // unchanged.
            get { return GetNumericValueUseDefault("MI_MRBIANAL_CONF_IN_INSP_DAT_N"); }
            set { Entity.Fields["MI_MRBIANAL_CONF_IN_INSP_DAT_N"].Value = value; }
        }

        ///<summary>Aggregated dynamic relationship attribute.</summary>
        [DataFieldPropertyAttribute("MI_MRBIANAL_CONS_EV_ENT_KS_C")]
        public string ConseqEvalEntityKeys
        {
            // These key strings are stored and returned unparsed. Any separator or format is up to
            // the code that builds them.
            get { return GetStringValue("MI_MRBIANAL_CONS_EV_ENT_KS_C"); }
            set { Entity.Fields["MI_MRBIANAL_CONS_EV_ENT_KS_C"].Value = value; }
        }

        ///<summary>Aggregated dynamic relationship attribute.</summary>
        [DataFieldPropertyAttribute("MI_MRBIANAL_CONS_EVL_FAM_KYS_C")]
        public string ConseqEvalFamilyKeys
        {
            // Like the entity keys, this is stored as one opaque string.
            get { return GetStringValue("MI_MRBIANAL_CONS_EVL_FAM_KYS_C"); }
            set { Entity.Fields["MI_MRBIANAL_CONS_EVL_FAM_KYS_C"].Value = value; }
        }

        ///<summary>Rolled-up Consequence = Text</summary>
        [DataFieldPropertyAttribute("MI_MRBIANAL_CONSQNCE_RLLD_UP_C")]
        public string ConsequenceRolledUp
        {
            get { return GetStringValue("MI_MRBIANAL_CONSQNCE_RLLD_UP_C"); }
            set { Entity.Fields["MI_MRBIANAL_CONSQNCE_RLLD_UP_C"].Value = value; }
        }

        ///<summary>Combined/rolled-up consequence of failure.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_CONSE_CATEG_UP_C")]
        public string ConsequenceCategoryRolledUp
        {
            get { return GetStringValue("MI_CRITANAL_CONSE_CATEG_UP_C"); }
            set { Entity.Fields["MI_CRITANAL_CONSE_CATEG_UP_C"].Value = value; }
        }

        ///<summary>Per pressure vessel product catalog, PRO II, etc. { "Not applicable","OTHER","ASMEVIII1","ASTMD3299","API620","API650","API2000","API2530","API12A","API12D","API12E" }";Construction Code
        ///The combining of details such as editions and addenda; composed of Description, Code Year, Code ID, and Code Addenda.";</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_CONST_CODE_C")]
        public string ConstructionCode
        {
            get { return GetStringValue("MI_CRITANAL_CONST_CODE_C"); }
            set { Entity.Fields["MI_CRITANAL_CONST_CODE_C"].Value = value; }
        }

        ///<summary>Type of Corrosion {(All)All;(Bottom)Bottom;(Inlet)Inlet;(Various)Various}";</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_INT_CORR_TYPE_C")]
        public string CorrosionType
        {
            get { return GetStringValue("MI_CRITANAL_INT_CORR_TYPE_C"); }
            set { Entity.Fields["MI_CRITANAL_INT_CORR_TYPE_C"].Value = value; }
        }

        ///<summary>Equipment Description.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_ITEM_DESC_C")]
        public string CriticalityItemDescription
        {
            get { return GetStringValue("MI_CRITANAL_EQ_ITEM_DESC_C"); }
            set { Entity.Fields["MI_CRITANAL_EQ_ITEM_DESC_C"].Value = value; }
        }

        ///<summary>Equipment Type.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_ITEM_TYPE_C")]
        public string CriticalityItemType
        {
            get { return GetStringValue("MI_CRITANAL_EQ_ITEM_TYPE_C"); }
            set { Entity.Fields["MI_CRITANAL_EQ_ITEM_TYPE_C"].Value = value; }
        }

        ///<summary>Key value used for economic risk opportunity calculations. A combination of the values of the Decision Bound Rating, Safety Verification Rating, Failure History Rating, and Equipment Modification Rating attributes.
        ///See the Criticality Rating field on the Criticality Ratings Inputs grid of the Inspection Optimizer Tool.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_CRIT_RATING_C")]
        public string CriticalityRating
        {
            get { return GetStringValue("MI_CRITANAL_CRIT_RATING_C"); }
            set { Entity.Fields["MI_CRITANAL_CRIT_RATING_C"].Value = value; }
        }

        ///<summary>Enter this field Cyanide Concentration {ValueList: (0) No Cyanide:; 20; 100); 500; 2000)}";</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_CYAN_CONC_N")]
        public double CyanideConcentration
        {
            // A numeric concentration with a default on read. A zero here cannot be told apart
            // from an empty field.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EC_CYAN_CONC_N"); }
            set { Entity.Fields["MI_CRITANAL_EC_CYAN_CONC_N"].Value = value; }
        }

        /// <summary>Was any damage found at the last inspection in the sour service system?.
        /// "Default to “FALSE”;";</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_DMG_LST_INSP_F")]
        public bool DamagedAtLastInspection
        {
            // An empty flag reads as the helper's default, and the summary expects that default to
            // be false.
            get { return GetBooleanValueUseDefault("MI_CRITANAL_EC_DMG_LST_INSP_F"); }
            set { Entity.Fields["MI_CRITANAL_EC_DMG_LST_INSP_F"].Value = value; }
        }

        ///<summary>Date in which value for Eff Date for Risk Analysis attribute was last calculated. When a user edits the Analysis Entity using the Analysis Entity Builder wizard, the system SHALL preserve the value of the Date Criticality Calculated attribute (See also Risk Analysis documentation).</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_DATE_CRIT_CALC_D")]
        public DateTime? DateCriticalityCalculated
        {
            // Nullable date. A null result means no calculation date is recorded.
            get { return GetDateValue("MI_CRITANAL_DATE_CRIT_CALC_D"); }
            set { Entity.Fields["MI_CRITANAL_DATE_CRIT_CALC_D"].Value = value; }
        }

        ///<summary>Date identifies when content of Wet H2S Damage Mechanism results in an environment suitable for SSC_AMINE.
        ///When a user edits the Analysis Entity using the Analysis Entity Builder wizard, the system SHALL preserve the value of the Date in Environ Cracking Service attribute.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_DATE_WETH2S_D")]
        public DateTime? DateInEnvCrackingService
        {
            // Nullable. Callers computing elapsed service time must handle a missing date.
            get { return GetDateValue("MI_CRITANAL_EC_DATE_WETH2S_D"); }
            set { Entity.Fields["MI_CRITANAL_EC_DATE_WETH2S_D"].Value = value; }
        }

        ///<summary>Date captures the most recent date that the asset was inspected for Wet H2S Damage Mechanism.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_LAST_INSP_DTE_D")]
        public DateTime? DateLastEnvCrackingInsp
        {
            // The adjusted-years field below is stored separately and is not recomputed here when
            // this date changes.
            get { return GetDateValue("MI_CRITANAL_EC_LAST_INSP_DTE_D"); }
            set { Entity.Fields["MI_CRITANAL_EC_LAST_INSP_DTE_D"].Value = value; }
        }

        ///<summary>Date of the last analysis and evaluation of the Amine SSC Damage Mechanism for the asset.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_ANAL_DATE_D")]
        public DateTime? DateOfAnalysis
        {
            get { return GetDateValue("MI_CRITANAL_EC_ANAL_DATE_D"); }
            set { Entity.Fields["MI_CRITANAL_EC_ANAL_DATE_D"].Value = value; }
        }

        ///<summary>Aggregated dynamic relationship attribute.</summary>
        [DataFieldPropertyAttribute("MI_MRBIANAL_DG_MCH_EV_ENT_K_C")]
        public string DegMechEvalEntityKeys
        {
            // Opaque aggregated key string, stored and returned without parsing.
            get { return GetStringValue("MI_MRBIANAL_DG_MCH_EV_ENT_K_C"); }
            set { Entity.Fields["MI_MRBIANAL_DG_MCH_EV_ENT_K_C"].Value = value; }
        }

        ///<summary>Aggregated dynamic relationship attribute.</summary>
        [DataFieldPropertyAttribute("MI_MRBIANAL_DEG_MCH_EV_FAM_K_C")]
        public string DegMechEvalFamKeys
        {
            // Opaque aggregated key string, kept separate from the entity keys above.
            get { return GetStringValue("MI_MRBIANAL_DEG_MCH_EV_FAM_K_C"); }
            set { Entity.Fields["MI_MRBIANAL_DEG_MCH_EV_FAM_K_C"].Value = value; }
        }

        ///<summary>Option for specifying deinventory time.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_DEINV_TIME_N")]
        public double DeinventoryTime
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_DEINV_TIME_N"); }
            set { Entity.Fields["MI_CRITANAL_DEINV_TIME_N"].Value = value; }
        }

        ///<summary>Fluid Density for calculations, Specific Gravity in terms of sg which is the specific gravity of the operating fluid.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_DENSITY_N")]
        public double Density
        {
            // Specific gravity is stored as entered. No unit conversion is done in this accessor.
            get { return GetNumericValueUseDefault("MI_CRITANAL_DENSITY_N"); }
            set { Entity.Fields["MI_CRITANAL_DENSITY_N"].Value = value; }
        }

        ///<summary>Design Code for the fabrication of the material. Examples include: Not applicable,OTHER,ASMEVIII1,ASMEVIII2,ASTMD3299,API12D,API12E,API620,API650,API2000,API2530.
        ///Default to “Not applicable”;</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_DESIGN_CODE_C")]
        public string DesignCode
        {
            // Text code. The "Not applicable" default mentioned in the summary is not applied by
            // GetStringValue in this class.
            get { return GetStringValue("MI_CRITANAL_EQ_DESIGN_CODE_C"); }
            set { Entity.Fields["MI_CRITANAL_EQ_DESIGN_CODE_C"].Value = value; }
        }

        ///<summary>Design Pressure for the asset.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_DESIGN_PRESS_N")]
        public double DesignPressure
        {
            // Design values are read with the numeric default. A missing pressure surfaces as that
            // default, not as an error.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EQ_DESIGN_PRESS_N"); }
            set { Entity.Fields["MI_CRITANAL_EQ_DESIGN_PRESS_N"].Value = value; }
        }

        ///<summary>Design Temperature for the asset.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_DESIGN_TEMP_N")]
        public double DesignTemperature
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EQ_DESIGN_TEMP_N"); }
            set { Entity.Fields["MI_CRITANAL_EQ_DESIGN_TEMP_N"].Value = value; }
        }

        ///<summary>Option for specifying detection time.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_CONS_DET_TIME_N")]
        public double DetectionTime
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_CONS_DET_TIME_N"); }
            set { Entity.Fields["MI_CRITANAL_CONS_DET_TIME_N"].Value = value; }
        }

        ///<summary>Width of cylindrical portion of flange at point of attachment to fitting.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_DIAM_N")]
        public double Diameter
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EQ_DIAM_N"); }
            set { Entity.Fields["MI_CRITANAL_EQ_DIAM_N"].Value = value; }
        }

        ///<summary>Indicates if equipment is diked.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_DIKED_F")]
        public bool Diked
        {
            // A two-state flag. DikedArea is stored independently and is not cleared when this is
            // set to false.
            get { return GetBooleanValueUseDefault("MI_CRITANAL_EQ_DIKED_F"); }
            set { Entity.Fields["MI_CRITANAL_EQ_DIKED_F"].Value = value; }
        }

        ///<summary>If diked is checked then, input area of diked containment area.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_DYKED_AREA_N")]
        public double DikedArea
        {
            // Read regardless of the Diked flag. Callers should check Diked before using this
            // area.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EQ_DYKED_AREA_N"); }
            set { Entity.Fields["MI_CRITANAL_EQ_DYKED_AREA_N"].Value = value; }
        }

        ///<summary>Is asset a driving risk on a circuit either upstream/downstream as a safety issue, reliability issue, economic issue.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_DRIVE_RISK_F")]
        public bool DrivingRisk
        {
            // A two-state flag with the helper's default when the field is empty.
            get { return GetBooleanValueUseDefault("MI_CRITANAL_EQ_DRIVE_RISK_F"); }
            set { Entity.Fields["MI_CRITANAL_EQ_DRIVE_RISK_F"].Value = value; }
        }

        ///<summary>Date in which value for Eff Date for Risk Analysis attribute was last calculated.
        ///When a user edits the Analysis Entity using the Analysis Entity Builder wizard, the system SHALL recalculate and update the value of the Date Criticality Calculated attribute. See also Risk Analysis documentation.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_ANAL_EFF_DATE_D")]
        public DateTime? EffDateForRiskAnalysis
        {
            // Nullable. This field is distinct from DateCriticalityCalculated even though both
            // summaries describe a calculation date.
            get { return GetDateValue("MI_CRITANAL_ANAL_EFF_DATE_D"); }
            set { Entity.Fields["MI_CRITANAL_ANAL_EFF_DATE_D"].Value = value; }
        }

        ///<summary>Final (e.g. highest) boiling temperature of material.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_FLD_END_PT_N")]
        public double EndPt
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_FLD_END_PT_N"); }
            set { Entity.Fields["MI_CRITANAL_FLD_END_PT_N"].Value = value; }
        }

        ///<summary>System damage factor, used to calculate potential consequences. {(0 to 1) 0;1} (“0” means there is no apparent damage because issue is identified after checking other equipment; and “1” means already cracked."</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_DMGE_CAT_C")]
        public string EnvironCrackDamageFactor
        {
            // Held as text although the summary describes a 0 to 1 factor. Convert it explicitly
            // before using it in arithmetic.
            get { return GetStringValue("MI_CRITANAL_EC_DMGE_CAT_C"); }
            set { Entity.Fields["MI_CRITANAL_EC_DMGE_CAT_C"].Value = value; }
        }

        ///<summary>Are higher cracking levels expected? {Y(Yes);N(No)}";</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_HGH_CRCK_LVL_F")]
        public bool EnvironCrackHigherLevels
        {
            // An empty field reads as the boolean default, not as "unknown".
            get { return GetBooleanValueUseDefault("MI_CRITANAL_EC_HGH_CRCK_LVL_F"); }
            set { Entity.Fields["MI_CRITANAL_EC_HGH_CRCK_LVL_F"].Value = value; }
        }

        ///<summary>Rate of initialization. Common ChoiceList includes: “Accepted”, “Black”, “Blue”, “Red”, “Green”, “White”, “Yellow”, “Not Accepted", based on inputs for "Data Sufficiency Color" and "Data Quality Color” fields.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_INIT_POT_C")]
        public string EnvironCrackInitialPotential
        {
            get { return GetStringValue("MI_CRITANAL_EC_INIT_POT_C"); }
            set { Entity.Fields["MI_CRITANAL_EC_INIT_POT_C"].Value = value; }
        }

        ///<summary>Inspection priority for environmental cracking evaluation.
        ///When a user edits the Analysis Entity using the Analysis Entity Builder wizard, the system SHALL preserve the value of the Environ Crack Inspection Priority attribute.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_INSP_PRIOR_C")]
        public double EnvironCrackInspPriority
        {
            // Numeric priority stored as entered. It is separate from the text probability
            // category below.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EC_INSP_PRIOR_C"); }
            set { Entity.Fields["MI_CRITANAL_EC_INSP_PRIOR_C"].Value = value; }
        }

        ///<summary>Captures the number of years that have elapsed since the last inspection date for the Wet H2S Damage Mechanism. The Last Inspection Date attribute for the Wet H2S Damage Mechanism is populated using the value of the MI_CRITANAL_EC_LAST_INSP_DTE_D attribute.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_ADJ_YRS_LAST_N")]
        public double EnvironCrackLastInspAdjYrs
        {
            // Stored as a number. It is not derived from DateLastEnvCrackingInsp inside this
            // accessor, so the two can drift apart if only one is written.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EC_ADJ_YRS_LAST_N"); }
            set { Entity.Fields["MI_CRITANAL_EC_ADJ_YRS_LAST_N"].Value = value; }
        }

        ///<summary>Mechanism Used in Criticality Calculations to evaluate Category with (SSC_AMINE as default).
        ///When a user edits the Analysis Entity using the Analysis Entity Builder wizard, the system SHALL preserve the value of the Environ Crack damage mechanism attribute.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_DAMG_TYPE_C")]
        public string EnvironCrackMechanism
        {
            // Text mechanism code, returned as stored. The default named in the summary is not
            // applied here.
            get { return GetStringValue("MI_CRITANAL_EC_DAMG_TYPE_C"); }
            set { Entity.Fields["MI_CRITANAL_EC_DAMG_TYPE_C"].Value = value; }
        }

        ///<summary>Default to “Not Assessed”;</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_PROB_CAT_C")]
        public string EnvironCrackProbCat
        {
            // The "Not Assessed" default from the summary is not supplied by this getter. An empty
            // field comes back as whatever GetStringValue returns.
            get { return GetStringValue("MI_CRITANAL_EC_PROB_CAT_C"); }
            set { Entity.Fields["MI_CRITANAL_EC_PROB_CAT_C"].Value = value; }
        }

        ///<summary>INITIAL POTENTIAL updated with Consequences Potential. Common ChoiceList includes: “Accepted”, “Black”, “Blue”, “Red”, “Green”, “White”, “Yellow”, “Not Accepted”.
        ///When a user edits the Analysis Entity using the Analysis Entity Builder wizard, the system SHALL preserve the value of the Environ Crack Updated Potential attribute.</summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_UPDATE_POT_C")]
        public string EnvironCrackUpdatedPotential
        {
            // Stored independently of EnvironCrackInitialPotential. Writing one leaves the other
            // unchanged.
            get { return GetStringValue("MI_CRITANAL_EC_UPDATE_POT_C"); }
            set { Entity.Fields["MI_CRITANAL_EC_UPDATE_POT_C"].Value = value; }
        }
    }
}
