/*
 * Gives each of a fixed set of string identifiers a C# name, as public compile-time constants.
 * Callers write AnalysisFieldIDs.SomeName instead of repeating the literal. Nothing is computed or
 * stored at run time: each member just yields the string written beside it. The using directive
 * lets the type be spelled String rather than the keyword string.
 */
using System;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	/// <summary>
	/// The class declares only constants, so it holds no state and needs no instance. It is not
	/// marked static, so new AnalysisFieldIDs() still compiles, but the object has no members of
	/// its own. The compiler copies const values into every assembly that reads them. A changed
	/// value here therefore reaches another assembly only when that assembly is rebuilt.
	/// </summary>
	public class AnalysisFieldIDs
	{
		/// <summary>
		/// Values in this class do not share one prefix. MI_AN_, MI_CRITANAL_, MI_ARANAL00_ and
		/// MI_ANLY_ all appear, and the declarations are not grouped by prefix. A value therefore
		/// cannot be rebuilt by adding one fixed prefix to a member name.
		/// </summary>
		public const String ID_CHR = "MI_AN_ANALY_ID_CHR";
		public const String TYPE_CHR = "MI_AN_ANALY_TYPE_CHR";
		public const String ANAL_DT_DT = "MI_CRITANAL_ANAL_DT_DT";
		public const String ASSET_IDENT_C = "MI_CRITANAL_ASSET_IDENT_C";
		public const String BND_RAD_N = "MI_ARANAL00_BND_RAD_N";
		public const String CALC_TMIN_N = "MI_CRITANAL_CALC_TMIN_N";
		public const String COF_N = "MI_CRITANAL_COF_N";
		public const String COMP_COMM_TX = "MI_CRITANAL_COMP_COMM_TX";
		public const String COMP_DESC_C = "MI_CRITANAL_COMP_DESC_C";
		public const String COMP_STRT_DT_DT = "MI_CRITANAL_COMP_STRT_DT_DT";
		public const String COMP_TP_C = "MI_CRITANAL_COMP_TP_C";
		public const String COMP_C = "MI_CRITANAL_COMP_C";
		public const String CORP_C = "MI_ARANAL00_CORP_C";
		public const String COR_ALLO_N = "MI_CRITANAL_COR_ALLO_N";
		public const String EQ_DRIVE_RISK_F = "MI_CRITANAL_EQ_DRIVE_RISK_F";
		public const String EQ_RSK_COMPLETED_F = "MI_CRITANAL_EQ_RSK_COMPLETED_F";
		/// <summary>
		/// The member name and the end of the value differ here and on the next two lines. For
		/// example, DES_CD_C holds MI_CRITANAL_EQ_DESIGN_CODE_C. When adding or matching entries,
		/// copy the exact literal rather than deriving it from the name.
		/// </summary>
		public const String DES_CD_C = "MI_CRITANAL_EQ_DESIGN_CODE_C";
		public const String DES_PRES_N = "MI_CRITANAL_EQ_DESIGN_PRESS_N";
		public const String DES_TMP_N = "MI_CRITANAL_EQ_DESIGN_TEMP_N";
		public const String DIAM_IN_N = "MI_CRITANAL_DIAM_IN_N";
		public const String EQU_RSK_N = "MI_CRITANAL_EQU_RSK_N";
		public const String EQU_STRT_DT_D = "MI_ARANAL00_EQU_STRT_DT_D";
		public const String EXT_ENV_C = "MI_CRITANAL_EXT_ENV_C";
		public const String FIN_RSK_INJ_N = "MI_CRITANAL_FIN_RSK_INJ_N";
		public const String FIN_RSK_TOX_N = "MI_CRITANAL_FIN_RSK_TOX_N";
		public const String FIN_RSK_N = "MI_CRITANAL_FIN_RSK_N";
		public const String FLO_OR_N_C = "MI_ARANAL00_FLO_OR_N_C";
		public const String FUR_THK_N = "MI_ARANAL00_FUR_THK_N";
		public const String GEN_FAIL_FRE_N = "MI_CRITANAL_GEN_FAIL_FRE_N";
		public const String GEOM_TP_C = "MI_CRITANAL_GEOM_TP_C";
		public const String HT_TRA_F = "MI_CRITANAL_HT_TRA_F";
		public const String INJ_RSK_N = "MI_CRITANAL_INJ_RSK_N";
		public const String LEN_N = "MI_CRITANAL_LEN_N";
		public const String MAN_FAC_N = "MI_CRITANAL_MAN_FAC_N";
		public const String MAN_SCOR_N = "MI_CRITANAL_MAN_SCOR_N";
		public const String MAWP_N = "MI_CRITANAL_MAWP_N";
		public const String MAX_RSK_N = "MI_CRITANAL_MAX_RSK_N";
		public const String MAX_TMP_N = "MI_CRITANAL_MAX_TMP_N";
		public const String METR_FLG_F = "MI_CRITANAL_METR_FLG_F";
		public const String NOM_DIA_N = "MI_CRITANAL_NOM_DIA_N";
		public const String NOM_TH_C = "MI_CRITANAL_NOM_TH_C";
		/// <summary>
		/// OPER_PRES_N and OPER_TMP_N also break the name-to-value pattern. Their values carry
		/// EQ_OP_ where the names say OPER_.
		/// </summary>
		public const String OPER_PRES_N = "MI_CRITANAL_EQ_OP_PRESS_N";
		public const String OPER_TMP_N = "MI_CRITANAL_EQ_OP_TEMP_N";
		public const String PLANT_C = "MI_CRITANAL_PLANT_C";
		public const String POF_N = "MI_CRITANAL_POF_N";
		public const String PROC_UNIT_C = "MI_CRITANAL_PROC_UNIT_C";
		public const String PWHT_F = "MI_CRITANAL_PWHT_F";
		public const String RBI_DT_DT = "MI_CRITANAL_RBI_DT_DT";
		public const String RSK_CAT_C = "MI_CRITANAL_RSK_CAT_C";
		public const String RSK_MAT_C = "MI_CRITANAL_RSK_MAT_C";
		public const String SPEC_TMIN_N = "MI_CRITANAL_SPEC_TMIN_N";
		public const String STEAM_OUT_F = "MI_ARANAL00_STEAM_OUT_F";
		public const String SUB_ID_C = "MI_CRITANAL_SUB_ID_C";
		public const String TOT_DF_N = "MI_CRITANAL_TOT_DF_N";
		public const String TOX_RSK_N = "MI_CRITANAL_TOX_RSK_N";
		/// <summary>
		/// ATTRI_TX sits among MI_CRITANAL_ entries but uses the MI_AN_VISUA_ prefix. Position in
		/// this list says nothing about a value's prefix.
		/// </summary>
		public const String ATTRI_TX = "MI_AN_VISUA_ATTRI_TX";
		public const String WLD_JNT_EF_CA_N = "MI_CRITANAL_WLD_JNT_EF_CA_N";
		public const String WLD_JNT_EFF_N = "MI_CRITANAL_WLD_JNT_EFF_N";
		public const String EQUIP_C = "MI_ARANAL00_EQUIP_C";
		public const String MTL_ALLOW_STRESS_N = "MI_CRITANAL_MTL_ALLOW_STRESS_N";
		public const String AREA_C = "MI_ARANAL00_AREA_C";
		/// <summary>
		/// This MI_ANLY_ block uses member names such as BM_CODE_C and CM_GRADE_C that
		/// ComponentFieldIDs also declares, with different strings. If code imports both classes
		/// with using static, each unqualified use of such a name is an ambiguous-reference compile
		/// error. Qualify these names with the class.
		/// </summary>
		public const String BM_CODE_C = "MI_ANLY_BM_CODE_C";
		public const String BM_GRADE_C = "MI_ANLY_BM_GRADE_C";
		public const String BM_MAT_MUL_N = "MI_ANLY_BM_MAT_MUL_N";
		public const String BM_SIZE_C = "MI_ANLY_BM_SIZE_C";
		public const String BM_SPEC_C = "MI_ANLY_BM_SPEC_C";
		public const String BM_UNS_C = "MI_ANLY_BM_UNS_C";
		public const String BM_YEAR_C = "MI_ANLY_BM_YEAR_C";
		public const String CM_CCT_C = "MI_ANLY_CM_CCT_C";
		public const String CM_GRADE_C = "MI_ANLY_CM_GRADE_C";
		public const String CM_SIZE_C = "MI_ANLY_CM_SIZE_C";
		public const String CM_SPEC_C = "MI_ANLY_CM_SPEC_C";
		public const String CM_UNS_C = "MI_ANLY_CM_UNS_C";
		public const String CM_YEAR_C = "MI_ANLY_CM_YEAR_C";
		public const String COMP_EST_LIQ_MA_N = "MI_ARANAL00_COMP_EST_LIQ_MA_N";
		public const String DETEC_SYSTE_C = "MI_ARANAL00_DETEC_SYSTE_C";
		public const String EQU_TYPE_C = "MI_CRITANAL_EQU_TYPE_C";
		public const String ESTIM_LIQUI_VOL_N = "MI_ARANAL00_ESTIM_LIQUI_VOL_N";
		public const String ESTIM_VAPOR_VOL_N = "MI_ARANAL00_ESTIM_VAPOR_VOL_N";
		public const String FUR_CLA_THK_N = "MI_ANLY_FUR_CLA_THK_N";
		public const String HYDR_PAR_PRESS_N = "MI_ARANAL00_HYDR_PAR_PRESS_N";
		public const String INIT_FLU_PHASE_C = "MI_ARANAL00_INIT_FLU_PHASE_C";
		public const String EXT_INSUL_TYPE_C = "MI_CRITANAL_EXT_INSUL_TYPE_C";
		public const String SYS_INVEN_GROUP_C = "MI_CRITANAL_SYS_INVEN_GROUP_C";
		public const String MDMT_N = "MI_ARANAL00_MDMT_N";
		public const String MINIM_TEMPE_N = "MI_ARANAL00_MINIM_TEMPE_N";
		public const String MITIG_SYSTE_C = "MI_ARANAL00_MITIG_SYSTE_C";
		public const String PERCE_LIQUI_VOL_N = "MI_ARANAL00_PERCE_LIQUI_VOL_N";
		public const String PERCE_TOXIC_N = "MI_ARANAL00_PERCE_TOXIC_N";
		public const String EC_PH_N = "MI_CRITANAL_EC_PH_N";
		public const String PROCE_FLUID_C = "MI_ARANAL00_PROCE_FLUID_C";
		public const String INTER_CORRO_TYPE_C = "MI_ARANAL00_INTER_CORRO_TYPE_C";
		public const String TOXIC_DURAT_N = "MI_ARANAL00_TOXIC_DURAT_N";
		public const String TOXIC_MODEL_C = "MI_ARANAL00_TOXIC_MODEL_C";
		public const String EQ_RSK_COMP_DATE_D = "MI_CRITANAL_EQ_RSK_COMP_DATE_D";
		public const String UID_IMPOR_CHR = "MI_ARANAL00_UID_IMPOR_CHR";
		public const String TIMES_IMPOR_DT = "MI_ARANAL00_TIMES_IMPOR_DT";
		public const String UID_EXPOR_CHR = "MI_ARANAL00_UID_EXPOR_CHR";
		public const String TIMES_EXPOR_DT = "MI_ARANAL00_TIMES_EXPOR_DT";
	}

}
