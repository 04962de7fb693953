// Stand-in for the host platform: namespaces that part 003's pages, assistant, approver and scheduled
// evaluations import but take no type from.
namespace Beldavia.Core.Logger { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Resources { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Settings { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.AppObj { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.ExceptionHandling { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Navigation { internal partial class NamespacePlaceholder { } }
