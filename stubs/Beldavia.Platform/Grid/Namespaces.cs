// Stand-in for the host platform: namespaces that the list screens import but take no type from
// (see ../Namespaces.cs for the placeholder convention).
namespace Beldavia.Registry.ApplicationPage { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.BusinessEntityGrid { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.CatalogProviders.AlarmCatalogs { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Client { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Controls { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Controls.EventChains { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Controls.InfoCenter { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Framework.Client { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Framework.GridViewClipboard { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Framework.Startup { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Framework.Tasks { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Grid.Core { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Grid.Toolbar.Buttons { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.OutputServices.Domain { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Relationship.Core { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Search.Core { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Utility { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Utility.ExcelUtilities { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Utility.WaitDialog { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.Windows { internal partial class NamespacePlaceholder { } }
namespace Beldavia.Registry.XPages { internal partial class NamespacePlaceholder { } }
