/*
 * Builds lookup tables that translate external damage and embrittlement field identifiers between
 * MI_-prefixed keys and underscore-named E2G field names. Properties ending in ToE2G map MI_ keys
 * to E2G names, and properties ending in FromE2G map the other way. A To and From pair for the
 * same mechanism holds the same pairs with key and value swapped. Each getter fills its static
 * field on first read and returns that same instance on every later read. The four embrittlement
 * tables start as copies of the brittle fracture base tables and then add their own fields, so
 * reading one of them first also builds the base table.
 */
using System.Collections;



namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	public partial class APIRBITypeHashTables
	{
		#region declaration


		#endregion

		#region Property Hash Tables From BO to E2G

		/// <summary>
		/// Keyed by E2G name, with 17 entries. Compared with
		/// ExternalAusteniticStainlessSteelsFromE2G, this table adds Complexity,
		/// Insulation_Condition and Chloride_In_Insulation, and it maps Calculated_Susceptibility
		/// to MI_AREXTDAM_CALCU_SUSCE_C rather than MI_ARCRACKI_CALC_SUS_C.
		/// </summary>
		public static Hashtable CuiAusteniticStainlessSteelsFromE2G
		{
			get
			{
				// The null check is the only guard, so the table is built once and then the same
				// Hashtable object is handed out. Any entry a caller adds or removes on the
				// returned table is seen by every later reader of this property.
				if (_cuiAusteniticStainlessSteelsFromE2G == null)
				{

					_cuiAusteniticStainlessSteelsFromE2G = new Hashtable();

					// Hashtable.Add throws ArgumentException for a key already present, so each
					// E2G name may appear only once in a table. Two different keys may still share
					// one value, because values are not checked.
					_cuiAusteniticStainlessSteelsFromE2G.Add("Damage_Type", "MI_RBDEMEEV_DAM_MECH_C");
					_cuiAusteniticStainlessSteelsFromE2G.Add("Coating_Installation_Date", "MI_AREXTDAM_COAT_INST_DT_D");
					_cuiAusteniticStainlessSteelsFromE2G.Add("Complexity", "MI_RBDEMEEV_COMPL_C");
					_cuiAusteniticStainlessSteelsFromE2G.Add("Insulation_Condition", "MI_RBDEMEEV_INSUL_CON_C");
					_cuiAusteniticStainlessSteelsFromE2G.Add("Coating_Quality", "MI_RBDEMEEV_COAT_QUAL_C");
					_cuiAusteniticStainlessSteelsFromE2G.Add("Estimated", "MI_RBDEMEEV_ESTIM_C");
					_cuiAusteniticStainlessSteelsFromE2G.Add("Detected", "MI_AREXTDAM_DETEC_C");
					_cuiAusteniticStainlessSteelsFromE2G.Add("Calculated_Susceptibility", "MI_AREXTDAM_CALCU_SUSCE_C");
					_cuiAusteniticStainlessSteelsFromE2G.Add("External_Environment", "MI_RBDEMEEV_EXT_ENVIR_C");
					_cuiAusteniticStainlessSteelsFromE2G.Add("Highest_Effective_Insp", "MI_RBDEMEEV_HIGH_EFF_INSP_C");
					_cuiAusteniticStainlessSteelsFromE2G.Add("No_Highest_Effective_Insp", "MI_RBDEMEEV_NO_HIGH_EFF_INS_N");
					_cuiAusteniticStainlessSteelsFromE2G.Add("Age", "MI_RBDEMEEV_AGE_N");
					_cuiAusteniticStainlessSteelsFromE2G.Add("Likelihood_Category", "MI_RBDEMEEV_LIKE_CAT_C");
					_cuiAusteniticStainlessSteelsFromE2G.Add("Chloride_In_Insulation", "MI_AREXTDAM_CHLOR_FRE_INS_F");
					_cuiAusteniticStainlessSteelsFromE2G.Add("Susceptibility", "MI_AREXTDAM_SUSCE_C");
					_cuiAusteniticStainlessSteelsFromE2G.Add("DF", "MI_RBDEMEEV_DF_N");
					_cuiAusteniticStainlessSteelsFromE2G.Add("Damage_Comments", "MI_RBDEMEEV_DAM_COM_T");


				}





				// Keys are strings compared with default equality, so lookups are case-sensitive.
				// The Hashtable indexer returns null for a name that is not listed here rather
				// than throwing.
				return _cuiAusteniticStainlessSteelsFromE2G;
			}
		}

		/// <summary>
		/// Keyed by MI_ identifier, with 19 entries that match CuiCarbonLowAlloySteelsFromE2G pair
		/// for pair. A field added to only one direction cannot be mapped back. For example, a
		/// value read as Damage_Type would have no MI_ key to return to.
		/// </summary>
		public static Hashtable CuiCarbonLowAlloySteelsToE2G
		{
			get
			{
				if (_cuiCarbonLowAlloySteelsToE2G == null)
				{
					_cuiCarbonLowAlloySteelsToE2G = new Hashtable();
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_DAM_MECH_C", "Damage_Type");
					// The four BM_ rate keys differ only in their middle part and trailing letter.
					// That suffix is part of the key, so callers must pass it exactly, for example
					// MI_RBDEMEEV_BM_EST_RT_N, not a _C variant.
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_BM_COR_RT_C", "BM_Corrosion_Rate");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_BM_EST_RT_N", "BM_Estimated_Rate");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_BM_MEASU_RT_N", "BM_Measured_Rate");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_BM_CALC_RT_N", "BM_Calculated_Rate");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_AREXTDAM_COAT_INST_DT_D", "Coating_Installation_Date");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_AREXTDAM_PIPE_SUP_PEN_F", "Pipe_Support_Penalty");
					// Complexity and Insulation_Condition are the two entries that set this table
					// apart from ExternalCuiCarbonLowAlloySteelsToE2G. The other 17 entries are
					// the same in both tables.
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_COMPL_C", "Complexity");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_INSUL_CON_C", "Insulation_Condition");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_COAT_QUAL_C", "Coating_Quality");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_AREXTDAM_SOIL_WAT_IN_PE_F", "Soil_Water_Interface_Penalty");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_EXT_ENVIR_C", "External_Environment");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_HIGH_EFF_INSP_C", "Highest_Effective_Insp");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_NO_HIGH_EFF_INS_N", "No_Highest_Effective_Insp");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_AGE_N", "Age");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_LIKE_CAT_C", "Likelihood_Category");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_THIN_TYPE_C", "Thinning_Type");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_DF_N", "DF");
					_cuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_DAM_COM_T", "Damage_Comments");


				}
				return _cuiCarbonLowAlloySteelsToE2G;
			}
		}

		/// <summary>
		/// Inverse of CuiCarbonLowAlloySteelsToE2G, keyed by E2G name. For example, looking up
		/// Thinning_Type returns MI_RBDEMEEV_THIN_TYPE_C, and looking up Complexity returns
		/// MI_RBDEMEEV_COMPL_C.
		/// </summary>
		public static Hashtable CuiCarbonLowAlloySteelsFromE2G
		{
			get
			{
				if (_cuiCarbonLowAlloySteelsFromE2G == null)
				{
					_cuiCarbonLowAlloySteelsFromE2G = new Hashtable();
					_cuiCarbonLowAlloySteelsFromE2G.Add("Damage_Type", "MI_RBDEMEEV_DAM_MECH_C");
					_cuiCarbonLowAlloySteelsFromE2G.Add("BM_Corrosion_Rate", "MI_RBDEMEEV_BM_COR_RT_C");
					_cuiCarbonLowAlloySteelsFromE2G.Add("BM_Estimated_Rate", "MI_RBDEMEEV_BM_EST_RT_N");
					_cuiCarbonLowAlloySteelsFromE2G.Add("BM_Measured_Rate", "MI_RBDEMEEV_BM_MEASU_RT_N");
					_cuiCarbonLowAlloySteelsFromE2G.Add("BM_Calculated_Rate", "MI_RBDEMEEV_BM_CALC_RT_N");
					_cuiCarbonLowAlloySteelsFromE2G.Add("Coating_Installation_Date", "MI_AREXTDAM_COAT_INST_DT_D");
					_cuiCarbonLowAlloySteelsFromE2G.Add("Pipe_Support_Penalty", "MI_AREXTDAM_PIPE_SUP_PEN_F");
					_cuiCarbonLowAlloySteelsFromE2G.Add("Complexity", "MI_RBDEMEEV_COMPL_C");
					_cuiCarbonLowAlloySteelsFromE2G.Add("Insulation_Condition", "MI_RBDEMEEV_INSUL_CON_C");
					_cuiCarbonLowAlloySteelsFromE2G.Add("Coating_Quality", "MI_RBDEMEEV_COAT_QUAL_C");
					_cuiCarbonLowAlloySteelsFromE2G.Add("Soil_Water_Interface_Penalty", "MI_AREXTDAM_SOIL_WAT_IN_PE_F");
					_cuiCarbonLowAlloySteelsFromE2G.Add("External_Environment", "MI_RBDEMEEV_EXT_ENVIR_C");
					_cuiCarbonLowAlloySteelsFromE2G.Add("Highest_Effective_Insp", "MI_RBDEMEEV_HIGH_EFF_INSP_C");
					_cuiCarbonLowAlloySteelsFromE2G.Add("No_Highest_Effective_Insp", "MI_RBDEMEEV_NO_HIGH_EFF_INS_N");
					_cuiCarbonLowAlloySteelsFromE2G.Add("Age", "MI_RBDEMEEV_AGE_N");
					_cuiCarbonLowAlloySteelsFromE2G.Add("Likelihood_Category", "MI_RBDEMEEV_LIKE_CAT_C");
					_cuiCarbonLowAlloySteelsFromE2G.Add("Thinning_Type", "MI_RBDEMEEV_THIN_TYPE_C");
					_cuiCarbonLowAlloySteelsFromE2G.Add("DF", "MI_RBDEMEEV_DF_N");
					_cuiCarbonLowAlloySteelsFromE2G.Add("Damage_Comments", "MI_RBDEMEEV_DAM_COM_T");
				}




				return _cuiCarbonLowAlloySteelsFromE2G;
			}
		}

		/// <summary>
		/// Keyed by MI_ identifier, with 14 entries and no corrosion-rate, complexity or insulation
		/// fields. Its susceptibility key is MI_ARCRACKI_CALC_SUS_C, so a record carrying the
		/// MI_AREXTDAM_CALCU_SUSCE_C key used by the CUI austenitic table gets null here.
		/// </summary>
		public static Hashtable ExternalAusteniticStainlessSteelsToE2G
		{
			get
			{
				if (_externalAusteniticStainlessSteelsToE2G == null)
				{
					_externalAusteniticStainlessSteelsToE2G = new Hashtable();

					_externalAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_DAM_MECH_C", "Damage_Type");
					_externalAusteniticStainlessSteelsToE2G.Add("MI_AREXTDAM_COAT_INST_DT_D", "Coating_Installation_Date");
					_externalAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_COAT_QUAL_C", "Coating_Quality");
					_externalAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_ESTIM_C", "Estimated");
					_externalAusteniticStainlessSteelsToE2G.Add("MI_AREXTDAM_DETEC_C", "Detected");
					_externalAusteniticStainlessSteelsToE2G.Add("MI_ARCRACKI_CALC_SUS_C", "Calculated_Susceptibility");
					_externalAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_EXT_ENVIR_C", "External_Environment");
					_externalAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_HIGH_EFF_INSP_C", "Highest_Effective_Insp");
					_externalAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_NO_HIGH_EFF_INS_N", "No_Highest_Effective_Insp");
					_externalAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_AGE_N", "Age");
					_externalAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_LIKE_CAT_C", "Likelihood_Category");
					_externalAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_DF_N", "DF");
					_externalAusteniticStainlessSteelsToE2G.Add("MI_RBDEMEEV_DAM_COM_T", "Damage_Comments");
					// Susceptibility is added last, but Hashtable does not keep insertion order.
					// Enumerating this table, or any other here, will not follow the order of the
					// Add calls.
					_externalAusteniticStainlessSteelsToE2G.Add("MI_AREXTDAM_SUSCE_C", "Susceptibility");
				}
				return _externalAusteniticStainlessSteelsToE2G;
			}
		}

		/// <summary>
		/// Inverse of ExternalAusteniticStainlessSteelsToE2G: the same 14 pairs with key and value
		/// swapped. Calculated_Susceptibility therefore resolves to MI_ARCRACKI_CALC_SUS_C here.
		/// </summary>
		public static Hashtable ExternalAusteniticStainlessSteelsFromE2G
		{
			get
			{
				if (_externalAusteniticStainlessSteelsFromE2G == null)
				{
					_externalAusteniticStainlessSteelsFromE2G = new Hashtable();
					_externalAusteniticStainlessSteelsFromE2G.Add("Damage_Type", "MI_RBDEMEEV_DAM_MECH_C");
					_externalAusteniticStainlessSteelsFromE2G.Add("Coating_Installation_Date", "MI_AREXTDAM_COAT_INST_DT_D");
					_externalAusteniticStainlessSteelsFromE2G.Add("Coating_Quality", "MI_RBDEMEEV_COAT_QUAL_C");
					_externalAusteniticStainlessSteelsFromE2G.Add("Estimated", "MI_RBDEMEEV_ESTIM_C");
					_externalAusteniticStainlessSteelsFromE2G.Add("Detected", "MI_AREXTDAM_DETEC_C");
					_externalAusteniticStainlessSteelsFromE2G.Add("Calculated_Susceptibility", "MI_ARCRACKI_CALC_SUS_C");
					_externalAusteniticStainlessSteelsFromE2G.Add("External_Environment", "MI_RBDEMEEV_EXT_ENVIR_C");
					_externalAusteniticStainlessSteelsFromE2G.Add("Highest_Effective_Insp", "MI_RBDEMEEV_HIGH_EFF_INSP_C");
					_externalAusteniticStainlessSteelsFromE2G.Add("No_Highest_Effective_Insp", "MI_RBDEMEEV_NO_HIGH_EFF_INS_N");
					_externalAusteniticStainlessSteelsFromE2G.Add("Age", "MI_RBDEMEEV_AGE_N");
					_externalAusteniticStainlessSteelsFromE2G.Add("Likelihood_Category", "MI_RBDEMEEV_LIKE_CAT_C");
					_externalAusteniticStainlessSteelsFromE2G.Add("DF", "MI_RBDEMEEV_DF_N");
					_externalAusteniticStainlessSteelsFromE2G.Add("Damage_Comments", "MI_RBDEMEEV_DAM_COM_T");
					_externalAusteniticStainlessSteelsFromE2G.Add("Susceptibility", "MI_AREXTDAM_SUSCE_C");
				}
				return _externalAusteniticStainlessSteelsFromE2G;
			}
		}

		/// <summary>
		/// Keyed by MI_ identifier, with 17 entries. These are the CuiCarbonLowAlloySteelsToE2G
		/// fields without Complexity and Insulation_Condition, so those two MI_ keys return null
		/// from this table.
		/// </summary>
		public static Hashtable ExternalCuiCarbonLowAlloySteelsToE2G
		{
			get
			{
				if (_externalCuiCarbonLowAlloySteelsToE2G == null)
				{
					_externalCuiCarbonLowAlloySteelsToE2G = new Hashtable();
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_DAM_MECH_C", "Damage_Type");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_BM_COR_RT_C", "BM_Corrosion_Rate");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_BM_EST_RT_N", "BM_Estimated_Rate");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_BM_MEASU_RT_N", "BM_Measured_Rate");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_BM_CALC_RT_N", "BM_Calculated_Rate");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_AREXTDAM_COAT_INST_DT_D", "Coating_Installation_Date");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_AREXTDAM_PIPE_SUP_PEN_F", "Pipe_Support_Penalty");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_COAT_QUAL_C", "Coating_Quality");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_AREXTDAM_SOIL_WAT_IN_PE_F", "Soil_Water_Interface_Penalty");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_EXT_ENVIR_C", "External_Environment");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_HIGH_EFF_INSP_C", "Highest_Effective_Insp");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_NO_HIGH_EFF_INS_N", "No_Highest_Effective_Insp");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_AGE_N", "Age");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_LIKE_CAT_C", "Likelihood_Category");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_THIN_TYPE_C", "Thinning_Type");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_DF_N", "DF");
					_externalCuiCarbonLowAlloySteelsToE2G.Add("MI_RBDEMEEV_DAM_COM_T", "Damage_Comments");

				}
				return _externalCuiCarbonLowAlloySteelsToE2G;
			}
		}

		/// <summary>
		/// Inverse of ExternalCuiCarbonLowAlloySteelsToE2G, keyed by E2G name with the same 17
		/// pairs swapped.
		/// </summary>
		public static Hashtable ExternalCuiCarbonLowAlloySteelsFromE2G
		{
			get
			{
				if (_externalCuiCarbonLowAlloySteelsFromE2G == null)
				{
					_externalCuiCarbonLowAlloySteelsFromE2G = new Hashtable();
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("Damage_Type", "MI_RBDEMEEV_DAM_MECH_C");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("BM_Corrosion_Rate", "MI_RBDEMEEV_BM_COR_RT_C");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("BM_Estimated_Rate", "MI_RBDEMEEV_BM_EST_RT_N");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("BM_Measured_Rate", "MI_RBDEMEEV_BM_MEASU_RT_N");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("BM_Calculated_Rate", "MI_RBDEMEEV_BM_CALC_RT_N");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("Coating_Installation_Date", "MI_AREXTDAM_COAT_INST_DT_D");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("Pipe_Support_Penalty", "MI_AREXTDAM_PIPE_SUP_PEN_F");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("Coating_Quality", "MI_RBDEMEEV_COAT_QUAL_C");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("Soil_Water_Interface_Penalty", "MI_AREXTDAM_SOIL_WAT_IN_PE_F");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("External_Environment", "MI_RBDEMEEV_EXT_ENVIR_C");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("Highest_Effective_Insp", "MI_RBDEMEEV_HIGH_EFF_INSP_C");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("No_Highest_Effective_Insp", "MI_RBDEMEEV_NO_HIGH_EFF_INS_N");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("Age", "MI_RBDEMEEV_AGE_N");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("Likelihood_Category", "MI_RBDEMEEV_LIKE_CAT_C");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("Thinning_Type", "MI_RBDEMEEV_THIN_TYPE_C");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("DF", "MI_RBDEMEEV_DF_N");
					_externalCuiCarbonLowAlloySteelsFromE2G.Add("Damage_Comments", "MI_RBDEMEEV_DAM_COM_T");

				}
				return _externalCuiCarbonLowAlloySteelsFromE2G;
			}
		}

		/// <summary>
		/// Seven fields that F885ToE2G, LowTemperatureBrittleFractureToE2G, SigmaPhaseToE2G and
		/// TemperEmbrittlementToE2G all copy before adding their own. Editing this list changes all
		/// four of them.
		/// </summary>
		public static Hashtable BrittleFractureBaseToE2G
		{
			get
			{
				if (_brittleFractureBaseToE2G == null)
				{
					_brittleFractureBaseToE2G = new Hashtable();

					_brittleFractureBaseToE2G.Add("MI_RBDEMEEV_DAM_MECH_C", "Damage_Type");
					// Damage_Calculation_Flag, MDMT and Minimum_Temperature appear only in this
					// base and the tables copied from it. None of the thinning tables above
					// contain them.
					_brittleFractureBaseToE2G.Add("MI_RBDEMEEV_DAM_CALC_FLG_F", "Damage_Calculation_Flag");
					_brittleFractureBaseToE2G.Add("MI_RBDEMEEV_LIKE_CAT_C", "Likelihood_Category");
					_brittleFractureBaseToE2G.Add("MI_ARBRFRAC_MDMT_N", "MDMT");
					_brittleFractureBaseToE2G.Add("MI_ARBRFRAC_MINIM_TEMPE_C", "Minimum_Temperature");
					_brittleFractureBaseToE2G.Add("MI_RBDEMEEV_DF_N", "DF");
					_brittleFractureBaseToE2G.Add("MI_RBDEMEEV_DAM_COM_T", "Damage_Comments");
				}

				return _brittleFractureBaseToE2G;
			}
		}

		/// <summary>
		/// Inverse of BrittleFractureBaseToE2G. It serves as the common starting set for the four
		/// FromE2G embrittlement tables below.
		/// </summary>
		public static Hashtable BrittleFractureBaseFromE2G
		{
			get
			{
				if (_brittleFractureBaseFromE2G == null)
				{
					_brittleFractureBaseFromE2G = new Hashtable();

					_brittleFractureBaseFromE2G.Add("Damage_Type", "MI_RBDEMEEV_DAM_MECH_C");
					_brittleFractureBaseFromE2G.Add("Damage_Calculation_Flag", "MI_RBDEMEEV_DAM_CALC_FLG_F");
					_brittleFractureBaseFromE2G.Add("Likelihood_Category", "MI_RBDEMEEV_LIKE_CAT_C");
					_brittleFractureBaseFromE2G.Add("MDMT", "MI_ARBRFRAC_MDMT_N");
					_brittleFractureBaseFromE2G.Add("Minimum_Temperature", "MI_ARBRFRAC_MINIM_TEMPE_C");
					_brittleFractureBaseFromE2G.Add("DF", "MI_RBDEMEEV_DF_N");
					_brittleFractureBaseFromE2G.Add("Damage_Comments", "MI_RBDEMEEV_DAM_COM_T");
				}

				return _brittleFractureBaseFromE2G;
			}
		}

		/// <summary>
		/// Keyed by MI_ identifier, with 9 entries: the 7 base fields plus Tref and
		/// Administrative_Controls.
		/// </summary>
		public static Hashtable F885ToE2G
		{
			get
			{

				if (_885FToE2G == null)
				{


					// The Hashtable(IDictionary) constructor copies the base entries into a new
					// table, so the Add calls below do not change the cached base table. Reading
					// BrittleFractureBaseToE2G here also builds the base table first if nothing
					// has read it yet.
					_885FToE2G = new Hashtable(BrittleFractureBaseToE2G);

					// Any key here must be absent from the base table, otherwise Add throws
					// ArgumentException. The field was already assigned on the line above, so the
					// entries added before the failing call would remain in it.
					_885FToE2G.Add("MI_ARBRFRAC_TREF_N", "Tref");
					_885FToE2G.Add("MI_ARBRFRAC_ADMIN_CON_F", "Administrative_Controls");
				}
				return _885FToE2G;
			}
		}

		public static Hashtable F885FromE2G
		{
			get
			{

				if (_885FFromE2G == null)
				{
					// Copies BrittleFractureBaseFromE2G the same way, then adds the two E2G names
					// that F885ToE2G adds as values.
					_885FFromE2G = new Hashtable(BrittleFractureBaseFromE2G);

					_885FFromE2G.Add("Tref", "MI_ARBRFRAC_TREF_N");
					_885FFromE2G.Add("Administrative_Controls", "MI_ARBRFRAC_ADMIN_CON_F");
				}
				return _885FFromE2G;
			}
		}

		/// <summary>
		/// Keyed by MI_ identifier, with 10 entries: the base fields plus Administrative_Controls,
		/// CVN_Temp and Service_Experience_Adjustment.
		/// </summary>
		public static Hashtable LowTemperatureBrittleFractureToE2G
		{
			get
			{
				if (_lowTemperatureBrittleFractureToE2G == null)
				{

					// Each derived table gets its own copy of the base, so MI_ARBRFRAC_ADMIN_CON_F
					// added here and again in F885ToE2G causes no duplicate-key conflict.
					_lowTemperatureBrittleFractureToE2G = new Hashtable(BrittleFractureBaseToE2G);

					_lowTemperatureBrittleFractureToE2G.Add("MI_ARBRFRAC_ADMIN_CON_F", "Administrative_Controls");
					_lowTemperatureBrittleFractureToE2G.Add("MI_ARBRFRAC_CVN_TEMP_N", "CVN_Temp");
					_lowTemperatureBrittleFractureToE2G.Add("MI_ARBRFRAC_SER_EXP_ADJ_F", "Service_Experience_Adjustment");


				}
				return _lowTemperatureBrittleFractureToE2G;
			}
		}

		public static Hashtable LowTemperatureBrittleFractureFromE2G
		{
			get
			{

				if (_lowTemperatureBrittleFractureFromE2G == null)
				{
					// Builds the inverse from BrittleFractureBaseFromE2G plus the same three
					// fields with key and value swapped, giving 10 entries.
					_lowTemperatureBrittleFractureFromE2G = new Hashtable(BrittleFractureBaseFromE2G);

					_lowTemperatureBrittleFractureFromE2G.Add("Administrative_Controls", "MI_ARBRFRAC_ADMIN_CON_F");
					_lowTemperatureBrittleFractureFromE2G.Add("CVN_Temp", "MI_ARBRFRAC_CVN_TEMP_N");
					_lowTemperatureBrittleFractureFromE2G.Add("Service_Experience_Adjustment", "MI_ARBRFRAC_SER_EXP_ADJ_F");

				}
				return _lowTemperatureBrittleFractureFromE2G;
			}
		}

		/// <summary>
		/// Keyed by MI_ identifier, with 8 entries: the base fields plus Sigma_Amount alone.
		/// </summary>
		public static Hashtable SigmaPhaseToE2G
		{
			get
			{
				if (_sigmaPhaseToE2G == null)
				{


					_sigmaPhaseToE2G = new Hashtable(BrittleFractureBaseToE2G);

					_sigmaPhaseToE2G.Add("MI_ARBRFRAC_SIGMA_AMOUN_C", "Sigma_Amount");
				}
				return _sigmaPhaseToE2G;
			}
		}

		public static Hashtable SigmaPhaseFromE2G
		{
			get
			{
				if (_sigmaPhaseFromE2G == null)
				{
					// Copies the From base and adds only Sigma_Amount, keeping this table the
					// exact inverse of SigmaPhaseToE2G.
					_sigmaPhaseFromE2G = new Hashtable(BrittleFractureBaseFromE2G);

					_sigmaPhaseFromE2G.Add("Sigma_Amount", "MI_ARBRFRAC_SIGMA_AMOUN_C");
				}
				return _sigmaPhaseFromE2G;
			}
		}

		/// <summary>
		/// Keyed by MI_ identifier, with 16 entries: the 7 base fields plus nine more. The nine are
		/// Administrative_Controls, CVN_Temp, DFATT, SCE, J_Factor and the four Percent_ element
		/// fields.
		/// </summary>
		public static Hashtable TemperEmbrittlementToE2G
		{
			get
			{

				if (_temperEmbrittlementToE2G == null)
				{
					_temperEmbrittlementToE2G = new Hashtable(BrittleFractureBaseToE2G);

					_temperEmbrittlementToE2G.Add("MI_ARBRFRAC_ADMIN_CON_F", "Administrative_Controls");
					_temperEmbrittlementToE2G.Add("MI_ARBRFRAC_CVN_TEMP_N", "CVN_Temp");
					_temperEmbrittlementToE2G.Add("MI_ARBRFRAC_DFATT_N", "DFATT");
					_temperEmbrittlementToE2G.Add("MI_ARBRFRAC_SCE_N", "SCE");
					_temperEmbrittlementToE2G.Add("MI_ARBRFRAC_J_FACTO_N", "J_Factor");
					_temperEmbrittlementToE2G.Add("MI_ARBRFRAC_PERC_SILIC_N", "Percent_Silicon");
					_temperEmbrittlementToE2G.Add("MI_ARBRFRAC_PERC_MANG_N", "Percent_Manganese");
					_temperEmbrittlementToE2G.Add("MI_ARBRFRAC_PERC_PHOS_N", "Percent_Phosphorous");
					_temperEmbrittlementToE2G.Add("MI_ARBRFRAC_PERC_TIN_N", "Percent_Tin");
				}
				return _temperEmbrittlementToE2G;
			}
		}

		/// <summary>
		/// Inverse of TemperEmbrittlementToE2G: the base From entries plus the same nine additions
		/// with key and value swapped, giving 16 entries.
		/// </summary>
		public static  Hashtable TemperEmbrittlementFromE2G
		{
			get
			{
				if (_temperEmbrittlementFromE2G == null)
				{
					_temperEmbrittlementFromE2G = new Hashtable(BrittleFractureBaseFromE2G);

					_temperEmbrittlementFromE2G.Add("Administrative_Controls", "MI_ARBRFRAC_ADMIN_CON_F");
					_temperEmbrittlementFromE2G.Add("CVN_Temp", "MI_ARBRFRAC_CVN_TEMP_N");
					_temperEmbrittlementFromE2G.Add("DFATT", "MI_ARBRFRAC_DFATT_N");
					_temperEmbrittlementFromE2G.Add("SCE", "MI_ARBRFRAC_SCE_N");
					_temperEmbrittlementFromE2G.Add("J_Factor", "MI_ARBRFRAC_J_FACTO_N");

					// The four element percentage names end in _N like the other numeric keys, and
					// each must match its ToE2G counterpart exactly for a round trip to work.
					_temperEmbrittlementFromE2G.Add("Percent_Silicon", "MI_ARBRFRAC_PERC_SILIC_N");
					_temperEmbrittlementFromE2G.Add("Percent_Manganese", "MI_ARBRFRAC_PERC_MANG_N");
					_temperEmbrittlementFromE2G.Add("Percent_Phosphorous", "MI_ARBRFRAC_PERC_PHOS_N");
					_temperEmbrittlementFromE2G.Add("Percent_Tin", "MI_ARBRFRAC_PERC_TIN_N");
				}
				return _temperEmbrittlementFromE2G;
			}
		}
		#endregion
	}

}
