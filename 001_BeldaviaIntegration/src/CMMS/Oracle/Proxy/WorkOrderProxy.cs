using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Messaging;

namespace Beldavia.Integration.CMMS.Oracle.Proxy {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
  public delegate void WORK_REQUEST_IMPORTCompletedEventHandler(object sender, WORK_REQUEST_IMPORTCompletedEventArgs e);
}
