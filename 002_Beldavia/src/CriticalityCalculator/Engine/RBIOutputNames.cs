namespace Beldavia.CriticalityCalculator.Engine
{
	/// <summary>
	/// The engine's outputs, in the order of the output block of Consts.MatrixBaseMapping. Then
	/// an output the calculator form reads that has no slot there, and the forms' other names
	/// for slots.
	/// </summary>
	public enum RBIOutputNames
	{
		RiskCategory,							// MI_CRITANAL_CRIT_RATING_C
		Probability,							// MI_CRITANAL_COMB_PROB_CAT_C
		InternalProbabilityCategory,			// MI_CRITANAL_INT_C_PROB_CAT_C
		ExternalProbabilityCategory,			// MI_CRITANAL_EXT_C_PROB_CAT_C
		EnvironmentalProbabilityCategory,		// MI_CRITANAL_EC_PROB_CAT_C
		Consequence,							// MI_CRITANAL_COMB_CONS_CAT_C
		FlammableConsequenceCategory,			// MI_CRITANAL_FLAM_CONSEQ_CAT_C
		ToxicConsequenceCategory,				// MI_CRITANAL_TOX_CONSEQ_CAT_C
		CalculationDate,						// MI_CRITANAL_DATE_CRIT_CALC_D
		CombinedProbabilityScore,				// MI_CRITANAL_COMB_PROB_RANK_C
		InternalInspectionPriority,			// MI_CRITANAL_INT_INS_PRIO_RNK_C
		ExternalInspectionPriority,			// MI_CRITANAL_EXT_INS_PRIO_RNK_C
		EnvironmentalInspectionPriority,		// MI_CRITANAL_EC_INSP_PRIOR_C
		OtherExternalDamagePriority,			// MI_CRITANAL_EXT_OTH_DMG_PRI_C
		FactorEstimatedMinimumThickness,		// MI_CRITANAL_EXT_EST_MIN_THCK_N
		YearsInService,						// MI_CRITANAL_INT_YEARS_SERV_N
		EstimatedRemainingHalfLife,			// MI_CRITANAL_INT_EST_HALF_LIF_N
		EstimatedWallLoss,						// MI_CRITANAL_INT_EST_WALL_LOS_N
		EstimatedWallRemaining,				// MI_CRITANAL_INT_EST_WALL_REM_N
		FractionOfWallLoss,					// MI_CRITANAL_INT_FRCT_WLL_LOS_N
		CorrosionFactor,						// MI_CRITANAL_INT_CORR_FACTOR_N
		WallRatio,								// MI_CRITANAL_INT_WALL_RATIO_N
		CircuitComplexityFactor,				// MI_CRITANAL_CIRC_COMP_FACT_N
		ExternalComplexityCategory,			// MI_CRITANAL_EXT_COMPLEX_CAT_C
		ExternalYearsInService,				// MI_CRITANAL_EXT_YEARS_SERV_N
		ExternalEstimatedWallLoss,				// MI_CRITANAL_EXT_EST_WALL_LOS_N
		ExternalFractionOfWallLoss,			// MI_CRITANAL_EXT_FRCT_WLL_LOS_N
		ExternalCorrosionFactor,				// MI_CRITANAL_EXT_CORR_FACTOR_N
		ExternalWallRatio,						// MI_CRITANAL_EXT_WALL_RATIO_N
		InitialPotentialOption,				// MI_CRITANAL_EC_INIT_POT_C
		EnvironmentalYearsInService,			// MI_CRITANAL_EC_YEARS_SERV_N
		UpdatedPotential,						// MI_CRITANAL_EC_UPDATE_POT_C
		YearsSinceLastInspection,				// MI_CRITANAL_EC_YRS_LST_INSP_N
		AdjustedYearsSinceLastInspection,		// MI_CRITANAL_EC_ADJ_YRS_LAST_N
		EnvironmentalDamageCategory,			// MI_CRITANAL_EC_DMGE_CAT_C
		FlowPhase,								// MI_CRITANAL_FINAL_STATE_C
		EstimatedReleaseRate,					// MI_CRITANAL_EST_RELEASE_RATE_N
		DeinventoryTime,						// MI_CRITANAL_DEINV_TIME_N
		ReleaseDuration,						// MI_CRITANAL_REL_DURATION_N
		LeakQuantity,							// MI_CRITANAL_LEAK_QUANTITY_N
		LeakDensity,							// MI_CRITANAL_DENSITY_N
		FlammablePoolArea,						// MI_CRITANAL_FLAM_POOL_AREA_N
		FlammableDistance,						// MI_CRITANAL_FLAM_DIST_AFFECT_N
		IgnitionProbability,					// MI_CRITANAL_FLAM_PROB_IGNIT_N
		FlammableAffectedArea,					// MI_CRITANAL_FLAM_AFFECT_AREA_N
		ToxicReleaseRate,						// MI_CRITANAL_TOX_REL_RATE_N
		ToxicReleaseDuration,					// MI_CRITANAL_TOX_REL_DURAT_N
		ToxicDistance,							// MI_CRITANAL_TOX_DIST_END_AFF_N
		ToxicAffectedArea,						// MI_CRITANAL_TOX_AFF_AREA_N
		ToxicMixedReleaseRate,					// MI_CRITANAL_TOX_MIX_REL_RATE_N
		InternalCorrosionRate,					// MI_CRITANAL_INT_CORR_RATE_N
		InternalInspectionConformanceFactor,	// MI_CRITANAL_INT_INSP_CON_FCT_N
		ExternalCalculatedCorrosionRate,		// MI_CRITANAL_EXT_CAL_C_RTE_N
		ExternalCorrosionRate,					// MI_CRITANAL_EXT_CORR_RATE_N
		AreaHumidityFactor,					// MI_CRITANAL_AREA_HUMID_FACT_N
		InsulationTypeFactor,					// MI_CRITANAL_EXT_INSL_TYP_FCT_N
		InsulationConditionFactor,				// MI_CRITANAL_EXT_INS_COND_FCT_N
		ExternalInspectionConformanceFactor,	// MI_CRITANAL_EXT_INSP_CON_FCT_N
		CoatingFactor,							// MI_CRITANAL_EXT_COAT_FACTOR_N
		PreliminaryMinimumWallThickness,		// MI_CRITANAL_INT_P_MIN_WL_TCK_N
		TankCorrosionCategory,					// MI_CRITANAL_TK_CORR_CAT_C
		TankInitialLeakRate,					// MI_CRITANAL_TK_INIT_LEAK_RTE_N
		TankMixedToxicLeakRate,				// MI_CRITANAL_TK_MIX_TOX_LK_RT_N
		TankAverageLeakRate,					// MI_CRITANAL_TK_AVE_LEAK_RATE_N
		TankCleanupCost,						// MI_CRITANAL_TK_ENVIR_CLN_CST_N
		TankCombinedConsequence,				// MI_CRITANAL_TK_COMB_CONSEQ_C
		TankFlammableConsequence,				// MI_CRITANAL_TK_FLAM_CONSEQ_C
		TankToxicConsequence,					// MI_CRITANAL_TK_TOXIC_CONSEQ_C
		TankEnvironmentalCategory,				// MI_CRITANAL_TK_ENVIRON_CAT_C
		TankLostProductionConsequence,			// MI_CRITANAL_TK_LOST_PROD_CON_C
		BundleFlammableLeakCategory,			// MI_CRITANAL_TB_FLM_LK_CAT_C
		BundleToxicLeakRateCategory,			// MI_CRITANAL_TB_TX_LK_RTE_CAT_C
		BundleLeakDirection,					// MI_CRITANAL_TB_LEAK_DIRECT_C
		BundleDifferentialPressure,			// MI_CRITANAL_TB_DELTA_PRES_C
		BundleInitialLeakRate,					// MI_CRITANAL_TB_INIT_LK_RTE_N
		BundleMixedToxicReleaseRate,			// MI_CRITANAL_TB_MX_TX_REL_RTE_N
		BundleAverageLeakRate,					// MI_CRITANAL_TB_AVE_LEAK_RATE_N
		BundleLostProductionValue,				// MI_CRITANAL_TB_LST_PROD_VAL_N
		BundleCorrosionCategory,				// MI_CRITANAL_TB_CORR_CAT_C
		BundleFlammableConsequenceCategory,	// MI_CRITANAL_TB_FLM_CONS_CAT_C
		BundleToxicConsequenceCategory,		// MI_CRITANAL_TB_TX_CONSQ_CAT_C
		BundleProductionLossCategory,			// MI_CRITANAL_TB_PROD_LK_CAT_C
		BundleLostProductionCategory,			// MI_CRITANAL_TB_LST_PROD_CAT_C
		BundleCombinedConsequenceCategory,		// MI_CRITANAL_TB_COMB_CONS_CAT_C

		// The allowable stress at the operating temperature (no analysis field).
		OperatingStressOperatingTemperature,

		CRITICALITY_RATING = RiskCategory,
		// The density that turns the toxic volume into an inventory.
		PotentialRelevant = LeakDensity,
		CorrAnAFactorEstMinThickness = PreliminaryMinimumWallThickness
	}
}
