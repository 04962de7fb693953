// The project's own namespace that the launcher imports but takes no type from (see
// stubs/Beldavia.Platform/Namespaces.cs for the placeholder convention).
namespace Beldavia.RBI.buss { internal partial class NamespacePlaceholder { } }
