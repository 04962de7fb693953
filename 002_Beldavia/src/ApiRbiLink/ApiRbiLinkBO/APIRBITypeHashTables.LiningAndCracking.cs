/*
 * Supplies static string-to-string tables that translate field names between E2G-style names such
 * as "Damage_Type" and MI_-prefixed names such as "MI_RBDEMEEV_DAM_MECH_C", one table per
 * direction for each damage kind: lining, generic cracking and its variants, soil/underground and
 * tank-floor thinning supplements, and external CUI. Each property builds its table on first read,
 * keeps it in a static field and returns that same instance on every later read. The variant
 * tables start as a copy of a base table and then add their own entries, so every base entry also
 * appears in each variant. FromE2G tables are keyed by the E2G name and return the MI_ name, and
 * ToE2G tables work the other way round.
 */
using System.Collections;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
    public partial class APIRBITypeHashTables
    {
        /// <summary>
        /// Maps MI_ soil/underground supplement field names to E2G names: the entries copied from
        /// BaseThinningSupplToE2G plus twelve soil, cathodic-protection and coating fields added
        /// here.
        /// </summary>
        public static Hashtable SoilUndergroundThinningSupplementToE2G
        {
            get
            {
                // A null field means this table has not been built yet; after the first read it is
                // never null again, so the block runs once and later reads return the cached
                // instance unchanged.
                if (_soilUndergroundThinningSupplementToE2G == null)
                {
                    // Hashtable(IDictionary) copies the base table's current entries into a new
                    // table with the default comparer, so the Add calls below do not change
                    // BaseThinningSupplToE2G. Reading that property here also builds the base
                    // table if it has not been built yet.
                    _soilUndergroundThinningSupplementToE2G = new Hashtable(BaseThinningSupplToE2G);
                    // Hashtable.Add throws ArgumentException for a key that is already present, so
                    // none of these MI_ names may also be a key copied from the base table, or the
                    // first read of this property fails.
                    _soilUndergroundThinningSupplementToE2G.Add("MI_AR_T_SPL_BM_SOL_CRRSN_FLG_L", "BM_Soil_Corrosion_Flag");
                    _soilUndergroundThinningSupplementToE2G.Add("MI_AR_T_SPL_CM_SOL_CRRSN_FLG_L", "CM_Soil_Corrosion_Flag");
                    _soilUndergroundThinningSupplementToE2G.Add("MI_AR_T_SPL_SL_BSE_CRRSN_RTE_N", "Soil_Base_Corrosion_Rate");
                    _soilUndergroundThinningSupplementToE2G.Add("MI_AR_T_SPL_SOIL_RSSTVTY_FLG_L", "Soil_Resistivity_Flag");
                    _soilUndergroundThinningSupplementToE2G.Add("MI_AR_T_SPL_SOL_RSSTVTY_FCTR_C", "Soil_Resistivity_Factor");
                    _soilUndergroundThinningSupplementToE2G.Add("MI_AR_T_SPL_CATHDC_PRTCT_FLG_L", "Cathodic_Protect_Flag");
                    _soilUndergroundThinningSupplementToE2G.Add("MI_AR_T_SPL_CTHDC_PRTCT_FCTR_N", "Cathodic_Protect_Factor");
                    _soilUndergroundThinningSupplementToE2G.Add("MI_AR_T_SPL_COATING_AGE_FCTR_N", "Coating_Age_Factor");
                    _soilUndergroundThinningSupplementToE2G.Add("MI_AR_T_SPL_COATING_BSE_FCTR_N", "Coating_Base_Factor");
                    _soilUndergroundThinningSupplementToE2G.Add("MI_AR_T_SPL_COATING_FLAG_L", "Coating_Flag");
                    _soilUndergroundThinningSupplementToE2G.Add("MI_AR_T_SPL_COATING_MNT_FCTR_N", "Coating_Maint_Factor");
                    _soilUndergroundThinningSupplementToE2G.Add("MI_AR_T_SPL_COATING_TMP_FCTR_N", "Coating_Temp_Factor");

                }
                // The caller gets the shared instance, not a copy, so an entry a caller adds or
                // removes stays in place for every later reader of this property.
                return _soilUndergroundThinningSupplementToE2G;
            }
        }

        /// <summary>
        /// Maps E2G tank-floor supplement names to MI_ field names, starting from the entries of
        /// BaseThinningSupplFromE2G and adding fifteen more. Keys are the E2G names and must be
        /// unique, but values may repeat.
        /// </summary>
        public static Hashtable TankFloorThinningSupplementalFromE2G
        {
            get
            {
                if (_tankFloorThinningSupplementalFromE2G == null)
                {
                    // The copy keeps the Add calls below from changing BaseThinningSupplFromE2G.
                    // Any key added below that is already in the base table makes Add throw on
                    // first read.
                    _tankFloorThinningSupplementalFromE2G = new Hashtable(BaseThinningSupplFromE2G);
                    _tankFloorThinningSupplementalFromE2G.Add("BM_Tank_Flag", "MI_AR_T_SPL_BM_TANK_FLAG_C");
                    _tankFloorThinningSupplementalFromE2G.Add("BM_Tank_Floor_Corrosion_Rate", "MI_AR_T_SPL_BM_TNK_FLR_C_RTE_N");
                    _tankFloorThinningSupplementalFromE2G.Add("CM_Tank_Floor_Corrosion_Rate", "MI_AR_T_SPL_CM_TNK_FLR_C_RTE_C");
                    _tankFloorThinningSupplementalFromE2G.Add("Tank_Drainage_Adj", "MI_AR_T_SPL_TANK_DRAINGE_ADJ_C");
                    _tankFloorThinningSupplementalFromE2G.Add("Tank_Pad_Adj", "MI_AR_T_SPL_TANK_PAD_ADJ_C");
                    _tankFloorThinningSupplementalFromE2G.Add("Tank_Prod_Base_Rate", "MI_AR_T_SPL_TANK_PRD_BSE_RTE_L");
                    _tankFloorThinningSupplementalFromE2G.Add("Tank_Soil_Base_Rate", "MI_AR_T_SPL_TANK_SOL_BSE_RTE_C");
                    _tankFloorThinningSupplementalFromE2G.Add("Tank_Steam_Coil_Adj", "MI_AR_T_SPL_TANK_STEM_CL_ADJ_L");
                    _tankFloorThinningSupplementalFromE2G.Add("Tank_Bottom_Type_Adj", "MI_AR_T_SPL_TNK_BTTM_TYE_ADJ_C");
                    _tankFloorThinningSupplementalFromE2G.Add("Tank_Cathodic_Protection_Adj", "MI_AR_T_SPL_TNK_CTHC_PRN_ADJ_C");
                    _tankFloorThinningSupplementalFromE2G.Add("Tank_Product_Cond_Flag_Adj", "MI_AR_T_SPL_TNK_PRT_CND_ADJ_C");
                    _tankFloorThinningSupplementalFromE2G.Add("Tank_Soil_Resistivity_Adj", "MI_AR_T_SPL_TNK_SL_RSSTY_ADJ_C");
                    _tankFloorThinningSupplementalFromE2G.Add("Tank_Water_Draw_Off_Adj", "MI_AR_T_SPL_TNK_WTR_DRW_ADJ_L");
                    // Together with the next line, these two keys reuse field names that the table
                    // already has: "MI_AR_T_SPL_TANK_SOL_BSE_RTE_C" is the value for both
                    // Tank_Soil_Base_Rate and Tank_Soil_Base_Corr_Rate. This is allowed because
                    // only keys must be unique.
                    _tankFloorThinningSupplementalFromE2G.Add("Tank_Prod_Base_Corr_Rate", "MI_AR_T_SPL_TANK_PRD_BSE_RTE_N");
                    _tankFloorThinningSupplementalFromE2G.Add("Tank_Soil_Base_Corr_Rate", "MI_AR_T_SPL_TANK_SOL_BSE_RTE_C");
                }
                return _tankFloorThinningSupplementalFromE2G;
            }
        }

        /// <summary>
        /// Maps MI_ tank-floor field names back to E2G names. It is not an exact mirror of
        /// TankFloorThinningSupplementalFromE2G: it has twelve added entries against fifteen, and
        /// some names appear in only one of the two tables.
        /// </summary>
        public static Hashtable TankFloorThinningSupplementToE2G
        {
            get
            {
                if (_tankFloorThinningSupplementToE2G == null)
                {
                    // Starts from a copy of BaseThinningSupplToE2G, so every base key lookup also
                    // works here, and a key below that duplicates a base key makes Add throw on
                    // first read.
                    _tankFloorThinningSupplementToE2G = new Hashtable(BaseThinningSupplToE2G);
                    _tankFloorThinningSupplementToE2G.Add("MI_AR_T_SPL_BM_TANK_FLAG_C", "BM_Tank_Flag");
                    _tankFloorThinningSupplementToE2G.Add("MI_AR_T_SPL_TANK_DRAINGE_ADJ_C", "Tank_Drainage_Adj");
                    _tankFloorThinningSupplementToE2G.Add("MI_AR_T_SPL_TANK_PAD_ADJ_C", "Tank_Pad_Adj");
                    _tankFloorThinningSupplementToE2G.Add("MI_AR_T_SPL_TANK_PRD_BSE_RTE_L", "Tank_Prod_Base_Rate");
                    // The reverse lookup of "MI_AR_T_SPL_TANK_SOL_BSE_RTE_C" gives only
                    // Tank_Soil_Base_Rate, even though two E2G names map to this field in the From
                    // table.
                    _tankFloorThinningSupplementToE2G.Add("MI_AR_T_SPL_TANK_SOL_BSE_RTE_C", "Tank_Soil_Base_Rate");
                    _tankFloorThinningSupplementToE2G.Add("MI_AR_T_SPL_TANK_STEM_CL_ADJ_L", "Tank_Steam_Coil_Adj");
                    _tankFloorThinningSupplementToE2G.Add("MI_AR_T_SPL_TNK_BTTM_TYE_ADJ_C", "Tank_Bottom_Type_Adj");
                    _tankFloorThinningSupplementToE2G.Add("MI_AR_T_SPL_TNK_CTHC_PRN_ADJ_C", "Tank_Cathodic_Protection_Adj");
                    // This key and the next one are different MI_ names that translate to two
                    // different E2G names, Tank_Product_Con_Flag_Adj and
                    // Tank_Product_Cond_Flag_Adj. Only the second of these appears in
                    // TankFloorThinningSupplementalFromE2G.
                    _tankFloorThinningSupplementToE2G.Add("MI_AR_T_SPL_TNK_PRT_CN_F_ADJ_C", "Tank_Product_Con_Flag_Adj");
                    _tankFloorThinningSupplementToE2G.Add("MI_AR_T_SPL_TNK_PRT_CND_ADJ_C", "Tank_Product_Cond_Flag_Adj");
                    _tankFloorThinningSupplementToE2G.Add("MI_AR_T_SPL_TNK_SL_RSSTY_ADJ_C", "Tank_Soil_Resistivity_Adj");
                    _tankFloorThinningSupplementToE2G.Add("MI_AR_T_SPL_TNK_WTR_DRW_ADJ_L", "Tank_Water_Draw_Off_Adj");
                }
                return _tankFloorThinningSupplementToE2G;
            }
        }

        /// <summary>
        /// Maps E2G lining names to MI_ field names. It is built from an empty table, not from a
        /// base table, so it has only the nine entries added below.
        /// </summary>
        public static Hashtable EquipmentLiningFromE2G
        {
            get
            {
                if (_equipmentLiningFromE2G == null)
                {
                    // An empty Hashtable uses the default comparer, so string keys match by exact,
                    // case-sensitive equality, and a missing key read through the indexer gives
                    // null rather than an exception.
                    _equipmentLiningFromE2G = new Hashtable();
                    _equipmentLiningFromE2G.Add("Damage_Type", "MI_RBDEMEEV_DAM_MECH_C");
                    _equipmentLiningFromE2G.Add("Liner_Type", "MI_ARTHIN00_LINER_TP_C");
                    _equipmentLiningFromE2G.Add("Liner_Condition", "MI_ARTHIN00_LINER_COND_C");
                    _equipmentLiningFromE2G.Add("Lining_Installation_Date", "MI_ARTHIN00_LIN_INST_DT_D");
                    _equipmentLiningFromE2G.Add("Time_Since_Last_Inspection", "MI_ARTHIN00_TIME_SINCE_LAST_N");
                    _equipmentLiningFromE2G.Add("Online_Monitoring_Flag", "MI_ARTHIN00_ONLIN_MONIT_FLAG_F");
                    _equipmentLiningFromE2G.Add("Damage_Comments", "MI_RBDEMEEV_DAM_COM_T");
                    // Likelihood_Category and DF are added only in this direction:
                    // EquipmentLiningToE2G has no entry for "MI_RBDEMEEV_LIKE_CAT_C" or
                    // "MI_RBDEMEEV_DF_N", so looking up either name there gives null.
                    _equipmentLiningFromE2G.Add("Likelihood_Category", "MI_RBDEMEEV_LIKE_CAT_C");
                    _equipmentLiningFromE2G.Add("DF", "MI_RBDEMEEV_DF_N");
                }
                return _equipmentLiningFromE2G;
            }
        }

        /// <summary>
        /// Maps MI_ lining field names back to E2G names, with the seven entries below. The two
        /// keys left out, listed above, read as null.
        /// </summary>
        public static Hashtable EquipmentLiningToE2G
        {
            get
            {
                if (_equipmentLiningToE2G == null)
                {
                    _equipmentLiningToE2G = new Hashtable();
                    _equipmentLiningToE2G.Add("MI_RBDEMEEV_DAM_MECH_C", "Damage_Type");
                    _equipmentLiningToE2G.Add("MI_ARTHIN00_LINER_TP_C", "Liner_Type");
                    _equipmentLiningToE2G.Add("MI_ARTHIN00_LINER_COND_C", "Liner_Condition");
                    _equipmentLiningToE2G.Add("MI_ARTHIN00_LIN_INST_DT_D", "Lining_Installation_Date");
                    _equipmentLiningToE2G.Add("MI_ARTHIN00_TIME_SINCE_LAST_N", "Time_Since_Last_Inspection");
                    _equipmentLiningToE2G.Add("MI_ARTHIN00_ONLIN_MONIT_FLAG_F", "Online_Monitoring_Flag");
                    _equipmentLiningToE2G.Add("MI_RBDEMEEV_DAM_COM_T", "Damage_Comments");
                }
                return _equipmentLiningToE2G;
            }
        }

        /// <summary>
        /// Base cracking table from E2G names to MI_ names, with twelve entries. Every
        /// *CrackingFromE2G and HicSohic/Hsc/Ssc/Polythonic From table below copies it, so a change
        /// here reaches all of them that have not been built yet.
        /// </summary>
        public static Hashtable CrackingFromE2g
        {
            get
            {
                // Each variant getter below reads CrackingFromE2g before copying it, so this table
                // is always built first, whichever property a caller reads first.
                if (_crackingFromE2G == null)
                {
                    _crackingFromE2G = new Hashtable();
                    _crackingFromE2G.Add("Damage_Type", "MI_RBDEMEEV_DAM_MECH_C");
                    _crackingFromE2G.Add("Damage_Calculation_Flag", "MI_RBDEMEEV_DAM_CALC_FLG_F");
                    _crackingFromE2G.Add("Estimated", "MI_RBDEMEEV_ESTIM_C");
                    _crackingFromE2G.Add("Detected", "MI_ARCRACKI_DETEC_C");
                    _crackingFromE2G.Add("Calculated_Susceptibility", "MI_ARCRACKI_CALC_SUS_C");
                    _crackingFromE2G.Add("Age", "MI_RBDEMEEV_AGE_N");
                    _crackingFromE2G.Add("Likelihood_Category", "MI_RBDEMEEV_LIKE_CAT_C");
                    _crackingFromE2G.Add("Susceptibility", "MI_ARCRACKI_SUSCE_C");
                    _crackingFromE2G.Add("Highest_Effective_Insp", "MI_RBDEMEEV_HIGH_EFF_INSP_C");
                    _crackingFromE2G.Add("No_Highest_Effective_Insp", "MI_RBDEMEEV_NO_HIGH_EFF_INS_N");
                    _crackingFromE2G.Add("DF", "MI_RBDEMEEV_DF_N");
                    _crackingFromE2G.Add("Damage_Comments", "MI_RBDEMEEV_DAM_COM_T");
                }
                return _crackingFromE2G;
            }
        }

        /// <summary>
        /// Base cracking table from MI_ names to E2G names. It has the same twelve pairs as
        /// CrackingFromE2g, reversed, and it is the starting point for every cracking ToE2G variant
        /// below.
        /// </summary>
        public static Hashtable CrackingToE2g
        {
            get
            {
                if (_crackingToE2G == null)
                {
                    _crackingToE2G = new Hashtable();
                    _crackingToE2G.Add("MI_RBDEMEEV_DAM_MECH_C", "Damage_Type");
                    _crackingToE2G.Add("MI_RBDEMEEV_DAM_CALC_FLG_F", "Damage_Calculation_Flag");
                    _crackingToE2G.Add("MI_RBDEMEEV_ESTIM_C", "Estimated");
                    _crackingToE2G.Add("MI_ARCRACKI_DETEC_C", "Detected");
                    _crackingToE2G.Add("MI_ARCRACKI_CALC_SUS_C", "Calculated_Susceptibility");
                    _crackingToE2G.Add("MI_RBDEMEEV_AGE_N", "Age");
                    _crackingToE2G.Add("MI_RBDEMEEV_LIKE_CAT_C", "Likelihood_Category");
                    _crackingToE2G.Add("MI_ARCRACKI_SUSCE_C", "Susceptibility");
                    _crackingToE2G.Add("MI_RBDEMEEV_HIGH_EFF_INSP_C", "Highest_Effective_Insp");
                    _crackingToE2G.Add("MI_RBDEMEEV_NO_HIGH_EFF_INS_N", "No_Highest_Effective_Insp");
                    _crackingToE2G.Add("MI_RBDEMEEV_DF_N", "DF");
                    _crackingToE2G.Add("MI_RBDEMEEV_DAM_COM_T", "Damage_Comments");
                }
                return _crackingToE2G;
            }
        }

        /// <summary>
        /// Amine cracking From table: the 12 base cracking entries plus 2 of its own, so 14 in all
        /// once built.
        /// </summary>
        public static Hashtable AmineCrackingFromE2G
        {
            get
            {
                if (_amineCrackingFromE2G == null)
                {
                    // The copy is taken when this property is first read. Entries a caller later
                    // adds to the shared CrackingFromE2g instance do not reach this table; entries
                    // added before that first read are copied in.
                    _amineCrackingFromE2G = new Hashtable(CrackingFromE2g);
                    _amineCrackingFromE2G.Add("Amine_Crack_Type", "MI_ARCRACKI_AMINE_CRACK_TP_C");
                    _amineCrackingFromE2G.Add("Solution_Type", "MI_ARCRACKI_SOLUT_TYPE_C");
                }
                return _amineCrackingFromE2G;
            }
        }

        /// <summary>
        /// Reverse of AmineCrackingFromE2G: the base CrackingToE2g entries plus the two amine
        /// fields, 14 entries in all.
        /// </summary>
        public static Hashtable AmineCrackingToE2G
        {
            get
            {
                if (_amineCrackingToE2G == null)
                {
                    _amineCrackingToE2G = new Hashtable(CrackingToE2g);
                    _amineCrackingToE2G.Add("MI_ARCRACKI_AMINE_CRACK_TP_C", "Amine_Crack_Type");
                    _amineCrackingToE2G.Add("MI_ARCRACKI_SOLUT_TYPE_C", "Solution_Type");
                }
                return _amineCrackingToE2G;
            }
        }

        /// <summary>
        /// Carbonate cracking From table: 12 base entries plus 5, so 17. Water, pH, CO3, H2S and
        /// NaOH concentration are added here.
        /// </summary>
        public static Hashtable CarbonateCrackingFromE2G
        {
            get
            {
                if (_carbonateCrackingFromE2G == null)
                {
                    _carbonateCrackingFromE2G = new Hashtable(CrackingFromE2g);
                    // "Water" and "MI_RBDEMEEV_WATER_F" are also added by the HIC/SOHIC H2S and
                    // SSC H2S tables. Each table is a separate copy, so these adds do not clash
                    // with one another.
                    _carbonateCrackingFromE2G.Add("Water", "MI_RBDEMEEV_WATER_F");
                    _carbonateCrackingFromE2G.Add("pH", "MI_RBDEMEEV_PH_C");
                    _carbonateCrackingFromE2G.Add("CO3_Concentration", "MI_ARCRACKI_CO3_CONC_C");
                    _carbonateCrackingFromE2G.Add("H2S", "MI_ARCRACKI_H2S_F");
                    _carbonateCrackingFromE2G.Add("NaOH_Conc", "MI_ARCRACKI_NAOH_CONC_C");
                }
                return _carbonateCrackingFromE2G;
            }
        }

        /// <summary>
        /// Reverse of CarbonateCrackingFromE2G, 17 entries. The key "MI_ARCRACKI_NAOH_CONC_C" is
        /// also used by CausticCrackingToE2G, and it returns the same E2G name there.
        /// </summary>
        public static Hashtable CarbonateCrackingToE2G
        {
            get
            {
                if (_carbonateCrackingToE2G == null)
                {
                    _carbonateCrackingToE2G = new Hashtable(CrackingToE2g);
                    _carbonateCrackingToE2G.Add("MI_RBDEMEEV_WATER_F", "Water");
                    _carbonateCrackingToE2G.Add("MI_RBDEMEEV_PH_C", "pH");
                    _carbonateCrackingToE2G.Add("MI_ARCRACKI_CO3_CONC_C", "CO3_Concentration");
                    _carbonateCrackingToE2G.Add("MI_ARCRACKI_H2S_F", "H2S");
                    _carbonateCrackingToE2G.Add("MI_ARCRACKI_NAOH_CONC_C", "NaOH_Conc");
                }
                return _carbonateCrackingToE2G;
            }
        }

        /// <summary>
        /// Caustic cracking From table: the base cracking entries plus NaOH_Conc, so 13 entries in
        /// all.
        /// </summary>
        public static Hashtable CausticCrackingFromE2G
        {
            get
            {
                if (_causticCrackingFromE2G == null)
                {
                    _causticCrackingFromE2G = new Hashtable(CrackingFromE2g);
                    _causticCrackingFromE2G.Add("NaOH_Conc", "MI_ARCRACKI_NAOH_CONC_C");
                }
                return _causticCrackingFromE2G;
            }
        }

        /// <summary>
        /// Reverse of CausticCrackingFromE2G, 13 entries.
        /// </summary>
        public static Hashtable CausticCrackingToE2G
        {
            get
            {
                if (_causticCrackingToE2G == null)
                {
                    _causticCrackingToE2G = new Hashtable(CrackingToE2g);
                    _causticCrackingToE2G.Add("MI_ARCRACKI_NAOH_CONC_C", "NaOH_Conc");
                }
                return _causticCrackingToE2G;
            }
        }

        /// <summary>
        /// Chloride cracking From table: 12 base entries plus the chloride pH and concentration
        /// fields, so 14.
        /// </summary>
        public static Hashtable ChlorideCrackingFromE2g
        {
            get
            {
                if (_chlorideCrackingFromE2G == null)
                {
                    _chlorideCrackingFromE2G = new Hashtable(CrackingFromE2g);
                    _chlorideCrackingFromE2G.Add("pH_Water_Cl", "MI_ARCRACKI_PH_WATER_CL_C");
                    _chlorideCrackingFromE2G.Add("Cl_Concentration", "MI_ARCRACKI_CL_CONC_C");
                }
                return _chlorideCrackingFromE2G;
            }
        }

        /// <summary>
        /// Reverse of ChlorideCrackingFromE2g, 14 entries.
        /// </summary>
        public static Hashtable ChlorideCrackingToE2g
        {
            get
            {
                if (_chlorideCrackingToE2G == null)
                {
                    _chlorideCrackingToE2G = new Hashtable(CrackingToE2g);
                    _chlorideCrackingToE2G.Add("MI_ARCRACKI_PH_WATER_CL_C", "pH_Water_Cl");
                    _chlorideCrackingToE2G.Add("MI_ARCRACKI_CL_CONC_C", "Cl_Concentration");
                }
                return _chlorideCrackingToE2G;
            }
        }

        /// <summary>
        /// HIC/SOHIC H2S From table: 12 base entries plus 5, so 17. Four of the five added names
        /// are also in SscH2SFromE2G, and Sulfur_Content is also in HicSohicHFFromE2g.
        /// </summary>
        public static Hashtable HicSohicH2SCrackingFromE2G
        {
            get
            {
                if (_hicSohicH2SCrackingFromE2G == null)
                {
                    _hicSohicH2SCrackingFromE2G = new Hashtable(CrackingFromE2g);
                    _hicSohicH2SCrackingFromE2G.Add("Water", "MI_RBDEMEEV_WATER_F");
                    _hicSohicH2SCrackingFromE2G.Add("H2S_Content", "MI_RBDEMEEV_H2S_CON_C");
                    _hicSohicH2SCrackingFromE2G.Add("pH_Water", "MI_ARCRACKI_PH_WATER_C");
                    _hicSohicH2SCrackingFromE2G.Add("Cyanides", "MI_RBDEMEEV_CYANI_F");
                    _hicSohicH2SCrackingFromE2G.Add("Sulfur_Content", "MI_ARCRACKI_SULFU_CONT_C");
                }
                return _hicSohicH2SCrackingFromE2G;
            }
        }

        /// <summary>
        /// Reverse of HicSohicH2SCrackingFromE2G, 17 entries. Each added MI_ key must stay out of
        /// CrackingToE2g, or the Add here throws on first read.
        /// </summary>
        public static Hashtable HicSohicH2SCrackingToE2G
        {
            get
            {
                if (_hicSohicH2SCrackingToE2G == null)
                {
                    _hicSohicH2SCrackingToE2G = new Hashtable(CrackingToE2g);
                    _hicSohicH2SCrackingToE2G.Add("MI_RBDEMEEV_WATER_F", "Water");
                    _hicSohicH2SCrackingToE2G.Add("MI_RBDEMEEV_H2S_CON_C", "H2S_Content");
                    _hicSohicH2SCrackingToE2G.Add("MI_ARCRACKI_PH_WATER_C", "pH_Water");
                    _hicSohicH2SCrackingToE2G.Add("MI_RBDEMEEV_CYANI_F", "Cyanides");
                    _hicSohicH2SCrackingToE2G.Add("MI_ARCRACKI_SULFU_CONT_C", "Sulfur_Content");
                }
                return _hicSohicH2SCrackingToE2G;
            }
        }

        /// <summary>
        /// HIC/SOHIC HF From table: the base cracking entries plus Sulfur_Content, so 13.
        /// </summary>
        public static Hashtable HicSohicHFFromE2g
        {
            get
            {
                if (_hicSohicHFFromE2G == null)
                {
                    _hicSohicHFFromE2G = new Hashtable(CrackingFromE2g);
                    _hicSohicHFFromE2G.Add("Sulfur_Content", "MI_ARCRACKI_SULFU_CONT_C");
                }
                return _hicSohicHFFromE2G;
            }
        }

        /// <summary>
        /// Reverse of HicSohicHFFromE2g, 13 entries.
        /// </summary>
        public static Hashtable HicSohicHFToE2g
        {
            get
            {
                if (_hicSohicHFToE2G == null)
                {
                    _hicSohicHFToE2G = new Hashtable(CrackingToE2g);
                    _hicSohicHFToE2G.Add("MI_ARCRACKI_SULFU_CONT_C", "Sulfur_Content");
                }
                return _hicSohicHFToE2G;
            }
        }

        /// <summary>
        /// From table holding the base cracking entries plus BRNH, 13 in all. BRNH is also added by
        /// SscH2SFromE2G with the same MI_ name.
        /// </summary>
        public static Hashtable HscHFromE2G
        {
            get
            {
                if (_hscHFromE2G == null)
                {
                    _hscHFromE2G = new Hashtable(CrackingFromE2g);
                    _hscHFromE2G.Add("BRNH", "MI_ARCRACKI_BRNH_C");
                }
                return _hscHFromE2G;
            }
        }

        /// <summary>
        /// Reverse of HscHFromE2G, 13 entries.
        /// </summary>
        public static Hashtable HscHToE2G
        {
            get
            {
                if (_hscHToE2G == null)
                {
                    _hscHToE2G = new Hashtable(CrackingToE2g);
                    _hscHToE2G.Add("MI_ARCRACKI_BRNH_C", "BRNH");
                }
                return _hscHToE2G;
            }
        }

        /// <summary>
        /// Polythonic acid From table: 12 base entries plus 4 of its own for system status,
        /// protection, thermal history and shutdown conditions, so 16.
        /// </summary>
        public static Hashtable PolythonicAcidFromE2G
        {
            get
            {
                if (_polythonicAcidFromE2G == null)
                {
                    _polythonicAcidFromE2G = new Hashtable(CrackingFromE2g);
                    _polythonicAcidFromE2G.Add("System_Status", "MI_ARCRACKI_SYS_STAT_C");
                    _polythonicAcidFromE2G.Add("NACE_Protection", "MI_ARCRACKI_NACE_PROT_F");
                    _polythonicAcidFromE2G.Add("Thermal_History", "MI_ARCRACKI_THERM_HIST_C");
                    _polythonicAcidFromE2G.Add("Sulfides_Moisture_Oxygen_During_Shutdown", "MI_ARCRACKI_SUL_MST_OX_DR_SD_F");
                }
                return _polythonicAcidFromE2G;
            }
        }

        /// <summary>
        /// Reverse of PolythonicAcidFromE2G, 16 entries.
        /// </summary>
        public static Hashtable PolythonicAcidToE2G
        {
            get
            {
                if (_polythonicAcidToE2G == null)
                {
                    _polythonicAcidToE2G = new Hashtable(CrackingToE2g);
                    _polythonicAcidToE2G.Add("MI_ARCRACKI_SYS_STAT_C", "System_Status");
                    _polythonicAcidToE2G.Add("MI_ARCRACKI_NACE_PROT_F", "NACE_Protection");
                    _polythonicAcidToE2G.Add("MI_ARCRACKI_THERM_HIST_C", "Thermal_History");
                    _polythonicAcidToE2G.Add("MI_ARCRACKI_SUL_MST_OX_DR_SD_F", "Sulfides_Moisture_Oxygen_During_Shutdown");
                }
                return _polythonicAcidToE2G;
            }
        }

        /// <summary>
        /// SSC H2S From table: 12 base entries plus 5, so 17. It shares Water, H2S_Content,
        /// pH_Water and Cyanides with the HIC/SOHIC H2S table, and BRNH with HscHFromE2G.
        /// </summary>
        public static Hashtable SscH2SFromE2G
        {
            get
            {
                if (_sscH2SFromE2G == null)
                {
                    _sscH2SFromE2G = new Hashtable(CrackingFromE2g);
                    _sscH2SFromE2G.Add("Water", "MI_RBDEMEEV_WATER_F");
                    _sscH2SFromE2G.Add("H2S_Content", "MI_RBDEMEEV_H2S_CON_C");
                    _sscH2SFromE2G.Add("pH_Water", "MI_ARCRACKI_PH_WATER_C");
                    _sscH2SFromE2G.Add("Cyanides", "MI_RBDEMEEV_CYANI_F");
                    _sscH2SFromE2G.Add("BRNH", "MI_ARCRACKI_BRNH_C");
                }
                return _sscH2SFromE2G;
            }
        }

        /// <summary>
        /// Reverse of SscH2SFromE2G, 17 entries.
        /// </summary>
        public static Hashtable SscH2SToE2G
        {
            get
            {
                if (_sscH2SToE2G == null)
                {
                    _sscH2SToE2G = new Hashtable(CrackingToE2g);
                    _sscH2SToE2G.Add("MI_RBDEMEEV_WATER_F", "Water");
                    _sscH2SToE2G.Add("MI_RBDEMEEV_H2S_CON_C", "H2S_Content");
                    _sscH2SToE2G.Add("MI_ARCRACKI_PH_WATER_C", "pH_Water");
                    _sscH2SToE2G.Add("MI_RBDEMEEV_CYANI_F", "Cyanides");
                    _sscH2SToE2G.Add("MI_ARCRACKI_BRNH_C", "BRNH");
                }
                return _sscH2SToE2G;
            }
        }

        /// <summary>
        /// Holds exactly the 12 base cracking entries. It is still a separate copy, so changes to
        /// this table do not reach CrackingFromE2g, and later changes to CrackingFromE2g do not
        /// reach it.
        /// </summary>
        public static Hashtable OtherCrackingFromE2G
        {
            get
            {
                if (_otherCrackingFromE2G == null)
                {_otherCrackingFromE2G = new Hashtable(CrackingFromE2g);
                }
                return _otherCrackingFromE2G;
            }
        }

        /// <summary>
        /// A separate copy of CrackingToE2g with no added entries, 12 in all, cached apart from the
        /// base table in the same way as OtherCrackingFromE2G.
        /// </summary>
        public static Hashtable OtherCrackingToE2G
        {
            get
            {
                if (_otherCrackingToE2G == null)
                { 
                    _otherCrackingToE2G = new Hashtable(CrackingToE2g);
                }
                return _otherCrackingToE2G;
            }
        }

        /// <summary>
        /// Maps MI_ names to E2G names for the austenitic stainless steel CUI case, 17 entries in
        /// all. It mixes MI_RBDEMEEV_ names with MI_AREXTDAM_ names and is built from an empty
        /// table, not from the cracking base.
        /// </summary>
        public static Hashtable CuiAusteniticStainlessSteelsToE2G
        {
            get
            {
                if (_cuiAusteniticStainlessSteelsToE2G == null)
                {
                    // Built from scratch, so it shares some names with CrackingToE2g (Damage_Type,
                    // Estimated, Age, DF and others) without copying them, and a change to the
                    // cracking base does not affect it.
                    _cuiAusteniticStainlessSteelsToE2G = new Hashtable();
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_DAM_MECH_C", "Damage_Type");
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_AREXTDAM_COAT_INST_DT_D", "Coating_Installation_Date");
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_COMPL_C", "Complexity");
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_INSUL_CON_C", "Insulation_Condition");
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_COAT_QUAL_C", "Coating_Quality");
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_ESTIM_C", "Estimated");
                    // Detected, Calculated_Susceptibility and Susceptibility come from
                    // MI_AREXTDAM_ fields here, while the cracking tables take them from
                    // MI_ARCRACKI_ fields. The E2G name is the same, but the source field is
                    // different.
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_AREXTDAM_DETEC_C", "Detected");
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_AREXTDAM_CALCU_SUSCE_C", "Calculated_Susceptibility");
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_EXT_ENVIR_C", "External_Environment");
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_HIGH_EFF_INSP_C", "Highest_Effective_Insp");
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_NO_HIGH_EFF_INS_N", "No_Highest_Effective_Insp");
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_AGE_N", "Age");
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_LIKE_CAT_C", "Likelihood_Category");
                    // The MI_ key names a chloride-free field, but it maps to the E2G name
                    // Chloride_In_Insulation. The translation copies the name only; it does not
                    // change or invert any value.
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_AREXTDAM_CHLOR_FRE_INS_F", "Chloride_In_Insulation");
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_AREXTDAM_SUSCE_C", "Susceptibility");
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_DF_N", "DF");
                    _cuiAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_DAM_COM_T", "Damage_Comments");
                }
                return _cuiAusteniticStainlessSteelsToE2G;
            }
        }
    }
}
