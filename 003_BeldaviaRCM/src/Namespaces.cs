// Namespaces of this module that the files import (using lines and aliases) but take no type from.
namespace Beldavia.RCM.BusinessLogic { internal partial class NamespacePlaceholder { } }
namespace Beldavia.RCM.Client.AnalysisComparison.GeneratedTypes { internal partial class NamespacePlaceholder { } }
namespace Beldavia.RCM.Client.Configuration { internal partial class NamespacePlaceholder { } }
namespace Beldavia.RCM.Client.UI { internal partial class NamespacePlaceholder { } }
namespace Beldavia.RCM.UI.Analysis { internal partial class NamespacePlaceholder { } }
namespace Beldavia.RCM.UI.Common { internal partial class NamespacePlaceholder { } }
namespace Beldavia.RCM.UI.Common.DataBoundObject { internal partial class NamespacePlaceholder { } }
namespace Beldavia.RCM.UI.CommonLib { internal partial class NamespacePlaceholder { } }
namespace Beldavia.RCM.UI.DataBoundControls { internal partial class NamespacePlaceholder { } }
namespace Beldavia.RCM.UI.DataBoundObjects { internal partial class NamespacePlaceholder { } }
namespace Beldavia.RCM.UI.OutlookControls { internal partial class NamespacePlaceholder { } }
namespace Beldavia.RCM.UI.Reporting { internal partial class NamespacePlaceholder { } }
namespace Beldavia.RCM.UI.Reports.DataUtilities.ReportTypes.PTAScheduleReport { internal class PTAScheduleReportConstants { } }
