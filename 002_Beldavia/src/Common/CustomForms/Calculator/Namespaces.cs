// The RBI namespace ProgressForm imports but takes no type from.
namespace Beldavia.RBI.IndustrialStandards { internal partial class NamespacePlaceholder { } }
