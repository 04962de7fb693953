/*
 * Names the string keys of inspection plan fields as constants, in groups: plan-level values, four
 * numbered DMG_TYPE slots, DF values, dates, RSK_MAT values and TRN_ARO dates. Every key begins
 * with MI_API_PLAN, but the C# name often differs from the key text. The values are const, so they
 * are inlined into referencing code and changing one means rebuilding its users.
 */
namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{	
	public class InspectionPlanFieldIDs
	{
        public const string AREA_RSK_TAR_N = "MI_API_PLAN_AREA_RSK_TAR_N";
        public const string DF_TARG_N = "MI_API_PLAN_DF_TARG_N";
        public const string INSP_RECOM_TX = "MI_API_PLAN_INSP_RECOM_TX";
        public const string MAX_INS_INT_N = "MI_API_PLAN_MAX_INS_INT_N";
        public const string TOT_RSK_P_D_W_I_N = "MI_API_PLAN_TOT_RSK_P_D_W_I_N";
        public const string TOT_RSK_P_D_WO_I_N = "MI_API_PLAN_TOT_RSK_P_D_WO_I_N";
        public const string TOT_RSK_TAR_DT_N = "MI_API_PLAN_TOT_RSK_TAR_DT_N";
        public const string INSP_PLN_BAS_C = "MI_API_PLAN_INSP_PLN_BAS_C";
        public const string FIN_RSK_TAR_N = "MI_API_PLAN_FIN_RSK_TAR_N";
        /// <summary>
        /// API_PLAN_DT_DT and RBI_DT_DT hold the same key, so reading or writing through either
        /// name reaches one field, and a Dictionary filled with Add from both constants would throw
        /// on the second as a duplicate.
        /// </summary>
        public const string API_PLAN_DT_DT = "MI_API_PLAN_RBI_DT_DT";
        /// <summary>
        /// The THINN, CRACK, EXTER/EXT_DMG and HTHA groups map in that order to DMG_TYPE_1 through
        /// DMG_TYPE_4; each slot has an INSPE_C, NU_IN_N and INSPE_D key, and the slot number in
        /// the key, not the constant name, decides which field is used.
        /// </summary>
        public const string THINN_INSPE_CAT_C = "MI_API_PLAN_DMG_TYPE_1_INSPE_C";
        public const string THINN_NUM_INS_N = "MI_API_PLAN_DMG_TYPE_1_NU_IN_N";
        public const string THIN_INSP_D = "MI_API_PLAN_DMG_TYPE_1_INSPE_D";
        public const string CRACK_INSPE_CAT_C = "MI_API_PLAN_DMG_TYPE_2_INSPE_C";
        public const string CRACK_NUM_INS_N = "MI_API_PLAN_DMG_TYPE_2_NU_IN_N";
        public const string CRACK_INSP_D = "MI_API_PLAN_DMG_TYPE_2_INSPE_D";
        public const string EXTER_DAMAG_INSP_C = "MI_API_PLAN_DMG_TYPE_3_INSPE_C";
        public const string EXT_DMG_NUM_INS_N = "MI_API_PLAN_DMG_TYPE_3_NU_IN_N";
        public const string EXT_DMG_INSP_D = "MI_API_PLAN_DMG_TYPE_3_INSPE_D";
        public const string HTHA_INSPE_CATEG_C = "MI_API_PLAN_DMG_TYPE_4_INSPE_C";
        public const string HTHA_NUMBE_INSP_N = "MI_API_PLAN_DMG_TYPE_4_NU_IN_N";
        public const string HTHA_INSP_D = "MI_API_PLAN_DMG_TYPE_4_INSPE_D";

        /// <summary>
        /// These name the slot keys themselves and share the numbering above, so DMG_3 pairs with
        /// the EXTER_DAMAG_INSP_C group.
        /// </summary>
        public const string DMG_1 = "MI_API_PLAN_DMG_TYPE_1_C";
        public const string DMG_2 = "MI_API_PLAN_DMG_TYPE_2_C";
        public const string DMG_3 = "MI_API_PLAN_DMG_TYPE_3_C";
        public const string DMG_4 = "MI_API_PLAN_DMG_TYPE_4_C";

        public const string DF_PLN_DT_W_INS_N = "MI_API_PLAN_DF_PLN_DT_W_INS_N";
        public const string DF_PLN_DT_WO_INS_N = "MI_API_PLAN_DF_PLN_DT_WO_INS_N";
        public const string DF_TAR_DT_N = "MI_API_PLAN_DF_TAR_DT_N";

        public const string TAR_DT_DT = "MI_API_PLAN_TAR_DT_DT";
        public const string PLN_DT_DT = "MI_API_PLAN_PLN_DT_DT";
        public const string RBI_DT_DT = "MI_API_PLAN_RBI_DT_DT";

        public const string RSK_MAT_C_P_D_W_C = "MI_API_PLAN_RSK_MAT_C_P_D_W_C";
        public const string RSK_MAT_C_P_D_WO_C = "MI_API_PLAN_RSK_MAT_C_P_D_WO_C";
        public const string RSK_MAT_CAT_T_D_C = "MI_API_PLAN_RSK_MAT_CAT_T_D_C";
        public const string RSK_MAT_P_D_W_I_C = "MI_API_PLAN_RSK_MAT_P_D_W_I_C";
        public const string RSK_MAT_P_D_WO_I_C = "MI_API_PLAN_RSK_MAT_P_D_WO_I_C";
        public const string RSK_MAT_TAR_DT_C = "MI_API_PLAN_RSK_MAT_TAR_DT_C";

        public const string TRN_ARO_DT_1_DT = "MI_API_PLAN_TRN_ARO_DT_1_DT";
        public const string TRN_ARO_DT_2_DT = "MI_API_PLAN_TRN_ARO_DT_2_DT";
	}
}
