// Stand-in for WSE 3.0's client protocol: a plain SOAP client (no WS-* policy is used by the callers).
namespace Microsoft.Web.Services3
{
    public class WebServicesClientProtocol : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
    }
}

namespace Microsoft.Web.Services3.Design
{
    internal class NamespacePlaceholder { }
}

namespace Microsoft.Web.Services3.Messaging
{
    internal class NamespacePlaceholder { }
}
