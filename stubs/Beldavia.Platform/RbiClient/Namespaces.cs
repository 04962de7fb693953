// Stand-in for the host platform: namespaces that the RBI client's screens and dialogs import but
// take no type from (see ../Namespaces.cs for the placeholder convention).
namespace Beldavia.Client.MenuInterface { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.EntityViews { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Exceptions { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Interfaces.Data { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Interfaces.User { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Licensing { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Trace { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Windows.Client { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.DataAccess.Provider { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Framework.Security { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Grid.GridPreferences.DataClasses { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.IO.File { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.SecurityManager { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.SystemConfiguration { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.TableManager { internal partial class NamespacePlaceholder { } }
