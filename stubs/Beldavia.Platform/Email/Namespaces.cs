// Stand-in for the host platform: namespaces that part 003 imports but takes no type from.
namespace Beldavia.Core.Expression { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Help { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Utilities { internal partial class NamespacePlaceholder { } }
