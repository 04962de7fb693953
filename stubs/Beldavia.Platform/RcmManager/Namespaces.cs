// Stand-in for the host platform: namespaces that the RCM Manager's files import but take no type from.
namespace Beldavia.Core.Events { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Utilities { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Querying { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.TransactionManager { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.TransactionManager.Save { internal partial class NamespacePlaceholder { } }
