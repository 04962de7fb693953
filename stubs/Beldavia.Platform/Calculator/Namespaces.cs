// Stand-in for host platform namespaces that the criticality calculator imports but takes no type from.
namespace Beldavia.Common.ClassLibrary.Generic { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Dispatcher { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.LinkManager { internal partial class NamespacePlaceholder { } }
