// Stand-in for ActiproSoftware: namespaces the parts import but take no type from.
namespace ActiproSoftware.UIStudio.Dock { internal partial class NamespacePlaceholder { } }
