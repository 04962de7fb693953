namespace Beldavia.Common.CustomForms.Calculator
{
	/// <summary>
	/// Calculation status.
	/// </summary>
	public enum CalcStatus
	{
		/// <summary>
		/// Calculation wait to start.
		/// </summary>
		WaitToStart = 0,

		/// <summary>
		/// Calculating.
		/// </summary>
		Calculating,

		/// <summary>
		/// User cancel calculation.
		/// </summary>
		Canceled,

		/// <summary>
		/// Calculation completed.
		/// </summary>
		Completed
	}
}
