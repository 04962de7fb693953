/*
 * Maps one slice of an analysis record's fields onto typed properties of the partial Analysis
 * class, which wraps an entity through EntityWrapper. Each property repeats one field key three
 * times: in its DataFieldProperty attribute, in its getter and in its setter. Reads go through
 * base-class helpers picked by the property's type (date, numeric, string or boolean), while
 * writes skip those helpers and assign straight into Entity.Fields by key. The properties keep no
 * state of their own, since every value lives in the wrapped entity. Two properties that name the
 * same key therefore read and write one shared value.
 */
namespace Beldavia.RBI.Common
{
    using System;
    using Beldavia.Core.DataManager.ObjectModel;

    public partial class Analysis :EntityWrapper
    {
        /// <summary>
        /// The attribute string, the getter key and the setter key must stay identical. If only one
        /// were edited, the attribute would name a field that the accessors no longer touch. Every
        /// property below follows the same three-place pattern, so a rename means changing all
        /// three strings together.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_INT_LST_INSP_DTE_D")]
        public DateTime? IntDateLastInsp
        {
            // The getter returns DateTime?, so an unset last-inspection date can come back without
            // a value. Turning the stored field value into a date is the base helper's job, not
            // this property's.
            get { return base.GetDateValue("MI_CRITANAL_INT_LST_INSP_DTE_D"); }
            // Value is typed as object, so assigning a DateTime? boxes it. A nullable with
            // HasValue false becomes a null reference, and a set date becomes a boxed DateTime.
            set { this.Entity.Fields["MI_CRITANAL_INT_LST_INSP_DTE_D"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_INT_EST_HALF_LIF_N")]
        public double IntEstHalfLife
        {
            // The getter returns a non-nullable double. Whatever the helper does with an empty
            // field, callers get a number. This getter alone gives no way to ask whether the
            // half-life field was ever filled.
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_INT_EST_HALF_LIF_N"); }
            // The double is boxed and written into the field as it is. No range check, rounding or
            // unit conversion happens here, so any limits on the value are applied elsewhere, if
            // at all.
            set { this.Entity.Fields["MI_CRITANAL_INT_EST_HALF_LIF_N"].Value = value; }
        }

        /// <summary>
        /// Estimated wall loss, estimated wall remaining and fractional wall loss are three
        /// separate stored fields. Nothing in this class derives one from the others, so setting
        /// one leaves the other two as they were.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_INT_EST_WALL_LOS_N")]
        public double IntEstWallLoss
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_INT_EST_WALL_LOS_N"); }
            set { this.Entity.Fields["MI_CRITANAL_INT_EST_WALL_LOS_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_INT_EST_WALL_REM_N")]
        public double IntEstWallRem
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_INT_EST_WALL_REM_N"); }
            set { this.Entity.Fields["MI_CRITANAL_INT_EST_WALL_REM_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_INT_FRCT_WLL_LOS_N")]
        public double IntFractWallLoss
        {
            // The fraction is read back exactly as stored. This getter does not divide loss by any
            // thickness, so a stale value stays stale until something writes it again.
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_INT_FRCT_WLL_LOS_N"); }
            set { this.Entity.Fields["MI_CRITANAL_INT_FRCT_WLL_LOS_N"].Value = value; }
        }

        /// <summary>
        /// The numeric confidence factor here and the string confidence just below are distinct
        /// keys. Writing one does not update the other.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_INT_INSP_CON_FCT_N")]
        public double IntInspConfidenceFactor
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_INT_INSP_CON_FCT_N"); }
            set { this.Entity.Fields["MI_CRITANAL_INT_INSP_CON_FCT_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_INT_INSP_CONF_C")]
        public string IntInspectConfidence
        {
            get { return base.GetStringValue("MI_CRITANAL_INT_INSP_CONF_C"); }
            set { this.Entity.Fields["MI_CRITANAL_INT_INSP_CONF_C"].Value = value; }
        }

        /// <summary>
        /// The long-term and short-term average corrosion rates are independent fields. No property
        /// here compares them or picks the larger, so any choice between them is made by callers.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_INT_LTAVECORATE_N")]
        public double IntLongTermAvgCorrRate
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_INT_LTAVECORATE_N"); }
            set { this.Entity.Fields["MI_CRITANAL_INT_LTAVECORATE_N"].Value = value; }
        }
        /// <summary>
        /// A count is held as a double. Assigning 3 stores a boxed double 3.0 in the field, not a
        /// boxed int.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_INT_NO_INT_INSP_N")]
        public double IntNoOfInspections
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_INT_NO_INT_INSP_N"); }
            set { this.Entity.Fields["MI_CRITANAL_INT_NO_INT_INSP_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_INT_P_MIN_WL_TCK_N")]
        public double IntPressMinTck
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_INT_P_MIN_WL_TCK_N"); }
            set { this.Entity.Fields["MI_CRITANAL_INT_P_MIN_WL_TCK_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_INT_STAVECORATE_N")]
        public double IntShortTermAvgCorrRate
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_INT_STAVECORATE_N"); }
            set { this.Entity.Fields["MI_CRITANAL_INT_STAVECORATE_N"].Value = value; }
        }

        
        [DataFieldProperty("MI_CRITANAL_INT_WALL_RATIO_N")]
        public double IntWallRatio
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_INT_WALL_RATIO_N"); }
            set { this.Entity.Fields["MI_CRITANAL_INT_WALL_RATIO_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_INT_YEARS_SERV_N")]
        public double IntYrsInService
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_INT_YEARS_SERV_N"); }
            set { this.Entity.Fields["MI_CRITANAL_INT_YEARS_SERV_N"].Value = value; }
        }

        /// <summary>
        /// Inventory, InventoryGroup and InventoryOverride are three unrelated keys as far as this
        /// code goes. The override flag is not consulted by the Inventory getter or setter.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_SYS_INVENTRY_N")]
        public double Inventory
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_SYS_INVENTRY_N"); }
            set { this.Entity.Fields["MI_CRITANAL_SYS_INVENTRY_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_SYS_INVEN_GROUP_C")]
        public string InventoryGroup
        {
            get { return base.GetStringValue("MI_CRITANAL_SYS_INVEN_GROUP_C"); }
            set { this.Entity.Fields["MI_CRITANAL_SYS_INVEN_GROUP_C"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_SYS_INVENT_OVRDE_F")]
        public bool InventoryOverride
        {
            // The boolean getter returns a non-nullable bool. Through this property an unset flag
            // cannot be told apart from a stored false.
            get { return base.GetBooleanValueUseDefault("MI_CRITANAL_SYS_INVENT_OVRDE_F"); }
            set { this.Entity.Fields["MI_CRITANAL_SYS_INVENT_OVRDE_F"].Value = value; }
        }
        /// <summary>
        /// Like every numeric property here, the isolation time goes through the shared numeric
        /// helper. The getter adds no unit handling of its own.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_CONS_ISOL_TIME_N")]
        public double IsolationTime
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_CONS_ISOL_TIME_N"); }
            set { this.Entity.Fields["MI_CRITANAL_CONS_ISOL_TIME_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_MTL_JOINT_EFF_N")]
        public double JointEfficiency
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_MTL_JOINT_EFF_N"); }
            set { this.Entity.Fields["MI_CRITANAL_MTL_JOINT_EFF_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_FLD_CPCV_N")]
        public double KCpCv
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_FLD_CPCV_N"); }
            set { this.Entity.Fields["MI_CRITANAL_FLD_CPCV_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_FLD_LBF_N")]
        public double LBF
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_FLD_LBF_N"); }
            set { this.Entity.Fields["MI_CRITANAL_FLD_LBF_N"].Value = value; }
        }
        /// <summary>
        /// Leak quantity and leak size are stored separately. Neither getter works out one from the
        /// other.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_LEAK_QUANTITY_N")]
        public double LeakQuantity
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_LEAK_QUANTITY_N"); }
            set { this.Entity.Fields["MI_CRITANAL_LEAK_QUANTITY_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_EQ_LEAK_SIZE_N")]
        public double LeakSize
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_EQ_LEAK_SIZE_N"); }
            set { this.Entity.Fields["MI_CRITANAL_EQ_LEAK_SIZE_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_FLD_LFA_N")]
        public double LFA
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_FLD_LFA_N"); }
            set { this.Entity.Fields["MI_CRITANAL_FLD_LFA_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_FLD_DENSITY_N")]
        public double LiquidDensity
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_FLD_DENSITY_N"); }
            set { this.Entity.Fields["MI_CRITANAL_FLD_DENSITY_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_EQ_LOCATION_C")]
        public string LocationID
        {
            get { return base.GetStringValue("MI_CRITANAL_EQ_LOCATION_C"); }
            set { this.Entity.Fields["MI_CRITANAL_EQ_LOCATION_C"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_MTL_GRADE_C")]
        public string MaterialGrade
        {
            get { return base.GetStringValue("MI_CRITANAL_MTL_GRADE_C"); }
            set { this.Entity.Fields["MI_CRITANAL_MTL_GRADE_C"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_MTL_SPEC_C")]
        public string MaterialSpec
        {
            get { return base.GetStringValue("MI_CRITANAL_MTL_SPEC_C"); }
            set { this.Entity.Fields["MI_CRITANAL_MTL_SPEC_C"].Value = value; }
        }

        /// <summary>
        /// Keys with the MRBIANAL prefix live in the same entity Fields collection as the CRITANAL
        /// ones. The prefix is only part of the key string and does not send the read anywhere
        /// else.
        /// </summary>
        [DataFieldProperty("MI_MRBIANAL_MAX_VAL_CON_FAIL_C")]
        public string MaximumValueConsequenceOfFailure
        {
            get { return base.GetStringValue("MI_MRBIANAL_MAX_VAL_CON_FAIL_C"); }
            set { this.Entity.Fields["MI_MRBIANAL_MAX_VAL_CON_FAIL_C"].Value = value; }
        }

        /// <summary>
        /// The maximum probability of occurrence is numeric, while the maximum consequence above it
        /// is a string. Each is read through a different helper.
        /// </summary>
        [DataFieldProperty("MI_MRBIANAL_MAX_VAL_PRB_OC_N")]
        public double MaximumValueProbabilityOfOccurrence
        {
            get { return base.GetNumericValueUseDefault("MI_MRBIANAL_MAX_VAL_PRB_OC_N"); }
            set { this.Entity.Fields["MI_MRBIANAL_MAX_VAL_PRB_OC_N"].Value = value; }
        }
        /// <summary>
        /// This property uses the same key as ProbabilityOfFailureEnvCracking further down. Both
        /// read and write one stored value, so a write through either one is seen at once by the
        /// other.
        /// </summary>
        [DataFieldProperty("MI_MRBIANAL_PROBFAIL_ENVCRAC_N")]
        public double MIMRBIANALPROBFAILENVCRACN
        {
            get { return base.GetNumericValueUseDefault("MI_MRBIANAL_PROBFAIL_ENVCRAC_N"); }
            set { this.Entity.Fields["MI_MRBIANAL_PROBFAIL_ENVCRAC_N"].Value = value; }
        }

        /// <summary>
        /// The setter has the same nullable boxing as IntDateLastInsp. An empty DateTime? clears
        /// the field value to null, and a set date stores a boxed DateTime.
        /// </summary>
        [DataFieldProperty("MI_MRBIANAL_MODIF_INSTA_DATE_D")]
        public DateTime? ModifiedInstallationDate
        {
            get { return base.GetDateValue("MI_MRBIANAL_MODIF_INSTA_DATE_D"); }
            set { this.Entity.Fields["MI_MRBIANAL_MODIF_INSTA_DATE_D"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_FLD_MOL_WT_N")]
        public double MolWt
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_FLD_MOL_WT_N"); }
            set { this.Entity.Fields["MI_CRITANAL_FLD_MOL_WT_N"].Value = value; }
        }

        /// <summary>
        /// NearCoolingTower and NearIgnitionSource are independent flags. Each reads through the
        /// boolean helper and each writes a boxed bool.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_EXT_NR_COOL_TWR_F")]
        public bool NearCoolingTower
        {
            get { return base.GetBooleanValueUseDefault("MI_CRITANAL_EXT_NR_COOL_TWR_F"); }
            set { this.Entity.Fields["MI_CRITANAL_EXT_NR_COOL_TWR_F"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_MR_IGNIT_SOURCE_F")]
        public bool NearIgnitionSource
        {
            get { return base.GetBooleanValueUseDefault("MI_CRITANAL_MR_IGNIT_SOURCE_F"); }
            set { this.Entity.Fields["MI_CRITANAL_MR_IGNIT_SOURCE_F"].Value = value; }
        }

        /// <summary>
        /// Counts of penetrations, storage tanks, terminations, towers, vertical runs and vessels
        /// are all typed double. Each is kept in its own field, with no totals worked out here.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_EXT_NO_PENTRATE_N")]
        public double NoOfPenetrations
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_EXT_NO_PENTRATE_N"); }
            set { this.Entity.Fields["MI_CRITANAL_EXT_NO_PENTRATE_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_SYS_NO_TANKS_N")]
        public double NoOfStorageTanks
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_SYS_NO_TANKS_N"); }
            set { this.Entity.Fields["MI_CRITANAL_SYS_NO_TANKS_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_EXT_NO_TERMIN_N")]
        public double NoOfTerminations
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_EXT_NO_TERMIN_N"); }
            set { this.Entity.Fields["MI_CRITANAL_EXT_NO_TERMIN_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_SYS_NO_TOWERS_N")]
        public double NoOfTowers
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_SYS_NO_TOWERS_N"); }
            set { this.Entity.Fields["MI_CRITANAL_SYS_NO_TOWERS_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_EXT_NO_VERT_RUN_N")]
        public double NoOfVerticalRuns
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_EXT_NO_VERT_RUN_N"); }
            set { this.Entity.Fields["MI_CRITANAL_EXT_NO_VERT_RUN_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_SYS_NO_VESSELS_N")]
        public double NoOfVessels
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_SYS_NO_VESSELS_N"); }
            set { this.Entity.Fields["MI_CRITANAL_SYS_NO_VESSELS_N"].Value = value; }
        }

        /// <summary>
        /// Nominal pipe diameter and piping length are plain stored numbers. Outside diameter
        /// further down is a different key, and neither is filled from the other.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_SYS_NOM_PIPE_DIA_N")]
        public double NominalPipeDiameter
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_SYS_NOM_PIPE_DIA_N"); }
            set { this.Entity.Fields["MI_CRITANAL_SYS_NOM_PIPE_DIA_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_EQ_OP_PRESS_N")]
        public double OperatingPressure
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_EQ_OP_PRESS_N"); }
            set { this.Entity.Fields["MI_CRITANAL_EQ_OP_PRESS_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_EQ_OP_TEMP_N")]
        public double OperatingTemperature
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_EQ_OP_TEMP_N"); }
            set { this.Entity.Fields["MI_CRITANAL_EQ_OP_TEMP_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_EXT_OTH_DMG_CAT_C")]
        public string OtherDamageMechCategory
        {
            get { return base.GetStringValue("MI_CRITANAL_EXT_OTH_DMG_CAT_C"); }
            set { this.Entity.Fields["MI_CRITANAL_EXT_OTH_DMG_CAT_C"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_EXT_OTH_DMG_MECH_C")]
        public string OtherDamageMechanism
        {
            get { return base.GetStringValue("MI_CRITANAL_EXT_OTH_DMG_MECH_C"); }
            set { this.Entity.Fields["MI_CRITANAL_EXT_OTH_DMG_MECH_C"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_EXT_OTH_DMG_PRI_C")]
        public double OtherDmgMechInspPriority
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_EXT_OTH_DMG_PRI_C"); }
            set { this.Entity.Fields["MI_CRITANAL_EXT_OTH_DMG_PRI_C"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_EQ_OUTSIDE_DIAM_N")]
        public double OutsideDiameter
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_EQ_OUTSIDE_DIAM_N"); }
            set { this.Entity.Fields["MI_CRITANAL_EQ_OUTSIDE_DIAM_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_FLD_PCT_TOX_N")]
        public double PercentToxic
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_FLD_PCT_TOX_N"); }
            set { this.Entity.Fields["MI_CRITANAL_FLD_PCT_TOX_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_EC_PH_N")]
        public double PH
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_EC_PH_N"); }
            set { this.Entity.Fields["MI_CRITANAL_EC_PH_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_FLD_PIGF_N")]
        public double Pigf
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_FLD_PIGF_N"); }
            set { this.Entity.Fields["MI_CRITANAL_FLD_PIGF_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_SYS_NOM_PIPE_LGT_N")]
        public double PipingLength
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_SYS_NOM_PIPE_LGT_N"); }
            set { this.Entity.Fields["MI_CRITANAL_SYS_NOM_PIPE_LGT_N"].Value = value; }
        }

        /// <summary>
        /// Read through the boolean helper, the getter yields false whenever the helper gives no
        /// true value for this key.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_EC_MTL_PWHT_F")]
        public bool PostWeldHeatTreated
        {
            get { return base.GetBooleanValueUseDefault("MI_CRITANAL_EC_MTL_PWHT_F"); }
            set { this.Entity.Fields["MI_CRITANAL_EC_MTL_PWHT_F"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_FLD_PPF_N")]
        public double PPF
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_FLD_PPF_N"); }
            set { this.Entity.Fields["MI_CRITANAL_FLD_PPF_N"].Value = value; }
        }

        [DataFieldProperty("MI_MRBIANAL_PREDI_DAM_LOC_N")]
        public double PredictableDamageLocations
        {
            get { return base.GetNumericValueUseDefault("MI_MRBIANAL_PREDI_DAM_LOC_N"); }
            set { this.Entity.Fields["MI_MRBIANAL_PREDI_DAM_LOC_N"].Value = value; }
        }

        /// <summary>
        /// The overall probability of failure and the per-mechanism probabilities below
        /// (convection-section corrosion, corrosion, environmental cracking, material degradation)
        /// are separate fields. No property here combines them into the overall value.
        /// </summary>
        [DataFieldProperty("MI_MRBIANAL_PROBA_OF_FAILU_N")]
        public double ProbabilityOfFailure
        {
            get { return base.GetNumericValueUseDefault("MI_MRBIANAL_PROBA_OF_FAILU_N"); }
            set { this.Entity.Fields["MI_MRBIANAL_PROBA_OF_FAILU_N"].Value = value; }
        }

        [DataFieldProperty("MI_MRBIANAL_PROBFAIL_CONVCOR_N")]
        public double ProbabilityOfFailureConvectionSectionCorro
        {
            get { return base.GetNumericValueUseDefault("MI_MRBIANAL_PROBFAIL_CONVCOR_N"); }
            set { this.Entity.Fields["MI_MRBIANAL_PROBFAIL_CONVCOR_N"].Value = value; }
        }

        [DataFieldProperty("MI_MRBIANAL_PROB_FAIL_COR_N")]
        public double ProbabilityOfFailureCorrosion
        {
            get { return base.GetNumericValueUseDefault("MI_MRBIANAL_PROB_FAIL_COR_N"); }
            set { this.Entity.Fields["MI_MRBIANAL_PROB_FAIL_COR_N"].Value = value; }
        }

        /// <summary>
        /// This key is shared with MIMRBIANALPROBFAILENVCRACN above. These are two property names
        /// for one stored value.
        /// </summary>
        [DataFieldProperty("MI_MRBIANAL_PROBFAIL_ENVCRAC_N")]
        public double ProbabilityOfFailureEnvCracking
        {
            get { return base.GetNumericValueUseDefault("MI_MRBIANAL_PROBFAIL_ENVCRAC_N"); }
            set { this.Entity.Fields["MI_MRBIANAL_PROBFAIL_ENVCRAC_N"].Value = value; }
        }

        [DataFieldProperty("MI_MRBIANAL_PROB_FAIL_MATDEG_N")]
        public double ProbabilityOfFailureMaterialDegradation
        {
            get { return base.GetNumericValueUseDefault("MI_MRBIANAL_PROB_FAIL_MATDEG_N"); }
            set { this.Entity.Fields["MI_MRBIANAL_PROB_FAIL_MATDEG_N"].Value = value; }
        }

        /// <summary>
        /// The rolled-up probability of failure is a string field, stored as text and separate from
        /// the numeric probability fields. Setting a numeric probability does not refresh it.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_PROB_OF_FAIL_UP_C")]
        public string ProbabilityOfFailureRolledUp
        {
            get { return base.GetStringValue("MI_CRITANAL_PROB_OF_FAIL_UP_C"); }
            set { this.Entity.Fields["MI_CRITANAL_PROB_OF_FAIL_UP_C"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_FLAM_PROB_IGNIT_N")]
        public double ProbabilityOfIgnition
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_FLAM_PROB_IGNIT_N"); }
            set { this.Entity.Fields["MI_CRITANAL_FLAM_PROB_IGNIT_N"].Value = value; }
        }

        [DataFieldProperty("MI_CRITANAL_PROD_LOSS_CAT_C")]
        public string ProductionLossConseqCateg
        {
            get { return base.GetStringValue("MI_CRITANAL_PROD_LOSS_CAT_C"); }
            set { this.Entity.Fields["MI_CRITANAL_PROD_LOSS_CAT_C"].Value = value; }
        }

        /// <summary>
        /// The published flag's key does not carry the CRITANAL prefix. It goes through the same
        /// boolean helper as the other flags.
        /// </summary>
        [DataFieldProperty("MI_AN_PUBLI_FLG")]
        public bool Published
        {
            get { return base.GetBooleanValueUseDefault("MI_AN_PUBLI_FLG"); }
            set { this.Entity.Fields["MI_AN_PUBLI_FLG"].Value = value; }
        }

        /// <summary>
        /// QueryLocationID is a numeric field, distinct from the string LocationID field. The two
        /// are not kept in step by this code.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_QUERY_LOCATE_N")]
        public double QueryLocationID
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_QUERY_LOCATE_N"); }
            set { this.Entity.Fields["MI_CRITANAL_QUERY_LOCATE_N"].Value = value; }
        }

        /// <summary>
        /// The release duration is stored independently of the leak quantity and leak size fields.
        /// Nothing in this class computes it from them.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_REL_DURATION_N")]
        public double ReleaseDuration
        {
            get { return base.GetNumericValueUseDefault("MI_CRITANAL_REL_DURATION_N"); }
            set { this.Entity.Fields["MI_CRITANAL_REL_DURATION_N"].Value = value; }
        }
    }
}
