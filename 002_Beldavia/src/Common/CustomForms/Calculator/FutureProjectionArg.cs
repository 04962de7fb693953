using System;

namespace Beldavia.Common.CustomForms.Calculator
{
	/// <summary>
	/// What a future projection is made for: its date, the inspections to add by kind and the
	/// turnaround.
	/// </summary>
	public class FutureProjectionArg
	{
		public FutureProjectionArg(DateTime analysisDate, int internalInspectionToAdd, int externalInspectionToAdd, int environInspectionToAdd, string turnaroundID)
		{
			AnalysisDate = analysisDate;
			InternalInspectionToAdd = internalInspectionToAdd;
			ExternalInspectionToAdd = externalInspectionToAdd;
			EnvironInspectionToAdd = environInspectionToAdd;
			TurnaroundID = turnaroundID;
		}

		public DateTime AnalysisDate { get; private set; }
		public int InternalInspectionToAdd { get; private set; }
		public int ExternalInspectionToAdd { get; private set; }
		public int EnvironInspectionToAdd { get; private set; }
		public string TurnaroundID { get; private set; }
	}
}
