/*
 * Declares one class holding a flat table of public string constants, each tying a C# identifier
 * to a fixed text value. Other code can then name these field strings by symbol instead of
 * repeating the literals. The class has no methods, no instance state and no order of use. The
 * text values, not the identifiers, are what reach any consumer. Both the casing and the exact
 * spelling of a value count when it is compared.
 */
namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
    /// <summary>
    /// Every member is a const, and a const is implicitly static. Members are therefore read as
    /// E2GFieldIDs.AGE and never through an instance, and creating an instance gains nothing
    /// because there is no per-object data. As compile-time constants, the values can appear in
    /// switch case labels and attribute arguments. A calling assembly copies each value into its
    /// own compiled code, so changing a value here takes effect there only after that assembly is
    /// rebuilt.
    /// </summary>
    public class E2GFieldIDs
    {
        /// <summary>
        /// The identifier is always upper snake case, but the value's casing follows no single
        /// rule. For example, ADMINISTRATIVE_CONTROLS maps to "Administrative_Controls" while
        /// BM_CODE maps to "BM_CODE". A key cannot be rebuilt from an identifier by changing its
        /// case; the literal must be read.
        /// </summary>
        public const string ADMINISTRATIVE_CONTROLS = "Administrative_Controls";
        public const string AGE = "Age";
        public const string ALLOWABLE_STRESS = "Allowable_Stress";
        public const string AMINE_CRACK_TYPE = "Amine_Crack_Type";
        public const string AREA = "Area";
        public const string AREA_RISK_TARGET = "Area_Risk_Target";
        public const string ASSET_IDENTIFIER = "Asset_Identifier";
        public const string BEND_RADIUS = "Bend_Radius";
        public const string BM_CALCULATED_RATE = "BM_Calculated_Rate";
        /// <summary>
        /// BM_CODE, BM_GRADE, BM_SIZE, BM_SPEC, BM_UNS and BM_YEAR have fully upper-case values.
        /// The rate entries around them, such as "BM_Corrosion_Rate", use mixed case, so a
        /// case-sensitive comparison must match each form exactly.
        /// </summary>
        public const string BM_CODE = "BM_CODE";
        public const string BM_CORROSION_RATE = "BM_Corrosion_Rate";
        public const string BM_ESTIMATED_RATE = "BM_Estimated_Rate";
        /// <summary>
        /// BM_GOV_THIN_CORR_RATE and the later BM_GOV_THIN_MECH are separate keys with separate
        /// values. The same is true of the CM_ pair at CM_GOV_THIN_CORR_RATE and CM_GOV_THIN_MECH.
        /// </summary>
        public const string BM_GOV_THIN_CORR_RATE = "BM_Gov_Thin_Corr_Rate";
        public const string BM_GRADE = "BM_GRADE";
        public const string BM_MATERIAL_MULTIPLIER = "BM_Material_Multiplier";
        public const string BM_MEASURED_RATE = "BM_Measured_Rate";
        public const string BM_SIZE = "BM_SIZE";
        public const string BM_SPEC = "BM_SPEC";
        public const string BM_UNS = "BM_UNS";
        public const string BM_YEAR = "BM_YEAR";
        public const string BRANCH_DESIGN = "Branch_Design";
        public const string BRANCH_DIAMETER = "Branch_Diameter";
        public const string BRNH = "BRNH";
        public const string CALCULATED_SUSCEPTIBILITY = "Calculated_Susceptibility";
        public const string CL_CONCENTRATION = "Cl_Concentration";
        /// <summary>
        /// The CM_ entries here (CCT, GRADE, SIZE, SPEC, UNS, YEAR) match the BM_ entries above by
        /// suffix. Their values are also fully upper case. BM_CCT, the BM_ counterpart of CM_CCT,
        /// is declared much further down, so declaration order does not group the pairs.
        /// </summary>
        public const string CM_CCT = "CM_CCT";
        public const string CM_GOV_THIN_CORR_RATE = "CM_Gov_Thin_Corr_Rate";
        public const string CM_GRADE = "CM_GRADE";
        public const string CM_SIZE = "CM_SIZE";
        public const string CM_SPEC = "CM_SPEC";
        public const string CM_UNS = "CM_UNS";
        public const string CM_YEAR = "CM_YEAR";
        public const string CO3_CONCENTRATION = "CO3_Concentration";
        public const string COATING_INSTALLATION_DATE = "Coating_Installation_Date";
        public const string COATING_QUALITY = "Coating_Quality";
        public const string COF = "COF";
        public const string COMPLEXITY = "Complexity";
        public const string COMPONENT = "Component";
        public const string COMPONENT_DESCRIPTION = "Component_Description";
        public const string COMPONENT_EST_LIQUID_MASS = "Component_Est_Liquid_Mass";
        public const string COMPONENT_START_DATE = "Component_Start_Date";
        public const string COMPONENT_TYPE = "Component_Type";
        public const string CORPORATION = "Corporation";
        public const string CORRECTIVE_ACTION = "Corrective_Action";
        public const string CORROSION_ALLOW = "Corrosion_Allow";
        public const string CROWN_RADIUS = "Crown_Radius";
        public const string CYANIDES = "Cyanides";
        public const string DAMAGE = "Damage";
        public const string DAMAGE_COMMENTS = "Damage_Comments";
        public const string DAMAGE_CALCULATION_FLAG = "Damage_Calculation_Flag";
        public const string DAMAGE_TYPE = "Damage_Type";
        public const string DEADLEG_FLAG = "Deadleg_Flag";
        public const string DEADLEG_INSPECTION = "Deadleg_Inspection";
        public const string DESIGN_CODE = "Design_Code";
        public const string DESIGN_PRESSURE = "Design_Pressure";
        public const string DETECTED = "Detected";
        public const string DETECTION_SYSTEM = "Detection_System";
        public const string DF = "DF";
        public const string DF_TARGET = "DF_Target";
        public const string DFATT = "DFATT";
        /// <summary>
        /// The value joins two words, "Diameter_InnerDiameter", in one key. Nothing else in the
        /// class refers to it or splits it.
        /// </summary>
        public const string DIAMETER_INNERDIAMETER = "Diameter_InnerDiameter";
        public const string EQUIPMENT = "Equipment";
        public const string EQUIPMENT_RISK = "Equipment_Risk";
        public const string EQUIPMENT_START_DATE = "Equipment_Start_Date";
        public const string EQUIPMENT_TYPE = "Equipment_Type";
        public const string EST_LIQUID_VOLUME = "Est_Liquid_Volume";
        public const string EST_VAPOR_VOLUME = "Est_Vapor_Volume";
        public const string ESTIMATED = "Estimated";
        public const string EXTERNAL_ENVIRONMENT = "External_Environment";
        public const string FINANCIAL_RISK = "Financial_Risk";
        public const string FINANCIAL_RISK_INJURY = "Financial_Risk_Injury";
        public const string FINANCIAL_RISK_TARGET = "Financial_Risk_Target";
        public const string FINANCIAL_RISK_TOXIC = "Financial_Risk_Toxic";
        public const string FLOW_ORDER_NO = "Flow_Order_No";
        public const string FLUID_VELOCITY = "Fluid_Velocity";
        public const string FORCE_TYPE = "Force_Type";
        public const string FURNISHED_CLADDING_THK = "Furnished_Cladding_Thk";
        public const string FURNISHED_THK = "Furnished_Thk";
        public const string GENERIC_FAILURE_FREQUENCY = "Generic_Failure_Frequency";
        public const string GEOMETRY_TYPE = "Geometry_Type";
        /// <summary>
        /// H2S_CONTENT ("H2S_Content"), the later H2S_CONC ("H2S_Conc") and H2S ("H2S") are three
        /// distinct constants with three distinct values. Picking one selects a different key than
        /// the others.
        /// </summary>
        public const string H2S_CONTENT = "H2S_Content";
        public const string HEAD_MAJOR_TO_MINOR_RATIO = "Head_Major_To_Minor_Ratio";
        public const string HEAT_TRACING = "Heat_Tracing";
        public const string HIGHEST_EFFECTIVE_INSP = "Highest_Effective_Insp";
        public const string HYDROGEN_PARTIAL_PRES = "Hydrogen_Partial_Pres";
        public const string INITIAL_FLUID_PHASE = "Initial_Fluid_Phase";
        public const string INJECTION_POINT_FLAG = "Injection_Point_Flag";
        public const string INJECTION_POINT_INSPECTION_FLAG = "Injection_Point_Inspection_Flag";
        public const string INJURY_RISK = "Injury_Risk";
        public const string INSP_DATE = "Insp_Date";
        public const string INSPECTION_PLAN_BASIS = "Inspection_Plan_Basis";
        public const string INSPECTION_RECOMMENDATION = "Inspection_Recommendation";
        public const string INSULATION = "Insulation";
        public const string INSULATION_CONDITION = "Insulation_Condition";
        public const string INVENTORY_GROUP = "Inventory_Group";
        public const string J_FACTOR = "J_Factor";
        public const string KNUCKLE_RADIUS = "Knuckle_Radius";
        public const string LENGTH = "Length";
        public const string LIKELIHOOD_CATEGORY = "Likelihood_Category";
        public const string MANAGEMENT_FACTOR = "Management_Factor";
        public const string MANAGEMENT_SCORE = "Management_Score";
        public const string MAWP = "MAWP";
        public const string MAX_INSP_INT = "Max_Insp_Int";
        public const string MAXIMUM_RISK = "Maximum_Risk";
        public const string MAXIMUM_TEMPERATURE = "Maximum_Temperature";
        public const string MDMT = "MDMT";
        public const string METRIC_FLAG = "Metric_Flag";
        public const string MINIMUM_TEMPERATURE = "Minimum_Temperature";
        public const string MITIGATION_SYSTEM = "Mitigation_System";
        public const string NACE_PROTECTION = "NACE_Protection";
        public const string NAOH_CONC = "NaOH_Conc";
        public const string NO_FATIGUE_FAILURES = "No_Fatigue_Failures";
        /// <summary>
        /// NO_HIGHEST_EFFECTIVE_INSP holds "No_Highest_Effective_Insp". The later
        /// NO_HIGHTEST_EFFECTIVE_INSP holds "NO_Hightest_Effective_Insp", which differs in both
        /// spelling and casing. The two are not interchangeable, and a string comparison will not
        /// treat them as equal.
        /// </summary>
        public const string NO_HIGHEST_EFFECTIVE_INSP = "No_Highest_Effective_Insp";
        public const string NOMINAL_DIAMETER = "Nominal_Diameter";
        public const string NOMINAL_THICKNESS = "Nominal_Thickness";
        public const string OPERATING_PRESSURE = "Operating_Pressure";
        public const string OPERATING_TEMPERATURE = "Operating_Temperature";
        public const string PERCENT_LIQUID_VOLUME = "Percent_Liquid_Volume";
        public const string PERCENT_MANGANESE = "Percent_Manganese";
        public const string PERCENT_PHOSPHOROUS = "Percent_Phosphorous";
        public const string PERCENT_SILICON = "Percent_Silicon";
        public const string PERCENT_TIN = "Percent_Tin";
        public const string PERCENT_TOXIC = "Percent_Toxic";
        /// <summary>
        /// The value starts with a lower-case p ("pH"). A case-sensitive comparison against "PH"
        /// therefore does not match. The same holds for PH_WATER, PH_WATER_CL and the later HCL_PH,
        /// CO2_PH, CW_PH and ASW_PH, whose values all contain "pH".
        /// </summary>
        public const string PH = "pH";
        public const string PH_WATER = "pH_Water";
        public const string PH_WATER_CL = "pH_Water_Cl";
        public const string PIPE_CONDITION = "Pipe_Condition";
        public const string PIPE_SUPPORT_PENALTY = "Pipe_Support_Penalty";
        public const string PIPING_SYSTEM_COMPLEXITY = "Piping_System_Complexity";
        public const string PLANT = "Plant";
        public const string POF = "POF";
        public const string PROCESS_FLUID = "Process_Fluid";
        public const string PWHT = "PWHT";
        public const string RBI_DATE = "RBI_Date";
        public const string RISK_CATEGORY = "Risk_Category";
        public const string RISK_MATRIX = "Risk_Matrix";
        public const string SCE = "SCE";
        public const string SERVICE_EXPERIENCE_ADJUSTMENT = "Service_Experience_Adjustment";
        public const string SHAKING = "Shaking";
        /// <summary>
        /// The value ends in a lower-case "weeks" ("Shaking_Duration_weeks"), unlike the title-case
        /// words elsewhere in it. Any lookup must keep that casing.
        /// </summary>
        public const string SHAKING_DURATION_WEEKS = "Shaking_Duration_weeks";
        public const string SOIL_WATER_INTERFACE_PENALTY = "Soil_Water_Interface_Penalty";
        public const string SOLUTION_TYPE = "Solution_Type";
        /// <summary>
        /// SPECIFIED_TMIN and CALCULATED_TMIN break the alphabetical run that ends with
        /// WELD_JOINT_EFFY. Declaration order has no effect on any value, so entries may be placed
        /// anywhere without changing behaviour.
        /// </summary>
        public const string SPECIFIED_TMIN = "Specified_Tmin";
        public const string CALCULATED_TMIN = "Calculated_Tmin";
        public const string STEAM_OUT = "Steam_Out";
        public const string SULFIDES_MOISTURE_OXYGEN_DURING_SHUTDOWN = "Sulfides_Moisture_Oxygen_During_Shutdown";
        public const string SULFUR_CONTENT = "Sulfur_Content";
        public const string SYSTEM_STATUS = "System_Status";
        public const string TANK_COURSE_HEIGHT = "Tank_Course_Height";
        public const string TANK_NOMINAL_DIAMETER = "Tank_Nominal_Diameter";
        public const string THERMAL_HISTORY = "Thermal_History";
        public const string THINNING_TYPE = "Thinning_Type";
        public const string TIME_SINCE_LAST_INSPECTION = "Time_Since_Last_Inspection";
        public const string TOTAL_DF = "Total_DF";
        public const string TOTAL_RISK_AT_PLAN_DATE_NO_INSPECTION = "Total_Risk_At_Plan_Date_No_Inspection";
        public const string TOTAL_RISK_AT_PLAN_DATE_WITH_INSPECTION = "Total_Risk_At_Plan_Date_With_Inspection";
        public const string TOTAL_RISK_AT_RBI_DATE = "Total_Risk_At_Rbi_Date";
        public const string TOXIC_DURATION = "Toxic_Duration";
        public const string TOXIC_MODEL = "Toxic_Model";
        public const string TOXIC_RISK = "Toxic_Risk";
        public const string TREF = "Tref";
        public const string UNIT = "Unit";
        public const string WATER = "Water";
        public const string WELD_JOINT_EFFY = "Weld_Joint_Effy";
        /// <summary>
        /// Entries from here on are no longer alphabetical. They come in clusters, mostly BM_/CM_
        /// flag-and-rate sets followed by their related inputs. A new constant's position is free,
        /// but a reader looking for a name should search rather than scan alphabetically.
        /// </summary>
        public const string ACID_GAS_LOADING = "Acid_Gas_Loading";
        public const string HSAH_CONC = "HSAH_Conc";
        /// <summary>
        /// The amine set holds four keys: CM_ rate and flag, then BM_ rate and flag. The ASW set
        /// that follows lists flag before rate. The members are equivalent whatever their order.
        /// </summary>
        public const string CM_AMINE_CORROSION_RATE = "CM_Amine_Corrosion_Rate";
        public const string CM_AMINE_CORROSION_FLAG = "CM_Amine_Corrosion_Flag"; 
        public const string BM_AMINE_CORROSION_RATE = "BM_Amine_Corrosion_Rate";
        public const string BM_AMINE_CORROSION_FLAG = "BM_Amine_Corrosion_Flag"; 
        public const string BM_ASW_CORROSION_FLAG = "BM_ASW_Corrosion_Flag";
        public const string BM_ASW_CORROSION_RATE = "BM_ASW_Corrosion_Rate";
        public const string CM_ASW_CORROSION_FLAG = "CM_ASW_Corrosion_Flag";
        public const string CM_ASW_CORROSION_RATE = "CM_ASW_Corrosion_Rate";
        public const string BM_CCT = "BM_CCT";
        /// <summary>
        /// CALCULATED_PCT_LIQUID_VOLUME ("Calculated_Pct_Liquid_Volume") and the earlier
        /// PERCENT_LIQUID_VOLUME ("Percent_Liquid_Volume") are different keys.
        /// </summary>
        public const string CALCULATED_PCT_LIQUID_VOLUME = "Calculated_Pct_Liquid_Volume";
        public const string COMPONENT_CALCULATED_MASS = "Component_Calculated_Mass";
        public const string CONSEQUENCE_MODELER_FLAG = "Consequence_Modeler_Flag";
        /// <summary>
        /// COMPONENT_LIQUID_VOLUME and COMPONENT_VAPOR_VOLUME are separate from the earlier
        /// EST_LIQUID_VOLUME and EST_VAPOR_VOLUME. They are also separate from VOLUME further down.
        /// Each has its own value.
        /// </summary>
        public const string COMPONENT_LIQUID_VOLUME = "Component_Liquid_Volume";
        public const string COMPONENT_VAPOR_VOLUME = "Component_Vapor_Volume";
        public const string CONE_ANGLE = "Cone_Angle";
        public const string CORPORATION_DESCRIPTION = "Corporation_Description";
        public const string DESIGN_TEMPERATURE = "Design_Temperature";
        public const string ENVIRONMENTAL_COST = "Environmental_Cost";
        public const string EQUIPMENT_COST = "Equipment_Cost";
        public const string EQUIPMENT_DESCRIPTION = "Equipment_Description";
        public const string INJURY_COST = "Injury_Cost";
        public const string INSPECTION_OPTION = "Inspection_Option";
        public const string OUTAGE_MULT = "Outage_Mult";
        /// <summary>
        /// PLAN_DATE ("Plan_Date") is distinct from SPECIFIED_PLAN_DATE and MOD_SPECIFIED_PLAN_DATE
        /// further down. Choosing between them selects a different string.
        /// </summary>
        public const string PLAN_DATE = "Plan_Date"; 
        public const string POPULATION_DENSITY = "Population_Density";
        public const string PRODUCTION_COST = "Production_Cost";
        public const string SHELLSIDE_MDMT = "Shellside_Mdmt";
        public const string SYSTEM_SPECIFIER = "System_Specifier";
        public const string TUBESIDE_MAWP = "Tubeside_MAWP";
        /// <summary>
        /// TURN_AROUND_DATE_1 and TURN_AROUND_DATE_2 differ only in their numeric suffix. The
        /// suffix is part of each value.
        /// </summary>
        public const string TURN_AROUND_DATE_1 = "Turn_Around_Date_1";
        public const string TURN_AROUND_DATE_2 = "Turn_Around_Date_2";
        public const string VOLUME = "Volume";
        /// <summary>
        /// WELD_JOINT_EFFY_CALCULATED is a key separate from WELD_JOINT_EFFY, with its own value.
        /// </summary>
        public const string WELD_JOINT_EFFY_CALCULATED = "Weld_Joint_Effy_Calculated"; 
        /// <summary>
        /// The HCL set follows the four-key pattern BM_ flag, BM_ rate, CM_ flag, CM_ rate, then
        /// lists inputs of its own (HCL_PH, HCL_CONC, OXIDANT_FLAG, PITTING_FLAG). The HF,
        /// high-temperature oxidation, sour water, sulfuric, sulfidic, CO2, CW, H2S_H2 and soil
        /// sets below use the same four-key shape.
        /// </summary>
        public const string BM_HCL_CORROSION_FLAG = "BM_HCL_Corrosion_Flag";
        public const string BM_HCL_CORROSION_RATE = "BM_HCL_Corrosion_Rate";
        public const string CM_HCL_CORROSION_FLAG = "CM_HCL_Corrosion_Flag";
        public const string CM_HCL_CORROSION_RATE = "CM_HCL_Corrosion_Rate";
        public const string HCL_PH = "HCL_pH";
        public const string HCL_CONC = "HCL_Conc";
        public const string OXIDANT_FLAG = "Oxidant_Flag";
        public const string PITTING_FLAG = "Pitting_Flag";
        public const string BM_HF_CORROSION_FLAG = "BM_HF_Corrosion_Flag";
        public const string BM_HF_CORROSION_RATE = "BM_HF_Corrosion_Rate";
        public const string CM_HF_CORROSION_FLAG = "CM_HF_Corrosion_Flag";
        public const string CM_HF_CORROSION_RATE = "CM_HF_Corrosion_Rate";
        public const string HF_ACID_CONC = "HF_Acid_Conc";
        public const string BM_HIGH_TEMPERATURE_OXIDATION_FLAG = "BM_High_Temperature_Oxidation_Flag";
        public const string BM_HIGH_TEMPERATURE_OXIDATION_RATE = "BM_High_Temperature_Oxidation_Rate";
        public const string CM_HIGH_TEMPERATURE_OXIDATION_FLAG = "CM_High_Temperature_Oxidation_Flag";
        public const string CM_HIGH_TEMPERATURE_OXIDATION_RATE = "CM_High_Temperature_Oxidation_Rate";
        public const string BM_SOUR_WATER_CORROSION_FLAG = "BM_Sour_Water_Corrosion_Flag";
        public const string BM_SOUR_WATER_CORROSION_RATE = "BM_Sour_Water_Corrosion_Rate";
        public const string CM_SOUR_WATER_CORROSION_FLAG = "CM_Sour_Water_Corrosion_Flag";
        public const string CM_SOUR_WATER_CORROSION_RATE = "CM_Sour_Water_Corrosion_Rate";
        /// <summary>
        /// KP_NH4HS_CONC and KP_FACTOR have mixed-case values starting "Kp_". Their exact casing
        /// must be kept.
        /// </summary>
        public const string KP_NH4HS_CONC = "Kp_NH4HS_Conc";
        public const string KP_FACTOR = "Kp_Factor";
        public const string BM_SULFURIC_ACID_CORROSION_FLAG = "BM_Sulfuric_Acid_Corrosion_Flag";
        public const string BM_SULFURIC_ACID_CORROSION_RATE = "BM_Sulfuric_Acid_Corrosion_Rate";
        public const string CM_SULFURIC_ACID_CORROSION_FLAG = "CM_Sulfuric_Acid_Corrosion_Flag";
        public const string CM_SULFURIC_ACID_CORROSION_RATE = "CM_Sulfuric_Acid_Corrosion_Rate";
        public const string SA_ACID_CONC = "SA_Acid_Conc";
        public const string BM_SULFIDIC_NAPTHENIC_ACID_CORROSION_FLAG = "BM_Sulfidic_Napthenic_Acid_Corrosion_Flag";
        public const string BM_SULFIDIC_NAPTHENIC_ACID_CORROSION_RATE = "BM_Sulfidic_Napthenic_Acid_Corrosion_Rate";
        public const string CM_SULFIDIC_NAPTHENIC_ACID_CORROSION_FLAG = "CM_Sulfidic_Napthenic_Acid_Corrosion_Flag";
        public const string CM_SULFIDIC_NAPTHENIC_ACID_CORROSION_RATE = "CM_Sulfidic_Napthenic_Acid_Corrosion_Rate";
        public const string SULFIDIC_NAPTHENIC_ACID_SULFUR_CONC = "Sulfidic_Napthenic_Acid_Sulfur_Conc";
        /// <summary>
        /// TAN closes the sulfidic set. Its value is the upper-case "TAN", and the entry is a
        /// single key with no BM_/CM_ pairing.
        /// </summary>
        public const string TAN = "TAN"; 
        /// <summary>
        /// The CO2 set holds four rate and flag keys plus eleven CO2_-prefixed inputs. Several of
        /// those inputs mix cases, such as "CO2_pH" and "CO2_Liq_HC_Flag".
        /// </summary>
        public const string BM_CO2_CORROSION_FLAG = "BM_CO2_Corrosion_Flag";
        public const string BM_CO2_CORROSION_RATE = "BM_CO2_Corrosion_Rate";
        public const string CM_CO2_CORROSION_FLAG = "CM_CO2_Corrosion_Flag";
        public const string CM_CO2_CORROSION_RATE = "CM_CO2_Corrosion_Rate";
        public const string CO2_CONC = "CO2_Conc";
        public const string CO2_DENSITY = "CO2_Density";
        public const string CO2_DEW_POINT = "CO2_Dew_Point";
        public const string CO2_GLYCOL = "CO2_Glycol";
        public const string CO2_H2O = "CO2_H2O";
        public const string CO2_INH = "CO2_Inh";
        public const string CO2_LIQ_HC_FLAG = "CO2_Liq_HC_Flag";
        public const string CO2_PARTIAL_PRESSURE = "CO2_Partial_Pressure";
        public const string CO2_PH = "CO2_pH";
        public const string CO2_ROUGHNESS = "CO2_Roughness";
        public const string CO2_TYPE = "CO2_Type";
        public const string CO2_VISCOSITY = "CO2_Viscosity";
        /// <summary>
        /// The tank set does not follow the four-key pattern. It holds one flag (BM_TANK_FLAG), one
        /// BM_ rate and one CM_ rate, with no CM_ tank flag, followed by the TANK_ adjustment and
        /// base-rate inputs.
        /// </summary>
        public const string BM_TANK_FLAG = "BM_Tank_Flag";
        public const string BM_TANK_FLOOR_CORROSION_RATE = "BM_Tank_Floor_Corrosion_Rate";
        public const string CM_TANK_FLOOR_CORROSION_RATE = "CM_Tank_Floor_Corrosion_Rate";
        public const string TANK_DRAINAGE_ADJ = "Tank_Drainage_Adj";
        public const string TANK_PAD_ADJ = "Tank_Pad_Adj";
        /// <summary>
        /// TANK_PROD_BASE_RATE and TANK_SOIL_BASE_RATE are distinct from TANK_PROD_BASE_CORR_RATE
        /// and TANK_SOIL_BASE_CORR_RATE further down. All four are separate keys.
        /// </summary>
        public const string TANK_PROD_BASE_RATE = "Tank_Prod_Base_Rate";
        public const string TANK_SOIL_BASE_RATE = "Tank_Soil_Base_Rate";
        public const string TANK_STEAM_COIL_ADJ = "Tank_Steam_Coil_Adj";
        public const string TANK_BOTTOM_TYPE_ADJ = "Tank_Bottom_Type_Adj";
        public const string TANK_CATHODIC_PROTECTION_ADJ = "Tank_Cathodic_Protection_Adj";
        /// <summary>
        /// TANK_PRODUCT_CON_FLAG_ADJ and TANK_PRODUCT_COND_FLAG_ADJ differ by one letter in both
        /// identifier and value. They are therefore two separate keys.
        /// </summary>
        public const string TANK_PRODUCT_CON_FLAG_ADJ = "Tank_Product_Con_Flag_Adj";
        public const string TANK_PRODUCT_COND_FLAG_ADJ = "Tank_Product_Cond_Flag_Adj";
        public const string TANK_SOIL_RESISTIVITY_ADJ = "Tank_Soil_Resistivity_Adj";
        public const string TANK_WATER_DRAW_OFF_ADJ = "Tank_Water_Draw_Off_Adj";
        public const string LINER_TYPE = "Liner_Type";
        public const string LINER_CONDITION = "Liner_Condition";
        /// <summary>
        /// ONLINE_MONITORING_FLAG ("Online_Monitoring_Flag") and the later ONLINE_MONITORING
        /// ("Online_Monitoring") are separate keys.
        /// </summary>
        public const string ONLINE_MONITORING_FLAG = "Online_Monitoring_Flag";
        public const string LINING_INSTALLATION_DATE = "Lining_Installation_Date";
        /// <summary>
        /// SUSCEPTIBILITY ("Susceptibility") is distinct from CALCULATED_SUSCEPTIBILITY
        /// ("Calculated_Susceptibility") earlier in the class.
        /// </summary>
        public const string SUSCEPTIBILITY = "Susceptibility";
        public const string NO_HIGHTEST_EFFECTIVE_INSP = "NO_Hightest_Effective_Insp";
        public const string MEASURED_THICKNESS = "Measured_Thickness";
        /// <summary>
        /// SIGMA_AMOUNT ("Sigma_Amount") and BRIT_SIGMA_AMOUNT ("BRIT_Sigma_Amount") are separate
        /// keys.
        /// </summary>
        public const string CVN_TEMP = "CVN_Temp";
        public const string SIGMA_AMOUNT = "Sigma_Amount";
        public const string BRIT_SIGMA_AMOUNT = "BRIT_Sigma_Amount";
        /// <summary>
        /// The CRAK..._INS_CAT run holds ten keys. Each value keeps "CRAK" in capitals and follows
        /// it with a suffix whose casing varies, such as "CRAKAmin_Ins_Cat" against
        /// "CRAKH2S_Ins_Cat". The values must be copied exactly rather than built from a pattern.
        /// </summary>
        public const string CRAKAMIN_INS_CAT = "CRAKAmin_Ins_Cat";
        public const string CRAKCARB_INS_CAT = "CRAKCarb_Ins_Cat";
        public const string CRAKCAUS_INS_CAT = "CRAKCaus_Ins_Cat";
        public const string CRAKCHLO_INS_CAT = "CRAKChlo_Ins_Cat";
        public const string CRAKH2S_INS_CAT = "CRAKH2S_Ins_Cat";
        public const string CRAKHICF_INS_CAT = "CRAKHICF_Ins_Cat";
        public const string CRAKHICS_INS_CAT = "CRAKHICS_Ins_Cat";
        public const string CRAKHSC_INS_CAT = "CRAKHSC_Ins_Cat";
        public const string CRAKOTHR_INS_CAT = "CRAKOthr_Ins_Cat";
        public const string CRAKPTA_INS_CAT = "CRAKPTA_Ins_Cat";
        /// <summary>
        /// The CUIF, CUIA, EXTF, HTHA, SCC and THIN entries pair an _Ins_Cat key with, for some
        /// prefixes, a _Measured_Thickness key. MEASURED_THICKNESS, declared above without a
        /// prefix, is a further separate key.
        /// </summary>
        public const string CUIF_MEASURED_THICKNESS = "CUIF_Measured_Thickness";
        public const string CUIA_INS_CAT = "CUIA_Ins_Cat";
        public const string CUIF_INS_CAT = "CUIF_Ins_Cat";
        public const string EXTF_INS_CAT = "EXTF_Ins_Cat";
        public const string EXTF_MEASURED_THICKNESS = "EXTF_Measured_Thickness";
        public const string HTHA_INS_CAT = "HTHA_Ins_Cat";
        /// <summary>
        /// The identifier adds a word the value does not contain: INSPECTION_HISTORY_COMMENTS holds
        /// "Inspection_Comments". Searching by the value will not turn up the identifier text.
        /// </summary>
        public const string INSPECTION_HISTORY_COMMENTS = "Inspection_Comments";
        public const string SCC_INS_CAT = "SCC_Ins_Cat";
        public const string THIN_INS_CAT = "THIN_Ins_Cat";
        public const string THIN_MEASURED_THICKNESS = "THIN_Measured_Thickness";
        /// <summary>
        /// Identifier and value order their words differently. CRACKING_INSPECTION_CATEGORY holds
        /// "Specified_Cracking_Inspection_Category" and CRACKING_NO_OF_INSPECTIONS holds
        /// "No_Of_Cracking_Inspections", so neither can be derived from the other.
        /// </summary>
        public const string CRACKING_INSPECTION_CATEGORY = "Specified_Cracking_Inspection_Category";
        public const string CRACKING_NO_OF_INSPECTIONS = "No_Of_Cracking_Inspections";
        /// <summary>
        /// The DF_ run gives each damage kind values at the RBI date and at the plan date with and
        /// without inspection, plus a _TAR_YEARS_NI value for most kinds. Value casing varies by
        /// kind: brittle fracture uses "df_..._with_inspection", while cracking uses
        /// "DF_..._With_Inspection". Each literal must be kept exactly.
        /// </summary>
        public const string DF_BRITTLE_FRACTURE_AT_PLAN_DATE_WITH_INSPECTION = "df_brittle_fracture_at_Plan_Date_with_inspection"; 
        public const string DF_BRITTLE_FRACTURE_AT_RBI_DATE = "df_brittle_fracture_at_rbi_Date"; 
        public const string DF_BRITTLE_FRACTURE_AT_PLAN_DATE_NO_INSPECTION = "df_brittle_fracture_at_Plan_Date_NO_inspection"; 
        public const string DF_BRIT_TAR_YEARS_NI = "df_brit_tar_years_ni"; 
        public const string DF_CRACKING_AT_PLAN_DATE_WITH_INSPECTION = "DF_Cracking_At_Plan_Date_With_Inspection";
        public const string DF_CRACKING_AT_PLAN_DATE_NO_INSPECTION = "DF_Cracking_At_Plan_Date_No_Inspection";
        public const string DF_CRACKING_AT_RBI_DATE = "df_Cracking_at_rbi_Date"; 
        public const string DF_CRAK_TAR_YEARS_NI = "df_crak_tar_years_ni";
        public const string DF_EXTERNAL_DAMAGE_AT_PLAN_DATE_WITH_INSPECTION = "DF_External_Damage_At_Plan_Date_With_Inspection"; 
        public const string DF_EXTERNAL_DAMAGE_AT_RBI_DATE = "df_External_damage_at_rbi_Date";
        public const string DF_EXTERNAL_DAMAGE_AT_PLAN_DATE_NO_INSPECTION = "DF_External_Damage_At_Plan_Date_No_Inspection"; 
        public const string DF_EXT_TAR_YEARS_NI = "df_ext_tar_years_ni"; 
        /// <summary>
        /// The fatigue entries hold rbi-date and plan-date values but no DF_FATIGUE_TAR_YEARS_NI.
        /// DF_MFAT_TAR_YEARS_NI is a separate key with its own value.
        /// </summary>
        public const string DF_FATIGUE_AT_PLAN_DATE_WITH_INSPECTION = "df_Fatigue_at_Plan_Date_with_inspection";
        public const string DF_FATIGUE_AT_PLAN_DATE_NO_INSPECTION = "df_Fatigue_at_Plan_Date_NO_inspection";
        public const string DF_FATIGUE_AT_RBI_DATE = "df_Fatigue_at_rbi_Date"; 
        public const string DF_HTHA_AT_PLAN_DATE_WITH_INSPECTION = "DF_HTHA_At_Plan_Date_With_Inspection"; 
        public const string DF_HTHA_AT_PLAN_DATE_NO_INSPECTION = "DF_HTHA_At_Plan_Date_No_Inspection"; 
        public const string DF_HTHA_AT_RBI_DATE = "df_htha_at_rbi_Date"; 
        public const string DF_HTHA_TAR_YEARS_NI = "df_htha_tar_years_ni"; 
        public const string DF_MFAT_TAR_YEARS_NI = "df_mfat_tar_years_ni";
        public const string DF_THINNING_AT_PLAN_DATE_WITH_INSPECTION = "DF_Thinning_At_Plan_Date_With_Inspection"; 
        public const string DF_THINNING_AT_PLAN_DATE_NO_INSPECTION = "DF_Thinning_At_Plan_Date_No_Inspection"; 
        public const string DF_THINNING_AT_RBI_DATE = "df_Thinning_at_rbi_Date"; 
        public const string DF_THIN_TAR_YEARS_NI = "df_thin_tar_years_ni"; 
        /// <summary>
        /// The DF_TOT and DF_TOTAL entries use title case ("DF_Total_At_Rbi_Date"). The per-kind
        /// rbi-date values above use lower-case "df_" and "rbi". Both forms sit side by side in the
        /// class.
        /// </summary>
        public const string DF_TOT_TAR_YEARS_NI = "DF_Tot_Tar_Years_NI";
        public const string DF_TOTAL_AT_PLAN_DATE_WITH_INSPECTION = "DF_Total_At_Plan_Date_With_Inspection";
        public const string DF_TOTAL_AT_PLAN_DATE_NO_INSPECTION = "DF_Total_At_Plan_Date_No_Inspection";
        public const string DF_TOTAL_AT_RBI_DATE = "DF_Total_At_Rbi_Date";
        /// <summary>
        /// The identifier and the value again order their words differently, for example
        /// EXTERNAL_DAMAGE_NO_OF_INSPECTION holds "No_Of_Ext_Damage_Inspections". The identifier is
        /// singular and the value is plural.
        /// </summary>
        public const string EXTERNAL_DAMAGE_NO_OF_INSPECTION = "No_Of_Ext_Damage_Inspections";
        public const string EXTERNAL_DAMAGE_INSPECTION_CATEGORY = "Specified_Ext_Damage_Inspection_Category";
        public const string HTHA_INSPECTION_CATEGORY = "Specified_HTHA_Inspection_Category"; 
        /// <summary>
        /// HTHA_NO_OF_INSPECTION holds "No_Of_HTHA_Inspections". The last constant in the class,
        /// HTHA_NO_OF_INSPECTIONS, holds a different value, "HTHA_No_Of_Inspections", so the two
        /// names select different keys.
        /// </summary>
        public const string HTHA_NO_OF_INSPECTION = "No_Of_HTHA_Inspections";
        /// <summary>
        /// The INSP_DATE_PLAN_ identifiers map to values that start with the damage kind, such as
        /// "Ext_Damage_Inspection_Date". The thinning identifier is spelled
        /// INSP_DATE_PLAN_THINNNING and must be referenced that way, while its value reads
        /// "Thinning_Inspection_Date".
        /// </summary>
        public const string INSP_DATE_PLAN_EXT_DAMAGE = "Ext_Damage_Inspection_Date"; 
        public const string INSP_DATE_PLAN_CRACKING = "Cracking_Inspection_Date";
        public const string INSP_DATE_PLAN_HTHA = "HTHA_Inspection_Date"; 
        public const string INSP_DATE_PLAN_THINNNING = "Thinning_Inspection_Date"; 
        /// <summary>
        /// MOD_SPECIFIED_PLAN_DATE ("mod_specified_Plan_Date") and SPECIFIED_PLAN_DATE
        /// ("Specified_Plan_Date") are separate keys with different casing.
        /// </summary>
        public const string MOD_SPECIFIED_PLAN_DATE = "mod_specified_Plan_Date"; 
        /// <summary>
        /// The RISK_ run mirrors the DF_ run key for key, with the Risk_ prefix and the same
        /// per-kind casing differences. It adds category and matrix values at the same three dates.
        /// RISK_CATEGORY and RISK_MATRIX, declared earlier without a date, are separate keys.
        /// </summary>
        public const string RISK_BRITTLE_FRACTURE_AT_RBI_DATE = "Risk_brittle_fracture_at_rbi_Date"; 
        public const string RISK_BRITTLE_FRACTURE_AT_PLAN_DATE_WITH_INSPECTION = "Risk_brittle_fracture_at_Plan_Date_with_inspection"; 
        public const string RISK_BRITTLE_FRACTURE_AT_PLAN_DATE_NO_INSPECTION = "Risk_brittle_fracture_at_Plan_Date_NO_inspection"; 
        public const string RISK_BRIT_TAR_YEARS_NI = "Risk_brit_tar_years_ni"; 
        public const string RISK_CRACKING_AT_PLAN_DATE_WITH_INSPECTION = "Risk_Cracking_At_Plan_Date_With_Inspection";
        public const string RISK_CRACKING_AT_PLAN_DATE_NO_INSPECTION = "Risk_Cracking_At_Plan_Date_No_Inspection";
        public const string RISK_CRACKING_AT_RBI_DATE = "Risk_Cracking_at_rbi_Date"; 
        public const string RISK_CRAK_TAR_YEARS_NI = "Risk_crak_tar_years_ni"; 
        public const string RISK_CATEGORY_AT_PLAN_DATE_WITH_INSPECTION = "Risk_Category_At_Plan_Date_With_Inspection";
        public const string RISK_CATEGORY_AT_PLAN_DATE_NO_INSPECTION = "Risk_Category_At_Plan_Date_No_Inspection";
        /// <summary>
        /// RISK_CATEGORY_AT_RBI_DATE holds "Risk_category_at_rbi_Date" with a lower-case
        /// "category". The plan-date category values use "Category", so the casing differs within
        /// this trio.
        /// </summary>
        public const string RISK_CATEGORY_AT_RBI_DATE = "Risk_category_at_rbi_Date";
        public const string RISK_EXTERNAL_DAMAGE_AT_PLAN_DATE_WITH_INSPECTION = "Risk_External_Damage_At_Plan_Date_With_Inspection"; 
        public const string RISK_EXTERNAL_DAMAGE_AT_RBI_DATE = "Risk_External_damage_at_rbi_Date";
        public const string RISK_EXTERNAL_DAMAGE_AT_PLAN_DATE_NO_INSPECTION = "Risk_External_Damage_At_Plan_Date_No_Inspection"; 
        public const string RISK_EXT_TAR_YEARS_NI = "Risk_ext_tar_years_ni"; 
        public const string RISK_FATIGUE_AT_PLAN_DATE_WITH_INSPECTION = "Risk_Fatigue_at_Plan_Date_with_inspection"; 
        public const string RISK_FATIGUE_AT_PLAN_DATE_NO_INSPECTION = "Risk_Fatigue_at_Plan_Date_NO_inspection"; 
        public const string RISK_FATIGUE_AT_RBI_DATE = "Risk_Fatigue_at_rbi_Date"; 
        public const string RISK_HTHA_AT_PLAN_DATE_WITH_INSPECTION = "Risk_HTHA_At_Plan_Date_With_Inspection"; 
        public const string RISK_HTHA_AT_PLAN_DATE_NO_INSPECTION = "Risk_HTHA_At_Plan_Date_No_Inspection"; 
        public const string RISK_HTHA_AT_RBI_DATE = "Risk_htha_at_rbi_Date"; 
        public const string RISK_HTHA_TAR_YEARS_NI = "Risk_htha_tar_years_ni"; 
        public const string RISK_MFAT_TAR_YEARS_NI = "Risk_mfat_tar_years_ni";
        public const string RISK_MATRIX_AT_PLAN_DATE_WITH_INSPECTION = "Risk_Matrix_At_Plan_Date_With_Inspection";
        public const string RISK_MATRIX_AT_PLAN_DATE_NO_INSPECTION = "Risk_Matrix_At_Plan_Date_No_Inspection";
        /// <summary>
        /// RISK_MATRIX_AT_RBI_DATE keeps "RBI" in capitals ("Risk_Matrix_At_RBI_Date"). Most other
        /// rbi-date values here use "rbi" or "Rbi".
        /// </summary>
        public const string RISK_MATRIX_AT_RBI_DATE = "Risk_Matrix_At_RBI_Date";
        public const string RISK_THINNING_AT_PLAN_DATE_WITH_INSPECTION = "Risk_Thinning_At_Plan_Date_With_Inspection"; 
        public const string RISK_THINNING_AT_PLAN_DATE_NO_INSPECTION = "Risk_Thinning_At_Plan_Date_No_Inspection"; 
        public const string RISK_THINNING_AT_RBI_DATE = "Risk_Thinning_at_rbi_Date"; 
        public const string RISK_THIN_TAR_YEARS_NI = "Risk_thin_tar_years_ni";
        public const string RISK_TOT_TAR_YEARS_NI = "Risk_Tot_Tar_Years_NI";
        public const string SPECIFIED_PLAN_DATE = "Specified_Plan_Date"; 
        /// <summary>
        /// TARGET_DATE_NI and TARGET_YEAR_NI are separate keys. The only shown relation between
        /// them is the shared "_NI" suffix.
        /// </summary>
        public const string TARGET_DATE_NI = "Target_Date_NI"; 
        public const string TARGET_YEAR_NI = "Target_Year_NI"; 
        public const string THINNING_INSPECTION_CATEGORY = "Specified_Thinning_Inspection_Category";
        public const string THINNING_NO_OF_INSPECTIONS = "No_Of_Thinning_Inspections";
        /// <summary>
        /// The TOT_RISK_ values mostly begin with lower-case "tot_Risk_grad".
        /// TOT_RISK_CAT_TAR_YEARS_NI and TOT_RISK_MATRIX_TAR_YEARS_NI begin with "Tot_Risk", so
        /// casing again differs within one group.
        /// </summary>
        public const string TOT_RISK_GRAD_PLAN = "tot_Risk_grad_plan"; 
        public const string TOT_RISK_CAT_TAR_YEARS_NI = "Tot_Risk_Cat_Tar_Years_NI"; 
        public const string TOT_RISK_GRAD_PLAN_NI = "tot_Risk_grad_Plan_ni";
        public const string TOT_RISK_GRAD_RBI_DATE = "tot_Risk_grad_rbi_Date"; 
        public const string TOT_RISK_GRAD_TAR_YEARS_NI = "tot_Risk_grad_tar_years_ni"; 
        public const string TOT_RISK_MATRIX_TAR_YEARS_NI = "Tot_Risk_Matrix_Tar_Years_NI";
        /// <summary>
        /// YEARS_AT_RBI_DATE ("years_at_rbi_Date") and YEARS_FROM_RBI_DATE ("years_from_rbi_Date")
        /// differ by one word. They are distinct keys.
        /// </summary>
        public const string YEARS_AT_RBI_DATE = "years_at_rbi_Date"; 
        public const string YEARS_FROM_RBI_DATE = "years_from_rbi_Date";
        /// <summary>
        /// The CW set holds its four rate and flag keys plus nine CW_-prefixed inputs. CW_PH uses
        /// "pH" and CW_MOA and CW_TDS are fully upper case, so these values follow no single casing
        /// rule either.
        /// </summary>
        public const string BM_CW_CORROSION_FLAG = "BM_CW_Corrosion_Flag";
        public const string BM_CW_CORROSION_RATE = "BM_CW_Corrosion_Rate";
        public const string CM_CW_CORROSION_FLAG = "CM_CW_Corrosion_Flag";
        public const string CM_CW_CORROSION_RATE = "CM_CW_Corrosion_Rate";
        public const string CW_CA = "CW_Ca";
        public const string CW_CL = "CW_Cl";
        public const string CW_MOA = "CW_MOA";
        public const string CW_PH = "CW_pH";
        public const string CW_SYSTEM = "CW_System";
        public const string CW_TDS = "CW_TDS";
        public const string CW_TEMP = "CW_Temp";
        public const string CW_TYPE = "CW_Type";
        public const string CW_WATER = "CW_Water";
        public const string BM_GOV_THIN_MECH = "BM_Gov_Thin_Mech";
        public const string CM_GOV_THIN_MECH = "CM_Gov_Thin_Mech";
        /// <summary>
        /// CORROSION_TYPE, THINNING_SUPPLEMENTAL and the TOTAL_BM_/TOTAL_CM_ rate keys stand alone
        /// here. They are separate from THINNING_TYPE and the per-set BM_/CM_ rates declared
        /// elsewhere.
        /// </summary>
        public const string CORROSION_TYPE = "Corrosion_Type";
        public const string THINNING_SUPPLEMENTAL = "Thinning_Supplemental";
        public const string TOTAL_BM_CORR_RATE = "Total_BM_Corr_Rate";
        public const string TOTAL_CM_CORR_RATE = "Total_CM_Corr_Rate";
        public const string BM_H2S_H2_CORROSION_FLAG = "BM_H2S_H2_Corrosion_Flag";
        public const string BM_H2S_H2_CORROSION_RATE = "BM_H2S_H2_Corrosion_Rate";
        public const string CM_H2S_H2_CORROSION_FLAG = "CM_H2S_H2_Corrosion_Flag";
        public const string CM_H2S_H2_CORROSION_RATE = "CM_H2S_H2_Corrosion_Rate";
        public const string HYDROCARBON_TYPE = "Hydrocarbon_Type";
        public const string H2S_CONC = "H2S_Conc";
        /// <summary>
        /// The soil set adds flag and factor inputs after its four rate and flag keys.
        /// SOIL_BASE_CORROSION_RATE is separate from the TANK_SOIL_ base rates above.
        /// </summary>
        public const string BM_SOIL_CORROSION_FLAG = "BM_Soil_Corrosion_Flag";
        public const string BM_SOIL_CORROSION_RATE = "BM_Soil_Corrosion_Rate";
        public const string CM_SOIL_CORROSION_FLAG = "CM_Soil_Corrosion_Flag";
        public const string CM_SOIL_CORROSION_RATE = "CM_Soil_Corrosion_Rate";
        public const string SOIL_BASE_CORROSION_RATE = "Soil_Base_Corrosion_Rate";
        public const string SOIL_RESISTIVITY_FLAG = "Soil_Resistivity_Flag";
        public const string SOIL_RESISTIVITY_FACTOR = "Soil_Resistivity_Factor";
        public const string CATHODIC_PROTECT_FLAG = "Cathodic_Protect_Flag";
        public const string CATHODIC_PROTECT_FACTOR = "Cathodic_Protect_Factor";
        public const string COATING_AGE_FACTOR = "Coating_Age_Factor";
        public const string COATING_BASE_FACTOR = "Coating_Base_Factor";
        public const string COATING_FLAG = "Coating_Flag";
        public const string COATING_MAINT_FACTOR = "Coating_Maint_Factor";
        public const string COATING_TEMP_FACTOR = "Coating_Temp_Factor";
        /// <summary>
        /// CM_MEASURED_RATE, CM_CORROSION_RATE and CM_ESTIMATED_RATE are the CM_ counterparts of
        /// BM_MEASURED_RATE, BM_CORROSION_RATE and BM_ESTIMATED_RATE. They are declared far from
        /// those BM_ entries, so matching pairs must be found by suffix, not by position.
        /// </summary>
        public const string CM_MEASURED_RATE = "CM_Measured_Rate";
        public const string ONLINE_MONITORING = "Online_Monitoring";
        public const string H2S = "H2S";
        /// <summary>
        /// CHLORIDE_IN_INSULATION ("Chloride_In_Insulation") is distinct from CL_CONCENTRATION and
        /// CW_CL above.
        /// </summary>
        public const string CHLORIDE_IN_INSULATION = "Chloride_In_Insulation";
        public const string CM_CORROSION_RATE = "CM_Corrosion_Rate";
        public const string CM_ESTIMATED_RATE = "CM_Estimated_Rate";
        /// <summary>
        /// The ASW_ and AMINE_ inputs here belong by prefix to the ASW and amine rate sets declared
        /// much earlier. The compiler does not enforce any such grouping.
        /// </summary>
        public const string ASW_H2O_FLAG = "ASW_H2O_Flag";
        public const string ASW_PH = "ASW_pH";
        public const string ASW_OXYGEN = "ASW_Oxygen";
        public const string AMINE_TYPE = "Amine_Type";
        public const string AMINE_ACID_CONC = "Amine_Acid_Conc";
        public const string RESIDUAL_STRESS = "Residual_Stress";
        public const string AERATION = "Aeration";
        public const string TANK_PROD_BASE_CORR_RATE = "Tank_Prod_Base_Corr_Rate";
        public const string TANK_SOIL_BASE_CORR_RATE = "Tank_Soil_Base_Corr_Rate";
        public const string COMPONENT_COMMENTS = "Component_Comments";
        /// <summary>
        /// EQUIPMENT_EST_LIQUID_MASS, COMPONENT_EST_LIQUID_MASS and INVGRP_LIQUID_MASS each hold a
        /// different value. The same holds for COMPONENT_CALCULATED_MASS.
        /// </summary>
        public const string EQUIPMENT_EST_LIQUID_MASS = "Equipment_Est_Liquid_Mass";
        public const string TOXICITY_AREA = "Toxicity_Area";
        public const string INJURY_AREA = "Injury_Area";
        public const string INVGRP_LIQUID_MASS = "InvGrp_Liquid_Mass";
        /// <summary>
        /// FINAL_PHASE ("Final_Phase") and INITIAL_FLUID_PHASE ("Initial_Fluid_Phase") are separate
        /// keys, and FINANCIAL_COST is separate from the FINANCIAL_RISK keys. The compiler also
        /// accepts two constants with the same value, so each new entry's value has to be checked
        /// against the rest by hand.
        /// </summary>
        public const string FINAL_PHASE = "Final_Phase";
        public const string FINANCIAL_COST = "Financial_Cost";
        public const string EQUIPMENT_DAMAGE_AREA = "Equipment_Damage_Area";
        /// <summary>
        /// This value, "HTHA_No_Of_Inspections", differs from HTHA_NO_OF_INSPECTION's
        /// "No_Of_HTHA_Inspections". Code that writes with one name and reads with the other will
        /// not meet the same key.
        /// </summary>
        public const string HTHA_NO_OF_INSPECTIONS = "HTHA_No_Of_Inspections";
    }
}
