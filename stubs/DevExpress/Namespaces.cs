// Stand-in for DevExpress: namespaces the parts import but take no type from.
namespace DevExpress.Data { internal partial class NamespacePlaceholder { } }
namespace DevExpress.Data.Filter { internal partial class NamespacePlaceholder { } }
namespace DevExpress.Utils.Drawing { internal partial class NamespacePlaceholder { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal partial class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Views.BandedGrid { internal partial class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Views.Card { internal partial class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Views.Layout { internal partial class NamespacePlaceholder { } }
namespace DevExpress.XtraPrinting { internal partial class NamespacePlaceholder { } }
namespace DevExpress.XtraTreeList.Menu { internal partial class NamespacePlaceholder { } }
namespace DevExpress.XtraTreeList.StyleFormatConditions { internal partial class NamespacePlaceholder { } }
