namespace Beldavia.Common.CustomForms.Calculator
{
	using Beldavia.Core.DataManager;

	/// <summary>
	/// Defines the methods that must be implemented in order for a custom form to work against the UDM table and support
	/// generating field value from UDM rules.
	/// </summary>
	public interface ISupportUDM
	{
		#region Methods

		/// <summary>
		/// Gets a value indicating whether this control supports UDM table or not
		/// </summary>
		/// <returns>
		/// If UDM is support, return TRUE, otherwise FALSE
		/// </returns>
		/// <exception cref="System.Exception">May throw exception indicating that it is not active.</exception>
		/// <exception cref="System.Data.OleDb.OleDbException">May throw exception if cannot connect to database.</exception>
		bool IsUDMSupported();

		/// <summary>
		/// Gets an array of relationship family that the UDM table should track
		/// </summary>
		/// <returns>
		/// Returns an array of relationship family ID of the form: [PRED_FAM]_vs_[SUCC_FAM]
		/// </returns>
		string[] UDMRelationshipFamilies();

		/// <summary>
		/// Retrieves the field IDs that need to be changed in the UDM. Been called when a certain record is about to be persisted.
		/// </summary>
		/// <param name="criticalityCategoryFieldID">
		///		The ID of the field that need to be changed for criticality category.
		///		This string should not be assigned anything, if nothing need to be changed.
		///	</param>
		/// <param name="consequenceCategoryFieldID">
		///		The ID of the field that need to be changed for consequence category.
		///		This string should not be assigned anything, if nothing need to be changed.
		///	</param>
		/// <param name="probabilityCategoryFieldID">
		///		The ID of the field that need to be changed for probability category.
		///		This string should not be assigned anything, if nothing need to be changed.
		///	</param>
		void RiskCategoryFieldIDs(ref string criticalityCategoryFieldID, ref string consequenceCategoryFieldID, ref string probabilityCategoryFieldID);

		#endregion
	}
}
