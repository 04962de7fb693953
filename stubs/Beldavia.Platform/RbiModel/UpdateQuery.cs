// Stand-in for the host platform's compiled update query (Beldavia.Core.QueryEngine.UpdateQuery):
// the compiler stand-in compiles SELECT queries only, so no compiled query is one of these.
namespace Beldavia.Core.QueryEngine
{
    public partial class UpdateQuery
    {
    }
}
