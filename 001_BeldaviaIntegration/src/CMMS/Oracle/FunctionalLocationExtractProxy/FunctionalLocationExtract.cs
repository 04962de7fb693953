using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Messaging;

namespace Beldavia.Integration.CMMS.Oracle.FunctionalLocationExtractProxy {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
  public delegate void EXTRACT_LOCATIONSCompletedEventHandler(object sender, EXTRACT_LOCATIONSCompletedEventArgs e);
}
