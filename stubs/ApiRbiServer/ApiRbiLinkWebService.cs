// Stand-in for the external RBI calculator server that ApiRbiLink's proxy (ApiRbiLinkWSImplService)
// calls: RPC/encoded SOAP in namespace urn:beldavia.apirbilink, routed by the request element (the
// proxy sends an empty SOAPAction). Users and passwords come from web.config (user.<name>); every
// other operation needs a logged-on session key. CalculatorStore keeps and answers the data.
using System.Collections.Generic;
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Beldavia.Stubs.ApiRbiServer
{
	[WebService(Namespace = Ns)]
	[WebServiceBinding(Name = "ApiRbiLinkWebServiceSoapBinding", Namespace = Ns)]
	[SoapRpcService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class ApiRbiLinkWebService : WebService
	{
		private const string Ns = "urn:beldavia.apirbilink";

		/// <summary>Logged-on session keys with the host each logged on to.</summary>
		private static readonly Dictionary<string, string> Sessions = new Dictionary<string, string>();

		/// <summary>A wrong user or password is a fault carrying UNABLE_TO_LOG_ON, the marker the client reports.</summary>
		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("ClientLoginReturn")]
		public bool ClientLogin(string user, string pswd, string host, string port, string svce, string umgr, string key)
		{
			string password = ConfigurationManager.AppSettings["user." + user];
			if (password == null || password != pswd)
				throw CalculatorStore.Fault("UNABLE_TO_LOG_ON: user name or password not accepted");
			lock (Sessions) Sessions[key] = host;
			return true;
		}

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("ClientLogoffReturn")]
		public bool ClientLogoff(string user, string pswd, string host, string port, string svce, string umgr, string key)
		{
			lock (Sessions) return Sessions.Remove(key);
		}

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getClientStatusReturn")]
		public bool getClientStatus(string key)
		{
			lock (Sessions) return Sessions.ContainsKey(key);
		}

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getHostStringReturn")]
		public string getHostString(string key)
		{
			return Session(key);
		}

		/// <summary>The pick list of an E2G field: web.config reference.&lt;field&gt; ('|'-separated), tab-separated; unknown fields give "".</summary>
		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("serverGetReferenceReturn")]
		public string serverGetReference(string fieldName, string key)
		{
			Session(key);
			return (ConfigurationManager.AppSettings["reference." + fieldName] ?? "").Replace('|', '\t');
		}

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAllCorporationsReturn")]
		public string getAllCorporations(string key)
		{
			Session(key);
			return CalculatorStore.AllCorporations();
		}

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getCorporationReturn")]
		public string getCorporation(string s, string key) { return Get("getCorporation", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getEquipmentListReturn")]
		public string getEquipmentList(string s, string key) { return Get("getEquipmentList", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getComponentListReturn")]
		public string getComponentList(string s, string key) { return Get("getComponentList", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getComponentReturn")]
		public string getComponent(string s, string key) { return Get("getComponent", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getInspectionPlanningReturn")]
		public string getInspectionPlanning(string s, string key) { return Get("getInspectionPlanning", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getTotalRiskFormReturn")]
		public string getTotalRiskForm(string s, string key) { return Get("getTotalRiskForm", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getDamageReturn")]
		public string getDamage(string s, string key) { return Get("getDamage", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getThinningSupplementalReturn")]
		public string getThinningSupplemental(string s, string key) { return Get("getThinningSupplemental", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getInspectionHistoryReturn")]
		public string getInspectionHistory(string s, string key) { return Get("getInspectionHistory", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("saveCorporationReturn")]
		public string saveCorporation(string s, string key) { return Save("saveCorporation", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("saveEquipmentReturn")]
		public string saveEquipment(string s, string key) { return Save("saveEquipment", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("saveComponentReturn")]
		public string saveComponent(string s, string key) { return Save("saveComponent", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("saveInspectionPlanningReturn")]
		public string saveInspectionPlanning(string s, string key) { return Save("saveInspectionPlanning", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("saveDamageReturn")]
		public string saveDamage(string s, string key) { return Save("saveDamage", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("saveThinningSupplementalReturn")]
		public string saveThinningSupplemental(string s, string key) { return Save("saveThinningSupplemental", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("saveInspectionHistoryReturn")]
		public string saveInspectionHistory(string s, string key) { return Save("saveInspectionHistory", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("calculateComponentReturn")]
		public string calculateComponent(string s, string key) { return Save("calculateComponent", s, key); }

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getBrittleFracturePanelTabIndexesReturn")]
		public string getBrittleFracturePanelTabIndexes(string corp, string plant, string unit, string equip, string comp, string key)
		{
			Session(key);
			return CalculatorStore.TabIndexes("BrittleFracture", new[] { corp, plant, unit, equip, comp });
		}

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getCrackingPanelTabIndexesReturn")]
		public string getCrackingPanelTabIndexes(string corp, string plant, string unit, string equip, string comp, string key)
		{
			Session(key);
			return CalculatorStore.TabIndexes("Cracking", new[] { corp, plant, unit, equip, comp });
		}

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getExternalPanelTabIndexesReturn")]
		public string getExternalPanelTabIndexes(string corp, string plant, string unit, string equip, string comp, string key)
		{
			Session(key);
			return CalculatorStore.TabIndexes("External", new[] { corp, plant, unit, equip, comp });
		}

		[WebMethod, SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getThinningPanelTabIndexesReturn")]
		public string getThinningPanelTabIndexes(string corp, string plant, string unit, string equip, string comp, string key)
		{
			Session(key);
			return CalculatorStore.TabIndexes("Thinning", new[] { corp, plant, unit, equip, comp });
		}

		private static string Get(string operation, string s, string key)
		{
			Session(key);
			return CalculatorStore.Get(operation, s);
		}

		private static string Save(string operation, string s, string key)
		{
			Session(key);
			return CalculatorStore.Save(operation, s, true);
		}

		/// <summary>The host the session logged on to; a key that is not logged on is refused.</summary>
		private static string Session(string key)
		{
			lock (Sessions)
			{
				string host;
				if (key == null || !Sessions.TryGetValue(key, out host))
					throw CalculatorStore.Fault("UNABLE_TO_LOG_ON: session is not logged on");
				return host;
			}
		}
	}
}
