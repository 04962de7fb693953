/*
 * Exposes fields of the wrapped entity as typed properties on Analysis, one property per field
 * identifier. Each getter reads through a base-class helper picked by the property's type: every
 * Double and Boolean uses a UseDefault helper, every String uses GetStringValue, and the one
 * DateTime? uses GetDateValue. Each setter skips those helpers and assigns straight to
 * Entity.Fields under the same identifier, so reads and writes take different paths. The
 * properties share no state except the wrapped entity, and no value here is derived from another.
 */
using Beldavia.Core.DataManager.ObjectModel;
using System;

namespace Beldavia.RBI.Common {
    public partial class Analysis : EntityWrapper {

        /// <summary>
        /// The field identifier appears three times: in the attribute, in the getter and in the
        /// setter. If it is renamed in one place only, the attribute names one field while the
        /// accessors read or write another. The same rule holds for every property below.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_EQ_REP_DIAM_N")]
        public Double RepDiameter {
            get {
                // Reads go through the base helper instead of indexing Entity.Fields, so any
                // default handling for an unset numeric field lives in that helper and is
                // invisible at this call site.
                return GetNumericValueUseDefault("MI_CRITANAL_EQ_REP_DIAM_N");
            }
            set {
                // The setter indexes the field collection by the literal identifier and assigns
                // the Double as the field's Value. This code does no range check or conversion, so
                // a negative diameter is stored as given.
                this.Entity.Fields["MI_CRITANAL_EQ_REP_DIAM_N"].Value = value;
            }
        }

        /// <summary>
        /// Every String property here reads through GetStringValue rather than a UseDefault
        /// variant, so an unset string field reads back as whatever that helper returns.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_FLD_TYPE_C")]
        public String RepresentativeFluid {
            get {
                return GetStringValue("MI_CRITANAL_FLD_TYPE_C");
            }
            set {
                // Whatever string the caller passes, null included, reaches the field's Value
                // without any check in this code.
                this.Entity.Fields["MI_CRITANAL_FLD_TYPE_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_RSK_CAT_C")]
        public String RiskCategory {
            get {
                return GetStringValue("MI_CRITANAL_RSK_CAT_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_RSK_CAT_C"].Value = value;
            }
        }

        /// <summary>
        /// Nothing here links this flag to RiskCompletedDate. Setting the flag leaves the date
        /// field as it was, so a caller that needs both must set both.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_EQ_RSK_COMPLETED_F")]
        public Boolean RiskCompleted {
            get {
                return GetBooleanValueUseDefault("MI_CRITANAL_EQ_RSK_COMPLETED_F");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_EQ_RSK_COMPLETED_F"].Value = value;
            }
        }

        /// <summary>
        /// This is the only nullable property in the class part. Null can be read back, and
        /// assigning null hands null to the field rather than a placeholder date.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_EQ_RSK_COMP_DATE_D")]
        public DateTime? RiskCompletedDate {
            get {
                return GetDateValue("MI_CRITANAL_EQ_RSK_COMP_DATE_D");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_EQ_RSK_COMP_DATE_D"].Value = value;
            }
        }

        /// <summary>
        /// The value is read through the numeric helper and exposed as a Double. Callers that treat
        /// it as a count must round or truncate it themselves.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_EQ_SCHEDULED_N")]
        public Double Schedule {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_EQ_SCHEDULED_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_EQ_SCHEDULED_N"].Value = value;
            }
        }

        /// <summary>
        /// Like every Boolean here, this reads through GetBooleanValueUseDefault, so an unset flag
        /// yields that helper's default rather than a nullable value.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_EC_STABLE_SCALE_F")]
        public Boolean StableScale {
            get {
                return GetBooleanValueUseDefault("MI_CRITANAL_EC_STABLE_SCALE_F");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_EC_STABLE_SCALE_F"].Value = value;
            }
        }

        /// <summary>
        /// This is a stored input only. No other property in this class is checked against it or
        /// computed from it.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_EQ_STRCT_MIN_TCK_N")]
        public Double StructuralMinimumTck {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_EQ_STRCT_MIN_TCK_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_EQ_STRCT_MIN_TCK_N"].Value = value;
            }
        }

        /// <summary>
        /// SubID, SystemID and SystemDescription are three separate string fields. Changing one
        /// does not update the others.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_SUB_ID_C")]
        public String SubID {
            get {
                return GetStringValue("MI_CRITANAL_SUB_ID_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_SUB_ID_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_MTL_SUSC_CORR_F")]
        public Boolean SusceptibleToCorrosion {
            get {
                return GetBooleanValueUseDefault("MI_CRITANAL_MTL_SUSC_CORR_F");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_MTL_SUSC_CORR_F"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_EQ_SYS_DESC_C")]
        public String SystemDescription {
            get {
                return GetStringValue("MI_CRITANAL_EQ_SYS_DESC_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_EQ_SYS_DESC_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_EQ_SYS_ID_C")]
        public String SystemID {
            get {
                return GetStringValue("MI_CRITANAL_EQ_SYS_ID_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_EQ_SYS_ID_C"].Value = value;
            }
        }

        /// <summary>
        /// This identifier uses the MI_MRBIANAL prefix rather than MI_CRITANAL. So do the two test
        /// key properties and TotalProbabilityOfFailure below. The accessor pattern is the same for
        /// both prefixes.
        /// </summary>
        [DataFieldProperty("MI_MRBIANAL_TA_INTER_N")]
        public Double TAInterval {
            get {
                return GetNumericValueUseDefault("MI_MRBIANAL_TA_INTER_N");
            }
            set {
                this.Entity.Fields["MI_MRBIANAL_TA_INTER_N"].Value = value;
            }
        }

        /// <summary>
        /// From here through TankUnitCleanupCost every identifier starts with MI_CRITANAL_TK. Each
        /// is an independent field, and none is recalculated when another changes.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TK_AVE_LEAK_RATE_N")]
        public Double TankAverageLeakRate {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TK_AVE_LEAK_RATE_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_AVE_LEAK_RATE_N"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TK_BTM_THCK_N")]
        public Double TankBottomThickness {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TK_BTM_THCK_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_BTM_THCK_N"].Value = value;
            }
        }

        /// <summary>
        /// The combined value is its own stored string. It is not built from the flammable, toxic,
        /// environmental or lost-production consequence properties beside it, and nothing here
        /// refreshes it when those change.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TK_COMB_CONSEQ_C")]
        public String TankCombinedConseq {
            get {
                return GetStringValue("MI_CRITANAL_TK_COMB_CONSEQ_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_COMB_CONSEQ_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TK_CORR_CAT_C")]
        public String TankCorrosionCat {
            get {
                return GetStringValue("MI_CRITANAL_TK_CORR_CAT_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_CORR_CAT_C"].Value = value;
            }
        }

        /// <summary>
        /// TankEnviroCleanupCost and TankUnitCleanupCost map to different fields. This class does
        /// not multiply, sum or otherwise relate them.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TK_ENVIR_CLN_CST_N")]
        public Double TankEnviroCleanupCost {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TK_ENVIR_CLN_CST_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_ENVIR_CLN_CST_N"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TK_ENVIRON_CAT_C")]
        public String TankEnviroConseq {
            get {
                return GetStringValue("MI_CRITANAL_TK_ENVIRON_CAT_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_ENVIRON_CAT_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TK_FILL_HGT_N")]
        public Double TankFillHeight {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TK_FILL_HGT_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_FILL_HGT_N"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TK_FLAM_CONSEQ_C")]
        public String TankFlammConseq {
            get {
                return GetStringValue("MI_CRITANAL_TK_FLAM_CONSEQ_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_FLAM_CONSEQ_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TK_FOUND_TYPE_C")]
        public String TankFoundationType {
            get {
                return GetStringValue("MI_CRITANAL_TK_FOUND_TYPE_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_FOUND_TYPE_C"].Value = value;
            }
        }

        /// <summary>
        /// The initial and average leak rates for the tank are separate fields. The class does not
        /// derive either one from the other.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TK_INIT_LEAK_RTE_N")]
        public Double TankInitialLeakRate {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TK_INIT_LEAK_RTE_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_INIT_LEAK_RTE_N"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TK_INSP_INTVL_C")]
        public Double TankInspectionInterval {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TK_INSP_INTVL_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_INSP_INTVL_C"].Value = value;
            }
        }

        /// <summary>
        /// Internal and underside corrosion rates sit in separate fields. TankCorrosionCat is a
        /// third, string field that is not computed from either rate here.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TK_INT_COR_RTE_N")]
        public Double TankInternalCorrosionRate {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TK_INT_COR_RTE_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_INT_COR_RTE_N"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TK_LEAK_EFFECT_C")]
        public String TankLeakEffect {
            get {
                return GetStringValue("MI_CRITANAL_TK_LEAK_EFFECT_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_LEAK_EFFECT_C"].Value = value;
            }
        }

        /// <summary>
        /// This is the category string. The numeric cost is TankLostProductCost, a separate field,
        /// and setting one leaves the other untouched.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TK_LOST_PROD_CON_C")]
        public String TankLostProdConseq {
            get {
                return GetStringValue("MI_CRITANAL_TK_LOST_PROD_CON_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_LOST_PROD_CON_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TK_LOST_PROD_CST_N")]
        public Double TankLostProductCost {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TK_LOST_PROD_CST_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_LOST_PROD_CST_N"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TK_MIX_TOX_LK_RT_N")]
        public Double TankMixedToxicLeakRate {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TK_MIX_TOX_LK_RT_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_MIX_TOX_LK_RT_N"].Value = value;
            }
        }

        /// <summary>
        /// Reading this flag goes through the Boolean default helper. The setter stores the plain
        /// bool.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TK_PERS_FLUID_F")]
        public Boolean TankPersistentFluid {
            get {
                return GetBooleanValueUseDefault("MI_CRITANAL_TK_PERS_FLUID_F");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_PERS_FLUID_F"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TK_TOXIC_CONSEQ_C")]
        public String TankToxicConsequence {
            get {
                return GetStringValue("MI_CRITANAL_TK_TOXIC_CONSEQ_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_TOXIC_CONSEQ_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TK_UNDER_COR_RTE_N")]
        public Double TankUndersideCorrosionRate {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TK_UNDER_COR_RTE_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_UNDER_COR_RTE_N"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TK_CLEAN_COST_N")]
        public Double TankUnitCleanupCost {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TK_CLEAN_COST_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TK_CLEAN_COST_N"].Value = value;
            }
        }

        /// <summary>
        /// The keys are held as one string. This class neither splits nor validates it, so its
        /// separator format is up to the code that reads and writes it.
        /// </summary>
        [DataFieldProperty("MI_MRBIANAL_T_DG_MC_EVL_FM_K_C")]
        public String TestDegaradationMechanismEvaluationFamilyKeys {
            get {
                return GetStringValue("MI_MRBIANAL_T_DG_MC_EVL_FM_K_C");
            }
            set {
                this.Entity.Fields["MI_MRBIANAL_T_DG_MC_EVL_FM_K_C"].Value = value;
            }
        }

        /// <summary>
        /// This field is separate from the evaluation family keys above. The two strings are stored
        /// independently even when they describe related items.
        /// </summary>
        [DataFieldProperty("MI_MRBIANAL_T_DG_MCH_ENT_KYS_C")]
        public String TestDegradationMechanismEntityKeys {
            get {
                return GetStringValue("MI_MRBIANAL_T_DG_MCH_ENT_KYS_C");
            }
            set {
                this.Entity.Fields["MI_MRBIANAL_T_DG_MCH_ENT_KYS_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_EXT_TOT_PIP_LGTH_N")]
        public Double TotalPipingLength {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_EXT_TOT_PIP_LGTH_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_EXT_TOT_PIP_LGTH_N"].Value = value;
            }
        }

        /// <summary>
        /// The value is stored, not computed. No property in this class derives it from the
        /// probability or consequence inputs around it.
        /// </summary>
        [DataFieldProperty("MI_MRBIANAL_TOTAL_PROB_FAIL_N")]
        public Double TotalProbabilityOfFailure {
            get {
                return GetNumericValueUseDefault("MI_MRBIANAL_TOTAL_PROB_FAIL_N");
            }
            set {
                this.Entity.Fields["MI_MRBIANAL_TOTAL_PROB_FAIL_N"].Value = value;
            }
        }

        /// <summary>
        /// The toxic properties from here on are independent fields. Affected area, end-effect
        /// distance and consequence category are stored values, not results calculated inside this
        /// class.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TOX_AFF_AREA_N")]
        public Double ToxicAffectedArea {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TOX_AFF_AREA_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TOX_AFF_AREA_N"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TOX_CONSEQ_CAT_C")]
        public String ToxicConseqCat {
            get {
                return GetStringValue("MI_CRITANAL_TOX_CONSEQ_CAT_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TOX_CONSEQ_CAT_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TOX_DIST_END_AFF_N")]
        public Double ToxicDistToEndAffect {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TOX_DIST_END_AFF_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TOX_DIST_END_AFF_N"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_FLD_TOXMIX_BOUY_C")]
        public String ToxicMixBouyancy {
            get {
                return GetStringValue("MI_CRITANAL_FLD_TOXMIX_BOUY_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_FLD_TOXMIX_BOUY_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_FLD_TOXMIX_ENDPT_N")]
        public Double ToxicMixEndPt {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_FLD_TOXMIX_ENDPT_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_FLD_TOXMIX_ENDPT_N"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TOX_REL_DURAT_N")]
        public Double ToxicMixedReleaseDuration {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TOX_REL_DURAT_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TOX_REL_DURAT_N"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TOX_MIX_REL_RATE_N")]
        public Double ToxicMixedReleaseRate {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TOX_MIX_REL_RATE_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TOX_MIX_REL_RATE_N"].Value = value;
            }
        }

        /// <summary>
        /// Setting this flag to false clears nothing. The mixture fluid, buoyancy, endpoint,
        /// release rate and duration fields keep their values.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_FLD_TOXMIX_F")]
        public Boolean ToxicMixture {
            get {
                return GetBooleanValueUseDefault("MI_CRITANAL_FLD_TOXMIX_F");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_FLD_TOXMIX_F"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_FLD_TOXMIX_FLUID_C")]
        public String ToxicMixtureFluid {
            get {
                return GetStringValue("MI_CRITANAL_FLD_TOXMIX_FLUID_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_FLD_TOXMIX_FLUID_C"].Value = value;
            }
        }

        /// <summary>
        /// ToxicReleaseRate and ToxicMixedReleaseRate use different identifiers, TOX_REL_RATE and
        /// TOX_MIX_REL_RATE. They are separate fields, and a change to one never reaches the other.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TOX_REL_RATE_N")]
        public Double ToxicReleaseRate {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TOX_REL_RATE_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TOX_REL_RATE_N"].Value = value;
            }
        }

        /// <summary>
        /// Tube properties come in channel-side and shell-side pairs: final state, corrosion rate,
        /// fluid type and initial state. Each side is its own field, and the class never combines a
        /// pair.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_FIN_ST_CHNL_C")]
        public String TubeFinalStateChannelSide {
            get {
                return GetStringValue("MI_CRITANAL_TB_FIN_ST_CHNL_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_FIN_ST_CHNL_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TB_FIN_ST_SHELL_C")]
        public String TubeFinalStateShellSide {
            get {
                return GetStringValue("MI_CRITANAL_TB_FIN_ST_SHELL_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_FIN_ST_SHELL_C"].Value = value;
            }
        }

        /// <summary>
        /// The average and initial tube leak rates are stored separately. Neither is updated when
        /// the other is set.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_AVE_LEAK_RATE_N")]
        public Double TubeAverageLeakRate {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TB_AVE_LEAK_RATE_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_AVE_LEAK_RATE_N"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TB_COMB_CONS_CAT_C")]
        public String TubeCombConseqCat {
            get {
                return GetStringValue("MI_CRITANAL_TB_COMB_CONS_CAT_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_COMB_CONS_CAT_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TB_CORR_CAT_C")]
        public String TubeCorrCat {
            get {
                return GetStringValue("MI_CRITANAL_TB_CORR_CAT_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_CORR_CAT_C"].Value = value;
            }
        }

        /// <summary>
        /// The two tube corrosion rates are stored as separate Doubles. Nothing here takes their
        /// sum or maximum, so any such combination happens elsewhere.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_COR_RTE_CHL_N")]
        public Double TubeCorrosionRateChannelSide {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TB_COR_RTE_CHL_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_COR_RTE_CHL_N"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TB_COR_RTE_SHL_N")]
        public Double TubeCorrosionRateShellSide {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TB_COR_RTE_SHL_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_COR_RTE_SHL_N"].Value = value;
            }
        }

        /// <summary>
        /// The value is read with the numeric default helper, like the other Double properties. The
        /// setter assigns the Double without checking its sign.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_DELTA_PRES_C")]
        public Double TubeDeltaPressure {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TB_DELTA_PRES_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_DELTA_PRES_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TB_FLM_CONS_CAT_C")]
        public String TubeFlamConseqCat {
            get {
                return GetStringValue("MI_CRITANAL_TB_FLM_CONS_CAT_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_FLM_CONS_CAT_C"].Value = value;
            }
        }

        /// <summary>
        /// This identifier is TB_FLM_LK_CAT, distinct from the TB_FLM_CONS_CAT identifier behind
        /// TubeFlamConseqCat above. The two category strings are stored separately.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_FLM_LK_CAT_C")]
        public String TubeFlamRateCateg {
            get {
                return GetStringValue("MI_CRITANAL_TB_FLM_LK_CAT_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_FLM_LK_CAT_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TB_FLAM_LEAK_TYP_C")]
        public String TubeFlammableLeakType {
            get {
                return GetStringValue("MI_CRITANAL_TB_FLAM_LEAK_TYP_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_FLAM_LEAK_TYP_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TB_FLUID_CHL_C")]
        public String TubeFluidTypeChannelSide {
            get {
                return GetStringValue("MI_CRITANAL_TB_FLUID_CHL_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_FLUID_CHL_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TB_FLUID_SHL_C")]
        public String TubeFluidTypeShell {
            get {
                return GetStringValue("MI_CRITANAL_TB_FLUID_SHL_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_FLUID_SHL_C"].Value = value;
            }
        }

        /// <summary>
        /// The initial wall thickness is a stored input. No remaining thickness is computed from it
        /// and the corrosion rates in this class.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_INIT_WALL_TCK_N")]
        public Double TubeInitWallThickness {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TB_INIT_WALL_TCK_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_INIT_WALL_TCK_N"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TB_INIT_LK_RTE_N")]
        public Double TubeInitialLeakRate {
            get {
                return GetNumericValueUseDefault("MI_CRITANAL_TB_INIT_LK_RTE_N");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_INIT_LK_RTE_N"].Value = value;
            }
        }

        /// <summary>
        /// The initial-state strings pair with the final-state strings above by side. Each of the
        /// four is a separate field, and setting an initial state does not reset the matching final
        /// state.
        /// </summary>
        [DataFieldProperty("MI_CRITANAL_TB_INITSTATE_CHL_C")]
        public String TubeInitialStateChannel {
            get {
                return GetStringValue("MI_CRITANAL_TB_INITSTATE_CHL_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_INITSTATE_CHL_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_CRITANAL_TB_INITSTATE_SHL_C")]
        public String TubeInitialStateShell {
            get {
                return GetStringValue("MI_CRITANAL_TB_INITSTATE_SHL_C");
            }
            set {
                this.Entity.Fields["MI_CRITANAL_TB_INITSTATE_SHL_C"].Value = value;
            }
        }
    }
}
