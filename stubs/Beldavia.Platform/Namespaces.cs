// Stand-in for the host platform: namespaces that the parts import but take no type from yet.
// Each holds one internal placeholder so that the namespace exists; the placeholder is partial so
// that several files may name the same namespace.
namespace Beldavia.Core.DataManager { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.DataManager.ObjectModel { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Metadata { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Data { internal partial class NamespacePlaceholder { } }
