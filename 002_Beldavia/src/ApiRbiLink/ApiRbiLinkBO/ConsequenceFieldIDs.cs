/*
 * Maps short C# constant names to the string keys of consequence evaluation fields, so code can
 * name a field through a constant instead of a literal. The class holds only const strings, with
 * no state, no methods and no required call order. Each value is fixed at compile time and inlined
 * into the code that references it, so editing a key means rebuilding every assembly that uses it.
 */
namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{	
	public class ConsequenceFieldIDs
	{
        public const string COMM_TX = "MI_RCONEVAL_COMM_TX";
        public const string COM_CAL_MASS_N = "MI_RCONEVAL_COM_CAL_MASS_N";
        public const string COMP_ES_LI_MAS_N = "MI_RCONEVAL_COMP_ES_LI_MAS_N";
        public const string COMP_LIQ_VOL_N = "MI_RCONEVAL_COMP_LIQ_VOL_N";
        public const string COMP_VAP_VOL_N = "MI_RCONEVAL_COMP_VAP_VOL_N";
        /// <summary>
        /// Most keys here start with MI_RCONEVAL, but this one and the keys for DET_SYS_C,
        /// MITIG_SYS_C and DURAT_N start with MI_ARCONEVA, so no single prefix can be assumed when
        /// adding or matching keys.
        /// </summary>
        public const string CONS_MOD_C = "MI_ARCONEVA_CONS_MOD_C";
        public const string DET_SYS_C = "MI_ARCONEVA_DET_SYS_C";
        public const string ENV_COST_N = "MI_RCONEVAL_ENV_COST_N";
        public const string EQU_COST_N = "MI_RCONEVAL_EQU_COST_N";
        public const string EQU_EST_LIQ_MAS_N = "MI_RCONEVAL_EQU_EST_LIQ_MAS_N";
        public const string INJUR_COST_N = "MI_RCONEVAL_INJUR_COST_N";
        public const string INV_GRP_C = "MI_RCONEVAL_INV_GRP_C";
        public const string MITIG_SYS_C = "MI_ARCONEVA_MITIG_SYS_C";
        public const string PERC_LIQ_VOL_N = "MI_RCONEVAL_PERC_LIQ_VOL_N";
        public const string PER_TOX_N = "MI_RCONEVAL_PER_TOX_N";
        public const string POP_DENS_N = "MI_RCONEVAL_POP_DENS_N";
        public const string PROC_FLU_C = "MI_RCONEVAL_PROC_FLU_C";
        public const string PROD_COST_N = "MI_RCONEVAL_PROD_COST_N";
        public const string DURAT_N = "MI_ARCONEVA_DURAT_N";
        public const string VOL_N = "MI_RCONEVAL_VOL_N";
        public const string TOX_FLU_C = "MI_RCONEVAL_TOX_FLU_C";
        public const string COF_N = "MI_RCONEVAL_COF_N";
        public const string TOX_AREA_N = "MI_RCONEVAL_TOX_AREA_N";
        public const string INJUR_AREA_N = "MI_RCONEVAL_INJUR_AREA_N";
        public const string INV_GRP_LIQ_MAS_N = "MI_RCONEVAL_INV_GRP_LIQ_MAS_N";
        public const string FIN_PHAS_C = "MI_RCONEVAL_FIN_PHAS_C";
        public const string FIN_COST_N = "MI_RCONEVAL_FIN_COST_N";
        /// <summary>
        /// The key spells DAM where the constant name spells DMG, so a text search for the constant
        /// name will not find the key.
        /// </summary>
        public const string EQU_DMG_AREA_N = "MI_RCONEVAL_EQU_DAM_AREA_N";
	}
}
