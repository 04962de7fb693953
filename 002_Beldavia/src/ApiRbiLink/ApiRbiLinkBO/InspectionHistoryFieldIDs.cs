/*
 * Lists fixed string identifiers as public constants. Every value here is MI_AR_I_HSY_ followed by
 * the exact member name. In this class a value can be checked against its name, unlike in
 * AnalysisFieldIDs or DamageFieldIDs.
 */
using System;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	/// <summary>
	/// The class holds only constants and no state. Because const values are copied into reading
	/// assemblies at build time, callers must be rebuilt to see an edited value.
	/// </summary>
	public class InspectionHistoryFieldIDs
	{
		public const String BRIT_SIGMA_AMONT_C = "MI_AR_I_HSY_BRIT_SIGMA_AMONT_C";
		public const String CRAKAMIN_INS_CAT_C = "MI_AR_I_HSY_CRAKAMIN_INS_CAT_C";
		public const String CRAKCARB_INS_CAT_C = "MI_AR_I_HSY_CRAKCARB_INS_CAT_C";
		public const String CRAKCAUS_INS_CAT_C = "MI_AR_I_HSY_CRAKCAUS_INS_CAT_C";
		public const String CRAKCHLO_INS_CAT_C = "MI_AR_I_HSY_CRAKCHLO_INS_CAT_C";
		public const String CRAKH2S_INS_CAT_C = "MI_AR_I_HSY_CRAKH2S_INS_CAT_C";
		public const String CRAKHICF_INS_CAT_C = "MI_AR_I_HSY_CRAKHICF_INS_CAT_C";
		public const String CRAKHICS_INS_CAT_C = "MI_AR_I_HSY_CRAKHICS_INS_CAT_C";
		public const String CRAKHSC_INS_CAT_C = "MI_AR_I_HSY_CRAKHSC_INS_CAT_C";
		public const String CRAKOTHR_INS_CAT_C = "MI_AR_I_HSY_CRAKOTHR_INS_CAT_C";
		public const String CRAKPTA_INS_CAT_C = "MI_AR_I_HSY_CRAKPTA_INS_CAT_C";
		public const String CUF_MSRD_THCKNSS_N = "MI_AR_I_HSY_CUF_MSRD_THCKNSS_N";
		public const String CUIA_INS_CAT_C = "MI_AR_I_HSY_CUIA_INS_CAT_C";
		public const String CUIF_INS_CAT_C = "MI_AR_I_HSY_CUIF_INS_CAT_C";
		public const String EXTF_INS_CAT_C = "MI_AR_I_HSY_EXTF_INS_CAT_C";
		public const String EXTF_MSRD_THCKNS_C = "MI_AR_I_HSY_EXTF_MSRD_THCKNS_C";
		public const String HTHA_INS_CAT_C = "MI_AR_I_HSY_HTHA_INS_CAT_C";
		public const String INSP_DATE_C = "MI_AR_I_HSY_INSP_DATE_C";
		public const String INSPECTIN_CMMNTS_T = "MI_AR_I_HSY_INSPECTIN_CMMNTS_T";
		public const String SCC_INS_CAT_C = "MI_AR_I_HSY_SCC_INS_CAT_C";
		public const String THIN_INS_CAT_C = "MI_AR_I_HSY_THIN_INS_CAT_C";
		public const String THN_MSRD_THCKNSS_C = "MI_AR_I_HSY_THN_MSRD_THCKNSS_C";
	}
}
