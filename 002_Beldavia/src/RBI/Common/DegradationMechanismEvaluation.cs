/*
 * Exposes the fields of one stored entity as typed C# properties and lets that entity be run
 * through a calculator that is found at run time. Each property names its field ID once in a
 * DataFieldProperty attribute and twice in its accessors. Reads go through base-class helpers
 * chosen by type, while writes assign straight into Entity.Fields. Calculate hands the analysis
 * and this wrapper to the calculator, then calls Entity.Update, so values written through the
 * setters during the calculation are on the entity when Update runs. No property derives its value
 * from another; each reads and writes only its own field.
 */
using System;

using Beldavia.Core.DataManager.ObjectModel;

namespace Beldavia.RBI.Common
{
	/// <summary>
	/// Wraps a single entity held by the EntityWrapper base. Its field IDs use two prefixes,
	/// MI_RBDEMEEV_ and MI_CRDEMEEV_, and both sets are written through the same Entity.Fields
	/// collection.
	/// </summary>
	public class DegradationMechanismEvaluation : EntityWrapper
	{
		/// <summary>
		/// The ID in the attribute must stay identical to the two IDs in the accessors. If only one
		/// of them is edited, the attribute names a different field from the one the property
		/// actually reads and writes.
		/// </summary>
		[DataFieldProperty("MI_RBDEMEEV_AGE_N")]
		public double Age
		{
			// Numeric getters call GetNumericValueUseDefault instead of reading Entity.Fields, so
			// a read takes a different path from the matching write below. The value returned for
			// an empty field is decided in the base class, not here.
			get { return this.GetNumericValueUseDefault("MI_RBDEMEEV_AGE_N"); }
			// Setters pass the value to the field with no validation or range check here, so any
			// double, including a negative value or NaN, is assigned as given.
			set { this.Entity.Fields["MI_RBDEMEEV_AGE_N"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_BM_CALC_RT_N")]
		public double BMCalculatedRate
		{
			get { return this.GetNumericValueUseDefault("MI_RBDEMEEV_BM_CALC_RT_N"); }
			set { this.Entity.Fields["MI_RBDEMEEV_BM_CALC_RT_N"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_BM_COR_RT_C")]
		public string BMCorrosionRate
		{
			get { return this.GetStringValue("MI_RBDEMEEV_BM_COR_RT_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_BM_COR_RT_C"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_BM_EST_RT_N")]
		public double BMEstimatedRate
		{
			get { return this.GetNumericValueUseDefault("MI_RBDEMEEV_BM_EST_RT_N"); }
			set { this.Entity.Fields["MI_RBDEMEEV_BM_EST_RT_N"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_BM_MEASU_RT_N")]
		public double BMMeasuredRate
		{
			get { return this.GetNumericValueUseDefault("MI_RBDEMEEV_BM_MEASU_RT_N"); }
			set { this.Entity.Fields["MI_RBDEMEEV_BM_MEASU_RT_N"].Value = value; }
		}

		/// <summary>
		/// This ID carries the MI_CRDEMEEV_ prefix, while the BM rate fields above use
		/// MI_RBDEMEEV_. CalculatedCorrosionRate, CorrosionRate and SelectedCorrosionRate are three
		/// separate stored values that this class never reconciles with one another.
		/// </summary>
		[DataFieldProperty("MI_CRDEMEEV_CALC_COR_RT_N")]
		public double CalculatedCorrosionRate
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_CALC_COR_RT_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_CALC_COR_RT_N"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_COAT_QUAL_C")]
		public string CoatingQuality
		{
			get { return this.GetStringValue("MI_RBDEMEEV_COAT_QUAL_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_COAT_QUAL_C"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_COMPL_C")]
		public string Complexity
		{
			get { return this.GetStringValue("MI_RBDEMEEV_COMPL_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_COMPL_C"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_COR_RATE_N")]
		public double CorrosionRate
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_COR_RATE_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_COR_RATE_N"].Value = value; }
		}

		/// <summary>
		/// CyanidesFlag is a boolean field, and Cyanides below is a separate string field with the
		/// other prefix. Setting one leaves the other unchanged.
		/// </summary>
		[DataFieldProperty("MI_RBDEMEEV_CYANI_F")]
		public bool CyanidesFlag
		{
			// Boolean getters return a plain bool, not bool?, so an unset flag field cannot be
			// told apart from whatever value GetBooleanValueUseDefault supplies for it.
			get { return this.GetBooleanValueUseDefault("MI_RBDEMEEV_CYANI_F"); }
			set { this.Entity.Fields["MI_RBDEMEEV_CYANI_F"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_CYANI_C")]
		public string Cyanides
		{
			get { return this.GetStringValue("MI_CRDEMEEV_CYANI_C"); }
			set { this.Entity.Fields["MI_CRDEMEEV_CYANI_C"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_DAM_CALC_FLG_F")]
		public bool DamageCalculationFlag
		{
			get { return this.GetBooleanValueUseDefault("MI_RBDEMEEV_DAM_CALC_FLG_F"); }
			set { this.Entity.Fields["MI_RBDEMEEV_DAM_CALC_FLG_F"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_DAM_COM_T")]
		public string DamageComments
		{
			get { return this.GetStringValue("MI_RBDEMEEV_DAM_COM_T"); }
			set { this.Entity.Fields["MI_RBDEMEEV_DAM_COM_T"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_DAMAG_FACTO_C")]
		public string DamageFactor
		{
			get { return this.GetStringValue("MI_RBDEMEEV_DAMAG_FACTO_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_DAMAG_FACTO_C"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_DAM_MECH_C")]
		public string DamageMechanism
		{
			get { return this.GetStringValue("MI_RBDEMEEV_DAM_MECH_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_DAM_MECH_C"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_DAMAG_TYPE_C")]
		public string DamageType
		{
			get { return this.GetStringValue("MI_CRDEMEEV_DAMAG_TYPE_C"); }
			set { this.Entity.Fields["MI_CRDEMEEV_DAMAG_TYPE_C"].Value = value; }
		}

		/// <summary>
		/// Dates are nullable and the setter accepts null, so clearing DateInService writes null to
		/// the field rather than any placeholder date.
		/// </summary>
		[DataFieldProperty("MI_RBDEMEEV_DATE_IN_SERV_DT")]
		public DateTime? DateInService
		{
			get { return this.GetDateValue("MI_RBDEMEEV_DATE_IN_SERV_DT"); }
			set { this.Entity.Fields["MI_RBDEMEEV_DATE_IN_SERV_DT"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_DEG_MEC_DESC_C")]
		public string DegradationMechanismDescription
		{
			get { return this.GetStringValue("MI_RBDEMEEV_DEG_MEC_DESC_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_DEG_MEC_DESC_C"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_DES_TUBE_VEL_N")]
		public double DesignTubeVelocity
		{
			get { return this.GetNumericValueUseDefault("MI_RBDEMEEV_DES_TUBE_VEL_N"); }
			set { this.Entity.Fields["MI_RBDEMEEV_DES_TUBE_VEL_N"].Value = value; }
		}

		/// <summary>
		/// DF is a numeric field distinct from the string DamageFactor above. Writing one does not
		/// update the other.
		/// </summary>
		[DataFieldProperty("MI_RBDEMEEV_DF_N")]
		public double DF
		{
			get { return this.GetNumericValueUseDefault("MI_RBDEMEEV_DF_N"); }
			set { this.Entity.Fields["MI_RBDEMEEV_DF_N"].Value = value; }
		}

		/// <summary>
		/// The key is stored and returned as a double like every other numeric field here, so a
		/// caller that needs an integer key must convert it.
		/// </summary>
		[DataFieldProperty("MI_CRDEMEEV_EQU_FAM_KEY_N")]
		public double EquipmentFamilyKey
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_EQU_FAM_KEY_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_EQU_FAM_KEY_N"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_EQUIP_KEY_N")]
		public double EquipmentKey
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_EQUIP_KEY_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_EQUIP_KEY_N"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_ESTIM_C")]
		public string Estimated
		{
			get { return this.GetStringValue("MI_RBDEMEEV_ESTIM_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_ESTIM_C"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_ESTI_HALF_LIFE_N")]
		public double EstimatedHalfLife
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_ESTI_HALF_LIFE_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_ESTI_HALF_LIFE_N"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_EST_MIN_TCK_N")]
		public double EstimatedMinimumThickness
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_EST_MIN_TCK_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_EST_MIN_TCK_N"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_EST_MIN_TCK_INP_N")]
		public double EstimatedMinimumThicknessInput
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_EST_MIN_TCK_INP_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_EST_MIN_TCK_INP_N"].Value = value; }
		}

		/// <summary>
		/// The override value, its flag in the next property, the input and
		/// EstimatedMinimumThickness are four independent fields. Nothing in this class picks
		/// between them based on the flag.
		/// </summary>
		[DataFieldProperty("MI_CRDEMEEV_EST_MIN_TCK_OV_N")]
		public double EstimatedMinimumThicknessOverride
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_EST_MIN_TCK_OV_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_EST_MIN_TCK_OV_N"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_EST_MIN_TCK_OVR_F")]
		public bool EstimatedMinimumThicknessOverrideFlag
		{
			get { return this.GetBooleanValueUseDefault("MI_CRDEMEEV_EST_MIN_TCK_OVR_F"); }
			set { this.Entity.Fields["MI_CRDEMEEV_EST_MIN_TCK_OVR_F"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_EST_THICK_N")]
		public double EstimatedThickness
		{
			get { return this.GetNumericValueUseDefault("MI_RBDEMEEV_EST_THICK_N"); }
			set { this.Entity.Fields["MI_RBDEMEEV_EST_THICK_N"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_EST_WAL_LOS_N")]
		public double EstimatedWallLoss
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_EST_WAL_LOS_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_EST_WAL_LOS_N"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_EST_WAL_REM_N")]
		public double EstimatedWallRemaining
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_EST_WAL_REM_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_EST_WAL_REM_N"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_EXI_HTHA_DAM_F")]
		public bool ExistingHTHADamage
		{
			get { return this.GetBooleanValueUseDefault("MI_RBDEMEEV_EXI_HTHA_DAM_F"); }
			set { this.Entity.Fields["MI_RBDEMEEV_EXI_HTHA_DAM_F"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_EXT_ENVIR_C")]
		public string ExternalEnvironment
		{
			get { return this.GetStringValue("MI_RBDEMEEV_EXT_ENVIR_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_EXT_ENVIR_C"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_FRAC_WAL_LOS_N")]
		public double FractionalWallLoss
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_FRAC_WAL_LOS_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_FRAC_WAL_LOS_N"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_FREE_WATER_N")]
		public double FreeWater
		{
			get { return this.GetNumericValueUseDefault("MI_RBDEMEEV_FREE_WATER_N"); }
			set { this.Entity.Fields["MI_RBDEMEEV_FREE_WATER_N"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_H2S_CON_C")]
		public string H2SContent
		{
			get { return this.GetStringValue("MI_RBDEMEEV_H2S_CON_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_H2S_CON_C"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_HIGH_EFF_INSP_C")]
		public string HighestEffectiveInsp
		{
			get { return this.GetStringValue("MI_RBDEMEEV_HIGH_EFF_INSP_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_HIGH_EFF_INSP_C"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_INSP_DATE_D")]
		public DateTime? InspDate
		{
			get { return this.GetDateValue("MI_CRDEMEEV_INSP_DATE_D"); }
			set { this.Entity.Fields["MI_CRDEMEEV_INSP_DATE_D"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_INSP_CONF_C")]
		public string InspectionConfidence
		{
			get { return this.GetStringValue("MI_CRDEMEEV_INSP_CONF_C"); }
			set { this.Entity.Fields["MI_CRDEMEEV_INSP_CONF_C"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_INSUL_CON_C")]
		public string InsulationCondition
		{
			get { return this.GetStringValue("MI_RBDEMEEV_INSUL_CON_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_INSUL_CON_C"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_INS_TYP_FACTOR_N")]
		public double InsulationTypeFactor
		{
			get { return this.GetNumericValueUseDefault("MI_RBDEMEEV_INS_TYP_FACTOR_N"); }
			set { this.Entity.Fields["MI_RBDEMEEV_INS_TYP_FACTOR_N"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_LIKE_CAT_C")]
		public string LikelihoodCategory
		{
			get { return this.GetStringValue("MI_RBDEMEEV_LIKE_CAT_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_LIKE_CAT_C"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_N_COOL_TOWER_F")]
		public bool NearCoolingTower
		{
			get { return this.GetBooleanValueUseDefault("MI_RBDEMEEV_N_COOL_TOWER_F"); }
			set { this.Entity.Fields["MI_RBDEMEEV_N_COOL_TOWER_F"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_NO_HIGH_EFF_INS_N")]
		public double NoHighestEffectiveInsp
		{
			get { return this.GetNumericValueUseDefault("MI_RBDEMEEV_NO_HIGH_EFF_INS_N"); }
			set { this.Entity.Fields["MI_RBDEMEEV_NO_HIGH_EFF_INS_N"].Value = value; }
		}

		/// <summary>
		/// The inspection count is held as a double, and the setter does not reject fractional or
		/// negative values.
		/// </summary>
		[DataFieldProperty("MI_CRDEMEEV_NUM_INSP_N")]
		public double NumberOfInspections
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_NUM_INSP_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_NUM_INSP_N"].Value = value; }
		}

		/// <summary>
		/// PH is kept as a string field, not a number, so any numeric comparison has to parse it
		/// first.
		/// </summary>
		[DataFieldProperty("MI_RBDEMEEV_PH_C")]
		public string PH
		{
			get { return this.GetStringValue("MI_RBDEMEEV_PH_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_PH_C"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_PIP_SYS_COMPL_C")]
		public string PipingSystemComplexity
		{
			get { return this.GetStringValue("MI_RBDEMEEV_PIP_SYS_COMPL_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_PIP_SYS_COMPL_C"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_PRESS_MIN_TCK_N")]
		public double PressureAtMinimumThickness
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_PRESS_MIN_TCK_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_PRESS_MIN_TCK_N"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_PROB_CAT_DESC_C")]
		public string ProbabilityCategoryDescription
		{
			get { return this.GetStringValue("MI_CRDEMEEV_PROB_CAT_DESC_C"); }
			set { this.Entity.Fields["MI_CRDEMEEV_PROB_CAT_DESC_C"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_SEL_CORR_RATE_N")]
		public double SelectedCorrosionRate
		{
			get { return this.GetNumericValueUseDefault("MI_RBDEMEEV_SEL_CORR_RATE_N"); }
			set { this.Entity.Fields["MI_RBDEMEEV_SEL_CORR_RATE_N"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_STR_MIN_THK_N")]
		public double StructuralMinimumThickness
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_STR_MIN_THK_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_STR_MIN_THK_N"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_TAGGE_FOR_EVALU_F")]
		public bool TaggedForEvaluation
		{
			get { return this.GetBooleanValueUseDefault("MI_CRDEMEEV_TAGGE_FOR_EVALU_F"); }
			set { this.Entity.Fields["MI_CRDEMEEV_TAGGE_FOR_EVALU_F"].Value = value; }
		}

		[DataFieldProperty("MI_RBDEMEEV_THIN_TYPE_C")]
		public string ThinningType
		{
			get { return this.GetStringValue("MI_RBDEMEEV_THIN_TYPE_C"); }
			set { this.Entity.Fields["MI_RBDEMEEV_THIN_TYPE_C"].Value = value; }
		}

		[DataFieldProperty("MI_CRDEMEEV_UPD_POTEN_C")]
		public string UpdatedPotential
		{
			get { return this.GetStringValue("MI_CRDEMEEV_UPD_POTEN_C"); }
			set { this.Entity.Fields["MI_CRDEMEEV_UPD_POTEN_C"].Value = value; }
		}

		/// <summary>
		/// WallRatio is stored as its own value and is not computed here from
		/// EstimatedWallRemaining, EstimatedWallLoss or FractionalWallLoss. Changing those fields
		/// leaves this one as it was.
		/// </summary>
		[DataFieldProperty("MI_CRDEMEEV_WALL_RATIO_N")]
		public double WallRatio
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_WALL_RATIO_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_WALL_RATIO_N"].Value = value; }
		}

		/// <summary>
		/// Water is a boolean field separate from the numeric FreeWater, and each has its own ID.
		/// </summary>
		[DataFieldProperty("MI_RBDEMEEV_WATER_F")]
		public bool Water
		{
			get { return this.GetBooleanValueUseDefault("MI_RBDEMEEV_WATER_F"); }
			set { this.Entity.Fields["MI_RBDEMEEV_WATER_F"].Value = value; }
		}

		/// <summary>
		/// YearsInService, Age and DateInService are stored separately, and none is computed from
		/// the others in this class. Setting DateInService therefore does not change this value.
		/// </summary>
		[DataFieldProperty("MI_CRDEMEEV_YEARS_IN_SERV_N")]
		public double YearsInService
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_YEARS_IN_SERV_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_YEARS_IN_SERV_N"].Value = value; }
		}

		/// <summary>
		/// YearsLastInspection is likewise independent of InspDate. Changing the date through its
		/// setter leaves this number untouched.
		/// </summary>
		[DataFieldProperty("MI_CRDEMEEV_YRS_LST_INS_N")]
		public double YearsLastInspection
		{
			get { return this.GetNumericValueUseDefault("MI_CRDEMEEV_YRS_LST_INS_N"); }
			set { this.Entity.Fields["MI_CRDEMEEV_YRS_LST_INS_N"].Value = value; }
		}

		///<summary>
		/// Run the calculator
		///</summary>
		public void Calculate(Analysis analysis)
		{
			// Using Utilities.InvokeMethod to avoid having to add a reference to Beldavia.RBI.Calculator
			object[] parameters = { analysis, this };

			// The order in the parameter array, analysis first and then this wrapper, must match
			// what the invoked Calculate accepts. The calculator and both method names are plain
			// strings, so renaming the calculator type or its GetCalculator or Calculate method is
			// not caught at compile time and surfaces only when this line runs. The wrapped
			// entity's family ID and application user are passed along with the names.
			Utilities.InvokeMethod("DegMechEvalCalculator", "GetCalculator", Entity.Family.ID, "Calculate", parameters, Entity.ApplicationUser);

			// Update runs only after the invoked calculation returns, so any fields it set through
			// this wrapper are already on the entity at that point. If InvokeMethod throws, Update
			// is not called.
			Entity.Update();
		}
	}
}
