/*
 * Holds lazily built, process-wide lookup tables that translate between short E2G-side field names
 * and MI_ field identifiers for RBI component, planning and thinning records. Each property getter
 * checks its static backing field, fills a new Hashtable on first access, and returns that same
 * instance on every later call, so all callers share one table and a change made by any caller is
 * seen by the rest. FromE2G tables are keyed by the short name and ToE2G tables by the field
 * identifier. Several ToE2G tables hold fewer entries than their FromE2G partner, so a lookup can
 * succeed in one direction and return null in the other. The amine, H2S/H2 and HCL supplemental
 * tables begin as copies of the base supplemental table, so reading one of them builds the base
 * table first.
 */
using System.Collections;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
    public partial class APIRBITypeHashTables
    {
        /// <summary>
        /// Maps component short names to MI_ field identifiers, for example
        /// ComponentEntFromE2G["PWHT"] gives "MI_RBICOMPO_PWHT_F". Keys are compared as exact,
        /// case-sensitive strings, so "pwht" finds nothing and the Hashtable indexer returns null
        /// rather than throwing.
        /// </summary>
        public static Hashtable ComponentEntFromE2G
        {
            get
            {
                // The table is built only while the backing field is still null; every later read
                // skips the block and returns the instance built on the first read, including any
                // entries a caller has added or removed since then.
                if(_componentEntFromE2G==null)
                {
                    // Hashtable.Add throws ArgumentException on a repeated key, so each short name
                    // in this block must appear once. A duplicate would make the first read of the
                    // property throw, and the field would be left holding a partly filled table
                    // that later reads return as it is.
                    _componentEntFromE2G=new Hashtable();
                    // Identifiers carry two prefixes, MI_RBICOMPO_ and MI_ARBICOMP_, and each
                    // short name is tied to one specific identifier. A new entry must therefore
                    // copy the exact identifier string rather than derive it from the short name.
                    _componentEntFromE2G.Add("Component_Description","MI_RBICOMPO_COMPO_DESCR_C");
                    _componentEntFromE2G.Add("Component_Comments","MI_RBICOMPO_COMPO_COMME_TX");
                    _componentEntFromE2G.Add("Component_Start_Date","MI_RBICOMPO_COMP_STRT_DATE_DT");
                    _componentEntFromE2G.Add("Weld_Joint_Effy","MI_RBICOMPO_WELD_JOINT_EFFY_N");
                    _componentEntFromE2G.Add("PWHT","MI_RBICOMPO_PWHT_F");
                    _componentEntFromE2G.Add("Heat_Tracing","MI_RBICOMPO_HEAT_TRACI_F");
                    _componentEntFromE2G.Add("Design_Code","MI_RBICOMPO_DESIG_CODE_C");
                    _componentEntFromE2G.Add("Design_Pressure","MI_RBICOMPO_DESIG_PRESS_N");
                    _componentEntFromE2G.Add("Design_Temperature","MI_RBICOMPO_DESIG_TEMPE_N");
                    _componentEntFromE2G.Add("Furnished_Thk","MI_ARBICOMP_FURNI_THK_N");
                    _componentEntFromE2G.Add("Furnished_Cladding_Thk","MI_ARBICOMP_FUR_CLAD_THK_N");
                    _componentEntFromE2G.Add("Corrosion_Allow","MI_RBICOMPO_CORRO_ALLOW_N");
                    _componentEntFromE2G.Add("BM_Material_Multiplier","MI_ARBICOMP_BM_MATER_MULTI_N");
                    _componentEntFromE2G.Add("BM_SPEC","MI_RBICOMPO_BM_SPEC_C");
                    _componentEntFromE2G.Add("BM_GRADE","MI_RBICOMPO_BM_GRADE_C");
                    _componentEntFromE2G.Add("BM_YEAR","MI_RBICOMPO_BM_YEAR_C");
                    _componentEntFromE2G.Add("BM_UNS","MI_ARBICOMP_BM_UNS_C");
                    _componentEntFromE2G.Add("BM_SIZE","MI_ARBICOMP_BM_SIZE_C");
                    _componentEntFromE2G.Add("BM_CODE","MI_RBICOMPO_BM_CODE_C");
                    _componentEntFromE2G.Add("CM_SPEC","MI_ARBICOMP_CM_SPEC_C");
                    _componentEntFromE2G.Add("CM_GRADE","MI_ARBICOMP_CM_GRADE_C");
                    _componentEntFromE2G.Add("CM_YEAR","MI_ARBICOMP_CM_YEAR_C");
                    _componentEntFromE2G.Add("CM_UNS","MI_ARBICOMP_CM_UNS_C");
                    _componentEntFromE2G.Add("CM_CCT","MI_ARBICOMP_CM_CCT_C");
                    _componentEntFromE2G.Add("CM_SIZE","MI_ARBICOMP_CM_SIZE_C");
                    _componentEntFromE2G.Add("Geometry_Type","MI_ARBICOMP_GEOME_TYPE_C");
                    _componentEntFromE2G.Add("Diameter_InnerDiameter","MI_RBICOMPO_DIAME_INNER_N");
                    _componentEntFromE2G.Add("Length","MI_RBICOMPO_LENGT_N");
                    _componentEntFromE2G.Add("Area","MI_ARBICOMP_AREA_C");
                    _componentEntFromE2G.Add("Operating_Pressure","MI_RBICOMPO_OPERA_PRESS_N");
                    _componentEntFromE2G.Add("Operating_Temperature","MI_RBICOMPO_OPERA_TEMPE_N");
                    _componentEntFromE2G.Add("Minimum_Temperature","MI_RBICOMPO_MIN_TEMP_N");
                    _componentEntFromE2G.Add("Maximum_Temperature","MI_ARBICOMP_MAXIM_TEMPE_N");
                    _componentEntFromE2G.Add("Steam_Out","MI_ARBICOMP_STEAM_OUT_F");
                    _componentEntFromE2G.Add("Hydrogen_Partial_Pres","MI_RBICOMPO_HYD_PART_PRES_N");
                    _componentEntFromE2G.Add("Process_Fluid","MI_RBICOMPO_PROCE_FLUID_C");
                    _componentEntFromE2G.Add("Percent_Liquid_Volume","MI_RBICOMPO_PER_LIQ_VOL_N");
                    _componentEntFromE2G.Add("Component_Est_Liquid_Mass","MI_ARBICOMP_CMP_EST_LIQ_MAS_N");
                    _componentEntFromE2G.Add("Est_Liquid_Volume","MI_ARBICOMP_EST_LIQ_VOL_N");
                    _componentEntFromE2G.Add("Est_Vapor_Volume","MI_ARBICOMP_EST_VAP_VOL_N");
                    _componentEntFromE2G.Add("Equipment_Type","MI_RBICOMPO_EQUIP_TYPE_C");
                    _componentEntFromE2G.Add("Asset_Identifier","MI_RBICOMPO_ASSET_IDENT_C");
                    _componentEntFromE2G.Add("Initial_Fluid_Phase","MI_RBICOMPO_INIT_FLU_PHASE_C");
                    _componentEntFromE2G.Add("Toxic_Model","MI_RBICOMPO_TOXIC_MODEL_C");
                    // This entry and the nine after it, MDMT through Equipment, exist only in this
                    // direction. ComponentEntToE2G has no reverse key for them, so looking up
                    // "MI_ARBICOMP_MDMT_N" there returns null.
                    _componentEntFromE2G.Add("MDMT","MI_ARBICOMP_MDMT_N");
                    _componentEntFromE2G.Add("Detection_System","MI_ARBICOMP_DETEC_SYSTE_C");
                    _componentEntFromE2G.Add("Mitigation_System","MI_ARBICOMP_MITIG_SYSTE_C");
                    _componentEntFromE2G.Add("Component_Type","MI_RBICOMPO_COMPO_TYPE_C");
                    _componentEntFromE2G.Add("Insulation","MI_RBICOMPO_INSUL_C");
                    _componentEntFromE2G.Add("Component","MI_RBICOMPO_COMPO_C");
                    _componentEntFromE2G.Add("Corporation","MI_ARBICOMP_CORPO_C");
                    _componentEntFromE2G.Add("Plant","MI_RBICOMPO_PLANT_C");
                    // The key is "Unit", but the identifier it maps to is
                    // MI_RBICOMPO_PROCE_UNIT_C. Code that searches by a guessed identifier has to
                    // use that exact string.
                    _componentEntFromE2G.Add("Unit","MI_RBICOMPO_PROCE_UNIT_C");
                    _componentEntFromE2G.Add("Equipment","MI_RBICOMPO_EQUIP_C");
                }
                return _componentEntFromE2G;
            }
        }

        /// <summary>
        /// Reverse of ComponentEntFromE2G, keyed by field identifier. It holds 44 pairs against 54
        /// in the forward table: every pair here mirrors a forward pair, but the forward pairs from
        /// MDMT through Equipment have no counterpart. Callers must treat a null result as an
        /// unmapped field.
        /// </summary>
        public static Hashtable ComponentEntToE2G
        {
            get
            {
                // Built independently of ComponentEntFromE2G. Reading this property does not fill
                // the forward table, and adding a pair to one table does not add it to the other.
                if(_componentEntToE2G==null)
                {
                    _componentEntToE2G=new Hashtable();
                    // Each pair here must stay the mirror image of its forward entry; if the two
                    // strings drift apart, a value mapped out and back lands on a different key.
                    _componentEntToE2G.Add("MI_RBICOMPO_COMPO_DESCR_C","Component_Description");
                    _componentEntToE2G.Add("MI_RBICOMPO_COMPO_COMME_TX","Component_Comments");
                    _componentEntToE2G.Add("MI_RBICOMPO_COMP_STRT_DATE_DT","Component_Start_Date");
                    _componentEntToE2G.Add("MI_RBICOMPO_WELD_JOINT_EFFY_N","Weld_Joint_Effy");
                    _componentEntToE2G.Add("MI_RBICOMPO_PWHT_F","PWHT");
                    _componentEntToE2G.Add("MI_RBICOMPO_HEAT_TRACI_F","Heat_Tracing");
                    _componentEntToE2G.Add("MI_RBICOMPO_DESIG_CODE_C","Design_Code");
                    _componentEntToE2G.Add("MI_RBICOMPO_DESIG_PRESS_N","Design_Pressure");
                    _componentEntToE2G.Add("MI_RBICOMPO_DESIG_TEMPE_N","Design_Temperature");
                    _componentEntToE2G.Add("MI_ARBICOMP_FURNI_THK_N","Furnished_Thk");
                    _componentEntToE2G.Add("MI_ARBICOMP_FUR_CLAD_THK_N","Furnished_Cladding_Thk");
                    _componentEntToE2G.Add("MI_RBICOMPO_CORRO_ALLOW_N","Corrosion_Allow");
                    _componentEntToE2G.Add("MI_ARBICOMP_BM_MATER_MULTI_N","BM_Material_Multiplier");
                    _componentEntToE2G.Add("MI_RBICOMPO_BM_SPEC_C","BM_SPEC");
                    _componentEntToE2G.Add("MI_RBICOMPO_BM_GRADE_C","BM_GRADE");
                    _componentEntToE2G.Add("MI_RBICOMPO_BM_YEAR_C","BM_YEAR");
                    _componentEntToE2G.Add("MI_ARBICOMP_BM_UNS_C","BM_UNS");
                    _componentEntToE2G.Add("MI_ARBICOMP_BM_SIZE_C","BM_SIZE");
                    _componentEntToE2G.Add("MI_RBICOMPO_BM_CODE_C","BM_CODE");
                    _componentEntToE2G.Add("MI_ARBICOMP_CM_SPEC_C","CM_SPEC");
                    _componentEntToE2G.Add("MI_ARBICOMP_CM_GRADE_C","CM_GRADE");
                    _componentEntToE2G.Add("MI_ARBICOMP_CM_YEAR_C","CM_YEAR");
                    _componentEntToE2G.Add("MI_ARBICOMP_CM_UNS_C","CM_UNS");
                    _componentEntToE2G.Add("MI_ARBICOMP_CM_CCT_C","CM_CCT");
                    _componentEntToE2G.Add("MI_ARBICOMP_CM_SIZE_C","CM_SIZE");
                    _componentEntToE2G.Add("MI_ARBICOMP_GEOME_TYPE_C","Geometry_Type");
                    _componentEntToE2G.Add("MI_RBICOMPO_DIAME_INNER_N","Diameter_InnerDiameter");
                    _componentEntToE2G.Add("MI_RBICOMPO_LENGT_N","Length");
                    _componentEntToE2G.Add("MI_ARBICOMP_AREA_C","Area");
                    _componentEntToE2G.Add("MI_RBICOMPO_OPERA_PRESS_N","Operating_Pressure");
                    _componentEntToE2G.Add("MI_RBICOMPO_OPERA_TEMPE_N","Operating_Temperature");
                    _componentEntToE2G.Add("MI_RBICOMPO_MIN_TEMP_N","Minimum_Temperature");
                    _componentEntToE2G.Add("MI_ARBICOMP_MAXIM_TEMPE_N","Maximum_Temperature");
                    _componentEntToE2G.Add("MI_ARBICOMP_STEAM_OUT_F","Steam_Out");
                    _componentEntToE2G.Add("MI_RBICOMPO_HYD_PART_PRES_N","Hydrogen_Partial_Pres");
                    _componentEntToE2G.Add("MI_RBICOMPO_PROCE_FLUID_C","Process_Fluid");
                    _componentEntToE2G.Add("MI_RBICOMPO_PER_LIQ_VOL_N","Percent_Liquid_Volume");
                    _componentEntToE2G.Add("MI_ARBICOMP_CMP_EST_LIQ_MAS_N","Component_Est_Liquid_Mass");
                    _componentEntToE2G.Add("MI_ARBICOMP_EST_LIQ_VOL_N","Est_Liquid_Volume");
                    _componentEntToE2G.Add("MI_ARBICOMP_EST_VAP_VOL_N","Est_Vapor_Volume");
                    _componentEntToE2G.Add("MI_RBICOMPO_EQUIP_TYPE_C","Equipment_Type");
                    _componentEntToE2G.Add("MI_RBICOMPO_ASSET_IDENT_C","Asset_Identifier");
                    _componentEntToE2G.Add("MI_RBICOMPO_INIT_FLU_PHASE_C","Initial_Fluid_Phase");
                    _componentEntToE2G.Add("MI_RBICOMPO_TOXIC_MODEL_C","Toxic_Model");
                }
                return _componentEntToE2G;
            }
        }

        /// <summary>
        /// Forward-only table with two turnaround-date pairs. No reverse table for these
        /// identifiers is built in this class.
        /// </summary>
        public static Hashtable ComponentPlanningFromE2G
        {
            get
            {
                if(_componentPlanningFromE2G==null)
                {
                    _componentPlanningFromE2G=new Hashtable();
                    // The numeric suffix in the short name, _1 or _2, matches the _1 or _2 just
                    // before the final _DT in the identifier, so the two dates stay paired by
                    // index.
                    _componentPlanningFromE2G.Add("Turn_Around_Date_1","MI_API_PLAN_TRN_ARO_DT_1_DT");
                    _componentPlanningFromE2G.Add("Turn_Around_Date_2","MI_API_PLAN_TRN_ARO_DT_2_DT");
                }
                return _componentPlanningFromE2G;
            }
        }
        /// <summary>
        /// Keyed by thinning field identifier and returns the short name. For example,
        /// "MI_RBDEMEEV_DF_N" gives "DF". All 24 pairs mirror ThinningFromE2G exactly, so a round
        /// trip through both tables returns the starting key.
        /// </summary>
        public static Hashtable ThinningToE2G
        {
            get
            {
                if(_thinningToE2G==null)
                {
                    _thinningToE2G=new Hashtable();
                    // Identifiers from two prefixes, MI_RBDEMEEV_ and MI_ARTHIN00_, share this one
                    // table. A caller resolves both kinds through a single lookup without checking
                    // the prefix.
                    _thinningToE2G.Add("MI_RBDEMEEV_DAM_MECH_C","Damage_Type");
                    _thinningToE2G.Add("MI_ARTHIN00_INJ_PNT_FLG_F","Injection_Point_Flag");
                    _thinningToE2G.Add("MI_ARTHIN00_INJ_PNT_INSP_F","Injection_Point_Inspection_Flag");
                    _thinningToE2G.Add("MI_ARTHIN00_DEADL_FLAG_F","Deadleg_Flag");
                    _thinningToE2G.Add("MI_ARTHIN00_DEADL_INSP_F","Deadleg_Inspection");
                    _thinningToE2G.Add("MI_RBDEMEEV_THIN_TYPE_C","Thinning_Type");
                    _thinningToE2G.Add("MI_RBDEMEEV_BM_COR_RT_C","BM_Corrosion_Rate");
                    _thinningToE2G.Add("MI_RBDEMEEV_BM_EST_RT_N","BM_Estimated_Rate");
                    _thinningToE2G.Add("MI_RBDEMEEV_BM_MEASU_RT_N","BM_Measured_Rate");
                    _thinningToE2G.Add("MI_RBDEMEEV_HIGH_EFF_INSP_C","Highest_Effective_Insp");
                    _thinningToE2G.Add("MI_RBDEMEEV_NO_HIGH_EFF_INS_N","No_Highest_Effective_Insp");
                    _thinningToE2G.Add("MI_RBDEMEEV_AGE_N","Age");
                    _thinningToE2G.Add("MI_RBDEMEEV_LIKE_CAT_C","Likelihood_Category");
                    _thinningToE2G.Add("MI_ARTHIN00_ONLIN_MON_C","Online_Monitoring");
                    // The governing mechanism and rate names here resolve to MI_ARTHIN00_
                    // identifiers. The same short names in BaseThinningSupplFromE2G resolve to
                    // different MI_AR_T_SPL_ identifiers, so the table a caller picks decides
                    // which field is written.
                    _thinningToE2G.Add("MI_ARTHIN00_BM_GOV_THIN_MECH_C","BM_Gov_Thin_Mech");
                    _thinningToE2G.Add("MI_ARTHIN00_CM_GOV_THIN_MECH_C","CM_Gov_Thin_Mech");
                    _thinningToE2G.Add("MI_ARTHIN00_BM_GOV_THN_COR_R_C","BM_Gov_Thin_Corr_Rate");
                    _thinningToE2G.Add("MI_ARTHIN00_CM_COR_RT_C","CM_Corrosion_Rate");
                    _thinningToE2G.Add("MI_ARTHIN00_CM_EST_RT_N","CM_Estimated_Rate");
                    _thinningToE2G.Add("MI_ARTHIN00_CM_MEASU_RATE_N","CM_Measured_Rate");
                    _thinningToE2G.Add("MI_ARTHIN00_CM_GOV_THIN_CORR_N","CM_Gov_Thin_Corr_Rate");
                    _thinningToE2G.Add("MI_RBDEMEEV_DF_N","DF");
                    _thinningToE2G.Add("MI_RBDEMEEV_BM_CALC_RT_N","BM_Calculated_Rate");
                    _thinningToE2G.Add("MI_RBDEMEEV_DAM_COM_T","Damage_Comments");
                }
                return _thinningToE2G;
            }
        }

        /// <summary>
        /// Forward partner of ThinningToE2G, with the same 24 pairs turned around. A pair added to
        /// one table and not the other makes that field map in one direction only.
        /// </summary>
        public static Hashtable ThinningFromE2G
        {
            get
            {
                if(_thinningFromE2G==null)
                {
                    _thinningFromE2G=new Hashtable();
                    // The order of Add calls has no effect on lookups; a Hashtable does not keep
                    // insertion order, so code that enumerates this table must not rely on the
                    // order written here.
                    _thinningFromE2G.Add("Damage_Type","MI_RBDEMEEV_DAM_MECH_C");
                    _thinningFromE2G.Add("Injection_Point_Flag","MI_ARTHIN00_INJ_PNT_FLG_F");
                    _thinningFromE2G.Add("Injection_Point_Inspection_Flag","MI_ARTHIN00_INJ_PNT_INSP_F");
                    _thinningFromE2G.Add("Deadleg_Flag","MI_ARTHIN00_DEADL_FLAG_F");
                    _thinningFromE2G.Add("Deadleg_Inspection","MI_ARTHIN00_DEADL_INSP_F");
                    _thinningFromE2G.Add("Thinning_Type","MI_RBDEMEEV_THIN_TYPE_C");
                    _thinningFromE2G.Add("BM_Corrosion_Rate","MI_RBDEMEEV_BM_COR_RT_C");
                    _thinningFromE2G.Add("BM_Estimated_Rate","MI_RBDEMEEV_BM_EST_RT_N");
                    _thinningFromE2G.Add("BM_Measured_Rate","MI_RBDEMEEV_BM_MEASU_RT_N");
                    _thinningFromE2G.Add("Highest_Effective_Insp","MI_RBDEMEEV_HIGH_EFF_INSP_C");
                    _thinningFromE2G.Add("No_Highest_Effective_Insp","MI_RBDEMEEV_NO_HIGH_EFF_INS_N");
                    _thinningFromE2G.Add("Age","MI_RBDEMEEV_AGE_N");
                    _thinningFromE2G.Add("Likelihood_Category","MI_RBDEMEEV_LIKE_CAT_C");
                    _thinningFromE2G.Add("Online_Monitoring","MI_ARTHIN00_ONLIN_MON_C");
                    _thinningFromE2G.Add("BM_Gov_Thin_Mech","MI_ARTHIN00_BM_GOV_THIN_MECH_C");
                    _thinningFromE2G.Add("CM_Gov_Thin_Mech","MI_ARTHIN00_CM_GOV_THIN_MECH_C");
                    _thinningFromE2G.Add("BM_Gov_Thin_Corr_Rate","MI_ARTHIN00_BM_GOV_THN_COR_R_C");
                    _thinningFromE2G.Add("CM_Corrosion_Rate","MI_ARTHIN00_CM_COR_RT_C");
                    _thinningFromE2G.Add("CM_Estimated_Rate","MI_ARTHIN00_CM_EST_RT_N");
                    _thinningFromE2G.Add("CM_Measured_Rate","MI_ARTHIN00_CM_MEASU_RATE_N");
                    _thinningFromE2G.Add("CM_Gov_Thin_Corr_Rate","MI_ARTHIN00_CM_GOV_THIN_CORR_N");
                    _thinningFromE2G.Add("DF","MI_RBDEMEEV_DF_N");
                    _thinningFromE2G.Add("BM_Calculated_Rate","MI_RBDEMEEV_BM_CALC_RT_N");
                    _thinningFromE2G.Add("Damage_Comments","MI_RBDEMEEV_DAM_COM_T");
                }
                return _thinningFromE2G;
            }
        }

        /// <summary>
        /// Base supplemental thinning map, nine pairs keyed by short name. The amine, H2S/H2 and
        /// HCL FromE2G tables copy these pairs before adding their own. Entries changed here after
        /// those copies are built do not reach the copies.
        /// </summary>
        public static Hashtable BaseThinningSupplFromE2G
        {
            get
            {
                if(_baseThinningSupplFromE2G==null)
                {
                    _baseThinningSupplFromE2G=new Hashtable();
                    // The short names in this table must not reappear in any table that copies it;
                    // the copy already holds them, and a second Add of the same key would throw on
                    // first access.
                    _baseThinningSupplFromE2G.Add("Damage_Calculation_Flag","MI_AR_T_SPL_DAMGE_CLCLTN_FLG_L");
                    // This key and the four after it share names with ThinningFromE2G entries but
                    // map to MI_AR_T_SPL_ identifiers. The governing rates and both totals have no
                    // entry in BaseThinningSupplToE2G.
                    _baseThinningSupplFromE2G.Add("BM_Gov_Thin_Mech","MI_AR_T_SPL_BM_GOV_THIN_MECH_C");
                    _baseThinningSupplFromE2G.Add("BM_Gov_Thin_Corr_Rate","MI_AR_T_SPL_BM_GV_THN_CR_RTE_N");
                    _baseThinningSupplFromE2G.Add("CM_Gov_Thin_Mech","MI_AR_T_SPL_CM_GOV_THIN_MECH_C");
                    _baseThinningSupplFromE2G.Add("CM_Gov_Thin_Corr_Rate","MI_AR_T_SPL_CM_GV_THN_CR_RTE_N");
                    _baseThinningSupplFromE2G.Add("Corrosion_Type","MI_AR_T_SPL_CORROSION_TYPE_C");
                    _baseThinningSupplFromE2G.Add("Thinning_Supplemental","MI_AR_T_SPL_THINNNG_SPPLMNTL_C");
                    _baseThinningSupplFromE2G.Add("Total_BM_Corr_Rate","MI_AR_T_SPL_TOTAL_BM_CRR_RTE_N");
                    _baseThinningSupplFromE2G.Add("Total_CM_Corr_Rate","MI_AR_T_SPL_TOTAL_CM_CRR_RTE_N");
                }
                return _baseThinningSupplFromE2G;
            }
        }

        /// <summary>
        /// Reverse base supplemental map with only three pairs: the calculation flag, corrosion
        /// type and the supplemental field itself. Of the nine identifiers in the forward base
        /// table, six return null here.
        /// </summary>
        public static Hashtable BaseThinningSupplToE2G
        {
            get
            {
                if(_baseThinningSupplToE2G==null)
                {
                    _baseThinningSupplToE2G=new Hashtable();
                    // Every pair here mirrors one in BaseThinningSupplFromE2G. The amine and
                    // H2S/H2 ToE2G tables copy all three.
                    _baseThinningSupplToE2G.Add("MI_AR_T_SPL_DAMGE_CLCLTN_FLG_L","Damage_Calculation_Flag");
                    _baseThinningSupplToE2G.Add("MI_AR_T_SPL_CORROSION_TYPE_C","Corrosion_Type");
                    _baseThinningSupplToE2G.Add("MI_AR_T_SPL_THINNNG_SPPLMNTL_C","Thinning_Supplemental");
                }
                return _baseThinningSupplToE2G;
            }
        }

        /// <summary>
        /// The first read builds BaseThinningSupplFromE2G if needed, copies its nine pairs, then
        /// adds eight amine pairs, giving 17 entries. The copy is a separate Hashtable, so the
        /// amine pairs never appear in the base table.
        /// </summary>
        public static Hashtable AmineThinningSupplFromE2G
        {
            get
            {
                if(_amineThinningSupplFromE2G==null)
                {
                    // The Hashtable(IDictionary) constructor copies the base table's entries as
                    // they are at this moment. A caller that edits the base table after this line
                    // has run changes the base table only.
                    _amineThinningSupplFromE2G= new Hashtable(BaseThinningSupplFromE2G);
                    // None of these eight short names may already exist in the base table, or Add
                    // throws ArgumentException during the first read.
                    _amineThinningSupplFromE2G.Add("BM_Amine_Corrosion_Flag","MI_AR_T_SPL_BM_AMNE_CRRN_FLG_L");
                    _amineThinningSupplFromE2G.Add("BM_Amine_Corrosion_Rate","MI_AR_T_SPL_BM_AMNE_CRRN_RTE_N");
                    _amineThinningSupplFromE2G.Add("CM_Amine_Corrosion_Flag","MI_AR_T_SPL_CM_AMNE_CRRN_FLG_L");
                    _amineThinningSupplFromE2G.Add("CM_Amine_Corrosion_Rate","MI_AR_T_SPL_CM_AMNE_CRRN_RTE_N");
                    _amineThinningSupplFromE2G.Add("HSAH_Conc","MI_AR_T_SPL_HSAH_CONC_N");
                    _amineThinningSupplFromE2G.Add("Acid_Gas_Loading","MI_AR_T_SPL_ACID_GAS_LOADING_N");
                    _amineThinningSupplFromE2G.Add("Amine_Type","MI_AR_T_SPL_AMINE_TYPE_C");
                    _amineThinningSupplFromE2G.Add("Amine_Acid_Conc","MI_AR_T_SPL_AMINE_ACID_CONC_N");
                 }
                return _amineThinningSupplFromE2G;
            }
        }
        /// <summary>
        /// Reverse amine map: three base pairs plus six amine pairs, nine in all. The BM and CM
        /// amine corrosion rate identifiers have no reverse entry, so they map only from short name
        /// to identifier.
        /// </summary>
        public static Hashtable AmineThinningSupplToE2G
        {
            get
            {
                if(_amineThinningSupplToE2G==null)
                {
                    // Copying BaseThinningSupplToE2G here builds that base table first if no
                    // caller has read it yet.
                    _amineThinningSupplToE2G=new Hashtable(BaseThinningSupplToE2G);
                    _amineThinningSupplToE2G.Add("MI_AR_T_SPL_BM_AMNE_CRRN_FLG_L","BM_Amine_Corrosion_Flag");
                    _amineThinningSupplToE2G.Add("MI_AR_T_SPL_CM_AMNE_CRRN_FLG_L","CM_Amine_Corrosion_Flag");
                    _amineThinningSupplToE2G.Add("MI_AR_T_SPL_HSAH_CONC_N","HSAH_Conc");
                    _amineThinningSupplToE2G.Add("MI_AR_T_SPL_ACID_GAS_LOADING_N","Acid_Gas_Loading");
                    _amineThinningSupplToE2G.Add("MI_AR_T_SPL_AMINE_TYPE_C","Amine_Type");
                    _amineThinningSupplToE2G.Add("MI_AR_T_SPL_AMINE_ACID_CONC_N","Amine_Acid_Conc");
                 }
                return _amineThinningSupplToE2G;
            }
        }


        /// <summary>
        /// Same copy-then-extend pattern as the amine table: nine base pairs plus six H2S/H2 pairs,
        /// 15 entries after the first read.
        /// </summary>
        public static Hashtable H2sH2ThinningSupplFromE2G
        {
            get
            {
                if(_h2sH2ThinningSupplFromE2G==null)
                {
                    // The base FromE2G pairs copied here are shared by name with the amine and HCL
                    // tables. Each copy is independent, so later edits to one do not reach the
                    // others.
                    _h2sH2ThinningSupplFromE2G= new Hashtable(BaseThinningSupplFromE2G);
                    _h2sH2ThinningSupplFromE2G.Add("BM_H2S_H2_Corrosion_Flag","MI_AR_T_SPL_BM_H2S_H2_CR_FLG_L");
                    _h2sH2ThinningSupplFromE2G.Add("BM_H2S_H2_Corrosion_Rate","MI_AR_T_SPL_BM_H2S_H2_CR_RTE_N");
                    _h2sH2ThinningSupplFromE2G.Add("CM_H2S_H2_Corrosion_Flag","MI_AR_T_SPL_CM_H2S_H2_CR_FLG_L");
                    _h2sH2ThinningSupplFromE2G.Add("CM_H2S_H2_Corrosion_Rate","MI_AR_T_SPL_CM_H2S_H2_CR_RTE_N");
                    _h2sH2ThinningSupplFromE2G.Add("Hydrocarbon_Type","MI_AR_T_SPL_HYDROCARBON_TYPE_C");
                    _h2sH2ThinningSupplFromE2G.Add("H2S_Conc","MI_AR_T_SPL_H2S_CONC_N");
                 }
                return _h2sH2ThinningSupplFromE2G;
            }
        }
        /// <summary>
        /// Reverse H2S/H2 map: three base pairs plus four, seven in all. The BM and CM H2S/H2
        /// corrosion rate identifiers are absent, so looking them up here returns null.
        /// </summary>
        public static Hashtable H2sH2ThinningSupplToE2G
        {
            get
            {
                if(_h2sH2ThinningSupplToE2G==null)
                {
                    // Reading this property forces BaseThinningSupplToE2G to be built; the copy
                    // keeps the base pairs without linking back to the base instance.
                    _h2sH2ThinningSupplToE2G=new Hashtable(BaseThinningSupplToE2G);
                    _h2sH2ThinningSupplToE2G.Add("MI_AR_T_SPL_BM_H2S_H2_CR_FLG_L","BM_H2S_H2_Corrosion_Flag");
                    _h2sH2ThinningSupplToE2G.Add("MI_AR_T_SPL_CM_H2S_H2_CR_FLG_L","CM_H2S_H2_Corrosion_Flag");
                    _h2sH2ThinningSupplToE2G.Add("MI_AR_T_SPL_HYDROCARBON_TYPE_C","Hydrocarbon_Type");
                    _h2sH2ThinningSupplToE2G.Add("MI_AR_T_SPL_H2S_CONC_N","H2S_Conc");
                 }
                return _h2sH2ThinningSupplToE2G;
            }
        }

        /// <summary>
        /// HCL variant of the supplemental forward map: nine base pairs plus eight HCL pairs, 17
        /// entries after the first read.
        /// </summary>
        public static Hashtable HclThinningSupplFromE2G
        {
            get
            {
                if(_hclThinningSupplFromE2G==null)
                {
                    // Like the other variants, the table is built from a snapshot of
                    // BaseThinningSupplFromE2G at first access.
                    _hclThinningSupplFromE2G= new Hashtable(BaseThinningSupplFromE2G);
                    _hclThinningSupplFromE2G.Add("BM_HCL_Corrosion_Flag","MI_AR_T_SPL_BM_HCL_CRRSN_FLG_L");
                    _hclThinningSupplFromE2G.Add("BM_HCL_Corrosion_Rate","MI_AR_T_SPL_BM_HCL_CRRSN_RTE_N");
                    _hclThinningSupplFromE2G.Add("CM_HCL_Corrosion_Flag","MI_AR_T_SPL_CM_HCL_CRRSN_FLG_L");
                    _hclThinningSupplFromE2G.Add("CM_HCL_Corrosion_Rate","MI_AR_T_SPL_CM_HCL_CRRSN_RTE_N");
                    // HCL_pH and HCL_Conc go to separate identifiers, MI_AR_T_SPL_HCL_PH_N and
                    // MI_AR_T_SPL_HCL_CONC_N. The two flags that follow are distinct keys from the
                    // BM and CM HCL corrosion flags above, so all four can sit in the same table.
                    _hclThinningSupplFromE2G.Add("HCL_pH","MI_AR_T_SPL_HCL_PH_N");
                    _hclThinningSupplFromE2G.Add("HCL_Conc","MI_AR_T_SPL_HCL_CONC_N");
                    _hclThinningSupplFromE2G.Add("Oxidant_Flag","MI_AR_T_SPL_OXIDANT_FLAG_L");
                    _hclThinningSupplFromE2G.Add("Pitting_Flag","MI_AR_T_SPL_PITTING_FLAG_L");
                 }
                // Returns the shared instance. Callers that need a private table to change should
                // copy it first, because edits made to the returned table are seen by every later
                // reader.
                return _hclThinningSupplFromE2G;
            }
        }
    }
}
