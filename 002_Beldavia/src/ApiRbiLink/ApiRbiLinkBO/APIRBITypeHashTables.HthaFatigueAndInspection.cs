/*
 * Holds static lookup tables that translate field identifiers between MI_-prefixed names and
 * E2G-side names for HTHA damage, mechanical fatigue damage, inspection history and inspection
 * planning. It also holds a table of unit strings keyed by E2G-side names. Each table is a
 * System.Collections.Hashtable that its property getter builds on first read and caches in a
 * static field, so every later read returns that same instance. Within each ToE2G/FromE2G pair,
 * the two tables hold the same entries with key and value swapped. A caller can translate an MI_
 * identifier to its E2G name, then look that name up in E2GUom to find its unit.
 */
namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	public partial class APIRBITypeHashTables
	{
		#region HashTables
		/// <summary>
		/// Maps HTHA damage-evaluation identifiers to E2G names. An MI_ key gives its E2G name, and
		/// a missing key gives null from the Hashtable indexer rather than an exception. For
		/// example, "MI_RBDEMEEV_DF_N" gives "DF".
		/// </summary>
		public static System.Collections.Hashtable HTHAToE2G
		{
			get
			{
				// The table is built only while the backing field is null, so the Add calls run
				// once per field lifetime. Setting the field back to null makes the next read
				// rebuild the table from scratch.
				if (_hTHAToE2G == null)
				{
					_hTHAToE2G = new System.Collections.Hashtable();
					// Hashtable.Add throws ArgumentException on a key that is already present. A
					// repeated key added here would therefore make the first read of the property
					// throw, and would also leave the field holding a partly filled table.
					_hTHAToE2G.Add("MI_RBDEMEEV_DAM_MECH_C","Damage_Type");
					_hTHAToE2G.Add("MI_RBDEMEEV_DAM_CALC_FLG_F","Damage_Calculation_Flag");
					_hTHAToE2G.Add("MI_RBDEMEEV_LIKE_CAT_C","Likelihood_Category");
					// Keys are compared case-sensitively by the default Hashtable comparer. A
					// caller must pass the identifier exactly as written here, for example
					// "MI_RBDEMEEV_EXI_HTHA_DAM_F", to get "Damage".
					_hTHAToE2G.Add("MI_RBDEMEEV_EXI_HTHA_DAM_F","Damage");
					_hTHAToE2G.Add("MI_RBDEMEEV_AGE_N","Age");
					_hTHAToE2G.Add("MI_RBDEMEEV_DF_N","DF");
					_hTHAToE2G.Add("MI_RBDEMEEV_HIGH_EFF_INSP_C","Highest_Effective_Insp");
					_hTHAToE2G.Add("MI_RBDEMEEV_NO_HIGH_EFF_INS_N","No_Highest_Effective_Insp");
					_hTHAToE2G.Add("MI_RBDEMEEV_DAM_COM_T","Damage_Comments");
				}
				return _hTHAToE2G;
			}
		}

		/// <summary>
		/// Inverse of HTHAToE2G: the same nine pairs with key and value swapped. Looking up "DF"
		/// gives "MI_RBDEMEEV_DF_N", and passing that result to HTHAToE2G gives "DF" again. An
		/// entry added to one table needs its mirror in the other to keep this round trip.
		/// </summary>
		public static System.Collections.Hashtable HTHAFromE2G
		{
			get
			{
				if (_hTHAFromE2G == null)
				{
					_hTHAFromE2G = new System.Collections.Hashtable();
					// Each value here must equal the key of the matching HTHAToE2G entry. If the
					// two tables drift apart, a name taken out through one table will not come
					// back through the other.
					_hTHAFromE2G.Add("Damage_Type","MI_RBDEMEEV_DAM_MECH_C");
					_hTHAFromE2G.Add("Damage_Calculation_Flag","MI_RBDEMEEV_DAM_CALC_FLG_F");
					_hTHAFromE2G.Add("Likelihood_Category","MI_RBDEMEEV_LIKE_CAT_C");
					_hTHAFromE2G.Add("Damage","MI_RBDEMEEV_EXI_HTHA_DAM_F");
					_hTHAFromE2G.Add("Age","MI_RBDEMEEV_AGE_N");
					_hTHAFromE2G.Add("DF","MI_RBDEMEEV_DF_N");
					_hTHAFromE2G.Add("Highest_Effective_Insp","MI_RBDEMEEV_HIGH_EFF_INSP_C");
					_hTHAFromE2G.Add("No_Highest_Effective_Insp","MI_RBDEMEEV_NO_HIGH_EFF_INS_N");
					_hTHAFromE2G.Add("Damage_Comments","MI_RBDEMEEV_DAM_COM_T");
				}
				return _hTHAFromE2G;
			}
		}
		/// <summary>
		/// Gives the unit string for an E2G-side field name. A name with no entry, such as "DF",
		/// gives null, so callers must handle fields that have no unit. The values are plain text
		/// such as "mm" or "DEG C", and no conversion is done here.
		/// </summary>
		public static System.Collections.Hashtable E2GUom
		{
			get
			{
				if (_E2GUom == null)
				{
					_E2GUom = new System.Collections.Hashtable();
					// Several keys here are values of the mapping tables in this class. For
					// example, MechanicalFatigueToE2G turns "MI_ARMEFATI_BRAN_DIAM_C" into
					// "Branch_Diameter", and this table then gives "mm".
					_E2GUom.Add ("Nominal_Diameter","mm");
					_E2GUom.Add ("Length","mm");
					_E2GUom.Add ("Minimum_Temperature","DEG C");
					_E2GUom.Add ("Operating_Temperature","DEG C");
					_E2GUom.Add ("Design_Temperature","DEG C");
					_E2GUom.Add ("Maximum_Temperature","DEG C");
					_E2GUom.Add ("Hydrogen_Partial_Pres","MPa");
					_E2GUom.Add ("Furnished_Thk","mm");
					_E2GUom.Add ("MAWP","MPa");
					_E2GUom.Add ("Specified_Tmin","mm");
					_E2GUom.Add ("Calculated_Tmin","mm");
					_E2GUom.Add ("Allowable_Stress","MPa");
					_E2GUom.Add ("Operating_Pressure","MPa");
					_E2GUom.Add ("Furnished_Cladding_Thk","mm");
					_E2GUom.Add ("Design_Pressure","MPa");
					_E2GUom.Add ("Bend_Radius","mm");
					_E2GUom.Add ("MDMT","DEG C");
					_E2GUom.Add ("Corrosion_Allow","mm");
					_E2GUom.Add ("Diameter_InnerDiameter","mm");
					_E2GUom.Add ("Tref","DEG C");
					_E2GUom.Add ("BM_Measured_Rate","mm/yr");
					_E2GUom.Add ("BM_Estimated_Rate","mm/yr");
					_E2GUom.Add ("BM_Calculated_Rate","mm/yr");
					_E2GUom.Add ("H2S_Content","ppm");
					_E2GUom.Add ("CVN_Temp","DEG C");
					_E2GUom.Add ("Branch_Diameter","mm");
					_E2GUom.Add ("SCE","DEG C");
					_E2GUom.Add ("DFATT","DEG C");
					_E2GUom.Add ("CM_Estimated_Rate","mm/yr");
					_E2GUom.Add ("CM_Measured_Rate","mm/yr");
					_E2GUom.Add ("CM_Gov_Thin_Corr_Rate","mm/yr");
					_E2GUom.Add ("BM_Gov_Thin_Corr_Rate","mm/yr");
					_E2GUom.Add ("BM_Corrosion_Rate","mm/yr");
					// Compound units are kept as single strings, such as "$/sq m", "person/sq m"
					// and "sq m/yr". Anything that reads or compares them must match this exact
					// spelling and spacing.
					_E2GUom.Add ("Equipment_Cost","$/sq m");
					_E2GUom.Add ("Component_Vapor_Volume","cu m");
					_E2GUom.Add ("Component_Est_Liquid_Mass","kg");
					_E2GUom.Add ("Equipment_Est_Liquid_Mass","kg");
					_E2GUom.Add ("Component_Liquid_Volume","cu m");
					_E2GUom.Add ("Toxic_Duration","min");
					_E2GUom.Add ("Population_Density","person/sq m");
					_E2GUom.Add ("Volume","cu m");
					_E2GUom.Add ("Component_Calculated_Mass","kg");
					_E2GUom.Add ("CUIF_Measured_Thickness","mm");
					_E2GUom.Add ("Max_Insp_Int","yr");
					_E2GUom.Add ("Area_Risk_Target","sq m/yr");
					_E2GUom.Add ("Est_Liquid_Volume","cu m");
					_E2GUom.Add ("Est_Vapor_Volume","cu m");
					_E2GUom.Add ("COF","sq m");
					_E2GUom.Add ("Equipment_Risk","sq m/yr");
					_E2GUom.Add ("Injury_Risk","sq m/yr");
					_E2GUom.Add ("Maximum_Risk","sq m/yr");
					_E2GUom.Add ("Toxic_Risk","sq m/yr");
					_E2GUom.Add ("InvGrp_Liquid_Mass","kg");
					_E2GUom.Add ("Equipment_Damage_Area","sq m");
					_E2GUom.Add ("Toxicity_Area","sq m");
					_E2GUom.Add ("Tank_Prod_Base_Rate","mm/yr");
				}

				return _E2GUom;
			}
		}
		/// <summary>
		/// Maps mechanical fatigue identifiers to E2G names. It mixes MI_RBDEMEEV_ keys, shared
		/// with the HTHA table, with MI_ARMEFATI_ keys specific to fatigue. The caller picks this
		/// table or the HTHA table by damage type, because each table holds only its own set of
		/// keys.
		/// </summary>
		public static System.Collections.Hashtable MechanicalFatigueToE2G
		{
			get
			{
				if (_mechanicalFatigueToE2G == null)
				{
					_mechanicalFatigueToE2G = new System.Collections.Hashtable();
					// "MI_RBDEMEEV_DAM_MECH_C", "MI_RBDEMEEV_LIKE_CAT_C", "MI_RBDEMEEV_DF_N" and
					// "MI_RBDEMEEV_DAM_COM_T" map to the same E2G names here as in HTHAToE2G. A
					// change to one of these shared names should be made in both tables.
					_mechanicalFatigueToE2G.Add("MI_RBDEMEEV_DAM_MECH_C","Damage_Type");
					_mechanicalFatigueToE2G.Add("MI_RBDEMEEV_LIKE_CAT_C","Likelihood_Category");
					_mechanicalFatigueToE2G.Add("MI_ARMEFATI_NO_FAT_FAIL_N","No_Fatigue_Failures");
					_mechanicalFatigueToE2G.Add("MI_ARMEFATI_SHAKI_C","Shaking");
					_mechanicalFatigueToE2G.Add("MI_ARMEFATI_SHAKI_DUR_WKS_N","Shaking_Duration_weeks");
					_mechanicalFatigueToE2G.Add("MI_ARMEFATI_FORCE_TYPE_C","Force_Type");
					_mechanicalFatigueToE2G.Add("MI_ARMEFATI_COR_ACT_C","Corrective_Action");
					_mechanicalFatigueToE2G.Add("MI_ARMEFATI_BRAN_DES_C","Branch_Design");
					_mechanicalFatigueToE2G.Add("MI_ARMEFATI_PIPE_COND_C","Pipe_Condition");
					// Its E2G name "Branch_Diameter" also has the unit "mm" in E2GUom.
					_mechanicalFatigueToE2G.Add("MI_ARMEFATI_BRAN_DIAM_C","Branch_Diameter");
					_mechanicalFatigueToE2G.Add("MI_RBDEMEEV_PIP_SYS_COMPL_C","Piping_System_Complexity");
					_mechanicalFatigueToE2G.Add("MI_RBDEMEEV_DF_N","DF");
					_mechanicalFatigueToE2G.Add("MI_RBDEMEEV_DAM_COM_T","Damage_Comments");
				}
				return _mechanicalFatigueToE2G;
			}
		}

		/// <summary>
		/// Inverse of MechanicalFatigueToE2G: the same thirteen pairs with key and value swapped.
		/// For example, "Shaking_Duration_weeks" gives "MI_ARMEFATI_SHAKI_DUR_WKS_N".
		/// </summary>
		public static System.Collections.Hashtable MechanicalFatigueFromE2G
		{
			get
			{
				if (_mechanicalFatigueFromE2G == null)
				{
					_mechanicalFatigueFromE2G = new System.Collections.Hashtable();
					_mechanicalFatigueFromE2G.Add("Damage_Type","MI_RBDEMEEV_DAM_MECH_C");
					_mechanicalFatigueFromE2G.Add("Likelihood_Category","MI_RBDEMEEV_LIKE_CAT_C");
					_mechanicalFatigueFromE2G.Add("No_Fatigue_Failures","MI_ARMEFATI_NO_FAT_FAIL_N");
					_mechanicalFatigueFromE2G.Add("Shaking","MI_ARMEFATI_SHAKI_C");
					_mechanicalFatigueFromE2G.Add("Shaking_Duration_weeks","MI_ARMEFATI_SHAKI_DUR_WKS_N");
					_mechanicalFatigueFromE2G.Add("Force_Type","MI_ARMEFATI_FORCE_TYPE_C");
					_mechanicalFatigueFromE2G.Add("Corrective_Action","MI_ARMEFATI_COR_ACT_C");
					_mechanicalFatigueFromE2G.Add("Branch_Design","MI_ARMEFATI_BRAN_DES_C");
					_mechanicalFatigueFromE2G.Add("Pipe_Condition","MI_ARMEFATI_PIPE_COND_C");
					_mechanicalFatigueFromE2G.Add("Branch_Diameter","MI_ARMEFATI_BRAN_DIAM_C");
					_mechanicalFatigueFromE2G.Add("Piping_System_Complexity","MI_RBDEMEEV_PIP_SYS_COMPL_C");
					_mechanicalFatigueFromE2G.Add("DF","MI_RBDEMEEV_DF_N");
					_mechanicalFatigueFromE2G.Add("Damage_Comments","MI_RBDEMEEV_DAM_COM_T");
				}
				return _mechanicalFatigueFromE2G;
			}
		}
		/// <summary>
		/// Maps inspection history identifiers, all prefixed "MI_AR_I_HSY_", to E2G names. Most
		/// values are inspection categories per damage mechanism, and the rest are measured
		/// thicknesses, a date, comments and a sigma amount.
		/// </summary>
		public static System.Collections.Hashtable InspectionHistoryToE2G
		{
			get
			{
				if (_inspectionHistoryToE2G == null)
				{
					_inspectionHistoryToE2G = new System.Collections.Hashtable();
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_BRIT_SIGMA_AMONT_C","BRIT_Sigma_Amount");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_CRAKAMIN_INS_CAT_C","CRAKAmin_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_CRAKCARB_INS_CAT_C","CRAKCarb_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_CRAKCAUS_INS_CAT_C","CRAKCaus_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_CRAKCHLO_INS_CAT_C","CRAKChlo_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_CRAKH2S_INS_CAT_C","CRAKH2S_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_CRAKHICF_INS_CAT_C","CRAKHICF_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_CRAKHICS_INS_CAT_C","CRAKHICS_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_CRAKHSC_INS_CAT_C","CRAKHSC_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_CRAKOTHR_INS_CAT_C","CRAKOthr_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_CRAKPTA_INS_CAT_C","CRAKPTA_Ins_Cat");
					// "CUIF_Measured_Thickness" is also a key in E2GUom, which gives it "mm". The
					// other measured-thickness names in this table, "EXTF_Measured_Thickness" and
					// "THIN_Measured_Thickness", have no entry there, so a unit lookup for them
					// gives null.
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_CUF_MSRD_THCKNSS_N","CUIF_Measured_Thickness");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_CUIA_INS_CAT_C","CUIA_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_CUIF_INS_CAT_C","CUIF_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_EXTF_INS_CAT_C","EXTF_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_EXTF_MSRD_THCKNS_C","EXTF_Measured_Thickness");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_HTHA_INS_CAT_C","HTHA_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_INSP_DATE_C","Insp_Date");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_INSPECTIN_CMMNTS_T","Inspection_Comments");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_SCC_INS_CAT_C","SCC_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_THIN_INS_CAT_C","THIN_Ins_Cat");
					_inspectionHistoryToE2G.Add("MI_AR_I_HSY_THN_MSRD_THCKNSS_C","THIN_Measured_Thickness");
				}
				return _inspectionHistoryToE2G;
			}
		}
		/// <summary>
		/// Inverse of InspectionHistoryToE2G: the same twenty-two pairs with key and value swapped.
		/// For example, "Insp_Date" gives "MI_AR_I_HSY_INSP_DATE_C".
		/// </summary>
		public static System.Collections.Hashtable InspectionHistoryFromE2G
		{
			get
			{
				if (_inspectionHistoryFromE2G == null)
				{
					_inspectionHistoryFromE2G = new System.Collections.Hashtable();
					_inspectionHistoryFromE2G.Add("BRIT_Sigma_Amount","MI_AR_I_HSY_BRIT_SIGMA_AMONT_C");
					_inspectionHistoryFromE2G.Add("CRAKAmin_Ins_Cat","MI_AR_I_HSY_CRAKAMIN_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("CRAKCarb_Ins_Cat","MI_AR_I_HSY_CRAKCARB_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("CRAKCaus_Ins_Cat","MI_AR_I_HSY_CRAKCAUS_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("CRAKChlo_Ins_Cat","MI_AR_I_HSY_CRAKCHLO_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("CRAKH2S_Ins_Cat","MI_AR_I_HSY_CRAKH2S_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("CRAKHICF_Ins_Cat","MI_AR_I_HSY_CRAKHICF_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("CRAKHICS_Ins_Cat","MI_AR_I_HSY_CRAKHICS_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("CRAKHSC_Ins_Cat","MI_AR_I_HSY_CRAKHSC_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("CRAKOthr_Ins_Cat","MI_AR_I_HSY_CRAKOTHR_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("CRAKPTA_Ins_Cat","MI_AR_I_HSY_CRAKPTA_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("CUIF_Measured_Thickness","MI_AR_I_HSY_CUF_MSRD_THCKNSS_N");
					_inspectionHistoryFromE2G.Add("CUIA_Ins_Cat","MI_AR_I_HSY_CUIA_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("CUIF_Ins_Cat","MI_AR_I_HSY_CUIF_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("EXTF_Ins_Cat","MI_AR_I_HSY_EXTF_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("EXTF_Measured_Thickness","MI_AR_I_HSY_EXTF_MSRD_THCKNS_C");
					_inspectionHistoryFromE2G.Add("HTHA_Ins_Cat","MI_AR_I_HSY_HTHA_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("Insp_Date","MI_AR_I_HSY_INSP_DATE_C");
					_inspectionHistoryFromE2G.Add("Inspection_Comments","MI_AR_I_HSY_INSPECTIN_CMMNTS_T");
					_inspectionHistoryFromE2G.Add("SCC_Ins_Cat","MI_AR_I_HSY_SCC_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("THIN_Ins_Cat","MI_AR_I_HSY_THIN_INS_CAT_C");
					_inspectionHistoryFromE2G.Add("THIN_Measured_Thickness","MI_AR_I_HSY_THN_MSRD_THCKNSS_C");
				}
				return _inspectionHistoryFromE2G;
			}
		}
		/// <summary>
		/// Maps E2G inspection-planning names to MI_API_PLAN_ identifiers, in the E2G-to-MI_
		/// direction only. Of its keys, "Area_Risk_Target" and "Max_Insp_Int" also have units in
		/// E2GUom, "sq m/yr" and "yr" respectively.
		/// </summary>
		public static System.Collections.Hashtable InspectionPlanningFromE2G
		{
			get
			{
				if (_inspectionPlanningFromE2G == null)
				{
					_inspectionPlanningFromE2G = new System.Collections.Hashtable();
					_inspectionPlanningFromE2G.Add("Area_Risk_Target","MI_API_PLAN_AREA_RSK_TAR_N"); 
					_inspectionPlanningFromE2G.Add("DF_Target","MI_API_PLAN_DF_TARG_N"); 
					_inspectionPlanningFromE2G.Add("Inspection_Plan_Basis","MI_API_PLAN_INSP_PLN_BAS_C"); 
					_inspectionPlanningFromE2G.Add("Max_Insp_Int","MI_API_PLAN_MAX_INS_INT_N");
					_inspectionPlanningFromE2G.Add("Financial_Risk_Target","MI_API_PLAN_FIN_RSK_TAR_N");
					_inspectionPlanningFromE2G.Add("Inspection_Option","MI_API_PLAN_INS_OPT_C"); 
					// Four damage groups are numbered in the identifiers. Thinning uses
					// DMG_TYPE_1, cracking DMG_TYPE_2, external damage DMG_TYPE_3 and HTHA
					// DMG_TYPE_4. Each group has a category (_C), a count (_N) and a date (_D)
					// entry.
					_inspectionPlanningFromE2G.Add("Specified_Thinning_Inspection_Category","MI_API_PLAN_DMG_TYPE_1_INSPE_C"); 
					_inspectionPlanningFromE2G.Add("No_Of_Thinning_Inspections","MI_API_PLAN_DMG_TYPE_1_NU_IN_N"); 
					_inspectionPlanningFromE2G.Add("Thinning_Inspection_Date","MI_API_PLAN_DMG_TYPE_1_INSPE_D"); 
					_inspectionPlanningFromE2G.Add("Specified_Cracking_Inspection_Category","MI_API_PLAN_DMG_TYPE_2_INSPE_C"); 
					_inspectionPlanningFromE2G.Add("No_Of_Cracking_Inspections","MI_API_PLAN_DMG_TYPE_2_NU_IN_N"); 
					_inspectionPlanningFromE2G.Add("Cracking_Inspection_Date","MI_API_PLAN_DMG_TYPE_2_INSPE_D"); 
					_inspectionPlanningFromE2G.Add("Specified_Ext_Damage_Inspection_Category","MI_API_PLAN_DMG_TYPE_3_INSPE_C"); 
					_inspectionPlanningFromE2G.Add("No_Of_Ext_Damage_Inspections","MI_API_PLAN_DMG_TYPE_3_NU_IN_N"); 
					_inspectionPlanningFromE2G.Add("Ext_Damage_Inspection_Date","MI_API_PLAN_DMG_TYPE_3_INSPE_D"); 
					_inspectionPlanningFromE2G.Add("Specified_HTHA_Inspection_Category","MI_API_PLAN_DMG_TYPE_4_INSPE_C"); 
					_inspectionPlanningFromE2G.Add("No_Of_HTHA_Inspections","MI_API_PLAN_DMG_TYPE_4_NU_IN_N"); 
					_inspectionPlanningFromE2G.Add("HTHA_Inspection_Date","MI_API_PLAN_DMG_TYPE_4_INSPE_D"); 
					// The planning results come in sets with and without inspection, and each set
					// has a "Tar_Years_NI" or "Target_Date_NI" counterpart. There are such sets
					// for DF, total risk, risk category and risk matrix.
					_inspectionPlanningFromE2G.Add("DF_Total_At_Plan_Date_With_Inspection","MI_API_PLAN_DF_PLN_DT_W_INS_N"); 
					_inspectionPlanningFromE2G.Add("DF_Total_At_Plan_Date_No_Inspection","MI_API_PLAN_DF_PLN_DT_WO_INS_N"); 
					_inspectionPlanningFromE2G.Add("DF_Tot_Tar_Years_NI","MI_API_PLAN_DF_TAR_DT_N"); 
					_inspectionPlanningFromE2G.Add("Target_Date_NI","MI_API_PLAN_TAR_DT_DT"); 
					_inspectionPlanningFromE2G.Add("Specified_Plan_Date","MI_API_PLAN_PLN_DT_DT"); 
					_inspectionPlanningFromE2G.Add("RBI_Date","MI_API_PLAN_RBI_DT_DT"); 
					_inspectionPlanningFromE2G.Add("Total_Risk_At_Plan_Date_With_Inspection","MI_API_PLAN_TOT_RSK_P_D_W_I_N"); 
					_inspectionPlanningFromE2G.Add("Total_Risk_At_Plan_Date_No_Inspection","MI_API_PLAN_TOT_RSK_P_D_WO_I_N"); 
					_inspectionPlanningFromE2G.Add("Risk_Tot_Tar_Years_NI","MI_API_PLAN_TOT_RSK_TAR_DT_N"); 
					_inspectionPlanningFromE2G.Add("Risk_Category_At_Plan_Date_With_Inspection","MI_API_PLAN_RSK_MAT_C_P_D_W_C"); 
					_inspectionPlanningFromE2G.Add("Risk_Category_At_Plan_Date_No_Inspection","MI_API_PLAN_RSK_MAT_C_P_D_WO_C"); 
					_inspectionPlanningFromE2G.Add("Tot_Risk_Cat_Tar_Years_NI","MI_API_PLAN_RSK_MAT_CAT_T_D_C"); 
					_inspectionPlanningFromE2G.Add("Risk_Matrix_At_Plan_Date_With_Inspection","MI_API_PLAN_RSK_MAT_P_D_W_I_C"); 
					_inspectionPlanningFromE2G.Add("Risk_Matrix_At_Plan_Date_No_Inspection","MI_API_PLAN_RSK_MAT_P_D_WO_I_C"); 
					_inspectionPlanningFromE2G.Add("Tot_Risk_Matrix_Tar_Years_NI","MI_API_PLAN_RSK_MAT_TAR_DT_C"); 
					_inspectionPlanningFromE2G.Add("Inspection_Recommendation","MI_API_PLAN_INSP_RECOM_TX");
				}
				// The cached instance itself is returned, so a caller that adds or removes entries
				// changes the table for every later reader in the process.
				return _inspectionPlanningFromE2G;
			}
		}
		#endregion HashTables
	}
}
