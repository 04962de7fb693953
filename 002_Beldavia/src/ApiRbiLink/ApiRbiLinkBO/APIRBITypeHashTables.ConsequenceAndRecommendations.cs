/*
 * Translates field identifiers between record families and E2G column names through lazily built
 * static Hashtables, one per mapping. Each property builds its table on first read, keeps it in
 * its own static field, and returns that same instance on every later read. Tables named ToE2G
 * take a field ID as key and give an E2G name. Tables named FromE2G go the other way.
 * InspEffecToInspHistory maps field IDs from one family to another. The field prefixes match
 * family IDs in FamilyIDs (for example MI_API_PLAN, MI_APIRECOM and MI_AR_I_HSY).
 */
using System.Collections;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	public partial class APIRBITypeHashTables
	{

        /// <summary>
        /// Maps the 36 inspection-plan fields to E2G names. The numbered damage slots follow the
        /// values: type 1 is Thinning, 2 is Cracking, 3 is External Damage and 4 is HTHA. Each slot
        /// has a category, an inspection count and a date.
        /// </summary>
        public static Hashtable InspectionPlanningToE2G
        {
            get
            {
                // A null field means the table has not been built yet, so it is filled once here.
                // After that the branch is skipped and the same object comes back each time.
                if (_inspectionPlanningToE2G == null)
                {
                    // Hashtable.Add throws ArgumentException on a repeated key, so every key in
                    // this list must be distinct. A duplicate would fail on the first read of the
                    // property, not at compile time.
                    _inspectionPlanningToE2G = new Hashtable();
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_AREA_RSK_TAR_N", "Area_Risk_Target");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DF_TARG_N", "DF_Target");
					_inspectionPlanningToE2G.Add("MI_API_PLAN_INSP_PLN_BAS_C", "Inspection_Plan_Basis");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_MAX_INS_INT_N", "Max_Insp_Int");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_FIN_RSK_TAR_N", "Financial_Risk_Target");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_INS_OPT_C", "Inspection_Option");
                    // A new damage slot must repeat all three suffixes (_INSPE_C, _NU_IN_N,
                    // _INSPE_D) under its own number. That keeps it in line with the four slots
                    // already listed.
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DMG_TYPE_1_INSPE_C", "Specified_Thinning_Inspection_Category");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DMG_TYPE_1_NU_IN_N", "No_Of_Thinning_Inspections");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DMG_TYPE_1_INSPE_D", "Thinning_Inspection_Date");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DMG_TYPE_2_INSPE_C", "Specified_Cracking_Inspection_Category");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DMG_TYPE_2_NU_IN_N", "No_Of_Cracking_Inspections");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DMG_TYPE_2_INSPE_D", "Cracking_Inspection_Date");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DMG_TYPE_3_INSPE_C", "Specified_Ext_Damage_Inspection_Category");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DMG_TYPE_3_NU_IN_N", "No_Of_Ext_Damage_Inspections");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DMG_TYPE_3_INSPE_D", "Ext_Damage_Inspection_Date");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DMG_TYPE_4_INSPE_C", "Specified_HTHA_Inspection_Category");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DMG_TYPE_4_NU_IN_N", "No_Of_HTHA_Inspections");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DMG_TYPE_4_INSPE_D", "HTHA_Inspection_Date");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DF_PLN_DT_W_INS_N", "DF_Total_At_Plan_Date_With_Inspection");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DF_PLN_DT_WO_INS_N", "DF_Total_At_Plan_Date_No_Inspection");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_DF_TAR_DT_N", "DF_Tot_Tar_Years_NI");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_TAR_DT_DT", "Target_Date_NI");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_PLN_DT_DT", "Specified_Plan_Date");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_RBI_DT_DT", "RBI_Date");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_TOT_RSK_P_D_W_I_N", "Total_Risk_At_Plan_Date_With_Inspection");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_TOT_RSK_P_D_WO_I_N", "Total_Risk_At_Plan_Date_No_Inspection");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_TOT_RSK_TAR_DT_N", "Risk_Tot_Tar_Years_NI");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_RSK_MAT_C_P_D_W_C", "Risk_Category_At_Plan_Date_With_Inspection");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_RSK_MAT_C_P_D_WO_C", "Risk_Category_At_Plan_Date_No_Inspection");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_RSK_MAT_CAT_T_D_C", "Tot_Risk_Cat_Tar_Years_NI");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_RSK_MAT_P_D_W_I_C", "Risk_Matrix_At_Plan_Date_With_Inspection");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_RSK_MAT_P_D_WO_I_C", "Risk_Matrix_At_Plan_Date_No_Inspection");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_RSK_MAT_TAR_DT_C", "Tot_Risk_Matrix_Tar_Years_NI");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_INSP_RECOM_TX", "Inspection_Recommendation");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_TRN_ARO_DT_1_DT", "Turn_Around_Date_1");
                    _inspectionPlanningToE2G.Add("MI_API_PLAN_TRN_ARO_DT_2_DT", "Turn_Around_Date_2");
                }
                // The returned Hashtable is the shared static instance, not a copy. Any Add or
                // Remove by a caller changes the mapping for every later reader. The Hashtable
                // indexer returns null for a key that is not present.
                return _inspectionPlanningToE2G;
            }
        }
        /// <summary>
        /// E2G name to consequence-evaluation field ID, 20 entries. Sixteen of them are the exact
        /// reverse of ConsequenceComponentToE2G. The other four exist only in this direction.
        /// </summary>
        public static Hashtable ConsequenceComponentFromE2G
        {
            get 
            {
                if (_consequenceComponentFromE2G == null)
                {
                    _consequenceComponentFromE2G = new Hashtable();
                    _consequenceComponentFromE2G.Add("Component_Calculated_Mass", "MI_RCONEVAL_COM_CAL_MASS_N");
                    // Component_Comments, Component_Est_Liquid_Mass, Percent_Liquid_Volume and
                    // Process_Fluid have no entry in ConsequenceComponentToE2G. Values for these
                    // names can be read from E2G, but the reverse table has no field ID to map
                    // back.
                    _consequenceComponentFromE2G.Add("Component_Comments", "MI_RCONEVAL_COMM_TX");
                    _consequenceComponentFromE2G.Add("Component_Est_Liquid_Mass", "MI_RCONEVAL_COMP_ES_LI_MAS_N");
                    _consequenceComponentFromE2G.Add("Component_Liquid_Volume", "MI_RCONEVAL_COMP_LIQ_VOL_N");
                    _consequenceComponentFromE2G.Add("Component_Vapor_Volume", "MI_RCONEVAL_COMP_VAP_VOL_N");
                    // Keys in this table use two prefixes, MI_ARCONEVA_ and MI_RCONEVAL_. Both are
                    // stored exactly as written, so a lookup must use the same prefix.
                    _consequenceComponentFromE2G.Add("Consequence_Modeler_Flag", "MI_ARCONEVA_CONS_MOD_C");
                    _consequenceComponentFromE2G.Add("Detection_System", "MI_ARCONEVA_DET_SYS_C");
                    _consequenceComponentFromE2G.Add("Environmental_Cost", "MI_RCONEVAL_ENV_COST_N");
                    _consequenceComponentFromE2G.Add("Equipment_Cost", "MI_RCONEVAL_EQU_COST_N");
                    _consequenceComponentFromE2G.Add("Equipment_Est_Liquid_Mass", "MI_RCONEVAL_EQU_EST_LIQ_MAS_N");
                    _consequenceComponentFromE2G.Add("Injury_Cost", "MI_RCONEVAL_INJUR_COST_N");
                    _consequenceComponentFromE2G.Add("Mitigation_System", "MI_ARCONEVA_MITIG_SYS_C");
                    _consequenceComponentFromE2G.Add("Percent_Liquid_Volume", "MI_RCONEVAL_PERC_LIQ_VOL_N");
                    _consequenceComponentFromE2G.Add("Percent_Toxic", "MI_RCONEVAL_PER_TOX_N");
                    _consequenceComponentFromE2G.Add("Population_Density", "MI_RCONEVAL_POP_DENS_N");
                    _consequenceComponentFromE2G.Add("Process_Fluid", "MI_RCONEVAL_PROC_FLU_C");
                    _consequenceComponentFromE2G.Add("Production_Cost", "MI_RCONEVAL_PROD_COST_N");
                    _consequenceComponentFromE2G.Add("Toxic_Duration", "MI_ARCONEVA_DURAT_N");
                    _consequenceComponentFromE2G.Add("Volume", "MI_RCONEVAL_VOL_N");
                    _consequenceComponentFromE2G.Add("Toxic_Model", "MI_RCONEVAL_TOX_FLU_C");
                }
                return _consequenceComponentFromE2G;
            }
        }
        
        /// <summary>
        /// Field ID to E2G name for 16 consequence inputs, each the reverse of an entry in
        /// ConsequenceComponentFromE2G. A field added to one table has to be added to the other by
        /// hand if it should travel both ways.
        /// </summary>
        public static Hashtable ConsequenceComponentToE2G
        {
            get 
            {
                if (_consequenceComponentToE2G == null)
                {
                    _consequenceComponentToE2G = new Hashtable();
                    _consequenceComponentToE2G.Add("MI_RCONEVAL_COM_CAL_MASS_N", "Component_Calculated_Mass");
                    _consequenceComponentToE2G.Add("MI_RCONEVAL_COMP_LIQ_VOL_N", "Component_Liquid_Volume");
                    _consequenceComponentToE2G.Add("MI_RCONEVAL_COMP_VAP_VOL_N", "Component_Vapor_Volume");
                    _consequenceComponentToE2G.Add("MI_ARCONEVA_CONS_MOD_C", "Consequence_Modeler_Flag");
                    _consequenceComponentToE2G.Add("MI_ARCONEVA_DET_SYS_C", "Detection_System");
                    _consequenceComponentToE2G.Add("MI_RCONEVAL_ENV_COST_N", "Environmental_Cost");
                    _consequenceComponentToE2G.Add("MI_RCONEVAL_EQU_COST_N", "Equipment_Cost");
                    _consequenceComponentToE2G.Add("MI_RCONEVAL_EQU_EST_LIQ_MAS_N", "Equipment_Est_Liquid_Mass");
                    _consequenceComponentToE2G.Add("MI_RCONEVAL_INJUR_COST_N", "Injury_Cost");
                    _consequenceComponentToE2G.Add("MI_ARCONEVA_MITIG_SYS_C", "Mitigation_System");
                    _consequenceComponentToE2G.Add("MI_RCONEVAL_PER_TOX_N", "Percent_Toxic");
                    _consequenceComponentToE2G.Add("MI_RCONEVAL_POP_DENS_N", "Population_Density");
                    _consequenceComponentToE2G.Add("MI_RCONEVAL_PROD_COST_N", "Production_Cost");
                    _consequenceComponentToE2G.Add("MI_ARCONEVA_DURAT_N", "Toxic_Duration");
                    _consequenceComponentToE2G.Add("MI_RCONEVAL_VOL_N", "Volume");
                    _consequenceComponentToE2G.Add("MI_RCONEVAL_TOX_FLU_C", "Toxic_Model");
                }
                return _consequenceComponentToE2G;
            }
        }
        /// <summary>
        /// E2G calculation result names to consequence field IDs. The seven pairs are the exact
        /// inverse of ConsequenceCalcResultsToE2G, so a change here needs the matching change
        /// there.
        /// </summary>
        public static Hashtable ConsequenceCalcResultsFromE2G
        {
            get 
            {
                if (_consequenceCalcResultsFromE2G == null)
                {
                    _consequenceCalcResultsFromE2G = new Hashtable();
                    _consequenceCalcResultsFromE2G.Add("COF", "MI_RCONEVAL_COF_N");
                    _consequenceCalcResultsFromE2G.Add("Toxicity_Area", "MI_RCONEVAL_TOX_AREA_N");
                    _consequenceCalcResultsFromE2G.Add("Injury_Area", "MI_RCONEVAL_INJUR_AREA_N");
                    _consequenceCalcResultsFromE2G.Add("InvGrp_Liquid_Mass", "MI_RCONEVAL_INV_GRP_LIQ_MAS_N");
                    _consequenceCalcResultsFromE2G.Add("Final_Phase", "MI_RCONEVAL_FIN_PHAS_C");
                    _consequenceCalcResultsFromE2G.Add("Financial_Cost", "MI_RCONEVAL_FIN_COST_N");
                    _consequenceCalcResultsFromE2G.Add("Equipment_Damage_Area", "MI_RCONEVAL_EQU_DAM_AREA_N");
                }
                return _consequenceCalcResultsFromE2G;
            }
        }
        /// <summary>
        /// Inverse of ConsequenceCalcResultsFromE2G. Example: the key MI_RCONEVAL_COF_N returns
        /// "COF", and "COF" in the other table returns MI_RCONEVAL_COF_N.
        /// </summary>
        public static Hashtable ConsequenceCalcResultsToE2G
        {
            get 
            {
                if (_consequenceCalcResultsToE2G == null)
                {
                    _consequenceCalcResultsToE2G = new Hashtable();
                    _consequenceCalcResultsToE2G.Add("MI_RCONEVAL_COF_N", "COF");
                    _consequenceCalcResultsToE2G.Add("MI_RCONEVAL_TOX_AREA_N", "Toxicity_Area");
                    _consequenceCalcResultsToE2G.Add("MI_RCONEVAL_INJUR_AREA_N", "Injury_Area");
                    _consequenceCalcResultsToE2G.Add("MI_RCONEVAL_INV_GRP_LIQ_MAS_N", "InvGrp_Liquid_Mass");
                    _consequenceCalcResultsToE2G.Add("MI_RCONEVAL_FIN_PHAS_C", "Final_Phase");
                    _consequenceCalcResultsToE2G.Add("MI_RCONEVAL_FIN_COST_N", "Financial_Cost");
                    _consequenceCalcResultsToE2G.Add("MI_RCONEVAL_EQU_DAM_AREA_N", "Equipment_Damage_Area");
                }
                return _consequenceCalcResultsToE2G;
            }
        }

        /// <summary>
        /// This table and the Cracking, External and HTHA tables below all map to the same four
        /// MI_APIRECOM field IDs. Only the E2G key names differ, so which table is applied decides
        /// which damage type's values land in the shared recommendation fields.
        /// </summary>
        public static Hashtable ThinningRecommendationsFromE2G
        {
            get
            {
                if (_thinningRecommendationFromE2G == null)
                {
                    _thinningRecommendationFromE2G = new Hashtable();
                    // The pattern is risk and DF, each without and with inspection at the plan
                    // date. All four damage-type tables list these in the same order.
                    _thinningRecommendationFromE2G.Add("Risk_Thinning_At_Plan_Date_No_Inspection", "MI_APIRECOM_DMG_MC_RSK_WO_IN_N");
                    _thinningRecommendationFromE2G.Add("DF_Thinning_At_Plan_Date_No_Inspection", "MI_APIRECOM_DF_SB_FCT_WO_INS_C");
                    _thinningRecommendationFromE2G.Add("Risk_Thinning_At_Plan_Date_With_Inspection", "MI_APIRECOM_DMG_MC_RSK_W_INS_N");
                    _thinningRecommendationFromE2G.Add("DF_Thinning_At_Plan_Date_With_Inspection", "MI_APIRECOM_DF_SB_FCT_W_INS_N");
                }
                return _thinningRecommendationFromE2G;
            }
        }
        /// <summary>
        /// Same four recommendation targets as ThinningRecommendationsFromE2G, with Cracking in the
        /// E2G key names.
        /// </summary>
        public static Hashtable CrackingRecommendationFromE2G
        {
            get
            {
                if (_crackingRecommendationFromE2G == null)
                {
                    _crackingRecommendationFromE2G = new Hashtable();
                    _crackingRecommendationFromE2G.Add("Risk_Cracking_At_Plan_Date_No_Inspection", "MI_APIRECOM_DMG_MC_RSK_WO_IN_N");
                    _crackingRecommendationFromE2G.Add("DF_Cracking_At_Plan_Date_No_Inspection", "MI_APIRECOM_DF_SB_FCT_WO_INS_C");
                    _crackingRecommendationFromE2G.Add("Risk_Cracking_At_Plan_Date_With_Inspection", "MI_APIRECOM_DMG_MC_RSK_W_INS_N");
                    _crackingRecommendationFromE2G.Add("DF_Cracking_At_Plan_Date_With_Inspection", "MI_APIRECOM_DF_SB_FCT_W_INS_N");
                    
                }
                return _crackingRecommendationFromE2G;
            }
        }
        /// <summary>
        /// Same four recommendation targets, with External_Damage in the E2G key names.
        /// </summary>
        public static Hashtable ExternalRecommendationFromE2G
        {
            get
            {
                if (_externalRecommendationFromE2G == null)
                {
                    _externalRecommendationFromE2G = new Hashtable();
                    _externalRecommendationFromE2G.Add("Risk_External_Damage_At_Plan_Date_No_Inspection", "MI_APIRECOM_DMG_MC_RSK_WO_IN_N");
                    _externalRecommendationFromE2G.Add("DF_External_Damage_At_Plan_Date_No_Inspection", "MI_APIRECOM_DF_SB_FCT_WO_INS_C");
                    _externalRecommendationFromE2G.Add("Risk_External_Damage_At_Plan_Date_With_Inspection", "MI_APIRECOM_DMG_MC_RSK_W_INS_N");
                    _externalRecommendationFromE2G.Add("DF_External_Damage_At_Plan_Date_With_Inspection", "MI_APIRECOM_DF_SB_FCT_W_INS_N");
                }
                return _externalRecommendationFromE2G;
            }
        }
        /// <summary>
        /// Same four recommendation targets, with HTHA in the E2G key names.
        /// </summary>
        public static Hashtable HTHARecommendationFromE2G
        {
            get
            {
                if (_hthaRecommendationFromE2G == null)
                {
                    _hthaRecommendationFromE2G = new Hashtable();
                    _hthaRecommendationFromE2G.Add("Risk_HTHA_At_Plan_Date_No_Inspection", "MI_APIRECOM_DMG_MC_RSK_WO_IN_N");
                    _hthaRecommendationFromE2G.Add("DF_HTHA_At_Plan_Date_No_Inspection", "MI_APIRECOM_DF_SB_FCT_WO_INS_C");
                    _hthaRecommendationFromE2G.Add("Risk_HTHA_At_Plan_Date_With_Inspection", "MI_APIRECOM_DMG_MC_RSK_W_INS_N");
                    _hthaRecommendationFromE2G.Add("DF_HTHA_At_Plan_Date_With_Inspection", "MI_APIRECOM_DF_SB_FCT_W_INS_N");
                }
                return _hthaRecommendationFromE2G;
            }
        }

		/// <summary>
		/// Maps 22 field IDs of the MI_AR_I_EFS family to fields of MI_AR_I_HSY
		/// (FamilyIDs.INSPECTION_HISTORY) instead of to E2G names. The
		/// Queries.INSPECTION_EFFECTIVENESS and INSPECTION_HISTORIES strings select records of
		/// these two families, each with its inspection date field.
		/// </summary>
		public static Hashtable InspEffecToInspHistory
		{
			get
			{
				if(_inspEffecToInspHistory == null)
				{
					_inspEffecToInspHistory = new Hashtable();
					// Both inspection date fields are listed first. They are the same fields the
					// two inspection queries in Queries return alongside ENTY_KEY.
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_INSPE_DATE_D", "MI_AR_I_HSY_INSP_DATE_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_THNNNG_EFFCS_CTY_C", "MI_AR_I_HSY_THIN_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_THINN_MEASU_THK_N", "MI_AR_I_HSY_THN_MSRD_THCKNSS_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_CS_LA_EXL_EF_CTY_C", "MI_AR_I_HSY_EXTF_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_ET_DMG_CSLA_THK_N", "MI_AR_I_HSY_EXTF_MSRD_THCKNS_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_CSA_LA_CI_EF_CTY_C", "MI_AR_I_HSY_CUIF_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_EX_DMG_CLCUI_MS_N", "MI_AR_I_HSY_CUF_MSRD_THCKNSS_N");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_SS_EXL_SCC_E_CTY_C", "MI_AR_I_HSY_SCC_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_SS_CI_EFFCTS_CTY_C", "MI_AR_I_HSY_CUIA_INS_CAT_C");
					// Each cracking mechanism has its own effectiveness category, and each maps to
					// a separate CRAK* history field. The nine entries from here down must stay
					// one-to-one.
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_AMNE_CRG_EFS_CTY_C", "MI_AR_I_HSY_CRAKAMIN_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_CRBE_CRG_EFS_CTY_C", "MI_AR_I_HSY_CRAKCARB_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_CSTC_CRG_EFS_CTY_C", "MI_AR_I_HSY_CRAKCAUS_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_CHLE_CRG_EFS_CTY_C", "MI_AR_I_HSY_CRAKCHLO_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_HC_SHC_H2S_C_CTY_C", "MI_AR_I_HSY_CRAKHICS_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_HC_SHC_HF_CR_CTY_C", "MI_AR_I_HSY_CRAKHICF_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_HSC_HF_CRG_E_CTY_C", "MI_AR_I_HSY_CRAKHSC_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_PTA_CRCG_EFS_CTY_C", "MI_AR_I_HSY_CRAKPTA_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_SSC_H2S_CRG_CTY_C", "MI_AR_I_HSY_CRAKH2S_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_OTHR_CRG_EFS_CTY_C", "MI_AR_I_HSY_CRAKOTHR_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_HTHA_EFFCTVS_CTY_C", "MI_AR_I_HSY_HTHA_INS_CAT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_EMB_SG_PHS_SG_AN_C", "MI_AR_I_HSY_BRIT_SIGMA_AMONT_C");
					_inspEffecToInspHistory.Add("MI_AR_I_EFS_COMME_C", "MI_AR_I_HSY_INSPECTIN_CMMNTS_T");
				}
				return _inspEffecToInspHistory;
			}
		}

		/// <summary>
		/// Maps five analysis fields to the E2G hierarchy labels. Corporation, Plant, Unit and
		/// Equipment are the same labels that IdentifierStrings writes before each value.
		/// </summary>
		public static Hashtable EquipmentToE2G
		{
			get
			{
				if(_equipmentToE2G == null)
				{
					_equipmentToE2G = new Hashtable();
					// The keys mix two prefixes: MI_ARANAL00 (FamilyIDs.ANALYSIS) for corporation
					// and equipment, and MI_CRITANAL for plant, unit and equipment type.
					_equipmentToE2G.Add("MI_ARANAL00_CORP_C", "Corporation");
					_equipmentToE2G.Add("MI_CRITANAL_PLANT_C", "Plant");
					_equipmentToE2G.Add("MI_CRITANAL_PROC_UNIT_C", "Unit");
					_equipmentToE2G.Add("MI_ARANAL00_EQUIP_C", "Equipment");
					_equipmentToE2G.Add("MI_CRITANAL_EQU_TYPE_C", "Equipment_Type");
				}
				return _equipmentToE2G;
			}
		}
    }
}
