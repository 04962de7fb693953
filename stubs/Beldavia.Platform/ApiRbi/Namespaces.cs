// Stand-in for the host platform: namespaces that ApiRbiLink imports but takes no type from
// (see ../Namespaces.cs for the placeholder convention).
namespace Beldavia.Core.ServiceManager { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Utilities.SRTool { internal partial class NamespacePlaceholder { } }
namespace Beldavia.UserInterface.Common { internal partial class NamespacePlaceholder { } }
namespace Beldavia.UserInterface.CommandManager { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.DataService { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.QueryManager { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.QueryService { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Reports { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Utilities { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Messaging { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Event.BusinessRule { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Data { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.DataQuery { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Plugins.Lifecycle { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.Configuration { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Framework.ExceptionVisualizer.UI { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Core.XML { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Common.Configuration { internal partial class NamespacePlaceholder { } }
