// Stand-in for the Rules Library's RBI calculators (project RBICalculator): each factory's Get*
// method hands out the rule for a family; the rule works on the records it is given and the caller
// saves them. The computation is the plain criticality one:
//   consequence evaluation: the released mass (inventory, lb) gives the flammable category (the
//     non-toxic part: under 1,000 lb E, under 10,000 D, under 100,000 C, under 1,000,000 B, else A)
//     and the toxic category (the toxic part, thresholds a hundredth of those); the worse of the
//     two is the consequence category; the cost of failure is the sum of the four costs.
//   degradation mechanism evaluation: wall loss = corrosion rate (mils per year) x years in service
//     (from the in-service date to the analysis's effective date, else today); the fraction of the
//     nominal thickness lost gives the likelihood category (up to 5 % 5, 10 % 4, 20 % 3, 40 % 2,
//     more 1; 1 is the most likely) and the damage factor 6 - category.
//   degradation mechanism: the most likely category and highest damage factor of its evaluations,
//     the worst consequence category and highest cost of failure of the analysis; risk = damage
//     factor x cost of failure; inspection priority from the criticality matrix.
//   analysis: the most likely category and worst consequence of its mechanisms, the risk category
//     of that matrix cell, the most urgent priority and the summed cost of failure.
// A record without the inputs its rule needs is an error that names them.
using System;
using System.Collections.Generic;
using System.Globalization;
using Beldavia.Core.DataManager;
using Beldavia.CriticalityCalculator.Engine;
using Beldavia.Core.Internals;
using Beldavia.RBI.Common;

namespace Library.Client.RBICalculator
{
	internal static class Criticality
	{
		internal const string Consequences = "EDCBA";

		// The criticality matrix is the calculator engine's.
		internal static string RiskCategory(string consequence, int likelihood) { return CCritical.RiskCategory(Consequences.IndexOf(consequence), likelihood); }

		internal static int Priority(string consequence, int likelihood) { return CCritical.Priority(Consequences.IndexOf(consequence), likelihood); }

		/// <summary>E to A by released mass; smallest is the upper bound of E.</summary>
		internal static string ByMass(double mass, double smallest)
		{
			int step = 0;
			for (double bound = smallest; step < 4 && mass >= bound; bound *= 10) step++;
			return Consequences[step].ToString();
		}

		internal static string Worse(string a, string b) { return Consequences.IndexOf(a) >= Consequences.IndexOf(b) ? a : b; }

		internal static void Require(Entity entity, string what, params string[] fields)
		{
			List<string> missing = new List<string>();
			foreach (string field in fields)
				if (entity.Fields[field].Value == DBNull.Value) missing.Add(entity.Fields[field].Caption);
			if (missing.Count > 0)
				throw new BeldaviaException(string.Format("The {0} {1} has no {2}.", what, entity.ID, string.Join(", ", missing.ToArray())));
		}
	}

	public class ConsEvalCalculator
	{
		public static ConsEvalCalculator GetCalculator(string familyID) { return new ConsEvalCalculator(); }

		public void Calculate(Analysis analysis, ConsequenceEvaluation evaluation)
		{
			Criticality.Require(evaluation.Entity, "consequence evaluation", "MI_RCONEVAL_INV_N");
			double toxic = evaluation.PercentToxic / 100;
			string flammable = Criticality.ByMass(evaluation.Inventory * (1 - toxic), 1000);
			string toxicCategory = toxic > 0 ? Criticality.ByMass(evaluation.Inventory * toxic, 10) : "E";
			evaluation.FlammableConsequenceCategory = flammable;
			evaluation.ToxicConsequenceCategory = toxicCategory;
			evaluation.ConsequenceCategory = Criticality.Worse(flammable, toxicCategory);
			evaluation.FinancialCost = evaluation.EquipmentCost + evaluation.ProductionCost + evaluation.EnvironmentalCost + evaluation.InjuryCost;
			evaluation.COF = evaluation.FinancialCost;
		}
	}

	public class DegMechEvalCalculator
	{
		public static DegMechEvalCalculator GetCalculator(string familyID) { return new DegMechEvalCalculator(); }

		public void Calculate(Analysis analysis, DegradationMechanismEvaluation evaluation)
		{
			Criticality.Require(evaluation.Entity, "degradation mechanism evaluation", "MI_RBDEMEEV_DATE_IN_SERV_DT", "MI_RBDEMEEV_EST_THICK_N", "MI_CRDEMEEV_COR_RATE_N");
			DateTime asOf = analysis.EffDateForRiskAnalysis ?? DateTime.Today;
			double years = Math.Max(0, (asOf - evaluation.DateInService.Value).TotalDays / 365.25);
			double thickness = evaluation.EstimatedThickness;
			double minimum = evaluation.StructuralMinimumThickness;
			double loss = evaluation.CorrosionRate / 1000 * years;
			double remaining = thickness - loss;
			double fraction = loss / thickness;
			int category = remaining <= minimum || fraction > 0.4 ? 1 : fraction > 0.2 ? 2 : fraction > 0.1 ? 3 : fraction > 0.05 ? 4 : 5;
			evaluation.YearsInService = years;
			evaluation.EstimatedWallLoss = loss;
			evaluation.EstimatedWallRemaining = remaining;
			evaluation.FractionalWallLoss = fraction;
			if (minimum > 0) evaluation.WallRatio = remaining / minimum;
			if (evaluation.CorrosionRate > 0) evaluation.EstimatedHalfLife = (remaining - minimum) / (2 * evaluation.CorrosionRate / 1000);
			evaluation.LikelihoodCategory = category.ToString(CultureInfo.InvariantCulture);
			evaluation.ProbabilityCategoryDescription = evaluation.LikelihoodCategory;
			evaluation.DF = 6 - category;
		}
	}

	public class DegMechRollup
	{
		public static DegMechRollup GetRollup(string familyID) { return new DegMechRollup(); }

		public void Rollup(Analysis analysis, DegradationMechanism mechanism)
		{
			int likelihood = 0;
			double damageFactor = 0;
			foreach (DegradationMechanismEvaluation evaluation in analysis.DegredationMechanismEvalutions)
			{
				if (evaluation.DamageMechanism != mechanism.DegradationMech || evaluation.LikelihoodCategory == null) continue;
				int category = int.Parse(evaluation.LikelihoodCategory, CultureInfo.InvariantCulture);
				if (likelihood == 0 || category < likelihood) likelihood = category;
				damageFactor = Math.Max(damageFactor, evaluation.DF);
			}
			if (likelihood == 0)
				throw new BeldaviaException(string.Format("The degradation mechanism {0} has no calculated evaluation.", mechanism.Entity.ID));
			string consequence = null;
			double cost = 0;
			foreach (ConsequenceEvaluation evaluation in analysis.ConsequenceEvaluations)
			{
				if (evaluation.ConsequenceCategory == null) continue;
				consequence = consequence == null ? evaluation.ConsequenceCategory : Criticality.Worse(consequence, evaluation.ConsequenceCategory);
				cost = Math.Max(cost, evaluation.COF);
			}
			if (consequence == null)
				throw new BeldaviaException(string.Format("The analysis {0} has no calculated consequence evaluation.", analysis.Entity.ID));
			mechanism.ProbabilityOfFailure = likelihood.ToString(CultureInfo.InvariantCulture);
			mechanism.COF = consequence;
			mechanism.RiskDegMech = damageFactor * cost;
			mechanism.InspectionPriority = Criticality.Priority(consequence, likelihood);
		}
	}

	public class AnalysisRollup
	{
		public static AnalysisRollup GetRollup(string familyID) { return new AnalysisRollup(); }

		public void Rollup(Analysis analysis)
		{
			int likelihood = 0;
			string consequence = null;
			double priority = 0;
			foreach (DegradationMechanism mechanism in analysis.DegradationMechanisms)
			{
				if (mechanism.ProbabilityOfFailure == null || mechanism.COF == null) continue;
				int category = int.Parse(mechanism.ProbabilityOfFailure, CultureInfo.InvariantCulture);
				if (likelihood == 0 || category < likelihood) likelihood = category;
				consequence = consequence == null ? mechanism.COF : Criticality.Worse(consequence, mechanism.COF);
				priority = priority == 0 ? mechanism.InspectionPriority : Math.Min(priority, mechanism.InspectionPriority);
			}
			if (likelihood == 0)
				throw new BeldaviaException(string.Format("The analysis {0} has no rolled-up degradation mechanism.", analysis.Entity.ID));
			double cost = 0;
			foreach (ConsequenceEvaluation evaluation in analysis.ConsequenceEvaluations) cost += evaluation.COF;
			analysis.ProbabilityOfFailureRolledUp = analysis.CombinedProbabilityCat = likelihood.ToString(CultureInfo.InvariantCulture);
			analysis.ConsequenceCategoryRolledUp = analysis.CombConseqCat = consequence;
			analysis.RiskCategory = analysis.CriticalityRating = Criticality.RiskCategory(consequence, likelihood);
			analysis.InspectionPriorityRolledUp = priority;
			analysis.CombinedCostOfFailure = cost;
			analysis.DateCriticalityCalculated = analysis.CalculatedDate = DateTime.Now;
		}
	}
}
