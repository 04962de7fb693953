// Stand-in for the Rules Library's RBI what-if and copy rules (project RBICalculator): they make
// the child, copied and parent records through the RBI model's own calls.
using System;
using System.Collections.Generic;
using Beldavia.Core.Internals;
using Beldavia.RBI.Common;

namespace Library.Client.RBICalculator
{
	public class WhatIf
	{
		public static WhatIf GetWhatIf(string familyID) { return new WhatIf(); }

		/// <summary>A what-if child ("W") of the analysis with copies of its evaluations and mechanisms.</summary>
		public void Create(Analysis analysis, string turnaroundID)
		{
			analysis.LoadEverything();
			Analysis child = analysis.CopyInputDataAndCreateChildAnalysis("W", turnaroundID, DateTime.Today);
			analysis.CreateConsequenceEvaluationsForChild(child);
			analysis.CreateDegradationMechanismsForChild(child);
			analysis.CreateDegradationMechEvaluationsForChild(child);
		}

		/// <summary>Writes the inputs of the child analysis and of its records back to its parent's (their outputs are cleared).</summary>
		public void UpdateParent(Analysis analysis)
		{
			analysis.LoadEverything();
			analysis.LoadParentAnalysis();
			Analysis parent = analysis.ParentAnalysis;
			if (parent == null) throw new BeldaviaException(string.Format("The analysis {0} has no parent analysis.", analysis.Entity.ID));
			parent.LoadEverything();
			analysis.UpdateParentAnalysisFields();
			analysis.UpdateConsequenceEvaluationsForParent();
			analysis.UpdateDegradationMechanismForParent();
			analysis.UpdateDegradationMechEvaluationsForParent();
			foreach (DegradationMechanismEvaluation evaluation in parent.DegredationMechanismEvalutions) evaluation.Entity.Update();
		}
	}

	public class CopyAnalysis
	{
		public static CopyAnalysis GetCopyAnalysis(string familyID) { return new CopyAnalysis(); }

		/// <summary>A copy of the analysis on the component, with its consequence evaluations and the selected mechanisms and their evaluations.</summary>
		public void Copy(Analysis analysis, ref Analysis copy, List<DegradationMechanism> selected, RBIComponent component)
		{
			analysis.LoadEverything();
			copy = analysis.CopyInputDataAndCreateAnalysis(component);
			component.Analyses.Add(copy);
			component.Entity.Update();
			analysis.CopyConsequenceEvaluationsForAnalysis(copy);
			analysis.CopyDegradationMechanismsForAnalysis(copy, selected);
			analysis.CopyDegradationMechEvaluationsForAnalysis(copy, selected);
		}
	}

	public class CopyComponent
	{
		public static CopyComponent GetCopyComponent(string familyID) { return new CopyComponent(); }

		/// <summary>A copy of the component (with its potential degradation mechanisms) linked to the asset.</summary>
		public void Copy(RBIComponent component, ref RBIComponent copy, Asset asset)
		{
			copy = RBIComponent.CopyComponentData(component, asset);
			asset.LoadComponents();
			asset.Components.Add(copy);
			asset.Entity.Update();
		}
	}
}
