/*
 * Holds the shared string and integer constants for the RBI link business objects: form names,
 * equipment type names, damage and corrosion type names, and the keys for the client configuration
 * preferences. Each group of damage and corrosion names exists twice, as single named constants
 * and as a static array that repeats the same literals in the same order, so callers can either
 * compare against one name or iterate over the whole set. Nothing here runs logic; correctness
 * depends on the literals matching the text that callers compare them with, character for
 * character.
 */
using System;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	public class Constants
	{
		/// <summary>
		/// An integer width handed to callers; this class does not set its unit.
		/// </summary>
		public const int MESSAGE_BOX_WIDTH = 250;

		#region API RBI Link Family Ids
		//Elements of Material Selection Tables
		public const string API_RBI_FLD_ID_AFEQP_ALBLESTRS_NBR = "AFEQP_ALBLESTRS_NBR";
		#endregion

		#region Recommendation Foms
		/// <summary>
		/// Key text for the component type field; it uses an underscore, unlike the space-separated
		/// display names below.
		/// </summary>
		public const string COMPONENT_TYPE = "Component_Type";

		#endregion Recommendation Foms

		#region Analysis Forms
		/// <summary>
		/// Tag label text, spaces included, so any lookup against it must match the whole string
		/// exactly.
		/// </summary>
		public const string FORMNAME = "Form Name Tag";

		/// <summary>
		/// Every DF form name has the prefix "DF_Forms-" followed by an underscore-joined name,
		/// which differs from the space-separated DT_ damage names for the same mechanism.
		/// </summary>
		public const string FN_DF_Forms_Brittle_Fracture_Mechanisms = "DF_Forms-Brittle_Fracture_Mechanisms";
		public const string FN_DF_Forms_Cracking_Mechanisms = "DF_Forms-Cracking_Mechanisms";
		public const string FN_DF_Forms_Ext_Damage_Mechanisms = "DF_Forms-Ext_Damage_Mechanisms";
		public const string FN_DF_Forms_HTHA_Damage = "DF_Forms-HTHA_Damage";
		public const string FN_DF_Forms_Mechanical_Fatigue = "DF_Forms-Mechanical_Fatigue";

		public const string FN_DF_Forms_Thinning_Damage = "DF_Forms-Thinning_Damage";
		public const string FN_DF_Forms_Total_Risk = "DF_Forms-Total_Risk";
		#endregion Analysis Forms

		/// <summary>
		/// Unlike the DF form names, this one has no prefix and uses a space.
		/// </summary>
		public const string FN_Inspection_Planning = "Inspection Planning";

		#region Equipment Type
		/// <summary>
		/// Equipment type display strings; some join two kinds with a slash, such as "Tube/NS
		/// Pipe", so code must compare the full string rather than split on the slash.
		/// </summary>
		public const string ET_PIPE = "Pipe";
		public const string ET_TUBE_NS_PIPE = "Tube/NS Pipe";
		public const string ET_VESSEL_FINFAN = "Vessel/FinFan";
		public const string ET_HEAT_EXCHANGER = "Heat Exchanger";
		public const string ET_COMPRESSOR = "Compressor";
		public const string ET_PUMP = "Pump";
		public const string ET_TANK650 = "Tank650";
		public const string ET_PRD_EQUIPMENT = "PRD Equipment";
		#endregion
		#region Damage Type
		/// <summary>
		/// Key text for the damage type field, as distinct from the damage type values listed next.
		/// </summary>
		public const string DAMAGE_TYPE = "Damage_Type";
		/// <summary>
		/// Lists the same 23 strings as the DT_ constants from DT_885_F_Embrittlement to
		/// DT_Total_Risk, in the same alphabetical order; the array repeats the literals instead of
		/// referring to the constants, so renaming one must be mirrored in the other.
		/// </summary>
		public static string[] DamageTypes = new string[] 
		{ "885 F Embrittlement", 
			"Amine Cracking", 
			"Carbonate Cracking", 
			"Caustic Cracking", 
			"Chloride Cracking", 
			"CUI Austenitic Stainless Steels", 
			"CUI Carbon & Low Alloy Steels", 
			"Equipment Linings", 
			"External Corrosion Carbon & Low Alloy Steels", 
			"External SCC Of Austenitic Stainless Steels", 
			"HIC SOHIC H2S", 
			"HIC SOHIC HF",
			"HSC HF", 
			"HTHA Damage", 
			"Low Temperature Brittle Fracture", 
			"Mechanical Fatigue", 
			"Other Cracking", 
			"Polythionic Acid Cracking", 
			"Sigma Phase Embrittlement",
			"SSC H2S",
			"Temper Embrittlement", 
			"Thinning Damage", 
			"Total Risk"};


		/// <summary>
		/// Single-name forms of the DamageTypes entries, for comparing against one damage type
		/// without indexing the array.
		/// </summary>
		public const string DT_885_F_Embrittlement = "885 F Embrittlement";
		public const string DT_Amine_Cracking = "Amine Cracking";
		public const string DT_Carbonate_Cracking = "Carbonate Cracking";
		public const string DT_Caustic_Cracking = "Caustic Cracking";
		public const string DT_Chloride_Cracking = "Chloride Cracking";
		public const string DT_CUI_Austenitic_Stainless_Steels = "CUI Austenitic Stainless Steels";
		public const string DT_CUI_Carbon_Low_Alloy_Steels = "CUI Carbon & Low Alloy Steels";
		public const string DT_Equipment_Linings = "Equipment Linings";
		public const string DT_External_Corrosion_Carbon_Low_Alloy_Steels = "External Corrosion Carbon & Low Alloy Steels";
		public const string DT_External_SCC_Of_Austenitic_Stainless_Steels = "External SCC Of Austenitic Stainless Steels";
		public const string DT_HIC_SOHIC_H2S = "HIC SOHIC H2S";
		public const string DT_HIC_SOHIC_HF = "HIC SOHIC HF";
		public const string DT_HSC_HF = "HSC HF";
		public const string DT_HTHA_Damage = "HTHA Damage";
		public const string DT_Low_Temperature_Brittle_Fracture = "Low Temperature Brittle Fracture";
		public const string DT_Mechanical_Fatigue = "Mechanical Fatigue";
		public const string DT_Other_Cracking = "Other Cracking";
		public const string DT_Polythionic_Acid_Cracking = "Polythionic Acid Cracking";
		public const string DT_Sigma_Phase_Embrittlement = "Sigma Phase Embrittlement";
		public const string DT_SSC_H2S = "SSC H2S";
		public const string DT_Temper_Embrittlement = "Temper Embrittlement";
		public const string DT_Thinning_Damage = "Thinning Damage";
		public const string DT_Total_Risk = "Total Risk";

		/// <summary>
		/// These two names are not in DamageTypes, so code that iterates that array never yields
		/// them.
		/// </summary>
		public const string DT_Thinning = "Thinning";
		public const string DT_Thinning_Supplement = "Thinning Supplement";

		#endregion
		/// <summary>
		/// Corrosion type names; each has a matching entry in CorrosionTypes at the same position,
		/// 13 in all.
		/// </summary>
		public const string CT_Acid_Sour_Water_Corrosion = "Acid Sour Water Corrosion";
		public const string CT_Amine_Corrosion = "Amine Corrosion";
		public const string CT_CO2_Corrosion = "CO2 Corrosion";
		public const string CT_Cooling_Water_Corrosion = "Cooling Water Corrosion";
		public const string CT_H2S_H2_Corrosion = "H2S/H2 Corrosion";
		public const string CT_HCL_Corrosion = "HCL Corrosion";
		public const string CT_HF_Corrosion = "HF Corrosion";
		public const string CT_High_Temperature_Oxidation_Corrosion = "High Temperature Oxidation Corrosion";
		public const string CT_Soil_Corrosion = "Soil Corrosion";
		public const string CT_Sour_Water_Corrosion = "Sour Water Corrosion";
		public const string CT_Sulfidic_Napthinic_Acid_Corrosion = "Sulfidic/Napthinic Acid Corrosion";
		public const string CT_Sulfuric_Acid_Corrosion = "Sulfuric Acid Corrosion";
		public const string CT_Tank_Floor_Corrosion = "Tank Floor Corrosion";

		/// <summary>
		/// Repeats the CT_ literals in the same order rather than referencing them, so the two
		/// lists must be kept in step by hand.
		/// </summary>
		public static string[] CorrosionTypes = new string[] 
			{ 
				"Acid Sour Water Corrosion", 
				"Amine Corrosion", 
				"CO2 Corrosion", 
				"Cooling Water Corrosion", 
				"H2S/H2 Corrosion", 
				"HCL Corrosion", 
				"HF Corrosion", 
				"High Temperature Oxidation Corrosion", 
				"Soil Corrosion", 
				"Sour Water Corrosion", 
				"Sulfidic/Napthinic Acid Corrosion", 
				"Sulfuric Acid Corrosion", 
				"Tank Floor Corrosion" 
			};
		#region RBI User Preferences
		/// <summary>
		/// Category name under which the preference entries below are grouped.
		/// </summary>
		public const string PREF_CATEGORY = "E2G Client Config";
		public const string PREF_NAME_USER = "E2G Client Config Preference User";
		public const string PREF_PASSWORD = "E2G Client Config Preference Password";
		public const string PREF_NAME_HOST_SYS = "E2G Client Config Preference Host";
		public const string PREF_NAME_PORT_SYS = "E2G Client Config Preference Port";
		public const string PREF_NAME_INTF_SYS = "E2G Client Config Preference Service Interface";
		public const string PREF_NAME_MAN_SYS = "E2G Client Config Preference User Manager";
		public const string PREF_NAME_REMOTE_SYS = "E2G Client Config Preference Remote Host";
		/// <summary>
		/// The preference names share one prefix and differ only in their last words, so a single
		/// changed word selects a different entry.
		/// </summary>
		public const string PREF_NAME_URL_SYS = "E2G Client Config Preference Service URL";
		/// <summary>
		/// Holds exactly the same string as PREF_PASSWORD, so reading or writing through either
		/// name reaches the same preference entry.
		/// </summary>
		public const string _PREF_NAME_PASS = "E2G Client Config Preference Password";

		#endregion

	}
}
