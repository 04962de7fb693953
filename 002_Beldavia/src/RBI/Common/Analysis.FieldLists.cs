/*
 * Declares, as static string arrays on the partial Analysis wrapper class, fixed lists of field
 * names grouped by the table they belong to. There is one public list of analysis summary output
 * fields and one private list of consequence evaluation fields. Private lists name fields to keep
 * out of copying for consequence evaluations, degradation mechanisms and three kinds of
 * degradation mechanism evaluation. No code here reads or writes the arrays; they hold only data.
 * Because they are static and not readonly, every Analysis instance shares the same array objects,
 * and the public one can be reassigned or edited by any caller, which every later reader sees.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using Beldavia.Core;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.ValueType;
using Beldavia.Common;
using Beldavia.Core.Exceptions;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RBI.Module;
using Beldavia.RBI.Module.Security;
using DevExpress.Data.Filter;
using Beldavia.Core.DataManager.AssetPath;
using Beldavia.Core.Security;
using Beldavia.Core.Common.Analysis;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using Beldavia.RBI.Common.Interfaces;
using Beldavia.Core.Preferences;
using Beldavia.RBI.IndustrialStandards;
using Beldavia.CriticalityCalculator.Engine;
using Beldavia.Core.Common;
using System.Windows.Forms;
using Beldavia.CriticalityCalculator.Engine.Utilities.Models;
using Beldavia.RBI.Common.Calculation.Logic.Interface;

namespace Beldavia.RBI.Common {
	/// <summary>
	/// Wrapper for the Analysis entity
	/// </summary>
	public partial class Analysis : EntityWrapper {
        /// <summary>
        /// Field names defined in Analysis Summary table.
        /// </summary>
        public static string[] OutputFieldsAnalysis = new string[] { "MI_CRITANAL_EQ_DRIVE_RISK_F",
                                                                     "MI_CRITANAL_EQ_RSK_COMPLETED_F",
                                                                     "MI_CRITANAL_EQ_RSK_COMP_DATE_D",
                                                                     "MI_CRITANAL_ANAL_EFF_DATE_D",
                                                                     "MI_CRITANAL_PROB_OF_FAIL_UP_C",
                                                                     "MI_CRITANAL_CONSE_CATEG_UP_C",
                                                                     "MI_CRITANAL_RSK_CAT_C",
                                                                     "MI_CRITANAL_MTL_ALLOW_STRESS_N",
                                                                     "MI_CRITANAL_MTL_A_STRESS_OVR_F",
                                                                     "MI_CRITANAL_FLD_MOL_WT_N",
                                                                     "MI_CRITANAL_FLD_DENSITY_N",
                                                                     "MI_CRITANAL_FLD_CPCV_N",
                                                                     "MI_CRITANAL_FLD_BOIL_PT_N",
																	 "MI_CRITANAL_FLD_BOUYANCY_C",
                                                                     "MI_CRITANAL_FLD_PPF_N",
                                                                     "MI_CRITANAL_FLD_HCF_N",
                                                                     "MI_CRITANAL_FLD_LFA_N",
                                                                     "MI_CRITANAL_FLD_LBF_N",
                                                                     "MI_CRITANAL_FLD_END_PT_N",
                                                                     "MI_CRITANAL_FLD_FLASH_PT_N",
                                                                     "MI_CRITANAL_FLD_AIT_N",
                                                                     "MI_CRITANAL_FLD_PIGF_N",
                                                                     "MI_CRITANAL_EC_ANAL_DATE_D",
                                                                     "MI_CRITANAL_CRIT_RATING_C",
                                                                     "MI_CRITANAL_COMB_PROB_CAT_C",
                                                                     "MI_CRITANAL_COMB_PROB_RANK_C",
                                                                     "MI_CRITANAL_COMB_CONS_CAT_C",
                                                                     "MI_CRITANAL_TB_COMB_CONS_CAT_C",
                                                                     "MI_CRITANAL_DATE_CRIT_CALC_D",
                                                                     "MI_CRITANAL_FLD_REP_TYPE_C",
                                                                     "MI_CRITANAL_CIRC_COMP_FACT_N",
                                                                     "MI_CRITANAL_TK_COMB_CONSEQ_C",
                                                                     "MI_CRITANAL_COMB_CONS_CAT_C",
                                                                     "MI_CRITANAL_INT_INS_PRIO_RNK_C",
                                                                     "MI_CRITANAL_EXT_INS_PRIO_RNK_C",
                                                                     "MI_CRITANAL_EC_INSP_PRIOR_C",
                                                                     "MI_CRITANAL_EXT_OTH_DMG_PRI_C",
                                                                     "MI_CRITANAL_TK_TOXIC_CONSEQ_C",
                                                                     "MI_CRITANAL_TK_FLAM_CONSEQ_C",
                                                                     "MI_CRITANAL_TK_LOST_PROD_CON_C",
                                                                     "MI_CRITANAL_TOX_DIST_END_AFF_N",
                                                                     "MI_CRITANAL_TK_CORR_CAT_C",
                                                                     "MI_CRITANAL_TK_MIX_TOX_LK_RT_N",
                                                                     "MI_CRITANAL_FLD_TOXMIX_ENDPT_N",
                                                                     "MI_CRITANAL_FLD_TOXMIX_BOUY_C",
                                                                     "MI_CRITANAL_TK_CORR_CAT_C",
                                                                     "MI_CRITANAL_EXT_INSP_CON_FCT_N",
                                                                     "MI_CRITANAL_INT_INSP_CON_FCT_N",
                                                                     "MI_CRITANAL_INSPE_PRIOR_UP_N",
                                                                     "MI_CRITANAL_EQ_LEAK_SIZE_N",
                                                                     "MI_CRITANAL_EST_RELEASE_RATE_N",
                                                                     "MI_CRITANAL_LEAK_QUANTITY_N",
                                                                     "MI_CRITANAL_REL_DURATION_N",
                                                                     "MI_CRITANAL_DEINV_TIME_N",
                                                                     "MI_CRITANAL_FLAM_PROB_IGNIT_N",
                                                                     "MI_CRITANAL_FLAM_POOL_AREA_N",
                                                                     "MI_CRITANAL_FLAM_DIST_AFFECT_N",
                                                                     "MI_CRITANAL_FLAM_AFFECT_AREA_N",
                                                                     "MI_CRITANAL_FLAM_CONSEQ_CAT_C",
                                                                     "MI_CRITANAL_TOX_MIX_REL_RATE_N",
                                                                     "MI_CRITANAL_TOX_AFF_AREA_N",
                                                                     "MI_CRITANAL_TK_INIT_LEAK_RTE_N",
                                                                     "MI_CRITANAL_TOX_CONSEQ_CAT_C",
                                                                     "MI_CRITANAL_TK_ENVIR_CLN_CST_N",
                                                                     "MI_CRITANAL_FINAL_STATE_C",
                                                                     "MI_CRITANAL_TK_AVE_LEAK_RATE_N",
                                                                     "MI_CRITANAL_TB_CORR_CAT_C",
                                                                     "MI_CRITANAL_TB_AVE_LEAK_RATE_N",
                                                                     "MI_CRITANAL_TB_DELTA_PRES_C",
                                                                     "MI_CRITANAL_TB_FIN_ST_CHNL_C",
                                                                     "MI_CRITANAL_TB_FIN_ST_SHELL_C",
                                                                     "MI_CRITANAL_TB_FLM_CONS_CAT_C",
                                                                     "MI_CRITANAL_TB_INIT_LK_RTE_N",
                                                                     "MI_CRITANAL_TB_FLM_LK_CAT_C",
                                                                     "MI_CRITANAL_TB_LEAK_DIRECT_C",
                                                                     "MI_CRITANAL_TB_LST_PROD_VAL_N",
                                                                     "MI_CRITANAL_TB_MX_TX_REL_RTE_N",
                                                                     "MI_CRITANAL_TB_PROD_LK_CAT_C",
                                                                     "MI_CRITANAL_TB_TX_CONSQ_CAT_C",
                                                                     "MI_CRITANAL_TB_TX_LK_RTE_CAT_C",
                                                                     "MI_CRITANAL_TK_INIT_LEAK_RTE_N",
                                                                     "MI_CRITANAL_TK_ENVIR_CLN_CST_N",
                                                                     "MI_CRITANAL_TK_ENVIRON_CAT_C",
                                                                     "MI_CRITANAL_TOX_REL_DURAT_N",
                                                                     "MI_CRITANAL_INT_YEARS_SERV_N",
                                                                     "MI_CRITANAL_EQ_STRCT_MIN_TCK_N",
																	 "MI_CRITANAL_INT_P_ MIN_WL_TCK_N",
                                                                     "MI_CRITANAL_EXT_EST_MIN_THCK_N",
                                                                     "MI_CRITANAL_INT_EST_WALL_LOS_N",
                                                                     "MI_CRITANAL_INT_FRCT_WLL_LOS_N",
                                                                     "MI_CRITANAL_INT_WALL_RATIO_N",
                                                                     "MI_CRITANAL_INT_CORR_FACTOR_N",
                                                                     "MI_CRITANAL_INT_C_PROB_CAT_C",
                                                                     "MI_CRITANAL_INT_EST_HALF_LIF_N",
                                                                     "MI_CRITANAL_INT_EST_WALL_REM_N",
                                                                     "MI_CRITANAL_EXT_YEARS_SERV_N",
                                                                     "MI_CRITANAL_EXT_AGE_N",
                                                                     "MI_CRITANAL_EXT_EST_WALL_LOS_N",
                                                                     "MI_CRITANAL_EXT_FRCT_WLL_LOS_N",
                                                                     "MI_CRITANAL_EXT_WALL_RATIO_N",
                                                                     "MI_CRITANAL_AREA_HU MID_FACT_N",
                                                                     "MI_CRITANAL_EXT_INS_COND_FCT_N",
                                                                     "MI_CRITANAL_EXT_COAT_FACTOR_N",
                                                                     "MI_CRITANAL_EXT_CORR_FACTOR_N",
                                                                     "MI_CRITANAL_EXT_INSL_TYP_FCT_N",
                                                                     "MI_CRITANAL_EXT_C_PROB_CAT_C",
                                                                     "MI_CRITANAL_EXT_CAL_C_RTE_N",
                                                                     "MI_CRITANAL_EXT_EST_MIN_THCK_N",
                                                                     "MI_CRITANAL_EC_YEARS_SERV_N",
                                                                     "MI_CRITANAL_EC_YRS_LST_INSP_N",
                                                                     "MI_CRITANAL_EC_ADJ_YRS_LAST_N",
                                                                     "MI_CRITANAL_EC_UPDATE_POT_C",
                                                                     "MI_CRITANAL_EC_DMGE_CAT_C",
                                                                     "MI_CRITANAL_EC_PROB_CAT_C ",
                                                                     "MI_CRITANAL_EQ_LEAK_SIZE_N",
                                                                     "MI_CRITANAL_EST_RELEASE_RATE_N",
                                                                     "MI_CRITANAL_LEAK_QUANTITY_N",
                                                                     "MI_CRITANAL_REL_DURATION_N",
                                                                     "MI_CRITANAL_DEINV_TIME_N",
                                                                     "MI_CRITANAL_FLAM_PROB_IGNIT_N",
                                                                     "MI_CRITANAL_FLAM_POOL_AREA_N",
                                                                     "MI_CRITANAL_FLAM_DIST_AFFECT_N",
                                                                     "MI_CRITANAL_FLAM_AFFECT_AREA_N",
                                                                     "MI_CRITANAL_FLAM_CONSEQ_CAT_C",
                                                                     "MI_CRITANAL_TOX_MIX_REL_RATE_N",
                                                                     "MI_CRITANAL_TOX_AFF_AREA_N",
                                                                     "MI_CRITANAL_TK_INIT_LEAK_RTE_N",
                                                                     "MI_CRITANAL_TOX_CONSEQ_CAT_C",
                                                                     "MI_CRITANAL_TK_ENVIR_CLN_CST_N",
                                                                     "MI_CRITANAL_FINAL_STATE_C",
                                                                     "MI_CRITANAL_TK_AVE_LEAK_RATE_N",
                                                                     "MI_CRITANAL_TB_CORR_CAT_C",
                                                                     "MI_CRITANAL_TB_AVE_LEAK_RATE_N",
                                                                     "MI_CRITANAL_TB_DELTA_PRES_C",
                                                                     "MI_CRITANAL_TB_FIN_ST_CHNL_C",
                                                                     "MI_CRITANAL_TB_FIN_ST_SHELL_C",
                                                                     "MI_CRITANAL_TB_FLM_CONS_CAT_C",
                                                                     "MI_CRITANAL_TB_INIT_LK_RTE_N",
                                                                     "MI_CRITANAL_TB_FLM_LK_CAT_C",
                                                                     "MI_CRITANAL_TB_LEAK_DIRECT_C",
                                                                     "MI_CRITANAL_TB_LST_PROD_VAL_N",
                                                                     "MI_CRITANAL_TB_MX_TX_REL_RTE_N",
                                                                     "MI_CRITANAL_TB_PROD_LK_CAT_C",
                                                                     "MI_CRITANAL_TB_TX_CONSQ_CAT_C",
                                                                     "MI_CRITANAL_TB_TX_LK_RTE_CAT_C",
                                                                     "MI_CRITANAL_TK_INIT_LEAK_RTE_N",
                                                                     "MI_CRITANAL_TK_ENVIR_CLN_CST_N",
                                                                     "MI_CRITANAL_TK_ENVIRON_CAT_C",
                                                                     "MI_CRITANAL_TOX_REL_DURAT_N",
                                                                     "MI_CRITANAL_INT_YEARS_SERV_N",
                                                                     "MI_CRITANAL_EQ_STRCT_MIN_TCK_N",
                                                                     "MI_CRITANAL_INT_P_MIN_WL_TCK_N",
                                                                     "MI_CRITANAL_EXT_EST_MIN_THCK_N",
                                                                     "MI_CRITANAL_INT_EST_WALL_LOS_N",
                                                                     "MI_CRITANAL_INT_FRCT_WLL_LOS_N",
                                                                     "MI_CRITANAL_INT_WALL_RATIO_N",
                                                                     "MI_CRITANAL_INT_CORR_FACTOR_N",
                                                                     "MI_CRITANAL_INT_C_PROB_CAT_C",
                                                                     "MI_CRITANAL_INT_EST_HALF_LIF_N",
                                                                     "MI_CRITANAL_INT_EST_WALL_REM_N",
                                                                     "MI_CRITANAL_EXT_YEARS_SERV_N",
                                                                     "MI_CRITANAL_EXT_AGE_N",
                                                                     "MI_CRITANAL_EXT_EST_WALL_LOS_N",
                                                                     "MI_CRITANAL_EXT_FRCT_WLL_LOS_N",
                                                                     "MI_CRITANAL_EXT_WALL_RATIO_N",
                                                                     "MI_CRITANAL_AREA_HUMID_FACT_N",
                                                                     "MI_CRITANAL_EXT_INS_COND_FCT_N",
                                                                     "MI_CRITANAL_EXT_COAT_FACTOR_N",
                                                                     "MI_CRITANAL_EXT_CORR_FACTOR_N",
                                                                     "MI_CRITANAL_EXT_INSL_TYP_FCT_N",
                                                                     "MI_CRITANAL_EXT_C_PROB_CAT_C",
                                                                     "MI_CRITANAL_EXT_CAL_C_RTE_N",
                                                                     "MI_CRITANAL_EXT_EST_MIN_THCK_N",
                                                                     "MI_CRITANAL_EC_YEARS_SERV_N",
                                                                     "MI_CRITANAL_EC_YRS_LST_INSP_N",
                                                                     "MI_CRITANAL_EC_ADJ_YRS_LAST_N",
                                                                     "MI_CRITANAL_EC_UPDATE_POT_C",
                                                                     "MI_CRITANAL_EC_DMGE_CAT_C",
                                                                     "MI_CRITANAL_EC_PROB_CAT_C" 
                                                                    };

        /// <summary>
        /// Fields in Conseq table that user can modify while creating Conseq model. 
        /// </summary>
        private static string[] OutputFieldsConseqEval = new string[] { "MI_CRCOEVAL_LEAK_SIZE_N", 
                                                                              "MI_CRCOEVAL_EST_RELEA_RT_N",
                                                                              "MI_CRCOEVAL_LEAK_QUANT_C", 
                                                                              "MI_RCONEVAL_ESTIM_LEAK_QUANT_N" ,
                                                                              "MI_CRCOEVAL_RELEA_DUR_N",
                                                                              "MI_CRCOEVAL_DEINV_TIME_N", 
                                                                              "MI_CRCOEVAL_PROB_OF_IGN_N", 
                                                                              "MI_CRCOEVAL_POOL_AREA_N",
                                                                              "MI_CRCOEVAL_DIST_TO_END_AF_N",
                                                                              "MI_RCONEVAL_FLAM_AF_AR_N",
                                                                              "MI_CRCOEVAL_FLAM_CONS_CAT_C", 
                                                                              "MI_CRCOEVAL_TOX_MIX_REL_RT_N",
                                                                              "MI_RCONEVAL_TOX_AREA_N", 
                                                                              "MI_CRCOEVAL_INIT_LEAK_RT_N", 
                                                                              "MI_CRCOEVAL_TOX_CONS_CAT_C", 
                                                                              "MI_CRCOEVAL_CLEAN_COST_N", 
                                                                              "MI_RCONEVAL_FIN_PHAS_C",
                                                                              "MI_CRCOEVAL_AVER_LEAK_RT_N",
                                                                              "MI_CRCOEVAL_COR_CAT_C",
                                                                              "MI_CRCOEVAL_AVER_LEAK_RT_N",
                                                                              "MI_CRCOEVAL_DELTA_PRES_N",
                                                                              "MI_RCONEVAL_FIN_PHAS_C",
                                                                              "MI_CRCOEVAL_FIN_STA_SHEL_SD_C",
                                                                              "MI_CRCOEVAL_FLAM_CONS_CAT_C",
                                                                              "MI_CRCOEVAL_INIT_LEAK_RT_N",
                                                                              "MI_CRCOEVAL_LEAK_RT_CAT_C",
                                                                              "MI_CRCOEVAL_LEAK_DIREC_C",
                                                                              "MI_CRCOEVAL_LIQ_PROD_VAL_N",
                                                                              "MI_CRCOEVAL_TOX_MIX_REL_RT_N",
                                                                              "MI_CRCOEVAL_PROD_LK_CAT_C",
                                                                              "MI_CRCOEVAL_TOX_CONS_CAT_C",
                                                                              "MI_CRCOEVAL_TOX_LK_RT_CAT_C",
                                                                              "MI_CRCOEVAL_INIT_LEAK_RT_N",
                                                                              "MI_CRCOEVAL_CLEAN_COST_N",
                                                                              "MI_CRCOEVAL_ENV_CONS_CAT_C"
                                                                            };

        /// <summary>
        /// Fields in Conseq table that creator is not suppose to overwrite while copy. 
        /// </summary>
        private static string[] DoNotCopyFieldsCritConseqEval = new string[] { "MI_RCONEVAL_FIN_PHAS_C",
                                                                              "MI_CRCOEVAL_LEAK_SIZE_N",
                                                                              "MI_CRCOEVAL_EST_RELEA_RT_N",
                                                                              "MI_RCONEVAL_ESTIM_LEAK_QUANT_N" ,
                                                                              "MI_CRCOEVAL_RELEA_DUR_N",
                                                                              "MI_CRCOEVAL_DEINV_TIME_N", 
                                                                              "MI_CRCOEVAL_PROB_OF_IGN_N", 
                                                                              "MI_CRCOEVAL_DIST_TO_END_AF_N",
                                                                              "MI_CRCOEVAL_TOX_MIX_REL_RT_N",
                                                                              "MI_RCONEVAL_FLAM_AF_AR_N",
                                                                              "MI_RCONEVAL_TOX_AREA_N", 
                                                                              "MI_CRCOEVAL_INIT_LEAK_RT_N", 
                                                                              "MI_CRCOEVAL_AVER_LEAK_RT_N",
                                                                              "MI_CRCOEVAL_CLEAN_COST_N",
                                                                              "MI_CRCOEVAL_POOL_AREA_N"
                                                                            };

        /// <summary>
        /// Fields in critical deg mec table that creator is not suppose to overwrite while copy. 
        /// </summary>
        private static string[] DoNotCopyFieldsDegMech = new string[] { "MI_DEGR_MECH_PRO_OF_FAIL_C", "MI_DEGR_MECH_COF_C", "MI_DEGRMECH_INSPE_PRIOR_N", "MI_DEGRMECH_UNMIT_RISK_RANK_N", "MI_DEGR_MECH_RSK_DEG_MECH_N", "MI_DEGRMECH_MITIG_RISK_RANK_N", "MI_DEGRMECH_UNMT_FIN_RSK_RNK_N", "MI_DEGRMECH_MITIG_FINAN_RISK_N", "MI_DEGRMECH_MIT_FIN_RSK_RANK_N", "MI_DEGRMECH_UNMIT_RISK_ALIAS_C", "MI_DEGRMECH_MIT_RISK_ALIAS_C", "MI_DEGRMECH_UNMIT_FIN_RISK_N", "MI_DEGRMECH_UNMIT_RISK_N" };

        /// <summary>
        /// fields not to copy for degrMech eval
        /// </summary>
        private static string[] DoNotCopyFieldsEnvCrackDegMechEval = new string[] { "MI_CRDEMEEV_YEARS_IN_SERV_N", "MI_CRDEMEEV_YRS_LST_INS_N", "MI_CRENCDME_ADJ_YRS_LST_INS_N", "MI_CRDEMEEV_UPD_POTEN_C", "MI_RBDEMEEV_DF_N", "MI_RBDEMEEV_LIKE_CAT_C" };
        /// <summary>
        /// Do-not-copy list for the ExtCorr evaluation, holding 13 names matched as exact strings
        /// with no trimming or case folding here. MI_CRDEMEEV_YEARS_IN_SERV_N, MI_RBDEMEEV_DF_N and
        /// MI_RBDEMEEV_LIKE_CAT_C appear in this list and in both the EnvCrack and IntCorr lists,
        /// so changing how one of these fields is treated means checking all three lists together.
        /// </summary>
        private static string[] DoNotCopyFieldsExtCorrDegMechEval = new string[] { "MI_CRDEMEEV_YEARS_IN_SERV_N", "MI_RBDEMEEV_AGE_N", "MI_CREXCDME_AR_HU_FAC_N", "MI_CREXCDME_INSU_CON_FAC_N", "MI_RBDEMEEV_INS_TYP_FACTOR_N", "MI_CRDEMEEV_CALC_COR_RT_N", "MI_CREXCDME_COAT_FAC_N", "MI_CRDEMEEV_EST_MIN_TCK_N", "MI_CRDEMEEV_EST_WAL_LOS_N", "MI_CRDEMEEV_FRAC_WAL_LOS_N", "MI_CRDEMEEV_WALL_RATIO_N", "MI_RBDEMEEV_DF_N", "MI_RBDEMEEV_LIKE_CAT_C" };
        /// <summary>
        /// Do-not-copy list for the IntCorr evaluation, holding 10 names, six of which it shares
        /// with the ExtCorr list above. Its thickness entries differ from that list: it has
        /// MI_CRDEMEEV_EST_MIN_TCK_INP_N where ExtCorr has MI_CRDEMEEV_EST_MIN_TCK_N. Because the
        /// names are distinct strings, listing one does not cover the other.
        /// </summary>
        private static string[] DoNotCopyFieldsIntCorrDegMechEval = new string[] { "MI_CRDEMEEV_YEARS_IN_SERV_N", "MI_CRDEMEEV_STR_MIN_THK_N", "MI_CRDEMEEV_PRESS_MIN_TCK_N", "MI_CRDEMEEV_EST_MIN_TCK_INP_N", "MI_CRDEMEEV_EST_WAL_LOS_N", "MI_CRDEMEEV_FRAC_WAL_LOS_N", "MI_CRDEMEEV_WALL_RATIO_N", "MI_RBDEMEEV_DF_N", "MI_RBDEMEEV_LIKE_CAT_C", "MI_CRDEMEEV_ESTI_HALF_LIFE_N" };
	}
}
