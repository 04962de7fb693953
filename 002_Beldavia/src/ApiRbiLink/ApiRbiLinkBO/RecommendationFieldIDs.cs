/*
 * Gives compile-time names to the field keys of inspection recommendation records; the class holds
 * only const strings, with no state, no methods and no required call order, and each value is
 * inlined into the code that references it.
 */
namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{	
	/// <summary>
	/// Field IDs for inspection recommendation records. Keys come from three prefixes, MI_APIRECOM,
	/// MI_REC and MI_REC_BELDAVIA, so none can be derived from the constant name alone.
	/// </summary>
	public class RecommendationFieldIDs
	{
        public const string DAMAG_TYPE_C = "MI_APIRECOM_DAMAG_TYPE_C";
        /// <summary>
        /// ANALY_ID_CHR, TARGE_COMPL_DATE_DT and ASSET_ID_CHR use MI_REC, TASK_ID_C uses the
        /// longest prefix, and every other key uses MI_APIRECOM.
        /// </summary>
        public const string ANALY_ID_CHR = "MI_REC_ANALY_ID_CHR";
        public const string NUM_INS_REC_N = "MI_APIRECOM_NUM_INS_REC_N";
        public const string CATEG_C = "MI_APIRECOM_CATEG_C";
        public const string INSPE_D = "MI_APIRECOM_INSPE_D";
        public const string DAMAG_MECHA_C = "MI_APIRECOM_DAMAG_MECHA_C";
        public const string INTRU_INTRU_C = "MI_APIRECOM_INTRU_INTRU_C";
        public const string SUP_BY_REC_NUM_C = "MI_APIRECOM_SUP_BY_REC_NUM_C";
        public const string NUM_INS_PER_N = "MI_APIRECOM_NUM_INS_PER_N";
        public const string TASK_TYPE_C = "MI_APIRECOM_TASK_TYPE_C";
        public const string TASK_ID_C = "MI_REC_BELDAVIA_TASK_ID_C";
        public const string DF_SB_FCT_W_INS_N = "MI_APIRECOM_DF_SB_FCT_W_INS_N";
        /// <summary>
        /// This key ends in _C while its with-inspection partner above ends in _N, so the pair does
        /// not share a suffix.
        /// </summary>
        public const string DF_SB_FCT_WO_INS_C = "MI_APIRECOM_DF_SB_FCT_WO_INS_C";
        public const string RISK_MAT_W_INS_C = "MI_APIRECOM_RISK_MAT_W_INS_C";
        public const string RISK_MAT_WO_INS_C = "MI_APIRECOM_RISK_MAT_WO_INS_C";
        public const string DMG_MC_RSK_W_INS_N = "MI_APIRECOM_DMG_MC_RSK_W_INS_N";
        public const string DMG_MC_RSK_WO_IN_N = "MI_APIRECOM_DMG_MC_RSK_WO_IN_N";
        public const string TARGE_COMPL_DATE_DT = "MI_REC_TARGE_COMPL_DATE_DT";
        public const string ASSET_ID_CHR = "MI_REC_ASSET_ID_CHR";
	}
}
