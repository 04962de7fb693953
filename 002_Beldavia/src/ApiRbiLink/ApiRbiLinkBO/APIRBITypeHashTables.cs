/*
 * Builds static string-to-string lookup tables that translate field names between readable
 * underscore names such as "Design_Pressure" and "MI_..." codes such as
 * "MI_CRITANAL_EQ_DESIGN_PRESS_N". Each public property checks its private field, creates and
 * fills a Hashtable on the first read, and returns that same instance on every later read, so all
 * callers share one table per property. The FromE2G tables are keyed by the readable names and the
 * ToE2G tables by the codes, so a matched pair lets a name be translated in both directions. Each
 * getter builds only its own table, so the properties can be read in any order.
 */
using System.Collections;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	public partial class APIRBITypeHashTables
	{
		/// <summary>
		/// Backing fields for ComponentFromE2G and ComponentToE2G. Each stays null until its getter
		/// first runs, and that null is the only signal the getter uses to decide whether to build
		/// the table.
		/// </summary>
		private static Hashtable _componentFromE2G;
		private static Hashtable _componentToE2G;

		/// <summary>
		/// Backing fields for the two risk tables. They are filled the same lazy way as the
		/// component pair and are independent of it, so reading one pair never builds the other.
		/// </summary>
		private static Hashtable _componentRiskFromE2G;
		private static Hashtable _componentRiskToE2G;

		/// <summary>
		/// _componentPlanningFromE2G has no ToE2G partner among these declarations, unlike the
		/// entry pairs around it.
		/// </summary>
		private static Hashtable _componentEntFromE2G;
		private static Hashtable _componentEntToE2G;
		private static Hashtable _componentPlanningFromE2G;

		/// <summary>
		/// In this pair the ToE2G field is declared before the FromE2G field, the reverse of most
		/// pairs above. Declaration order has no effect on behaviour, so the order can't be used to
		/// tell the two directions apart.
		/// </summary>
		private static Hashtable _thinningToE2G;
		private static Hashtable _thinningFromE2G;
		private static Hashtable _baseThinningSupplFromE2G;
		private static Hashtable _baseThinningSupplToE2G;

		private static Hashtable _amineThinningSupplFromE2G;
		private static Hashtable _amineThinningSupplToE2G;
		private static Hashtable _h2sH2ThinningSupplFromE2G;
		private static Hashtable _h2sH2ThinningSupplToE2G;
		private static Hashtable _hclThinningSupplFromE2G;
		private static Hashtable _hclThinningSupplToE2G;
		private static Hashtable _hfThinningSupplFromE2G;
		private static Hashtable _hfThinningSupplToE2G;
		private static Hashtable _highTemperatureOxidationThinningSupplFromE2G;
		private static Hashtable _highTemperatureOxidationThinningSupplToE2G;
		/// <summary>
		/// The two halves of this pair, and of the pairs that follow in this block, use different
		/// suffixes: SupplementalFromE2G and SupplementToE2G. A search for one spelling will not
		/// find its partner.
		/// </summary>
		private static Hashtable _sourWaterThinningSupplementalFromE2G;
		private static Hashtable _sourWaterThinningSupplementToE2G;				
		private static Hashtable _sulfuricAcidThinningSupplementalFromE2G;
		private static Hashtable _sulfuricAcidThinningSupplementToE2G;
		private static Hashtable _sulfidicNapthinicAcidThinningSupplementalFromE2G;
		private static Hashtable _sulfidicNapthinicAcidThinningSupplementToE2G;
		private static Hashtable _acidSourWaterThinningSupplementalFromE2G;
		private static Hashtable _acidSourWaterThinningSupplementToE2G;
		private static Hashtable _cO2ThinningSupplementalFromE2G;
		private static Hashtable _cO2ThinningSupplementToE2G;
		private static Hashtable _coolingWaterThinningSupplementalFromE2G;
		private static Hashtable _coolingWaterThinningSupplementToE2G;
		private static Hashtable _soilUndergroundThinningSupplementalFromE2G;
		private static Hashtable _soilUndergroundThinningSupplementToE2G;
		private static Hashtable _tankFloorThinningSupplementalFromE2G;
		private static Hashtable _tankFloorThinningSupplementToE2G;

		private static Hashtable _equipmentLiningFromE2G;
		private static Hashtable _equipmentLiningToE2G;

		private static Hashtable _crackingFromE2G;
		private static Hashtable _crackingToE2G;

		private static Hashtable _amineCrackingFromE2G;
		private static Hashtable _amineCrackingToE2G;
		private static Hashtable _carbonateCrackingFromE2G;
		private static Hashtable _carbonateCrackingToE2G;
		private static Hashtable _causticCrackingFromE2G;
		private static Hashtable _causticCrackingToE2G;
		private static Hashtable _chlorideCrackingFromE2G;
		private static Hashtable _chlorideCrackingToE2G;
		private static Hashtable _hicSohicH2SCrackingFromE2G;
		private static Hashtable _hicSohicH2SCrackingToE2G;
		private static Hashtable _hicSohicHFFromE2G;
		private static Hashtable _hicSohicHFToE2G;
		private static Hashtable _hscHFromE2G;
		private static Hashtable _hscHToE2G;
		private static Hashtable _polythonicAcidFromE2G;
		private static Hashtable _polythonicAcidToE2G;
		private static Hashtable _sscH2SFromE2G;
		private static Hashtable _sscH2SToE2G;
		private static Hashtable _otherCrackingFromE2G;
		private static Hashtable _otherCrackingToE2G;


		private static Hashtable _cuiAusteniticStainlessSteelsToE2G;
		private static Hashtable _cuiAusteniticStainlessSteelsFromE2G;
		private static Hashtable _cuiCarbonLowAlloySteelsToE2G;
		private static Hashtable _cuiCarbonLowAlloySteelsFromE2G;

		private static Hashtable _externalAusteniticStainlessSteelsToE2G;
		private static Hashtable _externalAusteniticStainlessSteelsFromE2G;
		private static Hashtable _externalCuiCarbonLowAlloySteelsToE2G;
		private static Hashtable _externalCuiCarbonLowAlloySteelsFromE2G;


		private static Hashtable _brittleFractureBaseToE2G;
		private static Hashtable _brittleFractureBaseFromE2G;
		/// <summary>
		/// The leading underscore is what allows this identifier to start with digits. A C#
		/// identifier cannot begin with a digit.
		/// </summary>
		private static Hashtable _885FToE2G;
		private static Hashtable _885FFromE2G;
		private static Hashtable _lowTemperatureBrittleFractureToE2G;
		private static Hashtable _lowTemperatureBrittleFractureFromE2G;
		private static Hashtable _sigmaPhaseToE2G;
		private static Hashtable _sigmaPhaseFromE2G;
		private static Hashtable _temperEmbrittlementToE2G;
		private static Hashtable _temperEmbrittlementFromE2G;

		private static Hashtable _hTHAToE2G;
		private static Hashtable _hTHAFromE2G;
 
		/// <summary>
		/// _E2GUom fits neither the FromE2G nor the ToE2G naming pattern and has no paired field.
		/// </summary>
		private static Hashtable _E2GUom;

		private static Hashtable _mechanicalFatigueToE2G;
		private static Hashtable _mechanicalFatigueFromE2G;

		private static Hashtable _inspectionHistoryToE2G;
		private static Hashtable _inspectionHistoryFromE2G;
		private static Hashtable _inspectionPlanningFromE2G;
		private static Hashtable _inspectionPlanningToE2G;
		private static Hashtable _consequenceComponentFromE2G;
		private static Hashtable _consequenceComponentToE2G;
		private static Hashtable _consequenceCalcResultsFromE2G;
		private static Hashtable _consequenceCalcResultsToE2G;

		/// <summary>
		/// The four recommendation tables are declared only in the FromE2G direction.
		/// _inspEffecToInspHistory fits neither suffix pattern.
		/// </summary>
		private static Hashtable _thinningRecommendationFromE2G;
		private static Hashtable _crackingRecommendationFromE2G;
		private static Hashtable _externalRecommendationFromE2G;
		private static Hashtable _hthaRecommendationFromE2G;
		private static Hashtable _inspEffecToInspHistory;

		/// <summary>
		/// _equipmentToE2G has no FromE2G partner among these declarations.
		/// </summary>
		private static Hashtable _equipmentToE2G;
		/// <summary>
		/// Maps each readable name to its code. The null check means only the first read runs the
		/// Add calls. Later reads return the stored instance itself, so any change a caller makes
		/// to the returned table is seen by every later caller of this property.
		/// </summary>
		public static Hashtable ComponentFromE2G
		{
			get
			{
				if (_componentFromE2G == null)
				{
					// Hashtable.Add throws ArgumentException when the key is already present, so
					// every readable name in this block must be distinct. The codes can repeat
					// here, but ComponentToE2G uses them as keys, so there they must be distinct
					// too.
					_componentFromE2G = new Hashtable();
					_componentFromE2G.Add("Asset_Identifier","MI_CRITANAL_ASSET_IDENT_C");
					_componentFromE2G.Add("Bend_Radius","MI_ARANAL00_BND_RAD_N");
					_componentFromE2G.Add("Component_Start_Date","MI_CRITANAL_COMP_STRT_DT_DT");
					_componentFromE2G.Add("Component","MI_CRITANAL_COMP_C");
					_componentFromE2G.Add("Component_Type","MI_CRITANAL_COMP_TP_C");
					_componentFromE2G.Add("Component_Description","MI_CRITANAL_COMP_DESC_C");
					_componentFromE2G.Add("Corporation","MI_ARANAL00_CORP_C");
					_componentFromE2G.Add("Corrosion_Allow","MI_CRITANAL_COR_ALLO_N");
					// ComponentFromE2G["Design_Pressure"] yields "MI_CRITANAL_EQ_DESIGN_PRESS_N".
					// ComponentToE2G["MI_CRITANAL_EQ_DESIGN_PRESS_N"] yields "Design_Pressure"
					// again. The indexer yields null for any name that was never added.
					_componentFromE2G.Add("Design_Pressure","MI_CRITANAL_EQ_DESIGN_PRESS_N");
					_componentFromE2G.Add("Design_Temperature","MI_CRITANAL_EQ_DESIGN_TEMP_N");
					_componentFromE2G.Add("Design_Code","MI_CRITANAL_EQ_DESIGN_CODE_C");
					_componentFromE2G.Add("Diameter_InnerDiameter","MI_CRITANAL_DIAM_IN_N");
					_componentFromE2G.Add("Equipment","MI_ARANAL00_EQUIP_C");
					_componentFromE2G.Add("Equipment_Start_Date","MI_ARANAL00_EQU_STRT_DT_D");
					_componentFromE2G.Add("External_Environment","MI_CRITANAL_EXT_ENV_C");
					_componentFromE2G.Add("Flow_Order_No","MI_ARANAL00_FLO_OR_N_C");
					_componentFromE2G.Add("Furnished_Thk","MI_ARANAL00_FUR_THK_N");
					_componentFromE2G.Add("Geometry_Type","MI_CRITANAL_GEOM_TP_C");
					_componentFromE2G.Add("Heat_Tracing","MI_CRITANAL_HT_TRA_F");
					_componentFromE2G.Add("Length","MI_CRITANAL_LEN_N");
					_componentFromE2G.Add("Management_Factor","MI_CRITANAL_MAN_FAC_N");
					_componentFromE2G.Add("Management_Score","MI_CRITANAL_MAN_SCOR_N");
					_componentFromE2G.Add("MAWP","MI_CRITANAL_MAWP_N");
					_componentFromE2G.Add("Maximum_Temperature","MI_CRITANAL_MAX_TMP_N");
					// ComponentToE2G has no entry for this code. Reading "MI_CRITANAL_METR_FLG_F"
					// there yields null rather than "Metric_Flag".
					_componentFromE2G.Add("Metric_Flag","MI_CRITANAL_METR_FLG_F");
					_componentFromE2G.Add("Nominal_Thickness","MI_CRITANAL_NOM_TH_C");
					_componentFromE2G.Add("Operating_Pressure","MI_CRITANAL_EQ_OP_PRESS_N");
					_componentFromE2G.Add("Operating_Temperature","MI_CRITANAL_EQ_OP_TEMP_N");
					_componentFromE2G.Add("Plant","MI_CRITANAL_PLANT_C");
					_componentFromE2G.Add("PWHT","MI_CRITANAL_PWHT_F");
					_componentFromE2G.Add("RBI_Date","MI_CRITANAL_RBI_DT_DT");
					_componentFromE2G.Add("Specified_Tmin","MI_CRITANAL_SPEC_TMIN_N");
					_componentFromE2G.Add("Calculated_Tmin","MI_CRITANAL_CALC_TMIN_N");
					_componentFromE2G.Add("Steam_Out","MI_ARANAL00_STEAM_OUT_F");
					_componentFromE2G.Add("Unit","MI_CRITANAL_PROC_UNIT_C");
					_componentFromE2G.Add("Weld_Joint_Effy","MI_CRITANAL_WLD_JNT_EFF_N");
					// ComponentToE2G likewise has no entry for "MI_CRITANAL_WLD_JNT_EF_CA_N",
					// while it does map the plain Weld_Joint_Effy code above.
					_componentFromE2G.Add("Weld_Joint_Effy_Calculated","MI_CRITANAL_WLD_JNT_EF_CA_N");
					_componentFromE2G.Add("Allowable_Stress","MI_CRITANAL_MTL_ALLOW_STRESS_N");
					_componentFromE2G.Add("Area","MI_ARANAL00_AREA_C");
					_componentFromE2G.Add("BM_CODE","MI_ANLY_BM_CODE_C");
					_componentFromE2G.Add("BM_GRADE","MI_ANLY_BM_GRADE_C");
					_componentFromE2G.Add("BM_Material_Multiplier","MI_ANLY_BM_MAT_MUL_N");
					_componentFromE2G.Add("BM_SIZE","MI_ANLY_BM_SIZE_C");
					_componentFromE2G.Add("BM_SPEC","MI_ANLY_BM_SPEC_C");
					_componentFromE2G.Add("BM_UNS","MI_ANLY_BM_UNS_C");
					_componentFromE2G.Add("BM_YEAR","MI_ANLY_BM_YEAR_C");
					_componentFromE2G.Add("CM_CCT","MI_ANLY_CM_CCT_C");
					_componentFromE2G.Add("CM_GRADE","MI_ANLY_CM_GRADE_C");
					_componentFromE2G.Add("CM_SIZE","MI_ANLY_CM_SIZE_C");
					_componentFromE2G.Add("CM_SPEC","MI_ANLY_CM_SPEC_C");
					_componentFromE2G.Add("CM_UNS","MI_ANLY_CM_UNS_C");
					_componentFromE2G.Add("CM_YEAR","MI_ANLY_CM_YEAR_C");
					_componentFromE2G.Add("Equipment_Type","MI_CRITANAL_EQU_TYPE_C");
					_componentFromE2G.Add("Furnished_Cladding_Thk","MI_ANLY_FUR_CLA_THK_N");
					_componentFromE2G.Add("Hydrogen_Partial_Pres","MI_ARANAL00_HYDR_PAR_PRESS_N");
					_componentFromE2G.Add("Insulation","MI_CRITANAL_EXT_INSUL_TYPE_C");
					_componentFromE2G.Add("MDMT","MI_ARANAL00_MDMT_N");
					_componentFromE2G.Add("Minimum_Temperature","MI_ARANAL00_MINIM_TEMPE_N");
					// Under Hashtable's default comparer, string keys match case-sensitively. This
					// entry is found only as "pH", not as "PH" or "Ph".
					_componentFromE2G.Add("pH","MI_CRITANAL_EC_PH_N");
					_componentFromE2G.Add("Process_Fluid","MI_ARANAL00_PROCE_FLUID_C");
					_componentFromE2G.Add("Initial_Fluid_Phase","MI_ARANAL00_INIT_FLU_PHASE_C");
					_componentFromE2G.Add("Toxic_Model","MI_ARANAL00_TOXIC_MODEL_C");
					_componentFromE2G.Add("Percent_Toxic","MI_ARANAL00_PERCE_TOXIC_N");
					_componentFromE2G.Add("Toxic_Duration","MI_ARANAL00_TOXIC_DURAT_N");
					_componentFromE2G.Add("Percent_Liquid_Volume","MI_ARANAL00_PERCE_LIQUI_VOL_N");
					_componentFromE2G.Add("Est_Liquid_Volume","MI_ARANAL00_ESTIM_LIQUI_VOL_N");
					_componentFromE2G.Add("Est_Vapor_Volume","MI_ARANAL00_ESTIM_VAPOR_VOL_N");
					_componentFromE2G.Add("Detection_System","MI_ARANAL00_DETEC_SYSTE_C");
					_componentFromE2G.Add("Mitigation_System","MI_ARANAL00_MITIG_SYSTE_C");
					_componentFromE2G.Add("Component_Comments","MI_CRITANAL_COMP_COMM_TX");
					_componentFromE2G.Add("Component_Est_Liquid_Mass","MI_ARANAL00_COMP_EST_LIQ_MA_N");
				}
				// The same reference is handed out on every call, so no per-call copy is made.
				return _componentFromE2G;
			}
		}
		
		/// <summary>
		/// Maps each code back to its readable name. It holds 69 pairs, the inverse of all 71
		/// forward entries except Metric_Flag and Weld_Joint_Effy_Calculated. A round trip from
		/// name to code and back therefore returns the starting name for every other forward key.
		/// </summary>
		public static Hashtable ComponentToE2G
		{
			get
			{
				if (_componentToE2G == null)
				{
					// The codes become keys here, so two readable names sharing one code would
					// make Add throw on the second of them the first time this getter runs.
					_componentToE2G = new Hashtable();
					_componentToE2G.Add("MI_CRITANAL_ASSET_IDENT_C","Asset_Identifier");
					_componentToE2G.Add("MI_ARANAL00_BND_RAD_N","Bend_Radius");
					_componentToE2G.Add("MI_CRITANAL_COMP_STRT_DT_DT","Component_Start_Date");
					_componentToE2G.Add("MI_CRITANAL_COMP_C","Component");
					_componentToE2G.Add("MI_CRITANAL_COMP_TP_C","Component_Type");
					_componentToE2G.Add("MI_CRITANAL_COMP_DESC_C","Component_Description");
					_componentToE2G.Add("MI_ARANAL00_CORP_C","Corporation");
					_componentToE2G.Add("MI_CRITANAL_COR_ALLO_N","Corrosion_Allow");
					_componentToE2G.Add("MI_CRITANAL_EQ_DESIGN_PRESS_N","Design_Pressure");
					_componentToE2G.Add("MI_CRITANAL_EQ_DESIGN_TEMP_N","Design_Temperature");
					_componentToE2G.Add("MI_CRITANAL_EQ_DESIGN_CODE_C","Design_Code");
					_componentToE2G.Add("MI_CRITANAL_DIAM_IN_N","Diameter_InnerDiameter");
					_componentToE2G.Add("MI_ARANAL00_EQUIP_C","Equipment");
					_componentToE2G.Add("MI_ARANAL00_EQU_STRT_DT_D","Equipment_Start_Date");
					_componentToE2G.Add("MI_CRITANAL_EXT_ENV_C","External_Environment");
					_componentToE2G.Add("MI_ARANAL00_FLO_OR_N_C","Flow_Order_No");
					_componentToE2G.Add("MI_ARANAL00_FUR_THK_N","Furnished_Thk");
					_componentToE2G.Add("MI_CRITANAL_GEOM_TP_C","Geometry_Type");
					_componentToE2G.Add("MI_CRITANAL_HT_TRA_F","Heat_Tracing");
					_componentToE2G.Add("MI_CRITANAL_LEN_N","Length");
					_componentToE2G.Add("MI_CRITANAL_MAN_FAC_N","Management_Factor");
					_componentToE2G.Add("MI_CRITANAL_MAN_SCOR_N","Management_Score");
					_componentToE2G.Add("MI_CRITANAL_MAWP_N","MAWP");
					_componentToE2G.Add("MI_CRITANAL_MAX_TMP_N","Maximum_Temperature");
					_componentToE2G.Add("MI_CRITANAL_NOM_TH_C","Nominal_Thickness");
					_componentToE2G.Add("MI_CRITANAL_EQ_OP_PRESS_N","Operating_Pressure");
					_componentToE2G.Add("MI_CRITANAL_EQ_OP_TEMP_N","Operating_Temperature");
					_componentToE2G.Add("MI_CRITANAL_PLANT_C","Plant");
					_componentToE2G.Add("MI_CRITANAL_PWHT_F","PWHT");
					_componentToE2G.Add("MI_CRITANAL_RBI_DT_DT","RBI_Date");
					_componentToE2G.Add("MI_CRITANAL_SPEC_TMIN_N","Specified_Tmin");
					_componentToE2G.Add("MI_CRITANAL_CALC_TMIN_N","Calculated_Tmin");
					_componentToE2G.Add("MI_ARANAL00_STEAM_OUT_F","Steam_Out");
					_componentToE2G.Add("MI_CRITANAL_PROC_UNIT_C","Unit");
					_componentToE2G.Add("MI_CRITANAL_WLD_JNT_EFF_N","Weld_Joint_Effy");
					_componentToE2G.Add("MI_CRITANAL_MTL_ALLOW_STRESS_N","Allowable_Stress");
					_componentToE2G.Add("MI_ARANAL00_AREA_C","Area");
					_componentToE2G.Add("MI_ANLY_BM_CODE_C","BM_CODE");
					_componentToE2G.Add("MI_ANLY_BM_GRADE_C","BM_GRADE");
					_componentToE2G.Add("MI_ANLY_BM_MAT_MUL_N","BM_Material_Multiplier");
					_componentToE2G.Add("MI_ANLY_BM_SIZE_C","BM_SIZE");
					_componentToE2G.Add("MI_ANLY_BM_SPEC_C","BM_SPEC");
					_componentToE2G.Add("MI_ANLY_BM_UNS_C","BM_UNS");
					_componentToE2G.Add("MI_ANLY_BM_YEAR_C","BM_YEAR");
					_componentToE2G.Add("MI_ANLY_CM_CCT_C","CM_CCT");
					_componentToE2G.Add("MI_ANLY_CM_GRADE_C","CM_GRADE");
					_componentToE2G.Add("MI_ANLY_CM_SIZE_C","CM_SIZE");
					_componentToE2G.Add("MI_ANLY_CM_SPEC_C","CM_SPEC");
					_componentToE2G.Add("MI_ANLY_CM_UNS_C","CM_UNS");
					_componentToE2G.Add("MI_ANLY_CM_YEAR_C","CM_YEAR");
					_componentToE2G.Add("MI_CRITANAL_EQU_TYPE_C","Equipment_Type");
					_componentToE2G.Add("MI_ANLY_FUR_CLA_THK_N","Furnished_Cladding_Thk");
					_componentToE2G.Add("MI_ARANAL00_HYDR_PAR_PRESS_N","Hydrogen_Partial_Pres");
					_componentToE2G.Add("MI_CRITANAL_EXT_INSUL_TYPE_C","Insulation");
					_componentToE2G.Add("MI_ARANAL00_MDMT_N","MDMT");
					_componentToE2G.Add("MI_ARANAL00_MINIM_TEMPE_N","Minimum_Temperature");
					_componentToE2G.Add("MI_CRITANAL_EC_PH_N","pH");
					_componentToE2G.Add("MI_ARANAL00_PROCE_FLUID_C","Process_Fluid");
					_componentToE2G.Add("MI_ARANAL00_INIT_FLU_PHASE_C","Initial_Fluid_Phase");
					_componentToE2G.Add("MI_ARANAL00_TOXIC_MODEL_C","Toxic_Model");
					_componentToE2G.Add("MI_ARANAL00_PERCE_TOXIC_N","Percent_Toxic");
					_componentToE2G.Add("MI_ARANAL00_TOXIC_DURAT_N","Toxic_Duration");
					_componentToE2G.Add("MI_ARANAL00_PERCE_LIQUI_VOL_N","Percent_Liquid_Volume");
					_componentToE2G.Add("MI_ARANAL00_ESTIM_LIQUI_VOL_N","Est_Liquid_Volume");
					_componentToE2G.Add("MI_ARANAL00_ESTIM_VAPOR_VOL_N","Est_Vapor_Volume");
					_componentToE2G.Add("MI_ARANAL00_DETEC_SYSTE_C","Detection_System");
					_componentToE2G.Add("MI_ARANAL00_MITIG_SYSTE_C","Mitigation_System");
					_componentToE2G.Add("MI_CRITANAL_COMP_COMM_TX","Component_Comments");
					_componentToE2G.Add("MI_ARANAL00_COMP_EST_LIQ_MA_N","Component_Est_Liquid_Mass");
				}
				// This returns the shared instance, like ComponentFromE2G. Reading this property
				// never builds or touches the forward table.
				return _componentToE2G;
			}
		} 

		/// <summary>
		/// Maps each readable risk name to its code. The lazy build, shared instance and
		/// duplicate-key rule are the same as in ComponentFromE2G. Its 13 pairs are exactly
		/// mirrored in ComponentRiskToE2G, so "Total_DF" maps to "MI_CRITANAL_TOT_DF_N" and that
		/// code maps back to "Total_DF".
		/// </summary>
		public static Hashtable ComponentRiskFromE2G
		{
			get
			{
				if (_componentRiskFromE2G == null)
				{
					_componentRiskFromE2G = new Hashtable();
					_componentRiskFromE2G.Add("Equipment_Risk","MI_CRITANAL_EQU_RSK_N");
					_componentRiskFromE2G.Add("Financial_Risk","MI_CRITANAL_FIN_RSK_N");
					_componentRiskFromE2G.Add("Financial_Risk_Injury","MI_CRITANAL_FIN_RSK_INJ_N");
					_componentRiskFromE2G.Add("Financial_Risk_Toxic","MI_CRITANAL_FIN_RSK_TOX_N");
					_componentRiskFromE2G.Add("Injury_Risk","MI_CRITANAL_INJ_RSK_N");
					_componentRiskFromE2G.Add("Maximum_Risk","MI_CRITANAL_MAX_RSK_N");
					_componentRiskFromE2G.Add("COF","MI_CRITANAL_COF_N");
					_componentRiskFromE2G.Add("Generic_Failure_Frequency","MI_CRITANAL_GEN_FAIL_FRE_N");
					_componentRiskFromE2G.Add("Risk_Category","MI_CRITANAL_RSK_CAT_C");
					_componentRiskFromE2G.Add("Risk_Matrix","MI_CRITANAL_RSK_MAT_C");
					_componentRiskFromE2G.Add("Total_DF","MI_CRITANAL_TOT_DF_N");
					_componentRiskFromE2G.Add("Toxic_Risk","MI_CRITANAL_TOX_RSK_N");
					_componentRiskFromE2G.Add("POF","MI_CRITANAL_POF_N");
				}
				// Later reads skip the build and return this same instance.
				return _componentRiskFromE2G;
			}
		}

		/// <summary>
		/// Maps each risk code back to its readable name, as the exact inverse of
		/// ComponentRiskFromE2G. A risk field added to only one of the two tables leaves the other
		/// direction yielding null for it.
		/// </summary>
		public static Hashtable ComponentRiskToE2G
		{
			get
			{
				if (_componentRiskToE2G == null)
				{
					_componentRiskToE2G = new Hashtable();
					_componentRiskToE2G.Add("MI_CRITANAL_EQU_RSK_N","Equipment_Risk");
					_componentRiskToE2G.Add("MI_CRITANAL_FIN_RSK_N","Financial_Risk");
					_componentRiskToE2G.Add("MI_CRITANAL_FIN_RSK_INJ_N","Financial_Risk_Injury");
					_componentRiskToE2G.Add("MI_CRITANAL_FIN_RSK_TOX_N","Financial_Risk_Toxic");
					_componentRiskToE2G.Add("MI_CRITANAL_INJ_RSK_N","Injury_Risk");
					_componentRiskToE2G.Add("MI_CRITANAL_MAX_RSK_N","Maximum_Risk");
					_componentRiskToE2G.Add("MI_CRITANAL_COF_N","COF");
					_componentRiskToE2G.Add("MI_CRITANAL_GEN_FAIL_FRE_N","Generic_Failure_Frequency");
					_componentRiskToE2G.Add("MI_CRITANAL_RSK_CAT_C","Risk_Category");
					_componentRiskToE2G.Add("MI_CRITANAL_RSK_MAT_C","Risk_Matrix");
					_componentRiskToE2G.Add("MI_CRITANAL_TOT_DF_N","Total_DF");
					_componentRiskToE2G.Add("MI_CRITANAL_TOX_RSK_N","Toxic_Risk");
					_componentRiskToE2G.Add("MI_CRITANAL_POF_N","POF");
				}
				// This returns the shared instance. As with the other properties, no copy is made,
				// so callers that modify it affect every later reader.
				return _componentRiskToE2G;
			}
		} 
	}
}
