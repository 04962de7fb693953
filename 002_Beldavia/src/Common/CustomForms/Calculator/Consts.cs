using System;
using Beldavia.CriticalityCalculator.Engine;

namespace Beldavia.Common.CustomForms.Calculator
{
    /// <summary>
    /// Holds shared codes, guidance texts and lookup tables for the calculator forms. Every member
    /// is static or const, so nothing here depends on an instance.
    /// </summary>
    public sealed class Consts
    {
        #region Fields
        public const string EVENT_TYPE_RBI = "";
        /// <summary>
        /// The event type codes are single-character strings that tell the analysis kinds apart.
        /// Renaming them changes the values that are compared and stored.
        /// </summary>
        public const string EVENT_TYPE_WHAT_IF = "W";
        public const string EVENT_TYPE_FUTURE_RISK = "F";

        /// <summary>
        /// The query type names are plain display strings. Any match against them is exact, so
        /// spelling and case must stay as they are.
        /// </summary>
        public const string SUPPORTED_QUERY_BASIC = "Basic";
        public const string SUPPORTED_QUERY_INTERNAL_PROBABILITY = "Internal Probability";
        public const string SUPPORTED_QUERY_EXTERANL_PROBABILITY = "External Probability";
        public const string SUPPORTED_QUERY_ENVIRONMENTAL_PROBABILITY = "Environmental Probability";
        public const string SUPPORTED_QUERY_CONSEQUENCE = "Consequence";

        /// <summary>
        /// Month and day are written without leading zeros and the year with four digits.
        /// </summary>
        public const string FORMAT_TEXT_FOR_DATE = "M/d/yyyy";

        /// <summary>
        /// This is a token string, not a date. It lets the defaults array below stay constant, and
        /// the current time has to be put in where the token is used.
        /// </summary>
        public const string GET_NOW = "$(NOW)";

        //Damage Type texts
        private const string DAMAGE_TYEP_WET_H2S = "Wet H2S (Blistering, SOHIC, HIC, SSC)";
        /// <summary>
        /// The damage type texts serve both as display items and as switch labels in
        /// GetInitialPotentialText. Editing one changes both and breaks any stored value that used
        /// the old text.
        /// </summary>
        private const string DAMAGE_TYEP_CHLORIDE = "Chloride Stress Corrosion Cracking (CI SCC)";
        private const string DAMAGE_TYEP_CAUSTIC = "Caustic Cracking";
        private const string DAMAGE_TYEP_AMINE = "Amine Cracking (ASCC)";        
        private const string DAMAGE_TYEP_POLYTHIONIC = "Polythionic Acid SCC (PTA)";
        private const string DAMAGE_TYEP_SULFIDE = "Sulfide Stress Cracking (SSC)";
        private const string DAMAGE_TYEP_CARBONATE = "Carbonate Cracking";
        private const string DAMAGE_TYEP_HYDROGEN = "Hydrogen Stress Cracking (HSC)- Hydrofluoric Acid";
        private const string DAMAGE_TYEP_HIGH_TEMP = "High Temp Hydrogen Attack (HTHA)";

        public static string CATPROP_QUERY_SOURCE = "Query Source"; 
        public static string SUPPORTED_QUERY_SELECTION = "Selection";

        //"Initial Potential" texts
        private const string INIT_POTENT_LOW = "Low";
        /// <summary>
        /// The potential texts are matched exactly in GetInitialPotentialText, so they must equal
        /// the items offered in InitialPotentials.
        /// </summary>
        private const string INIT_POTENT_MED = "Medium";
        private const string INIT_POTENT_HIGH = "High";

        //For StressCombo
        internal const string STRESSTABLE_PV = "Pressure Vessels";
        /// <summary>
        /// These table names are internal and are offered as choices for the stress combo.
        /// </summary>
        internal const string STRESSTABLE_PIPING = "Piping";
        internal const string STRESSTABLE_TANK = "Tanks";

        //Texts related to Damage Type PotentialHigh        
        private const string WETH2S_POTENTIALHIGHTEXT = "H2S > 50 ppm, free H2O, Not PWHT, HCN > 20 ppm or pH < 5.5.";
        /// <summary>
        /// The guidance texts are display strings only. Their thresholds are never parsed or
        /// evaluated in code.
        /// </summary>
        private const string CHLORIDE_POTENTIALHIGHTEXT =
            "Chloride (Cl-) concentration >= 50 ppm, Temperature > 140F plus residual stress and dissolved O2 >= 10 ppm, all austenitic stainless steels (304, 316,321, 347).";
        private const string CAUSTIC_POTENTIALHIGHTEXT =
            "Carbon steel or 300 series SS at temperatures > 200 F and all concentrations of caustic.  Steaming out caustic systems, and operation upsets, Not PWHT.";
        private const string AMINE_POTENTIALHIGHTEXT = "Carbon steel not PWHT and MEA all concentrations and temperatures or DEA/MDEA > 140F.";
        private const string POLYTHIONIC_POTENTIALHIGHTEXT =
            "Sensitized austenitic SS are likely when: surface has iron sulfide scale, operating temperature > 800F process upsets with air and water ingress, poor caustic wash procedures.";
        private const string SULFIDE_POTENTIALHIGHTEXT = "";
        private const string CARBONATE_POTENTIALHIGHTEXT =
            "Carbon steel or 300 series SS at temps > 200F and all concentrations of caustic.  Steaming out caustic systems, and operation upsets, Not PWHT.";
        private const string HYDROGEN_POTENTIALHIGHTEXT =
            "Carbon steel not PWHT with > 50 ppm O2, or with > 20 ppm Arsenic, or for concentrated HF with > 7% H2O, or for trace amounts of HF (up to 5%)";
        private const string HIGHTEMP_POTENTIALHIGHTEXT = "Operating at or above Nelson curve temperature. (Use the Carbon Steel Curve for C-1/2 Mo unless it is normalized).";

        //Texts related to Damage Type PotentialMedium
        private const string WETH2S_POTENTIALMEDIUMTEXT =
            "H2S > 50 ppm, free H2O, PWHT, HCN > 20 ppm or pH < 5.5. Or Crackin Agent > 50 ppm, free H2O, Not PWHT, HCN < 20 ppm, no erosion (i.e. stable scale).";
        private const string CHLORIDE_POTENTIALMEDIUMTEXT =
            "Chloride (Cl-) concentration 25 - 50 ppm, dissolved O2 < 10 ppm, temperature > 140F plus residual stress.";
        private const string CAUSTIC_POTENTIALMEDIUMTEXT = "Carbon steel at teperatures < 200F and < 30% caustic concentration, PWHT of CS welds and bends.";
        private const string AMINE_POTENTIALMEDIUMTEXT = "Carbon steel not PWHT and operating temperature 125 to 150F for all types of amines.";
        private const string POLYTHIONIC_POTENTIALMEDIUMTEXT =
            "Sensitized austenitic SS and non-thermally stabilized 321 and 347 are possible when: surface has iron sulfide scale, higher upset temperatures, some process upsets with air and water ingress, good caustic wash procedures.";
        private const string SULFIDE_POTENTIALMEDIUMTEXT = "";
        private const string CARBONATE_POTENTIALMEDIUMTEXT = "Carbon steel at temps < 200F and < 30% caustic concentration, PWHT of CS welds and bends.";
        private const string HYDROGEN_POTENTIALMEDIUMTEXT =
            "Carbon steel not PWHT with > 50 ppm O2, or with > 20 ppm Arsenic, or for concentrated HF with > 7% H2O, or for trace amounts of HF (up to 5%)";

        //Texts related to Damage Type PotentialLow
        private const string WETH2S_POTENTIALLOWTEXT = "H2S >= 20 ppm and < 50 ppm, free H2O, PWHT or complies with MR-0175, HCN < 20 ppm.";
        private const string CHLORIDE_POTENTIALLOWTEXT =
            "Chloride (Cl-) concentration 5 - 25 ppm, dissolved O2 < 0.1 ppm, pH >= 9.0, temperature > 120F.";
        private const string CAUSTIC_POTENTIALLOWTEXT =
            "Operating Temperatures < 110F and up to 50% caustic concentration, or temperatures < 150F and caustic concentration < 20%.";
        private const string AMINE_POTENTIALLOWTEXT = "Carbon steel PWHT regardless of operating temperature and concentration.";
        private const string POLYTHIONIC_POTENTIALLOWTEXT =
            "A chance for Sensitized SS and thermally stabilized 321 and 347 when: surface has iron sulfide scale, stable operation (no process upsets), good caustic wash procedures.";
        private const string SULFIDE_POTENTIALLOWTEXT = "";
        private const string CARBONATE_POTENTIALLOWTEXT = "Operating temps < 110F and up to 50% caustic concentration, or temps < 150F and caustic concentration < 20%";
        private const string HYDROGEN_POTENTIALLOWTEXT = "Carbon steel PWHT regardless of concentration.";
        private const string HIGHTEMP_POTENTIALMEDIUMTEXT = "Operating within 25F below the Nelson curve temperature for the material.";
        private const string HIGHTEMP_POTENTIALLOWTEXT = "Operating within 25 and 50F below the Nelson curve temperature for the material.";
        #endregion

        #region Properties
        //Combined damage types for S2000.
        public static string[] DamageTypes = new string[]
		                                          	{
		                                          		DAMAGE_TYEP_WET_H2S, DAMAGE_TYEP_CHLORIDE, DAMAGE_TYEP_CAUSTIC, DAMAGE_TYEP_AMINE, 
														DAMAGE_TYEP_POLYTHIONIC, DAMAGE_TYEP_SULFIDE, DAMAGE_TYEP_CARBONATE, DAMAGE_TYEP_HYDROGEN
		                                          	};

        //Array of "Initial Potential" texts. 
        public static string[] InitialPotentials = new string[] { INIT_POTENT_LOW, INIT_POTENT_MED, INIT_POTENT_HIGH };
        #endregion

        #region Methods

        /// <summary>
        /// Returns the "Initial Potential" Text depending on the Damage Type selected.
        /// </summary>
        /// <param name="sDamageType"></param>
        /// <param name="sInitialPotential"></param>
        /// <returns></returns>
        internal static string GetInitialPotentialText(string sDamageType, string sInitialPotential)
        {
            // The switch compares strings exactly and case-sensitively, so the arguments must be
            // the constant texts themselves. A null damage type matches no case and falls through
            // to the empty result.
            switch (sDamageType)
            {
                case DAMAGE_TYEP_WET_H2S:
                    {
                        // The potential is checked against the same constants that make up
                        // InitialPotentials, so only values taken from that array produce a text.
                        if (sInitialPotential == INIT_POTENT_LOW) return WETH2S_POTENTIALLOWTEXT;

                        if (sInitialPotential == INIT_POTENT_MED) return WETH2S_POTENTIALMEDIUMTEXT;

                        if (sInitialPotential == INIT_POTENT_HIGH) return WETH2S_POTENTIALHIGHTEXT;
                        break;
                    }

                case DAMAGE_TYEP_CHLORIDE:
                    {
                        if (sInitialPotential == INIT_POTENT_LOW) return CHLORIDE_POTENTIALLOWTEXT;

                        if (sInitialPotential == INIT_POTENT_MED) return CHLORIDE_POTENTIALMEDIUMTEXT;

                        if (sInitialPotential == INIT_POTENT_HIGH) return CHLORIDE_POTENTIALHIGHTEXT;
                        break;
                    }

                case DAMAGE_TYEP_CAUSTIC:
                    {
                        if (sInitialPotential == INIT_POTENT_LOW) return CAUSTIC_POTENTIALLOWTEXT;

                        if (sInitialPotential == INIT_POTENT_MED) return CAUSTIC_POTENTIALMEDIUMTEXT;

                        if (sInitialPotential == INIT_POTENT_HIGH) return CAUSTIC_POTENTIALHIGHTEXT;
                        break;
                    }
                case DAMAGE_TYEP_AMINE:
                    {
                        if (sInitialPotential == INIT_POTENT_LOW) return AMINE_POTENTIALLOWTEXT;

                        if (sInitialPotential == INIT_POTENT_MED) return AMINE_POTENTIALMEDIUMTEXT;

                        if (sInitialPotential == INIT_POTENT_HIGH) return AMINE_POTENTIALHIGHTEXT;
                        break;
                    }

                case DAMAGE_TYEP_POLYTHIONIC:
                    {
                        if (sInitialPotential == INIT_POTENT_LOW) return POLYTHIONIC_POTENTIALLOWTEXT;

                        if (sInitialPotential == INIT_POTENT_MED) return POLYTHIONIC_POTENTIALMEDIUMTEXT;

                        if (sInitialPotential == INIT_POTENT_HIGH) return POLYTHIONIC_POTENTIALHIGHTEXT;
                        break;
                    }

                // All three Sulfide texts are empty, so this case gives the same result as an
                // unknown damage type.
                case DAMAGE_TYEP_SULFIDE:
                    {
                        if (sInitialPotential == INIT_POTENT_LOW) return SULFIDE_POTENTIALLOWTEXT;

                        if (sInitialPotential == INIT_POTENT_MED) return SULFIDE_POTENTIALMEDIUMTEXT;

                        if (sInitialPotential == INIT_POTENT_HIGH) return SULFIDE_POTENTIALHIGHTEXT;
                        break;
                    }

                case DAMAGE_TYEP_CARBONATE:
                    {
                        if (sInitialPotential == INIT_POTENT_LOW) return CARBONATE_POTENTIALLOWTEXT;

                        if (sInitialPotential == INIT_POTENT_MED) return CARBONATE_POTENTIALMEDIUMTEXT;

                        if (sInitialPotential == INIT_POTENT_HIGH) return CARBONATE_POTENTIALHIGHTEXT;
                        break;
                    }

                case DAMAGE_TYEP_HYDROGEN:
                    {
                        if (sInitialPotential == INIT_POTENT_LOW) return HYDROGEN_POTENTIALLOWTEXT;

                        if (sInitialPotential == INIT_POTENT_MED) return HYDROGEN_POTENTIALMEDIUMTEXT;

                        if (sInitialPotential == INIT_POTENT_HIGH) return HYDROGEN_POTENTIALHIGHTEXT;
                        break;
                    }

                // High Temp Hydrogen Attack is handled here even though DamageTypes does not list
                // it, so the caller must pass the text directly.
                case DAMAGE_TYEP_HIGH_TEMP:
                    {
                        if (sInitialPotential == INIT_POTENT_LOW) return HIGHTEMP_POTENTIALLOWTEXT;

                        if (sInitialPotential == INIT_POTENT_MED) return HIGHTEMP_POTENTIALMEDIUMTEXT;

                        if (sInitialPotential == INIT_POTENT_HIGH) return HIGHTEMP_POTENTIALHIGHTEXT;
                        break;
                    }
            }

            // This is reached when the damage type is not one of the listed cases or the potential
            // is not Low, Medium or High. Callers get an empty text, never null and never an
            // exception.
            return "";
        }
        #endregion

        /// <summary>
        /// These inputs apply only to piping equipment. The elements are typed as object so that
        /// they can be used wherever an object array is expected.
        /// </summary>
        public static readonly object[] PipingEquipmentAttributes =
        {
			RBIInputNames.RepresentativeDiameter, 
			RBIInputNames.Scheduled, 
			RBIInputNames.NominalWallThickness, 
			RBIInputNames.InsideDiameter, 
			RBIInputNames.OutsideDiameter,
			RBIInputNames.Diameter
        };

		/// <summary>
		/// These inputs apply to every equipment kind.
		/// </summary>
		public static readonly object[] AllEquipmentAttributes =
        {
            RBIInputNames.LeakSizeClassification,
			RBIInputNames.StructuralMinimumThickness
		};

        /// <summary>
        /// These inputs describe the representative fluid and form one group.
        /// </summary>
        public static readonly object[] FluidAttributes =
        {
			RBIInputNames.RepresentativeFluid, 
			RBIInputNames.AutoIgnitionTemperature, 
			RBIInputNames.BoilingPoint, 
			RBIInputNames.Buoyancy, 
			RBIInputNames.Gamma, 
			RBIInputNames.FluidDensity, 
			RBIInputNames.EquipmentDamageLimit, 
			RBIInputNames.FlashPoint, 
			RBIInputNames.FluidCorrectionFactor, 
			RBIInputNames.FluidLBF, 
			RBIInputNames.FluidLFA, 
			RBIInputNames.MolecularWeight, 
			RBIInputNames.PersonnelProtectionFactor, 
			RBIInputNames.PersonnelInjuryGasFactor
        };

        #region Arrays for Matrix Conditions
        #region BasicConditions

        /// <summary>
        /// Each entry is { input name, form column index, default value }. A text default is "", a
        /// numeric default is 0, a flag default is "N" and a date default is null. The common block
        /// uses columns 0 to 10, and the piping and other blocks continue from column 11.
        /// </summary>
        public static readonly object[] MatrixBasicCommon =
                    new object[] { 
													new object[] { RBIInputNames.Facility, 0, "" },
													new object[] { RBIInputNames.Unit, 1, "" },
											        new object[] { RBIInputNames.System, 2, "" },
													new object[] { RBIInputNames.EquipmentId, 3, "" },
													new object[] { RBIInputNames.Location, 4, "" },
													new object[] { RBIInputNames.ItemType, 5, "" },
													new object[] { RBIInputNames.Description, 6, "" },
													new object[] { RBIInputNames.DesignLimitPressure, 7, 0 },
													new object[] { RBIInputNames.DesignLimitTemperature, 8, 0 },
													new object[] { RBIInputNames.NominalOperatingPressure, 9, 0 },	
													new object[] { RBIInputNames.NominalOperatingTemperature, 10, 0 }
												};

        /// <summary>
        /// Three date inputs share column 15, so that one form column carries all of them. The
        /// turnaround ID then moves to column 16.
        /// </summary>
        public static readonly object[] MatrixBasicPiping = 
                    new object[] {    new object[] { RBIInputNames.CircuitFrom, 11, "" },
											        new object[] { RBIInputNames.CircuitTo, 12, "" },
                                                    new object[] { RBIInputNames.Diameter, 13, 0 },
                                                    new object[] { RBIInputNames.UninsulatedPipingLength, 14, 0 },
                                                    new object[] { RBIInputNames.ComponentInServiceDate, 15, null },
                                                    new object[] { RBIInputNames.InServiceDate, 15, null },
                                                    new object[] { RBIInputNames.WetH2SStartDate, 15, null },
													new object[] { RBIInputNames.TurnaroundID, 16, "" }
                                                };

        /// <summary>
        /// For non-piping equipment the dates share column 12 and default to the GET_NOW token
        /// rather than null. This is the difference from the piping table, where the same inputs
        /// have no date.
        /// </summary>
        public static readonly object[] MatrixBasicOther =
                    new object[] {    new object[] { RBIInputNames.Diameter, 11, 0 },
                                                    new object[] { RBIInputNames.ComponentInServiceDate, 12, GET_NOW },
                                                    new object[] { RBIInputNames.InServiceDate, 12, GET_NOW },
                                                    new object[] { RBIInputNames.WetH2SStartDate, 12, GET_NOW },
													new object[] { RBIInputNames.TurnaroundID, 13, "" },
                                                };
        #endregion

        #region Arrays for Matrix Conditions
        #region Arrays for Consequence
        #region Bundle conditions
        /// <summary>
        /// Shell inputs take columns 0 to 6 and channel inputs take columns 7 to 13, in the same
        /// field order, so each channel column is the matching shell column plus 7.
        /// </summary>
        public static readonly object[] MatrixBundleConsequence = 
                    new object[] {    new object[] { RBIInputNames.ShellRepresentativeFluid, 0, "" },
													new object[] { RBIInputNames.ShellInitialState, 1, "" },
											        new object[] { RBIInputNames.ShellOperatingTemperature, 2, 0 },
													new object[] { RBIInputNames.ShellOperatingPressure, 3, 0 },
													new object[] { RBIInputNames.ShellCorrosionRate, 4, 0 },
													new object[] { RBIInputNames.ShellToxicFluid, 5, "" },
													new object[] { RBIInputNames.ShellToxicFraction, 6, 0 },
													new object[] { RBIInputNames.ChannelRepresentativeFluid, 7, "" },
													new object[] { RBIInputNames.ChannelInitialState, 8, "" },
													new object[] { RBIInputNames.ChannelOperatingTemperature, 9, 0 },
													new object[] { RBIInputNames.ChannelOperatingPressure, 10, 0 },
													new object[] { RBIInputNames.ChannelCorrosionRate, 11, 0 },
													new object[] { RBIInputNames.ChannelToxicFluid, 12, "" },
													new object[] { RBIInputNames.ChannelToxicFraction, 13, 0 }
                                                };
        #endregion

        #region Environmental Probability conditions
        /// <summary>
        /// The indices restart at 0 because this table maps to its own form, not to the basic
        /// columns.
        /// </summary>
        public static readonly object[] MatrixEnvironmentProbability =
                    new object[] {    new object[] { RBIInputNames.H2SConcentration, 0, 0 },
													new object[] { RBIInputNames.CyanideConcentration, 1, 0 },
											        new object[] { RBIInputNames.MaterialNeedsPWHT, 2, "N" },
													new object[] { RBIInputNames.DamageType, 3, "" },
													new object[] { RBIInputNames.WetH2SInitialPotential, 4, "" },
													new object[] { RBIInputNames.HighCrackingLevel, 5, "N" },
													new object[] { RBIInputNames.FreeWaterDrainedIndicator, 6, 0 },
													new object[] { RBIInputNames.pH, 7, 0 },
													new object[] { RBIInputNames.HICResistantSteel, 8, "N" },
													new object[] { RBIInputNames.ScaleStable, 9, "N" }
                                                };
        #endregion

        #region External Probability conditions
        /// <summary>
        /// The insulation flag defaults to "N", and the corrosion rates default to 0.
        /// </summary>
        public static readonly object[] MatrixExternalProbability = 
                    new object[] {    new object[] { RBIInputNames.Insulated, 0, "N" },
													new object[] { RBIInputNames.InsulationType, 1, "" },
													new object[] { RBIInputNames.AreaHumidity, 2, "" },
													new object[] { RBIInputNames.ShortTermExternalCorrosionRate, 3, 0 },
													new object[] { RBIInputNames.LongTermExternalCorrosionRate, 4, 0 },
													new object[] { RBIInputNames.ExpectedExternalCorrosionRate, 5, 0 },
													new object[] { RBIInputNames.SelectedExternalCorrosionRate, 6, 0 }
                                                };
        #endregion

        #region Internal Probability conditions
        /// <summary>
        /// Joint efficiency defaults to 1 rather than 0 because it acts as a factor. Column 12 is
        /// shared by nominal wall thickness and bundle initial wall thickness, so one column shows
        /// whichever of the two applies.
        /// </summary>
        public static readonly object[] MatrixInternalProbability = 
                    new object[] {    new object[] { RBIInputNames.DesignCode, 0, "" },
													new object[] { RBIInputNames.MaterialSpecification, 1, "" },
											        new object[] { RBIInputNames.MaterialGrade, 2, "" },
													new object[] { RBIInputNames.AllowableStress, 3, 0 },
													new object[] { RBIInputNames.JointEfficiency, 4, 1 },
													new object[] { RBIInputNames.ShortTermGeneralCorrosionRate, 5, 0 },
													new object[] { RBIInputNames.LongTermGeneralCorrosionRate, 6, 0 },
													new object[] { RBIInputNames.ExpectedGeneralCorrosionRate, 7, 0 },
													new object[] { RBIInputNames.SelectedGeneralCorrosionRate, 8, 0 },
													new object[] { RBIInputNames.LastInspectionDate, 9, null },
													new object[] { RBIInputNames.InsideDiameter, 10, 0 },
													new object[] { RBIInputNames.OtherExternalDamageMechanism, 11, "" },
													new object[] { RBIInputNames.NominalWallThickness, 12, 0 },
													new object[] { RBIInputNames.BundleInitialWallThickness, 12, 0 },
													new object[] { RBIInputNames.OtherExternalDamageCategory, 13, "" }
                                                };                                
        #endregion

        #region Piping Consequence conditions
        /// <summary>
        /// Flags default to "N", and counts, times and areas default to 0.
        /// </summary>
        public static readonly object[] MatrixPipingConsequence = 
                    new object[] {    new object[] { RBIInputNames.FluidType, 0, "" },
													new object[] { RBIInputNames.InitialReleasePhase, 1, "" },
											        new object[] { RBIInputNames.TotalProcessInventory, 2, 0 },
													new object[] { RBIInputNames.DetectionTime, 3, 0 },
													new object[] { RBIInputNames.IsolationTime, 4, 0 },
													new object[] { RBIInputNames.NumberOfTanks, 5, 0 },
													new object[] { RBIInputNames.NumberOfVessels, 6, 0 },
													new object[] { RBIInputNames.NumberOfTowers, 7, 0 },
													new object[] { RBIInputNames.ToxicMixture, 8, "N" },
													new object[] { RBIInputNames.Diked, 9, "N" },
													new object[] { RBIInputNames.DikedArea, 10, 0 },
													new object[] { RBIInputNames.IgnitionSource, 11, "N" }
                                                };
        #endregion

        #region Tank Bottom Consequence conditions
        /// <summary>
        /// Fluid type and the diked inputs appear here as well as in the piping table, but they use
        /// this table's own column numbers.
        /// </summary>
        public static readonly object[] MatrixTankBottomConsequence = 
                    new object[] {    new object[] { RBIInputNames.FluidType, 0, "" },
													new object[] { RBIInputNames.AccumulatesFluid, 1, "N" },
											        new object[] { RBIInputNames.TankFoundationType, 2, "" },
													new object[] { RBIInputNames.FluidLevelHeight, 3, 0 },
													new object[] { RBIInputNames.Diked, 4, "N" },
													new object[] { RBIInputNames.DikedArea, 5, 0 }
                                                };



        /// <summary>
        /// Each entry is { column index, stored analysis field id }. The index restarts at 0 in the
        /// consequence section and again in the final block, so an index is unique only within its
        /// section. Entries must therefore be looked up together with their section and not by
        /// index alone. Field ids end in _C for text, _N for numbers, _D for dates and _F for
        /// flags, which matches the kind of default used in the input tables.
        /// </summary>
        public static readonly object[] MatrixBaseMapping = 
						new object[] { 
        //------------------------------------------------------
        //General
        //------------------------------------------------------
		new object[]{  0, "MI_AN_ANALY_ID_CHR" },//ID
		new object[]{  1, "MI_CRITANAL_EQ_FACILITY_C" },//Facility
		new object[]{  2, "MI_CRITANAL_EQ_UNIT_C" },//Unit
		new object[]{  3, "MI_CRITANAL_EQ_SYS_ID_C" },//System Id
		new object[]{  4, "MI_CRITANAL_EQ_LOCATION_C" },//Location
		new object[]{  5, "MI_CRITANAL_EQ_ID_C" },//Equipment Id
		new object[]{  6, "MI_CRITANAL_EQ_DESCRIPTION_C" },//Description
		new object[]{  7,	"MI_CRITANAL_EQ_ITEM_DESC_C" },//Item Description
		new object[]{  8,	"MI_CRITANAL_EQ_ITEM_TYPE_C" },//Item Type
		new object[]{  9,	"MI_CRITANAL_EQ_OP_PRESS_N" },//Operating Pressure
		new object[]{ 10,	"MI_CRITANAL_EQ_OP_TEMP_N" },//Operating Temperature
		new object[]{ 11,	"MI_CRITANAL_EQ_CIRCUIT_FROM_C" },//Circuit From
		new object[]{ 12,	"MI_CRITANAL_EQ_CIRCUIT_TO_C" },//Circuit To
		new object[]{ 13,	"MI_CRITANAL_EQ_DIAM_N" },//Diameter
		new object[]{ 14,	"MI_CRITANAL_EQ_DESIGN_PRESS_N" },//Design Pressure
		new object[]{ 15,	"MI_CRITANAL_EQ_DESIGN_CODE_C" },//Design Code
		new object[]{ 16,	"MI_CRITANAL_EQ_TYPE_C" },//Equipment Type
		new object[]{ 17,	"MI_CRITANAL_EQ_DESIGN_TEMP_N" },//Design Temperature
		new object[]{ 18,	"MI_CRITANAL_EQ_REP_DIAM_N" },//Representative Diameter
		new object[]{ 19,	"MI_CRITANAL_EQ_LEAK_SIZE_N" },//Leak Size
		new object[]{ 20,	"MI_CRITANAL_EQ_SCHEDULED_N" },//Scheduled
		new object[]{ 21,	"MI_CRITANAL_EQ_INIT_WALL_TCK_N" },//Nominal Wall Thickness
		new object[]{ 22,	"MI_CRITANAL_EQ_INSIDE_DIAM_N" },//Inside Diameter
		new object[]{ 23,	"MI_CRITANAL_EQ_STRCT_MIN_TCK_N" },//Structural Minimum Wall Thickness
		new object[]{ 24,	"MI_CRITANAL_EQ_OUTSIDE_DIAM_N" },//Outside Diameter
		//------------------------------------------------------
		//Fluid
		//------------------------------------------------------
		new object[]{25,	"MI_CRITANAL_FLD_TYPE_C" },//Fluid Type
		new object[]{26,	"MI_CRITANAL_FLD_REP_TYPE_C" },//L2 Fluid To
		new object[]{27,	"MI_CRITANAL_FLD_MOL_WT_N" },//Molecular Weight
		new object[]{28,	"MI_CRITANAL_FLD_DENSITY_N" },//Density of Representative Liquid
		new object[]{29,	"MI_CRITANAL_FLD_CPCV_N" },//Gamma
		new object[]{30,	"MI_CRITANAL_FLD_BOIL_PT_N" },//Boiling Point
		new object[]{31,	"MI_CRITANAL_FLD_BOUYANCY_C" },//Buoyancy
		new object[]{32,	"MI_CRITANAL_FLD_PPF_N" },//Personel Protection System Factor
		new object[]{33,	"MI_CRITANAL_FLD_HCF_N" },//Fluid Correction Factor
		new object[]{34,	"MI_CRITANAL_FLD_LFA_N" },//Flammable Fluid Vapour Area
		new object[]{35,	"MI_CRITANAL_FLD_LBF_N" },//Flammable Fluid Vapour Area
		new object[]{36,	"MI_CRITANAL_FLD_END_PT_N" },//Equipment Damage Limit
		new object[]{37,	"MI_CRITANAL_FLD_FLASH_PT_N" },//Flash Point
		new object[]{38,	"MI_CRITANAL_FLD_AIT_N" },//Auto-Ignition Temperature
		new object[]{39,	"MI_CRITANAL_FLD_PIGF_N" },//Personnel Injury Gas Factor

		new object[]{40,	"MI_CRITANAL_FLD_TOXMIX_F" },//Toxic Gas Classification
		new object[]{41,	"MI_CRITANAL_FLD_TOXMIX_FLUID_C" },//Representative Toxic Gas
		new object[]{42,	"MI_CRITANAL_FLD_PCT_TOX_N" },//Toxic Gas Fraction
		new object[]{43,	"MI_CRITANAL_FLD_TOXMIX_ENDPT_N" },//Toxic Gas Endpoint
		new object[]{44,	"MI_CRITANAL_FLD_TOXMIX_BOUY_C" },//Toxic Gas Buoyancy

		//------------------------------------------------------
		//Material
		//------------------------------------------------------
		new object[]{45,	"MI_CRITANAL_MTL_SPEC_C" },//Material Specification
		new object[]{46,	"MI_CRITANAL_MTL_GRADE_C" },//Material Grace
		new object[]{47,	"MI_CRITANAL_MTL_SUSC_CORR_F" },//Susceptible CUI
		new object[]{48,	"MI_CRITANAL_MTL_ALLOW_STRESS_N" },//Allowable Stress
		//------------------------------------------------------
		//Internal Inspection
		//------------------------------------------------------
		new object[]{49,	"MI_CRITANAL_INT_NO_INT_INSP_N" },//Number of Interfaces
		new object[]{50,	"MI_CRITANAL_INT_INSP_CONF_C" },//Inspection Conformance
		new object[]{51,	"MI_CRITANAL_INT_IN_SERV_DATE_C" },//In Service Date
		new object[]{52,	"MI_CRITANAL_INT_CORR_TYPE_C" },//Corrosion Type
		new object[]{53,	"MI_CRITANAL_INT_SEL_COR_RATE_N" },//Selected Corrosion Rate
		new object[]{54,	"MI_CRITANAL_INT_EXP_COR_RTE_N" },//Expected Corrosion Rate
		new object[]{55,	"MI_CRITANAL_INT_STAVECORATE_N" },//Short Term Corrosion Rate
		new object[]{56,	"MI_CRITANAL_INT_LTAVECORATE_N" },//Long Term Corrosion Rate
		new object[]{57,	"MI_CRITANAL_INT_LST_INSP_DTE_D" },//Last Inspection Date
		//------------------------------------------------------
		//External Inspection 
		//------------------------------------------------------
		new object[]{58,	"MI_CRITANAL_EXT_AREA_HUMID_C" },//Atmospheric Humidity
		new object[]{59,	"MI_CRITANAL_EXT_NR_COOL_TWR_F" },//Near Cooling Tower
		new object[]{60,	"MI_CRITANAL_EXT_INSULATED_F" },//Insulated
		new object[]{61,	"MI_CRITANAL_EXT_INSUL_TYPE_C" },//Insulation Type
		new object[]{62,	"MI_CRITANAL_EXT_INSUL_COND_C" },//Insulation Condition
		new object[]{63,	"MI_CRITANAL_EXT_COATING_C" },//Coating
		new object[]{64,	"MI_CRITANAL_EXT_NO_EXT_INSP_N" },//Number External Inspections
		new object[]{65,	"MI_CRITANAL_EXT_INSP_CONF_C" },//Inspection Conformance
		new object[]{66,	"MI_CRITANAL_EXT_INSERV_DATE_D" },//In Service Date
		new object[]{67,	"MI_CRITANAL_EXT_LST_INSP_DTE_D" },//Last Inspection Date
		new object[]{68,	"MI_CRITANAL_EXT_NO_PENTRATE_N" },//Number of Fittings/Penetations
		new object[]{69,	"MI_CRITANAL_EXT_NO_TERMIN_N" },//Number of Piping Dead Ends/Terminations
		new object[]{70,	"MI_CRITANAL_EXT_NO_VERT_RUN_N" },//Number of Piping Vertical Runs
		new object[]{71,	"MI_CRITANAL_EXT_TOT_PIP_LGTH_N" },//Total Length of Uninsulated Piping
		new object[]{72,	"MI_CRITANAL_EXT_SEL_COR_RATE_N" },//Selected External Corrosion Rate
		new object[]{73,	"MI_CRITANAL_EXT_EXP_COR_RATE_N" },//Expected External Corrosion Rate
		new object[]{74,	"MI_CRITANAL_EXT_STAVECORRATE_N" },//Short Term External Corrosion Rate
		new object[]{75,	"MI_CRITANAL_EXT_LTAVECORRATE_N" },//Long Term External Corrosion Rate
		new object[]{76,	"MI_CRITANAL_EXT_AGE_OVERIDE_F" },//External Age Override
		new object[]{77,	"MI_CRITANAL_EXT_AGE_N" },//External Component Life
		new object[]{78,	"MI_CRITANAL_EXT_OTH_DMG_MECH_C" },//Other External Damage Mechanism
		new object[]{79,	"MI_CRITANAL_EXT_OTH_DMG_CAT_C" },//Other External Damage Category
		//------------------------------------------------------
		//Environmental Cracking 
		//------------------------------------------------------
		new object[]{80,	"MI_CRITANAL_EC_ANAL_DATE_D" },//Installed Date
		new object[]{81,	"MI_CRITANAL_EC_DATE_WETH2S_D" },//Wet H2S Start Date
		new object[]{82,	"MI_CRITANAL_EC_NO_INSP_N" },//Number of Wet H2S Inspections
		new object[]{83,	"MI_CRITANAL_EC_INSP_CONF_FCT_C" },//Inspection Conformance for Environmental Cracking
		new object[]{84,	"MI_CRITANAL_EC_LAST_INSP_DTE_D" },//Last Environmental Cracking Inspection Date
		new object[]{85,	"MI_CRITANAL_EC_DMG_LST_INSP_F" },//Damage Last Detected During Environmental Cracking Inspection
		new object[]{86,	"MI_CRITANAL_EC_INIT_POTENT_C" },//Environmental Cracking Initial Potential for Cracking
		new object[]{87,	"MI_CRITANAL_EC_H2S_CONC_C" },//H2S Concentration
		new object[]{88,	"MI_CRITANAL_EC_FREE_H2O_N" },//Free H2O
		new object[]{89,	"MI_CRITANAL_EC_CYAN_CONC_N" },//Cyanide Concentration
		new object[]{90,	"MI_CRITANAL_EC_PH_N" },//pH 
		new object[]{91,	"MI_CRITANAL_EC_MTL_PWHT_F" },//Material for Environmental Cracking PWHT
		new object[]{92,	"MI_CRITANAL_EC_HIC_RESIS_STL_F" },//High HIC Resistant Steel
		new object[]{93,	"MI_CRITANAL_EC_STABLE_SCALE_F" },//Stable Scale for Environmental Cracking
		new object[]{94,	"MI_CRITANAL_EQ_SYS_DESC_C" },//System Description
		new object[]{95,	"MI_CRITANAL_SYS_INVEN_GROUP_C" },//Inventory Group
		new object[]{96,	"MI_CRITANAL_SYS_NO_VESSELS_N" },//Number of Vessels in System
		new object[]{97,	"MI_CRITANAL_SYS_NO_TOWERS_N" },//Number of Towers in System
		new object[]{98,	"MI_CRITANAL_SYS_NO_TANKS_N" },//Number of Tanks in System
		new object[]{99,	"MI_CRITANAL_SYS_NOM_PIPE_LGT_N" },//Nominal Pipe Length
		new object[]{100,	"MI_CRITANAL_SYS_NOM_PIPE_DIA_N" },//Nominal Pipe Diameter
		new object[]{101,	"MI_CRITANAL_SYS_INVENT_OVRDE_F" },//Process Inventory Override
		new object[]{102,	"MI_CRITANAL_SYS_INVENTRY_N" },//Total Process Inventory
		new object[]{103,	"MI_CRITANAL_CONS_INTI_STATE_C" },//Initial Phase of Released Material
		new object[]{104,	"MI_CRITANAL_CONS_DET_TIME_N" },//Production Detection Time
		new object[]{105,	"MI_CRITANAL_CONS_ISOL_TIME_N" },//Production Isolation Time
		new object[]{106,	"MI_CRITANAL_EQ_DIKED_F" },//Diked
		new object[]{107,	"MI_CRITANAL_EQ_DYKED_AREA_N" },//Diked Area
		new object[]{108,	"MI_CRITANAL_PROD_LOSS_CAT_C" },//Downtime Category
		new object[]{109,	"MI_CRITANAL_MR_IGNIT_SOURCE_F" },//Minimize Risks - Piping Failure Ignition Source
		new object[]{110,	"MI_CRITANAL_EQ_DRIVE_RISK_F" },//Drive Risk
		new object[]{111,	"MI_CRITANAL_EQ_RSK_COMPLETED_F" },//Risk Study Completed
		new object[]{112,	"MI_CRITANAL_EQ_RSK_COMP_DATE_D" },//Last Date Risk Study Completed
		new object[]{113,	"MI_CRITANAL_MTL_JOINT_EFF_N" },//Joint Efficiency Factor
		new object[]{114,	"MI_CRITANAL_MTL_A_STRESS_OVR_F" },//Override Allowable Stress
		new object[]{115,	"MI_CRITANAL_EQ_EST_TCK_OVRDE_F" },//Current Estimated Nominal Wall Thickness Override
		new object[]{116,	"MI_CRITANAL_EQ_EST_TCK_INPUT_N" },//Current Estimated Nominal Wall Thickness
		new object[]{117,	"MI_CRITANAL_EC_DAMG_TYPE_C" },//Environmental Cracking Damage Type
		new object[]{118,	"MI_CRITANAL_EC_HGH_CRCK_LVL_F" },//High Cracking level of Damage
		//------------------------------------------------------
		//Tank 
		//------------------------------------------------------
		new object[]{119,	"MI_CRITANAL_TK_FILL_HGT_N" },//Fill Height
		new object[]{120,	"MI_CRITANAL_TK_BTM_THCK_N" },//Bottom Nominal Thickness
		new object[]{121,	"MI_CRITANAL_TK_INT_COR_RTE_N" },//Bottom Internal Corrosion Rate
		new object[]{122,	"MI_CRITANAL_TK_UNDER_COR_RTE_N" },//Under Side Corrosion Rate
		new object[]{123,	"MI_CRITANAL_TK_FOUND_TYPE_C" },//Foundation Type
		new object[]{124,	"MI_CRITANAL_TK_LEAK_EFFECT_C" },//Leak Effect on Foundation
		new object[]{125,	"MI_CRITANAL_TK_PERS_FLUID_F" },//Accumulates Persistent Fluid
		new object[]{126,	"MI_CRITANAL_TK_INSP_INTVL_C" },//Inspection Interval
		new object[]{127,	"MI_CRITANAL_TK_CLEAN_COST_N" },//Environmental Cleanup Cost
		new object[]{128,	"MI_CRITANAL_TK_LOST_PROD_CST_N" },//Lost Production Cost

		new object[]{129,	"MI_CRITANAL_TB_REP_FLD_SHL_C" },//Shell Component - Representative Fluid 
		new object[]{130,	"MI_CRITANAL_TB_FLUID_SHL_C" },//Replacable Fluid Shell
		new object[]{131,	"MI_CRITANAL_TB_INITSTATE_SHL_C" },//Initial State Shell component
		new object[]{132,	"MI_CRITANAL_TB_FIN_ST_SHELL_C" },//Final State shell component
		new object[]{133,	"MI_CRITANAL_TB_OP_PRES_SHL_N" },//Shell Operating Pressure

		new object[]{134,	"MI_CRITANAL_TB_OP_TEMP_SHL_N" },//Shell Operating Temperature
		new object[]{135,	"MI_CRITANAL_TB_TOX_MIX_SHL_F" },//Shell Toxic Gas Mixture
		new object[]{136,	"MI_CRITANAL_TB_TOX_FLD_SHL_C" },//Shell Toxic Representative Gas
		new object[]{137,	"MI_CRITANAL_TB_PCT_TOX_SHL_N" },//Shell Toxic Gas Fraction

		new object[]{138,	"MI_CRITANAL_TB_REP_FLD_CHL_C" },//Channel Component - Representative Fluid 
		new object[]{139,	"MI_CRITANAL_TB_FLUID_CHL_C" },//Replacable Fluid Channel
		new object[]{140,	"MI_CRITANAL_TB_INITSTATE_CHL_C" },//Initial State Channel Component
		new object[]{141,	"MI_CRITANAL_TB_FIN_ST_CHNL_C" },//Final State Channel Component
		new object[]{142,	"MI_CRITANAL_TB_OP_PRES_CHL_N" },//Channel Operating Pressure

		new object[]{143,	"MI_CRITANAL_TB_OP_TEMP_CHL_N" },//Channel Operating Temperature
		new object[]{144,	"MI_CRITANAL_TB_TOX_MIX_CHL_F" },//Channel Toxic Gas Mixture
		new object[]{145,	"MI_CRITANAL_TB_TOX_FLD_CHL_C" },//Channel Toxic Representative Gas
		new object[]{146,	"MI_CRITANAL_TB_PCT_TOX_CHL_N" },//Channel Toxic Gas Fraction
		
		new object[]{147,	"MI_CRITANAL_TB_FLAM_LEAK_TYP_C" },//Flammable Leak Type
		new object[]{148,	"MI_CRITANAL_TB_TOX_LEAK_TYPE_C" },//Toxic Leak Type
		new object[]{149,	"MI_CRITANAL_TB_PROD_UNT_VAL_N" },//Unit Production Value
		new object[]{150,	"MI_CRITANAL_TB_INSP_INTVL_N" },//Inspection Interval 

		new object[]{151,	"MI_CRITANAL_TB_INIT_WALL_TCK_N" },//Initial Wall Thickness
		new object[]{152,	"MI_CRITANAL_TB_COR_RTE_SHL_N" },//Corrosion Rate for Shell Component
		new object[]{153,	"MI_CRITANAL_TB_COR_RTE_CHL_N" },//Corrosion Rate for Channel Component
		new object[]{154,	"MI_CRITANAL_TURNAROUND_ID_C" },//Turnaround ID
		new object[]{155,	"MI_CRITANAL_CODE_YEAR_C" },//Year of Applicable Code Standard	
		//------------------------------------------------------
		//Consequence Condition
		//------------------------------------------------------
		new object[]{0,	"MI_CRITANAL_CRIT_RATING_C" },//Risk Sequence Number
		new object[]{1,	"MI_CRITANAL_COMB_PROB_CAT_C" },//Combined Probabilty Category
		new object[]{2,	"MI_CRITANAL_INT_C_PROB_CAT_C" },//Internal Probabilty Category
		new object[]{3,	"MI_CRITANAL_EXT_C_PROB_CAT_C" },//External Probabilty Category
		new object[]{4,	"MI_CRITANAL_EC_PROB_CAT_C" },//Environment Cracking Probabilty Category

		new object[]{5,	"MI_CRITANAL_COMB_CONS_CAT_C" },//Combined Consequence Category
		new object[]{6,	"MI_CRITANAL_FLAM_CONSEQ_CAT_C" },//Flammable Consequence Category
		new object[]{7,	"MI_CRITANAL_TOX_CONSEQ_CAT_C" },//Toxic Consequence Category
		new object[]{8,	"MI_CRITANAL_DATE_CRIT_CALC_D" },//Date of Criticality Calculation
		new object[]{9,	"MI_CRITANAL_COMB_PROB_RANK_C" },//Combined Probabilty Score
		
		new object[]{10,	"MI_CRITANAL_INT_INS_PRIO_RNK_C" },//Internal Inspection Priority
		new object[]{11,	"MI_CRITANAL_EXT_INS_PRIO_RNK_C" },//External Inspection Priority
		new object[]{12,	"MI_CRITANAL_EC_INSP_PRIOR_C" },//Environment Cracking Inspection Priority
		new object[]{13,	"MI_CRITANAL_EXT_OTH_DMG_PRI_C" },//Other External Damage Inspection Priority
		new object[]{14,	"MI_CRITANAL_EXT_EST_MIN_THCK_N" },//Estimated Minimum Wall Thickness
		
		new object[]{15,	"MI_CRITANAL_INT_YEARS_SERV_N" },//Years in Service
		new object[]{16,	"MI_CRITANAL_INT_EST_HALF_LIF_N" },//Estimated Remaining Half Life
		new object[]{17,	"MI_CRITANAL_INT_EST_WALL_LOS_N" },//Estimated Wall Loss
		new object[]{18,	"MI_CRITANAL_INT_EST_WALL_REM_N" },//Estimated Wall Remaining
		new object[]{19,	"MI_CRITANAL_INT_FRCT_WLL_LOS_N" },//Fraction of Wall Loss
		
		new object[]{20,	"MI_CRITANAL_INT_CORR_FACTOR_N" },//Corrosion Factor
		new object[]{21,	"MI_CRITANAL_INT_WALL_RATIO_N" },//Wall Ratio
		new object[]{22,	"MI_CRITANAL_CIRC_COMP_FACT_N" },//Circuit Complexity Factor
		new object[]{23,	"MI_CRITANAL_EXT_COMPLEX_CAT_C" },//External Circuit Complexity Category
		new object[]{24,	"MI_CRITANAL_EXT_YEARS_SERV_N" },//External Years in Service
		
		new object[]{25,	"MI_CRITANAL_EXT_EST_WALL_LOS_N" },//External Estimated Wall Loss
		new object[]{26,	"MI_CRITANAL_EXT_FRCT_WLL_LOS_N" },//External Fractional Wall Loss
		new object[]{27,	"MI_CRITANAL_EXT_CORR_FACTOR_N" },//External Corrosion Factor
		new object[]{28,	"MI_CRITANAL_EXT_WALL_RATIO_N" },//External Wall Ratio
		new object[]{29,	"MI_CRITANAL_EC_INIT_POT_C" },//Environmental Cracking Initial Potential

		new object[]{30,	"MI_CRITANAL_EC_YEARS_SERV_N" },//Environmental Cracking Years in Service
		new object[]{31,	"MI_CRITANAL_EC_UPDATE_POT_C" },//Environmental Cracking Update Potential

		new object[]{32,	"MI_CRITANAL_EC_YRS_LST_INSP_N" },//Environmental Cracking Years Since Last Inspection
		new object[]{33,	"MI_CRITANAL_EC_ADJ_YRS_LAST_N" },//Environmental Cracking Adjusted Years Since Last Inspection
		new object[]{34,	"MI_CRITANAL_EC_DMGE_CAT_C" },//Environmental Cracking Damage Category

		new object[]{35,	"MI_CRITANAL_FINAL_STATE_C" },//Final Release Phase
		new object[]{36,	"MI_CRITANAL_EST_RELEASE_RATE_N" },//Estimated Release Rate
		new object[]{37,	"MI_CRITANAL_DEINV_TIME_N" },//Deinventory Time

		new object[]{38,	"MI_CRITANAL_REL_DURATION_N" },//Production Isolation/Release Duration
		new object[]{39,	"MI_CRITANAL_LEAK_QUANTITY_N" },//Quantity of Leak
		new object[]{40,	"MI_CRITANAL_DENSITY_N" },//Density of Leak

		new object[]{41,	"MI_CRITANAL_FLAM_POOL_AREA_N" },//Flammable Pool Area
		new object[]{42,	"MI_CRITANAL_FLAM_DIST_AFFECT_N" },//Flammable Distance to Personnel Affected
		new object[]{43,	"MI_CRITANAL_FLAM_PROB_IGNIT_N" },//Flammable Probability to Ignite

		new object[]{44,	"MI_CRITANAL_FLAM_AFFECT_AREA_N" },//Flammable Area Affected

		new object[]{45,	"MI_CRITANAL_TOX_REL_RATE_N" },//Toxic Release Rate
		new object[]{46,	"MI_CRITANAL_TOX_REL_DURAT_N" },//Toxic Release Duration
		new object[]{47,	"MI_CRITANAL_TOX_DIST_END_AFF_N" },//Toxic Distance to Endpoint Affected
		new object[]{48,	"MI_CRITANAL_TOX_AFF_AREA_N" },//Toxic Area Affected

		new object[]{49,	"MI_CRITANAL_TOX_MIX_REL_RATE_N" },//Toxic Mixed Release Rate

		new object[]{50,	"MI_CRITANAL_INT_CORR_RATE_N" },//Corrosion Rate

		new object[]{51,	"MI_CRITANAL_INT_INSP_CON_FCT_N" },//Inspection COnformalnce

		new object[]{52,	"MI_CRITANAL_EXT_CAL_C_RTE_N" },//External Calculated Corrosion Rate 
		new object[]{53,	"MI_CRITANAL_EXT_CORR_RATE_N" },//External Corrosion Rate

		new object[]{54,	"MI_CRITANAL_AREA_HUMID_FACT_N" },//Area Humidity Factor 

		new object[]{55,	"MI_CRITANAL_EXT_INSL_TYP_FCT_N" },//External Insulation General Type Factor

		new object[]{56,	"MI_CRITANAL_EXT_INS_COND_FCT_N" },//External Insulation Condition Factor

		new object[]{57,	"MI_CRITANAL_EXT_INSP_CON_FCT_N" },//External Inspection Conformance Factor

		new object[]{58,	"MI_CRITANAL_EXT_COAT_FACTOR_N" },//External Coating Factor

		new object[]{59,	"MI_CRITANAL_INT_P_MIN_WL_TCK_N" },//Preliminary Minumum Wall Thickness

		new object[]{60,	"MI_CRITANAL_TK_CORR_CAT_C" },//Tank Bottom Corrosion Damage Category

		new object[]{61,	"MI_CRITANAL_TK_INIT_LEAK_RTE_N" },//Tank Bottom Initial Leak Rate
		new object[]{62,	"MI_CRITANAL_TK_MIX_TOX_LK_RT_N" },//Tank Bottom Mixed Toxic Leak Rate

		new object[]{63,	"MI_CRITANAL_TK_AVE_LEAK_RATE_N" },//Tank Bottom AverageLeak Rate

		new object[]{64,	"MI_CRITANAL_TK_ENVIR_CLN_CST_N" },//Tank Bottom Environmental Clean Up Cost

		new object[]{65,	"MI_CRITANAL_TK_COMB_CONSEQ_C" },//Tank Bottom COmbined Consequence Category
		new object[]{66,	"MI_CRITANAL_TK_FLAM_CONSEQ_C" },//Tank Bottom Flammable Consequence Score
		new object[]{67,	"MI_CRITANAL_TK_TOXIC_CONSEQ_C" },//Tank Bottom Toxic Consequence Score
		new object[]{68,	"MI_CRITANAL_TK_ENVIRON_CAT_C" },//Tank Bottom Environmental Consequence Category
		new object[]{69,	"MI_CRITANAL_TK_LOST_PROD_CON_C" },//Tank Bottom Lost Production Consequence

		new object[]{70,	"MI_CRITANAL_TB_FLM_LK_CAT_C" },//Tank Bottom Flammable Leak Category

		new object[]{71,	"MI_CRITANAL_TB_TX_LK_RTE_CAT_C" },//Tank Bottom Toxic Leak Rate Category

		new object[]{72,	"MI_CRITANAL_TB_LEAK_DIRECT_C" },//Tank Bottom Leak Direction
		new object[]{73,	"MI_CRITANAL_TB_DELTA_PRES_C" },//Tank Bottom Differential Pressure

		new object[]{74,	"MI_CRITANAL_TB_INIT_LK_RTE_N" },//Tank Bottom Initial Leak Rate
		new object[]{75,	"MI_CRITANAL_TB_MX_TX_REL_RTE_N" },//Tank Bottom Mixed Toxic Release Rate

		new object[]{76,	"MI_CRITANAL_TB_AVE_LEAK_RATE_N" },//Tank Bottom Average Leak Rate

		new object[]{77,	"MI_CRITANAL_TB_LST_PROD_VAL_N" },//Tank Bottom Lost Production Value

		new object[]{78,	"MI_CRITANAL_TB_CORR_CAT_C" },//Tank Bottom Corrosion Damage Category

		new object[]{79,	"MI_CRITANAL_TB_FLM_CONS_CAT_C" },//Tank Bottom Flammable Consequence Category
		new object[]{80,	"MI_CRITANAL_TB_TX_CONSQ_CAT_C" },//Tank Bottom Toxic Consequence Category
		new object[]{81,	"MI_CRITANAL_TB_PROD_LK_CAT_C" },//Tank Bottom Production Loss Category
		new object[]{82,	"MI_CRITANAL_TB_LST_PROD_CAT_C" },//Tank Bottom Lost Production Category

		new object[]{83,	"MI_CRITANAL_TB_COMB_CONS_CAT_C" },//Tank Bottom Combined Consequence Category


		//--------------------------------------------------------
		new object[]{0,	"MI_CRITANAL_QUERY_LOCATE_N" },//Query Locate
		new object[]{1,	"MI_CRITANAL_ANAL_EFF_DATE_D" },//Analysis Effective Date
		new object[]{2,	"MI_CRITANAL_ANAL_TYPE_C" },//Analysis Type
        new object[] { 3,	"MI_CRITANAL_SUB_ID_C" }//Analysis sub id
    };
        #endregion        
        #endregion
        #endregion
        #endregion
	}
}
