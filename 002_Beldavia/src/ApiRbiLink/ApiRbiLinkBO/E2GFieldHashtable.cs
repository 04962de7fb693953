/*
 * Builds, on first read, one shared Hashtable whose keys are field-name strings and whose values
 * all start as the empty string, then hands that same table to every caller. The property getter
 * is the only code that touches the static field: it fills the table when it finds the field null
 * and afterwards returns the existing instance without rebuilding it. The getter returns the
 * stored table itself rather than a copy, so any entry a caller adds, removes or overwrites is
 * what every later caller sees. The key list is fixed in code, and nothing here reads the values
 * or sets them to anything but empty.
 */
using System.Collections;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO 
{
	/// <summary>
	/// Declares no instance members, so creating an instance gives access to nothing. All state
	/// lives in the static field and property, and all callers reach the one table through the
	/// type. A static field exists once per application domain, so every caller in that domain
	/// shares the same table for as long as the domain lives.
	/// </summary>
	public class E2GFieldHashtable {
		/// <summary>
		/// Backing store for the shared table. It stays null until the first get of
		/// E2GFieldIDsHashtable. Nothing in this class sets it back to null, so the filling block
		/// runs only on a get that finds it null, and every later get reuses whatever object is
		/// stored here.
		/// </summary>
		private static Hashtable _e2gFieldIDs;

		/// <summary>
		/// Read-only property with no setter, so callers cannot swap in another table. A Hashtable
		/// is mutable, though, so they can still change its contents through the reference they get
		/// back. Lookups use string equality, which is ordinal and case-sensitive, so "pH" and "PH"
		/// would be different keys. The indexer gives "" for a listed key and null for an unlisted
		/// one. For example, table["Age"] yields "" while table["Ages"] yields null, which lets a
		/// caller tell a known field name from an unknown one.
		/// </summary>
		public static Hashtable E2GFieldIDsHashtable 
		{
			// Lazy initialisation: only the read that finds the field null pays for building the
			// table. Every later read skips the whole block and goes straight to the return, so
			// after the first call the cost of a get is one null test.
			get {
				// initial values
				if (_e2gFieldIDs == null) {
					// The new table is stored in the field before any Add call runs. If an Add
					// threw partway through, the field would already be non-null. Later gets would
					// then skip the block and return the partly filled table instead of trying
					// again.
					_e2gFieldIDs = new Hashtable();
					// Add, unlike assignment through the indexer, throws ArgumentException when
					// the key is already present. A key added anywhere in this block must
					// therefore differ, by exact ordinal comparison, from every key added before
					// it, or the first get throws. The value is always the empty string, so the
					// values carry no data at this point. To test for a field, use ContainsKey or
					// a null check on the indexer rather than comparing the value with "".
					_e2gFieldIDs.Add("Administrative_Controls", "");
					_e2gFieldIDs.Add("Age", "");
					_e2gFieldIDs.Add("Allowable_Stress", "");
					_e2gFieldIDs.Add("Amine_Crack_Type", "");
					_e2gFieldIDs.Add("Area", "");
					_e2gFieldIDs.Add("Area_Risk_Target", "");
					_e2gFieldIDs.Add("Asset_Identifier", "");
					_e2gFieldIDs.Add("Bend_Radius", "");
					_e2gFieldIDs.Add("BM_Calculated_Rate", "");
					_e2gFieldIDs.Add("BM_CODE", "");
					_e2gFieldIDs.Add("BM_Corrosion_Rate", "");
					_e2gFieldIDs.Add("BM_Estimated_Rate", "");
					_e2gFieldIDs.Add("BM_Gov_Thin_Corr_Rate", "");
					_e2gFieldIDs.Add("BM_GRADE", "");
					_e2gFieldIDs.Add("BM_Material_Multiplier", "");
					_e2gFieldIDs.Add("BM_Measured_Rate", "");
					_e2gFieldIDs.Add("BM_SIZE", "");
					_e2gFieldIDs.Add("BM_SPEC", "");
					_e2gFieldIDs.Add("BM_UNS", "");
					_e2gFieldIDs.Add("BM_YEAR", "");
					_e2gFieldIDs.Add("Branch_Design", "");
					_e2gFieldIDs.Add("Branch_Diameter", "");
					_e2gFieldIDs.Add("BRNH", "");
					_e2gFieldIDs.Add("Calculated_Susceptibility", "");
					_e2gFieldIDs.Add("Cl_Concentration", "");
					_e2gFieldIDs.Add("CM_CCT", "");
					_e2gFieldIDs.Add("CM_Gov_Thin_Corr_Rate", "");
					_e2gFieldIDs.Add("CM_GRADE", "");
					_e2gFieldIDs.Add("CM_SIZE", "");
					_e2gFieldIDs.Add("CM_SPEC", "");
					_e2gFieldIDs.Add("CM_UNS", "");
					_e2gFieldIDs.Add("CM_YEAR", "");
					_e2gFieldIDs.Add("CO3_Concentration", "");
					_e2gFieldIDs.Add("Coating_Installation_Date", "");
					_e2gFieldIDs.Add("Coating_Quality", "");
					_e2gFieldIDs.Add("COF", "");
					_e2gFieldIDs.Add("Complexity", "");
					_e2gFieldIDs.Add("Component", "");
					_e2gFieldIDs.Add("Component_Description", "");
					_e2gFieldIDs.Add("Component_Est_Liquid_Mass", "");
					_e2gFieldIDs.Add("Component_Start_Date", "");
					_e2gFieldIDs.Add("Component_Type", "");
					_e2gFieldIDs.Add("Corporation", "");
					_e2gFieldIDs.Add("Corrective_Action", "");
					_e2gFieldIDs.Add("Corrosion_Allow", "");
					_e2gFieldIDs.Add("Crown_Radius", "");
					_e2gFieldIDs.Add("Cyanides", "");
					_e2gFieldIDs.Add("Damage", "");
					_e2gFieldIDs.Add("Damage_Comments", "");
					_e2gFieldIDs.Add("Damage_Calculation_Flag", "");
					_e2gFieldIDs.Add("Damage_Type", "");
					_e2gFieldIDs.Add("Deadleg_Flag", "");
					_e2gFieldIDs.Add("Deadleg_Inspection", "");
					_e2gFieldIDs.Add("Design_Code", "");
					_e2gFieldIDs.Add("Design_Pressure", "");
					_e2gFieldIDs.Add("Detected", "");
					_e2gFieldIDs.Add("Detection_System", "");
					_e2gFieldIDs.Add("DF", "");
					_e2gFieldIDs.Add("DF_Target", "");
					_e2gFieldIDs.Add("DFATT", "");
					_e2gFieldIDs.Add("Diameter_InnerDiameter", "");
					_e2gFieldIDs.Add("Equipment", "");
					_e2gFieldIDs.Add("Equipment_Risk", "");
					_e2gFieldIDs.Add("Equipment_Start_Date", "");
					_e2gFieldIDs.Add("Equipment_Type", "");
					_e2gFieldIDs.Add("Est_Liquid_Volume", "");
					_e2gFieldIDs.Add("Est_Vapor_Volume", "");
					_e2gFieldIDs.Add("Estimated", "");
					_e2gFieldIDs.Add("External_Environment", "");
					_e2gFieldIDs.Add("Financial_Risk", "");
					_e2gFieldIDs.Add("Financial_Risk_Injury", "");
					_e2gFieldIDs.Add("Financial_Risk_Target", "");
					_e2gFieldIDs.Add("Financial_Risk_Toxic", "");
					_e2gFieldIDs.Add("Flow_Order_No", "");
					_e2gFieldIDs.Add("Fluid_Velocity", "");
					_e2gFieldIDs.Add("Force_Type", "");
					_e2gFieldIDs.Add("Furnished_Cladding_Thk", "");
					_e2gFieldIDs.Add("Furnished_Thk", "");
					_e2gFieldIDs.Add("Generic_Failure_Frequency", "");
					_e2gFieldIDs.Add("Geometry_Type", "");
					_e2gFieldIDs.Add("H2S_Content", "");
					_e2gFieldIDs.Add("Head_Major_to_Minor_Ratio", "");
					_e2gFieldIDs.Add("Heat_Tracing", "");
					_e2gFieldIDs.Add("Highest_Effective_Insp", "");
					_e2gFieldIDs.Add("Hydrogen_Partial_Pres", "");
					_e2gFieldIDs.Add("Initial_Fluid_Phase", "");
					_e2gFieldIDs.Add("Injection_Point_Flag", "");
					_e2gFieldIDs.Add("Injection_Point_Inspection_Flag", "");
					_e2gFieldIDs.Add("Injury_Risk", "");
					_e2gFieldIDs.Add("Insp_Date", "");
					_e2gFieldIDs.Add("Inspection_Plan_Basis", "");
					_e2gFieldIDs.Add("Inspection_Recommendation", "");
					_e2gFieldIDs.Add("Insulation", "");
					_e2gFieldIDs.Add("Insulation_Condition", "");
					_e2gFieldIDs.Add("Inventory_Group", "");
					_e2gFieldIDs.Add("J_Factor", "");
					_e2gFieldIDs.Add("Knuckle_Radius", "");
					_e2gFieldIDs.Add("Length", "");
					_e2gFieldIDs.Add("Likelihood_Category", "");
					_e2gFieldIDs.Add("Management_Factor", "");
					_e2gFieldIDs.Add("Management_Score", "");
					_e2gFieldIDs.Add("MAWP", "");
					_e2gFieldIDs.Add("Max_Insp_Int", "");
					_e2gFieldIDs.Add("Maximum_Risk", "");
					_e2gFieldIDs.Add("Maximum_Temperature", "");
					_e2gFieldIDs.Add("MDMT", "");
					_e2gFieldIDs.Add("Metric_Flag", "");
					_e2gFieldIDs.Add("Minimum_Temperature", "");
					_e2gFieldIDs.Add("Mitigation_System", "");
					_e2gFieldIDs.Add("NACE_Protection", "");
					_e2gFieldIDs.Add("NaOH_Conc", "");
					// This key and NO_Hightest_Effective_Insp further down differ in letter case
					// and in spelling. Under the case-sensitive matching both are separate
					// entries, and neither one is found by a lookup that uses the other's exact
					// form.
					_e2gFieldIDs.Add("No_Fatigue_Failures", "");
					_e2gFieldIDs.Add("No_Highest_Effective_Insp", "");
					_e2gFieldIDs.Add("Nominal_Diameter", "");
					_e2gFieldIDs.Add("Nominal_Thickness", "");
					_e2gFieldIDs.Add("Operating_Pressure", "");
					_e2gFieldIDs.Add("Operating_Temperature", "");
					_e2gFieldIDs.Add("Percent_Liquid_Volume", "");
					_e2gFieldIDs.Add("Percent_Manganese", "");
					_e2gFieldIDs.Add("Percent_Phosphorous", "");
					_e2gFieldIDs.Add("Percent_Silicon", "");
					_e2gFieldIDs.Add("Percent_Tin", "");
					_e2gFieldIDs.Add("Percent_Toxic", "");
					_e2gFieldIDs.Add("pH", "");
					_e2gFieldIDs.Add("pH_Water", "");
					_e2gFieldIDs.Add("pH_Water_Cl", "");
					_e2gFieldIDs.Add("Pipe_Condition", "");
					_e2gFieldIDs.Add("Pipe_Support_Penalty", "");
					_e2gFieldIDs.Add("Piping_System_Complexity", "");
					_e2gFieldIDs.Add("Plant", "");
					_e2gFieldIDs.Add("POF", "");
					_e2gFieldIDs.Add("Process_Fluid", "");
					_e2gFieldIDs.Add("PWHT", "");
					_e2gFieldIDs.Add("RBI_Date", "");
					_e2gFieldIDs.Add("Risk_Category", "");
					_e2gFieldIDs.Add("Risk_Matrix", "");
					_e2gFieldIDs.Add("SCE", "");
					_e2gFieldIDs.Add("Service_Experience_Adjustment", "");
					_e2gFieldIDs.Add("Shaking", "");
					_e2gFieldIDs.Add("Shaking_Duration_weeks", "");
					_e2gFieldIDs.Add("Soil_Water_Interface_Penalty", "");
					_e2gFieldIDs.Add("Solution_Type", "");
					_e2gFieldIDs.Add("Specified_Tmin", "");
					// Calculated_Tmin sits out of alphabetical order among the S keys. The
					// position has no effect, since a lookup depends only on the key string.
					_e2gFieldIDs.Add("Calculated_Tmin", "");
					_e2gFieldIDs.Add("Steam_Out", "");
					_e2gFieldIDs.Add("Sulfides_Moisture_Oxygen_During_Shutdown", "");
					_e2gFieldIDs.Add("Sulfur_Content", "");
					_e2gFieldIDs.Add("System_Status", "");
					_e2gFieldIDs.Add("Tank_Course_Height", "");
					_e2gFieldIDs.Add("Tank_Nominal_Diameter", "");
					_e2gFieldIDs.Add("Thermal_History", "");
					_e2gFieldIDs.Add("Thinning_Type", "");
					_e2gFieldIDs.Add("Time_Since_Last_Inspection", "");
					_e2gFieldIDs.Add("Total_DF", "");
					_e2gFieldIDs.Add("Total_Risk_At_Plan_Date_No_Inspection", "");
					_e2gFieldIDs.Add("Total_Risk_At_Plan_Date_With_Inspection", "");
					_e2gFieldIDs.Add("Total_Risk_At_Rbi_Date", "");
					_e2gFieldIDs.Add("Toxic_Duration", "");
					_e2gFieldIDs.Add("Toxic_Model", "");
					_e2gFieldIDs.Add("Toxic_Risk", "");
					_e2gFieldIDs.Add("Tref", "");
					_e2gFieldIDs.Add("Unit", "");
					_e2gFieldIDs.Add("Water", "");
					_e2gFieldIDs.Add("Weld_Joint_Effy", "");
            
					// From here the keys no longer follow alphabetical order. A Hashtable does not
					// promise to enumerate keys in the order they were added, so callers that loop
					// over the table must not rely on the order of these lines.
					_e2gFieldIDs.Add("Acid_Gas_Loading", "");
					_e2gFieldIDs.Add("HSAH_Conc", "");
					_e2gFieldIDs.Add("CM_Amine_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CM_Amine_Corrosion_Flag", "");
					_e2gFieldIDs.Add("BM_Amine_Corrosion_Rate", "");
					_e2gFieldIDs.Add("BM_Amine_Corrosion_Flag", "");
					_e2gFieldIDs.Add("BM_ASW_Corrosion_Flag", "");
					_e2gFieldIDs.Add("BM_ASW_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CM_ASW_Corrosion_Flag", "");
					_e2gFieldIDs.Add("CM_ASW_Corrosion_Rate", "");
					_e2gFieldIDs.Add("BM_CCT", "");
					_e2gFieldIDs.Add("Calculated_Pct_Liquid_Volume", "");
					_e2gFieldIDs.Add("Component_Calculated_Mass", "");
					_e2gFieldIDs.Add("Consequence_Modeler_Flag", "");
					_e2gFieldIDs.Add("Component_Liquid_Volume", "");
					_e2gFieldIDs.Add("Component_Vapor_Volume", "");
					_e2gFieldIDs.Add("Cone_Angle", "");
					_e2gFieldIDs.Add("Corporation_Description", "");
					_e2gFieldIDs.Add("Design_Temperature", "");
					_e2gFieldIDs.Add("Environmental_Cost", "");
					_e2gFieldIDs.Add("Equipment_Cost", "");
					_e2gFieldIDs.Add("Equipment_Description", "");
					_e2gFieldIDs.Add("Injury_Cost", "");
					_e2gFieldIDs.Add("Inspection_Option", "");
					_e2gFieldIDs.Add("Outage_Mult", "");
					_e2gFieldIDs.Add("Plan_Date", "");
					_e2gFieldIDs.Add("Population_Density", "");
					_e2gFieldIDs.Add("Production_Cost", "");
					_e2gFieldIDs.Add("Shellside_Mdmt", "");
					_e2gFieldIDs.Add("System_Specifier", "");
					_e2gFieldIDs.Add("Tubeside_MAWP", "");
					_e2gFieldIDs.Add("Turn_Around_Date_1", "");
					_e2gFieldIDs.Add("Turn_Around_Date_2", "");
					_e2gFieldIDs.Add("Volume", "");
					_e2gFieldIDs.Add("Weld_Joint_Effy_Calculated", "");
					_e2gFieldIDs.Add("BM_HCL_Corrosion_Flag", "");
					_e2gFieldIDs.Add("BM_HCL_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CM_HCL_Corrosion_Flag", "");
					_e2gFieldIDs.Add("CM_HCL_Corrosion_Rate", "");
					_e2gFieldIDs.Add("HCL_pH", "");
					_e2gFieldIDs.Add("HCL_Conc", "");
					_e2gFieldIDs.Add("Oxidant_Flag", "");
					_e2gFieldIDs.Add("Pitting_Flag", "");
					_e2gFieldIDs.Add("BM_HF_Corrosion_Flag", "");
					_e2gFieldIDs.Add("BM_HF_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CM_HF_Corrosion_Flag", "");
					_e2gFieldIDs.Add("CM_HF_Corrosion_Rate", "");
					_e2gFieldIDs.Add("HF_Acid_Conc", "");
					_e2gFieldIDs.Add("BM_High_Temperature_Oxidation_Flag", "");
					_e2gFieldIDs.Add("BM_High_Temperature_Oxidation_Rate", "");
					_e2gFieldIDs.Add("CM_High_Temperature_Oxidation_Flag", "");
					_e2gFieldIDs.Add("CM_High_Temperature_Oxidation_Rate", "");
					_e2gFieldIDs.Add("BM_Sour_Water_Corrosion_Flag", "");
					_e2gFieldIDs.Add("BM_Sour_Water_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CM_Sour_Water_Corrosion_Flag", "");
					_e2gFieldIDs.Add("CM_Sour_Water_Corrosion_Rate", "");
					_e2gFieldIDs.Add("Kp_NH4HS_Conc", "");
					_e2gFieldIDs.Add("Kp_Factor", "");
					_e2gFieldIDs.Add("BM_Sulfuric_Acid_Corrosion_Flag", "");
					_e2gFieldIDs.Add("BM_Sulfuric_Acid_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CM_Sulfuric_Acid_Corrosion_Flag", "");
					_e2gFieldIDs.Add("CM_Sulfuric_Acid_Corrosion_Rate", "");
					_e2gFieldIDs.Add("SA_Acid_Conc", "");
					_e2gFieldIDs.Add("BM_Sulfidic_Napthenic_Acid_Corrosion_Flag", "");
					_e2gFieldIDs.Add("BM_Sulfidic_Napthenic_Acid_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CM_Sulfidic_Napthenic_Acid_Corrosion_Flag", "");
					_e2gFieldIDs.Add("CM_Sulfidic_Napthenic_Acid_Corrosion_Rate", "");
					_e2gFieldIDs.Add("Sulfidic_Napthenic_Acid_Sulfur_Conc", "");
					_e2gFieldIDs.Add("TAN", "");
					_e2gFieldIDs.Add("BM_CO2_Corrosion_Flag", "");
					_e2gFieldIDs.Add("BM_CO2_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CM_CO2_Corrosion_Flag", "");
					_e2gFieldIDs.Add("CM_CO2_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CO2_Conc", "");
					_e2gFieldIDs.Add("CO2_Density", "");
					_e2gFieldIDs.Add("CO2_Dew_Point", "");
					_e2gFieldIDs.Add("CO2_Glycol", "");
					_e2gFieldIDs.Add("CO2_H2O", "");
					_e2gFieldIDs.Add("CO2_Inh", "");
					_e2gFieldIDs.Add("CO2_Liq_HC_Flag", "");
					_e2gFieldIDs.Add("CO2_Partial_Pressure", "");
					_e2gFieldIDs.Add("CO2_pH", "");
					_e2gFieldIDs.Add("CO2_Roughness", "");
					_e2gFieldIDs.Add("CO2_Type", "");
					_e2gFieldIDs.Add("CO2_Viscosity", "");
					_e2gFieldIDs.Add("BM_Tank_Flag", "");
					_e2gFieldIDs.Add("BM_Tank_Floor_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CM_Tank_Floor_Corrosion_Rate", "");
					_e2gFieldIDs.Add("Tank_Drainage_Adj", "");
					_e2gFieldIDs.Add("Tank_Pad_Adj", "");
					_e2gFieldIDs.Add("Tank_Prod_Base_Rate", "");
					_e2gFieldIDs.Add("Tank_Soil_Base_Rate", "");
					_e2gFieldIDs.Add("Tank_Steam_Coil_Adj", "");
					_e2gFieldIDs.Add("Tank_Bottom_Type_Adj", "");
					_e2gFieldIDs.Add("Tank_Cathodic_Protection_Adj", "");
					_e2gFieldIDs.Add("Tank_Product_Con_Flag_Adj", "");
					_e2gFieldIDs.Add("Tank_Product_Cond_Flag_Adj", "");
					_e2gFieldIDs.Add("Tank_Soil_Resistivity_Adj", "");
					_e2gFieldIDs.Add("Tank_Water_Draw_Off_Adj", "");
					_e2gFieldIDs.Add("Liner_Type", "");
					_e2gFieldIDs.Add("Liner_Condition", "");
					_e2gFieldIDs.Add("Online_Monitoring_Flag", "");
					_e2gFieldIDs.Add("Lining_Installation_Date", "");
					_e2gFieldIDs.Add("Susceptibility", "");
					// Paired with No_Highest_Effective_Insp above. Because matching is exact and
					// case-sensitive, the two strings are distinct keys, and adding both does not
					// trigger the duplicate-key exception from Add.
					_e2gFieldIDs.Add("NO_Hightest_Effective_Insp", "");
					_e2gFieldIDs.Add("Measured_Thickness ", "");
					_e2gFieldIDs.Add("CVN_Temp", "");
					_e2gFieldIDs.Add("Sigma_Amount", "");
					_e2gFieldIDs.Add("BRIT_Sigma_Amount", "");
					_e2gFieldIDs.Add("CRAKAmin_Ins_Cat", "");
					_e2gFieldIDs.Add("CRAKCarb_Ins_Cat", "");
					_e2gFieldIDs.Add("CRAKCaus_Ins_Cat", "");
					_e2gFieldIDs.Add("CRAKChlo_Ins_Cat", "");
					_e2gFieldIDs.Add("CRAKH2S_Ins_Cat", "");
					_e2gFieldIDs.Add("CRAKHICF_Ins_Cat", "");
					_e2gFieldIDs.Add("CRAKHICS_Ins_Cat", "");
					_e2gFieldIDs.Add("CRAKHSC_Ins_Cat", "");
					_e2gFieldIDs.Add("CRAKOthr_Ins_Cat", "");
					_e2gFieldIDs.Add("CRAKPTA_Ins_Cat", "");
					_e2gFieldIDs.Add("CUIF_Measured_Thickness", "");
					_e2gFieldIDs.Add("CUIA_Ins_Cat", "");
					_e2gFieldIDs.Add("CUIF_Ins_Cat", "");
					_e2gFieldIDs.Add("EXTF_Ins_Cat", "");
					_e2gFieldIDs.Add("EXTF_Measured_Thickness", "");
					_e2gFieldIDs.Add("HTHA_Ins_Cat", "");
					_e2gFieldIDs.Add("Inspection_Comments", "");
					_e2gFieldIDs.Add("SCC_Ins_Cat", "");
					_e2gFieldIDs.Add("THIN_Ins_Cat", "");
					_e2gFieldIDs.Add("THIN_Measured_Thickness", "");
					_e2gFieldIDs.Add("Specified_Cracking_Inspection_Category", "");
					_e2gFieldIDs.Add("Cracking_Inspection_Category", "");
					// No_Of_Cracking_Inspections and Cracking_No_Of_Inspections use the same words
					// in a different order. They are two independent keys, and each matches only
					// its own exact string.
					_e2gFieldIDs.Add("No_Of_Cracking_Inspections", "");
					_e2gFieldIDs.Add("Cracking_No_Of_Inspections", "");
					// Keys in this run mix the df_ and DF_ prefixes and vary the case of later
					// words as well. Because lookups are case-sensitive, a caller must use the
					// exact casing shown for each key. For example,
					// DF_HTHA_At_Plan_Date_No_Inspection matches as written, but so does the
					// lowercase df_htha_at_rbi_Date, and swapping their styles finds neither.
					_e2gFieldIDs.Add("df_brittle_fracture_at_Plan_Date_with_inspection", "");
					_e2gFieldIDs.Add("df_brittle_fracture_at_rbi_Date", "");
					_e2gFieldIDs.Add("df_brittle_fracture_at_Plan_Date_NO_inspection", "");
					_e2gFieldIDs.Add("df_brit_tar_years_ni", "");
					_e2gFieldIDs.Add("DF_Cracking_At_Plan_Date_With_Inspection", "");
					_e2gFieldIDs.Add("DF_Cracking_At_Plan_Date_No_Inspection", "");
					_e2gFieldIDs.Add("df_Cracking_at_rbi_Date", "");
					_e2gFieldIDs.Add("df_crak_tar_years_ni", "");
					_e2gFieldIDs.Add("DF_External_Damage_At_Plan_Date_With_Inspection", "");
					_e2gFieldIDs.Add("df_External_damage_at_rbi_Date", "");
					_e2gFieldIDs.Add("DF_External_Damage_At_Plan_Date_No_Inspection", "");
					_e2gFieldIDs.Add("df_ext_tar_years_ni", "");
					_e2gFieldIDs.Add("df_Fatigue_at_Plan_Date_with_inspection", "");
					_e2gFieldIDs.Add("df_Fatigue_at_Plan_Date_NO_inspection", "");
					_e2gFieldIDs.Add("df_Fatigue_at_rbi_Date", "");
					_e2gFieldIDs.Add("DF_HTHA_At_Plan_Date_With_Inspection", "");
					_e2gFieldIDs.Add("DF_HTHA_At_Plan_Date_No_Inspection", "");
					_e2gFieldIDs.Add("df_htha_at_rbi_Date", "");
					_e2gFieldIDs.Add("df_htha_tar_years_ni", "");
					_e2gFieldIDs.Add("df_mfat_tar_years_ni", "");
					_e2gFieldIDs.Add("DF_Thinning_At_Plan_Date_With_Inspection", "");
					_e2gFieldIDs.Add("DF_Thinning_At_Plan_Date_No_Inspection", "");
					_e2gFieldIDs.Add("df_Thinning_at_rbi_Date", "");
					_e2gFieldIDs.Add("df_thin_tar_years_ni", "");
					_e2gFieldIDs.Add("DF_Tot_Tar_Years_NI", "");
					_e2gFieldIDs.Add("DF_Total_At_Plan_Date_With_Inspection", "");
					_e2gFieldIDs.Add("DF_Total_At_Plan_Date_No_Inspection", "");
					_e2gFieldIDs.Add("DF_Total_At_Rbi_Date", "");
					_e2gFieldIDs.Add("No_Of_Ext_Damage_Inspections", "");
					_e2gFieldIDs.Add("External_Damage_No_Of_Inspection", "");
					_e2gFieldIDs.Add("Specified_Ext_Damage_Inspection_Category", "");
					_e2gFieldIDs.Add("External_Damage_Inspection_Category", "");
					_e2gFieldIDs.Add("Specified_HTHA_Inspection_Category", "");
					_e2gFieldIDs.Add("HTHA_Inspection_Category", "");
					_e2gFieldIDs.Add("No_Of_HTHA_Inspections", "");
					// HTHA_No_Of_Inspection here and HTHA_No_Of_Inspections near the end differ
					// only by the final letter. They are separate entries, so a lookup with one
					// never returns the other's slot.
					_e2gFieldIDs.Add("HTHA_No_Of_Inspection", "");
					_e2gFieldIDs.Add("Ext_Damage_Inspection_Date", "");
					_e2gFieldIDs.Add("Insp_Date_Plan_Ext_Damage", "");
					_e2gFieldIDs.Add("Cracking_Inspection_Date", "");
					_e2gFieldIDs.Add("Insp_Date_Plan_Cracking", "");
					_e2gFieldIDs.Add("HTHA_Inspection_Date", "");
					_e2gFieldIDs.Add("Insp_Date_Plan_HTHA", "");
					_e2gFieldIDs.Add("Thinning_Inspection_Date", "");
					_e2gFieldIDs.Add("Insp_Date_Plan_Thinnning", "");
					_e2gFieldIDs.Add("mod_specified_Plan_Date", "");
					// These Risk_ keys reuse the suffixes of the df_ and DF_ keys above and keep
					// their casing. For example, df_htha_at_rbi_Date becomes
					// Risk_htha_at_rbi_Date, and DF_Tot_Tar_Years_NI becomes
					// Risk_Tot_Tar_Years_NI. The run also adds Risk_Category_ and Risk_Matrix_
					// keys, which have no df_ counterpart.
					_e2gFieldIDs.Add("Risk_brittle_fracture_at_rbi_Date", "");
					_e2gFieldIDs.Add("Risk_brittle_fracture_at_Plan_Date_with_inspection", "");
					_e2gFieldIDs.Add("Risk_brittle_fracture_at_Plan_Date_NO_inspection", "");
					_e2gFieldIDs.Add("Risk_brit_tar_years_ni", "");
					_e2gFieldIDs.Add("Risk_Cracking_At_Plan_Date_With_Inspection", "");
					_e2gFieldIDs.Add("Risk_Cracking_At_Plan_Date_No_Inspection", "");
					_e2gFieldIDs.Add("Risk_Cracking_at_rbi_Date", "");
					_e2gFieldIDs.Add("Risk_crak_tar_years_ni", "");
					_e2gFieldIDs.Add("Risk_Category_At_Plan_Date_With_Inspection", "");
					_e2gFieldIDs.Add("Risk_Category_At_Plan_Date_No_Inspection", "");
					_e2gFieldIDs.Add("Risk_category_at_rbi_Date", "");
					_e2gFieldIDs.Add("Risk_External_Damage_At_Plan_Date_With_Inspection", "");
					_e2gFieldIDs.Add("Risk_External_damage_at_rbi_Date", "");
					_e2gFieldIDs.Add("Risk_External_Damage_At_Plan_Date_No_Inspection", "");
					_e2gFieldIDs.Add("Risk_ext_tar_years_ni", "");
					_e2gFieldIDs.Add("Risk_Fatigue_at_Plan_Date_with_inspection", "");
					_e2gFieldIDs.Add("Risk_Fatigue_at_Plan_Date_NO_inspection", "");
					_e2gFieldIDs.Add("Risk_Fatigue_at_rbi_Date", "");
					_e2gFieldIDs.Add("Risk_HTHA_At_Plan_Date_With_Inspection", "");
					_e2gFieldIDs.Add("Risk_HTHA_At_Plan_Date_No_Inspection", "");
					_e2gFieldIDs.Add("Risk_htha_at_rbi_Date", "");
					_e2gFieldIDs.Add("Risk_htha_tar_years_ni", "");
					_e2gFieldIDs.Add("Risk_mfat_tar_years_ni", "");
					_e2gFieldIDs.Add("Risk_Matrix_At_Plan_Date_With_Inspection", "");
					_e2gFieldIDs.Add("Risk_Matrix_At_Plan_Date_No_Inspection", "");
					_e2gFieldIDs.Add("Risk_Matrix_At_RBI_Date", "");
					_e2gFieldIDs.Add("Risk_Thinning_At_Plan_Date_With_Inspection", "");
					_e2gFieldIDs.Add("Risk_Thinning_At_Plan_Date_No_Inspection", "");
					_e2gFieldIDs.Add("Risk_Thinning_at_rbi_Date", "");
					_e2gFieldIDs.Add("Risk_thin_tar_years_ni", "");
					_e2gFieldIDs.Add("Risk_Tot_Tar_Years_NI", "");
					_e2gFieldIDs.Add("Specified_Plan_Date", "");
					_e2gFieldIDs.Add("Target_Date_NI", "");
					_e2gFieldIDs.Add("Target_Year_NI", "");
					_e2gFieldIDs.Add("Specified_Thinning_Inspection_Category", "");
					_e2gFieldIDs.Add("Thinning_Inspection_Category", "");
					// No_Of_Thinning_Inspections and Thinning_No_Of_Inspections at the end of the
					// block are distinct keys with reordered words. Each needs its own exact
					// string for a lookup to succeed.
					_e2gFieldIDs.Add("No_Of_Thinning_Inspections", "");
					_e2gFieldIDs.Add("tot_Risk_grad_plan", "");
					_e2gFieldIDs.Add("Tot_Risk_Cat_Tar_Years_NI", "");
					_e2gFieldIDs.Add("tot_Risk_grad_Plan_ni", "");
					_e2gFieldIDs.Add("tot_Risk_grad_rbi_Date", "");
					_e2gFieldIDs.Add("tot_Risk_grad_tar_years_ni", "");
					_e2gFieldIDs.Add("Tot_Risk_Matrix_Tar_Years_NI", "");
					_e2gFieldIDs.Add("years_at_rbi_Date", "");
					_e2gFieldIDs.Add("years_from_rbi_Date", "");
					// The BM_ and CM_ keys come in Flag and Rate forms for this group, as they do
					// for the Amine, ASW, HCL, HF and other groups above. Each of the four strings
					// is a separate entry that callers must name exactly.
					_e2gFieldIDs.Add("BM_CW_Corrosion_Flag", "");
					_e2gFieldIDs.Add("BM_CW_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CM_CW_Corrosion_Flag", "");
					_e2gFieldIDs.Add("CM_CW_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CW_Ca", "");
					_e2gFieldIDs.Add("CW_Cl", "");
					_e2gFieldIDs.Add("CW_MOA", "");
					_e2gFieldIDs.Add("CW_pH", "");
					_e2gFieldIDs.Add("CW_System", "");
					_e2gFieldIDs.Add("CW_TDS", "");
					_e2gFieldIDs.Add("CW_Temp", "");
					_e2gFieldIDs.Add("CW_Type", "");
					_e2gFieldIDs.Add("CW_Water", "");
					_e2gFieldIDs.Add("BM_Gov_Thin_Mech", "");
					_e2gFieldIDs.Add("CM_Gov_Thin_Mech", "");
					_e2gFieldIDs.Add("Corrosion_Type", "");
					_e2gFieldIDs.Add("Thinning_Supplemental", "");
					_e2gFieldIDs.Add("Total_BM_Corr_Rate", "");
					_e2gFieldIDs.Add("Total_CM_Corr_Rate", "");
					_e2gFieldIDs.Add("BM_H2S_H2_Corrosion_Flag", "");
					_e2gFieldIDs.Add("BM_H2S_H2_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CM_H2S_H2_Corrosion_Flag", "");
					_e2gFieldIDs.Add("CM_H2S_H2_Corrosion_Rate", "");
					_e2gFieldIDs.Add("Hydrocarbon_Type", "");
					_e2gFieldIDs.Add("H2S_Conc", "");
					_e2gFieldIDs.Add("BM_Soil_Corrosion_Flag", "");
					_e2gFieldIDs.Add("BM_Soil_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CM_Soil_Corrosion_Flag", "");
					_e2gFieldIDs.Add("CM_Soil_Corrosion_Rate", "");
					_e2gFieldIDs.Add("Soil_Base_Corrosion_Rate", "");
					_e2gFieldIDs.Add("Soil_Resistivity_Flag", "");
					_e2gFieldIDs.Add("Soil_Resistivity_Factor", "");
					_e2gFieldIDs.Add("Cathodic_Protect_Flag", "");
					_e2gFieldIDs.Add("Cathodic_Protect_Factor", "");
					_e2gFieldIDs.Add("Coating_Age_Factor", "");
					_e2gFieldIDs.Add("Coating_Base_Factor", "");
					_e2gFieldIDs.Add("Coating_Flag", "");
					_e2gFieldIDs.Add("Coating_Maint_Factor", "");
					_e2gFieldIDs.Add("Coating_Temp_Factor", "");
					_e2gFieldIDs.Add("CM_Measured_Rate", "");
					_e2gFieldIDs.Add("Online_Monitoring", "");
					// The key H2S is distinct from H2S_Content and H2S_Conc added earlier.
					// Hashtable keys match whole strings, not prefixes, so a lookup of "H2S" finds
					// only this entry.
					_e2gFieldIDs.Add("H2S", "");
					_e2gFieldIDs.Add("Chloride_In_Insulation", "");
					_e2gFieldIDs.Add("CM_Corrosion_Rate", "");
					_e2gFieldIDs.Add("CM_Estimated_Rate", "");
					_e2gFieldIDs.Add("ASW_H2O_Flag", "");
					_e2gFieldIDs.Add("ASW_pH", "");
					_e2gFieldIDs.Add("ASW_Oxygen", "");
					_e2gFieldIDs.Add("Amine_Type", "");
					_e2gFieldIDs.Add("Amine_Acid_Conc", "");
					_e2gFieldIDs.Add("Residual_Stress", "");
					_e2gFieldIDs.Add("Aeration", "");
					_e2gFieldIDs.Add("Tank_Prod_Base_Corr_Rate", "");
					_e2gFieldIDs.Add("Tank_Soil_Base_Corr_Rate", "");
					_e2gFieldIDs.Add("Component_Comments", "");
					_e2gFieldIDs.Add("Equipment_Est_Liquid_Mass", "");
					_e2gFieldIDs.Add("Toxicity_Area", "");
					_e2gFieldIDs.Add("Injury_Area", "");
					_e2gFieldIDs.Add("InvGrp_Liquid_Mass", "");
					_e2gFieldIDs.Add("Final_Phase", "");
					_e2gFieldIDs.Add("Financial_Cost", "");
					_e2gFieldIDs.Add("Equipment_Damage_Area", "");
					// HTHA_No_Of_Inspections is added here even though HTHA_No_Of_Inspection
					// already exists. Ordinal comparison treats the trailing "s" as a difference,
					// so Add accepts it and both entries exist side by side.
					_e2gFieldIDs.Add("HTHA_No_Of_Inspections", "");
					// This is the last Add before the block closes. Once control leaves the block,
					// the table holds every key listed above with "" as its value, and no later
					// get adds to it.
					_e2gFieldIDs.Add("Thinning_No_Of_Inspections", "");
				}
				// Returns the stored reference, not a copy. On the first call this is the table
				// just filled; on every later call it is the same object. Changes one caller makes
				// therefore persist for all later callers for as long as the static field lives.
				return _e2gFieldIDs;
			}
		}
	}
}
