// Stand-in for the host platform: datasheet namespaces that the parts import but take no type from
// (see ../Namespaces.cs for the placeholder convention).
namespace Beldavia.Registry.Datasheet.Core { internal partial class NamespacePlaceholder { } }
