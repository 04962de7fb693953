namespace Beldavia.RCM.Client
{
	/// <summary>
	/// IDs of the relationship families that link the records of an analysis.
	/// </summary>
	public static class RelationshipFamilies
	{
		/// <summary>Failure effect to recommendation.</summary>
		public const string MIR_HRCMREC = "MIR_HRCMREC";

		/// <summary>Analysis node to the template made from it.</summary>
		public const string MIR_HSTMPLT = "MIR_HSTMPLT";

		/// <summary>Recommendation to its mitigated risk assessment.</summary>
		public const string MIR_MITRISK = "MIR_MITRISK";
	}
}
