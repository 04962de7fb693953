namespace Beldavia.RBI.DataMapping
{
	using Beldavia.Core.DataManager;
	using Beldavia.Core.DataManager.ObjectModel;
	using Beldavia.Core.Metadata;
	using Beldavia.Core.Security.ApplicationUser;

	/// <summary>
	/// Contains defined SQL statements
	/// </summary>
	internal enum DefinedSQL
	{
		/// <summary>
		/// Define SQL statement for mapping
		/// </summary>
		SelectQueryFromQueryKey,

		/// <summary>
		/// Define SQL statement for mapping
		/// </summary>
		SelectPairsFromQueryKey,

		/// <summary>
		/// SelectUpdateQueryFromRelatedEntityKey
		/// </summary>
		SelectUpdateQueryFromRelatedEntityKey,

		/// <summary>
		/// Get group info.
		/// </summary>
		SelectGroupFromID,

		/// <summary>
		/// SelectSubRelatedEntittiesFromRelatedEntityKey
		/// </summary>
		SelectSubRelatedEntittiesFromRelatedEntityKey,
	}
}
