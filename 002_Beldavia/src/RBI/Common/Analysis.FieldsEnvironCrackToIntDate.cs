using System;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Common.Interfaces.Core;

namespace Beldavia.RBI.Common
{
    /// <summary>
    /// The wrapper class that represents the Analysis entity
    /// </summary>
    public partial class Analysis : EntityWrapper
    {
        #region Properties
        /// <summary>
        /// Gets/Sets the value of the Environmental Cracking Years In Service data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_YEARS_SERV_N")]
        public double EnvironCrackYrsInService
        {
            // Numeric getters use the defaulting read, so a caller cannot tell a stored value from
            // a missing one that fell back to the default. Code that must react to an empty field
            // has to look at Entity.Fields directly. The literal here must match the attribute and
            // the setter key exactly, because the three strings are never checked against each
            // other.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EC_YEARS_SERV_N"); }
            // The setter stores the double as given, with no range or unit check. Negative or
            // out-of-range years go through unchanged.
            set { Entity.Fields["MI_CRITANAL_EC_YEARS_SERV_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Environmental Cracking Yrs Last Inspected data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_YRS_LST_INSP_N")]
        public double EnvironCrackYrsLastInsp
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EC_YRS_LST_INSP_N"); }
            set { Entity.Fields["MI_CRITANAL_EC_YRS_LST_INSP_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Environmental Cracking Inspection Confidence data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_INSP_CONF_FCT_C")]
        public string EnvironCrackingInspConf
        {
            // This confidence is kept as a string, while the external confidence appears in both a
            // numeric factor field and a string field. Do not assume the two areas share a
            // representation.
            get { return GetStringValue("MI_CRITANAL_EC_INSP_CONF_FCT_C"); }
            set { Entity.Fields["MI_CRITANAL_EC_INSP_CONF_FCT_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Environmental Cracking No Of Insp data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_NO_INSP_N")]
        public double EnvironCrackingNoOfInsp
        {
            // The inspection count is typed as double rather than an integer, so fractional values
            // can be stored and read back. Round it before using it as a count.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EC_NO_INSP_N"); }
            set { Entity.Fields["MI_CRITANAL_EC_NO_INSP_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Equipment Description data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_DESCRIPTION_C")]
        public string EquipmentDescription
        {
            get { return GetStringValue("MI_CRITANAL_EQ_DESCRIPTION_C"); }
            set { Entity.Fields["MI_CRITANAL_EQ_DESCRIPTION_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Equipment Family key data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_MRBIANAL_EQUIP_FAMIL_KEY_N")]
        public double EquipmentFamilyKey
        {
            // These keys are read as doubles through the defaulting getter. A missing key
            // therefore comes back as the default number, not as null. Check for that before using
            // it to look up a related record.
            get { return GetNumericValueUseDefault("MI_MRBIANAL_EQUIP_FAMIL_KEY_N"); }
            set { Entity.Fields["MI_MRBIANAL_EQUIP_FAMIL_KEY_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Equipment ID data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_ID_C")]
        public string EquipmentID
        {
            get { return GetStringValue("MI_CRITANAL_EQ_ID_C"); }
            set { Entity.Fields["MI_CRITANAL_EQ_ID_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Equipment Key data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_MRBIANAL_EQUIP_KEY_N")]
        public double EquipmentKey
        {
            // Reading this key has the same default fallback as the family key above.
            get { return GetNumericValueUseDefault("MI_MRBIANAL_EQUIP_KEY_N"); }
            set { Entity.Fields["MI_MRBIANAL_EQUIP_KEY_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the EST MIN TCK Override data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_EST_TCK_OVRDE_F")]
        public bool EstMinTckOverride
        {
            // Boolean flags also go through a defaulting read, so an unset flag and an explicit
            // false may look the same here. This one pairs with EstMinThicknessInput below.
            get { return GetBooleanValueUseDefault("MI_CRITANAL_EQ_EST_TCK_OVRDE_F"); }
            set { Entity.Fields["MI_CRITANAL_EQ_EST_TCK_OVRDE_F"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the EST MIN TCK Input data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_EST_TCK_INPUT_N")]
        public double EstMinThicknessInput
        {
            // This is the input value that pairs with the EstMinTckOverride flag. Nothing in the
            // property itself ties the two together.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EQ_EST_TCK_INPUT_N"); }
            set { Entity.Fields["MI_CRITANAL_EQ_EST_TCK_INPUT_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Est Release Rate data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EST_RELEASE_RATE_N")]
        public double EstimatedReleaseRate
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EST_RELEASE_RATE_N"); }
            set { Entity.Fields["MI_CRITANAL_EST_RELEASE_RATE_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Eta data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_MRBIANAL_ETA_N")]
        public double Eta
        {
            get { return GetNumericValueUseDefault("MI_MRBIANAL_ETA_N"); }
            set { Entity.Fields["MI_MRBIANAL_ETA_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Event Type data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_ANAL_TYPE_C")]
        public string EventType
        {
            get { return GetStringValue("MI_CRITANAL_ANAL_TYPE_C"); }
            set { Entity.Fields["MI_CRITANAL_ANAL_TYPE_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Calc Corrosion Rate data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_CAL_C_RTE_N")]
        public double ExtCalcCorrosionRate
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_CAL_C_RTE_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_CAL_C_RTE_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Coating Factor data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_COAT_FACTOR_N")]
        public double ExtCoatingFactor
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_COAT_FACTOR_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_COAT_FACTOR_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Complexity Category data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_COMPLEX_CAT_C")]
        public string ExtComplexityCategory
        {
            get { return GetStringValue("MI_CRITANAL_EXT_COMPLEX_CAT_C"); }
            set { Entity.Fields["MI_CRITANAL_EXT_COMPLEX_CAT_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Corr Factor data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_CORR_FACTOR_N")]
        public double ExtCorrFactor
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_CORR_FACTOR_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_CORR_FACTOR_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Corr Inspection Priority data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_INS_PRIO_RNK_C")]
        public double ExtCorrInspPriority
        {
            // The field name ends in "_C" but is read as a number. The getter decides the type,
            // not the suffix, so keep it numeric unless the stored data changes too.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_INS_PRIO_RNK_C"); }
            set { Entity.Fields["MI_CRITANAL_EXT_INS_PRIO_RNK_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Corr Rate data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_CORR_RATE_N")]
        public double ExtCorrRate
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_CORR_RATE_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_CORR_RATE_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Corr Rate Expected data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_EXP_COR_RATE_N")]
        public double ExtCorrRateExpected
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_EXP_COR_RATE_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_EXP_COR_RATE_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Corr Rate Selected data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_SEL_COR_RATE_N")]
        public double ExtCorrRateSelected
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_SEL_COR_RATE_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_SEL_COR_RATE_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Corrosion Probability Cat data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_C_PROB_CAT_C")]
        public string ExtCorrosionProbabilityCat
        {
            get { return GetStringValue("MI_CRITANAL_EXT_C_PROB_CAT_C"); }
            set { Entity.Fields["MI_CRITANAL_EXT_C_PROB_CAT_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Date In Service data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_INSERV_DATE_D")]
        public DateTime? ExtDateInService
        {
            // Date getters return a nullable DateTime and have no default fallback, unlike the
            // numeric and flag getters. Callers must handle null.
            get { return GetDateValue("MI_CRITANAL_EXT_INSERV_DATE_D"); }
            // A null assignment is written straight into the field, which leaves the date empty.
            set { Entity.Fields["MI_CRITANAL_EXT_INSERV_DATE_D"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Date Last Inspected data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_LST_INSP_DTE_D")]
        public DateTime? ExtDateLastInspected
        {
            // This can be null as well, so check it before comparing it with ExtDateInService.
            get { return GetDateValue("MI_CRITANAL_EXT_LST_INSP_DTE_D"); }
            set { Entity.Fields["MI_CRITANAL_EXT_LST_INSP_DTE_D"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Est Min Tck data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_EST_MIN_THCK_N")]
        public double ExtEstMinTck
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_EST_MIN_THCK_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_EST_MIN_THCK_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Est Wall Loss data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_EST_WALL_LOS_N")]
        public double ExtEstWallLoss
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_EST_WALL_LOS_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_EST_WALL_LOS_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Fract Wall Loss data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_FRCT_WLL_LOS_N")]
        public double ExtFractWallLoss
        {
            // This is kept separately from ExtEstWallLoss and ExtWallRatio. Writing one never
            // updates the others, so any caller that changes a wall-loss input must set the
            // dependent values itself.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_FRCT_WLL_LOS_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_FRCT_WLL_LOS_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Insp Confidence Factor data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_INSP_CON_FCT_N")]
        public double ExtInspConfidenceFactor
        {
            // This numeric factor and the string ExtInspectConfidence are separate fields. Setting
            // one does not change the other.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_INSP_CON_FCT_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_INSP_CON_FCT_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Inspect Confidence data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_INSP_CONF_C")]
        public string ExtInspectConfidence
        {
            get { return GetStringValue("MI_CRITANAL_EXT_INSP_CONF_C"); }
            set { Entity.Fields["MI_CRITANAL_EXT_INSP_CONF_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Insulation Condition Factor data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_INS_COND_FCT_N")]
        public double ExtInsulationConditionFactor
        {
            // The condition and type factors are separate numbers from the InsulationCondition and
            // InsulationType strings. Nothing here keeps them in step.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_INS_COND_FCT_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_INS_COND_FCT_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Insulation Type Factor data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_INSL_TYP_FCT_N")]
        public double ExtInsulationTypeFactor
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_INSL_TYP_FCT_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_INSL_TYP_FCT_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Long Term Avg Corr Rate data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_LTAVECORRATE_N")]
        public double ExtLongTermAvgCorrRate
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_LTAVECORRATE_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_LTAVECORRATE_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext No Of Inspections data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_NO_EXT_INSP_N")]
        public double ExtNoOfInspections
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_NO_EXT_INSP_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_NO_EXT_INSP_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Short Term Avg Corr Rate data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_STAVECORRATE_N")]
        public double ExtShortTermAvgCorrRate
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_STAVECORRATE_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_STAVECORRATE_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Wall Ratio data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_WALL_RATIO_N")]
        public double ExtWallRatio
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_WALL_RATIO_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_WALL_RATIO_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Ext Yrs In Service data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_YEARS_SERV_N")]
        public double ExtYrsInService
        {
            // This is independent of ExternalAge and of the in-service date. No conversion between
            // years and dates happens in this class.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_YEARS_SERV_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_YEARS_SERV_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the External Age data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_AGE_N")]
        public double ExternalAge
        {
            // This pairs with the ExternalAgeOverride flag. The property stores the value whatever
            // the flag says.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EXT_AGE_N"); }
            set { Entity.Fields["MI_CRITANAL_EXT_AGE_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the External Age Override data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_AGE_OVERIDE_F")]
        public bool ExternalAgeOverride
        {
            // An unset override reads back as the flag default through the defaulting getter.
            get { return GetBooleanValueUseDefault("MI_CRITANAL_EXT_AGE_OVERIDE_F"); }
            set { Entity.Fields["MI_CRITANAL_EXT_AGE_OVERIDE_F"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Facility data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_FACILITY_C")]
        public string Facility
        {
            get { return GetStringValue("MI_CRITANAL_EQ_FACILITY_C"); }
            set { Entity.Fields["MI_CRITANAL_EQ_FACILITY_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Final State data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_FINAL_STATE_C")]
        public string FinalState
        {
            get { return GetStringValue("MI_CRITANAL_FINAL_STATE_C"); }
            set { Entity.Fields["MI_CRITANAL_FINAL_STATE_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Flamm Affected Area data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_FLAM_AFFECT_AREA_N")]
        public double FlammAffectedArea
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_FLAM_AFFECT_AREA_N"); }
            set { Entity.Fields["MI_CRITANAL_FLAM_AFFECT_AREA_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Flamm Conseq Categ data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_FLAM_CONSEQ_CAT_C")]
        public string FlammConseqCateg
        {
            get { return GetStringValue("MI_CRITANAL_FLAM_CONSEQ_CAT_C"); }
            set { Entity.Fields["MI_CRITANAL_FLAM_CONSEQ_CAT_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Flamm Dist To End Affect data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_FLAM_DIST_AFFECT_N")]
        public double FlammDistToEndAffect
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_FLAM_DIST_AFFECT_N"); }
            set { Entity.Fields["MI_CRITANAL_FLAM_DIST_AFFECT_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Flamm Pool Area data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_FLAM_POOL_AREA_N")]
        public double FlammPoolArea
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_FLAM_POOL_AREA_N"); }
            set { Entity.Fields["MI_CRITANAL_FLAM_POOL_AREA_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Flash Pt data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_FLD_FLASH_PT_N")]
        public double FlashPt
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_FLD_FLASH_PT_N"); }
            set { Entity.Fields["MI_CRITANAL_FLD_FLASH_PT_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Fluid Type data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_FLD_REP_TYPE_C")]
        public string FluidType
        {
            get { return GetStringValue("MI_CRITANAL_FLD_REP_TYPE_C"); }
            set { Entity.Fields["MI_CRITANAL_FLD_REP_TYPE_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Free Water data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_FREE_H2O_N")]
        public double FreeWater
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EC_FREE_H2O_N"); }
            set { Entity.Fields["MI_CRITANAL_EC_FREE_H2O_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the H2S Concentration data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_H2S_CONC_C")]
        public double H2SConcentration
        {
            // This is numeric despite the "_C" suffix in its field name. Keep it read as a number,
            // as with the inspection priority fields.
            get { return GetNumericValueUseDefault("MI_CRITANAL_EC_H2S_CONC_C"); }
            set { Entity.Fields["MI_CRITANAL_EC_H2S_CONC_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the H CF data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_FLD_HCF_N")]
        public double HCf
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_FLD_HCF_N"); }
            set { Entity.Fields["MI_CRITANAL_FLD_HCF_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the HIC Resistant Steel data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_HIC_RESIS_STL_F")]
        public bool HICResistantSteel
        {
            // An unset flag reads back as the default value, not as unknown.
            get { return GetBooleanValueUseDefault("MI_CRITANAL_EC_HIC_RESIS_STL_F"); }
            set { Entity.Fields["MI_CRITANAL_EC_HIC_RESIS_STL_F"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Initial Potential data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EC_INIT_POTENT_C")]
        public string InitialPotential
        {
            get { return GetStringValue("MI_CRITANAL_EC_INIT_POTENT_C"); }
            set { Entity.Fields["MI_CRITANAL_EC_INIT_POTENT_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Initial State data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_CONS_INTI_STATE_C")]
        public string InitialState
        {
            get { return GetStringValue("MI_CRITANAL_CONS_INTI_STATE_C"); }
            set { Entity.Fields["MI_CRITANAL_CONS_INTI_STATE_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Initial Wall Tck data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_INIT_WALL_TCK_N")]
        public double InitialWallTck
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EQ_INIT_WALL_TCK_N"); }
            set { Entity.Fields["MI_CRITANAL_EQ_INIT_WALL_TCK_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Inside Diameter data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EQ_INSIDE_DIAM_N")]
        public double InsideDiameter
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_EQ_INSIDE_DIAM_N"); }
            set { Entity.Fields["MI_CRITANAL_EQ_INSIDE_DIAM_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Inspection Priority Rolled Up data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_INSPE_PRIOR_UP_N")]
        public double InspectionPriorityRolledUp
        {
            // This is stored separately from IntCorrInspPriority and ExtCorrInspPriority. Changing
            // either of those does not update this value.
            get { return GetNumericValueUseDefault("MI_CRITANAL_INSPE_PRIOR_UP_N"); }
            set { Entity.Fields["MI_CRITANAL_INSPE_PRIOR_UP_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Insulated data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_INSULATED_F")]
        public bool Insulated
        {
            // An unset flag takes the default. Insulation strings and factors below are still
            // readable when this is false.
            get { return GetBooleanValueUseDefault("MI_CRITANAL_EXT_INSULATED_F"); }
            set { Entity.Fields["MI_CRITANAL_EXT_INSULATED_F"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Insulation Condition data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_INSUL_COND_C")]
        public string InsulationCondition
        {
            get { return GetStringValue("MI_CRITANAL_EXT_INSUL_COND_C"); }
            set { Entity.Fields["MI_CRITANAL_EXT_INSUL_COND_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Insulation Type data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_EXT_INSUL_TYPE_C")]
        public string InsulationType
        {
            get { return GetStringValue("MI_CRITANAL_EXT_INSUL_TYPE_C"); }
            set { Entity.Fields["MI_CRITANAL_EXT_INSUL_TYPE_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Int Corr Inspection Priority data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_INT_INS_PRIO_RNK_C")]
        public double IntCorrInspPriority
        {
            // This is numeric despite the "_C" suffix, matching ExtCorrInspPriority.
            get { return GetNumericValueUseDefault("MI_CRITANAL_INT_INS_PRIO_RNK_C"); }
            set { Entity.Fields["MI_CRITANAL_INT_INS_PRIO_RNK_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Int Corr Rate data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_INT_CORR_RATE_N")]
        public double IntCorrRate
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_INT_CORR_RATE_N"); }
            set { Entity.Fields["MI_CRITANAL_INT_CORR_RATE_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Int Corr Rate Expected data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_INT_EXP_COR_RTE_N")]
        public double IntCorrRateExpected
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_INT_EXP_COR_RTE_N"); }
            set { Entity.Fields["MI_CRITANAL_INT_EXP_COR_RTE_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Int Corrosion Factor data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_INT_CORR_FACTOR_N")]
        public double IntCorrosionFactor
        {
            get { return GetNumericValueUseDefault("MI_CRITANAL_INT_CORR_FACTOR_N"); }
            set { Entity.Fields["MI_CRITANAL_INT_CORR_FACTOR_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Int Corrosion Probability Cat data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_INT_C_PROB_CAT_C")]
        public string IntCorrosionProbabilityCat
        {
            get { return GetStringValue("MI_CRITANAL_INT_C_PROB_CAT_C"); }
            set { Entity.Fields["MI_CRITANAL_INT_C_PROB_CAT_C"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Int Corrosion Rate Selected data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_INT_SEL_COR_RATE_N")]
        public double IntCorrosionRateSelected
        {
            // The selected rate is its own field. Setting IntCorrRate or IntCorrRateExpected does
            // not fill it in.
            get { return GetNumericValueUseDefault("MI_CRITANAL_INT_SEL_COR_RATE_N"); }
            set { Entity.Fields["MI_CRITANAL_INT_SEL_COR_RATE_N"].Value = value; }
        }

        /// <summary>
        /// Gets/Sets the value of the Int Date In Service data field
        /// </summary>
        [DataFieldPropertyAttribute("MI_CRITANAL_INT_IN_SERV_DATE_C")]
        public DateTime? IntDateInService
        {
            // This is read as a nullable date even though its field name ends in "_C". Keep the
            // date getter so that existing callers still get DateTime? with null for an empty
            // value.
            get { return GetDateValue("MI_CRITANAL_INT_IN_SERV_DATE_C"); }
            set { Entity.Fields["MI_CRITANAL_INT_IN_SERV_DATE_C"].Value = value; }
        }
        #endregion
    }
}
