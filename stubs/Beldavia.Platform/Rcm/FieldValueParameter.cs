// Stand-in for the host platform's query parameters (Beldavia.Core.DataManager): a parameter whose
// value comes from a record's field. Part 003's template list looks for one among a saved query's
// parameters.
namespace Beldavia.Core.DataManager
{
	public partial class FieldValueParameter : CommandParameter
	{
	}
}
