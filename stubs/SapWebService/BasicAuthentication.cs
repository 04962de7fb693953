// Stand-in for the web server's basic authentication in front of a SAP system's SOAP web service:
// each request (the WSDL too) must carry the user and password of a user of the SAP system stand-in
// (stubs/BeldaviaRFCWrapper/SapSystem.cs, the settings lines "sap.user.<ID>.password" of the settings
// file that BELDAVIA_SETTINGS names); any other request is answered 401 with a Basic challenge.
using System;
using System.Text;
using System.Web;
using BeldaviaRFCWrapper;

namespace SapWebService
{
	public class BasicAuthentication : IHttpModule
	{
		public void Init(HttpApplication application)
		{
			application.AuthenticateRequest += delegate
			{
				string header = application.Request.Headers["Authorization"];
				if (header != null && header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
				{
					string[] credentials = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())).Split(new[] { ':' }, 2);
					if (credentials.Length == 2 && SapSystem.IsUser(credentials[0], credentials[1])) return;
				}
				application.Response.StatusCode = 401;
				application.Response.AddHeader("WWW-Authenticate", "Basic realm=\"SAP\"");
				application.CompleteRequest();
			};
		}

		public void Dispose()
		{
		}
	}
}
