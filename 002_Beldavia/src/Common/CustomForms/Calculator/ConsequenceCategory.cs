namespace Beldavia.Common.CustomForms.Calculator
{
	/// <summary>
	/// Represents the consequence category types.
	/// </summary>
	public enum ConsequenceCategory
	{
		/// <summary>
		/// Not specified, cannot find the matching consequence category.
		/// </summary>
		NotSpecified = 0,

		/// <summary>
		/// Consequence category E
		/// </summary>
		E = 1,

		/// <summary>
		/// Consequence category D
		/// </summary>
		D = 2,

		/// <summary>
		/// Consequence category C
		/// </summary>
		C = 3,

		/// <summary>
		/// Consequence category B
		/// </summary>
		B = 4,

		/// <summary>
		/// Consequence category A
		/// </summary>
		A = 5
	}
}
