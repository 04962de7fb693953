// Stand-in for the host platform: namespaces that the parts import but take no type from yet.
namespace Beldavia.Core.Catalog { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Client.WebReferences { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.TypeSystem { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Internals.CustomExceptions { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Internals.MessageManagement { internal partial class NamespacePlaceholder { } }
