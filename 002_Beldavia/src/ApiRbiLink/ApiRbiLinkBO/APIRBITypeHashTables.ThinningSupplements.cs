/*
 * Builds static lookup tables on first use and caches them, each translating thinning-supplement
 * field names for one damage mechanism. A FromE2G table maps a plain name such as "CO2_pH" to a
 * MI_AR_T_SPL_ key, and a ToE2G table maps such keys back to plain names. On its first call, each
 * getter copies the matching base table into a new Hashtable, adds its own pairs, stores the
 * result in a static field and returns it. Later calls return that same instance. Because the copy
 * is taken only once, a change made to a base table after that first call never reaches the
 * mechanism table.
 */
namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
    using System.Collections;

    public partial class APIRBITypeHashTables
    {
        /// <summary>
        /// Maps MI_AR_T_SPL_ keys to E2G names for HCl thinning. It holds the base ToE2G entries
        /// plus six HCl pairs. For example, HclThinningSupplToE2G["MI_AR_T_SPL_HCL_PH_N"] yields
        /// "HCL_pH". A key found neither here nor in the base table yields null, because the
        /// Hashtable indexer returns null for a missing key. Lookups use the default comparer, so
        /// key case must match exactly.
        /// </summary>
        public static Hashtable HclThinningSupplToE2G
        {
            get
            {
                // A null field means the table has not been built yet. After the first build the
                // field stays set, so the copy and the Adds below run only on the first call.
                if (APIRBITypeHashTables._hclThinningSupplToE2G == null)
                {
                    // Copying the base into a new Hashtable keeps the HCl pairs out of the shared
                    // base table, and the copy has to exist before the Adds. Hashtable.Add throws
                    // ArgumentException for a key that is already present, so no key added here
                    // may also be in BaseThinningSupplToE2G.
                    APIRBITypeHashTables._hclThinningSupplToE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplToE2G);
                    APIRBITypeHashTables._hclThinningSupplToE2G.Add("MI_AR_T_SPL_BM_HCL_CRRSN_FLG_L", "BM_HCL_Corrosion_Flag");
                    APIRBITypeHashTables._hclThinningSupplToE2G.Add("MI_AR_T_SPL_CM_HCL_CRRSN_FLG_L", "CM_HCL_Corrosion_Flag");
                    APIRBITypeHashTables._hclThinningSupplToE2G.Add("MI_AR_T_SPL_HCL_PH_N", "HCL_pH");
                    APIRBITypeHashTables._hclThinningSupplToE2G.Add("MI_AR_T_SPL_HCL_CONC_N", "HCL_Conc");
                    APIRBITypeHashTables._hclThinningSupplToE2G.Add("MI_AR_T_SPL_OXIDANT_FLAG_L", "Oxidant_Flag");
                    APIRBITypeHashTables._hclThinningSupplToE2G.Add("MI_AR_T_SPL_PITTING_FLAG_L", "Pitting_Flag");
                }
                // Returns the cached instance itself rather than a copy. Every caller shares it,
                // and an entry a caller adds or removes stays for all later callers.
                return APIRBITypeHashTables._hclThinningSupplToE2G;
            }
        }

        /// <summary>
        /// Maps E2G names to MI_AR_T_SPL_ keys for HF thinning. It holds the base FromE2G entries
        /// plus seven HF pairs, including the BM and CM corrosion rates. For example,
        /// "BM_HF_Corrosion_Rate" yields "MI_AR_T_SPL_BM_HF_CORRSN_RTE_N", and a name found in
        /// neither list yields null.
        /// </summary>
        public static Hashtable HfThinningSupplFromE2G
        {
            get
            {
                if (APIRBITypeHashTables._hfThinningSupplFromE2G == null)
                {
                    // The keys of this table are E2G names, so the keys added below must not
                    // already be among the base FromE2G keys, or Add throws on the first call.
                    APIRBITypeHashTables._hfThinningSupplFromE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplFromE2G);
                    APIRBITypeHashTables._hfThinningSupplFromE2G.Add("BM_HF_Corrosion_Flag", "MI_AR_T_SPL_BM_HF_CORRSN_FLG_L");
                    APIRBITypeHashTables._hfThinningSupplFromE2G.Add("BM_HF_Corrosion_Rate", "MI_AR_T_SPL_BM_HF_CORRSN_RTE_N");
                    APIRBITypeHashTables._hfThinningSupplFromE2G.Add("CM_HF_Corrosion_Flag", "MI_AR_T_SPL_CM_HF_CORRSN_FLG_L");
                    APIRBITypeHashTables._hfThinningSupplFromE2G.Add("CM_HF_Corrosion_Rate", "MI_AR_T_SPL_CM_HF_CORRSN_RTE_N");
                    APIRBITypeHashTables._hfThinningSupplFromE2G.Add("HF_Acid_Conc", "MI_AR_T_SPL_HF_ACID_CONC_N");
                    APIRBITypeHashTables._hfThinningSupplFromE2G.Add("Residual_Stress", "MI_AR_T_SPL_RESIDUAL_STRESS_L");
                    APIRBITypeHashTables._hfThinningSupplFromE2G.Add("Aeration", "MI_AR_T_SPL_AERATION_L");
                }
                return APIRBITypeHashTables._hfThinningSupplFromE2G;
            }
        }

        /// <summary>
        /// Maps MI_AR_T_SPL_ keys to E2G names for HF thinning with five added pairs: the two
        /// flags, acid concentration, residual stress and aeration. The two rate keys from
        /// HfThinningSupplFromE2G are not added here. So
        /// HfThinningSupplToE2G["MI_AR_T_SPL_BM_HF_CORRSN_RTE_N"] gives a name only if the base
        /// ToE2G table holds that key, and otherwise gives null. The From and To tables are not
        /// exact inverses.
        /// </summary>
        public static Hashtable HfThinningSupplToE2G
        {
            get
            {
                if (APIRBITypeHashTables._hfThinningSupplToE2G == null)
                {
                    // Copies the ToE2G base, not the FromE2G base, because this table is keyed by
                    // MI_AR_T_SPL_ names. Using the other base would mix the two key directions in
                    // one table.
                    APIRBITypeHashTables._hfThinningSupplToE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplToE2G);
                    APIRBITypeHashTables._hfThinningSupplToE2G.Add("MI_AR_T_SPL_BM_HF_CORRSN_FLG_L", "BM_HF_Corrosion_Flag");
                    APIRBITypeHashTables._hfThinningSupplToE2G.Add("MI_AR_T_SPL_CM_HF_CORRSN_FLG_L", "CM_HF_Corrosion_Flag");
                    APIRBITypeHashTables._hfThinningSupplToE2G.Add("MI_AR_T_SPL_HF_ACID_CONC_N", "HF_Acid_Conc");
                    APIRBITypeHashTables._hfThinningSupplToE2G.Add("MI_AR_T_SPL_RESIDUAL_STRESS_L", "Residual_Stress");
                    APIRBITypeHashTables._hfThinningSupplToE2G.Add("MI_AR_T_SPL_AERATION_L", "Aeration");
                }
                return APIRBITypeHashTables._hfThinningSupplToE2G;
            }
        }

        /// <summary>
        /// Maps E2G names to MI_AR_T_SPL_ keys for high-temperature oxidation with four added
        /// pairs: a flag and a rate for BM and for CM. For example,
        /// "CM_High_Temperature_Oxidation_Rate" yields "MI_AR_T_SPL_CM_HGH_TME_O_RTE_N".
        /// </summary>
        public static Hashtable HighTemperatureOxidationThinningSupplFromE2G
        {
            get
            {
                if (APIRBITypeHashTables._highTemperatureOxidationThinningSupplFromE2G == null)
                {
                    // The base FromE2G entries are copied first, so a lookup of a shared base name
                    // also succeeds on this table.
                    APIRBITypeHashTables._highTemperatureOxidationThinningSupplFromE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplFromE2G);
                    APIRBITypeHashTables._highTemperatureOxidationThinningSupplFromE2G.Add("BM_High_Temperature_Oxidation_Flag", "MI_AR_T_SPL_BM_HGH_TME_O_FLG_L");
                    APIRBITypeHashTables._highTemperatureOxidationThinningSupplFromE2G.Add("BM_High_Temperature_Oxidation_Rate", "MI_AR_T_SPL_BM_HGH_TME_O_RTE_N");
                    APIRBITypeHashTables._highTemperatureOxidationThinningSupplFromE2G.Add("CM_High_Temperature_Oxidation_Flag", "MI_AR_T_SPL_CM_HGH_TME_O_FLG_L");
                    APIRBITypeHashTables._highTemperatureOxidationThinningSupplFromE2G.Add("CM_High_Temperature_Oxidation_Rate", "MI_AR_T_SPL_CM_HGH_TME_O_RTE_N");
                }
                return APIRBITypeHashTables._highTemperatureOxidationThinningSupplFromE2G;
            }
        }

        /// <summary>
        /// Maps keys back to E2G names for high-temperature oxidation, but only the two flag keys
        /// are added. The two rate keys mapped by HighTemperatureOxidationThinningSupplFromE2G have
        /// no reverse entry unless the base table supplies one.
        /// </summary>
        public static Hashtable HighTemperatureOxidationThinningSupplToE2G
        {
            get
            {
                // The table is built on the first call only, so the added pairs cannot change
                // while the process runs without code that alters the returned instance.
                if (APIRBITypeHashTables._highTemperatureOxidationThinningSupplToE2G == null)
                {
                    APIRBITypeHashTables._highTemperatureOxidationThinningSupplToE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplToE2G);
                    APIRBITypeHashTables._highTemperatureOxidationThinningSupplToE2G.Add("MI_AR_T_SPL_BM_HGH_TME_O_FLG_L", "BM_High_Temperature_Oxidation_Flag");
                    APIRBITypeHashTables._highTemperatureOxidationThinningSupplToE2G.Add("MI_AR_T_SPL_CM_HGH_TME_O_FLG_L", "CM_High_Temperature_Oxidation_Flag");
                }
                return APIRBITypeHashTables._highTemperatureOxidationThinningSupplToE2G;
            }
        }

        /// <summary>
        /// Maps E2G names to MI_AR_T_SPL_ keys for sour water thinning with six added pairs: BM and
        /// CM flags and rates, plus "Kp_NH4HS_Conc" and "Kp_Factor". For example, "Kp_Factor"
        /// yields "MI_AR_T_SPL_KP_FACTOR_N".
        /// </summary>
        public static Hashtable SourWaterThinningSupplementalFromE2G
        {
            get
            {
                if (APIRBITypeHashTables._sourWaterThinningSupplementalFromE2G == null)
                {
                    APIRBITypeHashTables._sourWaterThinningSupplementalFromE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplFromE2G);
                    APIRBITypeHashTables._sourWaterThinningSupplementalFromE2G.Add("BM_Sour_Water_Corrosion_Flag", "MI_AR_T_SPL_BM_SR_WTR_CR_FLG_L");
                    APIRBITypeHashTables._sourWaterThinningSupplementalFromE2G.Add("BM_Sour_Water_Corrosion_Rate", "MI_AR_T_SPL_BM_SR_WTR_CR_RTE_N");
                    APIRBITypeHashTables._sourWaterThinningSupplementalFromE2G.Add("CM_Sour_Water_Corrosion_Flag", "MI_AR_T_SPL_CM_SR_WTR_CR_FLG_L");
                    APIRBITypeHashTables._sourWaterThinningSupplementalFromE2G.Add("CM_Sour_Water_Corrosion_Rate", "MI_AR_T_SPL_CM_SR_WTR_CR_RTE_N");
                    APIRBITypeHashTables._sourWaterThinningSupplementalFromE2G.Add("Kp_NH4HS_Conc", "MI_AR_T_SPL_KP_NH4HS_CONC_N");
                    APIRBITypeHashTables._sourWaterThinningSupplementalFromE2G.Add("Kp_Factor", "MI_AR_T_SPL_KP_FACTOR_N");
                }
                return APIRBITypeHashTables._sourWaterThinningSupplementalFromE2G;
            }
        }

        /// <summary>
        /// Reverse sour water table with four added pairs. It reverses the flags and the two Kp
        /// inputs, but not the BM and CM rate keys. For example, "MI_AR_T_SPL_KP_NH4HS_CONC_N"
        /// yields "Kp_NH4HS_Conc".
        /// </summary>
        public static Hashtable SourWaterThinningSupplementToE2G
        {
            get
            {
                if (APIRBITypeHashTables._sourWaterThinningSupplementToE2G == null)
                {
                    // Each direction gets its own copy of its base table, so adding sour water
                    // keys here does not change the other mechanism tables built from the same
                    // base.
                    APIRBITypeHashTables._sourWaterThinningSupplementToE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplToE2G);
                    APIRBITypeHashTables._sourWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_BM_SR_WTR_CR_FLG_L", "BM_Sour_Water_Corrosion_Flag");
                    APIRBITypeHashTables._sourWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_CM_SR_WTR_CR_FLG_L", "CM_Sour_Water_Corrosion_Flag");
                    APIRBITypeHashTables._sourWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_KP_NH4HS_CONC_N", "Kp_NH4HS_Conc");
                    APIRBITypeHashTables._sourWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_KP_FACTOR_N", "Kp_Factor");
                }
                return APIRBITypeHashTables._sourWaterThinningSupplementToE2G;
            }
        }

        /// <summary>
        /// Maps E2G names to MI_AR_T_SPL_ keys for sulfuric acid thinning with three added pairs:
        /// the BM and CM flags and "SA_Acid_Conc". No rate names are added in this table.
        /// </summary>
        public static Hashtable SulfuricAcidThinningSupplementalFromE2G
        {
            get
            {
                if (APIRBITypeHashTables._sulfuricAcidThinningSupplementalFromE2G == null)
                {
                    APIRBITypeHashTables._sulfuricAcidThinningSupplementalFromE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplFromE2G);
                    APIRBITypeHashTables._sulfuricAcidThinningSupplementalFromE2G.Add("BM_Sulfuric_Acid_Corrosion_Flag", "MI_AR_T_SPL_BM_SLC_ACD_C_FLG_L");
                    APIRBITypeHashTables._sulfuricAcidThinningSupplementalFromE2G.Add("CM_Sulfuric_Acid_Corrosion_Flag", "MI_AR_T_SPL_CM_SLC_ACD_C_FLG_L");
                    APIRBITypeHashTables._sulfuricAcidThinningSupplementalFromE2G.Add("SA_Acid_Conc", "MI_AR_T_SPL_SA_ACID_CONC_N");
                }
                return APIRBITypeHashTables._sulfuricAcidThinningSupplementalFromE2G;
            }
        }

        /// <summary>
        /// Reverses all three pairs added in SulfuricAcidThinningSupplementalFromE2G. For these
        /// added pairs, looking up a name there and passing the resulting key here returns the
        /// starting name. For example, "SA_Acid_Conc" becomes "MI_AR_T_SPL_SA_ACID_CONC_N" and then
        /// "SA_Acid_Conc" again.
        /// </summary>
        public static Hashtable SulfuricAcidThinningSupplementToE2G
        {
            get
            {
                if (APIRBITypeHashTables._sulfuricAcidThinningSupplementToE2G == null)
                {
                    APIRBITypeHashTables._sulfuricAcidThinningSupplementToE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplToE2G);
                    APIRBITypeHashTables._sulfuricAcidThinningSupplementToE2G.Add("MI_AR_T_SPL_BM_SLC_ACD_C_FLG_L", "BM_Sulfuric_Acid_Corrosion_Flag");
                    APIRBITypeHashTables._sulfuricAcidThinningSupplementToE2G.Add("MI_AR_T_SPL_CM_SLC_ACD_C_FLG_L", "CM_Sulfuric_Acid_Corrosion_Flag");
                    APIRBITypeHashTables._sulfuricAcidThinningSupplementToE2G.Add("MI_AR_T_SPL_SA_ACID_CONC_N", "SA_Acid_Conc");
                }
                return APIRBITypeHashTables._sulfuricAcidThinningSupplementToE2G;
            }
        }


        /// <summary>
        /// Maps E2G names to MI_AR_T_SPL_ keys for sulfidic and naphthenic acid thinning with six
        /// added pairs: BM and CM flags and rates, the sulfur concentration and "TAN". For example,
        /// "TAN" yields "MI_AR_T_SPL_TAN_N".
        /// </summary>
        public static Hashtable SulfidicNapthinicAcidThinningSupplementalFromE2G
        {
            get
            {
                if (APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementalFromE2G == null)
                {
                    // Add throws on a duplicate key. The throw would happen after the static field
                    // has been assigned, so every name added below has to be distinct from the
                    // others and from the base names.
                    APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementalFromE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplFromE2G);
                    APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementalFromE2G.Add("BM_Sulfidic_Napthenic_Acid_Corrosion_Flag", "MI_AR_T_SPL_BM_SLC_NPC_A_FLG_L");
                    APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementalFromE2G.Add("BM_Sulfidic_Napthenic_Acid_Corrosion_Rate", "MI_AR_T_SPL_BM_SLC_NPC_A_RTE_N");
                    APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementalFromE2G.Add("CM_Sulfidic_Napthenic_Acid_Corrosion_Flag", "MI_AR_T_SPL_CM_SLC_NPC_A_FLG_L");
                    APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementalFromE2G.Add("CM_Sulfidic_Napthenic_Acid_Corrosion_Rate", "MI_AR_T_SPL_CM_SLC_NPC_A_RTE_N");
                    APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementalFromE2G.Add("Sulfidic_Napthenic_Acid_Sulfur_Conc", "MI_AR_T_SPL_SLC_NPC_ACD_CNC_N");
                    APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementalFromE2G.Add("TAN", "MI_AR_T_SPL_TAN_N");
                }
                return APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementalFromE2G;
            }
        }

        /// <summary>
        /// Reverse table with four added pairs: the two flags, the sulfur concentration and TAN.
        /// The BM and CM rate keys from SulfidicNapthinicAcidThinningSupplementalFromE2G are not
        /// reversed here.
        /// </summary>
        public static Hashtable SulfidicNapthinicAcidThinningSupplementToE2G
        {
            get
            {
                if (APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementToE2G == null)
                {
                    APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementToE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplToE2G);
                    APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementToE2G.Add("MI_AR_T_SPL_BM_SLC_NPC_A_FLG_L", "BM_Sulfidic_Napthenic_Acid_Corrosion_Flag");
                    APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementToE2G.Add("MI_AR_T_SPL_CM_SLC_NPC_A_FLG_L", "CM_Sulfidic_Napthenic_Acid_Corrosion_Flag");
                    APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementToE2G.Add("MI_AR_T_SPL_SLC_NPC_ACD_CNC_N", "Sulfidic_Napthenic_Acid_Sulfur_Conc");
                    APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementToE2G.Add("MI_AR_T_SPL_TAN_N", "TAN");
                }
                return APIRBITypeHashTables._sulfidicNapthinicAcidThinningSupplementToE2G;
            }
        }

        /// <summary>
        /// Maps E2G names to MI_AR_T_SPL_ keys for acid sour water thinning with seven added pairs:
        /// BM and CM flags and rates, the H2O flag, pH and oxygen. For example, "ASW_pH" yields
        /// "MI_AR_T_SPL_ASW_PH_N".
        /// </summary>
        public static Hashtable AcidSourWaterThinningSupplementalFromE2G
        {
            get
            {
                if (APIRBITypeHashTables._acidSourWaterThinningSupplementalFromE2G == null)
                {
                    APIRBITypeHashTables._acidSourWaterThinningSupplementalFromE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplFromE2G);
                    APIRBITypeHashTables._acidSourWaterThinningSupplementalFromE2G.Add("BM_ASW_Corrosion_Flag", "MI_AR_T_SPL_BM_ASW_CRRSN_FLG_L");
                    APIRBITypeHashTables._acidSourWaterThinningSupplementalFromE2G.Add("BM_ASW_Corrosion_Rate", "MI_AR_T_SPL_BM_ASW_CRRSN_RTE_C");
                    APIRBITypeHashTables._acidSourWaterThinningSupplementalFromE2G.Add("CM_ASW_Corrosion_Flag", "MI_AR_T_SPL_CM_ASW_CRRSN_FLG_L");
                    APIRBITypeHashTables._acidSourWaterThinningSupplementalFromE2G.Add("CM_ASW_Corrosion_Rate", "MI_AR_T_SPL_CM_ASW_CRRSN_RTE_C");
                    APIRBITypeHashTables._acidSourWaterThinningSupplementalFromE2G.Add("ASW_H2O_Flag", "MI_AR_T_SPL_ASW_H2O_FLAG_L");
                    APIRBITypeHashTables._acidSourWaterThinningSupplementalFromE2G.Add("ASW_pH", "MI_AR_T_SPL_ASW_PH_N");
                    APIRBITypeHashTables._acidSourWaterThinningSupplementalFromE2G.Add("ASW_Oxygen", "MI_AR_T_SPL_ASW_OXYGEN_L");
                }
                return APIRBITypeHashTables._acidSourWaterThinningSupplementalFromE2G;
            }
        }

        /// <summary>
        /// Reverse acid sour water table with five added pairs. It covers every pair added in
        /// AcidSourWaterThinningSupplementalFromE2G except the two rate keys, so those keys resolve
        /// only through the base ToE2G entries.
        /// </summary>
        public static Hashtable AcidSourWaterThinningSupplementToE2G
        {
            get
            {
                if (APIRBITypeHashTables._acidSourWaterThinningSupplementToE2G == null)
                {
                    // The copy runs once and the instance is then cached. A caller that changes
                    // the returned table therefore changes it for every later lookup in this
                    // direction.
                    APIRBITypeHashTables._acidSourWaterThinningSupplementToE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplToE2G);
                    APIRBITypeHashTables._acidSourWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_BM_ASW_CRRSN_FLG_L", "BM_ASW_Corrosion_Flag");
                    APIRBITypeHashTables._acidSourWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_CM_ASW_CRRSN_FLG_L", "CM_ASW_Corrosion_Flag");
                    APIRBITypeHashTables._acidSourWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_ASW_H2O_FLAG_L", "ASW_H2O_Flag");
                    APIRBITypeHashTables._acidSourWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_ASW_PH_N", "ASW_pH");
                    APIRBITypeHashTables._acidSourWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_ASW_OXYGEN_L", "ASW_Oxygen");
                }
                return APIRBITypeHashTables._acidSourWaterThinningSupplementToE2G;
            }
        }

        /// <summary>
        /// Maps E2G names to MI_AR_T_SPL_ keys for CO2 thinning with sixteen added pairs. It covers
        /// BM and CM flags and rates plus fourteen process inputs such as concentration, density,
        /// dew point, pH and viscosity. For example, "CO2_Partial_Pressure" yields
        /// "MI_AR_T_SPL_CO2_PARTL_PRSSRE_N".
        /// </summary>
        public static Hashtable CO2ThinningSupplementalFromE2G
        {
            get
            {
                if (APIRBITypeHashTables._cO2ThinningSupplementalFromE2G == null)
                {
                    // Sixteen Adds follow the copy. Each name must be unique within this list and
                    // absent from the base, since Add rejects a duplicate key with
                    // ArgumentException.
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplFromE2G);
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("BM_CO2_Corrosion_Flag", "MI_AR_T_SPL_BM_CO2_CRRSN_FLG_L");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("BM_CO2_Corrosion_Rate", "MI_AR_T_SPL_BM_CO2_CRRSN_RTE_N");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("CM_CO2_Corrosion_Flag", "MI_AR_T_SPL_CM_CO2_CRRSN_FLG_L");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("CM_CO2_Corrosion_Rate", "MI_AR_T_SPL_CM_CO2_CRRSN_RTE_N");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("CO2_Conc", "MI_AR_T_SPL_CO2_CONC_N");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("CO2_Density", "MI_AR_T_SPL_CO2_DENSITY_N");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("CO2_Dew_Point", "MI_AR_T_SPL_CO2_DEW_POINT_N");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("CO2_Glycol", "MI_AR_T_SPL_CO2_GLYCOL_N");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("CO2_H2O", "MI_AR_T_SPL_CO2_H2O_N");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("CO2_Inh", "MI_AR_T_SPL_CO2_INH_N");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("CO2_Liq_HC_Flag", "MI_AR_T_SPL_CO2_LIQ_HC_FLAG_L");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("CO2_Partial_Pressure", "MI_AR_T_SPL_CO2_PARTL_PRSSRE_N");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("CO2_pH", "MI_AR_T_SPL_CO2_PH_N");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("CO2_Roughness", "MI_AR_T_SPL_CO2_ROUGHNESS_N");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("CO2_Type", "MI_AR_T_SPL_CO2_TYPE_C");
                    APIRBITypeHashTables._cO2ThinningSupplementalFromE2G.Add("CO2_Viscosity", "MI_AR_T_SPL_CO2_VISCOSITY_N");
                }
                return APIRBITypeHashTables._cO2ThinningSupplementalFromE2G;
            }
        }

        /// <summary>
        /// Reverse CO2 table with fourteen added pairs. These are exactly the sixteen added in
        /// CO2ThinningSupplementalFromE2G minus the BM and CM rate keys. For example,
        /// "MI_AR_T_SPL_CO2_TYPE_C" yields "CO2_Type".
        /// </summary>
        public static Hashtable CO2ThinningSupplementToE2G
        {
            get
            {
                if (APIRBITypeHashTables._cO2ThinningSupplementToE2G == null)
                {
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplToE2G);
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G.Add("MI_AR_T_SPL_BM_CO2_CRRSN_FLG_L", "BM_CO2_Corrosion_Flag");
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G.Add("MI_AR_T_SPL_CM_CO2_CRRSN_FLG_L", "CM_CO2_Corrosion_Flag");
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G.Add("MI_AR_T_SPL_CO2_CONC_N", "CO2_Conc");
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G.Add("MI_AR_T_SPL_CO2_DENSITY_N", "CO2_Density");
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G.Add("MI_AR_T_SPL_CO2_DEW_POINT_N", "CO2_Dew_Point");
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G.Add("MI_AR_T_SPL_CO2_GLYCOL_N", "CO2_Glycol");
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G.Add("MI_AR_T_SPL_CO2_H2O_N", "CO2_H2O");
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G.Add("MI_AR_T_SPL_CO2_INH_N", "CO2_Inh");
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G.Add("MI_AR_T_SPL_CO2_LIQ_HC_FLAG_L", "CO2_Liq_HC_Flag");
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G.Add("MI_AR_T_SPL_CO2_PARTL_PRSSRE_N", "CO2_Partial_Pressure");
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G.Add("MI_AR_T_SPL_CO2_PH_N", "CO2_pH");
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G.Add("MI_AR_T_SPL_CO2_ROUGHNESS_N", "CO2_Roughness");
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G.Add("MI_AR_T_SPL_CO2_TYPE_C", "CO2_Type");
                    APIRBITypeHashTables._cO2ThinningSupplementToE2G.Add("MI_AR_T_SPL_CO2_VISCOSITY_N", "CO2_Viscosity");
                }
                return APIRBITypeHashTables._cO2ThinningSupplementToE2G;
            }
        }

        /// <summary>
        /// Maps E2G names to MI_AR_T_SPL_ keys for cooling water thinning with thirteen added
        /// pairs. It covers BM and CM flags and rates plus nine inputs such as calcium, chloride,
        /// pH, system, TDS, temperature, type and water. For example, "CW_TDS" yields
        /// "MI_AR_T_SPL_CW_TDS_C".
        /// </summary>
        public static Hashtable CoolingWaterThinningSupplementalFromE2G
        {
            get
            {
                if (APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G == null)
                {
                    APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplFromE2G);
                    APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G.Add("BM_CW_Corrosion_Flag", "MI_AR_T_SPL_BM_CW_CORRSN_FLG_L");
                    APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G.Add("BM_CW_Corrosion_Rate", "MI_AR_T_SPL_BM_CW_CORRSN_RTE_N");
                    APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G.Add("CM_CW_Corrosion_Flag", "MI_AR_T_SPL_CM_CW_CORRSN_FLG_L");
                    APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G.Add("CM_CW_Corrosion_Rate", "MI_AR_T_SPL_CM_CW_CORRSN_RTE_N");
                    APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G.Add("CW_Ca", "MI_AR_T_SPL_CW_CA_N");
                    APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G.Add("CW_Cl", "MI_AR_T_SPL_CW_CL_N");
                    APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G.Add("CW_MOA", "MI_AR_T_SPL_CW_MOA_N");
                    APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G.Add("CW_pH", "MI_AR_T_SPL_CW_PH_N");
                    APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G.Add("CW_System", "MI_AR_T_SPL_CW_SYSTEM_C");
                    APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G.Add("CW_TDS", "MI_AR_T_SPL_CW_TDS_C");
                    APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G.Add("CW_Temp", "MI_AR_T_SPL_CW_TEMP_N");
                    APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G.Add("CW_Type", "MI_AR_T_SPL_CW_TYPE_C");
                    APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G.Add("CW_Water", "MI_AR_T_SPL_CW_WATER_C");
                }
                return APIRBITypeHashTables._coolingWaterThinningSupplementalFromE2G;
            }
        }

        /// <summary>
        /// Reverse cooling water table with eleven added pairs. It covers every pair added in
        /// CoolingWaterThinningSupplementalFromE2G except the two rate keys. For example,
        /// "MI_AR_T_SPL_CW_SYSTEM_C" yields "CW_System".
        /// </summary>
        public static Hashtable CoolingWaterThinningSupplementToE2G
        {
            get
            {
                if (APIRBITypeHashTables._coolingWaterThinningSupplementToE2G == null)
                {
                    // Built from the ToE2G base, so the base keys stay available alongside the
                    // eleven cooling water keys added below.
                    APIRBITypeHashTables._coolingWaterThinningSupplementToE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplToE2G);
                    APIRBITypeHashTables._coolingWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_BM_CW_CORRSN_FLG_L", "BM_CW_Corrosion_Flag");
                    APIRBITypeHashTables._coolingWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_CM_CW_CORRSN_FLG_L", "CM_CW_Corrosion_Flag");
                    APIRBITypeHashTables._coolingWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_CW_CA_N", "CW_Ca");
                    APIRBITypeHashTables._coolingWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_CW_CL_N", "CW_Cl");
                    APIRBITypeHashTables._coolingWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_CW_MOA_N", "CW_MOA");
                    APIRBITypeHashTables._coolingWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_CW_PH_N", "CW_pH");
                    APIRBITypeHashTables._coolingWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_CW_SYSTEM_C", "CW_System");
                    APIRBITypeHashTables._coolingWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_CW_TDS_C", "CW_TDS");
                    APIRBITypeHashTables._coolingWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_CW_TEMP_N", "CW_Temp");
                    APIRBITypeHashTables._coolingWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_CW_TYPE_C", "CW_Type");
                    APIRBITypeHashTables._coolingWaterThinningSupplementToE2G.Add("MI_AR_T_SPL_CW_WATER_C", "CW_Water");
                }
                return APIRBITypeHashTables._coolingWaterThinningSupplementToE2G;
            }
        }

        /// <summary>
        /// Maps E2G names to MI_AR_T_SPL_ keys for soil and underground thinning with fourteen
        /// added pairs. They cover BM and CM flags and rates, a base corrosion rate, soil
        /// resistivity, cathodic protection and five coating entries. For example, "Coating_Flag"
        /// yields "MI_AR_T_SPL_COATING_FLAG_L".
        /// </summary>
        public static Hashtable SoilUndergroundThinningSupplementalFromE2G
        {
            get
            {
                if (APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G == null)
                {
                    // Like the other getters, this one assigns the static field before the Adds
                    // run and returns that field. The whole table is therefore built on the first
                    // call and shared from then on.
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G = new Hashtable(APIRBITypeHashTables.BaseThinningSupplFromE2G);
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G.Add("BM_Soil_Corrosion_Flag", "MI_AR_T_SPL_BM_SOL_CRRSN_FLG_L");
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G.Add("BM_Soil_Corrosion_Rate", "MI_AR_T_SPL_BM_SOL_CRRSN_RTE_T");
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G.Add("CM_Soil_Corrosion_Flag", "MI_AR_T_SPL_CM_SOL_CRRSN_FLG_L");
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G.Add("CM_Soil_Corrosion_Rate", "MI_AR_T_SPL_CM_SOL_CRRSN_RTE_N");
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G.Add("Soil_Base_Corrosion_Rate", "MI_AR_T_SPL_SL_BSE_CRRSN_RTE_N");
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G.Add("Soil_Resistivity_Flag", "MI_AR_T_SPL_SOIL_RSSTVTY_FLG_L");
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G.Add("Soil_Resistivity_Factor", "MI_AR_T_SPL_SOL_RSSTVTY_FCTR_C");
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G.Add("Cathodic_Protect_Flag", "MI_AR_T_SPL_CATHDC_PRTCT_FLG_L");
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G.Add("Cathodic_Protect_Factor", "MI_AR_T_SPL_CTHDC_PRTCT_FCTR_N");
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G.Add("Coating_Age_Factor", "MI_AR_T_SPL_COATING_AGE_FCTR_N");
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G.Add("Coating_Base_Factor", "MI_AR_T_SPL_COATING_BSE_FCTR_N");
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G.Add("Coating_Flag", "MI_AR_T_SPL_COATING_FLAG_L");
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G.Add("Coating_Maint_Factor", "MI_AR_T_SPL_COATING_MNT_FCTR_N");
                    APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G.Add("Coating_Temp_Factor", "MI_AR_T_SPL_COATING_TMP_FCTR_N");
                }
                return APIRBITypeHashTables._soilUndergroundThinningSupplementalFromE2G;
            }
        }
    }
}
