// Stand-in for ActiproSoftware: namespaces the parts import.
namespace ActiproSoftware.Wizard { internal partial class NamespacePlaceholder { } }
namespace ActiproSoftware.UIStudio.Dock { internal partial class NamespacePlaceholder { } }
