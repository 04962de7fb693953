/*
 * Maps C# identifiers to fixed string values as public const String members, in the same way as
 * AnalysisFieldIDs, with no behaviour beyond returning those literals. Many member names repeat
 * ones in AnalysisFieldIDs or DamageFieldIDs but hold different strings. The class name, not the
 * member name, decides which value a caller gets.
 */
using System;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	/// <summary>
	/// The class holds only constants and is not static, so an instance can be created but carries
	/// nothing. Const values are compiled into the assemblies that read them. Editing one here
	/// changes those callers only after they are rebuilt.
	/// </summary>
	public class ComponentFieldIDs
	{
        /// <summary>
        /// Values mix the MI_RBICOMPO_ and MI_ARBICOMP_ prefixes in no grouped order; AREA_C on the
        /// next line uses the other one. Which prefix a member has can only be read from its own
        /// literal.
        /// </summary>
        public const String ALLOW_STRES_N = "MI_RBICOMPO_ALLOW_STRES_N";
        public const String AREA_C = "MI_ARBICOMP_AREA_C";
        public const String ASSET_IDENT_C = "MI_RBICOMPO_ASSET_IDENT_C";
        public const String BEND_RADIU_N = "MI_ARBICOMP_BEND_RADIU_N";
        public const String BM_CODE_C = "MI_RBICOMPO_BM_CODE_C";
        public const String BM_GRADE_C = "MI_RBICOMPO_BM_GRADE_C";
        public const String BM_MATER_MULTI_N = "MI_ARBICOMP_BM_MATER_MULTI_N";
        public const String BM_SIZE_C = "MI_ARBICOMP_BM_SIZE_C";
        public const String BM_SPEC_C = "MI_RBICOMPO_BM_SPEC_C";
        public const String BM_UNS_C = "MI_ARBICOMP_BM_UNS_C";
        public const String BM_YEAR_C = "MI_RBICOMPO_BM_YEAR_C";
        public const String CM_CCT_C = "MI_ARBICOMP_CM_CCT_C";
        public const String CM_GRADE_C = "MI_ARBICOMP_CM_GRADE_C";
        public const String CM_SIZE_C = "MI_ARBICOMP_CM_SIZE_C";
        public const String CM_SPEC_C = "MI_ARBICOMP_CM_SPEC_C";
        public const String CM_UNS_C = "MI_ARBICOMP_CM_UNS_C";
        public const String CM_YEAR_C = "MI_ARBICOMP_CM_YEAR_C";
        public const String CMP_EST_LIQ_MAS_N = "MI_ARBICOMP_CMP_EST_LIQ_MAS_N";
        public const String COMP_STRT_DATE_DT = "MI_RBICOMPO_COMP_STRT_DATE_DT";
        public const String COMPO_C = "MI_RBICOMPO_COMPO_C";
        public const String COMPO_COMME_TX = "MI_RBICOMPO_COMPO_COMME_TX";
        public const String COMPO_TYPE_C = "MI_RBICOMPO_COMPO_TYPE_C";
        public const String COMPO_DESCR_C = "MI_RBICOMPO_COMPO_DESCR_C";
        public const String CORPO_C = "MI_ARBICOMP_CORPO_C";
        public const String CORRO_ALLOW_N = "MI_RBICOMPO_CORRO_ALLOW_N";
        /// <summary>
        /// CROWN_RADIU_N, HD_MAJ_MIN_RAT_N and KNUCK_RADIU_N use MI_ARBISHC0_, FLUID_VELOC_N uses
        /// MI_ARBITBC1_, and the two TNK_ entries use MI_ARBITBC0_. This class therefore also holds
        /// values outside its two main prefixes.
        /// </summary>
        public const String CROWN_RADIU_N = "MI_ARBISHC0_CROWN_RADIU_N";
        public const String CM_CODE_C ="MI_ARBICOMP_CM_CODE_C";
        public const String DESIG_CODE_C = "MI_RBICOMPO_DESIG_CODE_C";
        public const String DESIG_PRESS_N = "MI_RBICOMPO_DESIG_PRESS_N";
        public const String DESIG_TEMPE_N = "MI_RBICOMPO_DESIG_TEMPE_N";
        public const String DETEC_SYSTE_C = "MI_ARBICOMP_DETEC_SYSTE_C";
        public const String DIAME_INNER_N = "MI_RBICOMPO_DIAME_INNER_N";
        public const String EQUIP_C = "MI_RBICOMPO_EQUIP_C";
        public const String EQUIP_TYPE_C = "MI_RBICOMPO_EQUIP_TYPE_C";
        public const String EST_LIQ_VOL_N = "MI_ARBICOMP_EST_LIQ_VOL_N";
        public const String EST_VAP_VOL_N = "MI_ARBICOMP_EST_VAP_VOL_N";
        public const String EXTER_ENVIR_C = "MI_RBICOMPO_EXTER_ENVIR_C";
        public const String FLUID_VELOC_N = "MI_ARBITBC1_FLUID_VELOC_N";
        public const String FUR_CLAD_THK_N = "MI_ARBICOMP_FUR_CLAD_THK_N";
        public const String FURNI_THK_N = "MI_ARBICOMP_FURNI_THK_N";
        public const String GEOME_TYPE_C = "MI_ARBICOMP_GEOME_TYPE_C";
        public const String HD_MAJ_MIN_RAT_N = "MI_ARBISHC0_HD_MAJ_MIN_RAT_N";
        public const String HEAT_TRACI_F = "MI_RBICOMPO_HEAT_TRACI_F";
        public const String HYD_PART_PRES_N = "MI_RBICOMPO_HYD_PART_PRES_N";
        public const String INIT_FLU_PHASE_C = "MI_RBICOMPO_INIT_FLU_PHASE_C";
        public const String INSUL_C = "MI_RBICOMPO_INSUL_C";
        public const String INVEN_GROUP_C = "MI_RBICOMPO_INVEN_GROUP_C";
        public const String KNUCK_RADIU_N = "MI_ARBISHC0_KNUCK_RADIU_N";
        public const String LENGT_N = "MI_RBICOMPO_LENGT_N";
        public const String MAWP_N = "MI_ARBICOMP_MAWP_N";
        public const String MAXIM_TEMPE_N = "MI_ARBICOMP_MAXIM_TEMPE_N";
        /// <summary>
        /// MDMT_N here holds MI_ARBICOMP_MDMT_N. AnalysisFieldIDs.MDMT_N holds MI_ARANAL00_MDMT_N
        /// and DamageFieldIDs.MDMT_N holds MI_AR_D_EVN_MDMT_N. An unqualified MDMT_N under using
        /// static imports of more than one of these classes will not compile.
        /// </summary>
        public const String MDMT_N = "MI_ARBICOMP_MDMT_N";
        public const String MIN_TEMP_N = "MI_RBICOMPO_MIN_TEMP_N";
        public const String MITIG_SYSTE_C = "MI_ARBICOMP_MITIG_SYSTE_C";
        public const String NOMIN_DIAME_N = "MI_RBICOMPO_NOMIN_DIAME_N";
        public const String NOMIN_THICK_N = "MI_RBICOMPO_NOMIN_THICK_N";
        public const String OPERA_PRESS_N = "MI_RBICOMPO_OPERA_PRESS_N";
        public const String OPERA_TEMPE_N = "MI_RBICOMPO_OPERA_TEMPE_N";
        public const String PER_LIQ_VOL_N = "MI_RBICOMPO_PER_LIQ_VOL_N";
        public const String PERCE_TOXIC_N = "MI_RBICOMPO_PERCE_TOXIC_N";
        public const String PLANT_C = "MI_RBICOMPO_PLANT_C";
        public const String FLUID_NAME_C = "MI_RBICOMPO_FLUID_NAME_C";
        public const String PROCE_FLUID_C = "MI_RBICOMPO_PROCE_FLUID_C";
        public const String PWHT_F = "MI_RBICOMPO_PWHT_F";
        public const String CODE_TMIN_N = "MI_RBICOMPO_CODE_TMIN_N";
        public const String STEAM_OUT_F = "MI_ARBICOMP_STEAM_OUT_F";
        public const String TNK_COUR_HEI_N = "MI_ARBITBC0_TNK_COUR_HEI_N";
        public const String TNK_NOM_DIA_N = "MI_ARBITBC0_TNK_NOM_DIA_N";
        public const String DURAT_N = "MI_ARBICOMP_DURAT_N";
        public const String TOXIC_MODEL_C = "MI_RBICOMPO_TOXIC_MODEL_C";
        public const String PROCE_UNIT_C = "MI_RBICOMPO_PROCE_UNIT_C";
        public const String WELD_JOINT_EFFY_N = "MI_RBICOMPO_WELD_JOINT_EFFY_N";
        public const String CORPO_DESCR_T = "MI_ARBICOMP_CORPO_DESCR_T";
        /// <summary>
        /// BM_CCT_C is declared at the end rather than beside CM_CCT_C, so entries are not kept
        /// sorted. Find a member by searching for its name, not by its position.
        /// </summary>
        public const String BM_CCT_C = "MI_ARBICOMP_BM_CCT_C";
	}
}
