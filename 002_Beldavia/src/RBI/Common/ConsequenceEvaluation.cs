/*
 * Exposes a consequence-evaluation record as typed properties, each bound to one field of the
 * wrapped Entity by a string field ID. That ID is repeated in the property's DataFieldProperty
 * attribute, its getter and its setter. Reads go through the base-class helpers for numbers,
 * strings and flags, while writes assign straight into Entity.Fields, so the two directions do not
 * share a code path. The class declares no fields of its own, so every property reads or writes
 * the entity at the moment it is used. Calculate hands the analysis and this wrapper to a
 * calculator named by strings through Utilities.InvokeMethod, then calls Entity.Update, so values
 * the calculator sets through these properties are already on the entity when Update runs.
 */
using Beldavia.Core.Common;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.RBI.IndustrialStandards;

namespace Beldavia.RBI.Common
{
	/// <summary>
	/// EntityWrapper supplies Entity and the Get...Value helpers used below. Setting a property
	/// only assigns the field's Value; the one call in this class that goes beyond such assignments
	/// is Entity.Update at the end of Calculate.
	/// </summary>
	public class ConsequenceEvaluation : EntityWrapper
	{
		/// <summary>
		/// The key string here, in the getter and in the setter must stay identical. The attribute
		/// carries its own copy apart from the accessors, so changing one copy alone makes reads,
		/// writes and the attribute disagree about which field this property means.
		/// </summary>
		[DataFieldProperty("MI_CRCOEVAL_AIT_N")]
		public double AIT
		{
			get
			{
				// Numeric reads use GetNumericValueUseDefault from the base class rather than
				// indexing Entity.Fields as the setter does. How an unset or non-numeric field
				// becomes a double is therefore decided by that helper, not here. Every double
				// property in the class reads this way.
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_AIT_N");
			}
			set
			{
				// The double is assigned straight into the field's Value with no range, sign or
				// NaN check. A value such as -1 or double.NaN reaches the entity exactly as given,
				// and any validation has to happen in the caller.
				this.Entity.Fields["MI_CRCOEVAL_AIT_N"].Value = value;
			}
		}

		/// <summary>
		/// This key starts with MI_RCONEVAL_, while AIT's starts with MI_CRCOEVAL_. Both prefixes
		/// are mixed throughout the class, so a new property must copy the exact key of its field
		/// rather than follow the prefix of its neighbours.
		/// </summary>
		[DataFieldProperty("MI_RCONEVAL_ANAL_ENT_KEY_N")]
		public double AnalysisEntityKey
		{
			get
			{
				// A key read back as a double holds whole numbers exactly only up to 2^53
				// (9,007,199,254,740,992). Above that, neighbouring integers collapse: for
				// example, 9,007,199,254,740,993 comes back as 9,007,199,254,740,992. Comparing
				// keys through this property is exact only inside that range.
				return this.GetNumericValueUseDefault("MI_RCONEVAL_ANAL_ENT_KEY_N");
			}
			set
			{
				// A long passed here is converted implicitly to double before it is stored, so it
				// loses precision in the same way. The stored value can then differ from the key
				// the caller held.
				this.Entity.Fields["MI_RCONEVAL_ANAL_ENT_KEY_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_AVER_LEAK_RT_N")]
		public double AverageLeakRate
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_AVER_LEAK_RT_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_AVER_LEAK_RT_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_BOIL_PNT_N")]
		public double BoilingPoint
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_BOIL_PNT_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_BOIL_PNT_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_BOT_THK_N")]
		public double BottomThickness
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_BOT_THK_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_BOT_THK_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_BOUYA_C")]
		public string Bouyancy
		{
			get
			{
				// String reads use GetStringValue, which, unlike the numeric and boolean helpers,
				// has no UseDefault in its name. Nothing in this class turns an unset field into
				// an empty string, so a caller that compares or trims the result should not assume
				// a non-null value from this code alone.
				return this.GetStringValue("MI_CRCOEVAL_BOUYA_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_BOUYA_C"].Value = value;
			}
		}
		
		/// <summary>
		/// CleanupCost is stored, not derived. This class never multiplies UnitCleanupCost by any
		/// quantity, so setting UnitCleanupCost leaves CleanupCost unchanged until something writes
		/// it.
		/// </summary>
		[DataFieldProperty("MI_CRCOEVAL_CLEAN_COST_N")]
		public double CleanupCost
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_CLEAN_COST_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_CLEAN_COST_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_COF_N")]
		public double COF
		{
			get
			{
				// COF is held as a plain number like the other results. Calculate does not read or
				// reset it before invoking the calculator, so a value set here beforehand changes
				// only if the invoked calculation writes this property.
				return this.GetNumericValueUseDefault("MI_RCONEVAL_COF_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_COF_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_COMM_TX")]
		public string Comments
		{
			get
			{
				return this.GetStringValue("MI_RCONEVAL_COMM_TX");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_COMM_TX"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_COM_CAL_MASS_N")]
		public double ComponentCalculatedMass
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_COM_CAL_MASS_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_COM_CAL_MASS_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_COMP_ES_LI_MAS_N")]
		public double ComponentEstLiquidMass
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_COMP_ES_LI_MAS_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_COMP_ES_LI_MAS_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_COMP_LIQ_VOL_N")]
		public double ComponentLiquidVolume
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_COMP_LIQ_VOL_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_COMP_LIQ_VOL_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_COMP_VAP_VOL_N")]
		public double ComponentVaporVolume
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_COMP_VAP_VOL_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_COMP_VAP_VOL_N"].Value = value;
			}
		}

		/// <summary>
		/// Consequence, ConsequenceCategory and ConsequenceType are three separate string fields.
		/// Nothing here keeps them consistent, so setting one never updates the others.
		/// </summary>
		[DataFieldProperty("MI_RCONEVAL_CONS_C")]
		public string Consequence
		{
			get
			{
				return this.GetStringValue("MI_RCONEVAL_CONS_C");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_CONS_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_CONS_CAT_C")]
		public string ConsequenceCategory
		{
			get
			{
				return this.GetStringValue("MI_RCONEVAL_CONS_CAT_C");
			}
			set
			{
				// Category setters accept any string the caller passes. There is no enum or lookup
				// check on this path, so a misspelled category is stored just like a valid one.
				this.Entity.Fields["MI_RCONEVAL_CONS_CAT_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_CONSE_DET_TM_N")]
		public double ConsequenceDetectionTime
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_CONSE_DET_TM_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_CONSE_DET_TM_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_CONS_ISO_TM_N")]
		public double ConsequenceIsolationTime
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_CONS_ISO_TM_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_CONS_ISO_TM_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_CON_NEAR_IGN_SRC_F")]
		public bool ConsequenceNearIgnitionSource
		{
			get
			{
				// Boolean reads go through GetBooleanValueUseDefault. The bool returned for a
				// field that holds no value is therefore whatever that helper supplies, not
				// something decided in this getter.
				return this.GetBooleanValueUseDefault("MI_CRCOEVAL_CON_NEAR_IGN_SRC_F");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_CON_NEAR_IGN_SRC_F"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_CONS_TP_C")]
		public string ConsequenceType
		{
			get
			{
				return this.GetStringValue("MI_RCONEVAL_CONS_TP_C");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_CONS_TP_C"].Value = value;
			}
		}

		/// <summary>
		/// CorrosionCategory and CorrosionRate sit side by side but are not linked here. Setting a
		/// rate does not recompute the category, and setting the category does not change the rate.
		/// </summary>
		[DataFieldProperty("MI_CRCOEVAL_COR_CAT_C")]
		public string CorrosionCategory
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_COR_CAT_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_COR_CAT_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_COR_RATE_N")]
		public double CorrosionRate
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_COR_RATE_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_COR_RATE_N"].Value = value;
			}
		}

		/// <summary>
		/// Shell-side fields (corrosion rate, operating pressure and temperature, fluid states,
		/// toxic fluid and percent toxic) are parallel copies of their general counterparts, each
		/// with its own key. Writing CorrosionRate does not touch CorrosionRateShellSide, and the
		/// reverse holds too.
		/// </summary>
		[DataFieldProperty("MI_CRCOEVAL_COR_RT_SHEL_SD_N")]
		public double CorrosionRateShellSide
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_COR_RT_SHEL_SD_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_COR_RT_SHEL_SD_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_DEINV_TIME_N")]
		public double DeinventoryTime
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_DEINV_TIME_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_DEINV_TIME_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_DELTA_PRES_N")]
		public double DeltaPressure
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_DELTA_PRES_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_DELTA_PRES_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_DIKED_AREA_N")]
		public double DikedArea
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_DIKED_AREA_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_DIKED_AREA_N"].Value = value;
			}
		}

		/// <summary>
		/// Diked and DikedArea are separate fields. Clearing Diked leaves any DikedArea value in
		/// place, so code that should count the area only when the flag is set must check the flag
		/// itself.
		/// </summary>
		[DataFieldProperty("MI_CRCOEVAL_DIKED_F")]
		public bool Diked
		{
			get
			{
				return this.GetBooleanValueUseDefault("MI_CRCOEVAL_DIKED_F");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_DIKED_F"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_DIST_TO_END_AF_N")]
		public double DistToEndAffect
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_DIST_TO_END_AF_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_DIST_TO_END_AF_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_END_POINT_N")]
		public double EndPoint
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_END_POINT_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_END_POINT_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_ENV_CONS_CAT_C")]
		public string EnvironmentalConsequenceCategory
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_ENV_CONS_CAT_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_ENV_CONS_CAT_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_ENV_COST_N")]
		public double EnvironmentalCost
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_ENV_COST_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_ENV_COST_N"].Value = value;
			}
		}

		/// <summary>
		/// The cost fields (equipment, environmental, injury, production, cleanup and financial)
		/// are each stored independently. This class sums none of them, so FinancialCost equals a
		/// total only if whatever set it computed one.
		/// </summary>
		[DataFieldProperty("MI_RCONEVAL_EQU_COST_N")]
		public double EquipmentCost
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_EQU_COST_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_EQU_COST_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_EQU_DAM_AREA_N")]
		public double EquipmentDamageArea
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_EQU_DAM_AREA_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_EQU_DAM_AREA_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_EQU_EST_LIQ_MAS_N")]
		public double EquipmentEstimatedLiquidMass
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_EQU_EST_LIQ_MAS_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_EQU_EST_LIQ_MAS_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_EST_LIQ_VOL_N")]
		public double EstLiquidVolume
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_EST_LIQ_VOL_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_EST_LIQ_VOL_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_EST_VAP_VOL_N")]
		public double EstVaporVolume
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_EST_VAP_VOL_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_EST_VAP_VOL_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_ESTIM_LEAK_QUANT_N")]
		public double EstimatedLeakQuantity
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_ESTIM_LEAK_QUANT_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_ESTIM_LEAK_QUANT_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_EST_RELEA_RT_N")]
		public double EstimatedReleaseRate
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_EST_RELEA_RT_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_EST_RELEA_RT_N"].Value = value;
			}
		}

		/// <summary>
		/// EvaluationID is a plain string field; nothing here checks its format or whether another
		/// record already uses the same value.
		/// </summary>
		[DataFieldProperty("MI_RCONEVAL_EVAL_ID_C")]
		public string EvaluationID
		{
			get
			{
				return this.GetStringValue("MI_RCONEVAL_EVAL_ID_C");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_EVAL_ID_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_FILL_HEIGH_N")]
		public double FillHeight
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_FILL_HEIGH_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_FILL_HEIGH_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_FIN_PHAS_C")]
		public string FinalPhase
		{
			get
			{
				return this.GetStringValue("MI_RCONEVAL_FIN_PHAS_C");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_FIN_PHAS_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_FIN_STA_SHEL_SD_C")]
		public string FinalStateShellSide
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_FIN_STA_SHEL_SD_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_FIN_STA_SHEL_SD_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_FIN_COST_N")]
		public double FinancialCost
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_FIN_COST_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_FIN_COST_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_FLAM_AF_AR_N")]
		public double FlammableAffectedArea
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_FLAM_AF_AR_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_FLAM_AF_AR_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_FLAM_CONS_CAT_C")]
		public string FlammableConsequenceCategory
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_FLAM_CONS_CAT_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_FLAM_CONS_CAT_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_FOUND_TYPE_C")]
		public string FoundationType
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_FOUND_TYPE_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_FOUND_TYPE_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_HCF_N")]
		public double HCf
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_HCF_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_HCF_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_INIT_FLUI_PHAS_C")]
		public string InitialFluidPhase
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_INIT_FLUI_PHAS_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_INIT_FLUI_PHAS_C"].Value = value;
			}
		}

		/// <summary>
		/// InitialLeakRate, AverageLeakRate and EstimatedReleaseRate are three unrelated stored
		/// numbers here. No property computes an average or an estimate from the others.
		/// </summary>
		[DataFieldProperty("MI_CRCOEVAL_INIT_LEAK_RT_N")]
		public double InitialLeakRate
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_INIT_LEAK_RT_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_INIT_LEAK_RT_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_INIT_STA_SHEL_C")]
		public string InitialStateShell
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_INIT_STA_SHEL_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_INIT_STA_SHEL_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_INJUR_AREA_N")]
		public double InjuryArea
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_INJUR_AREA_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_INJUR_AREA_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_INJUR_COST_N")]
		public double InjuryCost
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_INJUR_COST_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_INJUR_COST_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_INSPE_INTER_N")]
		public double InspectionInterval
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_INSPE_INTER_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_INSPE_INTER_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_INT_COR_RT_N")]
		public double InternalCorrosionRate
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_INT_COR_RT_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_INT_COR_RT_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_INV_N")]
		public double Inventory
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_INV_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_INV_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_INV_GRP_C")]
		public string InventoryGroup
		{
			get
			{
				return this.GetStringValue("MI_RCONEVAL_INV_GRP_C");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_INV_GRP_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_INV_GRP_LIQ_MAS_N")]
		public double InventoryGroupLiquidMass
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_INV_GRP_LIQ_MAS_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_INV_GRP_LIQ_MAS_N"].Value = value;
			}
		}

		/// <summary>
		/// InventoryOverride is only a stored flag. The Inventory getter returns the same field
		/// whether the flag is true or false, so any choice between a calculated and an overridden
		/// inventory is made by the code that reads both.
		/// </summary>
		[DataFieldProperty("MI_RCONEVAL_INV_OVER_F")]
		public bool InventoryOverride
		{
			get
			{
				return this.GetBooleanValueUseDefault("MI_RCONEVAL_INV_OVER_F");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_INV_OVER_F"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_K_CPC_N")]
		public double KCpCv
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_K_CPC_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_K_CPC_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_LBF_N")]
		public double LBF
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_LBF_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_LBF_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_LEAK_DIREC_C")]
		public string LeakDirection
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_LEAK_DIREC_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_LEAK_DIREC_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_LEAK_EFFEC_C")]
		public string LeakEffect
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_LEAK_EFFEC_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_LEAK_EFFEC_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_LEAK_QUANT_C")]
		public string LeakQuantity
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_LEAK_QUANT_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_LEAK_QUANT_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_LEAK_RT_CAT_C")]
		public string LeakRateCategory
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_LEAK_RT_CAT_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_LEAK_RT_CAT_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_LEAK_SIZE_N")]
		public double LeakSize
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_LEAK_SIZE_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_LEAK_SIZE_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_LEAK_TYPE_C")]
		public string LeakType
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_LEAK_TYPE_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_LEAK_TYPE_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_LFA_N")]
		public double LFA
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_LFA_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_LFA_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_LIQUI_DENSI_N")]
		public double LiquidDensity
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_LIQUI_DENSI_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_LIQUI_DENSI_N"].Value = value;
			}
		}		

		[DataFieldProperty("MI_CRCOEVAL_LIQ_PROD_COST_N")]
		public double LiquidProductCost
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_LIQ_PROD_COST_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_LIQ_PROD_COST_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_LIQ_PROD_VAL_N")]
		public double LiquidProductValue
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_LIQ_PROD_VAL_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_LIQ_PROD_VAL_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_LOST_PROD_CAT_C")]
		public string LostProductionCategory
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_LOST_PROD_CAT_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_LOST_PROD_CAT_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_MIX_TOX_LK_RT_N")]
		public double MixedToxidLeakRate
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_MIX_TOX_LK_RT_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_MIX_TOX_LK_RT_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_MOL_WEIGH_N")]
		public double MolecularWeight
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_MOL_WEIGH_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_MOL_WEIGH_N"].Value = value;
			}
		}

		/// <summary>
		/// Counts such as NumberOfStorageTanks, NumberOfTowers and NumberOfVessels are doubles. A
		/// value like 2.5 is stored as given and nothing here rounds it, so code that needs a whole
		/// count must round or truncate it itself.
		/// </summary>
		[DataFieldProperty("MI_CRCOEVAL_NUM_STO_TNKS_N")]
		public double NumberOfStorageTanks
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_NUM_STO_TNKS_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_NUM_STO_TNKS_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_NUM_OF_TOW_N")]
		public double NumberOfTowers
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_NUM_OF_TOW_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_NUM_OF_TOW_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_NUM_OF_VESS_N")]
		public double NumberOfVessels
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_NUM_OF_VESS_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_NUM_OF_VESS_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_OP_PRES_SHEL_SD_N")]
		public double OperatingPressureShellSide
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_OP_PRES_SHEL_SD_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_OP_PRES_SHEL_SD_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_OP_TMP_SHEL_SD_N")]
		public double OperatingTemperatureShellSide
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_OP_TMP_SHEL_SD_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_OP_TMP_SHEL_SD_N"].Value = value;
			}
		}

		/// <summary>
		/// The percent fields carry no scale in this code. Both 0.4 and 40 are accepted and stored
		/// unchanged, so reader and writer must agree on the scale.
		/// </summary>
		[DataFieldProperty("MI_RCONEVAL_PERC_LIQ_VOL_N")]
		public double PercentLiquidVolume
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_PERC_LIQ_VOL_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_PERC_LIQ_VOL_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_PER_TOX_N")]
		public double PercentToxic
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_PER_TOX_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_PER_TOX_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_PER_TOX_SHEL_N")]
		public double PercentToxicShell
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_PER_TOX_SHEL_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_PER_TOX_SHEL_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_PERS_FLUID_F")]
		public bool PersistentFluid
		{
			get
			{
				return this.GetBooleanValueUseDefault("MI_CRCOEVAL_PERS_FLUID_F");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_PERS_FLUID_F"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_PIGF_N")]
		public double PigF
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_PIGF_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_PIGF_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_POOL_AREA_N")]
		public double PoolArea
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_POOL_AREA_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_POOL_AREA_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_POP_DENS_N")]
		public double PopulationDensity
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_POP_DENS_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_POP_DENS_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_PPF_N")]
		public double PPF
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_PPF_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_PPF_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_PROB_OF_IGN_N")]
		public double ProbabilityOfIgnition
		{
			get
			{
				// No clamp to the 0 to 1 range is applied: 1.5 is stored as given.
				// ConsequenceNearIgnitionSource is a separate flag, and changing it does not alter
				// this value.
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_PROB_OF_IGN_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_PROB_OF_IGN_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_PROC_FLU_C")]
		public string ProcessFluid
		{
			get
			{
				return this.GetStringValue("MI_RCONEVAL_PROC_FLU_C");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_PROC_FLU_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_PROD_LK_CAT_C")]
		public string ProductLeakCategory
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_PROD_LK_CAT_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_PROD_LK_CAT_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_PROD_UNIT_VAL_C")]
		public double ProductUnitValue
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_PROD_UNIT_VAL_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_PROD_UNIT_VAL_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_PROD_COST_N")]
		public double ProductionCost
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_PROD_COST_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_PROD_COST_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_QUAN_CONS_N")]
		public double QuantifiedConsequence
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_QUAN_CONS_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_QUAN_CONS_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_RELEA_DUR_N")]
		public double ReleaseDuration
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_RELEA_DUR_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_RELEA_DUR_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_REP_FLU_SHEL_SD_C")]
		public string RepFluidShellSide
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_REP_FLU_SHEL_SD_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_REP_FLU_SHEL_SD_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_TAGGE_FOR_EVALU_F")]
		public bool TaggedForEvaluation
		{
			get
			{
				// Calculate does not consult this flag. Calling Calculate runs the calculator
				// whether TaggedForEvaluation is true or false.
				return this.GetBooleanValueUseDefault("MI_RCONEVAL_TAGGE_FOR_EVALU_F");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_TAGGE_FOR_EVALU_F"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_TOX_CONS_CAT_C")]
		public string ToxicConsequenceCategory
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_TOX_CONS_CAT_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_TOX_CONS_CAT_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_TOX_DUR_N")]
		public double ToxicDuration
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_TOX_DUR_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_TOX_DUR_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_TOX_FLU_C")]
		public string ToxicFluid
		{
			get
			{
				return this.GetStringValue("MI_RCONEVAL_TOX_FLU_C");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_TOX_FLU_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_TOX_FL_SHEL_SD_C")]
		public string ToxicFluidShellSide
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_TOX_FL_SHEL_SD_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_TOX_FL_SHEL_SD_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_TOX_LK_RT_CAT_C")]
		public string ToxicLeakRateCategory
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_TOX_LK_RT_CAT_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_TOX_LK_RT_CAT_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_TOX_LK_TYPE_C")]
		public string ToxicLeakType
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_TOX_LK_TYPE_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_TOX_LK_TYPE_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_TOX_MIX_BOUY_C")]
		public string ToxicMixBouyancy
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_TOX_MIX_BOUY_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_TOX_MIX_BOUY_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_TOX_MIX_ENDPT_N")]
		public double ToxicMixEndPt
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_TOX_MIX_ENDPT_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_TOX_MIX_ENDPT_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_TOX_MIX_REL_RT_N")]
		public double ToxicMixedReleaseRate
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_TOX_MIX_REL_RT_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_TOX_MIX_REL_RT_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_TOX_MIX_F")]
		public bool ToxicMixture
		{
			get
			{
				// ToxicMixture and ToxicMixtureShell are separate flags with separate keys, so
				// setting one leaves the other as it was.
				return this.GetBooleanValueUseDefault("MI_RCONEVAL_TOX_MIX_F");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_TOX_MIX_F"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_TOX_MIX_SHEL_F")]
		public bool ToxicMixtureShell
		{
			get
			{
				return this.GetBooleanValueUseDefault("MI_CRCOEVAL_TOX_MIX_SHEL_F");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_TOX_MIX_SHEL_F"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_TOX_AREA_N")]
		public double ToxicityArea
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_RCONEVAL_TOX_AREA_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_TOX_AREA_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_TOX_MIX_FL_C")]
		public string ToxidMixtureFluid
		{
			get
			{
				return this.GetStringValue("MI_CRCOEVAL_TOX_MIX_FL_C");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_TOX_MIX_FL_C"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_UNDER_COR_RT_N")]
		public double UndersideCorrosionRate
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_UNDER_COR_RT_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_UNDER_COR_RT_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_CRCOEVAL_UNIT_CLEAN_COST_N")]
		public double UnitCleanupCost
		{
			get
			{
				return this.GetNumericValueUseDefault("MI_CRCOEVAL_UNIT_CLEAN_COST_N");
			}
			set
			{
				this.Entity.Fields["MI_CRCOEVAL_UNIT_CLEAN_COST_N"].Value = value;
			}
		}

		[DataFieldProperty("MI_RCONEVAL_VOL_N")]
		public double Volume
		{
			get
			{
				// Volume is independent of EstLiquidVolume, EstVaporVolume and PercentLiquidVolume
				// here. No property derives any one of them from the others.
				return this.GetNumericValueUseDefault("MI_RCONEVAL_VOL_N");
			}
			set
			{
				this.Entity.Fields["MI_RCONEVAL_VOL_N"].Value = value;
			}
		}
		
		/// <summary>
		/// Runs the consequence calculation for this record against the given analysis, then calls
		/// Entity.Update. The calculator is not referenced by type: its names are string literals
		/// passed to Utilities.InvokeMethod, so the compiler does not catch a renamed calculator or
		/// method. A null analysis is not checked here and travels in the parameter array
		/// unchanged.
		/// </summary>
		public void Calculate(Analysis analysis)
		{
			// The array order is the argument order: analysis first, this wrapper second. Because
			// the wrapper itself is passed, the calculation can read and set its properties, and
			// those act directly on this.Entity.
			object[] parameters = new object[] { analysis, this };
			// Entity.Family.ID and Entity.ApplicationUser are read on this line, so Entity and its
			// Family must be non-null first. If either is null, a NullReferenceException is thrown
			// before InvokeMethod runs. The value InvokeMethod returns is discarded.
			Utilities.InvokeMethod("ConsEvalCalculator", "GetCalculator", this.Entity.Family.ID, "Calculate", parameters, this.Entity.ApplicationUser);
			// Update comes after the invoked calculation, so values the calculation assigned
			// through this wrapper are on the entity when Update runs. If InvokeMethod throws,
			// Update is skipped and the exception propagates to the caller. Any fields already
			// assigned are not rolled back by this method.
			this.Entity.Update();
		}
	}
}
