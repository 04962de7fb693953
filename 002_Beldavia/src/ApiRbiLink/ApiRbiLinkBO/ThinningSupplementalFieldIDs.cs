/*
 * Exposes fixed string identifiers as public constants, each beginning with MI_AR_T_SPL_. All but
 * CORROSION_TYPE follow that prefix with the exact member name; CORROSION_TYPE's value adds a
 * trailing _C.
 */
using System;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	public class ThinningSupplementalFieldIDs
	{
		public const String CORROSION_TYPE = "MI_AR_T_SPL_CORROSION_TYPE_C";
		public const String DAMGE_CLCLTN_FLG_L = "MI_AR_T_SPL_DAMGE_CLCLTN_FLG_L";
		/// <summary>
		/// BM_GOV_THIN_MECH_C, CM_GOV_THIN_MECH_C and CM_GV_THN_CR_RTE_N also exist in
		/// DamageFieldIDs with different values. Qualify them with the class name.
		/// </summary>
		public const String BM_GOV_THIN_MECH_C = "MI_AR_T_SPL_BM_GOV_THIN_MECH_C";
		public const String BM_GV_THN_CR_RTE_N = "MI_AR_T_SPL_BM_GV_THN_CR_RTE_N";
		public const String CM_GOV_THIN_MECH_C = "MI_AR_T_SPL_CM_GOV_THIN_MECH_C";
		public const String CM_GV_THN_CR_RTE_N = "MI_AR_T_SPL_CM_GV_THN_CR_RTE_N";
		public const String CORROSION_CMMNTS_T = "MI_AR_T_SPL_CORROSION_CMMNTS_T";
		public const String THINNNG_SPPLMNTL_C = "MI_AR_T_SPL_THINNNG_SPPLMNTL_C";
		public const String THNNNG_SPPLML_ID_N = "MI_AR_T_SPL_THNNNG_SPPLML_ID_N";
		public const String TOTAL_BM_CRR_RTE_N = "MI_AR_T_SPL_TOTAL_BM_CRR_RTE_N";
		public const String TOTAL_CM_CRR_RTE_N = "MI_AR_T_SPL_TOTAL_CM_CRR_RTE_N";
		public const String AMINE_ACID_CONC_N = "MI_AR_T_SPL_AMINE_ACID_CONC_N";
	}
}
