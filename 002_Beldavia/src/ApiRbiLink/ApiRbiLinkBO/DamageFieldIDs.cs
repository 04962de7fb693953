/*
 * Supplies fixed string identifiers as public constants, like the other FieldIDs classes. Its
 * values are drawn from many prefixes: MI_ARBRFRAC_, MI_RBDEMEEV_, MI_ARCRACKI_, MI_ARTHIN00_,
 * MI_ARMEFATI_, MI_AREXTDAM_, MI_AR_D_EVN_ and MI_AR_T_LNG_, in no grouped order. Several literals
 * can be reached through two member names: a spelled-out name near the top and a shorter suffixed
 * one further down. Because both names hold the same string, comparing against either gives the
 * same result.
 */
using System;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	/// <summary>
	/// Only constants are declared, and the class is not static, so instances carry nothing. Two
	/// const members with the same literal are equal strings, so aliases compare equal with ==.
	/// Const values are compiled into the assemblies that read them, so those callers must be
	/// rebuilt to see an edit here.
	/// </summary>
	public class DamageFieldIDs
	{
        /// <summary>
        /// The spelled-out names in this first block mostly reappear below under shorter names with
        /// the same value. For example, ADMINISTRATIVE_CONTROLS and ADMIN_CON_F both hold
        /// MI_ARBRFRAC_ADMIN_CON_F. If one name in a pair is edited and the other is not, code
        /// using the two names will stop agreeing on the field.
        /// </summary>
        public const String ADMINISTRATIVE_CONTROLS             = "MI_ARBRFRAC_ADMIN_CON_F";
		public const String CVN_TEMP                            = "MI_ARBRFRAC_CVN_TEMP_N";
		public const String DAMAGE_CALC_FLAG                    = "MI_RBDEMEEV_DAM_CALC_FLG_F";
		public const String DAMAGE_COMMENTS                     = "MI_RBDEMEEV_DAM_COM_T";
		public const String DAMAGE_TYPE                         = "MI_RBDEMEEV_DAM_MECH_C";
		public const String DF                                  = "MI_RBDEMEEV_DF_N";
		public const String DFATT                               = "MI_ARBRFRAC_DFATT_N";
		public const String J_FACTOR                            = "MI_ARBRFRAC_J_FACTO_N";
		public const String LIKELIHOOD_CATEGORY                 = "MI_RBDEMEEV_LIKE_CAT_C";
		public const String PERCENT_MANG                        = "MI_ARBRFRAC_PERC_MANG_N";
		public const String PERCENT_PHOS                        = "MI_ARBRFRAC_PERC_PHOS_N";
		public const String PERCENT_SILICON                     = "MI_ARBRFRAC_PERC_SILIC_N";
		public const String PERCENT_TIN                         = "MI_ARBRFRAC_PERC_TIN_N";
		public const String SCE                                 = "MI_ARBRFRAC_SCE_N";
		public const String TREF                                = "MI_ARBRFRAC_TREF_N";
		public const String SERV_EXP_ADJ_F                      = "MI_ARBRFRAC_SER_EXP_ADJ_F";
		public const String SIGMA_AMOUNT_C                      = "MI_ARBRFRAC_SIGMA_AMOUN_C";
		/// <summary>
		/// MIN_TEMP and MDMT look like partners of the later MINIMUM_TEMPRTRE_C and MDMT_N, but
		/// they are not aliases. These two hold MI_ARBRFRAC_ values, while those hold MI_AR_D_EVN_
		/// values.
		/// </summary>
		public const String MIN_TEMP                            = "MI_ARBRFRAC_MINIM_TEMPE_C";
		public const String MDMT                                = "MI_ARBRFRAC_MDMT_N";
		/// <summary>
		/// From here through TREF_N, each entry repeats the value of a spelled-out name above, from
		/// ADMINISTRATIVE_CONTROLS to TREF. CVN_TEMP_N, DAM_COM_T, DAM_MECH_C, DAM_CALC_FLG_F, DF_N
		/// and LIKE_CAT_C further down repeat the rest. SERV_EXP_ADJ_F and SIGMA_AMOUNT_C have no
		/// second name.
		/// </summary>
		public const String ADMIN_CON_F                         = "MI_ARBRFRAC_ADMIN_CON_F";
		public const String DFATT_N                             = "MI_ARBRFRAC_DFATT_N";
		public const String J_FACTO_N                           = "MI_ARBRFRAC_J_FACTO_N";
		public const String PERC_MANG_N                         = "MI_ARBRFRAC_PERC_MANG_N";
		public const String PERC_PHOS_N                         = "MI_ARBRFRAC_PERC_PHOS_N";
		public const String PERC_SILIC_N                        = "MI_ARBRFRAC_PERC_SILIC_N";
		public const String PERC_TIN_N                          = "MI_ARBRFRAC_PERC_TIN_N";
		public const String SCE_N                               = "MI_ARBRFRAC_SCE_N";
		public const String TREF_N                              = "MI_ARBRFRAC_TREF_N";
		public const String AMINE_CRACK_TP_C                    = "MI_ARCRACKI_AMINE_CRACK_TP_C";
		public const String BRNH_C                              = "MI_ARCRACKI_BRNH_C";
		public const String CL_CONC_C                           = "MI_ARCRACKI_CL_CONC_C";
		public const String CO3_CONC_C                          = "MI_ARCRACKI_CO3_CONC_C";
		/// <summary>
		/// H2S_CON_C and PH_C use MI_RBDEMEEV_, while the entries around them use MI_ARCRACKI_.
		/// Similar-looking neighbours can therefore belong to different prefixes.
		/// </summary>
		public const String H2S_CON_C                           = "MI_RBDEMEEV_H2S_CON_C";
        public const String NACE_PROT_F                         = "MI_ARCRACKI_NACE_PROT_F";
		public const String PH_C                                = "MI_RBDEMEEV_PH_C";
		public const String PH_WATER_C                          = "MI_ARCRACKI_PH_WATER_C";
		public const String PH_WATER_CL_C                       = "MI_ARCRACKI_PH_WATER_CL_C";
		public const String SUL_MST_OX_DR_SD_F                  = "MI_ARCRACKI_SUL_MST_OX_DR_SD_F";
		public const String SOLUT_TYPE_C                        = "MI_ARCRACKI_SOLUT_TYPE_C";
		public const String SULFU_CONT_C                        = "MI_ARCRACKI_SULFU_CONT_C";
		public const String WATER_F                             = "MI_RBDEMEEV_WATER_F";
		public const String AGE_N                               = "MI_RBDEMEEV_AGE_N";
		public const String BM_CALC_RT_N                        = "MI_RBDEMEEV_BM_CALC_RT_N";
		public const String BM_COR_RT_C                         = "MI_RBDEMEEV_BM_COR_RT_C";
		public const String BM_EST_RT_N                         = "MI_RBDEMEEV_BM_EST_RT_N";
        /// <summary>
        /// BM_GOV_THIN_MECH_C here holds an MI_AR_D_EVN_ value, and CM_GOV_THIN_MECH_C below holds
        /// an MI_ARTHIN00_ one. ThinningSupplementalFieldIDs declares the same names with
        /// MI_AR_T_SPL_ values. Qualify them with the class and compare the literals before
        /// treating two of them as one field.
        /// </summary>
        public const String BM_GOV_THIN_MECH_C                  = "MI_AR_D_EVN_BM_GOV_THIN_MECH_C";
		public const String BM_MEASU_RT_N                       = "MI_RBDEMEEV_BM_MEASU_RT_N";
		public const String BRAN_DIAM_C                         = "MI_ARMEFATI_BRAN_DIAM_C";
		public const String CALC_SUS_C                          = "MI_ARCRACKI_CALC_SUS_C";
		public const String CLCLTD_SSCPTBLTY_N                  = "MI_AR_D_EVN_CLCLTD_SSCPTBLTY_N";
		public const String CM_COR_RT_C                         = "MI_ARTHIN00_CM_COR_RT_C";
		public const String CM_EST_RT_N                         = "MI_ARTHIN00_CM_EST_RT_N";
		public const String CM_GOV_THIN_MECH_C                  = "MI_ARTHIN00_CM_GOV_THIN_MECH_C";
		public const String BM_GOV_THN_COR_R_C                  = "MI_ARTHIN00_BM_GOV_THN_COR_R_C";
		public const String CM_GOV_THIN_CORR_N                  = "MI_ARTHIN00_CM_GOV_THIN_CORR_N";
		public const String CM_MEASU_RATE_N                     = "MI_ARTHIN00_CM_MEASU_RATE_N";
        /// <summary>
        /// CM_GV_THN_CR_RTE_N is also declared in ThinningSupplementalFieldIDs, where it holds an
        /// MI_AR_T_SPL_ string instead of this MI_AR_D_EVN_ one.
        /// </summary>
        public const String CM_GV_THN_CR_RTE_N                  = "MI_AR_D_EVN_CM_GV_THN_CR_RTE_N";
		public const String COMPL_C                             = "MI_RBDEMEEV_COMPL_C";
		public const String COR_ACT_C                           = "MI_ARMEFATI_COR_ACT_C";
		public const String CVN_TEMP_N                          = "MI_ARBRFRAC_CVN_TEMP_N";
		public const String DAM_COM_T                           = "MI_RBDEMEEV_DAM_COM_T";
		public const String DAM_MECH_C                          = "MI_RBDEMEEV_DAM_MECH_C";
		public const String DAM_CALC_FLG_F                      = "MI_RBDEMEEV_DAM_CALC_FLG_F";
		public const String DEADL_FLAG_F                        = "MI_ARTHIN00_DEADL_FLAG_F";
		public const String DEADL_INSP_F                        = "MI_ARTHIN00_DEADL_INSP_F";
		public const String DETEC_C                             = "MI_AREXTDAM_DETEC_C";
		public const String DF_N                                = "MI_RBDEMEEV_DF_N";
		public const String ESTIM_C                             = "MI_RBDEMEEV_ESTIM_C";
		public const String HIGH_EFF_INSP_C                     = "MI_RBDEMEEV_HIGH_EFF_INSP_C";
		public const String INJ_PNT_FLG_F                       = "MI_ARTHIN00_INJ_PNT_FLG_F";
		public const String INJ_PNT_INSP_F                      = "MI_ARTHIN00_INJ_PNT_INSP_F";
		public const String LIKE_CAT_C                          = "MI_RBDEMEEV_LIKE_CAT_C";
		public const String MDMT_N                              = "MI_AR_D_EVN_MDMT_N";
		public const String MINIMUM_TEMPRTRE_C                  = "MI_AR_D_EVN_MINIMUM_TEMPRTRE_C";
		public const String NO_HIGH_EFF_INS_N                   = "MI_RBDEMEEV_NO_HIGH_EFF_INS_N";
		public const String ONLIN_MON_C                         = "MI_ARTHIN00_ONLIN_MON_C";
		public const String PIPE_COND_C                         = "MI_ARMEFATI_PIPE_COND_C";
		public const String SHAKI_DUR_WKS_N                     = "MI_ARMEFATI_SHAKI_DUR_WKS_N";
		public const String SOIL_WAT_IN_PE_F                    = "MI_AREXTDAM_SOIL_WAT_IN_PE_F";
		/// <summary>
		/// SUSCEPTIBILITY_C keeps a spelled-out name but holds MI_AREXTDAM_SUSCE_C. Unlike the top
		/// block, it has no shorter alias in this class.
		/// </summary>
		public const String SUSCEPTIBILITY_C                    = "MI_AREXTDAM_SUSCE_C";
		public const String SYS_STAT_C                          = "MI_ARCRACKI_SYS_STAT_C";
		public const String THERM_HIST_C                        = "MI_ARCRACKI_THERM_HIST_C";
		public const String THINNING_FLAG_C                     = "MI_AR_D_EVN_THINNING_FLAG_C";
		public const String COAT_QUAL_C                         = "MI_RBDEMEEV_COAT_QUAL_C";
		public const String COAT_INST_DT_D                      = "MI_AREXTDAM_COAT_INST_DT_D";
		public const String EXT_ENVIR_C                         = "MI_RBDEMEEV_EXT_ENVIR_C";
		public const String INSUL_CON_C                         = "MI_RBDEMEEV_INSUL_CON_C";
		public const String PIPE_SUP_PEN_F                      = "MI_AREXTDAM_PIPE_SUP_PEN_F";
		public const String EXI_HTHA_DAM_F                      = "MI_RBDEMEEV_EXI_HTHA_DAM_F";
		public const String DAMAGE_L                            = "MI_RBDEMEEV_EXI_HTHA_DAM_F";
		public const String BRAN_DES_C                          = "MI_ARMEFATI_BRAN_DES_C";
		public const String FORCE_TYPE_C                        = "MI_ARMEFATI_FORCE_TYPE_C";
		public const String NO_FAT_FAIL_N                       = "MI_ARMEFATI_NO_FAT_FAIL_N";
		public const String SHAKI_C                             = "MI_ARMEFATI_SHAKI_C";
		public const String THIN_TYPE_C                         = "MI_RBDEMEEV_THIN_TYPE_C";
		/// <summary>
		/// TME_SNCE_LST_INN_N and TIME_SINCE_LAST_N have close names but different values,
		/// MI_AR_T_LNG_ and MI_ARTHIN00_. The two are not interchangeable.
		/// </summary>
		public const String TME_SNCE_LST_INN_N                  = "MI_AR_T_LNG_TME_SNCE_LST_INN_N";
		public const String ONLIN_MONIT_FLAG_F                  = "MI_ARTHIN00_ONLIN_MONIT_FLAG_F";
		public const String LINER_TP_C                          = "MI_ARTHIN00_LINER_TP_C";
		public const String LINER_COND_C                        = "MI_ARTHIN00_LINER_COND_C";
		public const String LIN_INST_DT_D                       = "MI_ARTHIN00_LIN_INST_DT_D";
		public const String TIME_SINCE_LAST_N                   = "MI_ARTHIN00_TIME_SINCE_LAST_N";
		public const String NAOH_CONC_C                         = "MI_ARCRACKI_NAOH_CONC_C";
		public const String CHLOR_FRE_INS_F                     = "MI_AREXTDAM_CHLOR_FRE_INS_F";
		/// <summary>
		/// CALCU_SUSCE_C (MI_AREXTDAM_) is a separate string from CALC_SUS_C (MI_ARCRACKI_) and
		/// CLCLTD_SSCPTBLTY_N (MI_AR_D_EVN_), despite the similar names.
		/// </summary>
		public const String CALCU_SUSCE_C                       = "MI_AREXTDAM_CALCU_SUSCE_C";
	}
}
