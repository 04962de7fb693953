// Stand-in for the host platform: namespaces that the records-layer callers import but take no
// type from (see ../Namespaces.cs for the placeholder convention).
namespace Beldavia.Core.DataManager.Import { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.DataManager.FilterFactoryExpressions { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.DataManager.FetchDepth { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Expressions { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Components { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Params { internal partial class NamespacePlaceholder { } }
namespace Beldavia.LookupManager { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Units { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Units.Converter { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Gateways.AssetManager { internal partial class NamespacePlaceholder { } }
