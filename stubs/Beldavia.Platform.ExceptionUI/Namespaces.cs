// Stand-in for the host platform: a namespace that the RBI start page imports but takes no type
// from. It lives here, not in Beldavia.Platform, because the criticality calculator (which does not
// reference this assembly) says bare 'Resources' inside Beldavia.Common.*, which would bind to it.
namespace Beldavia.Common.Resources { internal partial class NamespacePlaceholder { } }
