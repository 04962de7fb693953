// Stand-in for the RBI calculator's engine (what calculateComponent works out), a plain risk
// computation from the saved fields. Each damage record gives a damage factor (DF): from the
// fraction of the wall above t-min lost at its corrosion rate over its age (DF = (loss / 0.02)^2,
// 1 to 5000) where a rate is given, else from its susceptibility (High/Medium/Low = 5000/500/50),
// else its own DF; divided by 1 + its effective inspections. POF = generic failure frequency x total
// DF x management factor. The consequence areas grow with the released mass (a x mass^0.7, doubled
// for a gas); risk = POF x consequence. The plan repeats this at the plan date, without and with
// inspections (the specified ones, or with Inspection_Option PLAN the fewest, up to 3, that bring a
// damage class to DF_Target), and the target date is the first year the total DF passes DF_Target.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Beldavia.Stubs.ApiRbiServer
{
	public static class RiskCalculation
	{
		/// <summary>The plan's damage classes: result name stem, PLAN category/count/date names, the specified count, then its damage types.</summary>
		private static readonly string[][] Classes =
		{
			new[] { "Thinning", "Thinning_Inspection_Category", "Thinning_No_Of_Inspections", "Insp_Date_Plan_Thinnning", "No_Of_Thinning_Inspections", "Thinning Damage", "Equipment Linings" },
			new[] { "Cracking", "Cracking_Inspection_Category", "Cracking_No_Of_Inspections", "Insp_Date_Plan_Cracking", "No_Of_Cracking_Inspections", "Amine Cracking", "Carbonate Cracking", "Caustic Cracking", "Chloride Cracking", "HIC SOHIC H2S", "HIC SOHIC HF", "HSC HF", "Polythionic Acid Cracking", "SSC H2S", "Other Cracking" },
			new[] { "External_Damage", "External_Damage_Inspection_Category", "External_Damage_No_Of_Inspection", "Insp_Date_Plan_Ext_Damage", "No_Of_Ext_Damage_Inspections", "CUI Austenitic Stainless Steels", "CUI Carbon & Low Alloy Steels", "External SCC Of Austenitic Stainless Steels", "External Corrosion Carbon & Low Alloy Steels" },
			new[] { "HTHA", "HTHA_Inspection_Category", "HTHA_No_Of_Inspection", "Insp_Date_Plan_HTHA", "No_Of_HTHA_Inspections", "HTHA Damage" },
		};

		/// <summary>Results of the component (key "") and of each damage record (by its key).</summary>
		public static Dictionary<string, Dictionary<string, string>> Calculate(Dictionary<string, string> comp, Dictionary<string, Dictionary<string, string>> damages, double gff)
		{
			Dictionary<string, string> r = new Dictionary<string, string>();
			Dictionary<string, Dictionary<string, string>> results = new Dictionary<string, Dictionary<string, string>> { { "", r } };
			DateTime rbi = Date(comp, "RBI_Date") ?? DateTime.Today;
			double maxYears = Num(comp, "Max_Insp_Int", 10);
			DateTime plan = Date(comp, "Specified_Plan_Date") ?? rbi.AddYears((int)maxYears);
			double years = (plan - rbi).TotalDays / 365.25;
			DateTime? start = Date(comp, "Component_Start_Date");
			double startAge = start.HasValue ? (rbi - start.Value).TotalDays / 365.25 : 0;

			// Pressure design thickness of a cylinder, P R / (S E - 0.6 P).
			double p = Num(comp, "Design_Pressure", 0), se = Num(comp, "Allowable_Stress", 0) * Num(comp, "Weld_Joint_Effy", 1);
			double tmin = Num(comp, "Specified_Tmin", 0);
			if (p > 0 && se > 0.6 * p && Num(comp, "Diameter_InnerDiameter", 0) > 0)
			{
				r["Calculated_Tmin"] = F(p * Num(comp, "Diameter_InnerDiameter", 0) / 2 / (se - 0.6 * p));
				if (tmin <= 0) tmin = Num(r, "Calculated_Tmin", 0);
			}
			double wall = Math.Max(Num(comp, "Furnished_Thk", 0), Num(comp, "Nominal_Thickness", 0)) - tmin;

			Func<string[], double, int, double> classDf = (cls, at, extra) => damages.Values
				.Where(d => cls == null || Array.IndexOf(cls, d["Damage_Type"], 5) >= 0)
				.Sum(d => Df(d, wall, Num(d, "Age", startAge) + at, extra));
			foreach (KeyValuePair<string, Dictionary<string, string>> d in damages)
			{
				double df = Df(d.Value, wall, Num(d.Value, "Age", startAge), 0);
				results[d.Key] = new Dictionary<string, string> { { "DF", F(df) }, { "Likelihood_Category", Pof(df).ToString() } };
			}

			// Consequence of a release.
			double mass = new[] { "Component_Calculated_Mass", "Component_Est_Liquid_Mass", "Equipment_Est_Liquid_Mass" }.Select(name => Num(comp, name, 0)).FirstOrDefault(m => m > 0);
			string phase = Text(comp, "Initial_Fluid_Phase") ?? (Num(comp, "Percent_Liquid_Volume", 100) >= 50 ? "Liquid" : "Gas");
			double spread = Math.Pow(mass, 0.7) * (phase.StartsWith("Liq", StringComparison.OrdinalIgnoreCase) ? 1 : 2);
			double equipmentArea = 0.5 * spread, injuryArea = 1.25 * spread, toxicArea = injuryArea * Num(comp, "Percent_Toxic", 0) / 100;
			double cof = Math.Max(equipmentArea, Math.Max(injuryArea, toxicArea));
			double people = Num(comp, "Injury_Cost", 0) * Num(comp, "Population_Density", 0);
			double cost = Num(comp, "Equipment_Cost", 0) + Num(comp, "Production_Cost", 0) + Num(comp, "Environmental_Cost", 0) + people * Math.Max(injuryArea, toxicArea);
			r["Final_Phase"] = phase;
			r["InvGrp_Liquid_Mass"] = F(Num(comp, "Equipment_Est_Liquid_Mass", mass));
			r["Equipment_Damage_Area"] = F(equipmentArea);
			r["Injury_Area"] = F(injuryArea);
			r["Toxicity_Area"] = F(toxicArea);
			r["COF"] = F(cof);
			r["Financial_Cost"] = F(cost);

			// Risk now.
			double mf = Num(comp, "Management_Factor", 1);
			double totalDf = Math.Max(1, classDf(null, 0, 0));
			double pof = gff * totalDf * mf;
			r["Generic_Failure_Frequency"] = F(gff);
			r["Total_DF"] = F(totalDf);
			r["POF"] = F(pof);
			r["Equipment_Risk"] = F(pof * equipmentArea);
			r["Injury_Risk"] = F(pof * injuryArea);
			r["Toxic_Risk"] = F(pof * toxicArea);
			r["Financial_Risk"] = F(pof * cost);
			r["Financial_Risk_Injury"] = F(pof * people * injuryArea);
			r["Financial_Risk_Toxic"] = F(pof * people * toxicArea);
			r["Maximum_Risk"] = F(pof * cof);
			r["Risk_Matrix"] = Pof(totalDf) + Cof(cof);
			r["Risk_Category"] = Category(totalDf, cof);

			// Target date: the first whole year the total DF without inspection passes DF_Target
			// (or the area risk passes Area_Risk_Target), at most Max_Insp_Int years on.
			double target = Num(comp, "DF_Target", 10), areaTarget = Num(comp, "Area_Risk_Target", 0);
			int k = 1;
			while (k < maxYears && Math.Max(1, classDf(null, k, 0)) <= target && (areaTarget <= 0 || gff * mf * Math.Max(1, classDf(null, k, 0)) * cof <= areaTarget))
				k++;
			double targetDf = Math.Max(1, classDf(null, k, 0));
			r["Target_Date_NI"] = rbi.AddYears(k).ToString("yyyy-MM-dd");
			r["DF_Tot_Tar_Years_NI"] = F(targetDf);
			r["Risk_Tot_Tar_Years_NI"] = F(gff * mf * targetDf * cof);
			r["Tot_Risk_Cat_Tar_Years_NI"] = Category(targetDf, cof);
			r["Tot_Risk_Matrix_Tar_Years_NI"] = Pof(targetDf) + Cof(cof);

			// Plan date, per damage class and in total.
			bool planned = (Text(comp, "Inspection_Option") ?? "").ToUpperInvariant() == "PLAN";
			double without = classDf(null, years, 0), with = without;
			foreach (string[] c in Classes)
			{
				if (!damages.Values.Any(d => Array.IndexOf(c, d["Damage_Type"], 5) >= 0))
					continue;
				int count = (int)Num(comp, c[4], 1);
				if (planned)
				{
					count = 0;
					while (count < 3 && classDf(c, years, count) > target)
						count++;
					r[c[1]] = count == 0 ? "E" : "CBA"[count - 1].ToString();
					r[c[2]] = count.ToString();
					r[c[3]] = r["Target_Date_NI"];
				}
				double classWithout = classDf(c, years, 0), classWith = classDf(c, years, count);
				with += classWith - classWithout;
				r["DF_" + c[0] + "_At_Plan_Date_No_Inspection"] = F(classWithout);
				r["DF_" + c[0] + "_At_Plan_Date_With_Inspection"] = F(classWith);
				r["Risk_" + c[0] + "_At_Plan_Date_No_Inspection"] = F(gff * mf * classWithout * cof);
				r["Risk_" + c[0] + "_At_Plan_Date_With_Inspection"] = F(gff * mf * classWith * cof);
			}
			without = Math.Max(1, without);
			with = Math.Max(1, with);
			r["Specified_Plan_Date"] = plan.ToString("yyyy-MM-dd");
			r["DF_Total_At_Plan_Date_No_Inspection"] = F(without);
			r["DF_Total_At_Plan_Date_With_Inspection"] = F(with);
			r["Total_Risk_At_Plan_Date_No_Inspection"] = F(gff * mf * without * cof);
			r["Total_Risk_At_Plan_Date_With_Inspection"] = F(gff * mf * with * cof);
			r["Risk_Category_At_Plan_Date_No_Inspection"] = Category(without, cof);
			r["Risk_Category_At_Plan_Date_With_Inspection"] = Category(with, cof);
			r["Risk_Matrix_At_Plan_Date_No_Inspection"] = Pof(without) + Cof(cof);
			r["Risk_Matrix_At_Plan_Date_With_Inspection"] = Pof(with) + Cof(cof);
			return results;
		}

		private static double Df(Dictionary<string, string> d, double wall, double age, int extraInspections)
		{
			double rate = new[] { "BM_Measured_Rate", "BM_Calculated_Rate", "BM_Estimated_Rate", "BM_Corrosion_Rate" }.Select(k => Num(d, k, 0)).FirstOrDefault(v => v > 0);
			string susceptibility = Text(d, "Susceptibility") ?? Text(d, "Calculated_Susceptibility") ?? Text(d, "Estimated");
			double df;
			if (rate > 0)
			{
				double loss = wall > 0 ? rate * age / wall : 1;
				df = loss <= 0.02 ? 1 : Math.Min(5000, Math.Pow(loss / 0.02, 2));
			}
			else if (susceptibility != null)
				df = susceptibility.StartsWith("High") ? 5000 : susceptibility.StartsWith("Medium") ? 500 : susceptibility.StartsWith("Low") ? 50 : 0;
			else
				df = Num(d, "DF", 0);
			return df / (1 + Num(d, "No_Highest_Effective_Insp", 0) + extraInspections);
		}

		/// <summary>Likelihood category 1-5 of a DF.</summary>
		private static int Pof(double df)
		{
			return df <= 1 ? 1 : df <= 10 ? 2 : df <= 100 ? 3 : df <= 1000 ? 4 : 5;
		}

		/// <summary>Consequence category A-E of an area.</summary>
		private static string Cof(double area)
		{
			return area <= 100 ? "A" : area <= 1000 ? "B" : area <= 3000 ? "C" : area <= 10000 ? "D" : "E";
		}

		private static string Category(double df, double area)
		{
			int score = Pof(df) + "ABCDE".IndexOf(Cof(area), StringComparison.Ordinal) + 1;
			return score <= 4 ? "Low" : score <= 6 ? "Medium" : score <= 8 ? "Medium High" : "High";
		}

		private static string Text(Dictionary<string, string> d, string key)
		{
			string value;
			return d.TryGetValue(key, out value) && value.Trim() != "" ? value.Trim() : null;
		}

		private static double Num(Dictionary<string, string> d, string key, double otherwise)
		{
			double value;
			return double.TryParse(Text(d, key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : otherwise;
		}

		private static DateTime? Date(Dictionary<string, string> d, string key)
		{
			DateTime value;
			return DateTime.TryParse(Text(d, key), CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : (DateTime?)null;
		}

		private static string F(double value)
		{
			return value.ToString("G6", CultureInfo.InvariantCulture);
		}
	}
}
