namespace Beldavia.Common.CustomForms.Calculator
{
	/// <summary>
	/// Represents the probability category types.
	/// </summary>
	public enum ProbabilityCategory
	{
		/// <summary>
		/// Not specified, cannot find the matching probability category.
		/// </summary>
		NotSpecified = 0,

		/// <summary>
		/// Probability Level 1
		/// </summary>
		One = 1,

		/// <summary>
		/// Probability Level 2
		/// </summary>
		Two = 2,

		/// <summary>
		/// Probability Level 3
		/// </summary>
		Three = 3,

		/// <summary>
		/// Probability Level 4
		/// </summary>
		Four = 4,

		/// <summary>
		/// Probability Level 5
		/// </summary>
		Five = 5
	}
}
