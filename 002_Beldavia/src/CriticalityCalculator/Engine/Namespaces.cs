// The criticality engine's namespaces that the RBI code imports but takes no type from.
namespace Beldavia.CriticalityCalculator.Engine.Utilities.Models { internal partial class NamespacePlaceholder { } }
