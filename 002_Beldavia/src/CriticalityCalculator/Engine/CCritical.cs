using System;
using System.Data;
using System.Globalization;

using Beldavia.Core.Internals;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.CriticalityCalculator.IndustrialStandards;

namespace Beldavia.CriticalityCalculator.Engine
{
	/// <summary>
	/// The criticality engine. Calculate takes the inputs by RBIInputNames ordinal and returns the
	/// outputs by RBIOutputNames ordinal; the Set*Attributes methods look a fluid or an equipment
	/// type up in the reference tables and return its attributes by RBIInputNames ordinal.
	/// Empty values are DBNull. Thicknesses are in inches, corrosion rates in mils per year,
	/// inventories in pounds and temperatures in degrees F.
	/// </summary>
	public class CCritical
	{
		private const string NOT_APPLICABLE = "N/A";
		private const string TOXIC = "Toxic";
		private const string NON_FLAMMABLE = "Nonflammable";
		private const string CONSEQUENCES = "EDCBA";

		// The criticality matrix: one row per consequence category E, D, C, B, A (the matrix
		// columns 1 to 5), one column per probability category 1 to 5. Category 1 is the most
		// likely. The risk categories follow the cell colours of CriticalityMatrix (red HIGH, pink
		// MEDIUM HIGH, yellow MEDIUM, green LOW) and the priorities its inspection priorities.
		private static readonly string[,] RiskCategories =
		{
			{ "MEDIUM HIGH", "MEDIUM", "LOW", "LOW", "LOW" },
			{ "MEDIUM HIGH", "MEDIUM", "MEDIUM", "LOW", "LOW" },
			{ "HIGH", "MEDIUM HIGH", "MEDIUM", "MEDIUM", "LOW" },
			{ "HIGH", "MEDIUM HIGH", "MEDIUM HIGH", "MEDIUM", "MEDIUM" },
			{ "HIGH", "HIGH", "HIGH", "MEDIUM HIGH", "MEDIUM HIGH" }
		};

		private static readonly int[,] Priorities =
		{
			{ 11, 16, 20, 23, 25 },
			{ 7, 13, 17, 21, 24 },
			{ 4, 8, 14, 18, 22 },
			{ 2, 6, 9, 15, 19 },
			{ 1, 3, 5, 10, 12 }
		};

		// Without these the consequence can't be worked out, so the calculation stops. (Named, as
		// an aliased input's value gives any of its names.)
		private static readonly string[] RequiredInputs = { nameof(RBIInputNames.FluidType), nameof(RBIInputNames.TotalProcessInventory) };

		/// <summary>
		/// Works out the probability categories from the wall loss and the cracking potential, the
		/// consequence categories from the inventory, and the risk category and inspection
		/// priorities from the matrix. A probability whose dates or thickness are missing is "N/A",
		/// and so is its priority (empty); when every probability is "N/A" so is the risk category.
		/// A missing required input throws a BeldaviaException that names it.
		/// </summary>
		public object[] Calculate(ApplicationUser user, object[] inputs)
		{
			foreach (string name in RequiredInputs)
			{
				if (Text(inputs[(int)Enum.Parse(typeof(RBIInputNames), name)]) == null)
				{
					throw new BeldaviaException(string.Format("The input {0} is required for the criticality calculation.", name));
				}
			}

			object[] outputs = NewArray(typeof(RBIOutputNames));
			DateTime? asOf = Date(inputs[(int)RBIInputNames.CalcAnalysisDate]);
			DateTime calcDate = asOf.HasValue ? asOf.Value : DateTime.Today;
			outputs[(int)RBIOutputNames.CalculationDate] = calcDate;

			// Internal and external thinning.
			double? nominal = Num(inputs[(int)RBIInputNames.NominalWallThickness]);
			double minimum = Num(inputs[(int)RBIInputNames.StructuralMinimumThickness]) ?? 0;
			double internalLoss = Thinning(inputs, outputs, calcDate, nominal, minimum,
				Date(inputs[(int)RBIInputNames.InServiceDate]),
				Rate(inputs, RBIInputNames.SelectedGeneralCorrosionRate, RBIInputNames.ExpectedGeneralCorrosionRate, RBIInputNames.ShortTermGeneralCorrosionRate, RBIInputNames.LongTermGeneralCorrosionRate),
				RBIOutputNames.YearsInService, RBIOutputNames.InternalCorrosionRate, RBIOutputNames.EstimatedWallLoss, RBIOutputNames.FractionOfWallLoss, RBIOutputNames.InternalProbabilityCategory);
			double externalLoss = Thinning(inputs, outputs, calcDate, nominal, minimum,
				Date(inputs[(int)RBIInputNames.ComponentInServiceDate]) ?? Date(inputs[(int)RBIInputNames.InServiceDate]),
				Rate(inputs, RBIInputNames.SelectedExternalCorrosionRate, RBIInputNames.ExpectedExternalCorrosionRate, RBIInputNames.ShortTermExternalCorrosionRate, RBIInputNames.LongTermExternalCorrosionRate),
				RBIOutputNames.ExternalYearsInService, RBIOutputNames.ExternalCorrosionRate, RBIOutputNames.ExternalEstimatedWallLoss, RBIOutputNames.ExternalFractionOfWallLoss, RBIOutputNames.ExternalProbabilityCategory);
			if (nominal.HasValue)
			{
				outputs[(int)RBIOutputNames.EstimatedWallRemaining] = nominal.Value - internalLoss;
			}

			// The estimated minimum thickness is the user's override when one is set.
			if (Flag(inputs[(int)RBIInputNames.IsOverrideFactors]))
			{
				outputs[(int)RBIOutputNames.FactorEstimatedMinimumThickness] = inputs[(int)RBIInputNames.FactorsOfEstimatedMinUserOvrRide] ?? DBNull.Value;
			}
			else if (nominal.HasValue)
			{
				outputs[(int)RBIOutputNames.FactorEstimatedMinimumThickness] = nominal.Value - internalLoss - externalLoss;
			}

			EnvironmentalCracking(inputs, outputs, calcDate);

			// The combined probability is the most likely of the three.
			int probability = 0;
			foreach (RBIOutputNames name in new RBIOutputNames[] { RBIOutputNames.InternalProbabilityCategory, RBIOutputNames.ExternalProbabilityCategory, RBIOutputNames.EnvironmentalProbabilityCategory })
			{
				string category = (string)outputs[(int)name];
				if (category != NOT_APPLICABLE && (probability == 0 || int.Parse(category) < probability))
				{
					probability = int.Parse(category);
				}
			}
			outputs[(int)RBIOutputNames.Probability] = probability == 0 ? NOT_APPLICABLE : probability.ToString(CultureInfo.InvariantCulture);

			int consequence = Consequence(inputs, outputs);
			outputs[(int)RBIOutputNames.Consequence] = CONSEQUENCES[consequence].ToString();
			outputs[(int)RBIOutputNames.RiskCategory] = probability == 0 ? NOT_APPLICABLE : RiskCategory(consequence, probability);
			outputs[(int)RBIOutputNames.InternalInspectionPriority] = Priority(consequence, outputs[(int)RBIOutputNames.InternalProbabilityCategory]);
			outputs[(int)RBIOutputNames.ExternalInspectionPriority] = Priority(consequence, outputs[(int)RBIOutputNames.ExternalProbabilityCategory]);
			outputs[(int)RBIOutputNames.EnvironmentalInspectionPriority] = Priority(consequence, outputs[(int)RBIOutputNames.EnvironmentalProbabilityCategory]);

			// A fluid that boils below ambient (70 F) ends up as a gas; without a boiling point the
			// release keeps its initial phase.
			double? boilingPoint = Num(inputs[(int)RBIInputNames.BoilingPoint]);
			outputs[(int)RBIOutputNames.FlowPhase] = boilingPoint.HasValue ? (boilingPoint.Value < 70 ? "GAS" : "LIQUID") : (object)inputs[(int)RBIInputNames.InitialReleasePhase] ?? DBNull.Value;

			// The leak has the fluid's density (lb/ft3), which weighs the system's volume.
			double? density = Num(inputs[(int)RBIInputNames.FluidDensity]);
			outputs[(int)RBIOutputNames.LeakDensity] = density.HasValue ? (object)density.Value : DBNull.Value;
			outputs[(int)RBIOutputNames.OperatingStressOperatingTemperature] = OperatingStress(user, inputs);
			return outputs;
		}

		/// <summary>
		/// The allowable stress of the material at the operating temperature, from the piping
		/// stress table for piping and the vessel one otherwise (0 for a material the table lacks);
		/// empty without a material or an operating temperature.
		/// </summary>
		private static object OperatingStress(ApplicationUser user, object[] inputs)
		{
			string material = Text(inputs[(int)RBIInputNames.MaterialSpecification]);
			double? temperature = Num(inputs[(int)RBIInputNames.NominalOperatingTemperature]);
			if (material == null || !temperature.HasValue)
			{
				return DBNull.Value;
			}

			string equipmentType = Text(inputs[(int)RBIInputNames.TypeOfEquipment]) ?? string.Empty;
			SupportedReferenceTables table = equipmentType.IndexOf("Pip", StringComparison.OrdinalIgnoreCase) >= 0 ? SupportedReferenceTables.DesignStressPiping : SupportedReferenceTables.DesignStressVessels;
			return ReferenceTable.CreateInstance(user, table).GetPhysicalStress(string.Empty, material, Text(inputs[(int)RBIInputNames.MaterialGrade]), string.Empty, temperature.Value);
		}

		/// <summary>
		/// The representative fluid's row of the reference table: its type and properties in the
		/// slots of Consts.FluidAttributes plus FluidType. An unknown fluid gives empty values.
		/// </summary>
		public object[] SetFluidAttributes(ApplicationUser user, string fluid)
		{
			return Lookup(user, SupportedReferenceTables.RepresentativeFluid, fluid, new RBIInputNames[]
			{
				RBIInputNames.RepresentativeFluid, RBIInputNames.FluidType, RBIInputNames.MolecularWeight, RBIInputNames.FluidDensity,
				RBIInputNames.Gamma, RBIInputNames.BoilingPoint, RBIInputNames.Buoyancy, RBIInputNames.PersonnelProtectionFactor,
				RBIInputNames.FluidCorrectionFactor, RBIInputNames.EquipmentDamageLimit, RBIInputNames.FlashPoint,
				RBIInputNames.AutoIgnitionTemperature, RBIInputNames.PersonnelInjuryGasFactor, RBIInputNames.FluidLFA, RBIInputNames.FluidLBF
			});
		}

		/// <summary>
		/// The toxic gas's row of the representative fluid table: its name, endpoint and buoyancy.
		/// </summary>
		public object[] SetToxicMixtureFluidAttributes(ApplicationUser user, string toxicFluid)
		{
			object[] fluid = SetFluidAttributes(user, toxicFluid);
			object[] attributes = NewArray(typeof(RBIInputNames));
			attributes[(int)RBIInputNames.RepFluidCrit] = fluid[(int)RBIInputNames.RepresentativeFluid];
			attributes[(int)RBIInputNames.ToxicEndpoint] = fluid[(int)RBIInputNames.EquipmentDamageLimit];
			attributes[(int)RBIInputNames.ToxicBuoyancy] = fluid[(int)RBIInputNames.Buoyancy];
			return attributes;
		}

		/// <summary>
		/// The equipment type's row of the reference table, in the slots of
		/// Consts.AllEquipmentAttributes and Consts.PipingEquipmentAttributes.
		/// </summary>
		public object[] SetEquipmentTypeAttributes(ApplicationUser user, string equipmentType)
		{
			object[] attributes = Lookup(user, SupportedReferenceTables.EquipmentType, equipmentType, new RBIInputNames[]
			{
				RBIInputNames.TypeOfEquipment, RBIInputNames.ItemType, RBIInputNames.RepresentativeDiameter, RBIInputNames.LeakSizeClassification,
				RBIInputNames.Scheduled, RBIInputNames.NominalWallThickness, RBIInputNames.InsideDiameter,
				RBIInputNames.StructuralMinimumThickness, RBIInputNames.OutsideDiameter
			});
			attributes[(int)RBIInputNames.Diameter] = attributes[(int)RBIInputNames.RepresentativeDiameter];
			return attributes;
		}

		/// <summary>
		/// Copies the first row whose first column is the key into the given slots, column by column.
		/// </summary>
		private static object[] Lookup(ApplicationUser user, SupportedReferenceTables table, string key, RBIInputNames[] slots)
		{
			object[] attributes = NewArray(typeof(RBIInputNames));
			DataRow[] rows = ReferenceTable.CreateInstance(user, table).Select(new object[] { key });
			for (int i = 0; rows.Length > 0 && i < slots.Length; i++)
			{
				attributes[(int)slots[i]] = rows[0][i];
			}
			return attributes;
		}

		/// <summary>
		/// Wall loss since the start date at the corrosion rate, as a fraction of the corrosion
		/// allowance (nominal less structural minimum): 1 or more gives category 1, 0.75 category 2,
		/// 0.5 category 3, 0.25 category 4, less category 5. Without a start date or a nominal
		/// thickness the category is "N/A". Returns the wall loss in inches.
		/// </summary>
		private static double Thinning(object[] inputs, object[] outputs, DateTime calcDate, double? nominal, double minimum, DateTime? start, double rate,
			RBIOutputNames years, RBIOutputNames rateOut, RBIOutputNames lossOut, RBIOutputNames fractionOut, RBIOutputNames category)
		{
			outputs[(int)category] = NOT_APPLICABLE;
			if (!start.HasValue || !nominal.HasValue)
			{
				return 0;
			}

			double age = Math.Max(0, (calcDate - start.Value).TotalDays / 365.25);
			double loss = rate / 1000 * age;
			double allowance = nominal.Value - minimum;
			double fraction = allowance > 0 ? loss / allowance : 1;
			outputs[(int)years] = age;
			outputs[(int)rateOut] = rate;
			outputs[(int)lossOut] = loss;
			outputs[(int)fractionOut] = fraction;
			outputs[(int)category] = fraction >= 1 ? "1" : fraction >= 0.75 ? "2" : fraction >= 0.5 ? "3" : fraction >= 0.25 ? "4" : "5";
			return loss;
		}

		/// <summary>
		/// The selected rate, else the largest of the expected, short and long term rates, else 0.
		/// </summary>
		private static double Rate(object[] inputs, RBIInputNames selected, params RBIInputNames[] others)
		{
			double? rate = Num(inputs[(int)selected]);
			if (rate.HasValue)
			{
				return rate.Value;
			}

			double largest = 0;
			foreach (RBIInputNames other in others)
			{
				largest = Math.Max(largest, Num(inputs[(int)other]) ?? 0);
			}
			return largest;
		}

		/// <summary>
		/// Environmental cracking applies when a damage type is given. The initial potential High,
		/// Medium or Low gives category 2, 3 or 4 (5 when none is given), and a high cracking level
		/// makes it one category more likely.
		/// </summary>
		private static void EnvironmentalCracking(object[] inputs, object[] outputs, DateTime calcDate)
		{
			outputs[(int)RBIOutputNames.EnvironmentalProbabilityCategory] = NOT_APPLICABLE;
			if (Text(inputs[(int)RBIInputNames.DamageType]) == null)
			{
				return;
			}

			string potential = Text(inputs[(int)RBIInputNames.WetH2SInitialPotential]);
			int category = Array.IndexOf(new string[] { "High", "Medium", "Low" }, potential) + 2;
			if (category == 1)
			{
				category = 5;
			}

			if (Flag(inputs[(int)RBIInputNames.HighCrackingLevel]))
			{
				category--;
			}

			DateTime? start = Date(inputs[(int)RBIInputNames.WetH2SStartDate]);
			if (start.HasValue)
			{
				outputs[(int)RBIOutputNames.EnvironmentalYearsInService] = Math.Max(0, (calcDate - start.Value).TotalDays / 365.25);
			}
			outputs[(int)RBIOutputNames.InitialPotentialOption] = (object)potential ?? DBNull.Value;
			outputs[(int)RBIOutputNames.EnvironmentalProbabilityCategory] = category.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The flammable category comes from the inventory (100000 lb and more A, 10000 B, 1000 C,
		/// 100 D, less E) unless the fluid is nonflammable; the toxic category from the toxic part of
		/// it (10000 lb and more A, 1000 B, 100 C, 10 D, less E): all of it for a toxic fluid, the
		/// toxic fraction (percent) of it for a toxic mixture. Returns the worse of the two as an
		/// index into CONSEQUENCES.
		/// </summary>
		private static int Consequence(object[] inputs, object[] outputs)
		{
			double inventory = Num(inputs[(int)RBIInputNames.TotalProcessInventory]) ?? 0;
			string fluidType = Text(inputs[(int)RBIInputNames.FluidType]);
			int combined = 0;

			if (!string.Equals(fluidType, NON_FLAMMABLE, StringComparison.OrdinalIgnoreCase))
			{
				combined = Category(inventory, 100);
				outputs[(int)RBIOutputNames.FlammableConsequenceCategory] = CONSEQUENCES[combined].ToString();
			}

			double? toxic = null;
			if (string.Equals(fluidType, TOXIC, StringComparison.OrdinalIgnoreCase))
			{
				toxic = inventory;
			}
			else if (Flag(inputs[(int)RBIInputNames.ToxicMixture]))
			{
				toxic = inventory * (Num(inputs[(int)RBIInputNames.RepToxicWeight]) ?? 0) / 100;
			}

			if (toxic.HasValue)
			{
				int category = Category(toxic.Value, 10);
				outputs[(int)RBIOutputNames.ToxicConsequenceCategory] = CONSEQUENCES[category].ToString();
				combined = Math.Max(combined, category);
			}
			return combined;
		}

		/// <summary>
		/// 0 (E) below the lowest limit, one step more per tenfold, up to 4 (A).
		/// </summary>
		private static int Category(double amount, double lowest)
		{
			int category = 0;
			for (double limit = lowest; category < 4 && amount >= limit; limit *= 10)
			{
				category++;
			}
			return category;
		}

		/// <summary>
		/// The priority is a number (the analysis keeps it in a numeric field); none when the
		/// probability is "N/A".
		/// </summary>
		private static object Priority(int consequence, object probability)
		{
			return (string)probability == NOT_APPLICABLE ? DBNull.Value : (object)(double)Priority(consequence, int.Parse((string)probability));
		}

		/// <summary>The matrix cell's risk category: consequence 0 to 4 (E to A), probability category 1 to 5.</summary>
		public static string RiskCategory(int consequence, int probability)
		{
			return RiskCategories[consequence, probability - 1];
		}

		/// <summary>The matrix cell's inspection priority: consequence 0 to 4 (E to A), probability category 1 to 5.</summary>
		public static int Priority(int consequence, int probability)
		{
			return Priorities[consequence, probability - 1];
		}

		private static object[] NewArray(Type names)
		{
			object[] values = new object[Enum.GetValues(names).Length];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = DBNull.Value;
			}
			return values;
		}

		private static string Text(object value)
		{
			string text = value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
			return text == string.Empty ? null : text;
		}

		private static double? Num(object value)
		{
			double number;
			if (value is double || value is int || value is long || value is decimal || value is float)
			{
				return Convert.ToDouble(value, CultureInfo.InvariantCulture);
			}
			return value is string && double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : (double?)null;
		}

		private static DateTime? Date(object value)
		{
			DateTime date;
			if (value is DateTime)
			{
				return (DateTime)value;
			}
			return value is string && DateTime.TryParse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
		}

		/// <summary>
		/// Flags come as booleans or as Y/N text.
		/// </summary>
		private static bool Flag(object value)
		{
			if (value is bool)
			{
				return (bool)value;
			}
			string text = Text(value);
			return text != null && (text.StartsWith("Y", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "True", StringComparison.OrdinalIgnoreCase));
		}
	}
}
