using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Messaging;

namespace Beldavia.Integration.CMMS.Oracle.WorkHistoryProxy {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
  public delegate void EXTRACT_WRK_HISTCompletedEventHandler(object sender, EXTRACT_WRK_HISTCompletedEventArgs e);
}
