using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.DataManager;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RBI.DataMapping.Common;

namespace Beldavia.Common.CustomForms
{
	/// <summary>
	/// Runs the queries a new record is filled from: a saved query of the catalog (its text is the
	/// item's "Query Source"), given the key of the source record as its one parameter, or query
	/// text with its parameters in order (null: none bound).
	/// </summary>
	public class CreateNewFrom
	{
		public static string GetSql(CatalogItem query)
		{
			return SharedFunctions.GetSql(query);
		}

		public static Rowset GetRowset(ApplicationUser user, CatalogItem query, long sourceEntityKey)
		{
			return SharedFunctions.GetRowset(user, GetSql(query), sourceEntityKey);
		}

		public static Rowset GetRowset(ApplicationUser user, string sql, object[] parameters)
		{
			return SharedFunctions.GetRowset(user, sql, parameters);
		}
	}
}
